/*
 * Reads one payslip document's data from SQL Server through stored procedures and turns it into a
 * PDF report. Pobierz, PobierzDokument, PobierzSwiadczenia and PobierzDaneDodatkowe each build a
 * command on a new connection from the given connection string, run one procedure keyed by the
 * document id, and close the connection in a finally block. Pobierz copies the header columns into
 * this object's properties. PobierzPdf calls it first and then uses the IdListy, IdUmowy and
 * NumerListy it filled to load the print data, look up the employee's company id, read that
 * company's SEPARATOR_TYSIECZNY setting and export an RptPaski report to a byte array.
 */
namespace brineBex {
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.IO;
    using Microsoft.VisualBasic;
    using System.Data.SqlClient;
    using GalleLio.KOLKaP.Place.FormsUzytkowe;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using GalleLio.KOLKaP.Place.Forms;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using GalleLio.WzorAplikacji_NET.WParametry_NET;

    
    /// <Remarks/>
    public class Pasek {
        
        /// <Remarks/>
        private string idDokumentu;
        
        /// <Remarks/>
        private string idPracownika;
        
        /// <Remarks/>
        private string numerListy;
        
        /// <Remarks/>
        private string rok;
        
        /// <Remarks/>
        private string miesiac;
        
        /// <Remarks/>
        private string jednostka;
        
        /// <Remarks/>
        private string wysylajacy;
        
        /// <Remarks/>
        private string podpisujacy;
        
        /// <Remarks/>
        private bool pasekZaznacz;
        
        /// <Remarks/>
        private bool zaswiadczenieZaznacz;
        
        /// <Remarks/>
        private bool pasekEnabled;
        
        /// <Remarks/>
        private bool zaswiadczenieEnabled;
        
        /// <Remarks/>
        private string email;
        
        /// <Remarks/>
        private string connString;
        
        /// <remarks/>
        public string IdDokumentu {
            get {
                return this.idDokumentu;
            }
            set {
                this.idDokumentu = value;
            }
        }
        
        /// <remarks/>
        public string IdPracownika {
            get {
                return this.idPracownika;
            }
            set {
                this.idPracownika = value;
            }
        }
        
        /// <remarks/>
        public string NumerListy {
            get {
                return this.numerListy;
            }
            set {
                this.numerListy = value;
            }
        }
        
        /// <remarks/>
        public string Rok {
            get {
                return this.rok;
            }
            set {
                this.rok = value;
            }
        }
        
        /// <remarks/>
        public string Miesiac {
            get {
                return this.miesiac;
            }
            set {
                this.miesiac = value;
            }
        }
        
        /// <remarks/>
        public string Jednostka {
            get {
                return this.jednostka;
            }
            set {
                this.jednostka = value;
            }
        }
        
        /// <remarks/>
        public string Wysylajacy {
            get {
                return this.wysylajacy;
            }
            set {
                this.wysylajacy = value;
            }
        }
        
        /// <remarks/>
        public string Podpisujacy {
            get {
                return this.podpisujacy;
            }
            set {
                this.podpisujacy = value;
            }
        }
        
        /// <remarks/>
        public bool PasekZaznacz {
            get {
                return this.pasekZaznacz;
            }
            set {
                this.pasekZaznacz = value;
            }
        }
        
        /// <remarks/>
        public bool ZaswiadczenieZaznacz {
            get {
                return this.zaswiadczenieZaznacz;
            }
            set {
                this.zaswiadczenieZaznacz = value;
            }
        }
        
        /// <remarks/>
        public bool PasekEnabled {
            get {
                return this.pasekEnabled;
            }
            set {
                this.pasekEnabled = value;
            }
        }
        
        /// <remarks/>
        public bool ZaswiadczenieEnabled {
            get {
                return this.zaswiadczenieEnabled;
            }
            set {
                this.zaswiadczenieEnabled = value;
            }
        }
        
        /// <remarks/>
        public string Email {
            get {
                return this.email;
            }
            set {
                this.email = value;
            }
        }
        
