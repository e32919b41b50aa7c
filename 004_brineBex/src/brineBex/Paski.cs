/*
 * Loads Pasek records for one employee and a year/month range from the stored procedure
 * dbo.LISTY_PLAC_PASKI_LIST and appends one Pasek per result row. Pobierz builds the command on a
 * new connection and maps each column. It closes the connection in a finally block, so the
 * connection is released even when reading throws. Text columns become strings or null, and the
 * four flag columns become booleans that default to false. Nothing is cleared first, so calling
 * Pobierz twice on one instance keeps the earlier rows and adds the new ones.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace brineBex
{
    [XmlRoot("Paski")]
    public class Paski : List<Pasek>
    {
        public Paski()
        {

        }

        /// <summary>
        /// The range bounds go to the procedure as four separate integers; no check of their order
        /// or of months outside 1 to 12 is done here.
        /// </summary>
        public void Pobierz(string connString, Guid idPracownika, int rokOd, int miesiacOd, int rokDo, int miesiacDo)
        {
            SqlCommand cmdGrupyPracownika = new SqlCommand();
            cmdGrupyPracownika.CommandText = "dbo.LISTY_PLAC_PASKI_LIST";
            cmdGrupyPracownika.CommandType = CommandType.StoredProcedure;
            cmdGrupyPracownika.Connection = new SqlConnection(connString);
            cmdGrupyPracownika.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            cmdGrupyPracownika.Parameters.Add("@P_ROK_OD", SqlDbType.Int);
            cmdGrupyPracownika.Parameters.Add("@P_MIESIAC_OD", SqlDbType.Int);
            cmdGrupyPracownika.Parameters.Add("@P_ROK_DO", SqlDbType.Int);
            cmdGrupyPracownika.Parameters.Add("@P_MIESIAC_DO", SqlDbType.Int);

            // otwarto records whether this method opened the connection, so the finally block
            // closes only a connection it opened itself; because the connection is always new, it
            // becomes true as soon as Open succeeds.
            bool otwarto = false;
            try
            {
                if (cmdGrupyPracownika.Connection.State != ConnectionState.Open)
                {
                    cmdGrupyPracownika.Connection.Open();
                    otwarto = true;
                }

                cmdGrupyPracownika.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                cmdGrupyPracownika.Parameters["@P_ROK_OD"].Value = rokOd;
                cmdGrupyPracownika.Parameters["@P_MIESIAC_OD"].Value = miesiacOd;
                cmdGrupyPracownika.Parameters["@P_ROK_DO"].Value = rokDo;
                cmdGrupyPracownika.Parameters["@P_MIESIAC_DO"].Value = miesiacDo;

                SqlDataReader readGrupyPracownika = cmdGrupyPracownika.ExecuteReader();
                while (readGrupyPracownika.Read())
                {
                    Pasek p = new Pasek();
                    // Each column is compared with DBNull before conversion, because ToString on
                    // DBNull.Value yields an empty string, not null.
                    p.IdPracownika = readGrupyPracownika["ID_PRACOWNIKA"] == System.DBNull.Value ? null : readGrupyPracownika["ID_PRACOWNIKA"].ToString();
                    p.IdDokumentu = readGrupyPracownika["ID_DOKUMENTU"] == System.DBNull.Value ? null : readGrupyPracownika["ID_DOKUMENTU"].ToString();
                    p.NumerListy = readGrupyPracownika["NUMER"] == System.DBNull.Value ? null : readGrupyPracownika["NUMER"].ToString();
                    p.Rok = readGrupyPracownika["ROK"] == System.DBNull.Value ? null : readGrupyPracownika["ROK"].ToString();
                    p.Miesiac = readGrupyPracownika["MIESIAC"] == System.DBNull.Value ? null : readGrupyPracownika["MIESIAC"].ToString();
                    p.Jednostka = readGrupyPracownika["JEDNOSTKA"] == System.DBNull.Value ? null : readGrupyPracownika["JEDNOSTKA"].ToString();
                    p.Wysylajacy = readGrupyPracownika["WYSYLAJACY"] == System.DBNull.Value ? null : readGrupyPracownika["WYSYLAJACY"].ToString();
                    p.Podpisujacy = readGrupyPracownika["PODPISUJACY"] == System.DBNull.Value ? null : readGrupyPracownika["PODPISUJACY"].ToString();
                    // A NULL flag reads as false; a non-null value goes through Convert.ToBoolean,
                    // which treats any non-zero number as true.
                    p.PasekZaznacz = readGrupyPracownika["PASEK_ZAZNACZ"] == System.DBNull.Value ? false : Convert.ToBoolean(readGrupyPracownika["PASEK_ZAZNACZ"]);
                    p.ZaswiadczenieZaznacz = readGrupyPracownika["ZASWIADCZENIE_ZAZNACZ"] == System.DBNull.Value ? false : Convert.ToBoolean(readGrupyPracownika["ZASWIADCZENIE_ZAZNACZ"]);
                    p.PasekEnabled = readGrupyPracownika["PASEK_ENABLED"] == System.DBNull.Value ? false : Convert.ToBoolean(readGrupyPracownika["PASEK_ENABLED"]);
                    p.ZaswiadczenieEnabled = readGrupyPracownika["ZASWIADCZENIE_ENABLED"] == System.DBNull.Value ? false : Convert.ToBoolean(readGrupyPracownika["ZASWIADCZENIE_ENABLED"]);
                    p.Email = readGrupyPracownika["EMAIL"] == System.DBNull.Value ? null : readGrupyPracownika["EMAIL"].ToString();

                    base.Add(p);
                }
            }
            finally
            {
                if (otwarto)
                {
                    cmdGrupyPracownika.Connection.Close();
                }
            }
        }
    }
}
