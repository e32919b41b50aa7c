/*
 * Data classes and stored-procedure routines for HR records, built on SqlClient. One routine loads
 * one insurance-certificate record, one loads per-unit employment counts with an overall total,
 * one changes a login's password, and one renders a contract-amendment PDF. Each database call
 * opens its own SqlConnection and closes in finally only a connection it opened itself. The
 * loaders fill the object's own properties rather than returning data. ZmienHaslo reports through
 * Wynik and Komunikat, while PobierzPdf hands back bytes through a ref array and signals failure
 * by throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace brineBex
{
    /// <summary>
    /// Result holder with no logic of its own; a new instance starts with zero days, null strings
    /// and false.
    /// </summary>
    public class WynikSprawdzHasloZENDERIO
    {
        /// <summary>
        /// Informacja o ilości dni do zmiany hasła
        /// </summary>
        public int LiczbaDniWaznosciHasla { get; set; }
        /// <summary>
        /// Komunikat o błędzie
        /// </summary>
        public string Komunikat { get; set; }
        /// <summary>
        /// Czy hasło ma nieograniczona wagnosc
        /// </summary>
        public bool NieograniczoneHaslo { get; set; }

        /// <summary>
        /// Identyfikator pracownika przypisanyo do usera
        /// </summary>
        public string IdKontrahentaPracownika { get; set; }

        public WynikSprawdzHasloZENDERIO()
        {
        }
    }

    /// <summary>
    /// Typed list of certificate records; it adds no members to
    /// List&lt;ZaswiadczenieOUbezpieczeniu&gt;.
    /// </summary>
    public class ZaswiadczeniaOUbezpieczeniu : List<ZaswiadczenieOUbezpieczeniu>
    {
        public ZaswiadczeniaOUbezpieczeniu()
        {
        }
    }

    /// <summary>
    /// One insurance-certificate record with every value kept as a string, filled in place by
    /// Pobierz from a single stored-procedure call.
    /// </summary>
    public class ZaswiadczenieOUbezpieczeniu
    {
        private string idPracownika;
        private string nazwaFirmy;
        private string adresFirmy;
        private string nipFirmy;
        private string regonFirmy;
        private string miejscowosc;
        private string dataNaWydruku;
        private string rodzajDT;
        private string numerDT;
        private string adresPracownika;
        private string pesel;
        private string imie;
        private string nazwisko;
        private string kodNfz;
        private string nazwaNfz;
        private string rodzajUmowy;

        public ZaswiadczenieOUbezpieczeniu()
        {
        }

        public string IdPracownika
        {
            set { idPracownika = value; }
            get { return idPracownika; }
        }
        public string NazwaFirmy
        {
            set { nazwaFirmy = value; }
            get { return nazwaFirmy; }
        }
        public string AdresFirmy
        {
            set { adresFirmy = value; }
            get { return adresFirmy; }
        }
        public string NipFirmy
        {
            set { nipFirmy = value; }
            get { return nipFirmy; }
        }
        public string RegonFirmy
        {
            set { regonFirmy = value; }
            get { return regonFirmy; }
        }
        public string Miejscowosc
        {
            set { miejscowosc = value; }
            get { return miejscowosc; }
        }
        public string DataNaWydruku
        {
            set { dataNaWydruku = value; }
            get { return dataNaWydruku; }
        }
        public string RodzajDT
        {
            set { rodzajDT = value; }
            get { return rodzajDT; }
        }
        public string NumerDT
        {
            set { numerDT = value; }
            get { return numerDT; }
        }
        public string AdresPracownika
        {
            set { adresPracownika = value; }
            get { return adresPracownika; }
        }
        public string Pesel
        {
            set { pesel = value; }
            get { return pesel; }
        }
        public string Imie
        {
            set { imie = value; }
            get { return imie; }
        }
        public string Nazwisko
        {
            set { nazwisko = value; }
            get { return nazwisko; }
        }
        public string KodNfz
        {
            set { kodNfz = value; }
            get { return kodNfz; }
        }
        public string NazwaNfz
        {
            set { nazwaNfz = value; }
            get { return nazwaNfz; }
        }
        public string RodzajUmowy
        {
            set { rodzajUmowy = value; }
            get { return rodzajUmowy; }
        }

        /// <summary>
        /// Runs RAP_ZASWIADCZENIE_O_UBEZPIECZENIU for one employee id and copies each column into
        /// the matching property, turning DBNull into null and any other value into its ToString
        /// text. Every row overwrites the same properties, so with two rows the second row's values
        /// remain. With no rows the properties keep what they held before, which is null on a fresh
        /// instance. Nothing is returned; callers read the properties afterwards.
        /// </summary>
        public void Pobierz(string connString, Guid idPracownika)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "dbo.RAP_ZASWIADCZENIE_O_UBEZPIECZENIU";
            command.CommandType = CommandType.StoredProcedure;
            // A new SqlConnection is closed, so the check below always opens it; the flag makes
            // the finally block close only a connection this method opened, even when the
            // procedure throws.
            command.Connection = new SqlConnection(connString);

            command.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);

            bool flag = false;

            try
            {
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                    flag = true;
                }

                command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                var rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    IdPracownika = (rdr["ID_PRACOWNIKA"] == DBNull.Value ? null : rdr["ID_PRACOWNIKA"].ToString());
                    NazwaFirmy = (rdr["NAZWA_FIRMY"] == DBNull.Value ? null : rdr["NAZWA_FIRMY"].ToString());
                    AdresFirmy = (rdr["ADRES_FIRMY"] == DBNull.Value ? null : rdr["ADRES_FIRMY"].ToString());
                    NipFirmy = (rdr["NIP_FIRMY"] == DBNull.Value ? null : rdr["NIP_FIRMY"].ToString());
                    RegonFirmy = (rdr["REGON_FIRMY"] == DBNull.Value ? null : rdr["REGON_FIRMY"].ToString());
                    Miejscowosc = (rdr["MIEJSCOWOSC"] == DBNull.Value ? null : rdr["MIEJSCOWOSC"].ToString());
                    // If DATA_NA_WYDRUKU comes back as a date rather than text, ToString formats
                    // it with the current culture.
                    DataNaWydruku = (rdr["DATA_NA_WYDRUKU"] == DBNull.Value ? null : rdr["DATA_NA_WYDRUKU"].ToString());
                    RodzajDT = (rdr["RODZAJ_DT"] == DBNull.Value ? null : rdr["RODZAJ_DT"].ToString());
                    NumerDT = (rdr["NUMER_DT"] == DBNull.Value ? null : rdr["NUMER_DT"].ToString());
                    AdresPracownika = (rdr["ADRES_PRACOWNIKA"] == DBNull.Value ? null : rdr["ADRES_PRACOWNIKA"].ToString());
                    Pesel = (rdr["PESEL"] == DBNull.Value ? null : rdr["PESEL"].ToString());
                    Imie = (rdr["IMIE"] == DBNull.Value ? null : rdr["IMIE"].ToString());
                    Nazwisko = (rdr["NAZWISKO"] == DBNull.Value ? null : rdr["NAZWISKO"].ToString());
                    KodNfz = (rdr["KOD_NFZ"] == DBNull.Value ? null : rdr["KOD_NFZ"].ToString());
                    NazwaNfz = (rdr["NAZWA_NFZ"] == DBNull.Value ? null : rdr["NAZWA_NFZ"].ToString());
                    RodzajUmowy = (rdr["RODZAJ_UMOWY"] == DBNull.Value ? null : rdr["RODZAJ_UMOWY"].ToString());
                }
            }
            finally
            {
                if (flag)
                {
                    command.Connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// One organisational unit's row in the employment list; it has no logic and is filled only
    /// through its setters, as ZatrudnienieWJednostkachCITST.Pobierz does.
    /// </summary>
    public class ZatrudnienieWJednostceCITST
    {
        private string nazwaJednostki;
        private string kodGminy;
        private string nazwaGminy;
        private string nazwaPowiatu;
        private string nazwaWojewodztwa;
        private int liczbaZatrudnionych;
        private string nipJednostki;
        private string regonJednostki;

        public ZatrudnienieWJednostceCITST()
        {
        }

        public string NazwaJednostki
        {
            set { nazwaJednostki = value; }
            get { return nazwaJednostki; }
        }
        public string KodGminy
        {
            set { kodGminy = value; }
            get { return kodGminy; }
        }
        public string NazwaGminy
        {
            set { nazwaGminy = value; }
            get { return nazwaGminy; }
        }
        public string NazwaPowiatu
        {
            set { nazwaPowiatu = value; }
            get { return nazwaPowiatu; }
        }
        public string NazwaWojewodztwa
        {
            set { nazwaWojewodztwa = value; }
            get { return nazwaWojewodztwa; }
        }
        public int LiczbaZatrudnionych
        {
            set { liczbaZatrudnionych = value; }
            get { return liczbaZatrudnionych; }
        }
        public string NipJednostki
        {
            set { nipJednostki = value; }
            get { return nipJednostki; }
        }
        public string RegonJednostki
        {
            set { regonJednostki = value; }
            get { return regonJednostki; }
        }
    }

    /// <summary>
    /// XmlSerializer writes a root element of this name, with the total and the list as child
    /// elements through their public properties.
    /// </summary>
    [XmlRoot("ZatrudnienieWJednostkachCITST")]
    public class ZatrudnienieWJednostkachCITST
    {
        int liczbaZatrudnionychOgolem;
        List<ZatrudnienieWJednostceCITST> zatrudnienieWJednostceCITSTLista;

        /// <summary>
        /// Starts with a zero total and an empty list so Pobierz can append without a null check.
        /// </summary>
        public ZatrudnienieWJednostkachCITST()
        {
            liczbaZatrudnionychOgolem = 0;
            zatrudnienieWJednostceCITSTLista = new List<ZatrudnienieWJednostceCITST>();
        }

        public int LiczbaZatrudnionychOgolem
        {
            set { liczbaZatrudnionychOgolem = value; }
            get { return liczbaZatrudnionychOgolem; }
        }
        public List<ZatrudnienieWJednostceCITST> ZatrudnienieWJednostceCITSTLista
        {
            set { zatrudnienieWJednostceCITSTLista = value; }
            get { return zatrudnienieWJednostceCITSTLista; }
        }

        /// <summary>
        /// Runs ZATRUDNIENIE_CIT_ST_LIST for a company id and day, appending one
        /// ZatrudnienieWJednostceCITST per row. Rows are added to whatever the list already holds,
        /// so calling Pobierz twice on the same instance doubles the entries.
        /// </summary>
        public void Pobierz(string connString, string idFirmy, DateTime dzien)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "dbo.ZATRUDNIENIE_CIT_ST_LIST";
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = new SqlConnection(connString);

            command.Parameters.Add("@P_ID_KTH_ALT_FIRMY", SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_DZIEN", SqlDbType.DateTime);

            // idFirmy must be Guid text: new Guid throws FormatException for malformed input,
            // before any connection is opened.
            command.Parameters["@P_ID_KTH_ALT_FIRMY"].Value = new Guid(idFirmy);
            command.Parameters["@P_DZIEN"].Value = dzien;

            bool flag = false;

            try
            {
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                    flag = true;
                }

                var rdr = command.ExecuteReader();

                while (rdr.Read())
                {
                    // The overall total is read from every row and overwritten each time, so the
                    // last row's value stays; with no rows it keeps its previous value, 0 after
                    // construction. The (int) cast unboxes, so it throws InvalidCastException if
                    // the column arrives as another type such as bigint or decimal.
                    liczbaZatrudnionychOgolem = (rdr["LICZBA_ZATRUDNIONYCH_OGOLEM"] == DBNull.Value ? 0 : (int)rdr["LICZBA_ZATRUDNIONYCH_OGOLEM"]);

                    var z = new ZatrudnienieWJednostceCITST();
                    z.NazwaJednostki = (rdr["NAZWA_ZAKLADU"] == DBNull.Value ? null : rdr["NAZWA_ZAKLADU"].ToString());
                    z.KodGminy = (rdr["KOD_GMINY"] == DBNull.Value ? null : rdr["KOD_GMINY"].ToString());
                    z.NazwaGminy = (rdr["GMINA"] == DBNull.Value ? null : rdr["GMINA"].ToString());
                    z.NazwaPowiatu = (rdr["POWIAT"] == DBNull.Value ? null : rdr["POWIAT"].ToString());
                    z.NazwaWojewodztwa = (rdr["WOJEWODZTWO"] == DBNull.Value ? null : rdr["WOJEWODZTWO"].ToString());
                    // Same rule as the total: a null count becomes 0, and a column that is not int
                    // throws on the cast.
                    z.LiczbaZatrudnionych = (rdr["LICZBA_ZATRUDNIONYCH"] == DBNull.Value ? 0 : (int)rdr["LICZBA_ZATRUDNIONYCH"]);
                    z.NipJednostki = (rdr["NIP_ZAKLADU"] == DBNull.Value ? null : rdr["NIP_ZAKLADU"].ToString());
                    z.RegonJednostki = (rdr["REGON_ZAKLADU"] == DBNull.Value ? null : rdr["REGON_ZAKLADU"].ToString());

                    zatrudnienieWJednostceCITSTLista.Add(z);
                }
            }
            finally
            {
                if (flag)
                {
                    command.Connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// Changes a login's password and reports the outcome through Wynik and Komunikat instead of
    /// exceptions; callers read both after ZmienHaslo returns.
    /// </summary>
    public class ZmianaHaslaZENDERIO
    {
        /// <summary>
        /// Wynik operacji
        /// </summary>
        private bool wynik;
        /// <summary>
        /// Komunikat o błędzie
        /// </summary>
        private string komunikat;
        public ZmianaHaslaZENDERIO()
        {
        }
        /// <summary>
        /// Wynik operacji
        /// </summary>
        public bool Wynik
        {
            set { wynik = value; }
            get { return wynik; }
        }
        /// <summary>
        /// Komunikat
        /// </summary>
        public string Komunikat
        {
            set { komunikat = value; }
            get { return komunikat; }
        }
        /// <summary>
        /// Procedura zmiany hasła użytkownika
        /// </summary>
        /// <param name="connString"> Connecation string do bazy </param>
        /// <param name="login"> Login dla którego ma zostać zmienione hasło </param>
        /// <param name="haslo"> Obecne hasło który ma zostać zmieniony </param>
        /// <param name="noweHaslo"> Nowe hasło </param>
        public void ZmienHaslo(string connString, string login, string haslo, string noweHaslo)
        {
            // Resets both outputs so a reused instance does not show the previous call's result;
            // every early return below leaves Wynik false. The steps run in a fixed order: input
            // checks, policy check of the new password, optional history check, old password
            // check, the update, then a history insert. A failure at any step returns before the
            // later steps touch the database.
            komunikat = "";
            wynik = false;

            // The policy values read below are pushed into this instance and must all be set
            // before SprawdzPoprawnoscHasla runs.
            LDAP.LDAPMetody ldapMetody = new LDAP.LDAPMetody();
            //Sprawdzenie czy podano login
            if (login == null || login.Trim() == "")
            {
                Komunikat = "Błąd: ";
                Komunikat += "Nie podano loginu.";
                return;
            }

            //Sprawdzenie czy podano hasło
            if (haslo == null || haslo.Trim() == "")
            {
                Komunikat = "Błąd: ";
                Komunikat += "Nie podano strego hasła.";
                return;
            }

            //Sprawdzenie czy podano nowe hasło
            if (noweHaslo == null || noweHaslo.Trim() == "")
            {
                Komunikat = "Błąd: ";
                Komunikat += "Nowe hasło nie może być puste.";
                return;
            }

            // Receives the policy check's explanation through the ref argument; it is reset to
            // empty again before the final step.
            string ret = "";

            //-----------pobiernie z configu Atrybutów dla hasła

            int iHasloMinDlugosc = 8;    //domyślna wartość 8
            // Each numeric setting keeps its default only when the key is absent. int.TryParse
            // sets the out value to 0 on failure, so a present but malformed value such as abc
            // yields 0, not 8.
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"] != null)
            {
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"].ToString(), out iHasloMinDlugosc);
            }
            ldapMetody.HasloMinDlugosc = iHasloMinDlugosc;

            int iHasloLiczbaCyfr = 1;   //domyślna wartość 1
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"] != null)    
            {
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"].ToString(), out iHasloLiczbaCyfr);
            }
            ldapMetody.HasloLiczbaCyfr = iHasloLiczbaCyfr;

            int iHasloLiczbaDuzychLiter = 1; //domyślna wartość 1
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"] != null)
            {
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"].ToString(), out iHasloLiczbaDuzychLiter);
            }
            ldapMetody.HasloLiczbaDuzychLiter = iHasloLiczbaDuzychLiter;

            int iHasloLiczbaMalychLiter = 1; //domyślna wartość 1
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"] != null)
            {
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"].ToString(), out iHasloLiczbaMalychLiter);
            }
            ldapMetody.HasloLiczbaMalychLiter = iHasloLiczbaMalychLiter;

            int iHasloLiczbaZnakowSpecjalnych = 0; //domyślna wartość 0
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"] != null)
            {
                int.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"].ToString(), out iHasloLiczbaZnakowSpecjalnych);
            }
            ldapMetody.HasloLiczbaZnakowSpecjalnych = iHasloLiczbaZnakowSpecjalnych;

            // The special-character and forbidden-character lists are passed only when configured;
            // otherwise LDAPMetody keeps its own values.
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC"] != null)
            {
                ldapMetody.HasloZnakiSpecjalne = System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC"].ToString();
            }

            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"] != null)
            {
                ldapMetody.HasloZnakiZabronione = System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"].ToString();
            }

            //Sprawdzenie poprawnosci nowego hasła
            if (!ldapMetody.SprawdzPoprawnoscHasla(noweHaslo, ref ret))
            {
                // Komunikat is empty at this point, so the message becomes "Błąd: " plus the
                // validator's explanation, or a generic text when the validator gave none.
                if (ret != "")
                {
                    Komunikat = Komunikat + "Błąd: " + ret;
                    return;
                }
                else
                {
                    Komunikat = Komunikat + "Błąd podczas sprawdzania poprawności nowego hasła";
                    return;
                }
            }


            bool SprawdzStaroscHasla = false;
            // History checking is on only when the setting equals T ignoring case, so t or T
            // enables it; any other value or a missing key skips it.
            if (System.Configuration.ConfigurationManager.AppSettings["SPRAWDZ_HASLO_W_HISTORII_HASEL"] != null && System.Configuration.ConfigurationManager.AppSettings["SPRAWDZ_HASLO_W_HISTORII_HASEL"].ToString().ToUpper() == "T")
            {
                SprawdzStaroscHasla = true;
            }

            if (SprawdzStaroscHasla)
            {
                SqlCommand comSprawdzenieStarosci = new SqlCommand();
                comSprawdzenieStarosci.CommandText = "dbo.[AK_ZMIANA_HASLA_LDAP_LIST]";
                comSprawdzenieStarosci.CommandType = CommandType.StoredProcedure;
                comSprawdzenieStarosci.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                comSprawdzenieStarosci.Parameters.Add(new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 30));
                comSprawdzenieStarosci.Parameters.Add(new SqlParameter("@P_NOWE_HASLO_BIN", SqlDbType.VarBinary, 200));
                comSprawdzenieStarosci.Parameters.Add(new SqlParameter("@P_HASLO_BYLO_UZYTE", SqlDbType.Char, 1, ParameterDirection.Output, false, 0, 0, "", DataRowVersion.Current, null));
                comSprawdzenieStarosci.Connection = new SqlConnection(connString);

                bool bConComSprawdzenieStarosci = false;

                try
                {
                    if (comSprawdzenieStarosci.Connection.State != ConnectionState.Open)
                    {
                        comSprawdzenieStarosci.Connection.Open();
                        bConComSprawdzenieStarosci = true;
                    }

                    // The login is lowercased to match the lowercased login written by the final
                    // history insert. The new password is passed in the SzyfrujUnicodeToByte byte
                    // form that the insert also stores.
                    comSprawdzenieStarosci.Parameters["@P_LOGIN"].Value = login.ToLower();
                    comSprawdzenieStarosci.Parameters["@P_NOWE_HASLO_BIN"].Value = SzyfrowanieHasel.SzyfrujUnicodeToByte(noweHaslo);
                    comSprawdzenieStarosci.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    if (bConComSprawdzenieStarosci)
                    {
                        comSprawdzenieStarosci.Connection.Close();
                    }
                }
                finally
                {
                    if (bConComSprawdzenieStarosci)
                    {
                        comSprawdzenieStarosci.Connection.Close();
                    }
                }

                // The procedure reports reuse through the one-character output, and only T rejects
                // the password. The Value is null unless the call ran, which the null check
                // covers.
                if (comSprawdzenieStarosci.Parameters["@P_HASLO_BYLO_UZYTE"].Value != null && comSprawdzenieStarosci.Parameters["@P_HASLO_BYLO_UZYTE"].Value.ToString() == "T")
                {
                    Komunikat = "Nowe hasło było już wykorzystywane w przeszłości. Proszę wprowadzić inne hasło.";
                    return;
                }
            }



            //Sprawdzenie czy jest właściwe hasło
            string autoryzacja="";
            if (System.Configuration.ConfigurationManager.AppSettings != null)
            {
                if (System.Configuration.ConfigurationManager.AppSettings["AUTORYZACJA"] != null)
                {
                    // Upper-cased and trimmed, so " zenderio " in config also selects the
                    // upper-case hashing below.
                    autoryzacja = System.Configuration.ConfigurationManager.AppSettings["AUTORYZACJA"].ToUpper().Trim();
                }
            }

            SqlCommand command = new SqlCommand();
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Connection = new System.Data.SqlClient.SqlConnection(connString);
            command.CommandText = "WEB_LOGIN";

            command.Parameters.Add("@P_HASLO", System.Data.SqlDbType.VarChar, 30);

            bool flag = false;

            try
            {
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                    flag = true;
                }

                // Only @P_HASLO is supplied. The old password counts as accepted unless this
                // WEB_LOGIN call throws, in which case the exception text becomes Komunikat.
                command.Parameters["@P_HASLO"].Value = GardaRia.KOLKaP.Class.HashFunkcje.getHash(haslo);
                // With AUTORYZACJA set to ZENDERIO the hash is taken of the upper-cased password,
                // so Haslo1 is hashed as HASLO1; the new password follows the same rule below.
                if (autoryzacja == "ZENDERIO")
                {
                    command.Parameters["@P_HASLO"].Value = GardaRia.KOLKaP.Class.HashFunkcje.getHash(haslo.ToUpper());
                }

                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                if (flag)
                {
                    command.Connection.Close();
                }
                this.Komunikat = "Błąd podczas sprawdzania starego hasła: " + ex.Message.ToString();
                return;
            }
            finally
            {
                if (flag)
                {
                    command.Connection.Close();
                }
            }

            // Hashed with the same rule as the old password, so the stored form stays consistent
            // with what the check above compares.
            string noweHasloZakodowane = GardaRia.KOLKaP.Class.HashFunkcje.getHash(noweHaslo);
            if (autoryzacja == "ZENDERIO")
            {
                noweHasloZakodowane = GardaRia.KOLKaP.Class.HashFunkcje.getHash(noweHaslo.ToUpper());
            }

            SqlCommand comZmiana = new SqlCommand();
            comZmiana.CommandText = "dbo.[W_UZYTK_EDYCJA]";
            comZmiana.CommandType = CommandType.StoredProcedure;
            comZmiana.Connection = new SqlConnection(connString);

            comZmiana.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            comZmiana.Parameters.Add(new SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            comZmiana.Parameters.Add(new SqlParameter("@P_LOGIN", System.Data.SqlDbType.VarChar, 30));
            comZmiana.Parameters.Add(new SqlParameter("@P_HASLO", System.Data.SqlDbType.VarChar, 30));
            comZmiana.Parameters.Add(new SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
            comZmiana.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            comZmiana.Parameters.Add(new SqlParameter("@P_AKTYWNY", System.Data.SqlDbType.VarChar, 1));
            comZmiana.Parameters.Add(new SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            comZmiana.Parameters.Add(new SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            comZmiana.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 10));

            bool bComZmiana = false;
            try
            {
                if (comZmiana.Connection.State != ConnectionState.Open)
                {
                    comZmiana.Connection.Open();
                    bComZmiana = true;
                }

                // The ZMIENHASLO operation needs only the login and the new hash; every other
                // input parameter is sent as DBNull.
                comZmiana.Parameters["@P_OPERACJA"].Value = "ZMIENHASLO";
                comZmiana.Parameters["@P_ID_UZYTKOWNIKA"].Value = DBNull.Value;
                comZmiana.Parameters["@P_LOGIN"].Value = login;
                comZmiana.Parameters["@P_HASLO"].Value = noweHasloZakodowane;
                comZmiana.Parameters["@P_IMIE"].Value = DBNull.Value;
                comZmiana.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                comZmiana.Parameters["@P_ID_DRZEWA"].Value = DBNull.Value;
                comZmiana.Parameters["@P_ID_FIRMY"].Value = DBNull.Value;
                comZmiana.Parameters["@P_AKTYWNY"].Value = DBNull.Value;

                comZmiana.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                if (bComZmiana)
                {
                    comZmiana.Connection.Close();
                }

                Komunikat = "Błąd podczas zmiany hasła: " + ex.Message.ToString();
                return;
            }
            finally
            {
                if (bComZmiana)
                {
                    comZmiana.Connection.Close();
                }
            }

            // Success is recorded once the update has run and before the history insert. A failure
            // in the insert therefore returns silently with Wynik still true and Komunikat empty.
            this.wynik = true;

            ret = "";

            SqlCommand comZmianaEntropiSkladnikHaseł = new SqlCommand();
            comZmianaEntropiSkladnikHaseł.CommandText = "dbo.[AK_ZMIANA_HASLA_LDAP_BATCH]";
            comZmianaEntropiSkladnikHaseł.CommandType = CommandType.StoredProcedure;
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 6));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_MAIL_DO_KIEROWNIKA", SqlDbType.Char, 1));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 30));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_NOWE_HASLO_BIN", SqlDbType.VarBinary, 200));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_ID_KIEROWNIKA", SqlDbType.UniqueIdentifier, 16));
            comZmianaEntropiSkladnikHaseł.Parameters.Add(new SqlParameter("@P_NOWE_HASLO", SqlDbType.VarChar, 100));

            comZmianaEntropiSkladnikHaseł.Connection = new SqlConnection(connString);

            bool bconZmianaEntropiSkladnikHaseł = false;

            try
            {
                if (comZmianaEntropiSkladnikHaseł.Connection.State != ConnectionState.Open)
                {
                    comZmianaEntropiSkladnikHaseł.Connection.Open();
                    bconZmianaEntropiSkladnikHaseł = true;
                }

                comZmianaEntropiSkladnikHaseł.Parameters["@P_OPERACJA"].Value = "INSERT";
                comZmianaEntropiSkladnikHaseł.Parameters["@P_MAIL_DO_KIEROWNIKA"].Value = "N";
                // A fresh random id for this history row; the round trip through a string yields
                // the same Guid value.
                comZmianaEntropiSkladnikHaseł.Parameters["@P_ID_ZMIANY"].Value = new Guid(Guid.NewGuid().ToString());
                comZmianaEntropiSkladnikHaseł.Parameters["@P_LOGIN"].Value = login.ToString().ToLower();
                comZmianaEntropiSkladnikHaseł.Parameters["@P_NOWE_HASLO_BIN"].Value = SzyfrowanieHasel.SzyfrujUnicodeToByte(noweHaslo);
                comZmianaEntropiSkladnikHaseł.Parameters["@P_NOWE_HASLO"].Value = noweHaslo;
                comZmianaEntropiSkladnikHaseł.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (bconZmianaEntropiSkladnikHaseł)
                {
                    comZmianaEntropiSkladnikHaseł.Connection.Close();
                }
                return;
            }
            finally
            {
                if (bconZmianaEntropiSkladnikHaseł)
                {
                    comZmianaEntropiSkladnikHaseł.Connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// Options for PobierzPdf, filled by deserialising the caller's XML. IdZmiany is nullable and
    /// is used only when OznaczJakoWydrukowana is true.
    /// </summary>
    public class ZmianaWarunkowParametry
    {
        public Guid IdUmowy { get; set; }

        public Guid? IdZmiany { get; set; }

        public int Typ { get; set; }

        public string AneksNaglowek { get; set; }

        public bool DodatkowaInformacja { get; set; }

        public bool JednostkaWNaglowku { get; set; }

        public bool OznaczJakoWydrukowana { get; set; }

        public ZmianaWarunkowParametry()
        {
        }
    }

    public class ZmianaWarunkow
    {
        /// <summary>
        /// Pobiera raport PDF - aneks dla zmiany warunków
        /// </summary>
        /// <param name="connString">Connecation string do bazy MSSQL</param>
        /// <param name="idFirmy">Id firmy</param>
        /// <param name="parametryProceduryXml">Parametry danej operacji w formacie XML</param>
        /// <param name="pdf">Plik Pdf (tablica bajtów)</param>
        /// <returns>Czy wykonanie się powiodło</returns>
        public bool PobierzPdf(string connString, Guid idFirmy, string parametryProceduryXml, ref byte[] pdf)
        {
            // Failures are reported by exceptions, not by the return value: each stage wraps its
            // error in a new Exception with a Polish prefix, and reaching the end always returns
            // true. The first and third wraps use ex.ToString, which includes the stack trace; the
            // data-loading wrap uses only ex.Message.
            ZmianaWarunkowParametry parametry = new ZmianaWarunkowParametry();

            try
            {
                parametry = (ZmianaWarunkowParametry)SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(ZmianaWarunkowParametry), parametryProceduryXml);
            }
            catch(System.Exception ex)
            {
                throw new Exception("Podane parametry maja niewłaściwą strukturę: " + ex.ToString());
            }

            // The typed dataset the report binds to. Get2Table fills its RAP_ANGAZ and
            // RAP_ANGAZ_POCHODNE tables from one RAP_ANGAZ call, keyed only by IdUmowy.
            var ds = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();

            try
            {
                SqlCommand comPobierzDane = new SqlCommand()
                {
                    CommandText = "dbo.[RAP_ANGAZ]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),

                    Parameters =
                {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                    new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16)
                }
                };

                comPobierzDane.Parameters["@P_ID_UMOWY"].Value = parametry.IdUmowy;
                GalleLio.Data.Get2Table(comPobierzDane, ds.RAP_ANGAZ, ds.RAP_ANGAZ_POCHODNE);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Błąd podczas pobierania danych: " + ex.Message.ToString());
            }

            try
            {
                // Typ, the header text and the two flags from the XML shape the report; the last
                // constructor argument is fixed to false.
                using (GalleLio.KOLKaP.Kadry.FormsUzytkowe.RptZmianaWarunkow report = new GalleLio.KOLKaP.Kadry.FormsUzytkowe.RptZmianaWarunkow(parametry.Typ, parametry.AneksNaglowek, parametry.DodatkowaInformacja, parametry.JednostkaWNaglowku, false))
                {
                    report.DataSource = ds;

                    MemoryStream stream = new MemoryStream();
                    report.ExportToPdf(stream);

                    // pdf is a ref argument, so the caller already holds these bytes even if the
                    // marking step below throws.
                    pdf = stream.ToArray();
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
            }

            // Marking runs only after the PDF was built, so a failed report never marks the change
            // as printed.
            if (parametry.OznaczJakoWydrukowana)
            {
                SqlCommand comOznaczWydrukowana = new SqlCommand()
                {
                    CommandText = "dbo.[AK_ZMIANA_WARUNKOW_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),

                    Parameters =
                {
                    new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 12)
                }
                };
                comOznaczWydrukowana.Parameters["@P_ID_ZMIANY"].Value = parametry.IdZmiany;
                comOznaczWydrukowana.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                // The WYDRUKOWANA operation receives the change id from the XML and the company id
                // from the method argument, not from the XML.
                comOznaczWydrukowana.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";

                GalleLio.Data.WykonajCommand(comOznaczWydrukowana);
            }

           return true;
        }
    }
}
