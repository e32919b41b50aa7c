/*
 * Loads per-day employee rows for one company and a date range through
 * ZDALNA_PRACA_PRACOWNICY_RWW_LIST. ZdalnaPracaPracownika holds one result row as text fields plus
 * a day. ZdalnaPracaPracownikow is the list of those rows, with the XML root name
 * ZdalnaPracaPracownikow so it can be serialized as a whole. Pobierz opens its own connection,
 * turns each row into a new item appended to the list, and closes the connection in finally.
 */
#region Using directives

using GalleLio;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using GalleLio.KOLKaP.Kadry.Forms;
using GalleLio.KOLKaP.Kadry.FormsUzytkowe;
using System.Xml.Serialization;

#endregion

namespace brineBex
{
    /// <summary>
    /// One result row: Dzien is required, while each text field is null when its column is DBNull.
    /// </summary>
    public class ZdalnaPracaPracownika
    {
        public string NrKartoteki { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Synorix { get; set; }
        public string Login { get; set; }
        public DateTime Dzien { get; set; }
        public string Kod { get; set; }
        public string Nazwa { get; set; }
    }

    /// <summary>
    /// XmlRoot makes the list serialize under the root element ZdalnaPracaPracownikow.
    /// </summary>
    [XmlRoot("ZdalnaPracaPracownikow")]
    public class ZdalnaPracaPracownikow : List<ZdalnaPracaPracownika>
    {
        public ZdalnaPracaPracownikow()
            : base()
        {

        }

        /// <summary>
        /// Appends to the existing items without clearing them, so calling it twice on one list
        /// keeps both result sets. dataOd and dataDo are passed with their time parts intact.
        /// </summary>
        public void Pobierz(string connString, Guid idFirmy, DateTime dataOd, DateTime dataDo)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.ZDALNA_PRACA_PRACOWNICY_RWW_LIST";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);
            cmd.Parameters.Add("@P_ID_KTH_ALT_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_DATA_OD", System.Data.SqlDbType.DateTime);
            cmd.Parameters.Add("@P_DATA_DO", System.Data.SqlDbType.DateTime);
            bool oznaczZlPolaczenie = false;
            try
            {
                // The connection was created just above and is not yet open, so it is opened here.
                // The flag records that this method must close it.
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    oznaczZlPolaczenie = true;
                }
                // idFirmy is sent as @P_ID_KTH_ALT_FIRMY.
                cmd.Parameters["@P_ID_KTH_ALT_FIRMY"].Value = idFirmy;
                cmd.Parameters["@P_DATA_OD"].Value = dataOd;
                cmd.Parameters["@P_DATA_DO"].Value = dataDo;

                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ZdalnaPracaPracownika zdalnaPracaPracownik = new ZdalnaPracaPracownika();
                    // A DBNull DZIEN fails this cast with InvalidCastException, and the rows read
                    // so far stay in the list. The finally block still closes the connection.
                    zdalnaPracaPracownik.Dzien = (DateTime)reader["DZIEN"];
                    // Each text column maps DBNull to null, not to an empty string.
                    zdalnaPracaPracownik.Kod = reader["KOD"] == DBNull.Value ? null : reader["KOD"].ToString();
                    zdalnaPracaPracownik.Nazwa = reader["NAZWA"] == DBNull.Value ? null : reader["NAZWA"].ToString();
                    zdalnaPracaPracownik.NrKartoteki = reader["NR_KARTOTEKI"] == DBNull.Value ? null : reader["NR_KARTOTEKI"].ToString();
                    zdalnaPracaPracownik.Imie = reader["IMIE"] == DBNull.Value ? null : reader["IMIE"].ToString();
                    zdalnaPracaPracownik.Nazwisko = reader["NAZWISKO"] == DBNull.Value ? null : reader["NAZWISKO"].ToString();
                    // Synorix is taken from the ID_KONTRAHENTA column as text.
                    zdalnaPracaPracownik.Synorix = reader["ID_KONTRAHENTA"] == DBNull.Value ? null : reader["ID_KONTRAHENTA"].ToString();
                    zdalnaPracaPracownik.Login = reader["WWW_LOGIN"] == DBNull.Value ? null : reader["WWW_LOGIN"].ToString();
                    
                    Add(zdalnaPracaPracownik);
                }

            }
            finally
            {
                // zamknij połączenie jeżęli jest otworzone w tym cyklu
                if (oznaczZlPolaczenie)
                {
                    cmd.Connection.Close();
                }
            }

        }
    }
}
