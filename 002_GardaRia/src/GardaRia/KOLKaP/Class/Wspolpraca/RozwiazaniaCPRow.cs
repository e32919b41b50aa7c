/*
 * Builds one record with dozens of public fields, read from either of two ASP.NET grid sources.
 * One constructor parses a GridView row's cells by fixed position, and the other reads a row's
 * DataKey values by column name. Any field the source leaves empty keeps its initializer default:
 * Guid.Empty for IDs, DateTime.MinValue for dates, and null for strings. The two constructors
 * store empty text differently, which matters to code that tests for an unset string.
 */
using System;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    /// <summary>
    /// All fields are public and mutable, so callers can read or change them directly after
    /// construction.
    /// </summary>
    public class RozwiazaniaCPRow
    {
        /// <summary>
        /// new Guid() equals Guid.Empty. It stays in place when the source gives no ID, so an unset
        /// ID compares equal to Guid.Empty.
        /// </summary>
        public Guid ID_ROZWIAZANIA = new Guid();

        public Guid ID_UMOWY = new Guid();

        public Guid ID_PRACOWNIKA = new Guid();
        /// <summary>
        /// ID_MPZ is declared here but is the next-to-last value read in both constructors.
        /// </summary>
        public Guid ID_MPZ = new Guid();

        /// <summary>
        /// String fields start as null. The grid-cell constructor leaves them null for an empty
        /// cell, while the DataKey constructor stores the source's ToString text.
        /// </summary>
        public string TYP_UMOWY;

        public string NUMER;

        /// <summary>
        /// new DateTime() is DateTime.MinValue. Every date field keeps it when the source has no
        /// usable date, so MinValue serves as "not set".
        /// </summary>
        public DateTime DATA_OD = new DateTime();

        public DateTime DATA_DO = new DateTime();

        public string NR_KARTOTEKI;

        public string IMIE;

        public string NAZWISKO;

        public string PESEL;

        public string NIP;

        public string NAZWA_SKR;

        public string JEDNOSTKA;

        public string STANOWISKO;

        public Guid ID_SPOSOBU_ROZWIAZANIA = new Guid();
        /// <summary>
        /// Each constructor copies ID_SPOSOBU_ROZWIAZANIA into this field in the same step. A later
        /// change to ID_SPOSOBU_ROZWIAZANIA leaves this copy holding the loaded value.
        /// </summary>
        public Guid ID_SPOSOBU_ROZWIAZANIA_OLD = new Guid();

        public string SPOSOB_ROZWIAZANIA;

        public string KOD_ROZWIAZANIA;

        public DateTime DATA_ROZWIAZANIA = new DateTime();

        public DateTime DATA_ZLOZENIA_WYPOWIEDZENIA = new DateTime();

        public string BLOKADA_EMAIL_RODZAJ;

        public DateTime BLOKADA_EMAIL_DATA = new DateTime();

        public string BLOKADA_EMAIL_ADRES;

        public DateTime BLOKADA_APLIKACJI_DATA = new DateTime();

        public string UZASADNIENIE;

        public string PAK;

        public string KJ;

        public string PRW;

        public DateTime DATA_WPROWADZENIA = new DateTime();

        public DateTime DATA_WYPELNIENIA = new DateTime();

        public DateTime DATA_AKCEPTACJI_KJ = new DateTime();

        public DateTime DATA_AKCEPTACJI_PRW = new DateTime();

        public DateTime DATA_WYDRUKOWANIA_OBIEGOWKI = new DateTime();

        public DateTime DATA_ZATWIERDZENIA_OBIEGOWKI = new DateTime();

        public DateTime DATA_PODPISANIA = new DateTime();

        public DateTime DATA_ANULOWANIA = new DateTime();

        public DateTime DATA_WYDRUKOWANIA = new DateTime();

        public DateTime DATA_REALIZACJI = new DateTime();

        public string STATUS;

        public DateTime PRZEKIEROWANIE_EMAIL_DATA_DO = new DateTime();

        public DateTime AUTOODPOWIEDZ_DATA = new DateTime();

        public string AUTOODPOWIEDZ;

        public string ZARZ;

        public string AK;

        public DateTime DATA_AKCEPTACJI_ZA = new DateTime();
        public DateTime DATA_ODRZUCENIA_ZA = new DateTime();

        public string DO_OPINII_ZARZ_PO_KJ;

        public string OPINIA_ZA;

        public string OPINIA_PRW;
        public Guid ID_KTH_ALT = new Guid();

        public DateTime DATA_GENEROWANIA_OBIEGOWKI = new DateTime();
        public DateTime DATA_ALERTU_O_OBIEGOWCE = new DateTime();

        /// <summary>
        /// Leaves every field at its initializer default, for callers that fill the fields
        /// themselves.
        /// </summary>
        public RozwiazaniaCPRow()
        {

        }

        /// <summary>
        /// Reads cells by fixed index, so the row must have at least 59 cells (index 58 is read) in
        /// exactly this column order, or indexing throws. Cells 0, 6, 12, 28, 34 and 36 are never
        /// read. A cell whose text is exactly "&amp;nbsp;" counts as empty and leaves its field at
        /// the default.
        /// </summary>
        public RozwiazaniaCPRow(TableCellCollection gridRow)
        {
            // new Guid(string) throws FormatException if the cell holds text that is neither
            // "&nbsp;" nor a GUID, so a reordered column breaks construction here.
            if (gridRow[1].Text != "&nbsp;") ID_ROZWIAZANIA = new Guid(gridRow[1].Text);
            if (gridRow[2].Text != "&nbsp;") ID_UMOWY = new Guid(gridRow[2].Text);
            if (gridRow[3].Text != "&nbsp;") ID_PRACOWNIKA = new Guid(gridRow[3].Text);

            // Plain text copy. Only "&nbsp;" is treated as empty, so a cell with other whitespace
            // or an empty string is stored as-is.
            if (gridRow[4].Text != "&nbsp;") TYP_UMOWY = gridRow[4].Text;
            if (gridRow[5].Text != "&nbsp;") NUMER = gridRow[5].Text;

            // Convert.ToDateTime parses with the current thread culture. Cell text rendered under
            // another culture can throw FormatException or read day and month the other way round.
            if (gridRow[7].Text != "&nbsp;") DATA_OD = Convert.ToDateTime(gridRow[7].Text);
            if (gridRow[8].Text != "&nbsp;") DATA_DO = Convert.ToDateTime(gridRow[8].Text);

            if (gridRow[9].Text != "&nbsp;") NR_KARTOTEKI = gridRow[9].Text;
            if (gridRow[10].Text != "&nbsp;") IMIE = gridRow[10].Text;
            if (gridRow[11].Text != "&nbsp;") NAZWISKO = gridRow[11].Text;
            // PESEL comes from cell 13, not 12, because cell 12 is skipped.
            if (gridRow[13].Text != "&nbsp;") PESEL = gridRow[13].Text;
            if (gridRow[14].Text != "&nbsp;") JEDNOSTKA = gridRow[14].Text;
            if (gridRow[15].Text != "&nbsp;") STANOWISKO = gridRow[15].Text;

            if (gridRow[16].Text != "&nbsp;") SPOSOB_ROZWIAZANIA = gridRow[16].Text;

            if (gridRow[17].Text != "&nbsp;") DATA_ROZWIAZANIA = Convert.ToDateTime(gridRow[17].Text);

            if (gridRow[18].Text != "&nbsp;") BLOKADA_EMAIL_RODZAJ = gridRow[18].Text;
            // The same "&nbsp;" guard protects each date parse. Only a non-empty cell reaches
            // Convert.ToDateTime.
            if (gridRow[19].Text != "&nbsp;") BLOKADA_EMAIL_DATA = Convert.ToDateTime(gridRow[19].Text);
            if (gridRow[20].Text != "&nbsp;") BLOKADA_EMAIL_ADRES = gridRow[20].Text;
            if (gridRow[21].Text != "&nbsp;") BLOKADA_APLIKACJI_DATA = Convert.ToDateTime(gridRow[21].Text);

            if (gridRow[22].Text != "&nbsp;") UZASADNIENIE = gridRow[22].Text;
            if (gridRow[23].Text != "&nbsp;") PAK = gridRow[23].Text;
            if (gridRow[24].Text != "&nbsp;") KJ = gridRow[24].Text;
            if (gridRow[25].Text != "&nbsp;") PRW = gridRow[25].Text;

            if (gridRow[26].Text != "&nbsp;") DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[26].Text);
            if (gridRow[27].Text != "&nbsp;") DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[27].Text);

            // NIP and NAZWA_SKR come from cells 29 and 30, although they are declared near PESEL.
            // Cell order does not follow field order.
            if (gridRow[29].Text != "&nbsp;") NIP = gridRow[29].Text;
            if (gridRow[30].Text != "&nbsp;") NAZWA_SKR = gridRow[30].Text;
            // Both the current and the _OLD identifier are set together, and only when the cell is
            // non-empty. Otherwise both stay Guid.Empty.
            if (gridRow[31].Text != "&nbsp;")
            {
                ID_SPOSOBU_ROZWIAZANIA = new Guid(gridRow[31].Text);
                ID_SPOSOBU_ROZWIAZANIA_OLD = ID_SPOSOBU_ROZWIAZANIA;
            }
            if (gridRow[32].Text != "&nbsp;") DATA_ZLOZENIA_WYPOWIEDZENIA = Convert.ToDateTime(gridRow[32].Text);

            if (gridRow[33].Text != "&nbsp;") DATA_AKCEPTACJI_KJ = Convert.ToDateTime(gridRow[33].Text);
            // Cells 34 and 36 between the acceptance and printing dates are skipped.
            if (gridRow[35].Text != "&nbsp;") DATA_AKCEPTACJI_PRW = Convert.ToDateTime(gridRow[35].Text);
            if (gridRow[37].Text != "&nbsp;") DATA_WYDRUKOWANIA_OBIEGOWKI = Convert.ToDateTime(gridRow[37].Text);
            if (gridRow[38].Text != "&nbsp;") DATA_ZATWIERDZENIA_OBIEGOWKI = Convert.ToDateTime(gridRow[38].Text);
            if (gridRow[39].Text != "&nbsp;") DATA_PODPISANIA = Convert.ToDateTime(gridRow[39].Text);
            if (gridRow[40].Text != "&nbsp;") DATA_ANULOWANIA = Convert.ToDateTime(gridRow[40].Text);
            if (gridRow[41].Text != "&nbsp;") DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[41].Text);
            if (gridRow[42].Text != "&nbsp;") DATA_REALIZACJI = Convert.ToDateTime(gridRow[42].Text);
            // STATUS is copied as displayed text. No check limits it to particular values.
            if (gridRow[43].Text != "&nbsp;") STATUS = gridRow[43].Text;
            if (gridRow[44].Text != "&nbsp;") KOD_ROZWIAZANIA = gridRow[44].Text;
            if (gridRow[45].Text != "&nbsp;") PRZEKIEROWANIE_EMAIL_DATA_DO = Convert.ToDateTime(gridRow[45].Text);
            if (gridRow[46].Text != "&nbsp;") AUTOODPOWIEDZ_DATA = Convert.ToDateTime(gridRow[46].Text);
            if (gridRow[47].Text != "&nbsp;") AUTOODPOWIEDZ = gridRow[47].Text;

            if (gridRow[48].Text != "&nbsp;") ZARZ = gridRow[48].Text;
            if (gridRow[49].Text != "&nbsp;") AK = gridRow[49].Text;
            if (gridRow[50].Text != "&nbsp;") DATA_AKCEPTACJI_ZA = Convert.ToDateTime(gridRow[50].Text);
            if (gridRow[51].Text != "&nbsp;") DATA_ODRZUCENIA_ZA = Convert.ToDateTime(gridRow[51].Text);
            if (gridRow[52].Text != "&nbsp;") DO_OPINII_ZARZ_PO_KJ = gridRow[52].Text;
            if (gridRow[53].Text != "&nbsp;") OPINIA_ZA = gridRow[53].Text;
            if (gridRow[54].Text != "&nbsp;") OPINIA_PRW = gridRow[54].Text;
            // ID_KTH_ALT and ID_MPZ are parsed as GUIDs like the IDs at the start, so they have
            // the same FormatException risk.
            if (gridRow[55].Text != "&nbsp;") ID_KTH_ALT = new Guid(gridRow[55].Text);
            if (gridRow[56].Text != "&nbsp;") ID_MPZ = new Guid(gridRow[56].Text);
            if (gridRow[57].Text != "&nbsp;") DATA_GENEROWANIA_OBIEGOWKI = Convert.ToDateTime(gridRow[57].Text);
            // Index 58 is the highest cell read and sets the minimum cell count for the row.
            if (gridRow[58].Text!= "&nbsp;") DATA_ALERTU_O_OBIEGOWCE = Convert.ToDateTime(gridRow[58].Text);
        }

        /// <summary>
        /// Reads the DataKey at dataIndex by column name. The grid's DataKeyNames must include
        /// every name used below, and dataIndex must be within the key array. A missing name yields
        /// null from Values, and the following ToString call then throws NullReferenceException.
        /// </summary>
        public RozwiazaniaCPRow(DataKeyArray klucze, int dataIndex)
        {
            // A database NULL arrives as DBNull, whose ToString is the empty string, so the GUID
            // is parsed only when a value is present. Non-GUID text still throws FormatException.
            if (klucze[dataIndex].Values["ID_ROZWIAZANIA"].ToString() != "") ID_ROZWIAZANIA = new Guid(klucze[dataIndex].Values["ID_ROZWIAZANIA"].ToString());
            if (klucze[dataIndex].Values["ID_UMOWY"].ToString() != "") ID_UMOWY = new Guid(klucze[dataIndex].Values["ID_UMOWY"].ToString());
            if (klucze[dataIndex].Values["ID_PRACOWNIKA"].ToString() != "") ID_PRACOWNIKA = new Guid(klucze[dataIndex].Values["ID_PRACOWNIKA"].ToString());

            // String fields here take ToString of the value, so DBNull becomes "" rather than
            // null. The grid-cell constructor leaves the same field null.
            TYP_UMOWY = klucze[dataIndex].Values["TYP_UMOWY"].ToString();
            NUMER = klucze[dataIndex].Values["NUMER"].ToString();

            // The type test skips DBNull or any non-DateTime value and leaves DATA_OD at
            // DateTime.MinValue. A date stored under a different type is silently ignored rather
            // than converted.
            if (klucze[dataIndex].Values["DATA_OD"] is DateTime) DATA_OD = (DateTime)klucze[dataIndex].Values["DATA_OD"];
            if (klucze[dataIndex].Values["DATA_DO"] is DateTime) DATA_DO = (DateTime)klucze[dataIndex].Values["DATA_DO"];

            NR_KARTOTEKI = klucze[dataIndex].Values["NR_KARTOTEKI"].ToString();
            IMIE = klucze[dataIndex].Values["IMIE"].ToString();
            NAZWISKO = klucze[dataIndex].Values["NAZWISKO"].ToString();
            PESEL = klucze[dataIndex].Values["PESEL"].ToString();
            JEDNOSTKA = klucze[dataIndex].Values["JEDNOSTKA"].ToString();
            STANOWISKO = klucze[dataIndex].Values["STANOWISKO"].ToString();

            SPOSOB_ROZWIAZANIA = klucze[dataIndex].Values["SPOSOB_ROZWIAZANIA"].ToString();

            // No culture parsing happens here: the value is unboxed directly, unlike
            // Convert.ToDateTime in the grid-cell constructor.
            if (klucze[dataIndex].Values["DATA_ROZWIAZANIA"] is DateTime) DATA_ROZWIAZANIA = (DateTime)klucze[dataIndex].Values["DATA_ROZWIAZANIA"];

            BLOKADA_EMAIL_RODZAJ = klucze[dataIndex].Values["BLOKADA_EMAIL_RODZAJ"].ToString();
            if (klucze[dataIndex].Values["BLOKADA_EMAIL_DATA"] is DateTime) BLOKADA_EMAIL_DATA = (DateTime)klucze[dataIndex].Values["BLOKADA_EMAIL_DATA"];
            BLOKADA_EMAIL_ADRES = klucze[dataIndex].Values["BLOKADA_EMAIL_ADRES"].ToString();
            if (klucze[dataIndex].Values["BLOKADA_APLIKACJI_DATA"] is DateTime) BLOKADA_APLIKACJI_DATA = (DateTime)klucze[dataIndex].Values["BLOKADA_APLIKACJI_DATA"];

            UZASADNIENIE = klucze[dataIndex].Values["UZASADNIENIE"].ToString();
            PAK = klucze[dataIndex].Values["PAK"].ToString();
            KJ = klucze[dataIndex].Values["KJ"].ToString();
            PRW = klucze[dataIndex].Values["PRW"].ToString();

            if (klucze[dataIndex].Values["DATA_WPROWADZENIA"] is DateTime) DATA_WPROWADZENIA = (DateTime)klucze[dataIndex].Values["DATA_WPROWADZENIA"];
            if (klucze[dataIndex].Values["DATA_WYPELNIENIA"] is DateTime) DATA_WYPELNIENIA = (DateTime)klucze[dataIndex].Values["DATA_WYPELNIENIA"];

            NIP = klucze[dataIndex].Values["NIP"].ToString();
            NAZWA_SKR = klucze[dataIndex].Values["NAZWA_SKR"].ToString();
            // Same paired assignment as in the grid-cell constructor. The _OLD copy holds whatever
            // identifier was loaded.
            if (klucze[dataIndex].Values["ID_SPOSOBU_ROZWIAZANIA"].ToString() != "")
            {
                ID_SPOSOBU_ROZWIAZANIA = new Guid(klucze[dataIndex].Values["ID_SPOSOBU_ROZWIAZANIA"].ToString());
                ID_SPOSOBU_ROZWIAZANIA_OLD = ID_SPOSOBU_ROZWIAZANIA;
            }
            if (klucze[dataIndex].Values["DATA_ZLOZENIA_WYPOWIEDZENIA"] is DateTime) DATA_ZLOZENIA_WYPOWIEDZENIA = (DateTime)klucze[dataIndex].Values["DATA_ZLOZENIA_WYPOWIEDZENIA"];

            if (klucze[dataIndex].Values["DATA_AKCEPTACJI_KJ"] is DateTime) DATA_AKCEPTACJI_KJ = (DateTime)klucze[dataIndex].Values["DATA_AKCEPTACJI_KJ"];

            if (klucze[dataIndex].Values["DATA_AKCEPTACJI_PRW"] is DateTime) DATA_AKCEPTACJI_PRW = (DateTime)klucze[dataIndex].Values["DATA_AKCEPTACJI_PRW"];

            if (klucze[dataIndex].Values["DATA_WYDRUKOWANIA_OBIEGOWKI"] is DateTime) DATA_WYDRUKOWANIA_OBIEGOWKI = (DateTime)klucze[dataIndex].Values["DATA_WYDRUKOWANIA_OBIEGOWKI"];
            if (klucze[dataIndex].Values["DATA_ZATWIERDZENIA_OBIEGOWKI"] is DateTime) DATA_ZATWIERDZENIA_OBIEGOWKI = (DateTime)klucze[dataIndex].Values["DATA_ZATWIERDZENIA_OBIEGOWKI"];
            if (klucze[dataIndex].Values["DATA_PODPISANIA"] is DateTime) DATA_PODPISANIA = (DateTime)klucze[dataIndex].Values["DATA_PODPISANIA"];
            if (klucze[dataIndex].Values["DATA_ANULOWANIA"] is DateTime) DATA_ANULOWANIA = (DateTime)klucze[dataIndex].Values["DATA_ANULOWANIA"];
            if (klucze[dataIndex].Values["DATA_WYDRUKOWANIA"] is DateTime) DATA_WYDRUKOWANIA = (DateTime)klucze[dataIndex].Values["DATA_WYDRUKOWANIA"];
            if (klucze[dataIndex].Values["DATA_REALIZACJI"] is DateTime) DATA_REALIZACJI = (DateTime)klucze[dataIndex].Values["DATA_REALIZACJI"];
            // STATUS and KOD_ROZWIAZANIA are read after the date block, following the same order
            // as the grid-cell constructor. The names, not the order, decide which value each
            // field gets.
            STATUS = klucze[dataIndex].Values["STATUS"].ToString();
            KOD_ROZWIAZANIA = klucze[dataIndex].Values["KOD_ROZWIAZANIA"].ToString();
            if (klucze[dataIndex].Values["PRZEKIEROWANIE_EMAIL_DATA_DO"] is DateTime) PRZEKIEROWANIE_EMAIL_DATA_DO = (DateTime)klucze[dataIndex].Values["PRZEKIEROWANIE_EMAIL_DATA_DO"];
            if (klucze[dataIndex].Values["AUTOODPOWIEDZ_DATA"] is DateTime) AUTOODPOWIEDZ_DATA = (DateTime)klucze[dataIndex].Values["AUTOODPOWIEDZ_DATA"];
            AUTOODPOWIEDZ = klucze[dataIndex].Values["AUTOODPOWIEDZ"].ToString();

            ZARZ = klucze[dataIndex].Values["ZARZ"].ToString();
            AK = klucze[dataIndex].Values["AK"].ToString();
            if (klucze[dataIndex].Values["DATA_AKCEPTACJI_ZA"] is DateTime) DATA_AKCEPTACJI_ZA = (DateTime)klucze[dataIndex].Values["DATA_AKCEPTACJI_ZA"];
            if (klucze[dataIndex].Values["DATA_ODRZUCENIA_ZA"] is DateTime) DATA_ODRZUCENIA_ZA = (DateTime)klucze[dataIndex].Values["DATA_ODRZUCENIA_ZA"];
            DO_OPINII_ZARZ_PO_KJ = klucze[dataIndex].Values["DO_OPINII_ZARZ_PO_KJ"].ToString();
            OPINIA_ZA = klucze[dataIndex].Values["OPINIA_ZA"].ToString();
            OPINIA_PRW = klucze[dataIndex].Values["OPINIA_PRW"].ToString();

            // The empty-string check relies on DBNull.ToString returning "". A key holding
            // Guid.Empty still parses and is stored as Guid.Empty.
            if (klucze[dataIndex].Values["ID_KTH_ALT"].ToString() != "") ID_KTH_ALT = new Guid(klucze[dataIndex].Values["ID_KTH_ALT"].ToString());
            if (klucze[dataIndex].Values["ID_MPZ"].ToString() != "") ID_MPZ = new Guid(klucze[dataIndex].Values["ID_MPZ"].ToString());

            if (klucze[dataIndex].Values["DATA_GENEROWANIA_OBIEGOWKI"] is DateTime) DATA_GENEROWANIA_OBIEGOWKI = (DateTime)klucze[dataIndex].Values["DATA_GENEROWANIA_OBIEGOWKI"];
            // The last two dates mirror cells 57 and 58 of the grid-cell constructor, so both
            // constructors fill the same set of fields.
            if (klucze[dataIndex].Values["DATA_ALERTU_O_OBIEGOWCE"] is DateTime) DATA_ALERTU_O_OBIEGOWCE = (DateTime)klucze[dataIndex].Values["DATA_ALERTU_O_OBIEGOWCE"];
        }
    }
}
