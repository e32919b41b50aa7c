/*
 * Loads one employee's personal, address and tax-office details for a company from
 * DANE_DO_PIT_LIST into string properties. The method opens and closes its own connection around
 * the reader.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using GalleLio;

namespace brineBex
{
    public class DaneDoPit
    {
        public string Nazwisko { get; set; }
        public string Imie { get; set; }
        public string DataUrodzenia { get; set; }
        public string UrzadSkarbowy { get; set; }
        public string RodzajIdentyfikatoraPodatkowego { get; set; }
        public string IdentyfikatorPodatkowy { get; set; }
        public string Kraj { get; set; }
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string Gmina { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public string EmailKadry { get; set; }

        /// <summary>
        /// If the procedure returns several rows, the last one wins. With no rows, every property
        /// keeps its earlier value.
        /// </summary>
        public void Pobierz(string connString, Guid idFirmy, Guid idPracownika)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.DANE_DO_PIT_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);
            // AddWithValue infers the uniqueidentifier type from the Guid arguments.
            cmd.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);
            cmd.Parameters.AddWithValue("@P_ID_PRACOWNIKA", idPracownika);

            // The open flag records that this method opened the connection, so finally closes it
            // even when the reader throws.
            bool open = false;
            try
            {
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    open = true;
                }

                SqlDataReader dr = cmd.ExecuteReader();

                // DBNull.ToString() gives an empty string, so missing text columns become ""
                // rather than null. A missing birth date is the one field that becomes null.
                while (dr.Read())
                {
                    Nazwisko = dr["NAZWISKO"].ToString();
                    Imie = dr["IMIE"].ToString();
                    // The cast requires the column to hold a DateTime. The output is a four-digit
                    // year, month and day joined by hyphens.
                    DataUrodzenia = dr["DATA_URODZENIA"] == DBNull.Value ? null : ((DateTime)dr["DATA_URODZENIA"]).ToString("yyyy-MM-dd");
                    Kraj = dr["KRAJ"].ToString();
                    Wojewodztwo = dr["WOJEWODZTWO"].ToString();
                    Powiat = dr["POWIAT"].ToString();
                    Gmina = dr["GMINA"].ToString();
                    Ulica = dr["ULICA"].ToString();
                    NrDomu = dr["NR_DOMU"].ToString();
                    NrLokalu = dr["NR_LOKALU"].ToString();
                    Miejscowosc = dr["MIEJSCOWOSC"].ToString();
                    KodPocztowy = dr["KOD_POCZTOWY"].ToString();
                    RodzajIdentyfikatoraPodatkowego = dr["RODZAJ_IDENTYFIKATORA_PODATKOWEGO"].ToString();
                    IdentyfikatorPodatkowy = dr["IDENTYFIKATOR_PODATKOWY"].ToString();
                    UrzadSkarbowy = dr["URZAD_SKARBOWY"].ToString();
                    EmailKadry = dr["EMAIL_KADRY"].ToString();
                }
            }
            finally
            {
                if (open) cmd.Connection.Close();
            }
        }
    }
}
