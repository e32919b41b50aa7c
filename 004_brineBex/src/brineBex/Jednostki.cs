/*
 * Loads two lists of units for one company in a single call to MPZ_KOSZTY_LIST. Pobierz replaces
 * both lists and opens its own connection. It reads the procedure's first result set into
 * JednostkiMpz and its second into JednostkiKosztowe, mapping the same nine columns into Jednostka
 * and JednostkaAdres objects. The connection is closed in a finally block. Before the first
 * Pobierz both properties are null.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace brineBex
{
    public class Jednostki
    {
        private JednostkiKosztowe jednostkiKosztowe;
        private JednostkiMPZ jednostkiMpz;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public Jednostki()
        {

        }
        public JednostkiKosztowe JednostkiKosztowe
        {
            get
            {
                return jednostkiKosztowe;
            }

            set
            {
                jednostkiKosztowe = value;
            }
        }
        public JednostkiMPZ JednostkiMpz
        {
            get
            {
                return jednostkiMpz;
            }

            set
            {
                jednostkiMpz = value;
            }
        }
        
        /// <summary>
        /// Pobiera listę jednostek w MPZ
        /// </summary>
        /// <param name="loginUzytkownika">Jeżeli podany to będzie kontrola dostępu</param>
        public void Pobierz(string connString, string idFirmy, string loginUzytkownika)
        {

            //komenda odczytu danych
            SqlCommand command = new SqlCommand();
            command.CommandText = "dbo.MPZ_KOSZTY_LIST";
            command.CommandType = CommandType.StoredProcedure;
            command.Connection = new SqlConnection(connString);

            // new Guid throws for a null or non-GUID idFirmy before any connection is opened.
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));

            command.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 50);
            // A null, empty or whitespace-only login sends NULL to @P_LOGIN. Any other login is
            // trimmed first, so "  abc " is sent as "abc".
            if (loginUzytkownika != null && loginUzytkownika.Trim() != "")
                command.Parameters["@P_LOGIN"].Value = loginUzytkownika.Trim();
            else
                command.Parameters["@P_LOGIN"].Value = DBNull.Value;

            // Both lists are replaced before the query runs, so a second call drops the previous
            // rows. If the query throws, the properties keep whatever was read up to that point.
            jednostkiKosztowe = new JednostkiKosztowe();
            JednostkiMpz = new JednostkiMPZ();
            bool czyZamknac = false;
            try
            {
                // The connection was just created, so it is always opened here, and czyZamknac
                // makes the finally block close it.
                if (command.Connection.State != ConnectionState.Open)
                {
                    command.Connection.Open();
                    czyZamknac = true;
                }
                using (SqlDataReader rdr = command.ExecuteReader())
                {   //wynik1: Jednostki MPZ
                    while (rdr.Read())
                    {
                        Jednostka jednostkaDane = new Jednostka();
                        jednostkaDane.Adres = new JednostkaAdres();

                        // Each column maps to null when it is DBNull and to its ToString text
                        // otherwise, so numeric or uniqueidentifier columns become strings.
                        jednostkaDane.IdMpz = (rdr["ID_MPZ"] == DBNull.Value) ? null : rdr["ID_MPZ"].ToString();
                        jednostkaDane.IdMpzMpz = (rdr["ID_MPZ_MPZ"] == DBNull.Value) ? null : rdr["ID_MPZ_MPZ"].ToString();
                        jednostkaDane.Nazwa = (rdr["NAZWA"] == DBNull.Value) ? null : rdr["NAZWA"].ToString();
                        jednostkaDane.Konto = (rdr["KONTO"] == DBNull.Value) ? null : rdr["KONTO"].ToString();
                        jednostkaDane.KodFk = (rdr["KOD_FK"] == DBNull.Value) ? null : rdr["KOD_FK"].ToString();
                        jednostkaDane.KodFkMpk = (rdr["KOD_FK_MPK"] == DBNull.Value) ? null : rdr["KOD_FK_MPK"].ToString();
                        jednostkaDane.Adres.KodPocztowy = (rdr["KOD_POCZT"] == DBNull.Value) ? null : rdr["KOD_POCZT"].ToString();
                        jednostkaDane.Adres.Miejscowosc = (rdr["MIASTO"] == DBNull.Value) ? null : rdr["MIASTO"].ToString();
                        jednostkaDane.Adres.Adres1 = (rdr["ADRES_1"] == DBNull.Value) ? null : rdr["ADRES_1"].ToString();

                        JednostkiMpz.Add(jednostkaDane);

                    }
                    //wynik2: Jednostki Kosztowe
                    rdr.NextResult();
                    // After NextResult the reader is on the procedure's second result set. If the
                    // procedure returns only one set, Read returns false at once and
                    // JednostkiKosztowe stays empty.
                    while (rdr.Read())
                    {
                        Jednostka jednostkaDane = new Jednostka();
                        jednostkaDane.Adres = new JednostkaAdres();
                        jednostkaDane.IdMpz = (rdr["ID_MPZ"] == DBNull.Value) ? null : rdr["ID_MPZ"].ToString();
                        jednostkaDane.IdMpzMpz = (rdr["ID_MPZ_MPZ"] == DBNull.Value) ? null : rdr["ID_MPZ_MPZ"].ToString();
                        jednostkaDane.Nazwa = (rdr["NAZWA"] == DBNull.Value) ? null : rdr["NAZWA"].ToString();
                        jednostkaDane.Konto = (rdr["KONTO"] == DBNull.Value) ? null : rdr["KONTO"].ToString();
                        jednostkaDane.KodFk = (rdr["KOD_FK"] == DBNull.Value) ? null : rdr["KOD_FK"].ToString();
                        jednostkaDane.KodFkMpk = (rdr["KOD_FK_MPK"] == DBNull.Value) ? null : rdr["KOD_FK_MPK"].ToString();
                        jednostkaDane.Adres.KodPocztowy = (rdr["KOD_POCZT"] == DBNull.Value) ? null : rdr["KOD_POCZT"].ToString();
                        jednostkaDane.Adres.Miejscowosc = (rdr["MIASTO"] == DBNull.Value) ? null : rdr["MIASTO"].ToString();
                        jednostkaDane.Adres.Adres1 = (rdr["ADRES_1"] == DBNull.Value) ? null : rdr["ADRES_1"].ToString();

                        // Rows of the second set are built exactly as in the first loop, so a
                        // change of columns has to be made in both loops.
                        JednostkiKosztowe.Add(jednostkaDane);
                    }

                }
            }
            finally
            {
                if (czyZamknac)
                    command.Connection.Close();
            }

        }
    }
}