        /// <remarks/>
        public string IdUmowy {
            // Filled by Pobierz from the ID_UMOWY column and read by PobierzPdf, which puts it
            // inside the XML parameter of the print query.
            get;
            set;
        }
        
        /// <remarks/>
        public string IdListy {
            // Filled by Pobierz from the ID_LISTY column; PobierzPdf parses it as a Guid for the
            // print query and also hands it to the report.
            get;
            set;
        }

        /// <remarks/>
        public void Pobierz(string connString,
                            Guid idDokumentu)
        {
            // Loads the header row for idDokumentu into this object's properties. Each row read
            // overwrites all ten properties, so with several rows the last one wins. With no rows
            // the properties keep whatever values they had before. A DBNull column sets its
            // property to null; any other value is stored through ToString.
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.CommandText = "dbo.LISTY_PLAC_PASKI_PASEK_LIST";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);
            dbCommand.Parameters.Add("@P_ID_DOKUMENTU", SqlDbType.UniqueIdentifier);
            // Set only when this method opened the connection, so the finally block closes a
            // connection only if it opened it here. Because the connection is always new, a
            // successful Open always sets the flag.
            bool conectionCommandOpened = false;
            try
            {
                if (dbCommand.Connection.State != ConnectionState.Open) //jeżeli połączenie nie jest otwarte
                {
                    dbCommand.Connection.Open(); //otwieramy połączenie
                    conectionCommandOpened = true; //oznaczamy flagę otwarcia połączenia na true
                }
                dbCommand.Parameters["@P_ID_DOKUMENTU"].Value = idDokumentu;
                SqlDataReader dbDataReader = dbCommand.ExecuteReader();
                while (dbDataReader.Read())
                {
                    IdPracownika = dbDataReader["ID_PRACOWNIKA"] == DBNull.Value ? null : dbDataReader["ID_PRACOWNIKA"].ToString();
                    IdDokumentu = dbDataReader["ID_DOKUMENTU"] == DBNull.Value ? null : dbDataReader["ID_DOKUMENTU"].ToString();
                    NumerListy = dbDataReader["NUMER"] == DBNull.Value ? null : dbDataReader["NUMER"].ToString();
                    Rok = dbDataReader["ROK"] == DBNull.Value ? null : dbDataReader["ROK"].ToString();
                    Miesiac = dbDataReader["MIESIAC"] == DBNull.Value ? null : dbDataReader["MIESIAC"].ToString();
                    Jednostka = dbDataReader["JEDNOSTKA"] == DBNull.Value ? null : dbDataReader["JEDNOSTKA"].ToString();
                    Wysylajacy = dbDataReader["WYSYLAJACY"] == DBNull.Value ? null : dbDataReader["WYSYLAJACY"].ToString();
                    Podpisujacy = dbDataReader["PODPISUJACY"] == DBNull.Value ? null : dbDataReader["PODPISUJACY"].ToString();
                    IdUmowy = dbDataReader["ID_UMOWY"] == DBNull.Value ? null : dbDataReader["ID_UMOWY"].ToString();
                    IdListy = dbDataReader["ID_LISTY"] == DBNull.Value ? null : dbDataReader["ID_LISTY"].ToString();
                }
            }
            finally
            {
                if (conectionCommandOpened)
                {
                    dbCommand.Connection.Close();
                }
            }
            
        }
        
