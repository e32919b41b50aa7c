/*
 * Runs dbo.LISTA_OBECNOSCI_RWW_BATCH once for a login, firm and day and returns nothing; the firm
 * ID arrives as a string and is parsed into a Guid before any connection is opened.
 */
using System;
using System.Web.Services;

namespace brineBex
{
    public class ListaObecnosci
    {
        public void Aktualizuj(string connString, string idFirmy, string login, DateTime data)
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.CommandText = "dbo.LISTA_OBECNOSCI_RWW_BATCH";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(connString);
            cmd.Parameters.AddWithValue("@P_LOGIN", login);
            // new Guid throws FormatException for text that is not a GUID and
            // ArgumentNullException for null, so bad input fails before the database is touched.
            cmd.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            cmd.Parameters.AddWithValue("@P_DZIEN", data);
            bool mustClose = false;

            try
            {
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    mustClose = true;
                }

                // Execute the command
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (mustClose)
                {
                    cmd.Connection.Close();
                }
            }
        }
    }
}
