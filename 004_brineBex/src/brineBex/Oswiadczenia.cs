/*
 * Loads an employee's statement records from the OSWIADCZENIA_PRACOWNICY_LIST procedure into a
 * list of OswiadczeniePracownika objects. Pobierz reads each result row through a SqlDataReader,
 * turns DBNull ids and texts into null strings, and appends one object per row to the list itself.
 * A second constructor of the item class rebuilds an item from the key values of a web grid row.
 * The list class carries an XmlRoot name so that XmlSerializer writes it under a fixed root
 * element.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// With XmlSerializer the list is written under the OswiadczeniaPracownika root element.
    /// </summary>
    [XmlRoot("OswiadczeniaPracownika")]
    public class OswiadczeniaPracownika : List<OswiadczeniePracownika>
    {
        public OswiadczeniaPracownika(){}

        /// <summary>
        /// Appends rows to whatever the list already holds, so calling it twice without Clear gives
        /// each row twice. status is sent as given.
        /// </summary>
        public void Pobierz(string connString, System.Guid idPracownika, System.Guid idFirmy, string status, System.Guid? idOswiadczeniaPracownika,string rodzajOswiadczenia)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "dbo.OSWIADCZENIA_PRACOWNICY_LIST";
            command.CommandType = System.Data.CommandType.StoredProcedure; 
            command.Connection = new SqlConnection(connString);

            command.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_STATUS", System.Data.SqlDbType.VarChar, 6);
            command.Parameters.Add("@P_BEZ_ANULOWANYCH", System.Data.SqlDbType.Char, 1);
            command.Parameters.Add("@P_ID_OSWIADCZENIA_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_RODZAJ", System.Data.SqlDbType.VarChar, 1);

            bool koniecPolaczeniaZBazaDanych = false; //czy w tej metodzie otwieram polaczenie do bazy czy przyszlo otwarte

            try
            {
                
                if (command.Connection.State != System.Data.ConnectionState.Open)
                {
                    command.Connection.Open();
                    koniecPolaczeniaZBazaDanych = true;
                }



                command.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                command.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                command.Parameters["@P_STATUS"].Value = status;
                // This flag is fixed to T on every call, and no argument can change it.
                command.Parameters["@P_BEZ_ANULOWANYCH"].Value = "T";
                // A null id is sent as database NULL, like the kind below.
                command.Parameters["@P_ID_OSWIADCZENIA_PRACOWNIKA"].Value = (object)idOswiadczeniaPracownika ?? System.DBNull.Value;
                command.Parameters["@P_RODZAJ"].Value = rodzajOswiadczenia ?? (object)System.DBNull.Value;

                // Each row read becomes one new item. The reader is read to the end before the
                // finally block closes a connection opened here.
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    OswiadczeniePracownika oswiadczeniePracownika = new OswiadczeniePracownika();

                    oswiadczeniePracownika.IdOswiadczenia = reader["ID_OSWIADCZENIA"] == System.DBNull.Value ? null : reader["ID_OSWIADCZENIA"].ToString();
                    oswiadczeniePracownika.IdOswiadczeniaPracownika = reader["ID_OSWIADCZENIA_PRACOWNIKA"] == System.DBNull.Value ? null : reader["ID_OSWIADCZENIA_PRACOWNIKA"].ToString();
                    oswiadczeniePracownika.IdPracownika = reader["ID_PRACOWNIKA"] == System.DBNull.Value ? null : reader["ID_PRACOWNIKA"].ToString();
                    // This column has no DBNull check, so a NULL DATA_AKTYWNOSCI_OD makes the cast
                    // throw. The exception escapes after the finally block runs.
                    oswiadczeniePracownika.DataAktywnosciOd = (System.DateTime)reader["DATA_AKTYWNOSCI_OD"];
                    // Unlike the start date, the end date maps NULL to a null DateTime?.
                    oswiadczeniePracownika.DataAktywnosciDo = reader["DATA_AKTYWNOSCI_DO"] == System.DBNull.Value ? (System.DateTime?)null : (System.DateTime?)reader["DATA_AKTYWNOSCI_DO"];
                    oswiadczeniePracownika.Status = reader["STATUS"] == System.DBNull.Value ? null : reader["STATUS"].ToString();
                    oswiadczeniePracownika.StatusNazwa = reader["STATUS_NAZWA"] == System.DBNull.Value ? null : reader["STATUS_NAZWA"].ToString();
                    oswiadczeniePracownika.NazwaOswiadczenia = reader["NAZWA_OSWIADCZENIA"] == System.DBNull.Value ? null : reader["NAZWA_OSWIADCZENIA"].ToString();
                    oswiadczeniePracownika.Edycja = reader["EDYCJA"] == System.DBNull.Value ? null : reader["EDYCJA"].ToString();
                    

                    this.Add(oswiadczeniePracownika);
                }

            }
            finally
            {
                if (koniecPolaczeniaZBazaDanych) command.Connection.Close();
            }

        }

    }

    /// <summary>
    /// One statement record with string ids and texts. Pobierz fills every field except Zapis,
    /// Anulowanie and Wydruk, which stay null unless set through their properties.
    /// </summary>
    public class OswiadczeniePracownika
    {
        public OswiadczeniePracownika() { }

        /// <summary>
        /// Rebuilds an item from a grid row's DataKey, whose key names must match the ones read
        /// here. Null keys give null strings, but DataAktywnosciOd must hold a DateTime or the
        /// unboxing cast throws. IdPracownika is not restored from the key.
        /// </summary>
        public OswiadczeniePracownika(System.Web.UI.WebControls.DataKey dataKey)
        {
            //id
            idOswiadczenia = dataKey["IdOswiadczenia"] == null ? null : dataKey["IdOswiadczenia"].ToString();
            idOswiadczeniaPracownika = dataKey["IdOswiadczeniaPracownika"] == null ? null : dataKey["IdOswiadczeniaPracownika"].ToString();
            //nazwa
            nazwaOswiadczenia = dataKey["NazwaOswiadczenia"] == null ? null : dataKey["NazwaOswiadczenia"].ToString();
            //od
            dataAktywnosciOd = (System.DateTime)dataKey["DataAktywnosciOd"];
            //do
            dataAktywnosciDo = dataKey["DataAktywnosciDo"] == null ? (System.DateTime?)null : (System.DateTime?)dataKey["DataAktywnosciDo"];
            //status
            status = dataKey["Status"] == null ? null : dataKey["Status"].ToString();
            statusNazwa = dataKey["StatusNazwa"] == null ? null : dataKey["StatusNazwa"].ToString();
            //edycja
            edycja = dataKey["Edycja"] == null ? null : dataKey["Edycja"].ToString();
        }


        //id
        private string idOswiadczenia;
        private string idOswiadczeniaPracownika;
        //pracownik
        private string idPracownika;
        //nazwa
        private string nazwaOswiadczenia;
        //od
        private System.DateTime dataAktywnosciOd;
        //do
        private System.DateTime? dataAktywnosciDo;
        //status
        private string status;
        /// <summary>
        /// Display text for the status, read from STATUS_NAZWA alongside the STATUS code.
        /// </summary>
        private string statusNazwa;
        //edycja
        private string edycja;
        //zapis
        private string zapis;
        //anulowanie
        private string anulowanie;
        //wydruk
        private string wydruk;

        //id
        public string IdOswiadczenia
        {
            get { return idOswiadczenia; }
            set { idOswiadczenia = value; }
        }

        public string IdOswiadczeniaPracownika
        {
            get { return idOswiadczeniaPracownika; }
            set { idOswiadczeniaPracownika = value; }
        }

        //pracownik
        public string IdPracownika
        {
            get { return idPracownika; }
            set { idPracownika = value; }
        }

        //nazwa
        public string NazwaOswiadczenia
        {
            get { return nazwaOswiadczenia; }
            set { nazwaOswiadczenia = value; }
        }
        //od
        public System.DateTime DataAktywnosciOd
        {
            // This value is non-nullable, so an item made with the parameterless constructor holds
            // DateTime.MinValue until it is set.
            get { return dataAktywnosciOd; }
            set { dataAktywnosciOd = value; }
        }
        //do
        public System.DateTime? DataAktywnosciDo
        {
            get { return dataAktywnosciDo; }
            set { dataAktywnosciDo = value; }
        }
        //status
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        public string StatusNazwa
        {
            get { return statusNazwa; }
            set { statusNazwa = value; }
        }   
        //edycja
        public string Edycja
        {
            get { return edycja; }
            set { edycja = value; }
        }
        //zapis
        public string Zapis
        {
            // Zapis, Anulowanie and Wydruk have no database column or DataKey entry in either
            // loader above. Within this class they are set only through these setters.
            get { return zapis; }
            set { zapis = value; }
        }
        //anulowanie
        public string Anulowanie
        {
            get { return anulowanie; }
            set { anulowanie = value; }
        }
        //wydruk
        public string Wydruk
        {
            get { return wydruk; }
            set { wydruk = value; }
        }




    }
}
