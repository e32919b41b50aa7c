/*
 * Holds the request and settings objects for a service that reads data through SQL Server: one
 * company setting read by a stored procedure, password rules read from application settings, and a
 * list of name/value pairs describing one method call. A caller fills ParametryMetody with
 * ParametrMetody items, for example by XML deserialization under the root element ParametryMetody,
 * then calls Sprawdz. Sprawdz copies each recognised pair into a typed field and checks that the
 * chosen method got the values it needs. ParametrFirmy.Pobierz and ParametryHasla.Pobierz each
 * fill their own object in place and share no state with the other classes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Xml.Serialization;
using System.Configuration;

namespace brineBex
{
    /// <summary>
    /// przechowuje pojedynczy parametr firmy z bazy danych (na razie tylko wartość string)
    /// </summary>
    public class ParametrFirmy
    {

        /// <summary>
        /// Backs Nazwa; Pobierz neither reads nor sets it, so the setting name to look up is passed
        /// to Pobierz as an argument instead.
        /// </summary>
        string nazwaField;
        /// <summary>
        /// Backs Wartosc; each Pobierz call that reaches the procedure overwrites it, with null
        /// when no value comes back.
        /// </summary>
        string wartoscField;

        /// <summary>
        /// konstruktor domyślny
        /// </summary>
        public ParametrFirmy()
        {
        }

        /// <summary>
        /// konstruktor udostępniający modyfikację właściwości w momencie tworzenia obiektu
        /// </summary>
        /// <param name="nazwa"></param>
        /// <param name="wartosc"></param>
        public ParametrFirmy(string nazwa, string wartosc)
        {
            this.nazwaField = nazwa;
            this.wartoscField = wartosc;
        }

        public string Nazwa
        {
            get { return this.nazwaField; }
            set { this.nazwaField = value; }
        }

        public string Wartosc
        {
            get { return this.wartoscField; }
            set { this.wartoscField = value; }
        }

        /// <summary>
        /// odczyt parametru o podanej nazwie i do danej firmy
        /// </summary>
        /// <param name="idFirmy"></param>
        /// <param name="nazwa"></param>
        public void Pobierz(string connString, Guid idFirmy, string nazwa)
        {
            // Calls W_OPCJA_ODCZYT for one company and setting name and stores the returned text
            // in Wartosc; the value arrives through an output parameter rather than a result set,
            // and the using block disposes the command.
            using (SqlCommand cmd = new SqlCommand())
            {
                // A new connection is built from connString on each call, so it starts closed and
                // the open/close logic below always opens it and then closes it.
                cmd.Connection = new SqlConnection(connString);

                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "W_OPCJA_ODCZYT";
                // The inputs are the company identifier, the setting name and a fixed value-type
                // code; the two parameters after them are switched to output below.
                cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
                cmd.Parameters.Add("@P_NAZWA", System.Data.SqlDbType.VarChar, 50);
                cmd.Parameters.Add("@P_TYP_WARTOSCI", System.Data.SqlDbType.VarChar, 4);
                cmd.Parameters.Add("@P_ONLINE_WYMAGANE", System.Data.SqlDbType.Char, 1);
                // The procedure can return up to 2000 characters of setting text through this
                // parameter.
                cmd.Parameters.Add("@P_WARTOSC", System.Data.SqlDbType.VarChar, 2000);
                cmd.Parameters["@P_WARTOSC"].Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters["@P_ONLINE_WYMAGANE"].Direction = System.Data.ParameterDirection.Output;

                cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                cmd.Parameters["@P_NAZWA"].Value = nazwa;
                // Each call asks for value type "S"; whatever comes back is stored as a string.
                cmd.Parameters["@P_TYP_WARTOSCI"].Value = "S";

                // Records whether this method opened the connection, so the finally block closes
                // only a connection it opened itself.
                bool otwarte_przeze_mnie = false;

                try
                {
                    if (cmd.Connection.State != System.Data.ConnectionState.Open)
                    {
                        cmd.Connection.Open();
                        otwarte_przeze_mnie = true;
                    }
                    // The scalar result is discarded; only the output parameters matter after this
                    // call. If it throws, the finally block still closes the connection, the
                    // exception reaches the caller, and Wartosc keeps its previous value.
                    cmd.ExecuteScalar();

                }
                finally
                {
                    if (otwarte_przeze_mnie)
                    {
                        cmd.Connection.Close();
                    }
                }

                // A SQL NULL comes back as DBNull.Value rather than null, so both are tested.
                // Either case sets Wartosc to null, which keeps a missing setting apart from an
                // empty string.
                if (cmd.Parameters["@P_WARTOSC"].Value != null && cmd.Parameters["@P_WARTOSC"].Value != DBNull.Value)
                {
                    this.Wartosc = cmd.Parameters["@P_WARTOSC"].Value.ToString();
                    return;
                }
                else
                {
                    this.Wartosc = null;
                    return;
                }

            }
        }



    }

    /// <summary>
    /// przechowuje parametry hasła odczytane z pliku konfiguracyjnego
    /// </summary>
    public class ParametryHasla
    {

        /// <summary>
        /// A new object has 0 in every numeric rule and null in both character lists until Pobierz
        /// runs.
        /// </summary>
        public ParametryHasla()
        {

        }

        /// <summary>
        /// kolejne parametry (odczytywane bezpośrednio z pliku web.config)
        /// </summary>
        public bool Wynik
        {
            // Pobierz assigns neither Wynik nor Komunikat; they stay false and null unless a
            // caller sets them.
            get;
            set;
        }

        public string Komunikat
        {
            get;
            set;
        }

        public int HasloMinDlugosc
        {
            get;
            set;
        }

        public int HasloLiczbaCyfr
        {
            get;
            set;
        }

        public int HasloLiczbaDuzychLiter
        {
            get;
            set;
        }

        public int HasloLiczbaMalychLiter
        {
            get;
            set;
        }

        public int HasloLiczbaZnakowSpecjalnych
        {
            get;
            set;
        }

        public string HasloZnakiSpecjalne
        {
            get;
            set;
        }

        public string HasloZnakiZabronione
        {
            get;
            set;
        }

        /// <summary>
        /// Reads each rule from appSettings by key. The built-in default is used only when the key
        /// is absent: 8 for minimum length, 1 each for digits, upper-case letters and lower-case
        /// letters, and 0 for special characters.
        /// </summary>
        public void Pobierz()
        {

            int hasloMinDlugosc = 8;
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"] != null)
            {
                // TryParse writes 0 to its out argument when parsing fails. So a present but
                // non-numeric value such as "abc" yields 0, not the default 8, while "12" yields
                // 12. No range check is made, so a negative number is stored as given.
                Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_MIN_DLUGOSC"].ToString(), out hasloMinDlugosc);
            }
            this.HasloMinDlugosc = hasloMinDlugosc;

            int hasloLiczbaCyfr = 1;
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"] != null)
            {
                Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_CYFR"].ToString(), out hasloLiczbaCyfr);
            }
            this.HasloLiczbaCyfr = hasloLiczbaCyfr;

            int hasloLiczbaDuzychLiter = 1;
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"] != null)
            {
                Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_DUZYCH_LITER"].ToString(), out hasloLiczbaDuzychLiter);
            }
            this.HasloLiczbaDuzychLiter = hasloLiczbaDuzychLiter;

            int hasloLiczbaMalychLiter = 1;
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"] != null)
            {
                Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_MALYCH_LITER"].ToString(), out hasloLiczbaMalychLiter);
            }
            this.HasloLiczbaMalychLiter = hasloLiczbaMalychLiter;

            // With the default of 0, no special character is required unless the setting raises
            // it.
            int hasloLiczbaZnakowSpec = 0;
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"] != null)
            {
                Int32.TryParse(System.Configuration.ConfigurationManager.AppSettings["HASLO_LICZBA_ZNAKOW_SPEC"].ToString(), out hasloLiczbaZnakowSpec);
            }
            this.HasloLiczbaZnakowSpecjalnych = hasloLiczbaZnakowSpec;

            // Neither character list has a default; when a key is missing, the property keeps its
            // current value, which is null on a fresh object.
            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC"] != null)
            {
                this.HasloZnakiSpecjalne = System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_SPEC"].ToString();
            }

            if (System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"] != null)
            {
                this.HasloZnakiZabronione = System.Configuration.ConfigurationManager.AppSettings["HASLO_ZNAKI_ZABRONIONE"].ToString();
            }


        }
    }

    /// <summary>
    /// przekazanie parametrów metody odczytujących dane z bazy danych 
    /// </summary>
    [XmlRoot(ElementName="ParametryMetody", Namespace="", IsNullable=false)]
    public class ParametryMetody: List<ParametrMetody>
    {

        /// <summary>
        /// Sprawdz fills these fields from the list items. Most properties below have only a getter
        /// (the year and month ones aside), so Sprawdz is the way to set them. Because the class is
        /// a list, XmlSerializer writes and reads only its items, not these properties.
        /// </summary>
        Guid idAplikacji, idFirmy, idFirmyZENDERIO, idSesji;

        Guid idUniwersalne; //domyślnie puste
        string haslo;

        //<koniec: wszystkie metody>

        NazwaMetody nazwaMetody;

        public NazwaMetody NazwaMetody
        {
            get { return nazwaMetody; }
        }

        //<koniec: tylko FirmyUzytkownika, ZmienHaslo, ZmienHasloZENDERIO>

        string loginUzytkownika;

        public string LoginUzytkownika
        {
            get { return loginUzytkownika; }
        }

        /// <summary>
        /// Both user passwords are copied without checks in the loop; only ZmienHasloZENDERIO later
        /// requires them to be non-blank.
        /// </summary>
        string hasloUzytkownika;

        public string HasloUzytkownika
        {
            get { return hasloUzytkownika; }
        }

        string hasloUzytkownikaNowe;

        public string HasloUzytkownikaNowe
        {
            get { return hasloUzytkownikaNowe; }
        }

        //<koniec: tylko FirmyUzytkownikaZENDERIO>

        Guid idPracownika;

        public Guid IdPracownika
        {
            get { return idPracownika; }
        }

        //<koniec: tylko Paski, IdentyfikatorPracownika, IdentyfikatorPracownika, ZaswiadczenieOUbezpieczeniu>

        int rokOd;
        /// <summary>
        /// The Jest flags record that a value was assigned, because 0 is a valid int and cannot
        /// itself mean absent. The RokOd, RokDo, MiesiacOd and MiesiacDo setters raise them;
        /// Sprawdz checks them for Paski, and checks only rokOdJest for Pity.
        /// </summary>
        bool rokOdJest;

        public int RokOd
        {
            get { return rokOd; }
            // Assigning through the property, even 0, marks the year as supplied; nothing in this
            // class clears the flag again.
            set { rokOd = value; rokOdJest = true; }
        }

        int rokDo;
        bool rokDoJest;

        public int RokDo
        {
            get { return rokDo; }
            set { rokDo = value; rokDoJest = true; }
        }

        int miesiacOd;
        bool miesiacOdJest;

        public int MiesiacOd
        {
            get { return miesiacOd; }
            set { miesiacOd = value; miesiacOdJest = true; }
        }

        int miesiacDo;
        bool miesiacDoJest;

        public int MiesiacDo
        {
            get { return miesiacDo; }
            set { miesiacDo = value; miesiacDoJest = true; }
        }

        //<koniec: tylko Paski, Pity>

        Guid idElementu;

        public Guid IdElementu
        {
            get { return idElementu; }
        }

        //<koniec: tylko Pasek, PasekWyslij, PasekPobierzPdf, PitPotwierdz, PitPobierzPdf>

        Guid idKierownika;

        public Guid IdKierownika
        {
            get { return idKierownika; }
        }

        //<koniec: tylko PasekWyslij>

        string poleSprawdzajace;

        public string PoleSprawdzajace
        {
            get { return poleSprawdzajace; }
        }

        string poleSprawdzajaceWartosc;

        public string PoleSprawdzajaceWartosc
        {
            get { return poleSprawdzajaceWartosc; }
        }

        //<koniec: tylko ParametrFirmy, KsiazkaAdresowa>

        bool flaga1;

        public bool Flaga1
        {
            get { return flaga1; }
        }

        //<koniec: tylko FirmyUzytkownikaBezSprWygasniecia>

        bool flaga2;

        public bool Flaga2
        {
            get { return flaga2; }
        }

        //<koniec: tylko FirmyUzytkownikaBezAutoryzacji>

        string status;

        /// <summary>
        /// Copied without checks in the loop; only PitPobierzPdf requires a non-blank value.
        /// </summary>
        public string Status
        {
            get { return status; }
        }

        //<koniec: tylko PitPobierzPdf>

        string parametryProceduryXml;

        /// <summary>
        /// Sprawdz sets this only from non-blank text, so null here means the pair was not sent.
        /// </summary>
        public string ParametryProceduryXml
        {
            get { return parametryProceduryXml; }
        }

        /// <summary>
        /// konstruktor domyślny
        /// </summary>
        public ParametryMetody()
        {

        }

        /// <summary>
        /// Non-empty whenever Sprawdz has returned, because every method requires it.
        /// </summary>
        public Guid IdAplikacji
        {
            get { return idAplikacji; }
        }

        /// <summary>
        /// After a successful Sprawdz this can be empty only for the three FirmyUzytkownika
        /// variants and ZmienHaslo.
        /// </summary>
        public Guid IdFirmy
        {
            get { return idFirmy; }
        }

        public Guid IdFirmyZENDERIO
        {
            get { return idFirmyZENDERIO; }
        }

        public Guid IdSesji
        {
            get { return idSesji; }
        }

        public Guid IdUniwersalne
        {
            get { return idUniwersalne; }
        }

        public string Haslo
        {
            get { return haslo; }
        }

        /// <summary>
        /// sprawdza poprawność podanych parametrów, odkłada wartości do odpowiedniej właściwości
        /// </summary>
        public bool Sprawdz()
        {
            // An empty list is rejected before any field is touched.
            if (this.Count == 0)
            {
                throw new Exception("Brak parametrów");
            }

            // Only the method name is reset here. The other fields keep values from an earlier
            // call, so running Sprawdz again after editing the list can mix old and new values.
            this.nazwaMetody = NazwaMetody.Brak;

            // Items are applied in list order, so a repeated name overwrites the earlier value. A
            // name that matches no case, including one that differs only in letter case or a null
            // name, is skipped without error.
            foreach (ParametrMetody p in this)
            {
                switch (p.Nazwa)
                {
                    case "idAplikacji":
                        // Blank identifiers are rejected before parsing. new Guid throws for text
                        // in no recognised Guid format, and the catch replaces that error with one
                        // quoting the raw value.
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idAplikacji");
                        try
                        {
                            this.idAplikacji = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator aplikacji nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "haslo":
                        // Unlike the identifiers, free-text values such as haslo are copied as
                        // given, null and whitespace included, and no later check requires haslo.
                        this.haslo = p.Wartosc;
                        break;
                    case "nazwaMetody":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano nazwy metody");
                        try
                        {
                            // The trimmed text is converted to a NazwaMetody member by
                            // GalleLio.Uzytki.EnumValueOf. Any exception from it is rethrown with
                            // the full text of the original exception in the message.
                            this.nazwaMetody = (NazwaMetody)GalleLio.Uzytki.EnumValueOf(p.Wartosc.Trim(), typeof(NazwaMetody));
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Błąd podczas odczytu enumeratora nazwy metody: " + ex.ToString());
                        }
                        break;
                    case "idFirmy":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idFirmy");
                        try
                        {
                            this.idFirmy = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator firmy nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "loginUzytkownika":
                        this.loginUzytkownika = p.Wartosc;
                        break;
                    case "hasloUzytkownika":
                        this.hasloUzytkownika = p.Wartosc;
                        break;
                    case "hasloUzytkownikaNowe":
                        this.hasloUzytkownikaNowe = p.Wartosc;
                        break;
                    case "idFirmyZENDERIO":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idFirmyZENDERIO");
                        try
                        {
                            this.idFirmyZENDERIO = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator firmy ZENDERIO nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "idPracownika":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idPracownika");
                        try
                        {
                            this.idPracownika = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator pracownika ZENDERIO nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "rokOd":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości rokOd");
                        try
                        {
                            // Int32.Parse accepts surrounding whitespace and a sign, so " 12 "
                            // gives 12 and "-1" gives -1. "12.5" or a number outside the int range
                            // throws and is reported as a bad format.
                            this.RokOd = Int32.Parse(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany rokOd ma nieprawidlowy format: " + p.Wartosc);
                        }
                        break;
                    case "rokDo":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości rokDo");
                        try
                        {
                            this.RokDo = Int32.Parse(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany rokDo ma nieprawidlowy format: " + p.Wartosc);
                        }
                        break;
                    case "miesiacOd":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości miesiacOd");
                        try
                        {
                            // No range is enforced: a month of 0 or 13 is accepted here and passed
                            // on as given.
                            this.MiesiacOd = Int32.Parse(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany miesiacOd ma nieprawidlowy format: " + p.Wartosc);
                        }
                        break;
                    case "miesiacDo":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości miesiacDo");
                        try
                        {
                            this.MiesiacDo = Int32.Parse(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany miesiacDo ma nieprawidlowy format: " + p.Wartosc);
                        }
                        break;
                    case "idElementu":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idElementu");
                        try
                        {
                            this.idElementu = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator idElementu nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "idKierownika":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idKierownika");
                        try
                        {
                            this.idKierownika = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator idKierownika nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "poleSprawdzajace":
                        this.poleSprawdzajace = p.Wartosc;
                        break;
                    case "poleSprawdzajaceWartosc":
                        this.poleSprawdzajaceWartosc = p.Wartosc;
                        break;
                    case "flaga1":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości flaga1");
                        try
                        {
                            // Convert.ToBoolean on a string accepts only "true" or "false", in any
                            // letter case and with surrounding whitespace. "1" or "yes" throws and
                            // is reported as an invalid bool.
                            this.flaga1 = Convert.ToBoolean(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("flaga1 nie jest prawidłową wartością bool: " + p.Wartosc);
                        }
                        break;
                    case "flaga2":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości flaga2");
                        try
                        {
                            this.flaga2 = Convert.ToBoolean(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("flaga2 nie jest prawidłową wartością bool: " + p.Wartosc);
                        }
                        break;
                    case "idSesji":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idSesji");
                        try
                        {
                            this.idSesji = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator sesji ZENDERIO nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "status":
                        this.status = p.Wartosc;
                        break;
                    case "idUniwersalne":
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości idUniwersalne");
                        try
                        {
                            this.idUniwersalne = new Guid(p.Wartosc);
                        }
                        catch
                        {
                            throw new Exception("Podany identyfikator nie jest prawidłowym guidem: " + p.Wartosc);
                        }
                        break;
                    case "parametryProceduryXml":
                        // Whitespace-only XML is rejected here, so the later null test is enough
                        // to detect a missing value.
                        if (p.Wartosc == null || p.Wartosc.Trim() == "") throw new Exception("Nie podano wartości parametryProceduryXml");
                        this.parametryProceduryXml = p.Wartosc;
                        break;

                }
            }

            // The requirement checks run after the loop, so the result does not depend on the
            // order of the pairs. The first unmet requirement throws, and any others go
            // unreported.
            if (this.nazwaMetody == NazwaMetody.Brak) throw new Exception("Nie podano metody");
            if (this.idAplikacji == Guid.Empty) throw new Exception("Nie podano idAplikacji");
            // Only the user-company listing methods and ZmienHaslo may run without idFirmy. Every
            // other method, including ZmienHasloZENDERIO, needs it here already.
            if (this.idFirmy == Guid.Empty
                    && this.nazwaMetody != NazwaMetody.FirmyUzytkownika
                    && this.nazwaMetody != NazwaMetody.FirmyUzytkownikaBezSprWygasniecia
                    && this.nazwaMetody != NazwaMetody.FirmyUzytkownikaBezAutoryzacji
                    && this.nazwaMetody != NazwaMetody.ZmienHaslo
                ) throw new Exception("Nie podano idFirmy");

            // This Paski check is a standalone if, not part of the else-if chain below. Paski
            // matches none of the later branches, so at most one group of method-specific checks
            // applies per call.
            if (this.nazwaMetody == NazwaMetody.Paski)
            {
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
                if (!this.rokOdJest) throw new Exception("Nie podano rokOd");
                if (!this.rokDoJest) throw new Exception("Nie podano rokDo");
                if (!this.miesiacOdJest) throw new Exception("Nie podano miesiacOd");
                if (!this.miesiacDoJest) throw new Exception("Nie podano miesiacDo");
            }
            // Pity needs only the starting year; rokDo and both months are optional for it.
            if (this.nazwaMetody == NazwaMetody.Pity)
            {
                if (this.idFirmyZENDERIO == Guid.Empty) throw new Exception("Nie podano idFirmyZENDERIO");
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
                if (!this.rokOdJest) throw new Exception("Nie podano rokOd");
            }
            else if (this.nazwaMetody == NazwaMetody.ZaswiadczenieOUbezpieczeniu)
            {
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
            }
            else if (this.nazwaMetody == NazwaMetody.Pasek || this.nazwaMetody == NazwaMetody.PitPotwierdz)
            {
                if (this.idElementu == Guid.Empty) throw new Exception("Nie podano idElementu");
            }
            else if (this.nazwaMetody == NazwaMetody.PasekWyslij)
            {
                if (this.idElementu == Guid.Empty) throw new Exception("Nie podano idElementu");
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
            }
            else if (this.nazwaMetody == NazwaMetody.PasekPobierzPdf)
            {
                if (this.idElementu == Guid.Empty) throw new Exception("Nie podano idElementu");
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
            }
            else if (this.nazwaMetody == NazwaMetody.PitPobierzPdf)
            {
                if (this.idElementu == Guid.Empty) throw new Exception("Nie podano idElementu");
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
                // status is copied without checks in the loop, so a blank value is caught only
                // here, and only for this method.
                if (string.IsNullOrWhiteSpace(this.status)) throw new Exception("Nie podano wersji(staus)");
            }

            else if (this.nazwaMetody == NazwaMetody.Przekierowania || this.nazwaMetody == NazwaMetody.KierownicyJednostek)
            {
                if (this.idFirmyZENDERIO == Guid.Empty) throw new Exception("Nie podano idFirmyZENDERIO");
                // This rejects only a missing or empty login. Whitespace-only values were not
                // rejected by the loop for this field.
                if (string.IsNullOrEmpty(this.loginUzytkownika)) throw new Exception("Nie podano loginUzytkownika");
            }
            else if (this.nazwaMetody == NazwaMetody.OswiadczeniaPracownika || this.nazwaMetody == NazwaMetody.DaneDoPit)
            {
                if (this.idFirmyZENDERIO == Guid.Empty) throw new Exception("Nie podano idFirmyZENDERIO");
                if (this.idPracownika == Guid.Empty) throw new Exception("Nie podano idPracownika");
            }
            else if (this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaPola
                    || this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaPolaZapisz
                    || this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaPolaUsun
                    || this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaZatwierdz
                    || this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaPobierzPdf
                    || this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaSprawdz
                    || this.nazwaMetody == NazwaMetody.OswiadczeniePracownikaUsun
                )
            {
                // idUniwersalne is the only value these seven OswiadczeniePracownika methods
                // require beyond the shared checks. The error text calls it
                // idOswiadczeniaPracownika, but the request key is idUniwersalne.
                if (this.idUniwersalne == Guid.Empty) throw new Exception("Nie podano idOswiadczeniaPracownika");
            }
            else if (this.nazwaMetody == NazwaMetody.ParametrFirmy
                    || this.nazwaMetody == NazwaMetody.KsiazkaAdresowaPobierzCsv
                )
            {
                if (this.idFirmyZENDERIO == Guid.Empty) throw new Exception("Nie podano idFirmyZENDERIO");
                // Both methods need a non-blank PoleSprawdzajace; PoleSprawdzajaceWartosc stays
                // optional for them.
                if (string.IsNullOrWhiteSpace(this.PoleSprawdzajace)) throw new Exception("Nie podano nazwy parametru (PoleSprawdzajace)");
            }
            else if (this.nazwaMetody == NazwaMetody.ZmienHasloZENDERIO)
            {
                if (this.idFirmy == Guid.Empty) throw new Exception("Nie podano idFirmy");
                // All three credentials must be non-blank, so whitespace-only values that the loop
                // copied are rejected here.
                if (string.IsNullOrWhiteSpace(this.loginUzytkownika)) throw new Exception("Nie podano loginUzytkownika");
                if (string.IsNullOrWhiteSpace(this.hasloUzytkownika)) throw new Exception("Nie podano hasloUzytkownika");
                if (string.IsNullOrWhiteSpace(this.hasloUzytkownikaNowe)) throw new Exception("Nie podano hasloUzytkownikaNowe");
            }
            else if (this.nazwaMetody == NazwaMetody.BadaniaLekarskiePobierzPdf
                || this.nazwaMetody == NazwaMetody.FakturyPobierzPdf
                || this.nazwaMetody == NazwaMetody.FakturyPobierzFAxml
                || this.nazwaMetody == NazwaMetody.SpecyfikacjePobierzPdf
                || this.nazwaMetody == NazwaMetody.GrupyMailowePracownikaPobierzPdf
                || this.nazwaMetody == NazwaMetody.GrupyMailowePracownikaPobierzXlsx
                || this.nazwaMetody == NazwaMetody.PracownicyWGrupieMailowejPobierzPdf
                || this.nazwaMetody == NazwaMetody.PracownicyWGrupieMailowejPobierzXlsx
                || this.nazwaMetody == NazwaMetody.KartaEwidencjiObecnosciPobierzPdf
                || this.nazwaMetody == NazwaMetody.HarmBledyPobierzPdf
                || this.nazwaMetody == NazwaMetody.HarmBledyZbiorczoPobierzPdf
                || this.nazwaMetody == NazwaMetody.KartaObiegowaPobierzPdf
                || this.nazwaMetody == NazwaMetody.NagrodaPobierzPdf
                || this.nazwaMetody == NazwaMetody.ObiegowkiPrzeterminowanePobierzPdf
                || this.nazwaMetody == NazwaMetody.PracownicyEmaile
                || this.nazwaMetody == NazwaMetody.ZmianaWarunkowPobierzPdf
                )
            {
                // Every report and PDF method in this group takes its procedure parameters as XML
                // and must be scoped to an ZENDERIO company.
                if (this.parametryProceduryXml == null)
                    throw new Exception("Nie podano parametryProceduryXml");
                // The XML is checked first, so a request that lacks both values reports only the
                // missing XML.
                if (this.idFirmyZENDERIO == Guid.Empty)
                    throw new Exception("Nie podano idFirmyZENDERIO");
            }


            // Reaching this line means every check for the chosen method passed; failure is
            // signalled only by an exception, never by returning false. A method with no branch
            // above needs only the method name, idAplikacji and, where the earlier rule applies,
            // idFirmy.
            return true;
        }

    }

    /// <summary>
    /// Holds one name/value pair of a request. Sprawdz in ParametryMetody matches Nazwa
    /// case-sensitively against its fixed keys and parses Wartosc according to the key.
    /// </summary>
    public class ParametrMetody
    {
        string nazwaField;

        string wartoscField;

        /// <summary>
        /// konstruktor domyślny
        /// </summary>
        public ParametrMetody()
        {
        }

        /// <summary>
        /// konstruktor udostępniający modyfikację właściwości w momencie tworzenia obiektu
        /// </summary>
        /// <param name="nazwa"></param>
        /// <param name="wartosc"></param>
        public ParametrMetody(string nazwa, string wartosc)
        {
            // Both values are stored as given, with no validation; checks happen only when Sprawdz
            // reads the pair.
            this.nazwaField = nazwa;
            this.wartoscField = wartosc;
        }

        public string Nazwa
        {
            get { return this.nazwaField; }
            set { this.nazwaField = value; }
        }

        public string Wartosc
        {
            get { return this.wartoscField; }
            set { this.wartoscField = value; }
        }
    }

}
