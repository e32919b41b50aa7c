/*
 * Builds an XML document that describes the pay slips of one payroll list, identified by a Guid.
 * For lists that are not signed, a stored procedure fills two tables of a typed DataSet: per-slip
 * rows and summary components. BudujFromXsd then turns those tables into a t_lista_plac_paski
 * object tree and serializes it to XML. For signed lists, the XML is instead read as text from a
 * single database row and parsed as it stands. All loading happens inside the constructors, so
 * ListaPlac is ready once an instance exists. The connection string is read from the current HTTP
 * session, so construction needs a live web request.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using SYNORIX.Klient.WebService;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.ListaPlacPaski;
using GalleLio.KOLKaP.Place.Forms;
using t_lista_plac_paski = GardaRia.KOLKaP.Class.ListaPlacPaski.t_lista_plac_paski;
using t_naglowek = GardaRia.KOLKaP.Class.ListaPlacPaski.t_naglowek;
using t_pasek = GardaRia.KOLKaP.Class.ListaPlacPaski.t_pasek;
using t_pozycja = GardaRia.KOLKaP.Class.ListaPlacPaski.t_pozycja;
using t_pozycja_podsumowania = GardaRia.KOLKaP.Class.ListaPlacPaski.t_pozycja_podsumowania;
using t_pracownik = GardaRia.KOLKaP.Class.ListaPlacPaski.t_pracownik;
using t_rok_miesiac = GardaRia.KOLKaP.Class.ListaPlacPaski.t_rok_miesiac;
using t_skladnik = GardaRia.KOLKaP.Class.ListaPlacPaski.t_skladnik;
using t_skladnik_podsumowania = GardaRia.KOLKaP.Class.ListaPlacPaski.t_skladnik_podsumowania;
using t_wyplata = GardaRia.KOLKaP.Class.ListaPlacPaski.t_wyplata;
using t_wyplata_podsumowania = GardaRia.KOLKaP.Class.ListaPlacPaski.t_wyplata_podsumowania;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Dokument xml pasków listy płac.
    /// </summary>
    public class ListaPlacPaskiDokumentXml
    {
        #region "Zmienne"

        /// <summary>
        /// Holds the id passed to the constructor; the stored procedures receive the constructor
        /// argument directly, not this field.
        /// </summary>
        private Guid idListy;
        /// <summary>
        /// Result document, filled by BudujFromXml directly or by BudujFromXsd through the
        /// ListaPlac property; stays null if building throws.
        /// </summary>
        private XmlDocument listaPlac;
        /// <summary>
        /// Working DataSet, recreated on each load; InicjujFromData fills it and BudujFromXsd reads
        /// its two tables.
        /// </summary>
        private DsListaPlacWydruk dsListaPlacWydruk;

        #endregion

        #region "Właściwości"

        /// <summary>
        /// Id listy.
        /// </summary>
        public Guid IdListy
        {
            get { return idListy; }
            // Setting the id only changes the stored value; ListaPlac is not reloaded and still
            // reflects the id given to the constructor.
            set { idListy = value; }
        }

        /// <summary>
        /// Xml listy.
        /// </summary>
        public XmlDocument ListaPlac
        {
            get { return listaPlac; }
            // Replaces the document without any check; BudujFromXsd assigns its finished result
            // through this setter.
            set { listaPlac = value; }
        }
        
        #endregion

        #region "Metody"

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="idListy">Id listy.</param>
        public ListaPlacPaskiDokumentXml(Guid idListy)
        {
            // The one-argument constructor always takes the unsigned path, exactly like passing
            // podpisana = false to the other constructor.
            this.idListy = idListy;
            InicjujFromData(idListy);
        }

        /// <summary>
        /// Konstruktor klasy.
        /// </summary>
        /// <param name="idListy">Id listy.</param>
        /// <param name="podpisana">czy lista jest podpisana.</param>
        public ListaPlacPaskiDokumentXml(Guid idListy, bool podpisana)
        {
            this.idListy = idListy;

            // Unsigned lists are rebuilt from current payroll data on every construction, while
            // signed lists return the XML document already stored for the list.
            if (!podpisana)
            {
                InicjujFromData(idListy);
            }
            else
            {
                InicjujFromXml(idListy);
            }
        }

        /// <summary>
        /// Inicjuje dokument listy w oparciu o dane z bd dla list tworzonych.
        /// </summary>
        /// <param name="idListy">Id listy.</param>
        private void InicjujFromData(Guid idListy)
        {
            // A fresh DataSet is created on every call, so the Clear that follows acts on a table
            // that starts empty.
            dsListaPlacWydruk = new DsListaPlacWydruk();
            dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Clear();

            SqlCommand cmd = new SqlCommand();
            // Reads the connection string from session state; if there is no HttpContext or the
            // "CONNECTION_STRING" key is missing, ToString on null throws before any database work
            // starts.
            SqlConnection cn = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Connection = cn;
            // The procedure's results are loaded by Data.Get2Table into two tables: the per-slip
            // rows table and the summary components table.
            cmd.CommandText = "dbo.[RAP_LISTY_PLAC_PASKI_NEW]";
            cmd.CommandType = CommandType.StoredProcedure;

            // The RETURN_VALUE parameter is declared with direction ReturnValue, but its value is
            // never read in this class.
            cmd.Parameters.AddRange(new SqlParameter[]
                                        {
                                            new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4,
                                                             ParameterDirection.ReturnValue,
                                                             false, ((Byte) (0)),
                                                             ((Byte) (0)), "", DataRowVersion.Current, null),
                                            new SqlParameter("@P_ID_LISTY", SqlDbType.UniqueIdentifier, 16)
                                        });

            // The list id is the only input value the procedure receives.
            cmd.Parameters["@P_ID_LISTY"].Value = idListy;

            // The Data helper reports failures by writing text into blad rather than throwing; an
            // empty string means success.
            string blad = "";
            Data.Get2Table(cmd, dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK,
                           dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK, ref blad);

            // Any error text aborts construction, so no instance exists with a half-filled
            // DataSet.
            if (blad != "")
            {
                throw new Exception("Błąd podczas pobierania paskow: " + blad);
            }

            // Runs only after both tables are loaded, because BudujFromXsd reads the summary table
            // as well as the slip table.
            BudujFromXsd();
        }

        /// <summary>
        /// Inicjuje dokument listy w oparciu o dane z bd dla list podpisanych.
        /// </summary>
        /// <param name="idListy">The ID listy.</param>
        private void InicjujFromXml(Guid idListy)
        {
            dsListaPlacWydruk = new DsListaPlacWydruk();
            dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Clear();

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.Connection = cn;
            // This procedure returns the stored document row for the list instead of the raw
            // payroll data.
            cmd.CommandText = "dbo.[LISTY_PLAC_DOKUMENTY_LIST]";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Parameters.AddRange(new SqlParameter[]
                                        {
                                            new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4,
                                                             ParameterDirection.ReturnValue,
                                                             false, ((Byte) (0)),
                                                             ((Byte) (0)), "", DataRowVersion.Current, null),
                                            new SqlParameter("@P_ID_LISTY", SqlDbType.UniqueIdentifier, 16)
                                        });

            cmd.Parameters["@P_ID_LISTY"].Value = idListy;

            string blad = "";
            DataTable dt = new DataTable();
            // Unlike the unsigned path, only one table is loaded here; dsListaPlacWydruk stays
            // empty on this path.
            Data.GetTable(cmd, dt, ref blad);

            if (blad != "")
            {
                throw new Exception("Błąd podczas pobierania podpisanych pasków (listy płac): " + blad);
            }

            // Exactly one row is required: both zero rows and several rows throw, and the message
            // includes the actual count.
            if (dt.Rows.Count != 1)
            {
                throw new Exception("Błąd podczas pobierania podpisanych pasków (listy płac): liczba zwróconych wierszy:" +
                                    dt.Rows.Count.ToString());
            }

            // A DOKUMENT value that is NULL, empty, or whitespace only is rejected before parsing,
            // so LoadXml never sees an empty string.
            if (dt.Rows[0]["DOKUMENT"] == DBNull.Value || dt.Rows[0]["DOKUMENT"].ToString().Trim() == "")
            {
                throw new Exception("Błąd podczas pobierania podpisanych pasków (listy płac): brak dokumentu.");
            }

            // The bool result is ignored because BudujFromXml either returns true or throws.
            BudujFromXml(dt.Rows[0]["DOKUMENT"].ToString());
        }

        /// <summary>
        /// Buduje dokument listy z xml.
        /// </summary>
        /// <param name="xml">Xml.</param>
        /// <returns>Czy udało się wykonać operację.</returns>
        private bool BudujFromXml(string xml)
        {
            try
            {
                // A new XmlDocument replaces any previous one, so a failed load never leaves old
                // content mixed with new.
                listaPlac = new XmlDocument();
                // With a null XmlResolver, LoadXml does not fetch external resources such as DTDs
                // or external entities referenced by the stored text.
                listaPlac.XmlResolver = null;
                // Malformed XML makes LoadXml throw an XmlException, which the catch below wraps.
                listaPlac.LoadXml(xml);
            }
            catch (Exception ex)
            {
                // The wrapper message carries ex.ToString(), so the inner type, message and stack
                // trace are all kept as text.
                throw new Exception("Błąd podczas tworzenia listy z xml: " + ex.ToString());
            }

            // Always true; failure is signalled only by an exception.
            return true;
        }

        /// <summary>
        /// Converts the two loaded tables into a t_lista_plac_paski tree and stores it as XML.
        /// There is one slip per distinct ID_UMOWY, each slip has one position per distinct
        /// ID_GRUPY, and a summary section comes from the second table. The object is then
        /// serialized and parsed into ListaPlac. Every exception raised inside, including the
        /// empty-data case, is wrapped by the catch at the end.
        /// </summary>
        private bool BudujFromXsd()
        {
            try
            {
                // An empty slip table throws "Brak danych.", which the catch below turns into the
                // build-list message.
                if (dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count <= 0)
                {
                    throw new Exception("Brak danych. ");
                }

                // This local variable shadows the listaPlac field; the field is set only at the
                // end, through the ListaPlac property, once serialization has succeeded.
                t_lista_plac_paski listaPlac = new t_lista_plac_paski();

                // paski

                if (dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count > 0)
                {
                    // Collects distinct contract ids in order of first appearance, compared
                    // uppercased. For example, rows with ids a1, A1 and b2 give ["A1", "B2"], so
                    // two slips are produced. ArrayList.Contains scans linearly.
                    ArrayList arListaPracownikow = new ArrayList();

                    for (int i = 0; i < dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows.Count; i++)
                    {
                        if (
                            !arListaPracownikow.Contains(
                                 dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows[i]["ID_UMOWY"].ToString().ToUpper()))
                        {
                            arListaPracownikow.Add(
                                 dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows[i]["ID_UMOWY"].ToString().ToUpper());
                        }
                    }

                    // The array is sized by distinct contracts, so a person with two contracts on
                    // the list gets two slips.
                    listaPlac.paski = new t_pasek[arListaPracownikow.Count];

                    // The list name and id come from the first row only, so every row is expected
                    // to belong to the same list.
                    listaPlac.nazwa = dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows[0]["NUMER"].ToString();
                    listaPlac.id = dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Rows[0]["ID_LISTY"].ToString();

                    for (int i = 0; i < arListaPracownikow.Count; i++)
                    {
                        // A slip object is created for every contract id; if the Select below
                        // finds no rows, it is still stored at the end of the loop with its fields
                        // unset.
                        GardaRia.KOLKaP.Class.ListaPlacPaski.t_pasek t_pasek = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_pasek();

                        ArrayList arGrup = new ArrayList();

                        // Selects all rows of this contract using the uppercased id as a quoted
                        // literal; the first row supplies header, payment and additional data, and
                        // all rows supply positions.
                        DataRow[] drGrupy = dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Select("ID_UMOWY = '" +
                                                                                          arListaPracownikow[i].ToString() +
                                                                                          "'");
                        // DataTable.Select returns an array, possibly empty; with no matching
                        // rows, the slip keeps only its default values.
                        if (drGrupy != null)
                        {
                            if (drGrupy.Length > 0)
                            {
                                // naglowek
                                GardaRia.KOLKaP.Class.ListaPlacPaski.t_naglowek t_naglowek = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_naglowek();

                                DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow drNaglowek =
                                    (DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)drGrupy[0];
                                // Text fields read through the indexer become "" when the column
                                // is DBNull, because DBNull.ToString() returns an empty string.
                                t_naglowek.nr_prac = drNaglowek["NR_KARTOTEKI"].ToString();

                                t_naglowek.pracownik = new KOLKaP.Class.ListaPlacPaski.t_pracownik();

                                t_naglowek.pracownik.imie = drNaglowek["IMIE"].ToString();
                                t_naglowek.pracownik.nazwisko = drNaglowek["NAZWISKO"].ToString();

                                t_naglowek.nazwa_jednostki = drNaglowek["NAZWA_MPZ"].ToString();

                                // Nullable numbers are copied only when present, because a typed
                                // DataSet property throws StrongTypingException on DBNull; when
                                // absent, the target field keeps its default.
                                if (drNaglowek["PLACA_ZASADNICZA"] != DBNull.Value)
                                {
                                    t_naglowek.placa_zasadnicza = drNaglowek.PLACA_ZASADNICZA;
                                }

                                t_naglowek.koszty = new KOLKaP.Class.ListaPlacPaski.t_rok_miesiac();
                                // KOSZTY_ROK, KOSZTY_MIESIAC, ZUS_ROK and ZUS_MIESIAC are read
                                // through typed properties without a DBNull check, so a NULL in
                                // any of them makes the whole build throw.
                                t_naglowek.koszty.rok = drNaglowek.KOSZTY_ROK.ToString();
                                t_naglowek.koszty.miesiac = drNaglowek.KOSZTY_MIESIAC.ToString();

                                t_naglowek.zus = new KOLKaP.Class.ListaPlacPaski.t_rok_miesiac();
                                t_naglowek.zus.rok = drNaglowek.ZUS_ROK.ToString();
                                t_naglowek.zus.miesiac = drNaglowek.ZUS_MIESIAC.ToString();

                                t_pasek.naglowek = t_naglowek;

                                // ID_PRACOWNIKA and ID_UMOWY are also read through typed
                                // properties, so they must not be NULL in the procedure's result.
                                t_pasek.id_pracownika = drNaglowek.ID_PRACOWNIKA.ToString();
                                t_pasek.id_umowy = drNaglowek.ID_UMOWY.ToString();
                                // A new random id is generated on every build, so building the
                                // same list twice gives different id_paska values.
                                t_pasek.id_paska = Guid.NewGuid().ToString();

                                t_pasek.wyplata = new KOLKaP.Class.ListaPlacPaski.t_wyplata();
                                // The account number is read through the indexer and becomes ""
                                // when NULL; the cash and transfer amounts below are optional and
                                // stay at their defaults.
                                t_pasek.wyplata.rachunek = drNaglowek["RACHUNEK"].ToString();

                                if (drNaglowek["GOTOWKA"] != DBNull.Value)
                                {
                                    t_pasek.wyplata.gotowka = drNaglowek.GOTOWKA;
                                }

                                if (drNaglowek["PRZELEW"] != DBNull.Value)
                                {
                                    t_pasek.wyplata.przelew = drNaglowek.PRZELEW;
                                }

                                // dane dodatkowe

                                GardaRia.KOLKaP.Class.ListaPlacPaski.t_dane_dodatkowe t_dane_dodatkowe = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_dane_dodatkowe();

                                // Tax and insurance bases of the slip, each copied only when the
                                // column is not DBNull.
                                if (drNaglowek["PODSTAWA_PODATKU"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.podstawa_podatku = drNaglowek.PODSTAWA_PODATKU;
                                }
                                if (drNaglowek["KOSZTY_UZYSKANIA"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.koszty_uzyskania = drNaglowek.KOSZTY_UZYSKANIA;
                                }
                                if (drNaglowek["ULGA_W_PODATKU"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.ulga_w_podatku = drNaglowek.ULGA_W_PODATKU;
                                }
                                if (drNaglowek["ULGA_KLASY_SREDNIEJ"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.ulga_klasy_sredniej = drNaglowek.ULGA_KLASY_SREDNIEJ;
                                }
                                if (drNaglowek["PROCENT_PODATKU"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.procent_podatku = drNaglowek.PROCENT_PODATKU;
                                }
                                if (drNaglowek["PODSTAWA_UER"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.podstawa_uer = drNaglowek.PODSTAWA_UER;
                                }
                                if (drNaglowek["PODSTAWA_UC"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.podstawa_uc = drNaglowek.PODSTAWA_UC;
                                }
                                if (drNaglowek["PODSTAWA_UW"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.podstawa_uw = drNaglowek.PODSTAWA_UW;
                                }
                                if (drNaglowek["PODSTAWA_UZ"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.podstawa_uz = drNaglowek.PODSTAWA_UZ;
                                }

                                // Employer-side contributions, including FEP and both PPK parts,
                                // follow the same null-guarded pattern.
                                if (drNaglowek["EMERYTALNA"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_skladka_emerytalna = drNaglowek.EMERYTALNA;
                                }
                                if (drNaglowek["RENTOWA"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_skladka_rentowa = drNaglowek.RENTOWA;
                                }
                                if (drNaglowek["WYPADKOWA"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_skladka_wypadkowa = drNaglowek.WYPADKOWA;
                                }
                                if (drNaglowek["ZDROWOTNA"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_skladka_zdrowotna = drNaglowek.ZDROWOTNA;
                                }
                                if (drNaglowek["FEP"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_fep = drNaglowek.FEP;
                                }
                                if (drNaglowek["PPK_PRACODAWCA_PODST"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_ppk_pods = drNaglowek.PPK_PRACODAWCA_PODST;
                                }
                                if (drNaglowek["PPK_PRACODAWCA_DODAT"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_ppk_dod = drNaglowek.PPK_PRACODAWCA_DODAT;
                                }
                                if (drNaglowek["PPK_PODSTAWA"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.platnik_podstawa_ppk = drNaglowek.PPK_PODSTAWA;
                                }

                                // Budget-funded bases and contributions, again copied only when
                                // present.
                                if (drNaglowek["BUDZET_SER"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.budzet_podstawa_ser = drNaglowek.BUDZET_SER;
                                }

                                if (drNaglowek["BUDZET_SZ"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.budzet_podstawa_sz = drNaglowek.BUDZET_SZ;
                                }

                                if (drNaglowek["BUDZET_E"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.budzet_skladka_emerytalna = drNaglowek.BUDZET_E;
                                }

                                if (drNaglowek["BUDZET_R"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.budzet_skladka_rentowa = drNaglowek.BUDZET_R;
                                }

                                if (drNaglowek["BUDZET_Z"] != DBNull.Value)
                                {
                                    t_dane_dodatkowe.budzet_skladka_zdrowotna = drNaglowek.BUDZET_Z;
                                }

                                // NIP, PESEL and NFZ are taken as text and become "" when NULL
                                // rather than being skipped.
                                t_dane_dodatkowe.platnik_nip = drNaglowek["NIP"].ToString();
                                t_dane_dodatkowe.pracownik_pesel = drNaglowek["PESEL"].ToString();
                                t_dane_dodatkowe.oddzial_nfz = drNaglowek["NFZ"].ToString();

                                t_pasek.dane_dodatkowe = t_dane_dodatkowe;

                                // Distinct group ids within this contract's rows, uppercased and
                                // kept in order of first appearance, become the slip's positions.
                                for (int j = 0; j < drGrupy.Length; j++)
                                {
                                    if (
                                        !arGrup.Contains(
                                             drGrupy[j]["ID_GRUPY"].ToString().ToUpper()))
                                    {
                                        arGrup.Add(
                                             drGrupy[j]["ID_GRUPY"].ToString().ToUpper());
                                    }
                                }

                                // One position per group. For example, a contract with five rows
                                // split into groups G1 (three rows) and G2 (two rows) gets two
                                // positions, holding three and two components.
                                t_pasek.pozycje = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_pozycja[arGrup.Count];

                                for (int j = 0; j < arGrup.Count; j++)
                                {
                                    // The second Select narrows rows to both the group and the
                                    // contract, so components of another contract in the same
                                    // group are not mixed in.
                                    DataRow[] drSkladnikiGrupowe =
                                        dsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUK.Select(
                                            "ID_GRUPY = '" + arGrup[j].ToString() + "' AND ID_UMOWY = '" +
                                            arListaPracownikow[i].ToString() + "'");

                                    if (drSkladnikiGrupowe != null)
                                    {
                                        if (drSkladnikiGrupowe.Length > 0)
                                        {
                                            GardaRia.KOLKaP.Class.ListaPlacPaski.t_pozycja t_pozycja = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_pozycja();
                                            // The group name and RAZEM total are read from the
                                            // group's first row only; later rows of the group
                                            // contribute only their components.
                                            t_pozycja.nazwa_grupy =
                                                ((DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)
                                                 drSkladnikiGrupowe[0])["NAZWA_GRUPY"].ToString();

                                            if (
                                                ((DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)
                                                 drSkladnikiGrupowe[0])["RAZEM"] != DBNull.Value)
                                            {
                                                t_pozycja.razem =
                                                    ((DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)
                                                     drSkladnikiGrupowe[0]).RAZEM;
                                            }
                                            // Each matching row becomes one component, in the
                                            // order Select returns the rows.
                                            t_pozycja.skladniki = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_skladnik[drSkladnikiGrupowe.Length];

                                            for (int k = 0; k < drSkladnikiGrupowe.Length; k++)
                                            {
                                                GardaRia.KOLKaP.Class.ListaPlacPaski.t_skladnik t_skladnik = new GardaRia.KOLKaP.Class.ListaPlacPaski.t_skladnik();

                                                t_skladnik.nazwa_skladnika =
                                                    ((DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)
                                                     drSkladnikiGrupowe[k])["NAZWA_SKLADNIKA"].ToString();

                                                // A NULL component value leaves wartosc_skladnika at
                                                // its default instead of throwing.
                                                if (
                                                    ((DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)
                                                     drSkladnikiGrupowe[k])["WARTOSC_SKLADNIKA"] != DBNull.Value)
                                                {
                                                    t_skladnik.wartosc_skladnika =
                                                        ((DsListaPlacWydruk.LISTY_PLAC_PASKI_WYDRUKRow)
                                                         drSkladnikiGrupowe[k]).WARTOSC_SKLADNIKA;
                                                }

                                                t_pozycja.skladniki[k] = t_skladnik;
                                            }

                                            t_pasek.pozycje[j] = t_pozycja;
                                        }
                                    }
                                }
                            }
                        }

                        // The slip is stored even when it was left empty, so every array slot is
                        // non-null.
                        listaPlac.paski[i] = t_pasek;
                    }
                }

                // podsumowanie

                listaPlac.paski_podsumowanie = new t_paski_podsumowanie();

                // The first row of the summary table supplies the header, the payout totals and
                // the additional summary data; the other rows contribute only to the grouped
                // positions.
                if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
                {
                    // naglowek podsumowania

                    DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow
                        drSumarycznyNaglowkowy =
                            (DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)
                            dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0];

                    t_naglowek_podsumowania naglowek_podsumowania = new t_naglowek_podsumowania();

                    // Three year/month pairs come from different columns: ZUS_*, PODATEK_*, and
                    // plain ROK/MIESIAC for costs.
                    naglowek_podsumowania.naglowek_podsumowania_zus = new t_rok_miesiac();
                    naglowek_podsumowania.naglowek_podsumowania_zus.rok = drSumarycznyNaglowkowy["ZUS_ROK"].ToString();
                    naglowek_podsumowania.naglowek_podsumowania_zus.miesiac =
                        drSumarycznyNaglowkowy["ZUS_MIESIAC"].ToString();

                    naglowek_podsumowania.naglowek_podsumowania_podatek = new t_rok_miesiac();
                    naglowek_podsumowania.naglowek_podsumowania_podatek.rok =
                        drSumarycznyNaglowkowy["PODATEK_ROK"].ToString();
                    naglowek_podsumowania.naglowek_podsumowania_podatek.miesiac =
                        drSumarycznyNaglowkowy["PODATEK_MIESIAC"].ToString();

                    naglowek_podsumowania.naglowek_podsumowania_koszty = new t_rok_miesiac();
                    naglowek_podsumowania.naglowek_podsumowania_koszty.rok =
                        drSumarycznyNaglowkowy["ROK"].ToString();
                    naglowek_podsumowania.naglowek_podsumowania_koszty.miesiac =
                        drSumarycznyNaglowkowy["MIESIAC"].ToString();

                    listaPlac.paski_podsumowanie.naglowek_podsumowania = naglowek_podsumowania;

                    // Distinct summary group ids across the whole summary table, uppercased, in
                    // order of first appearance.
                    ArrayList arGrupySumowania = new ArrayList();

                    for (int i = 0; i < dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count; i++)
                    {
                        if (
                            !arGrupySumowania.Contains(
                                 dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["ID_GRUPY"].
                                    ToString().ToUpper()))
                        {
                            arGrupySumowania.Add(
                                 dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[i]["ID_GRUPY"].
                                    ToString().ToUpper());
                        }
                    }

                    // dane dodatkowe asign

                    KOLKaP.Class.ListaPlacPaski.t_dane_dodatkowe_podsumowania dane;

                    // With no groups, pozycje_podsumowania is never assigned and keeps its default
                    // value.
                    if (arGrupySumowania.Count > 0)
                    {
                        t_pozycja_podsumowania[] tpozycjePodsumowania =
                            new t_pozycja_podsumowania[arGrupySumowania.Count];
                        listaPlac.paski_podsumowanie.pozycje_podsumowania = tpozycjePodsumowania;

                        for (int i = 0; i < arGrupySumowania.Count; i++)
                        {
                            // The summary is filtered by group only, because the summary table has
                            // no per-contract split here; each row becomes one summary component.
                            DataRow[] drSumarycznySkladnikowe =
                                dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Select("ID_GRUPY = '" +
                                                                                                        arGrupySumowania
                                                                                                            [i]
                                                                                                            .ToString() +
                                                                                                        "'");

                            if (drSumarycznySkladnikowe != null)
                            {
                                if (drSumarycznySkladnikowe.Length > 0)
                                {
                                    t_pozycja_podsumowania t_pozycja_podsumowania = new t_pozycja_podsumowania();
                                    // As on the slips, the group name and RAZEM total come from
                                    // the first row of the group.
                                    t_pozycja_podsumowania.nazwa_grupy_podsumowania =
                                        ((DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)
                                         drSumarycznySkladnikowe[0])["NAZWA_GRUPY"].ToString();

                                    if (
                                        ((DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)
                                         drSumarycznySkladnikowe[0])["RAZEM"] != DBNull.Value)
                                    {
                                        t_pozycja_podsumowania.razem_podsumowania =
                                            ((DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)
                                             drSumarycznySkladnikowe[0]).RAZEM;
                                    }
                                    // The component array has one slot per selected row, filled in
                                    // Select order.
                                    t_pozycja_podsumowania.skladniki_podsumowania = new t_skladnik_podsumowania[drSumarycznySkladnikowe.Length];

                                    for (int k = 0; k < drSumarycznySkladnikowe.Length; k++)
                                    {
                                        DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow
                                            drNalecnoscSkladnika =
                                                (DsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)
                                                drSumarycznySkladnikowe[k];

                                        t_skladnik_podsumowania
                                            t_skladnik_podsumowania = new t_skladnik_podsumowania();

                                        t_skladnik_podsumowania.nazwa_skladnika_podsumowania
                                            = drNalecnoscSkladnika["NAZWA_SKLADNIKA"].ToString();

                                        if (drNalecnoscSkladnika["WARTOSC_SKLADNIKA"] != DBNull.Value)
                                        {
                                            t_skladnik_podsumowania.wartosc_skladnika_podsumowania =
                                                drNalecnoscSkladnika.WARTOSC_SKLADNIKA;
                                        }

                                        t_pozycja_podsumowania.skladniki_podsumowania[k] = t_skladnik_podsumowania;
                                    }

                                    // The index i matches arGrupySumowania, so positions keep the
                                    // order in which groups first appear.
                                    listaPlac.paski_podsumowanie.pozycje_podsumowania[i] = t_pozycja_podsumowania;
                                }
                            }
                        }
                    }

                    // Cash and transfer totals come from the first summary row and are copied only
                    // when not NULL.
                    listaPlac.paski_podsumowanie.wyplata_podsumowania = new t_wyplata_podsumowania();

                    if (drSumarycznyNaglowkowy["GOTOWKA"] != DBNull.Value)
                    {
                        listaPlac.paski_podsumowanie.wyplata_podsumowania.gotowka =
                            drSumarycznyNaglowkowy.GOTOWKA;
                    }

                    if (drSumarycznyNaglowkowy["PRZELEW"] != DBNull.Value)
                    {
                        listaPlac.paski_podsumowanie.wyplata_podsumowania.przelew =
                            drSumarycznyNaglowkowy.PRZELEW;
                    }

                    // dane is created here unconditionally, so dane_dodatkowe_podsumowania is
                    // always set when the summary table has rows.
                    dane = new t_dane_dodatkowe_podsumowania();

                    if (drSumarycznyNaglowkowy["PODSTAWA_PODATKU"] != DBNull.Value)
                    {
                        dane.podstawa_podatku =
                            drSumarycznyNaglowkowy.PODSTAWA_PODATKU;
                    }
                    if (drSumarycznyNaglowkowy["KOSZTY_UZYSKANIA"] != DBNull.Value)
                    {
                        dane.koszty_uzyskania =
                            drSumarycznyNaglowkowy.KOSZTY_UZYSKANIA;
                    }
                    if (drSumarycznyNaglowkowy["ULGA_W_PODATKU"] != DBNull.Value)
                    {
                        dane.ulga_w_podatku =
                            drSumarycznyNaglowkowy.ULGA_W_PODATKU;
                    }
                    if (drSumarycznyNaglowkowy["ULGA_KLASY_SREDNIEJ"] != DBNull.Value)
                    {
                        dane.ulga_klasy_sredniej =
                            drSumarycznyNaglowkowy.ULGA_KLASY_SREDNIEJ;
                    }
                    if (drSumarycznyNaglowkowy["PODSTAWA_UER"] != DBNull.Value)
                    {
                        dane.podstawa_uer = drSumarycznyNaglowkowy.PODSTAWA_UER;
                    }
                    // The ZMNIEJSZONA column is stored as the amount by which the pension and
                    // disability base is reduced.
                    if (drSumarycznyNaglowkowy["ZMNIEJSZONA"] != DBNull.Value)
                    {
                        dane.podstawa_uer_zmniejszona_o = drSumarycznyNaglowkowy.ZMNIEJSZONA;
                    }
                    if (drSumarycznyNaglowkowy["PODSTAWA_UC"] != DBNull.Value)
                    {
                        dane.podstawa_uc = drSumarycznyNaglowkowy.PODSTAWA_UC;
                    }
                    if (drSumarycznyNaglowkowy["PODSTAWA_UW"] != DBNull.Value)
                    {
                        dane.podstawa_uw = drSumarycznyNaglowkowy.PODSTAWA_UW;
                    }
                    if (drSumarycznyNaglowkowy["PODSTAWA_UZ"] != DBNull.Value)
                    {
                        dane.podstawa_uz = drSumarycznyNaglowkowy.PODSTAWA_UZ;
                    }
                    if (drSumarycznyNaglowkowy["PODSTAWA_FP"] != DBNull.Value)
                    {
                        dane.podstawa_fp = drSumarycznyNaglowkowy.PODSTAWA_FP;
                    }
                    if (drSumarycznyNaglowkowy["PODSTAWA_FGSP"] != DBNull.Value)
                    {
                        dane.podstawa_fgsp = drSumarycznyNaglowkowy.PODSTAWA_FGSP;
                    }
                    // Two extra health-insurance bases are kept: the not-charged part and the
                    // theoretically computed base.
                    if (drSumarycznyNaglowkowy["NIENALICZONA_PODSTAWA_ZDROW"] != DBNull.Value)
                    {
                        dane.podstawa_uz_nienaliczona = drSumarycznyNaglowkowy.NIENALICZONA_PODSTAWA_ZDROW;
                    }
                    if (drSumarycznyNaglowkowy["TEORETYCZNA_PODSTAWA_ZDROW"] != DBNull.Value)
                    {
                        dane.podstawa_uz_obliczona = drSumarycznyNaglowkowy.TEORETYCZNA_PODSTAWA_ZDROW;
                    }
                    if (drSumarycznyNaglowkowy["EMERYTALNA"] != DBNull.Value)
                    {
                        dane.platnik_skladka_emerytalna = drSumarycznyNaglowkowy.EMERYTALNA;
                    }
                    if (drSumarycznyNaglowkowy["RENTOWA"] != DBNull.Value)
                    {
                        dane.platnik_skladka_rentowa = drSumarycznyNaglowkowy.RENTOWA;
                    }
                    if (drSumarycznyNaglowkowy["WYPADKOWA"] != DBNull.Value)
                    {
                        dane.platnik_skladka_wypadkowa = drSumarycznyNaglowkowy.WYPADKOWA;
                    }
                    if (drSumarycznyNaglowkowy["FP"] != DBNull.Value)
                    {
                        dane.platnik_skladka_fp = drSumarycznyNaglowkowy.FP;
                    }
                    if (drSumarycznyNaglowkowy["FGSP"] != DBNull.Value)
                    {
                        dane.platnik_skladka_fgsp = drSumarycznyNaglowkowy.FGSP;
                    }
                    // ZDROWOTNA_NALICZONA is the health contribution before reduction; the reduced
                    // value follows from ZDROWOTNA.
                    if (drSumarycznyNaglowkowy["ZDROWOTNA_NALICZONA"] != DBNull.Value)
                    {
                        dane.platnik_skladka_zdrowotna_nie_pomniejszona =
                            drSumarycznyNaglowkowy.ZDROWOTNA_NALICZONA;
                    }
                    if (drSumarycznyNaglowkowy["ZDROWOTNA"] != DBNull.Value)
                    {
                        dane.platnik_skladka_zdrowotna = drSumarycznyNaglowkowy.ZDROWOTNA;
                    }
                    if (drSumarycznyNaglowkowy["FEP"] != DBNull.Value)
                    {
                        dane.platnik_skladka_fep =
                          drSumarycznyNaglowkowy.FEP;
                    }
                    if (drSumarycznyNaglowkowy["PPK_PRACODAWCA_PODST"] != DBNull.Value)
                    {
                        dane.platnik_skladka_ppk_pods =
                          drSumarycznyNaglowkowy.PPK_PRACODAWCA_PODST;
                    }
                    if (drSumarycznyNaglowkowy["PPK_PRACODAWCA_DODAT"] != DBNull.Value)
                    {
                        dane.platnik_skladka_ppk_dod =
                          drSumarycznyNaglowkowy.PPK_PRACODAWCA_DODAT;
                    }
                    if (drSumarycznyNaglowkowy["PPK_PODSTAWA"] != DBNull.Value)
                    {
                        dane.platnik_podstawa_skladka_ppk =
                          drSumarycznyNaglowkowy.PPK_PODSTAWA;
                    }
                    if (drSumarycznyNaglowkowy["BUDZET_SER"] != DBNull.Value)
                    {
                        dane.budzet_podstawa_ser = drSumarycznyNaglowkowy.BUDZET_SER;
                    }

                    if (drSumarycznyNaglowkowy["BUDZET_SZ"] != DBNull.Value)
                    {
                        dane.budzet_podstawa_sz = drSumarycznyNaglowkowy.BUDZET_SZ;
                    }

                    if (drSumarycznyNaglowkowy["BUDZET_E"] != DBNull.Value)
                    {
                        dane.budzet_skladka_emerytalna = drSumarycznyNaglowkowy.BUDZET_E;
                    }

                    if (drSumarycznyNaglowkowy["BUDZET_R"] != DBNull.Value)
                    {
                        dane.budzet_skladka_rentowa = drSumarycznyNaglowkowy.BUDZET_R;
                    }

                    if (drSumarycznyNaglowkowy["BUDZET_Z"] != DBNull.Value)
                    {
                        dane.budzet_skladka_zdrowotna = drSumarycznyNaglowkowy.BUDZET_Z;
                    }

                    listaPlac.paski_podsumowanie.dane_dodatkowe_podsumowania = dane;
                    // The amount in words is produced by KwotaSlownie.Konwertuj only when a
                    // transfer total exists; otherwise przelew_slownie stays unset.
                    if (drSumarycznyNaglowkowy["PRZELEW"] != DBNull.Value)
                    {
                        listaPlac.paski_podsumowanie.przelew_slownie =
                          KwotaSlownie.Konwertuj(drSumarycznyNaglowkowy.PRZELEW);
                    }
                }

                // Uzytki.ObiektDoXml serializes the tree using its runtime type, and the resulting
                // string is parsed into a new XmlDocument.
                string sWynik = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(listaPlac.GetType(), listaPlac);
                XmlDocument dataXml = new XmlDocument();
                dataXml.LoadXml(sWynik);
                // Reached only after every step has succeeded, so a failed build leaves ListaPlac
                // as it was before, which is null during construction.
                this.ListaPlac = dataXml;
            }
            catch (Exception ex)
            {
                // The message uses an HTML line break and includes the inner ex.ToString(); an
                // empty table therefore shows "Brak danych." inside this wrapper.
                throw new Exception("Błąd podczas budowania listy:<br />" + ex.ToString());
            }
            // Always true; failure is reported only by exception.
            return true;
        }

        #endregion "Metody"
    }
}
