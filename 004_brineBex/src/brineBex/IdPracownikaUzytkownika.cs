/*
 * Looks up an identifier for a company through the function FN_ZWROC_ID_PRACOWNIKA and keeps it as
 * text in IdPracownika; Pobierz must run before the property holds anything.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    public class IdPracownikaUzytkownika
    {
        private string idPracownika;
        /// <summary>
        /// Holds the text form of the returned uniqueidentifier and stays null until Pobierz
        /// succeeds.
        /// </summary>
        public string IdPracownika
        {
            get
            {
                return idPracownika;
            }

            set
            {
                idPracownika = value;
            }
        }
        public IdPracownikaUzytkownika()
        {

        }
        public void Pobierz(string connString, Guid idFirmy)
        {
            SqlCommand korwetaCommand = new SqlCommand();

            korwetaCommand.CommandText = "dbo.FN_ZWROC_ID_PRACOWNIKA";
            korwetaCommand.CommandType = CommandType.StoredProcedure;
            korwetaCommand.Connection = new SqlConnection(connString);

            korwetaCommand.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);
            korwetaCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.UniqueIdentifier, 16, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            bool czyZamknac = false;
            try
            {
                if (korwetaCommand.Connection.State != ConnectionState.Open)
                {
                    korwetaCommand.Connection.Open();
                    czyZamknac = true;
                }
                korwetaCommand.ExecuteNonQuery();

                // The value is read while the connection is still open. A database NULL is
                // DBNull.Value, whose ToString gives an empty string, so IdPracownika is then
                // empty rather than null.
                idPracownika = korwetaCommand.Parameters["@RETURN_VALUE"].Value.ToString();
            }
            finally
            {
                if (czyZamknac)
                    korwetaCommand.Connection.Close();
            }
        }
    }
}
