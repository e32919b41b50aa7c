using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using GardaRia.DataMod;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Klasa przechowuje parametry sciezki.
    /// </summary>
    public class Etap
    {

        /// <summary>
        /// ID wybranego etapu
        /// </summary>
        public Guid ID_ETAPU { get; set; }

        /// <summary>
        /// ID wybranego etapu
        /// </summary>
        public Guid ID_ETAPU_SLOWNIK { get; set; }

        /// <summary>
        /// Kod etapu
        /// </summary>
        public string KOD { get; set; }

        /// <summary>
        /// Kolejnosc wyswietlania etapu
        /// </summary>
        public int SEKWENCJA { get; set; }

        /// <summary>
        /// Czy automatyczne zakończenie etapu dla funkcji
        /// </summary>
        public bool AUTO_ZAT_ETAPU_DLA_FUNKCJI { get; set; }

        /// <summary>
        /// ID wskazywanego kolejnego etapu
        /// </summary>
        public Guid ID_ETAPU_SLOWNIK_KOLEJNEGO { get; set; }

        /// <summary>
        /// Kod wskazywanego kolejnego etapu
        /// </summary>
        public string KOD_KOLEJNEGO { get; set; }

        /// <summary>
        /// ID wskazywanego kolejnego etapu
        /// </summary>
        public Guid ID_ETAPU_SLOWNIK_KOLEJNEGO2 { get; set; }

        /// <summary>
        /// Kod wskazywanego kolejnego etapu
        /// </summary>
        public string KOD_KOLEJNEGO2 { get; set; }

        /// <summary>
        /// Kod wskazywanego kolejnego etapu
        /// </summary>
        public string KOD_KOLEJNEGO3 { get; set; }

        /// <summary>
        /// Czy mają być wysyłane emaile do osób o podanej roli
        /// </summary>
        public bool MAILE_PZ { get; set; }

        /// <summary>
        /// Czy mają być wysyłane emaile do osób o podanej roli
        /// </summary>
        public bool MAILE_ZA { get; set; }

        /// <summary>
        /// Czy mają być wysyłane emaile do osób o podanej roli
        /// </summary>
        public bool MAILE_HR { get; set; }

        /// <summary>
        /// Czy mają być wysyłane emaile do osób o podanej roli
        /// </summary>
        public bool MAILE_PZ_KOLEJNEGO { get; set; }

        /// <summary>
        /// Czy mają być wysyłane emaile do osób o podanej roli
        /// </summary>
        public bool MAILE_ZA_KOLEJNEGO { get; set; }

        /// <summary>
        /// Czy mają być wysyłane emaile do osób o podanej roli
        /// </summary>
        public bool MAILE_HR_KOLEJNEGO { get; set; }

        /// <summary>
        /// Czy automatyczne zakończenie etapu dla funkcji KOLEJNEGO
        /// </summary>
        public bool AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO { get; set; }

        /// <summary>
        /// Czy automatyczne sprawdzenie struktury zatrudnienia.
        /// </summary>
        public bool SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA { get; set; }

        /// <summary>
        /// Czy dodawanie pracownika na danym etapie. Gdy wartosc TRUE w formularzu dodaje sie pracownika tylko na etapie 4.
        /// </summary>
        public bool DODANIE_PRACOWNIKA { get; set; }

        /// <summary>
        /// Czy dodawanie umowy na danym etapie. Gdy wartosc TRUE w formularzu dodaje sie umowe tylko na etapie 4.
        /// </summary>
        public bool DODANIE_UMOWY { get; set; }

        /// <summary>
        /// Czy dodawanie pracownika na danym etapie, dodano pracownika. Gdy wartosc TRUE w formularzu dodaje sie pracownika tylko na etapie 4.
        /// </summary>
        public bool PO_DODANIU_PRACOWNIKA { get; set; }

        public bool AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT { get; set; }

        /// <summary>
        /// Konstruktor domyslny
        /// </summary>
        public Etap()
        {
        }

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        /// <param name="idUmowySlownik">ID rodzaj umowy</param>
        /// <param name="idEtapu">ID_ETAPU_SLOWNIK</param>
        /// <param name="kodRodzajuWniosku">Kod rodzaju wniosku</param>
        public Etap(Guid idUmowySlownik, Guid idEtapu, string kodRodzajuWniosku)
        {
            // Loads the stage from the database on construction, so it needs an active HTTP
            // session holding CONNECTION_STRING and throws if the request kind code is unknown or
            // no row comes back.
            Inicjuj(idUmowySlownik, idEtapu, kodRodzajuWniosku);
        }

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        /// <param name="idUmowySlownik">ID rodzaj umowy</param>
        /// <param name="kod">kod</param>
        /// <param name="kodRodzajuWniosku">Kod rodzaju wniosku</param>
        public Etap(Guid idUmowySlownik, string kod, string kodRodzajuWniosku)
        {
            Inicjuj(idUmowySlownik, kod, kodRodzajuWniosku);
        }

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        /// <param name="idEtapu">ID_ETAPU_SLOWNIK</param>
        /// <param name="kodRodzajuWniosku">Kod rodzaju wniosku</param>
        public Etap(Guid idEtapu, string kodRodzajuWniosku)
        {
            // Guid.Empty here means no contract-kind filter; Inicjuj sends it to the procedure as
            // DBNull rather than as an all-zero id.
            Inicjuj(Guid.Empty, idEtapu, kodRodzajuWniosku);
        }

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        /// <param name="kod">kod</param>
        /// <param name="kodRodzajuWniosku">Kod rodzaju wniosku</param>
        public Etap(string kod, string kodRodzajuWniosku)
        {
            Inicjuj(Guid.Empty, kod, kodRodzajuWniosku);
        }

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        public Etap(DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTRow row)
        {
            Inicjuj(row);
        }

        /// <summary>
        ///  Metoda inicjuje parametry etapyu dla sciezek.
        /// </summary>
        private void Inicjuj(Guid idUmowySlownik, Guid idEtapu, string kodRodzajuWniosku)
        {
            // An unrecognised or null request kind code maps to Guid.Empty, which is turned into
            // an exception before any database call is made.
            Guid idWniosku = IdRodzajuWniosku(kodRodzajuWniosku);

            if (idWniosku == Guid.Empty)
            {
                throw new Exception("Nie odnaleziono id rodzaju wniosku o kodzie " + (kodRodzajuWniosku == null ? "null" : kodRodzajuWniosku));
            }

            DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTDataTable dtEtap = new DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTDataTable();

            SqlCommand sc = new SqlCommand();
            sc.CommandType = CommandType.StoredProcedure;
            sc.CommandText = "dbo.[AK_SCIEZKI_ETAPY_LIST]";
            // The connection string is read from the current session, so this fails outside a
            // request or when the session key is missing; the connection is created here and
            // handed to Data.GetTable.
            sc.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());

            sc.Parameters.Add("@P_ID_UMOWY_SLOWNIK", SqlDbType.UniqueIdentifier);
            sc.Parameters.Add("@P_ID_ETAPU_SLOWNIK", SqlDbType.UniqueIdentifier);
            sc.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);

            // Guid.Empty is sent as SQL NULL so the procedure can treat the contract kind as not
            // given.
            if (idUmowySlownik == Guid.Empty)
            {
                sc.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = DBNull.Value;
            }
            else
            {
                sc.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = idUmowySlownik;
            }
            sc.Parameters["@P_ID_ETAPU_SLOWNIK"].Value = idEtapu;
            sc.Parameters["@P_ID_WNIOSKU"].Value = idWniosku;
            string err = "";
            if (!Data.GetTable(sc, dtEtap, ref err))
                throw new Exception("Błąd odczytu parametrów etapu dla ścieżki: " + err);
            // Only the first returned row is used; any further rows from the procedure are
            // ignored.
            if (dtEtap.Rows.Count <= 0)
                throw new Exception("Nie odczytano parametrów etapu dla ścieżki.");

            // The "as" cast yields null if the row is of another type, and the row overload would
            // then throw on its first member access.
            Inicjuj(dtEtap.Rows[0] as DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTRow);
        }

        /// <summary>
        ///  Metoda inicjuje parametry etapyu dla sciezek.
        /// </summary>
        private void Inicjuj(Guid idUmowySlownik, string kod, string kodRodzajuWniosku)
        {
            Guid idWniosku = IdRodzajuWniosku(kodRodzajuWniosku);

            if (idWniosku == Guid.Empty)
            {
                throw new Exception("Nie odnaleziono id rodzaju wniosku o kodzie " + (kodRodzajuWniosku == null ? "null" : kodRodzajuWniosku));
            }

            DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTDataTable dtEtap = new DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTDataTable();

            SqlCommand sc = new SqlCommand();
            sc.CommandType = CommandType.StoredProcedure;
            sc.CommandText = "dbo.[AK_SCIEZKI_ETAPY_LIST]";
            sc.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());

            sc.Parameters.Add("@P_ID_UMOWY_SLOWNIK", SqlDbType.UniqueIdentifier);
            // The stage code parameter is limited to 25 characters; a longer code is cut to that
            // size by ADO.NET when sent.
            sc.Parameters.Add("@P_KOD", SqlDbType.VarChar, 25);
            sc.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);

            // Same rule as the id-based overload: Guid.Empty means no contract-kind filter and is
            // sent as NULL.
            if (idUmowySlownik == Guid.Empty)
            {
                sc.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = DBNull.Value;
            }
            else
            {
                sc.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = idUmowySlownik;
            }
            sc.Parameters["@P_KOD"].Value = kod;
            sc.Parameters["@P_ID_WNIOSKU"].Value = idWniosku;
            string err = "";
            if (!Data.GetTable(sc, dtEtap, ref err))
                throw new Exception("Błąd odczytu parametrów etapu dla ścieżki: " + err);
            if (dtEtap.Rows.Count <= 0)
                throw new Exception("Nie odczytano parametrów etapu dla ścieżki.");

            Inicjuj(dtEtap.Rows[0] as DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTRow);
        }

        /// <summary>
        ///  Metoda inicjuje parametry etapyu dla sciezek.
        /// </summary>
        public void Inicjuj(DsAdministracjaKadrowaSciezki.AK_SCIEZKI_ETAPY_LISTRow row)
        {
            // Copies one procedure row into the properties; flag columns hold "T" for true and any
            // other value, including a lowercase "t", becomes false.
            ID_ETAPU = row.ID_ETAPU;
            ID_ETAPU_SLOWNIK = row.ID_ETAPU_SLOWNIK;
            KOD = row.KOD;
            SEKWENCJA = row.SEKWENCJA;
            AUTO_ZAT_ETAPU_DLA_FUNKCJI = row.AUTO_ZAT_ETAPU_DLA_FUNKCJI.ToString() == "T" ? true : false;
            // Nullable follow-on stage columns default to Guid.Empty or an empty string, so
            // callers test for those values instead of null.
            ID_ETAPU_SLOWNIK_KOLEJNEGO = row.IsID_ETAPU_SLOWNIK_KOLEJNEGONull() ? Guid.Empty : row.ID_ETAPU_SLOWNIK_KOLEJNEGO;
            KOD_KOLEJNEGO = row.IsKOD_KOLEJNEGONull() ? "" : row.KOD_KOLEJNEGO;
            ID_ETAPU_SLOWNIK_KOLEJNEGO2 = row.IsID_ETAPU_SLOWNIK_KOLEJNEGO2Null() ? Guid.Empty : row.ID_ETAPU_SLOWNIK_KOLEJNEGO2;
            KOD_KOLEJNEGO2 = row.IsKOD_KOLEJNEGO2Null() ? "" : row.KOD_KOLEJNEGO2;             
            KOD_KOLEJNEGO3 = row.IsKOD_KOLEJNEGO3Null() ? "" : row.KOD_KOLEJNEGO3;
            MAILE_PZ = row.MAILE_PZ_WYSWIETL.ToString() == "T" ? true : false;
            MAILE_ZA = row.MAILE_ZA_WYSWIETL.ToString() == "T" ? true : false;
            MAILE_HR = row.MAILE_HR_WYSWIETL.ToString() == "T" ? true : false;
            MAILE_PZ_KOLEJNEGO = row.MAILE_PZ_WYSWIETL_KOLEJNEGO.ToString() == "T" ? true : false;
            MAILE_ZA_KOLEJNEGO = row.MAILE_ZA_WYSWIETL_KOLEJNEGO.ToString() == "T" ? true : false;
            MAILE_HR_KOLEJNEGO = row.MAILE_HR_WYSWIETL_KOLEJNEGO.ToString() == "T" ? true : false;
            // This column is read by name rather than through a typed accessor, so a missing
            // column throws ArgumentException at this point instead of failing at compile time.
            AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO = row["AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO"].ToString() == "T" ? true : false;
            SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA = row.SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA.ToString() == "T" ? true : false;
            DODANIE_PRACOWNIKA = row.DODANIE_PRACOWNIKA.ToString() == "T" ? true : false;
            DODANIE_UMOWY = row.DODANIE_UMOWY.ToString() == "T" ? true : false;
            PO_DODANIU_PRACOWNIKA = row.PO_DODANIU_PRACOWNIKA.ToString() == "T" ? true : false;
            AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT = row.AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT.ToString() == "T" ? true : false;
        }

        /// <summary>
        /// Metoda dla kodu rodzaju wniosku podaje jego id
        /// </summary>
        public Guid IdRodzajuWniosku(string kodRodzajuWniosku)
        {
            // Returns Guid.Empty for any code not listed, and for null, since a switch on a null
            // string matches no case; callers treat Guid.Empty as not found. Codes are
            // case-sensitive.
            Guid idWniosku = Guid.Empty;
            switch (kodRodzajuWniosku)
            {
                case "WOZ":
                    idWniosku = new Guid("69D3EA95-F523-4661-AE9A-77C34535F800");
                    break;
                case "WOZW":
                    idWniosku = new Guid("5CC8BB68-D404-4C8B-998B-A04DE45CE2CC");
                    break;
                case "WOZWCP":
                    idWniosku = new Guid("80593123-C534-442C-8C81-983B1E4B93E7");
                    break;
                case "WOPU":
                    idWniosku = new Guid("6720B4BD-FB72-4315-9D34-6A81260E40F4");
                    break;
                case "WORU":
                    idWniosku = new Guid("C764141C-73A7-4F3B-AE16-968E5CB98121");
                    break;
                case "WORUZ":
                    idWniosku = new Guid("4873DAF9-CD36-417E-9D20-B7F602327700");
                    break;
                case "WORUCP":
                    idWniosku = new Guid("163B62C0-E86E-4E90-B485-0B07462D62E9");
                    break;
                case "WOR":
                    idWniosku = new Guid("9DCC8FCF-8321-4A5F-B3DB-25B5E777996F");
                    break;
                case "KN":
                    idWniosku = new Guid("ADD422D5-D059-4B08-8837-B60228FA88AD");
                    break;
            }
            return idWniosku;
        }

    }

}
