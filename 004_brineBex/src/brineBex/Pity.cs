/*
 * Loads the Pit records for one firm, employee and year from dbo.US_PIT11_LIST, adding one Pit per
 * result row. Pobierz opens its own new connection and maps each column. It closes the connection
 * in a finally block even if reading throws. Existing items are not cleared, so repeated calls
 * append. The two date columns become "yyyy-MM-dd HH:mm" text, or an empty string rather than null
 * when NULL, unlike the other text columns.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace brineBex
{
    [XmlRoot("Pity")]
    public class Pity : List<Pit>
    {
        public Pity()
        {

        }

        public void Pobierz(string connString, Guid idFirmy, Guid idPracownika, int rok)
        {
            SqlCommand cmdGrupyPracownika = new SqlCommand();
            cmdGrupyPracownika.CommandText = "dbo.US_PIT11_LIST";
            cmdGrupyPracownika.CommandType = CommandType.StoredProcedure;
            cmdGrupyPracownika.Connection = new SqlConnection(connString);
            cmdGrupyPracownika.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            cmdGrupyPracownika.Parameters.Add("@P_ROK", SqlDbType.Int);
            cmdGrupyPracownika.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
            // @P_STATUS is always sent as the fixed string "200"; a caller has no way to pass
            // another value through this method.
            cmdGrupyPracownika.Parameters.Add("@P_STATUS", SqlDbType.VarChar, 5);

            bool otwarto = false;
            try
            {
                if (cmdGrupyPracownika.Connection.State != ConnectionState.Open)
                {
                    cmdGrupyPracownika.Connection.Open();
                    otwarto = true;
                }

                // Parameter values are set after Open, which is fine because ExecuteReader runs
                // only once both steps are done.
                cmdGrupyPracownika.Parameters["@P_ID_FIRMY"].Value = idFirmy;
                cmdGrupyPracownika.Parameters["@P_ROK"].Value = rok;
                cmdGrupyPracownika.Parameters["@P_ID_PRACOWNIKA"].Value = idPracownika;
                cmdGrupyPracownika.Parameters["@P_STATUS"].Value = "200";

                SqlDataReader readGrupyPracownika = cmdGrupyPracownika.ExecuteReader();
                while (readGrupyPracownika.Read())
                {
                    Pit p = new Pit();
                    p.IdPracownika = readGrupyPracownika["ID_PRACOWNIKA"] == System.DBNull.Value ? null : readGrupyPracownika["ID_PRACOWNIKA"].ToString();
                    p.IdDeklaracji = readGrupyPracownika["ID_DEKLARACJI"] == System.DBNull.Value ? null : readGrupyPracownika["ID_DEKLARACJI"].ToString();
                    p.NazwaSlownik = readGrupyPracownika["NAZWA_SLOWNIK"] == System.DBNull.Value ? null : readGrupyPracownika["NAZWA_SLOWNIK"].ToString();
                    p.Rok = readGrupyPracownika["ROK"] == System.DBNull.Value ? null : readGrupyPracownika["ROK"].ToString();
                    p.Wersja = readGrupyPracownika["WERSJA"] == System.DBNull.Value ? null : readGrupyPracownika["WERSJA"].ToString();
                    p.Korekta = readGrupyPracownika["KOREKTA"] == System.DBNull.Value ? null : readGrupyPracownika["KOREKTA"].ToString();
                    // The direct (DateTime) cast requires a datetime column and throws
                    // InvalidCastException for any other non-null type. A value at 14:05:37 on
                    // some day becomes that day's date followed by "14:05": seconds are dropped.
                    p.DataPobrania = readGrupyPracownika["DATA_POBRANIA"] == System.DBNull.Value ? "" : ((DateTime)readGrupyPracownika["DATA_POBRANIA"]).ToString("yyyy-MM-dd HH:mm");
                    p.Pobierajacy = readGrupyPracownika["POBIERAJACY"] == System.DBNull.Value ? null : readGrupyPracownika["POBIERAJACY"].ToString();
                    p.DataPotwierdzeniaPobrania = readGrupyPracownika["DATA_POTWIERDZENIA_POBRANIA"] == System.DBNull.Value ? "" : ((DateTime)readGrupyPracownika["DATA_POTWIERDZENIA_POBRANIA"]).ToString("yyyy-MM-dd HH:mm");
                    p.PotwierdzajacyPobranie = readGrupyPracownika["POTWIERDZAJACY_POBRANIE"] == System.DBNull.Value ? null : readGrupyPracownika["POTWIERDZAJACY_POBRANIE"].ToString();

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
