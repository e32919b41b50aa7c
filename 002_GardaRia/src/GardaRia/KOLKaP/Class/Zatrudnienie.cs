/*
 * Turns rows of a WebForms grid and database query results into plain objects for an
 * employment-request workflow, and derives workflow decisions from them. Grid-based constructors
 * read cells at fixed positions and treat the text "&nbsp;" as an empty cell, so unread or empty
 * fields keep their type defaults (null, Guid.Empty, DateTime.MinValue) unless an initializer says
 * otherwise. ZwrocAktywnaFunkcje reads a ZatrudnienieRow and returns a short step code chosen from
 * its acceptance dates, flag strings and BLOKADA. CzyZmieniacPrawa runs the stored procedure
 * DBO.UMOWY_TYPY_LIST for the row's employee and returns false only when it yields rows. Address
 * rows sit in a typed ArrayList wrapper that Adresy searches by address-type GUID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Collections;
using System.Web.Security;
using System.Web.SessionState;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Diagnostics.Eventing.Reader;
namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Holds no instance state: every member is a static method or a nested type, so it acts only
    /// as a namespace-like container.
    /// </summary>
    public class Zatrudnienie
    {
        /// <summary>
        /// Lightweight parameter holder built from loosely typed values such as DataRow cells or
        /// grid cell texts; each optional input is tested before being converted.
        /// </summary>
        public class ZatrudnienieParametry
        {
            public Guid ID_MPZ;
            /// <summary>
            /// Guid is a value type and cannot be null, so this flag tells a parsed ID_MPZ apart
            /// from the default Guid.Empty; it is true only when the first branch below ran.
            /// </summary>
            public bool ID_MPZ_JEST;
            public DateTime DATA_OD;
            public DateTime DATA_DO;
            public string STATUS;
            public string IMIE;
            public string NAZWISKO;
            /// <summary>
            /// Takes the surname before the first name; a caller passing them the other way round
            /// silently swaps IMIE and NAZWISKO.
            /// </summary>
            public ZatrudnienieParametry(object idMpz, object dataOd, object dataDo, object status, string nazwisko, string imie)
            {
                // Null, DBNull, the grid's "&nbsp;" placeholder and an empty string all count as
                // "no MPZ"; any other text must be a valid GUID.
                if (idMpz != null && idMpz != System.DBNull.Value && idMpz.ToString() != "&nbsp;" && idMpz.ToString() != "")
                {
                    // new Guid(string) throws FormatException for text that is not a GUID, and
                    // that exception leaves the constructor.
                    this.ID_MPZ = new Guid(idMpz.ToString());
                    this.ID_MPZ_JEST = true;
                }
                else
                    this.ID_MPZ_JEST = false;
                // The value is unboxed, not parsed, so it must already be a DateTime; a string
                // date here throws InvalidCastException. When skipped, DATA_OD stays
                // DateTime.MinValue.
                if (dataOd != null && dataOd != System.DBNull.Value && dataOd.ToString() != "&nbsp;")
                    this.DATA_OD = (DateTime)dataOd;
                if (dataDo != null && dataDo != System.DBNull.Value && dataDo.ToString() != "&nbsp;")
                    this.DATA_DO = (DateTime)dataDo;
                // Only null is skipped; DBNull.Value passes this test and its ToString gives an
                // empty string, not null.
                if (status != null)
                    this.STATUS = status.ToString();
                this.IMIE = imie;
                this.NAZWISKO = nazwisko;
            }
        }
        /// <summary>
        /// Returns the code of the step a request is waiting at: "PAK_KJ", "KJ", "PRW", "PZ", "ZA",
        /// or "x" when no branch matches. Branches are tested in order and the first match wins, so
        /// moving a branch changes results for rows that fit several. Every branch after the first
        /// needs BLOKADA == "N"; a null BLOKADA from an empty cell therefore ends at "x" unless the
        /// first branch matches.
        /// </summary>
        public static string ZwrocAktywnaFunkcje(ZatrudnienieRow zr)
        {
            // Both flags come from exact, case-sensitive comparisons with "T"; any other value,
            // including null or "t", counts as false.
            bool prawnik = false, zarzad = false;
            prawnik = zr.DO_OPINII_PRAWNIKA_WWW == "T";
            zarzad = zr.DO_OPINII_ZARZ_PO_KJ == "T";

            // Any exception thrown while testing the branches is swallowed and the method falls
            // through to the final "x".
            try
            {
                // Unset DateTime fields keep their default, DateTime.MinValue, so "<= MinValue"
                // means "not yet recorded". Example: a row read from a grid cell of "&nbsp;"
                // leaves DATA_WYPELNIENIA at 0001-01-01, and this test treats it as empty. With no
                // acceptance, no final acceptance and no fill-in date, the request is still at
                // PAK_KJ.
                if (zr.DATA_AKCEPTACJI <= DateTime.MinValue && zr.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue && zr.DATA_WYPELNIENIA <= DateTime.MinValue)
                { return "PAK_KJ"; }
                else if (zr.DATA_AKCEPTACJI_KJ <= DateTime.MinValue && zr.DATA_AKCEPTACJI <= DateTime.MinValue && zr.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue && zr.KJ == "T" && ((prawnik | zarzad) && zr.BLOKADA == "N"))
                {
                    // Reached when nothing is accepted yet, including the KJ step, KJ == "T", the
                    // row is not blocked, and at least one of the two opinion flags is set.
                    // Example: DATA_WYPELNIENIA set, all acceptance dates MinValue, KJ "T",
                    // prawnik true, BLOKADA "N" gives "KJ" here.
                    return "KJ";
                }
                else if (zr.DATA_AKCEPTACJI <= DateTime.MinValue && zr.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue
                    && ((zr.PRAWNIK == "T" && prawnik && zr.DATA_AKCEPTACJI_KJ > DateTime.MinValue && zr.BLOKADA == "N")
                        || (zr.KJ == "T" && !prawnik && !zarzad && zr.BLOKADA == "N")))
                {
                    // The enclosing condition guarantees one inner test holds. Example: PRAWNIK
                    // "T", prawnik true, DATA_AKCEPTACJI_KJ set, BLOKADA "N" fails the second
                    // branch because the KJ date is set, enters here, fails the first inner test
                    // because prawnik is true, and returns "PRW".
                    if (zr.KJ.ToUpper() == "T" && !prawnik && !zarzad) { return "KJ"; }
                    else if (zr.PRAWNIK == "T" && prawnik && zr.DATA_AKCEPTACJI_KJ > DateTime.MinValue) { return "PRW"; }
                }
                else if (zr.DATA_AKCEPTACJI > DateTime.MinValue && zr.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue && zr.PZ == "T" && zr.DO_PZ_ZA == "PZ" && zr.BLOKADA == "N") { return "PZ"; }
                else if ((zr.DATA_AKCEPTACJI > DateTime.MinValue || (zr.DATA_AKCEPTACJI_KJ > DateTime.MinValue && zarzad)) && zr.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue && zr.ZARZAD == "T" && zr.DO_PZ_ZA == "ZA" && zr.BLOKADA == "N") { return "ZA"; }
            }
            catch (Exception ex) { }
            // Shared fallback for a row matching no branch, for the third branch if neither inner
            // test returns, and after a swallowed exception.
            return "x";
        }
        /// <summary>
        /// Returns true without querying when the row has no employee id, or when both ZLECENIE and
        /// DZIELO are exactly "N". Otherwise it asks DBO.UMOWY_TYPY_LIST for the employee's records
        /// and returns false only when at least one row comes back; err is passed through to
        /// DataMod.Data.GetTable.
        /// </summary>
        public static bool CzyZmieniacPrawa(ZatrudnienieRow zr, SqlConnection conn, ref string err)
        {
            // Guid.Empty is the default left when the grid cell for ID_PRACOWNIKA was "&nbsp;", so
            // a row without an employee skips the database.
            if (zr.ID_PRACOWNIKA == Guid.Empty)
                return true;
            // Both values must equal "N"; a null ZLECENIE or DZIELO does not match and leads to
            // the query.
            if (zr.ZLECENIE == "N" && zr.DZIELO == "N")
                return true;
            // Declares seven typed parameters by name; the Char parameters have size 1, so each
            // takes a single-letter flag.
            SqlCommand cmd = new SqlCommand() { CommandText = "DBO.UMOWY_TYPY_LIST", CommandType = CommandType.StoredProcedure, Connection = conn, Parameters = { { "@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier }, { "@P_DATA", System.Data.SqlDbType.DateTime }, { "@P_PRACA", System.Data.SqlDbType.Char, 1 }, { "@P_MENADZERSKA", System.Data.SqlDbType.Char, 1 }, { "@P_KONS", System.Data.SqlDbType.Char, 1 }, { "@P_ZLECENIE", System.Data.SqlDbType.Char, 1 }, { "@P_DZIELO", System.Data.SqlDbType.Char, 1 } } };
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = zr.ID_PRACOWNIKA;
            // Sends SQL NULL for the date rather than a value taken from the row.
            cmd.Parameters["@P_DATA"].Value = DBNull.Value;
            // The flag values are fixed, "T" for PRACA, MENADZERSKA and KONS and "N" for ZLECENIE
            // and DZIELO, whatever the row's own flags say.
            cmd.Parameters["@P_PRACA"].Value = "T";
            cmd.Parameters["@P_MENADZERSKA"].Value = "T";
            cmd.Parameters["@P_KONS"].Value = "T";
            cmd.Parameters["@P_ZLECENIE"].Value = "N";
            cmd.Parameters["@P_DZIELO"].Value = "N";
            DataTable dt = new DataTable();
            // When GetTable reports failure by returning false, the method answers true, the same
            // as when no rows are found.
            if (!DataMod.Data.GetTable(cmd, dt, ref err))
                return true;
            // Only the presence of rows matters; their contents are not read.
            if (dt.Rows.Count > 0) //jest w umowach
                return false;
            return true;
        }
        /// <summary>
        /// Flat record of a single employment request with one public field per column; flag fields
        /// hold strings such as "T" or "N" rather than bool.
        /// </summary>
        public class ZatrudnienieRow
        {
            public Guid ID_WNIOSKU;
            public string NAZWA_SKR;
            public string NAZWA_PELNA_1;
            public string NAZWA_PELNA_2;
            public string IMIE;
            public string NAZWISKO;
            public string NIP;
            public string REGON;
            public string PESEL;
            public string LOGIN;
            public string EMAIL;
            public DateTime DATA_WPROWADZENIA;
            public string WPROWADZAJACY;
            public DateTime DATA_ZATRUDNIENIA;
            public DateTime DATA_WYPELNIENIA;
            public Guid ID_WYPELNIAJACEGO;
            public DateTime DATA_AKCEPTACJI;
            public Guid ID_AKCEPTUJACEGO;
            public DateTime DATA_AKCEPTACJI_AP;
            public DateTime DATA_AKCEPTACJI_PZ;
            public DateTime DATA_ODRZUCENIA_PZ;
            public DateTime DATA_AKCEPTACJI_OSTAT;
            public Guid ID_AKCEPTUJACEGO_OSTAT;
            public Guid ID_OKRESU;
            public Guid ID_STANOWISKA;
            public Guid ID_FIRMY;
            public Guid ID_MPZ;
            public Guid ID_REALIZUJACEGO;
            public DateTime DATA_REALIZACJI;
            public Guid ID_UMOWY;
            public string NAZWA_OKRESU;
            public string WYPELNIAJACY;
            public string AKCEPTUJACY;
            public string REALIZUJACY;
            public Guid ID_UMOWY_SLOWNIK;
            public string NAZWA_UMOWY;
            public string FAKTURA;
            public string NAZWA_STANOWISKA;
            public Guid ID_ADRESU;
            public string PLEC;
            public string OBYWATELSTWO;
            public string TYP_OBYWATELSTWA;
            public Guid ID_PRAWA;
            public Guid ID_OKRESU_UMOWY;
            public Guid ID_DOKUMENTU_VAT;
            public string NR_ZASWIADCZENIA_NIP;
            public DateTime DATA_ZASWIADCZENIA_NIP;
            public decimal WYNAGRODZENIE;
            public Guid ID_URZEDU_SKARBOWEGO;
            public string NAZWA_URZEDU_SKARBOWEGO;
            public string NR_ZASW_DZIAL_GOSP;
            public string WYDAJACY_ZASW_DZIAL_GOSP;
            public DateTime DATA_DODANIA_PRACOWNIKA;
            public string NAZWA_MPZ;
            public string OPINIA;
            public string BLOKADA;
            public DateTime DATA_PODPISANIA;
            public DateTime DATA_ANULOWANIA;
            public Guid ID_MIEJSCA_PRZECHOW;
            public string NAZWA_MIEJSCA_PRZECHOW;
            public string DODAJ_AUTOMATYCZNIE_WWW;
            public DateTime DATA_WYDRUKOWANIA;
            public DateTime DATA_OD_UMOWY;
            public string DRUKUJ_ZAKRES_OBOW_WWW;

            /// <summary>
            /// Each of these is compared with "T" in ZwrocAktywnaFunkcje, exactly and
            /// case-sensitively except KJ in one inner test, which is upper-cased first.
            /// </summary>
            public string KJ, PAK, PRAWNIK, PZ, ZARZAD;
            public string DO_OPINII_PRAWNIKA_WWW;
            public Guid ID_KTH_ALT;
            public string PRACA, ZLECENIE;
            public Guid ID_PRACOWNIKA;
            public string DZIELO;

            public string PIT11_8B;

            public string ZAKRES_PRAC;
            public string INNE_POSTANOWIENIA;
            public DateTime DATA_OD;
            public DateTime DATA_DO;
            public Guid ID_UMOWY_POPRZEDNIEJ;
            public string MENADZERSKA;
            public string MENADZERSKA_DZIALALNOSC;
            public DateTime DATA_ROZPOCZECIA_DZIALALNOSCI;
            public DateTime DATA_PODPISANIA_UMOWA;
            public Guid ID_ETATU;
            public string NAZWA_ETATU;
            public decimal ULAMEK_ETAT;
            public Guid ID_ROZWIAZANIA;
            public string NAZWA_ROZWIAZANIA;
            public string RACHUNEK_BANKOWY;
            /// <summary>
            /// ZwrocAktywnaFunkcje compares this with "PZ" and "ZA" to choose between those two
            /// steps.
            /// </summary>
            public string DO_PZ_ZA;
            public DateTime DATA_AKCEPTACJI_KJ;
            public string UZASADNIENIE;
            public string BEZ_PZ_ZA;
            /// <summary>
            /// Kept as a string, unlike the other identifiers, so its cell text is stored without
            /// GUID parsing.
            /// </summary>
            public string ID_KONTRAHENTA;
            /// <summary>
            /// Filled from the same cell as LOGIN, so it keeps the loaded value after LOGIN is
            /// edited.
            /// </summary>
            public string STARY_LOGIN;
            /// <summary>
            /// Not read from a grid cell; the grid constructor fills it from session data keyed by
            /// ID_WNIOSKU, or leaves it null.
            /// </summary>
            public string HASLO_LDAP;
            public string KWOTA_WYDRUK;
            public DateTime DATA_WYDRUKOWANIA_RACHUNKU;
            public DateTime DATA_ROZLICZENIA;
            public DateTime DATA_ZMIANY_KWOTY;
            public DateTime DATA_ODRZUCENIA_OSTAT;
            public string DO_OPINII_ZARZ_PO_KJ;
            public string OPINIA_ZA;
            public Guid ID_SCHEMATU;
            public Guid ID_STANOWISKA_APLIKACJI;
            public Guid ID_MPZ_PRAW;
            public string STAZ;
            public Guid ID_OPIEKUNA;
            public string OPIEKUN;
            public string NR_SKIEROWANIA;
            public string ADRES_INNY;
            /// <summary>
            /// decimal.MinValue marks "no value" for both phone fields, since 0 could be a real
            /// reading; the grid constructor overwrites it only for non-empty cells.
            /// </summary>
            public decimal TELEFON = decimal.MinValue;
            public decimal TELEFON_MODEM = decimal.MinValue;
            /// <summary>
            /// int.MinValue plays the same "not set" role as the phone fields.
            /// </summary>
            public int KILOMETRY = int.MinValue;
            public string ADRES_DO_DORECZEN_INNY;
            public string NAZWA_SCHEMATU;
            public string STATUS_KOD;
            public string NIE_ZMIENIAJ_PRAW;
            public string INNE_POSTANOWIENIA_OBOWIAZKOWE;
            public DateTime DATA_OCENY_OD;
            /// <summary>
            /// Records whether DATA_OCENY_OD came from a non-empty cell, so callers can test the
            /// flag instead of comparing the date with DateTime.MinValue.
            /// </summary>
            public bool DATA_OCENY_OD_CHECKED;
            public Guid ID_ETAPU;
            public string STATUS;
            public string OPINIA_AP;
            public string OPINIA_PZ;
            public string AP;

            public string NA_GODZINE;

            /// <summary>
            /// Leaves every field at its default or initializer, for building a request in code.
            /// </summary>
            public ZatrudnienieRow() { }

            /// <summary>
            /// Reads cells by fixed index, so the grid's column order must match these indexes
            /// exactly; the last cell read is 133, so a row needs at least 134 cells or the indexer
            /// throws. Cell 0 is never read, nor are cells 23, 24, 28, 31, 32, 34 and 105. It also
            /// needs HttpContext.Current, and therefore a live request, for the session lookup in
            /// the middle.
            /// </summary>
            public ZatrudnienieRow(TableCellCollection gridRow)
            {
                // An empty grid cell renders as "&nbsp;", which is why every cell is compared with
                // it; other blank text such as a space is not caught and would reach the parsers.
                if (gridRow[1].Text != "&nbsp;")
                { ID_WNIOSKU = new Guid(gridRow[1].Text); }
                if (gridRow[2].Text != "&nbsp;")
                { NAZWA_UMOWY = gridRow[2].Text; }
                if (gridRow[3].Text != "&nbsp;")
                { NAZWA_SKR = gridRow[3].Text; }
                if (gridRow[4].Text != "&nbsp;")
                { NAZWA_PELNA_1 = gridRow[4].Text; }
                if (gridRow[5].Text != "&nbsp;")
                { NAZWA_PELNA_2 = gridRow[5].Text; }
                if (gridRow[6].Text != "&nbsp;")
                { IMIE = gridRow[6].Text; }
                if (gridRow[7].Text != "&nbsp;")
                { NAZWISKO = gridRow[7].Text; }
                if (gridRow[8].Text != "&nbsp;")
                { NIP = gridRow[8].Text; }
                if (gridRow[9].Text != "&nbsp;")
                { REGON = gridRow[9].Text; }
                if (gridRow[10].Text != "&nbsp;")
                { PESEL = gridRow[10].Text; }
                // Copies one cell into two fields so that LOGIN can change while STARY_LOGIN keeps
                // the original.
                if (gridRow[11].Text != "&nbsp;")
                {
                    LOGIN = gridRow[11].Text;
                    STARY_LOGIN = gridRow[11].Text;
                }
                if (gridRow[12].Text != "&nbsp;")
                { EMAIL = gridRow[12].Text; }
                if (gridRow[13].Text != "&nbsp;")
                { ID_OKRESU = new Guid(gridRow[13].Text); }
                if (gridRow[14].Text != "&nbsp;")
                { NAZWA_OKRESU = gridRow[14].Text; }
                // Convert.ToDateTime parses with the current thread culture, so the grid must
                // render dates in a format that culture accepts, or FormatException leaves the
                // constructor.
                if (gridRow[15].Text != "&nbsp;")
                { DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[15].Text); }
                if (gridRow[16].Text != "&nbsp;")
                { WPROWADZAJACY = gridRow[16].Text; }
                if (gridRow[17].Text != "&nbsp;")
                { DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[17].Text); }
                if (gridRow[18].Text != "&nbsp;")
                {
                    ID_WYPELNIAJACEGO = new Guid(gridRow[18].Text);
                }
                if (gridRow[19].Text != "&nbsp;")
                { WYPELNIAJACY = gridRow[19].Text; }
                if (gridRow[20].Text != "&nbsp;")
                { ID_AKCEPTUJACEGO = new Guid(gridRow[20].Text); }
                if (gridRow[21].Text != "&nbsp;")
                { DATA_AKCEPTACJI_OSTAT = Convert.ToDateTime(gridRow[21].Text); }
                if (gridRow[22].Text != "&nbsp;")
                { ID_AKCEPTUJACEGO_OSTAT = new Guid(gridRow[22].Text); }
                // Cells 23 and 24 are skipped; the next value read is the acceptance date from
                // cell 25.
                if (gridRow[25].Text != "&nbsp;")
                { DATA_AKCEPTACJI = Convert.ToDateTime(gridRow[25].Text); }
                if (gridRow[26].Text != "&nbsp;")
                { AKCEPTUJACY = gridRow[26].Text; }
                if (gridRow[27].Text != "&nbsp;")
                { DATA_AKCEPTACJI_AP = Convert.ToDateTime(gridRow[27].Text); }
                // Cell 28 is skipped between the two PZ-related neighbours.
                if (gridRow[29].Text != "&nbsp;")
                { DATA_AKCEPTACJI_PZ = Convert.ToDateTime(gridRow[29].Text); }
                if (gridRow[30].Text != "&nbsp;")
                { DATA_ODRZUCENIA_PZ = Convert.ToDateTime(gridRow[30].Text); }
                // Cells 31 and 32 are skipped, and after this one cell 34 is skipped too.
                if (gridRow[33].Text != "&nbsp;")
                { DATA_ODRZUCENIA_OSTAT = Convert.ToDateTime(gridRow[33].Text); }
                if (gridRow[35].Text != "&nbsp;")
                { DATA_ZATRUDNIENIA = Convert.ToDateTime(gridRow[35].Text); }
                if (gridRow[36].Text != "&nbsp;")
                { DATA_OD_UMOWY = Convert.ToDateTime(gridRow[36].Text); }
                if (gridRow[37].Text != "&nbsp;")
                { ID_STANOWISKA = new Guid(gridRow[37].Text); }
                if (gridRow[38].Text != "&nbsp;")
                { ID_FIRMY = new Guid(gridRow[38].Text); }
                if (gridRow[39].Text != "&nbsp;")
                { ID_MPZ = new Guid(gridRow[39].Text); }
                if (gridRow[40].Text != "&nbsp;")
                { ID_REALIZUJACEGO = new Guid(gridRow[40].Text); }
                if (gridRow[41].Text != "&nbsp;")
                { DATA_REALIZACJI = Convert.ToDateTime(gridRow[41].Text); }
                if (gridRow[42].Text != "&nbsp;")
                { REALIZUJACY = gridRow[42].Text; }
                if (gridRow[43].Text != "&nbsp;")
                { ID_UMOWY_SLOWNIK = new Guid(gridRow[43].Text); }
                if (gridRow[44].Text != "&nbsp;")
                { FAKTURA = gridRow[44].Text; }
                if (gridRow[45].Text != "&nbsp;")
                { NAZWA_STANOWISKA = gridRow[45].Text; }
                if (gridRow[46].Text != "&nbsp;")
                { ID_ADRESU = new Guid(gridRow[46].Text); }
                if (gridRow[47].Text != "&nbsp;")
                { PLEC = gridRow[47].Text; }
                if (gridRow[48].Text != "&nbsp;")
                { OBYWATELSTWO = gridRow[48].Text; }
                if (gridRow[49].Text != "&nbsp;")
                { TYP_OBYWATELSTWA = gridRow[49].Text; }
                if (gridRow[50].Text != "&nbsp;")
                { ID_PRAWA = new Guid(gridRow[50].Text); }
                if (gridRow[51].Text != "&nbsp;")
                { ID_UMOWY = new Guid(gridRow[51].Text); }
                if (gridRow[52].Text != "&nbsp;")
                { ID_OKRESU_UMOWY = new Guid(gridRow[52].Text); }
                if (gridRow[53].Text != "&nbsp;")
                { ID_DOKUMENTU_VAT = new Guid(gridRow[53].Text); }
                if (gridRow[54].Text != "&nbsp;")
                { NR_ZASWIADCZENIA_NIP = gridRow[54].Text; }
                if (gridRow[55].Text != "&nbsp;")
                { DATA_ZASWIADCZENIA_NIP = Convert.ToDateTime(gridRow[55].Text); }
                // Convert.ToDecimal also follows the current culture, so a decimal separator the
                // culture does not use makes the parse fail or misread the amount.
                if (gridRow[56].Text != "&nbsp;")
                { WYNAGRODZENIE = Convert.ToDecimal(gridRow[56].Text); }
                if (gridRow[57].Text != "&nbsp;")
                { ID_URZEDU_SKARBOWEGO = new Guid(gridRow[57].Text); }
                if (gridRow[58].Text != "&nbsp;")
                { NAZWA_URZEDU_SKARBOWEGO = gridRow[58].Text; }
                if (gridRow[59].Text != "&nbsp;")
                { NR_ZASW_DZIAL_GOSP = gridRow[59].Text; }
                if (gridRow[60].Text != "&nbsp;")
                { WYDAJACY_ZASW_DZIAL_GOSP = gridRow[60].Text; }
                if (gridRow[61].Text != "&nbsp;")
                { DATA_DODANIA_PRACOWNIKA = Convert.ToDateTime(gridRow[61].Text); }
                if (gridRow[62].Text != "&nbsp;")
                { OPINIA = gridRow[62].Text; }
                if (gridRow[63].Text != "&nbsp;")
                { BLOKADA = gridRow[63].Text; }
                if (gridRow[64].Text != "&nbsp;")
                { NAZWA_MPZ = gridRow[64].Text; }
                if (gridRow[65].Text != "&nbsp;")
                { DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[65].Text); }
                if (gridRow[66].Text != "&nbsp;")
                { DATA_PODPISANIA = Convert.ToDateTime(gridRow[66].Text); }
                if (gridRow[67].Text != "&nbsp;")
                { DATA_ANULOWANIA = Convert.ToDateTime(gridRow[67].Text); }
                if (gridRow[68].Text != "&nbsp;")
                { ID_MIEJSCA_PRZECHOW = new Guid(gridRow[68].Text); }
                if (gridRow[69].Text != "&nbsp;")
                { NAZWA_MIEJSCA_PRZECHOW = gridRow[69].Text; }
                if (gridRow[70].Text != "&nbsp;")
                { DODAJ_AUTOMATYCZNIE_WWW = gridRow[70].Text; }
                if (gridRow[71].Text != "&nbsp;")
                { DRUKUJ_ZAKRES_OBOW_WWW = gridRow[71].Text; }
                if (gridRow[72].Text != "&nbsp;")
                { KJ = gridRow[72].Text; }
                if (gridRow[73].Text != "&nbsp;")
                { PRAWNIK = gridRow[73].Text; }
                if (gridRow[74].Text != "&nbsp;")
                { PZ = gridRow[74].Text; }
                if (gridRow[75].Text != "&nbsp;")
                { ZARZAD = gridRow[75].Text; }
                if (gridRow[76].Text != "&nbsp;")
                { DO_OPINII_PRAWNIKA_WWW = gridRow[76].Text; }
                if (gridRow[77].Text != "&nbsp;")
                { ID_KTH_ALT = new Guid(gridRow[77].Text); }
                if (gridRow[78].Text != "&nbsp;")
                { PRACA = gridRow[78].Text; }
                if (gridRow[79].Text != "&nbsp;")
                { ZLECENIE = gridRow[79].Text; }
                if (gridRow[80].Text != "&nbsp;")
                { ID_PRACOWNIKA = new Guid(gridRow[80].Text); }
                if (gridRow[81].Text != "&nbsp;")
                { DZIELO = gridRow[81].Text; }
                if (gridRow[82].Text != "&nbsp;")
                { PIT11_8B = gridRow[82].Text; }
                if (gridRow[83].Text != "&nbsp;")
                { ZAKRES_PRAC = gridRow[83].Text; }
                if (gridRow[84].Text != "&nbsp;")
                { INNE_POSTANOWIENIA = gridRow[84].Text; }
                if (gridRow[85].Text != "&nbsp;")
                { DATA_OD = Convert.ToDateTime(gridRow[85].Text); }
                if (gridRow[86].Text != "&nbsp;")
                { DATA_DO = Convert.ToDateTime(gridRow[86].Text); }
                if (gridRow[87].Text != "&nbsp;")
                { ID_UMOWY_POPRZEDNIEJ = new Guid(gridRow[87].Text); }
                if (gridRow[88].Text != "&nbsp;")
                { MENADZERSKA = gridRow[88].Text; }
                if (gridRow[89].Text != "&nbsp;")
                { MENADZERSKA_DZIALALNOSC = gridRow[89].Text; }
                if (gridRow[90].Text != "&nbsp;")
                { STATUS = gridRow[90].Text; }
                if (gridRow[91].Text != "&nbsp;")
                { DATA_ROZPOCZECIA_DZIALALNOSCI = Convert.ToDateTime(gridRow[91].Text); }
                if (gridRow[92].Text != "&nbsp;")
                { DATA_PODPISANIA_UMOWA = Convert.ToDateTime(gridRow[92].Text); }
                if (gridRow[93].Text != "&nbsp;")
                { ID_ETATU = new Guid(gridRow[93].Text); }
                if (gridRow[94].Text != "&nbsp;")
                { NAZWA_ETATU = gridRow[94].Text; }
                if (gridRow[95].Text != "&nbsp;")
                { ULAMEK_ETAT = Convert.ToDecimal(gridRow[95].Text); }
                if (gridRow[96].Text != "&nbsp;")
                { ID_ROZWIAZANIA = new Guid(gridRow[96].Text); }
                if (gridRow[97].Text != "&nbsp;")
                { NAZWA_ROZWIAZANIA = gridRow[97].Text; }
                if (gridRow[98].Text != "&nbsp;")
                { RACHUNEK_BANKOWY = gridRow[98].Text; }
                if (gridRow[99].Text != "&nbsp;")
                { DO_PZ_ZA = gridRow[99].Text; }
                // PAK comes from cell 100 even though the field is declared among the flag fields
                // near the top.
                if (gridRow[100].Text != "&nbsp;")
                { PAK = gridRow[100].Text; }
                if (gridRow[101].Text != "&nbsp;")
                { DATA_AKCEPTACJI_KJ = Convert.ToDateTime(gridRow[101].Text); }
                if (gridRow[102].Text != "&nbsp;")
                { UZASADNIENIE = gridRow[102].Text; }
                if (gridRow[103].Text != "&nbsp;")
                { BEZ_PZ_ZA = gridRow[103].Text; }
                if (gridRow[104].Text != "&nbsp;")
                { ID_KONTRAHENTA = gridRow[104].Text; }

                // The session entry is an optional SortedList whose values are byte arrays keyed
                // by request id; it must be read after ID_WNIOSKU is set from cell 1, because that
                // id is the key.
                if (HttpContext.Current.Session["ZATRUDNIENIE_ROW_HASLA"] != null)
                {
                    SortedList hasla = (SortedList)HttpContext.Current.Session["ZATRUDNIENIE_ROW_HASLA"];
                    // SortedList returns null for a missing key, so a request with no stored bytes
                    // leaves HASLO_LDAP null.
                    if (hasla[ID_WNIOSKU] != null && hasla[ID_WNIOSKU] != null && hasla[ID_WNIOSKU] != DBNull.Value)
                    {
                        try
                        {
                            // The cast to byte[] and the decryption share one try, so any failure
                            // in either is swallowed and HASLO_LDAP stays null.
                            HASLO_LDAP = GalleLio.Szyfrowanie.OdszyfrujByteToUnicode((byte[])hasla[ID_WNIOSKU]);
                        }
                        catch (Exception ex) { }
                    }
                }

                // Cell 105 is skipped; reading resumes at 106 after the session lookup.
                if (gridRow[106].Text != "&nbsp;")
                { KWOTA_WYDRUK = gridRow[106].Text; }
                if (gridRow[107].Text != "&nbsp;")
                { DATA_WYDRUKOWANIA_RACHUNKU = Convert.ToDateTime(gridRow[107].Text); }
                if (gridRow[108].Text != "&nbsp;")
                { DATA_ROZLICZENIA = Convert.ToDateTime(gridRow[108].Text); }
                if (gridRow[109].Text != "&nbsp;")
                { DATA_ZMIANY_KWOTY = Convert.ToDateTime(gridRow[109].Text); }
                if (gridRow[110].Text != "&nbsp;")
                { DO_OPINII_ZARZ_PO_KJ = gridRow[110].Text; }
                if (gridRow[111].Text != "&nbsp;")
                { OPINIA_ZA = gridRow[111].Text; }
                if (gridRow[112].Text != "&nbsp;")
                { ID_SCHEMATU = new Guid(gridRow[112].Text); }
                if (gridRow[113].Text != "&nbsp;")
                { ID_STANOWISKA_APLIKACJI = new Guid(gridRow[113].Text); }
                if (gridRow[114].Text != "&nbsp;")
                { ID_MPZ_PRAW = new Guid(gridRow[114].Text); }
                if (gridRow[115].Text != "&nbsp;")
                { STAZ = gridRow[115].Text; }
                if (gridRow[116].Text != "&nbsp;")
                { ID_OPIEKUNA = new Guid(gridRow[116].Text); }
                if (gridRow[117].Text != "&nbsp;")
                { OPIEKUN = gridRow[117].Text; }
                if (gridRow[118].Text != "&nbsp;")
                { NR_SKIEROWANIA = gridRow[118].Text; }
                if (gridRow[119].Text != "&nbsp;")
                { ADRES_INNY = gridRow[119].Text; }
                // Only a non-empty cell replaces the decimal.MinValue sentinel; the same holds for
                // cells 121 and 122.
                if (gridRow[120].Text != "&nbsp;")
                { TELEFON = Convert.ToDecimal(gridRow[120].Text); }
                if (gridRow[121].Text != "&nbsp;")
                { TELEFON_MODEM = Convert.ToDecimal(gridRow[121].Text); }
                if (gridRow[122].Text != "&nbsp;")
                { KILOMETRY = Convert.ToInt32(gridRow[122].Text); }
                if (gridRow[123].Text != "&nbsp;")
                { ADRES_DO_DORECZEN_INNY = gridRow[123].Text; }
                if (gridRow[124].Text != "&nbsp;")
                { NAZWA_SCHEMATU = gridRow[124].Text; }
                if (gridRow[125].Text != "&nbsp;")
                { STATUS_KOD = gridRow[125].Text; }
                if (gridRow[126].Text != "&nbsp;")
                { NIE_ZMIENIAJ_PRAW = gridRow[126].Text; }
                if (gridRow[127].Text != "&nbsp;")
                { INNE_POSTANOWIENIA_OBOWIAZKOWE = gridRow[127].Text; }

                // Reset explicitly so the flag reflects only cell 128; it turns true only in the
                // same step that parses the date.
                DATA_OCENY_OD_CHECKED = false;
                if (gridRow[128].Text != "&nbsp;")
                { DATA_OCENY_OD = Convert.ToDateTime(gridRow[128].Text); DATA_OCENY_OD_CHECKED = true; }
                if (gridRow[129].Text != "&nbsp;")
                { ID_ETAPU = new Guid(gridRow[129].Text); }
                if (gridRow[130].Text != "&nbsp;")
                { OPINIA_AP = gridRow[130].Text; }
                if (gridRow[131].Text != "&nbsp;")
                { OPINIA_PZ = gridRow[131].Text; }
                if (gridRow[132].Text != "&nbsp;")
                { AP = gridRow[132].Text; }
                // Cell 133 is the highest index read and fixes the minimum row width at 134 cells.
                if (gridRow[133].Text != "&nbsp;")
                { NA_GODZINE = gridRow[133].Text; }
            }
        }

        /// <summary>
        /// One address of a request or contractor, built from a DataRow; ID_TYPU_ADRESU_PERSONEL
        /// tells which kind of address it is and is what Adresy searches by.
        /// </summary>
        public class AdresyRow
        {
            public Guid ID_ADRESU;
            public Guid ID_TYPU_ADRESU_PERSONEL;
            public string KRAJ;
            public string WOJEWODZTWO;
            public string POWIAT;
            public string GMINA;
            public string ULICA;
            public string NR_DOMU;
            public string NR_LOKALU;
            public string MIEJSCOWOSC;
            public string KOD_POCZTOWY;
            public string POCZTA;
            public string SKRYTKA_POCZTOWA;
            public string NR_TELEFONU;
            public string NR_FAKSU;
            public Guid ID_KTH_ALT;
            public Guid ID_WNIOSKU;
            /// <summary>
            /// Maps the personnel address type to the TypSYNORIX type, using the same values as
            /// Adresy.AdresDrukowanyNaFakturzeTypSYNORIXGuid and AdresZamieszkaniaTypSYNORIXGuid, as
            /// upper-case strings. Any other type, including AdresDoDoreczenGuid, gives null.
            /// </summary>
            public string ID_TYPU_ADRESU
            {
                get
                {
                    if (ID_TYPU_ADRESU_PERSONEL == Adresy.AdresDrukowanyNaFakturzeGuid)
                        return "727D246D-674F-4491-A19D-B0A7C1DBB479";
                    else if (ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid)
                        return "6555F07A-B66A-49D6-9DF5-B16B2FC784AC";
                    return null;
                }
            }
            public AdresyRow() { }

            /// <summary>
            /// Every named column must exist in the row's table, otherwise the DataRow indexer
            /// throws ArgumentException; missing values are allowed.
            /// </summary>
            public AdresyRow(DataRow row)
            {
                // Checked only for DBNull, then unboxed, so a non-DBNull value that is not a Guid
                // throws InvalidCastException.
                if (row["ID_ADRESU"] != DBNull.Value) { ID_ADRESU = (Guid)row["ID_ADRESU"]; }
                if (row["ID_TYPU_ADRESU_PERSONEL"] != DBNull.Value) { ID_TYPU_ADRESU_PERSONEL = (Guid)row["ID_TYPU_ADRESU_PERSONEL"]; }
                // The DataRow indexer does not return null, so only the DBNull test decides here,
                // the same as for the first two ids.
                if (row["ID_KTH_ALT"] != null && row["ID_KTH_ALT"] != System.DBNull.Value) { ID_KTH_ALT = (Guid)row["ID_KTH_ALT"]; }
                if (row["ID_WNIOSKU"] != null && row["ID_WNIOSKU"] != System.DBNull.Value) { ID_WNIOSKU = (Guid)row["ID_WNIOSKU"]; }
                // ToString turns DBNull into an empty string, so text fields are never null after
                // this constructor even when the column is empty.
                this.KRAJ = row["KRAJ"].ToString();
                this.WOJEWODZTWO = row["WOJEWODZTWO"].ToString();
                this.POWIAT = row["POWIAT"].ToString();
                this.GMINA = row["GMINA"].ToString();
                this.ULICA = row["ULICA"].ToString();
                this.NR_DOMU = row["NR_DOMU"].ToString();
                this.NR_LOKALU = row["NR_LOKALU"].ToString();
                this.MIEJSCOWOSC = row["MIEJSCOWOSC"].ToString();
                this.KOD_POCZTOWY = row["KOD_POCZTOWY"].ToString();
                this.POCZTA = row["POCZTA"].ToString();
                this.SKRYTKA_POCZTOWA = row["SKRYTKA_POCZTOWA"].ToString();
                this.NR_TELEFONU = row["NR_TELEFONU"].ToString();
                this.NR_FAKSU = row["NR_FAKSU"].ToString();
            }
        }
        /// <summary>
        /// Typed wrapper over ArrayList: the new members take and return AdresyRow, but base
        /// ArrayList members remain callable and could store other objects.
        /// </summary>
        public class AdresyCollection : System.Collections.ArrayList
        {
            /// <summary>
            /// Hides ArrayList.Add, which returns an index, and returns the added row instead so
            /// callers can keep working on it.
            /// </summary>
            public new AdresyRow Add(AdresyRow obj)
            {
                base.Add(obj);
                return obj;
            }

            /// <summary>
            /// Appends a fresh empty row and returns it for filling in place.
            /// </summary>
            public new AdresyRow Add()
            {
                return Add(new AdresyRow());
            }

            /// <summary>
            /// An overload rather than a hiding member, so ArrayList.Insert(int, object) still
            /// exists beside it.
            /// </summary>
            public void Insert(int index, AdresyRow obj)
            { base.Insert(index, obj); }

            public void Remove(AdresyRow obj)
            { base.Remove(obj); }

            /// <summary>
            /// The getter casts each item, so an element added through the base ArrayList that is
            /// not an AdresyRow throws InvalidCastException here.
            /// </summary>
            public new AdresyRow this[int index]
            {
                get { return (AdresyRow)base[index]; }
                set { base[index] = value; }
            }
        }

        /// <summary>
        /// Lets callers read and replace one address per type; the typed properties search by
        /// ID_TYPU_ADRESU_PERSONEL and return the first match, or null.
        /// </summary>
        public class Adresy
        {
            /// <summary>
            /// Public backing field; read directly it may be null until the AdresyCollection
            /// property has created the list.
            /// </summary>
            public AdresyCollection __AdresyCollection;

            /// <summary>
            /// Each access builds a new Guid from the literal; == compares Guid values, so matching
            /// does not depend on the instance.
            /// </summary>
            public static Guid AdresZamieszkaniaGuid
            {
                get { return new Guid("9C414C7D-C5C9-4B9C-AA00-F8FE88CFA3C3"); }
            }
            public static Guid AdresDrukowanyNaFakturzeGuid
            {
                get { return new Guid("E87F3B8D-F71A-4ACD-AE7F-A65FFA7C19F9"); }
            }
            public static Guid AdresDoDoreczenGuid
            {
                get { return new Guid("1776ED0E-8DE7-4CA4-901C-9EDDECDDF262"); }
            }
            public static Guid AdresDrukowanyNaFakturzeTypSYNORIXGuid
            {
                get { return new Guid("727D246D-674F-4491-A19D-B0A7C1DBB479"); }
            }
            public static Guid AdresZamieszkaniaTypSYNORIXGuid
            {
                get { return new Guid("6555F07A-B66A-49D6-9DF5-B16B2FC784AC"); }
            }

            /// <summary>
            /// Linear scan returning the first row whose type equals AdresZamieszkaniaGuid; other
            /// rows of the same type after it are never returned.
            /// </summary>
            public AdresyRow AdresZamieszkania
            {
                get
                {
                    AdresyRow retRow = null;
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].ID_TYPU_ADRESU_PERSONEL == AdresZamieszkaniaGuid)
                        {
                            retRow = this[i];
                            break;
                        }
                    }
                    return retRow;
                }
                // Removes the first matching row and appends value at the end, so list order
                // changes; a null value only removes. value should carry the matching type id,
                // otherwise the getter will not find it afterwards.
                set
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].ID_TYPU_ADRESU_PERSONEL == AdresZamieszkaniaGuid)
                        {
                            Remove(this[i]);
                            if (value != null)
                                Add(value);
                            break;
                        }
                    }
                }
            }


            /// <summary>
            /// Same first-match search and remove-then-append setter as AdresZamieszkania, keyed by
            /// AdresDrukowanyNaFakturzeGuid.
            /// </summary>
            public AdresyRow AdresDrukowanyNaFakturze
            {
                get
                {
                    AdresyRow retRow = null;
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].ID_TYPU_ADRESU_PERSONEL == AdresDrukowanyNaFakturzeGuid)
                        {
                            retRow = this[i];
                            break;
                        }
                    }
                    return retRow;
                }
                set
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].ID_TYPU_ADRESU_PERSONEL == AdresDrukowanyNaFakturzeGuid)
                        {
                            Remove(this[i]);
                            if (value != null)
                                Add(value);
                            break;
                        }
                    }
                }
            }
            /// <summary>
            /// Same pattern again, keyed by AdresDoDoreczenGuid; the mapping in
            /// AdresyRow.ID_TYPU_ADRESU gives null for rows of this type.
            /// </summary>
            public AdresyRow AdresDoDoreczen
            {
                get
                {
                    AdresyRow retRow = null;
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].ID_TYPU_ADRESU_PERSONEL == AdresDoDoreczenGuid)
                        {
                            retRow = this[i];
                            break;
                        }
                    }
                    return retRow;
                }
                set
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i].ID_TYPU_ADRESU_PERSONEL == AdresDoDoreczenGuid)
                        {
                            Remove(this[i]);
                            if (value != null)
                                Add(value);
                            break;
                        }
                    }
                }
            }


            /// <summary>
            /// A public GetEnumerator lets foreach run over Adresy even though it declares no
            /// interface; items come back as object, so the loop variable does the cast to
            /// AdresyRow.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() { return AdresyCollection.GetEnumerator(); }

            public AdresyRow Add(AdresyRow obj)
            { return AdresyCollection.Add(obj); }

            public AdresyRow this[int index]
            { get { return AdresyCollection[index]; } }
            public int Count
            { get { return AdresyCollection.Count; } }
            public void Clear()
            { AdresyCollection.Clear(); }
            /// <summary>
            /// Reads the row first and then removes it by reference through ArrayList.Remove, which
            /// drops the first entry equal to it; the removed row is returned.
            /// </summary>
            public AdresyRow Remove(int index)
            {
                AdresyRow row = AdresyCollection[index];
                this.AdresyCollection.Remove(row);
                return row;
            }
            /// <summary>
            /// The cast to ArrayList sends the call to ArrayList.Remove; AdresyRow does not
            /// override Equals, so removal is by reference.
            /// </summary>
            public void Remove(object obj)
            { ((ArrayList)AdresyCollection).Remove(obj); }

            /// <summary>
            /// Creates the list on first access, so Count, Add and the typed properties work on a
            /// new Adresy without setup; the setter can replace it, null included, and a null list
            /// is recreated on the next read.
            /// </summary>
            public AdresyCollection AdresyCollection
            {
                get
                {
                    if (__AdresyCollection == null)
                        __AdresyCollection = new AdresyCollection();
                    return __AdresyCollection;
                }
                set { __AdresyCollection = value; }
            }
        }
        /// <summary>
        /// City, street, commune and postal data from a grid row; the Iu fields hold GUIDs and the
        /// Nazwa fields hold display names.
        /// </summary>
        public class MiastaRow
        {
            public Guid IuGminy;
            public Guid IuPowiatu;
            public Guid IuPoczty;
            public Guid IuWojewodztwa;
            public Guid IuMiasta;
            public Guid IuUlicy;
            public string KodPocztowy;
            public string NazwaMiasta;
            public string NazwaWojewodztwa;
            public string NazwaPowiatu;
            public string NazwaGminy;
            public string NazwaPoczty;
            public string NazwaUlicy;
            public MiastaRow() { }
            public MiastaRow(TableCellCollection gridRow)
            {
                // Picks a column layout by cell count. Example: a 12-cell row is read from cells 1
                // to 11 with no street; a longer row has street id and name at cells 6 and 7,
                // shifting the rest by two up to cell 13, so it needs at least 14 cells.
                if (gridRow.Count <= 12)//jak będzie dodana nowa kolumna to zwiększyć tutaj
                {
                    if (gridRow[1].Text != "&nbsp;")
                    { IuGminy = new Guid(gridRow[1].Text); }
                    if (gridRow[2].Text != "&nbsp;")
                    { IuPowiatu = new Guid(gridRow[2].Text); }
                    if (gridRow[3].Text != "&nbsp;")
                    { IuPoczty = new Guid(gridRow[3].Text); }
                    if (gridRow[4].Text != "&nbsp;")
                    { IuWojewodztwa = new Guid(gridRow[4].Text); }
                    if (gridRow[5].Text != "&nbsp;")
                    { IuMiasta = new Guid(gridRow[5].Text); }
                    if (gridRow[6].Text != "&nbsp;")
                    { KodPocztowy = gridRow[6].Text; }
                    if (gridRow[7].Text != "&nbsp;")
                    { NazwaMiasta = gridRow[7].Text; }
                    if (gridRow[8].Text != "&nbsp;")
                    { NazwaWojewodztwa = gridRow[8].Text; }
                    if (gridRow[9].Text != "&nbsp;")
                    { NazwaPowiatu = gridRow[9].Text; }
                    // The placeholder "<BRAK>" is compared after ToUpper, so any letter case of it
                    // leaves NazwaGminy null, just like an empty cell.
                    if (gridRow[10].Text != "&nbsp;" && gridRow[10].Text.ToUpper() != "<BRAK>") {  NazwaGminy = gridRow[10].Text; }
                    if (gridRow[11].Text != "&nbsp;")
                    { NazwaPoczty = gridRow[11].Text; }
                }
                else
                {
                    // Same first five ids as the short layout; only the cells from 6 on differ.
                    if (gridRow[1].Text != "&nbsp;")
                    { IuGminy = new Guid(gridRow[1].Text); }
                    if (gridRow[2].Text != "&nbsp;")
                    { IuPowiatu = new Guid(gridRow[2].Text); }
                    if (gridRow[3].Text != "&nbsp;")
                    { IuPoczty = new Guid(gridRow[3].Text); }
                    if (gridRow[4].Text != "&nbsp;")
                    { IuWojewodztwa = new Guid(gridRow[4].Text); }
                    if (gridRow[5].Text != "&nbsp;")
                    { IuMiasta = new Guid(gridRow[5].Text); }
                    if (gridRow[6].Text != "&nbsp;")
                    { IuUlicy = new Guid(gridRow[6].Text); }
                    if (gridRow[7].Text != "&nbsp;")
                    { NazwaUlicy = gridRow[7].Text; }
                    if (gridRow[8].Text != "&nbsp;")
                    { KodPocztowy = gridRow[8].Text; }
                    if (gridRow[9].Text != "&nbsp;")
                    { NazwaMiasta = gridRow[9].Text; }
                    if (gridRow[10].Text != "&nbsp;")
                    { NazwaWojewodztwa = gridRow[10].Text; }
                    if (gridRow[11].Text != "&nbsp;")
                    { NazwaPowiatu = gridRow[11].Text; }
                    if (gridRow[12].Text != "&nbsp;" && gridRow[12].Text.ToUpper() != "<BRAK>") { NazwaGminy = gridRow[12].Text; }
                    if (gridRow[13].Text != "&nbsp;")
                    { NazwaPoczty = gridRow[13].Text; }
                }
            }
        }
        /// <summary>
        /// A request for a position, read from a grid row at fixed cells 1 to 23, so the row needs
        /// at least 24 cells.
        /// </summary>
        public class ZatrudnienieStanowiskaRow
        {
            public Guid ID_WNIOSKU;
            public string NAZWA;
            public string KOD;
            public string OPIS;
            public string UZASADNIENIE;
            public Guid ID_GRUPY_ZASZEREGOWANIA;
            public string GRUPA_ZASZEREGOWANIA;
            public DateTime DATA_POWSTANIA;
            public string WYSYLAJACY;
            public DateTime DATA_WYSLANIA;
            public string OPINIA;
            public DateTime DATA_OPINII;
            public string OPINIUJACY;
            public DateTime DATA_ODRZUCENIA_OPN;
            public string AKCEPTACJA_OPINIA;
            public DateTime DATA_AKCEPTACJI;
            public string AKCEPTUJACY;
            public DateTime DATA_ODRZUCENIA_AKC;
            public Guid ID_MPZ;
            public string MPZ_NAZWA;
            public string KZP;
            public string ZARZAD;
            public string STATUS_KOD;
            public ZatrudnienieStanowiskaRow() { }
            public ZatrudnienieStanowiskaRow(TableCellCollection gridRow)
            {
                if (gridRow[1].Text != "&nbsp;")
                { ID_WNIOSKU = new Guid(gridRow[1].Text); }
                if (gridRow[2].Text != "&nbsp;")
                { NAZWA = gridRow[2].Text; }
                if (gridRow[3].Text != "&nbsp;")
                { KOD = gridRow[3].Text; }
                if (gridRow[4].Text != "&nbsp;")
                { OPIS = gridRow[4].Text; }
                if (gridRow[5].Text != "&nbsp;")
                { UZASADNIENIE = gridRow[5].Text; }
                if (gridRow[6].Text != "&nbsp;")
                {
                    ID_GRUPY_ZASZEREGOWANIA = new Guid(gridRow[6].Text);
                }
                if (gridRow[7].Text != "&nbsp;")
                { GRUPA_ZASZEREGOWANIA = gridRow[7].Text; }
                if (gridRow[8].Text != "&nbsp;")
                { DATA_POWSTANIA = Convert.ToDateTime(gridRow[8].Text); }
                if (gridRow[9].Text != "&nbsp;")
                { WYSYLAJACY = gridRow[9].Text; }
                if (gridRow[10].Text != "&nbsp;")
                { DATA_WYSLANIA = Convert.ToDateTime(gridRow[10].Text); }
                if (gridRow[11].Text != "&nbsp;")
                { OPINIA = gridRow[11].Text; }
                if (gridRow[12].Text != "&nbsp;")
                { DATA_OPINII = Convert.ToDateTime(gridRow[12].Text); }
                // Cells follow grid order, not field order: cell 13 is the rejection date and 14
                // the opinion giver, and likewise 17 and 18 for the acceptance stage.
                if (gridRow[13].Text != "&nbsp;")
                { DATA_ODRZUCENIA_OPN = Convert.ToDateTime(gridRow[13].Text); }
                if (gridRow[14].Text != "&nbsp;")
                { OPINIUJACY = gridRow[14].Text; }
                if (gridRow[15].Text != "&nbsp;")
                { AKCEPTACJA_OPINIA = gridRow[15].Text; }
                if (gridRow[16].Text != "&nbsp;")
                { DATA_AKCEPTACJI = Convert.ToDateTime(gridRow[16].Text); }
                if (gridRow[17].Text != "&nbsp;")
                { DATA_ODRZUCENIA_AKC = Convert.ToDateTime(gridRow[17].Text); }
                if (gridRow[18].Text != "&nbsp;")
                { AKCEPTUJACY = gridRow[18].Text; }
                if (gridRow[19].Text != "&nbsp;")
                { ID_MPZ = new Guid(gridRow[19].Text); }
                if (gridRow[20].Text != "&nbsp;")
                { MPZ_NAZWA = gridRow[20].Text; }
                if (gridRow[21].Text != "&nbsp;")
                { KZP = gridRow[21].Text; }
                if (gridRow[22].Text != "&nbsp;")
                { ZARZAD = gridRow[22].Text; }
                if (gridRow[23].Text != "&nbsp;")
                { STATUS_KOD = gridRow[23].Text; }
            }
        }
        /// <summary>
        /// A single duty line of a position request, read from cells 1 to 4, with both ids parsed
        /// as GUIDs.
        /// </summary>
        public class ZatrudnienieStanowiskaObowiazkiRow
        {
            public Guid ID_OBOWIAZKU;
            public Guid ID_WNIOSKU;
            public string NAZWA;
            public string TRESC;
            public ZatrudnienieStanowiskaObowiazkiRow() { }
            public ZatrudnienieStanowiskaObowiazkiRow(TableCellCollection gridRow)
            {
                if (gridRow[1].Text != "&nbsp;")
                { ID_OBOWIAZKU = new Guid(gridRow[1].Text); }
                if (gridRow[2].Text != "&nbsp;")
                { ID_WNIOSKU = new Guid(gridRow[2].Text); }
                if (gridRow[3].Text != "&nbsp;")
                { NAZWA = gridRow[3].Text; }
                if (gridRow[4].Text != "&nbsp;")
                { TRESC = gridRow[4].Text; }
            }
        }
        /// <summary>
        /// Plain holder of form values for a termination document; dates are stored as strings with
        /// no parsing here, and only ZaPorozumieniemStron is a typed flag.
        /// </summary>
        public class rptRozwiazanieWypowiedzenieEdycja
        {
            public bool ZaPorozumieniemStron;
            public string Data;
            public string Miejscowosc;
            public string DataPodpisania;
            public string MiejscowoscPodpisania;
            public string DataOkresu;
            public string OkresWypowiedzenia;
            public string SadPracy;
            public string SadPracyUlica;
        }
    }
}
