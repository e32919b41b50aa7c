/*
 * Reads employee absence rows for one firm and date range from the
 * dbo.ABSENCJE_PRACOWNICY_RWW_LIST stored procedure and appends them to the AbsencjePracownikow
 * list, one AbsencjaPracownika per row. Pobierz builds the command, opens its own connection and
 * copies each reader row into a new element, turning NULL text columns into null. It then closes
 * the connection in a finally block. The list class carries an XmlRoot name, so a serialized
 * instance is written under an AbsencjePracownikow element.
 */
using SYNORIX.Klient.WebService;
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// One absence row: the text fields are null where the source column was NULL, while the two
    /// dates are always set on every element that reaches the list.
    /// </summary>
    public class AbsencjaPracownika
    {
        public string NrKartoteki { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Synorix { get; set; }
        public string Login { get; set; }
        public DateTime DataOd { get; set; }
        public DateTime DataDo { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
    }

    [XmlRoot("AbsencjePracownikow")]
    public class AbsencjePracownikow : List<AbsencjaPracownika>
    {
        /// <summary>
        /// Dodaje absencje pracowników do listy na podstawie bazy danych
        /// </summary>
        /// <param name="connString">Lancuch połączenia</param>
        /// <param name="idFirmy">ID firmy</param>
        /// <param name="dataOd">Filtr: data od</param>
        /// <param name="dataDo">Filtr: data do</param>
        public void Pobierz(string connString, Guid idFirmy, DateTime dataOd, DateTime dataDo)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = "dbo.ABSENCJE_PRACOWNICY_RWW_LIST";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(connString);
            cmd.Parameters.Add("@P_ID_KTH_ALT_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_DATA_OD", System.Data.SqlDbType.DateTime);
            cmd.Parameters.Add("@P_DATA_DO", System.Data.SqlDbType.DateTime);
            bool mustClose = false;
            try
            {
                // The connection was created just above, so it is closed here and this branch
                // opens it; mustClose records that this method owns the close.
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    mustClose = true;
                }
                cmd.Parameters["@P_ID_KTH_ALT_FIRMY"].Value = idFirmy;
                cmd.Parameters["@P_DATA_OD"].Value = dataOd;
                cmd.Parameters["@P_DATA_DO"].Value = dataDo;
                var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    AbsencjaPracownika webEl = new AbsencjaPracownika();
                    // DATA_OD and DATA_DO are cast directly, so a NULL in either column throws
                    // InvalidCastException and stops the load after the earlier rows were already
                    // added.
                    webEl.DataOd = (DateTime)reader["DATA_OD"];
                    webEl.DataDo = (DateTime)reader["DATA_DO"];
                    webEl.Kod = (reader["KOD"] != DBNull.Value ? reader["KOD"].ToString() : null);
                    webEl.Nazwa = (reader["NAZWA"] != DBNull.Value ? reader["NAZWA"].ToString() : null);
                    webEl.NrKartoteki = (reader["NR_KARTOTEKI"] != DBNull.Value ? reader["NR_KARTOTEKI"].ToString() : null);
                    webEl.Imie = (reader["IMIE"] != DBNull.Value ? reader["IMIE"].ToString() : null);
                    webEl.Nazwisko = (reader["NAZWISKO"] != DBNull.Value ? reader["NAZWISKO"].ToString() : null);
                    // Synorix is filled from the ID_KONTRAHENTA column, not from a column of the
                    // same name.
                    webEl.Synorix = (reader["ID_KONTRAHENTA"] != DBNull.Value ? reader["ID_KONTRAHENTA"].ToString() : null);
                    webEl.Login = (reader["WWW_LOGIN"] != DBNull.Value ? reader["WWW_LOGIN"].ToString() : null);
                    // Rows are appended without clearing the list first, so a second call on the
                    // same instance adds a second batch, duplicates included.
                    this.Add(webEl);
                }
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed even when the read
                // or a cast throws.
                if (mustClose)
                {
                    cmd.Connection.Close();
                }
            }
        }
    }
}