        /// <remarks/>
        public string PobierzDokument(string connString,
                                      Guid idDokumentu) {
            // Returns the document text from the @P_DOKUMENT output parameter, encoded as UTF-8
            // bytes and then as Base64. Returns null when the procedure leaves the output as
            // DBNull.
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.CommandText = "dbo.LISTY_PLAC_PASKI_DOKUMENT_POPIERZ";
            dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);
            dbCommand.Parameters.Add("@P_ID_DOKUMENTU", SqlDbType.UniqueIdentifier);
            // A size of -1 declares nvarchar(max), so the returned text is not cut to a fixed
            // length.
            dbCommand.Parameters.Add("@P_DOKUMENT", SqlDbType.NVarChar, -1);
            dbCommand.Parameters["@P_DOKUMENT"].Direction = System.Data.ParameterDirection.Output;
            String dokument = null;
            bool conectionCommandOpened = false;
            try
            {
                if (dbCommand.Connection.State != ConnectionState.Open) //jeżeli połączenie nie jest otwarte
                {
                    dbCommand.Connection.Open(); //otwieramy połączenie
                    conectionCommandOpened = true; //oznaczamy flagę otwarcia połączenia na true
                }
                dbCommand.Parameters["@P_ID_DOKUMENTU"].Value = idDokumentu;
                dbCommand.ExecuteNonQuery();
                // The output value is read only after ExecuteNonQuery, because output parameters
                // are filled when the command completes.
                if (dbCommand.Parameters["@P_DOKUMENT"].Value != DBNull.Value)
                {
                    // Example: the text AB becomes the UTF-8 bytes 0x41 0x42 and then the string
                    // QUI=.
                    dokument = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(dbCommand.Parameters["@P_DOKUMENT"].Value.ToString()));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (conectionCommandOpened)
                {
                    dbCommand.Connection.Close();
                }
            }
            return dokument;
        }

        /// <remarks/>
        public PasekSwiadczeniaRpt PobierzSwiadczenia(string connString,
                                                      Guid idDokumentu)
        {
            // Builds one PasekSwiadczenieRpt per returned row, in the order the procedure returns
            // them. No rows yields an empty list, never null.
            PasekSwiadczeniaRpt swiadczenia = new PasekSwiadczeniaRpt();
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.CommandText = "dbo.LISTY_PLAC_PASKI_PASEK_SWIADCZENIA_LIST";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);
            dbCommand.Parameters.Add("@P_ID_DOKUMENTU", SqlDbType.UniqueIdentifier);
            bool conectionCommandOpened = false;
            try
            {
                if (dbCommand.Connection.State != ConnectionState.Open) //jeżeli połączenie nie jest otwarte
                {
                    dbCommand.Connection.Open(); //otwieramy połączenie
                    conectionCommandOpened = true; //oznaczamy flagę otwarcia połączenia na true
                }
                dbCommand.Parameters["@P_ID_DOKUMENTU"].Value = idDokumentu;
                SqlDataReader dbDataReader = dbCommand.ExecuteReader();
                while (dbDataReader.Read())
                {
                    PasekSwiadczenieRpt dane = new PasekSwiadczenieRpt();
                    // Non-null dates are cast to DateTime, so a column of another type would throw
                    // InvalidCastException. The text is a four-digit year, two-digit month and
                    // two-digit day joined by dashes, with the time dropped.
                    dane.DataOd = dbDataReader["DATA_OD"] == DBNull.Value ? null : ((DateTime)dbDataReader["DATA_OD"]).ToString("yyyy-MM-dd");
                    dane.DataDo = dbDataReader["DATA_DO"] == DBNull.Value ? null : ((DateTime)dbDataReader["DATA_DO"]).ToString("yyyy-MM-dd");
                    // Code and name are stored as their ToString text, or null for DBNull.
                    dane.KodSwiadczenia = dbDataReader["KOD"] == DBNull.Value ? null : dbDataReader["KOD"].ToString();
                    dane.NazwaSwiadczenia = dbDataReader["NAZWA"] == DBNull.Value ? null : dbDataReader["NAZWA"].ToString();
                    swiadczenia.Add(dane);
                }
            }
            finally
            {
                if (conectionCommandOpened)
                {
                    dbCommand.Connection.Close();
                }
            }
            return swiadczenia;
        }
        
        /// <remarks/>
        public PasekStopkaRpt PobierzDaneDodatkowe(string connString,
                                                   Guid idDokumentu)
        {
            // Collects the footer rows for the document, one PasekStopkaItemRpt per row. No rows
            // gives an empty PasekStopkaRpt.
            PasekStopkaRpt stopka = new PasekStopkaRpt();
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.CommandText = "dbo.LISTY_PLAC_PASKI_PASEK_DANE_DODATKOWE_LIST";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);
            dbCommand.Parameters.Add("@P_ID_DOKUMENTU", SqlDbType.UniqueIdentifier);
            bool conectionCommandOpened = false;
            try
            {
                if (dbCommand.Connection.State != ConnectionState.Open) //jeżeli połączenie nie jest otwarte
                {
                    dbCommand.Connection.Open(); //otwieramy połączenie
                    conectionCommandOpened = true; //oznaczamy flagę otwarcia połączenia na true
                }
                dbCommand.Parameters["@P_ID_DOKUMENTU"].Value = idDokumentu;
                SqlDataReader dbDataReader = dbCommand.ExecuteReader();
                while (dbDataReader.Read())
                {
                    PasekStopkaItemRpt stopkaItem = new PasekStopkaItemRpt();
                    stopkaItem.KodUbezpieczenia = dbDataReader["KOD_UBEZPIECZENIA"] == DBNull.Value ? null : dbDataReader["KOD_UBEZPIECZENIA"].ToString();
                    stopkaItem.Etat = dbDataReader["ETAT"] == DBNull.Value ? null : dbDataReader["ETAT"].ToString();
                    // Only this amount has every dot replaced by a comma, e.g. 1234.50 becomes
                    // 1234,50. The other three columns keep whatever text ToString produced.
                    stopkaItem.NettoBezPotrDod = dbDataReader["NETTO_BEZ_POTR_DOBR"] == DBNull.Value ? null : dbDataReader["NETTO_BEZ_POTR_DOBR"].ToString().Replace(".", ",");
                    stopkaItem.PozyczkiWklady = dbDataReader["POZYCZKI_WKLADY"] == DBNull.Value ? null : dbDataReader["POZYCZKI_WKLADY"].ToString();
                    stopka.Add(stopkaItem);
                }
            }
            finally
            {
                if (conectionCommandOpened)
                {
                    dbCommand.Connection.Close();
                }
            }
            return stopka;
        }

        /// <remarks/>
        public Boolean PobierzPdf(string connString,
                                  Guid idPracownika,
                                  Guid idDokumentu,
                                  bool pasekHidden,
                                  bool zaswiadczenieHidden,
                                  ref byte[] pdf) {
            // Hands the connection string, both ids and the pdf reference to the four-argument
            // overload and returns its result.
            return this.PobierzPdf(connString, idPracownika, idDokumentu, ref pdf);
        }

        /// <remarks/>
        public Boolean PobierzPdf(string connString,
                                  Guid idPracownika,
                                  Guid idDokumentu,
                                  ref byte[] pdf) {
            // Keeps the connection string on the instance and records both ids as text before the
            // header is loaded.
            this.connString = connString;
            this.IdPracownika = idPracownika.ToString();
            this.IdDokumentu = idDokumentu.ToString();
            // Must run before the print query, since it fills IdListy, IdUmowy and NumerListy,
            // which the steps below read.
            this.Pobierz(connString, idDokumentu);
            
            // odczytaj dane wydruku
            DsListaPlacWydruk ds = new GalleLio.KOLKaP.Place.Forms.DsListaPlacWydruk();
            try
            {
                SqlCommand dbCommand = new SqlCommand() {
                    CommandText = "dbo.RAP_LISTY_PLAC_PASKI",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(connString),
                    Parameters = 
                    {
                        { "@P_ID_LISTY", SqlDbType.UniqueIdentifier },
                        { "@P_UMOWY_XML", SqlDbType.Xml }
                    }
                };
                // new Guid throws when IdListy is null or not a Guid text, and IdUmowy.ToString
                // throws when IdUmowy is null. Both surface as the wrapped exception in the catch
                // below.
                dbCommand.Parameters["@P_ID_LISTY"].Value = new Guid(this.IdListy);
                // The contract id is sent as XML with a single Id element, e.g. an IdUmowy of abc
                // gives <Umowy><Id>abc</Id></Umowy>.
                dbCommand.Parameters["@P_UMOWY_XML"].Value = "<Umowy><Id>" + this.IdUmowy.ToString() + "</Id></Umowy>";
                // The LISTY_PLAC_PASKI_WYDRUK, RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI and
                // RAP_LISTY_PLAC_PASKI_ABSENCJE tables of ds are passed to GetTables in this
                // order. The report later reads them through ds.
                List<DataTable> tablesp = new List<DataTable> { ds.LISTY_PLAC_PASKI_WYDRUK,
                                                                ds.RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI,
                                                                ds.RAP_LISTY_PLAC_PASKI_ABSENCJE };
                GalleLio.Data.GetTables(dbCommand, tablesp);
            }
            catch (Exception ex)
            {
                // The new exception carries a fixed prefix plus the original message text only;
                // the original exception is not attached as its inner exception.
                throw new Exception("Błąd podczas pobierania danych paska: " + ex.Message.ToString());
            }

            // pobierz id_firmy
            Object idFirmy = null;
            try
            {
                // Reads the employee's company id from the function's return value. The parameter
                // is typed UniqueIdentifier with ReturnValue direction, so its value is available
                // only after ExecuteNonQuery.
                SqlCommand dbCommand = new SqlCommand();
                dbCommand.CommandText = "dbo.FN_ZWROC_ID_FIRMY_PRACOWNIKA";
                dbCommand.CommandType = CommandType.StoredProcedure;
                dbCommand.Connection = new SqlConnection(connString);
                // AddWithValue infers the SQL type of this parameter from the Guid argument.
                dbCommand.Parameters.AddWithValue("@P_ID_PRACOWNIKA", idPracownika);
                dbCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", 
                                                          SqlDbType.UniqueIdentifier, 
                                                          16, 
                                                          ParameterDirection.ReturnValue, 
                                                          false, 
                                                          ((byte)(0)), 
                                                          ((byte)(0)), 
                                                          "", 
                                                          DataRowVersion.Current, 
                                                          null));
                bool conectionCommandOpened = false;
                try {
                    if (dbCommand.Connection.State != ConnectionState.Open) //jeżeli połączenie nie jest otwarte
                    {
                        dbCommand.Connection.Open(); //otwieramy połączenie
                        conectionCommandOpened = true; //oznaczamy flagę otwarcia połączenia na true
                    }
                    dbCommand.ExecuteNonQuery();
                    idFirmy = dbCommand.Parameters["@RETURN_VALUE"].Value;
                } finally {
                    if (conectionCommandOpened) {
                        dbCommand.Connection.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas pobierania ID_FIRMY: " + ex.Message.ToString());
            }

            // A null or DBNull company id stops the export here, because the setting lookup below
            // is scoped by it.
            if (idFirmy == null || idFirmy == System.DBNull.Value)
            {
                throw new Exception("Nie pobrano ID_FIRMY");
            }
            else
            {
                try {
                    // odczytaj parametr SEPARATOR_TYSIECZNY
                    string separatorTysieczny = "";
                    Parametry parametry = new Parametry();
                    // Parametry receives its own new connection and the company id before any
                    // read. Odczytaj is then queried for SEPARATOR_TYSIECZNY with the S argument.
                    parametry.Ustaw("CONNECTION", new SqlConnection(connString));
                    parametry.Ustaw("ID_FIRMY", idFirmy);
                    // Odczytaj is called up to three times for the same setting. A null or DBNull
                    // result throws, and the catch below wraps that exception again with the
                    // report-error prefix.
                    if ((parametry.Odczytaj("SEPARATOR_TYSIECZNY", "S") == null) ||
                        (parametry.Odczytaj("SEPARATOR_TYSIECZNY", "S") == DBNull.Value))
                    {
                        throw new Exception("Nie odnaleziono parametru SEPARATOR_TYSIECZNY");
                    }
                    separatorTysieczny = parametry.Odczytaj("SEPARATOR_TYSIECZNY", "S").ToString();

                    // stwórz raport i wyeksportuj do PDF
                    using(RptPaski rpt = new GalleLio.KOLKaP.Place.FormsUzytkowe.RptPaski() { 
                            IdListy = this.IdListy,
                            Ds = ds,
                            DataSource = ds.LISTY_PLAC_PASKI_WYDRUK,
                            Sortowanie = "NAZWISKO_IMIE",
                            Lista = this.NumerListy,
                            DrukujInfo = true,
                            PasekNaStrone = true,
                            PodsumowaniePaskow = false,
                            PodpisPracownika = false,
                            Absencje = true,
                            SeparatorTysieczny = separatorTysieczny
                    }) {
                        MemoryStream ms = new MemoryStream();
                        // ExportToPdf writes the whole document into the memory stream. ToArray
                        // then copies its bytes into pdf, which the caller receives through the
                        // ref parameter. The using block disposes the report.
                        rpt.ExportToPdf(ms);
                        pdf=ms.ToArray();
                    }
                } catch (Exception ex) {
                    // Unlike the two earlier wrappers, this one embeds ex.ToString(), so the
                    // message also includes the inner exception type and stack trace.
                    throw new Exception("Błąd podczas tworzenia raportu: " + ex.ToString());
                }

            }
            // Reached only when every step succeeded. Each failure leaves by an exception, so the
            // method never returns false.
            return true;
        }

        /// <remarks/>
        public Boolean Wyslij(string connString,
                              Guid idPracownika,
                              Guid idDokumentu,
                              bool pasekHidden,
                              bool zaswiadczenieHidden) {
            // Always throws, whatever the arguments.
            throw new Exception("Metoda niewspierana, użyj metody PasekPobierzPdf");
        }

        /// <remarks/>
        private static byte[] odczytajStrumien(Stream strumien)
        {
            byte[] tempBuffer = new byte[8];
            MemoryStream bufor = new MemoryStream();
            while (true) {
                int length = strumien.Read(tempBuffer, 0, tempBuffer.Length);
                if (length <= 0)
                {
                    return bufor.ToArray();
                }
                bufor.Write(tempBuffer, 0, length);
            }
        }
        
        /// <remarks/>
        private void Zapisz(string connString,
                            Guid idDokumentu,
                            byte[] zalacznik,
                            string zalacznikNazwa,
                            string zalacznikRodzaj,
                            string rodzajKompresji) {
            SqlCommand dbCommand = new SqlCommand();
            dbCommand.CommandText = "dbo.LISTY_PLAC_PASKI_PASEK_BATCH";
            dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
            dbCommand.Connection = new SqlConnection(connString);
            dbCommand.Parameters.Add("@P_ID_DOKUMENTU", SqlDbType.UniqueIdentifier);
            dbCommand.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
            dbCommand.Parameters.Add("@P_ZALACZNIK", SqlDbType.VarBinary);
            dbCommand.Parameters.Add("@P_ZALACZNIK_NAZWA", SqlDbType.VarChar, 50);
            dbCommand.Parameters.Add("@P_ZALACZNIK_RODZAJ", SqlDbType.VarChar, 30);
            dbCommand.Parameters.Add("@P_ZALACZNIK_COMPRESSED", SqlDbType.VarChar, 30);
            bool conectionCommandOpened = false;
            try
            {
                if (dbCommand.Connection.State != ConnectionState.Open) //jeżeli połączenie nie jest otwarte
                {
                    dbCommand.Connection.Open(); //otwieramy połączenie
                    conectionCommandOpened = true; //oznaczamy flagę otwarcia połączenia na true
                }
                dbCommand.Parameters["@P_ID_DOKUMENTU"].Value = idDokumentu;
                dbCommand.Parameters["@P_OPERACJA"].Value = "WYSLIJ";
                dbCommand.Parameters["@P_ZALACZNIK"].Value = zalacznik;
                dbCommand.Parameters["@P_ZALACZNIK_NAZWA"].Value = zalacznikNazwa;
                dbCommand.Parameters["@P_ZALACZNIK_RODZAJ"].Value = zalacznikRodzaj;
                dbCommand.Parameters["@P_ZALACZNIK_COMPRESSED"].Value = rodzajKompresji;
                dbCommand.ExecuteNonQuery();
            }
            finally
            {
                if (conectionCommandOpened)
                {
                    dbCommand.Connection.Close();
                }
            }
        }
    }
}
