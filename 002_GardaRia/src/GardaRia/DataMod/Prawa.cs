/*
 * Keeps a user's permission flags in the ASP.NET session under "LISTA_PRAW", as a SortedList keyed
 * by permission key, and fills it from SQL Server stored procedures. Ustaw clears the list and
 * loads every key for the company in the session. Odczytaj answers a check from that list and, on
 * a miss, fetches just the requested key and looks again. Both load paths store rows through
 * Zapisz. All calls need a current HttpContext with a session, and loading also reads "ID_FIRMY"
 * and "CONNECTION_STRING" from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
namespace GardaRia.DataMod
{
    public class Prawa
    {
        /// <summary>
        /// The private constructor leaves the static methods as the only way to use the class.
        /// </summary>
        private Prawa() { }
        public enum Rodzaj
        {
            PRAWO_DODAWANIE,
            PRAWO_ODCZYT,
            PRAWO_ZMIANA,
            PRAWO_USUWANIE,
            PRAWO_WYKONANIE
        }
        /// <summary>
        /// One cached entry per key. Odczytaj treats a flag as granted only when it is the
        /// character 'T'; any other value denies.
        /// </summary>
        private class ParametryPrawa
        {
            public string klucz;
            public string typ;
            public char odczyt;
            public char zmiana;
            public char dodawanie;
            public char usuwanie;
            public char wykonanie;
            public ParametryPrawa(string k, string t, char o,char z, char d, char u, char w)
            {
                klucz = k;
                typ = t;
                odczyt = o;
                zmiana = z;
                dodawanie = d;
                usuwanie = u;
                wykonanie = w;
            }
            public ParametryPrawa()
            {
            }
        }
        /// <summary>
        /// Returns true only when the requested flag of the key is 'T'. A failed query returns
        /// false with errMsg set to the message plus stack trace. A key still absent after the
        /// query also returns false.
        /// </summary>
        public static bool Odczytaj(string klucz, Rodzaj rodzaj, ref string errMsg)
        {

            // When the session holds no list yet, this empty list makes Contains false, so the
            // lookup falls through to the database.
            System.Collections.SortedList slLista = new System.Collections.SortedList();
            if (System.Web.HttpContext.Current.Session["LISTA_PRAW"] != null)
            {

                slLista = (System.Collections.SortedList)System.Web.HttpContext.Current.Session["LISTA_PRAW"];
            }

            if (klucz == null) return true; //jak nie ma wartości to zwraca zawsze true

            if (slLista.Contains(klucz))
            {

                switch (rodzaj)
                {
                    case Rodzaj.PRAWO_DODAWANIE:
                        return ((ParametryPrawa)slLista[klucz]).dodawanie == 'T';

                    case Rodzaj.PRAWO_ODCZYT:
                        return ((ParametryPrawa)slLista[klucz]).odczyt == 'T';

                    case Rodzaj.PRAWO_USUWANIE:
                        return ((ParametryPrawa)slLista[klucz]).usuwanie == 'T';

                    case Rodzaj.PRAWO_WYKONANIE:
                        return ((ParametryPrawa)slLista[klucz]).wykonanie == 'T';
                    case Rodzaj.PRAWO_ZMIANA:
                        return ((ParametryPrawa)slLista[klucz]).zmiana == 'T';

                    default: return false;
                }
            }
            else
            {
                // On a miss, WEB_UZYTK_PRAWO is called with the company id and the key. Each
                // returned row is cached under its own KLUCZ column.
                DataTable resultTable = new DataTable("W_UZYTK_PRAWA_LISTA");
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                // ID_FIRMY must be in the session as Guid text. This parse runs before the try
                // block below.
                cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_FIRMY"].ToString());
                cmd.Parameters.Add(new SqlParameter("@P_KLUCZ", SqlDbType.VarChar, 255));
                cmd.Parameters["@P_KLUCZ"].Value = klucz;
                cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "WEB_UZYTK_PRAWO";
                SqlDataAdapter da1 = new SqlDataAdapter();
                da1.SelectCommand = cmd;
                try
                {
                    // Fill opens and closes the connection by itself.
                    da1.Fill(resultTable);
                }
                catch (Exception e)
                {
                    errMsg = e.Message + " " + e.StackTrace;
                    return false;
                }
                for (int i = 0; i < resultTable.Rows.Count; i++)
                {

                    Zapisz(resultTable.Rows[i]["KLUCZ"].ToString(), "T", Convert.ToChar(resultTable.Rows[i]["ODCZYT"]), Convert.ToChar(resultTable.Rows[i]["ZMIANA"]),
                        Convert.ToChar(resultTable.Rows[i]["DODAWANIE"]), Convert.ToChar(resultTable.Rows[i]["USUWANIE"]), Convert.ToChar(resultTable.Rows[i]["WYKONANIE"]));

                }
                // The list is read again because Zapisz may have just created a new SortedList and
                // stored it. When the session had none, slLista would otherwise still be the empty
                // local list.
                if (System.Web.HttpContext.Current.Session["LISTA_PRAW"] != null)
                {

                    slLista = (System.Collections.SortedList)System.Web.HttpContext.Current.Session["LISTA_PRAW"];
                }
                // If no row came back for the key, nothing is cached and the method ends with
                // false, so the next call queries again.
                if (slLista.Contains(klucz))
                {
                    switch (rodzaj)
                    {
                        case Rodzaj.PRAWO_DODAWANIE:
                            return ((ParametryPrawa)slLista[klucz]).dodawanie == 'T';

                        case Rodzaj.PRAWO_ODCZYT:
                            return ((ParametryPrawa)slLista[klucz]).odczyt == 'T';

                        case Rodzaj.PRAWO_USUWANIE:
                            return ((ParametryPrawa)slLista[klucz]).usuwanie == 'T';

                        case Rodzaj.PRAWO_WYKONANIE:
                            return ((ParametryPrawa)slLista[klucz]).wykonanie == 'T';
                        case Rodzaj.PRAWO_ZMIANA:
                            return ((ParametryPrawa)slLista[klucz]).zmiana == 'T';

                        default: return false;
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Adds the entry or replaces the one under the same key. Both callers pass "T" as typ,
        /// which Odczytaj never reads.
        /// </summary>
        public static void Zapisz(string klucz, string typ, char odczyt, char zmiana, char dodawanie, char usuwanie, char wykonanie)
        {
            System.Collections.SortedList slLista = new System.Collections.SortedList();
            ParametryPrawa uzytkownikPrawo = new ParametryPrawa(klucz, typ, odczyt, zmiana, dodawanie, usuwanie, wykonanie);

            if (System.Web.HttpContext.Current.Session["LISTA_PRAW"] != null)
            {

                slLista = (System.Collections.SortedList)System.Web.HttpContext.Current.Session["LISTA_PRAW"];
            }
            if (slLista.Contains(klucz))
            {
                slLista[klucz] = uzytkownikPrawo;
            }
            else
            {
                slLista.Add(klucz, uzytkownikPrawo);
            }
            // The write-back is what stores a freshly created list. A list taken from the session
            // is the same object, so it is rewritten unchanged.
            System.Web.HttpContext.Current.Session["LISTA_PRAW"] = slLista;
        }
        /// <summary>
        /// Rebuilds the whole permission list for the company from W_UZYTK_PRAWA_LISTA. It returns
        /// false with errMsg on a query failure.
        /// </summary>
        public static bool Ustaw( ref string errMsg)
        {
            bool wynik = true;
            // The list is cleared first so that keys missing from the new result do not stay
            // granted from an earlier load.
            System.Web.HttpContext.Current.Session["LISTA_PRAW"] = null;

            DataTable resultTable = new DataTable("W_UZYTK_PRAWA_LISTA");
            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(System.Web.HttpContext.Current.Session["ID_FIRMY"].ToString());
            cmd.Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.CommandText = "W_UZYTK_PRAWA_LISTA";
            SqlDataAdapter da1 = new SqlDataAdapter();
            da1.SelectCommand = cmd;
            try
            {
                da1.Fill(resultTable);
            }
            catch (Exception e)
            {
                errMsg = e.Message + " " + e.StackTrace;
                wynik = false;
            }
            // After a failed Fill the table has no rows, so the session list stays null and each
            // later Odczytaj goes to the database.
            for (int i = 0; i < resultTable.Rows.Count; i++)
            {

                Zapisz(resultTable.Rows[i]["KLUCZ"].ToString(), "T", Convert.ToChar(resultTable.Rows[i]["ODCZYT"]), Convert.ToChar(resultTable.Rows[i]["ZMIANA"]),
                    Convert.ToChar(resultTable.Rows[i]["DODAWANIE"]), Convert.ToChar(resultTable.Rows[i]["USUWANIE"]), Convert.ToChar(resultTable.Rows[i]["WYKONANIE"]));

            }
            return wynik;
        }

    }
}
