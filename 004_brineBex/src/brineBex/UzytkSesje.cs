/*
 * Runs two stored procedures that each take a login and a kind string and hand back a
 * uniqueidentifier through an output parameter. One method compares that value with an identifier
 * supplied by the caller, and the other returns the value to the caller. Each method builds its
 * own command and connection, runs the procedure and closes the connection in a finally block.
 * Each then throws if no value came back. Wykonaj calls the comparing method before most guarded
 * operations and calls the returning method to issue an identifier.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace brineBex
{
    public class UzytkSesje
    {
        /// <summary>
        /// Returns true only when the procedure's output identifier equals idSesji once both are
        /// trimmed and upper-cased, so "ab-1 " and "AB-1" match. When the procedure yields no
        /// identifier it throws instead of returning false, so callers see two different failure
        /// paths.
        /// </summary>
        public static bool Sprawdz(string connString, string userLogin, string rodzaj, string idSesji)
        {
            SqlCommand cmd = new SqlCommand();

            cmd.CommandText = "dbo.UZYTK_SESJE_SPRAWDZ";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);

            cmd.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            cmd.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 20);
            cmd.Parameters.Add("@P_ID_SESJI", SqlDbType.UniqueIdentifier);

            // The identifier only travels outward; the null assigned below is just its starting
            // value before execution.
            cmd.Parameters["@P_ID_SESJI"].Direction = ParameterDirection.Output;

            cmd.Parameters["@P_LOGIN"].Value = userLogin;
            cmd.Parameters["@P_RODZAJ"].Value = rodzaj;
            cmd.Parameters["@P_ID_SESJI"].Value = null;

            bool closeCon = false;

            try
            {
                // The connection was created just above, so it is still closed here. closeCon
                // records that this method opened it, and the finally block then closes it even
                // when execution throws.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    closeCon = true;
                }

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (closeCon)
                {
                    cmd.Connection.Close();
                }
            }

            // A SQL NULL comes back as DBNull.Value, whose ToString() is empty, so the
            // blank-string test also catches that case.
            if (cmd.Parameters["@P_ID_SESJI"].Value == null || cmd.Parameters["@P_ID_SESJI"].Value.ToString().Trim() == "")
            {
                throw new Exception("Metoda nie zwróciła ID_SESJI");
            }

            // A null idSesji throws NullReferenceException here, after the procedure has already
            // run.
            if (idSesji.ToString().ToUpper().Trim() == cmd.Parameters["@P_ID_SESJI"].Value.ToString().ToUpper().Trim())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same pattern as Sprawdz but with a different procedure. On success it writes
        /// the identifier, trimmed and upper-cased, into idSesji and returns true; if no identifier
        /// comes back it throws, so it never returns false.
        /// </summary>
        public static bool Zwroc(string connString, string userLogin, string rodzaj, ref string idSesji)
        {
            SqlCommand cmd = new SqlCommand();

            cmd.CommandText = "dbo.UZYTK_SESJE_ZWROC";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);

            cmd.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            cmd.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 20);
            cmd.Parameters.Add("@P_ID_SESJI", SqlDbType.UniqueIdentifier);

            cmd.Parameters["@P_ID_SESJI"].Direction = ParameterDirection.Output;

            cmd.Parameters["@P_LOGIN"].Value = userLogin;
            cmd.Parameters["@P_RODZAJ"].Value = rodzaj;
            cmd.Parameters["@P_ID_SESJI"].Value = null;

            bool closeCon = false;

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    closeCon = true;
                }

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (closeCon)
                {
                    cmd.Connection.Close();
                }
            }

            if (cmd.Parameters["@P_ID_SESJI"].Value == null || cmd.Parameters["@P_ID_SESJI"].Value.ToString().Trim() == "")
            {
                throw new Exception("Metoda nie zwróciła ID_SESJI");
            }

            idSesji = cmd.Parameters["@P_ID_SESJI"].Value.ToString().ToUpper().Trim();

            return true;
        }
    }
}
