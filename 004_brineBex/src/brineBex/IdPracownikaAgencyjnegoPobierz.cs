/*
 * Reads one identifier from the database function FN_ZWROC_ID_PRACOWNIKA_AGENCYJNEGO, called
 * without arguments through a stored-procedure command, and returns it as a nullable Guid taken
 * from the return-value parameter.
 */
using SYNORIX;
using System;
using System.Data;
using System.Data.SqlClient;

namespace brineBex
{
    /// <summary>
    /// Pobiera identyfikator pracownika agencyjnego
    /// <remarks>Użyj static Pobierz</remarks>
    /// </summary>
    public class IdPracownikaAgencyjnegoPobierz
    {
        /// <summary>
        /// Pobierz identyfikator pracownika 
        /// </summary>
        /// <param name="connString">default db login connection string</param>
        /// <returns>wartość identyfikatora zwróconego przez funkcję, zaś null w przypadku wartości null identyfikatora</returns>
        public static Guid? Pobierz(string connString)
        {
            SqlCommand korwetaCommand = new SqlCommand();

            korwetaCommand.CommandText = "dbo.[FN_ZWROC_ID_PRACOWNIKA_AGENCYJNEGO]";
            korwetaCommand.CommandType = CommandType.StoredProcedure;
            korwetaCommand.Connection = new SqlConnection(connString);
            korwetaCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.UniqueIdentifier, 16, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            // The command's connection is newly created and therefore closed, so this method
            // always opens it, and the finally block always closes it, even when execution throws.
            bool czyZamknac = false;
            try
            {
                if (korwetaCommand.Connection.State != ConnectionState.Open)
                {
                    korwetaCommand.Connection.Open();
                    czyZamknac = true;
                }
                // The scalar result is discarded; the function's value is read from @RETURN_VALUE,
                // which holds it once the command has run.
                korwetaCommand.ExecuteScalar();
            }
            finally
            {
                if (czyZamknac)
                    korwetaCommand.Connection.Close();
            }
            // A database NULL arrives as DBNull.Value, which is not a Guid, so it maps to null.
            if ((korwetaCommand.Parameters["@RETURN_VALUE"].Value != null) && (korwetaCommand.Parameters["@RETURN_VALUE"].Value is  Guid))
                return (Guid)korwetaCommand.Parameters["@RETURN_VALUE"].Value;
            else
                return null;
        }
    }
}
