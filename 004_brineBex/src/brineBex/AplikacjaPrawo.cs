/*
 * Asks the stored procedure WEBSERVICE_APLIKACJA_PRAWO_SPRAWDZ whether an application may call a
 * named method for a given idKthAltFirmy. The answer is read from a one-character output parameter
 * and returned as a bool.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace brineBex
{
    public static class AplikacjaPrawo
    {
        public static bool Sprawdz(string connString, Guid idKthAltFirmy, Guid idAplikacji, string metoda)
        {            
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.WEBSERVICE_APLIKACJA_PRAWO_SPRAWDZ";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);
            cmd.Parameters.Add("@P_ID_KTH_ALT_FIRMY", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@P_METODA", SqlDbType.VarChar, 255);            
            cmd.Parameters.Add("@P_PRAWO", SqlDbType.Char, 1);
            cmd.Parameters["@P_PRAWO"].Direction = ParameterDirection.Output;
            cmd.Parameters["@P_ID_KTH_ALT_FIRMY"].Value = idKthAltFirmy;
            cmd.Parameters["@P_ID_APLIKACJI"].Value = idAplikacji;
            cmd.Parameters["@P_METODA"].Value = metoda;

            // The connection is created just above, so it is always opened here. The open flag
            // lets finally close it even when ExecuteNonQuery throws.
            bool open = false;
            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    open = true;
                }
                cmd.ExecuteNonQuery();
            }
            finally
            {
                if (open) cmd.Connection.Close();
            }

            // Output values stay readable after Close. Only "T" or "t" gives true. DBNull (whose
            // text is empty), "N" or any other value gives false.
            if (cmd.Parameters["@P_PRAWO"].Value != null && cmd.Parameters["@P_PRAWO"].Value.ToString().ToUpper() == "T")
                return true;
            else
                return false;
        }
    }
}
