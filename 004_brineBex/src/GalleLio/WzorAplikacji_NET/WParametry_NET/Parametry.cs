/*
 * Keeps named parameters in memory and can fetch missing ones from the database. Ustaw adds or
 * replaces a value, and the one-argument Odczytaj returns a value or null. The two-argument
 * Odczytaj falls back to the W_OPCJA_ODCZYT stored procedure, which only works once CONNECTION, a
 * SqlConnection, and ID_FIRMY, the text of a Guid, have been stored with Ustaw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace GalleLio.WzorAplikacji_NET.WParametry_NET {
    public class Parametry {
        //-------------------------------------------[ Niestatyczne zmienne ]----
        private SortedList listaParametrow;
        //-----------------------------------------------------[ Konstruktory ]----
        public Parametry() {
            // A non-generic SortedList orders its keys by comparison, so every key must be
            // comparable with the others, in practice all of one type such as string, and null
            // keys are rejected.
            listaParametrow = new SortedList();
        }
        //---------------------------------------------------------[ Metody ]----

        /// <summary>
        /// Metoda odczytująca wartość parametru
        /// </summary>
        /// <param name="nazwaParametru">nazwa parametru</param>
        /// <returns>obiekt typu object</returns>
        public object Odczytaj(object nazwaParametru) {
            // Returns null both for a missing name and for a name stored with a null value; the
            // caller cannot tell the two apart.
            if (listaParametrow.Contains(nazwaParametru)) {
                return listaParametrow[nazwaParametru];
            }
            return null;
        }

        /// <summary>
        /// Metoda ustawiająca wartość parametru
        /// </summary>
        /// <param name="nazwaParametru">nazwa ustawianego parametru</param>
        /// <param name="wartoscParametru">wartość ustawiana</param>
        public void Ustaw(object nazwaParametru, object wartoscParametru) {
            // Replacing an existing entry, rather than adding again, keeps each name to a single
            // entry.
            if (listaParametrow.Contains(nazwaParametru)) {
                listaParametrow[nazwaParametru] = wartoscParametru;
            } else {
                listaParametrow.Add(nazwaParametru, wartoscParametru);
            }
        }

        /// <summary>
        /// Metoda odczytująca wartość parametru z bazy
        /// </summary>
        /// <param name="nazwaParametru">nazwa odczytywanego parametru</param>
        /// <param name="typ">typ odczytywanego parametru</param>
        /// <returns>obiekt typu object</returns>
        public object Odczytaj(object nazwaParametru, object typ) {
            if (listaParametrow.Contains(nazwaParametru)) {
                return listaParametrow[nazwaParametru];
            } else {
                // Without both CONNECTION and ID_FIRMY the database is not queried and null is
                // returned.
                if (listaParametrow.Contains("CONNECTION") && listaParametrow.Contains("ID_FIRMY")) {
                    object retVal;
                    SqlCommand cmd = new SqlCommand();
                    // This cast and the Guid built below run before the try block, so a CONNECTION
                    // of another type or an ID_FIRMY that is not Guid text throws to the caller
                    // instead of giving null.
                    cmd.Connection = (SqlConnection)this.Odczytaj("CONNECTION");
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.CommandText="W_OPCJA_ODCZYT";
                    cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
                    cmd.Parameters.Add("@P_NAZWA", System.Data.SqlDbType.VarChar, 50);
                    cmd.Parameters.Add("@P_TYP_WARTOSCI", System.Data.SqlDbType.VarChar, 4);
                    cmd.Parameters.Add("@P_ONLINE_WYMAGANE",System.Data.SqlDbType.Char,1);
                    cmd.Parameters.Add("@P_WARTOSC", System.Data.SqlDbType.VarChar, 2000);
                    cmd.Parameters["@P_ID_FIRMY"].Value = new Guid(this.Odczytaj("ID_FIRMY").ToString());
                    cmd.Parameters["@P_NAZWA"].Value = nazwaParametru.ToString();
                    cmd.Parameters["@P_TYP_WARTOSCI"].Value = typ.ToString();
                    cmd.Parameters["@P_WARTOSC"].Direction = System.Data.ParameterDirection.Output;
                    cmd.Parameters["@P_ONLINE_WYMAGANE"].Direction = System.Data.ParameterDirection.Output;

                    // Records whether this call opened the connection, so the connection is closed
                    // only in that case; a connection that was already open stays open.
                    bool Wykonujemy = false;
                    try {
                        if (cmd.Connection.State != System.Data.ConnectionState.Open) {
                            cmd.Connection.Open();
                            Wykonujemy = true;
                        }
                        cmd.ExecuteNonQuery();
                        // The fetched value is returned but not stored with Ustaw, so each call
                        // for a missing name queries the database again; a SQL NULL output arrives
                        // as DBNull.Value, not as null.
                        retVal = cmd.Parameters["@P_WARTOSC"].Value;
                    } catch (Exception) {
                        // Any failure, including a connection that cannot be opened, becomes a
                        // null result.
                        retVal = null;
                    }finally{
                        if (Wykonujemy)
                            cmd.Connection.Close();
                    }
                    return retVal;
                }
                return null;
            }
        }
    }
}
