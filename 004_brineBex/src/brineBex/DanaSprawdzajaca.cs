/*
 * Finds the employee linked to a company and loads one name/field pair into Nazwa and Pole from
 * ZMIANA_HASLA_PRACOWNIK_DANE_SPRAWDZAJACE_LIST. The employee id comes from
 * FN_ZWROC_ID_PRACOWNIKA. When that yields no Guid, IdPracownikaAgencyjnegoPobierz supplies it
 * instead. The two queries use separate connections, each opened and closed in turn.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using GalleLio;

namespace brineBex
{
    public class DanaSprawdzajaca
    {
        private string nazwa;
        private string pole;

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }

        public string Pole
        {
            get { return pole; }
            set { pole = value; }
        }

        public DanaSprawdzajaca()
        { }

        /// <summary>
        /// Throws when neither source yields an employee. Nazwa and Pole are filled from the last
        /// row returned, and keep their previous values when no rows come back.
        /// </summary>
        public void Pobierz(string connString, Guid idFirmy)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[FN_ZWROC_ID_PRACOWNIKA]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);
            // The function's result arrives through this ReturnValue parameter, read after the
            // call, not through the value ExecuteScalar returns.
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.UniqueIdentifier, 16, ParameterDirection.ReturnValue, false, 0, 0, String.Empty, DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;

            bool open = false;
            try
            {
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    open = true;
                }
                cmd.ExecuteScalar();
            }
            finally
            {
                if (open) cmd.Connection.Close();
            }

            Guid idPracownika;
            // A DBNull result fails the Guid test too, so the agency fallback runs for both a NULL
            // result and a non-Guid one.
            if (cmd.Parameters["@RETURN_VALUE"].Value == null || !(cmd.Parameters["@RETURN_VALUE"].Value is Guid))
            {
                //Jeśli funkcja nie zwraca id pracownika to spróbuj pobrać pracownika agencyjnego
                Guid? id = IdPracownikaAgencyjnegoPobierz.Pobierz(connString);
                if (!id.HasValue)
                    throw new Exception("Nie odnaleziono pracownika dla użytkownika w podanej firmie");
                else
                    idPracownika = id.Value;
            }
            else
                idPracownika = (Guid)cmd.Parameters["@RETURN_VALUE"].Value;

            // A new command and a new connection; the first connection is already closed at this
            // point.
            cmd = new SqlCommand();
            cmd.CommandText = "dbo.ZMIANA_HASLA_PRACOWNIK_DANE_SPRAWDZAJACE_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(connString);
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
            cmd.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;

            // Reset so finally closes only the connection opened for this second query.
            open = false;
            try
            {
                if (cmd.Connection.State != System.Data.ConnectionState.Open)
                {
                    cmd.Connection.Open();
                    open = true;
                }
                SqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // Each row overwrites both fields. DBNull becomes null here, not an empty
                    // string.
                    nazwa = dr["NAZWA"] == DBNull.Value ? null : dr["NAZWA"].ToString();
                    pole = dr["POLE"] == DBNull.Value ? null : dr["POLE"].ToString();
                }
            }
            finally
            {
                if (open) cmd.Connection.Close();
            }
        }
    }
}
