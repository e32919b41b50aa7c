/*
 * Defines a plain address record, a named address list, and an employee list that fills itself
 * from a SQL Server stored procedure. Pobierz sends an optional XML argument and a company GUID to
 * the procedure and reads two result sets. From the first it builds one Pracownik per row, with up
 * to three addresses. From the second it attaches superiors to employees already in the list,
 * matching on an upper-cased ID. Each call appends to whatever the list already holds, and the
 * connection it creates is closed in a finally block once it has been opened.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Cyrolor
{
    /// <summary>
    /// Address record with settable string properties only. Pobierz fills Rodzaj with one of three
    /// fixed labels: "Zamieszkania", "Do korespondencji" or "Drukowany na fakturze". The other
    /// properties come from the matching reader columns.
    /// </summary>
    [Serializable]
    public class Adres
    {
        /// <summary>
        /// Every backing field starts as null. Pobierz leaves a field null when its column holds
        /// DBNull, so null means the value was absent in the database.
        /// </summary>
        private string rodzaj;
        private string kraj;
        private string wojewodztwo;
        private string powiat;
        private string gmina;
        private string ulica;
        private string nrDomu;
        private string nrLokalu;
        private string miejscowosc;
        private string kodPocztowy;
        private string poczta;

        public Adres()
        {

        }
        public string Rodzaj
        {
            get
            {
                return rodzaj;
            }
            set
            {
                rodzaj = value;
            }
        }
        public string Kraj
        {
            get
            {
                return kraj;
            }
            set
            {
                kraj = value;
            }
        }

        public string Wojewodztwo
        {
            get
            {
                return wojewodztwo;
            }
            set
            {
                wojewodztwo = value;
            }
        }

        public string Powiat
        {
            get
            {
                return powiat;
            }
            set
            {
                powiat = value;
            }
        }

        public string Gmina
        {
            get
            {
                return gmina;
            }
            set
            {
                gmina = value;
            }
        }

        public string Ulica
        {
            get
            {
                return ulica;
            }
            set
            {
                ulica = value;
            }
        }

        /// <summary>
        /// The underscored property names differ from the camel-case fields. If an Adres is handled
        /// by XmlSerializer, the property names, underscores included, become the element names.
        /// </summary>
        public string Nr_domu
        {
            get
            {
                return nrDomu;
            }
            set
            {
                nrDomu = value;
            }
        }

        public string Nr_lokalu
        {
            get
            {
                return nrLokalu;
            }
            set
            {
                nrLokalu = value;
            }
        }

        public string Miejscowosc
        {
            get
            {
                return miejscowosc;
            }
            set
            {
                miejscowosc = value;
            }
        }

        public string Kod_pocztowy
        {
            get
            {
                return kodPocztowy;
            }
            set
            {
                kodPocztowy = value;
            }
        }
        public string Poczta
        {
            get
            {
                return poczta;
            }
            set
            {
                poczta = value;
            }
        }
    }

    /// <summary>
    /// Serializable named list of Adres. Pobierz does not use it and assigns a plain
    /// List&lt;Adres&gt; to each employee's Adresy.
    /// </summary>
    [Serializable]

    public class Adresy : List<Adres>
    {
        public Adresy()
        {
        }
    }

    /// <summary>
    /// Employee list whose XmlRoot makes a serialized instance use &lt;Pracownicy&gt; as its root
    /// element instead of the default name derived from the generic base type.
    /// </summary>
    [Serializable]
    [XmlRoot("Pracownicy")]
    public class Pracownicy : List<Pracownik>
    {
        public Pracownicy()
        {
        }
        /// <summary>
        /// Runs dbo.USLUGA_UMOWY_PRACOWNICY_CYROLOR_LIST and appends the results to this list,
        /// keeping items that are already present. idFirmy must be a GUID string; daneXml may be
        /// null or blank. Exceptions from parsing, opening the connection or reading propagate to
        /// the caller, and the finally block still closes the connection.
        /// </summary>
        public void Pobierz(string connString, string idFirmy, string daneXml)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "dbo.USLUGA_UMOWY_PRACOWNICY_CYROLOR_LIST";
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = new SqlConnection(connString);
            // The XML argument goes out as a Text parameter, so the whole string is passed in one
            // piece.
            command.Parameters.Add("@P_KONTRAHENCI_XML", SqlDbType.Text);

            // Null or whitespace-only XML is sent as SQL NULL rather than as an empty string; for
            // example "  " trims to "" and becomes DBNull.
            if (daneXml == null || daneXml.Trim() == "")
            {
                command.Parameters["@P_KONTRAHENCI_XML"].Value = DBNull.Value;
            }
            else
            {
                command.Parameters["@P_KONTRAHENCI_XML"].Value = daneXml;
            }
            // new Guid throws FormatException for a malformed id and ArgumentNullException for
            // null. Both happen before the try, so no connection has been opened yet.
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy)); 

            // mustClose records whether this method opened the connection, so the finally block
            // closes only what was opened here.
            bool mustClose = false;

            try
            {
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                    mustClose = true;
                }

                // The first result set holds one row per employee, with the personal columns and
                // three groups of address columns.
                SqlDataReader czyta = command.ExecuteReader();
                
                while (czyta.Read())
                {
                    // A fresh Adresy list per employee keeps address lists from being shared
                    // between employees.
                    Pracownik prac = new Pracownik();
                    prac.Adresy = new List<Adres>();
                    
                    // Each scalar column follows the same rule: DBNull becomes null, anything else
                    // becomes its ToString() form. If the procedure returns a date column as a
                    // date type, that text uses the current culture's format.
                    prac.IdKthAlt = czyta["ID_KTH_ALT"] == DBNull.Value ? null : czyta["ID_KTH_ALT"].ToString();
                    prac.Synorix = czyta["SYNORIX"] == DBNull.Value ? null : czyta["SYNORIX"].ToString();
                    prac.DataUrodzenia = czyta["DATA_URODZENIA"] == DBNull.Value ? null : czyta["DATA_URODZENIA"].ToString();
                    prac.DataRozpoczecia = czyta["DATA_ROZPOCZECIA"] == DBNull.Value ? null : czyta["DATA_ROZPOCZECIA"].ToString();
                    prac.DataZakonczenia = czyta["DATA_ZAKONCZENIA"] == DBNull.Value ? null : czyta["DATA_ZAKONCZENIA"].ToString();
                    prac.Email = czyta["EMAIL"] == DBNull.Value ? null : czyta["EMAIL"].ToString();
                    prac.IdKthAltFirmy = czyta["ID_KTH_ALT_FIRMY"] == DBNull.Value ? null : czyta["ID_KTH_ALT_FIRMY"].ToString();
                    prac.Imie = czyta["IMIE"] == DBNull.Value ? null : czyta["IMIE"].ToString();
                    prac.KontoKosztowe = czyta["KONTO_KOSZTOWE"] == DBNull.Value ? null : czyta["KONTO_KOSZTOWE"].ToString();
                    prac.Login = czyta["LOGIN"] == DBNull.Value ? null : czyta["LOGIN"].ToString();
                    prac.Mpk = czyta["MPK"] == DBNull.Value ? null : czyta["MPK"].ToString();
                    prac.Mpz = czyta["MPZ"] == DBNull.Value ? null : czyta["MPZ"].ToString();
                    prac.NazwaUmowy = czyta["NAZWA_UMOWY"] == DBNull.Value ? null : czyta["NAZWA_UMOWY"].ToString();
                    prac.Nazwisko = czyta["NAZWISKO"] == DBNull.Value ? null : czyta["NAZWISKO"].ToString();
                    prac.Nip = czyta["NIP"] == DBNull.Value ? null : czyta["NIP"].ToString();
                    prac.NumerDt = czyta["NUMER_DT"] == DBNull.Value ? null : czyta["NUMER_DT"].ToString();
                    prac.Pesel = czyta["PESEL"] == DBNull.Value ? null : czyta["PESEL"].ToString();
                    prac.Pion = czyta["PION"] == DBNull.Value ? null : czyta["PION"].ToString();
                    prac.Plec = czyta["PLEC"] == DBNull.Value ? null : czyta["PLEC"].ToString();
                    prac.Stanowisko = czyta["STANOWISKO"] == DBNull.Value ? null : czyta["STANOWISKO"].ToString();

                    // An address is created only when its locality column is non-empty.
                    // DBNull.Value.ToString() is "", so both NULL and an empty locality skip the
                    // whole address. Addresses are added in the order residence, correspondence,
                    // invoice; a row with only the correspondence locality set yields one entry
                    // with Rodzaj "Do korespondencji".
                    if (!string.IsNullOrEmpty(czyta["ADR_ZAMIESZKANIA_MIEJSCOWOSC"].ToString()))
                    {
                        Adres adr1 = new Adres();
                        adr1.Rodzaj = "Zamieszkania";
                        adr1.Kraj = czyta["ADR_ZAMIESZKANIA_KRAJ"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_KRAJ"].ToString();
                        adr1.Wojewodztwo = czyta["ADR_ZAMIESZKANIA_WOJEWODZTWO"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_WOJEWODZTWO"].ToString();
                        adr1.Powiat = czyta["ADR_ZAMIESZKANIA_POWIAT"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_POWIAT"].ToString();
                        adr1.Gmina = czyta["ADR_ZAMIESZKANIA_GMINA"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_GMINA"].ToString();
                        adr1.Ulica = czyta["ADR_ZAMIESZKANIA_ULICA"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_ULICA"].ToString();
                        adr1.Nr_domu = czyta["ADR_ZAMIESZKANIA_NR_DOMU"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_NR_DOMU"].ToString();
                        adr1.Nr_lokalu = czyta["ADR_ZAMIESZKANIA_NR_LOKALU"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_NR_LOKALU"].ToString();
                        adr1.Miejscowosc = czyta["ADR_ZAMIESZKANIA_MIEJSCOWOSC"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_MIEJSCOWOSC"].ToString();
                        adr1.Kod_pocztowy = czyta["ADR_ZAMIESZKANIA_KOD_POCZTOWY"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_KOD_POCZTOWY"].ToString();
                        adr1.Poczta = czyta["ADR_ZAMIESZKANIA_POCZTA"] == DBNull.Value ? null : czyta["ADR_ZAMIESZKANIA_POCZTA"].ToString();
                        prac.Adresy.Add(adr1);
                    }
                    // Same rule for the correspondence address, keyed on ADR_KORESP_MIEJSCOWOSC.
                    if (!string.IsNullOrEmpty(czyta["ADR_KORESP_MIEJSCOWOSC"].ToString()))
                    {
                        Adres adr2 = new Adres();
                        adr2.Rodzaj = "Do korespondencji";
                        adr2.Kraj = czyta["ADR_KORESP_KRAJ"] == DBNull.Value ? null : czyta["ADR_KORESP_KRAJ"].ToString();
                        adr2.Wojewodztwo = czyta["ADR_KORESP_WOJEWODZTWO"] == DBNull.Value ? null : czyta["ADR_KORESP_WOJEWODZTWO"].ToString();
                        adr2.Powiat = czyta["ADR_KORESP_POWIAT"] == DBNull.Value ? null : czyta["ADR_KORESP_POWIAT"].ToString();
                        adr2.Gmina = czyta["ADR_KORESP_GMINA"] == DBNull.Value ? null : czyta["ADR_KORESP_GMINA"].ToString();
                        adr2.Ulica = czyta["ADR_KORESP_ULICA"] == DBNull.Value ? null : czyta["ADR_KORESP_ULICA"].ToString();
                        adr2.Nr_domu = czyta["ADR_KORESP_NR_DOMU"] == DBNull.Value ? null : czyta["ADR_KORESP_NR_DOMU"].ToString();
                        adr2.Nr_lokalu = czyta["ADR_KORESP_NR_LOKALU"] == DBNull.Value ? null : czyta["ADR_KORESP_NR_LOKALU"].ToString();
                        adr2.Miejscowosc = czyta["ADR_KORESP_MIEJSCOWOSC"] == DBNull.Value ? null : czyta["ADR_KORESP_MIEJSCOWOSC"].ToString();
                        adr2.Kod_pocztowy = czyta["ADR_KORESP_KOD_POCZTOWY"] == DBNull.Value ? null : czyta["ADR_KORESP_KOD_POCZTOWY"].ToString();
                        adr2.Poczta = czyta["ADR_KORESP_POCZTA"] == DBNull.Value ? null : czyta["ADR_KORESP_POCZTA"].ToString();
                        prac.Adresy.Add(adr2);
                    }
                    // Same rule for the invoice-printed address, keyed on ADR_FAKTURA_MIEJSCOWOSC.
                    if (!string.IsNullOrEmpty(czyta["ADR_FAKTURA_MIEJSCOWOSC"].ToString()))
                    {
                        Adres adr3 = new Adres();
                        adr3.Rodzaj = "Drukowany na fakturze";
                        adr3.Kraj = czyta["ADR_FAKTURA_KRAJ"] == DBNull.Value ? null : czyta["ADR_FAKTURA_KRAJ"].ToString();
                        adr3.Wojewodztwo = czyta["ADR_FAKTURA_WOJEWODZTWO"] == DBNull.Value ? null : czyta["ADR_FAKTURA_WOJEWODZTWO"].ToString();
                        adr3.Powiat = czyta["ADR_FAKTURA_POWIAT"] == DBNull.Value ? null : czyta["ADR_FAKTURA_POWIAT"].ToString();
                        adr3.Gmina = czyta["ADR_FAKTURA_GMINA"] == DBNull.Value ? null : czyta["ADR_FAKTURA_GMINA"].ToString();
                        adr3.Ulica = czyta["ADR_FAKTURA_ULICA"] == DBNull.Value ? null : czyta["ADR_FAKTURA_ULICA"].ToString();
                        adr3.Nr_domu = czyta["ADR_FAKTURA_NR_DOMU"] == DBNull.Value ? null : czyta["ADR_FAKTURA_NR_DOMU"].ToString();
                        adr3.Nr_lokalu = czyta["ADR_FAKTURA_NR_LOKALU"] == DBNull.Value ? null : czyta["ADR_FAKTURA_NR_LOKALU"].ToString();
                        adr3.Miejscowosc = czyta["ADR_FAKTURA_MIEJSCOWOSC"] == DBNull.Value ? null : czyta["ADR_FAKTURA_MIEJSCOWOSC"].ToString();
                        adr3.Kod_pocztowy = czyta["ADR_FAKTURA_KOD_POCZTOWY"] == DBNull.Value ? null : czyta["ADR_FAKTURA_KOD_POCZTOWY"].ToString();
                        adr3.Poczta = czyta["ADR_FAKTURA_POCZTA"] == DBNull.Value ? null : czyta["ADR_FAKTURA_POCZTA"].ToString();
                        prac.Adresy.Add(adr3);
                    }
                    // Appends to this list; earlier contents remain.
                    this.Add(prac); 
                }

                // Moves to the second result set, which pairs an employee ID with a superior. Its
                // rows are read only if the set has any.
                czyta.NextResult();
                if (czyta.HasRows)
                {
                    while (czyta.Read())
                    {
                        
                        // FindAll scans the whole list for each superior row, so every employee
                        // whose IdKthAlt matches, duplicates included, gets the superior.
                        // Upper-casing both sides makes "ab12" match "AB12". The comparison
                        // requires every employee in the list to have a non-null IdKthAlt.
                        foreach (Pracownik x in this.FindAll(
                            delegate(Pracownik a)
                            {
                                return a.IdKthAlt.ToUpper() == czyta["ID_KTH_ALT_PRACOWNIKA"].ToString().ToUpper();
                            }))
                        {
                            // The superiors collection is created on the first superior an
                            // employee receives if it is still null.
                            if (x.Przelozeni == null)
                            {
                                x.Przelozeni = new Przelozeni();
                            }
                            // The superior is stored as text, so a NULL PRZELOZONY becomes ""
                            // through DBNull.Value.ToString().
                            x.Przelozeni.Add(czyta["PRZELOZONY"].ToString());
                        }
                    }
                }

            }
            finally
            {
                // Closes only a connection this call opened.
                if (mustClose)
                {
                    command.Connection.Close();
                }
            }

        }
    }
}
