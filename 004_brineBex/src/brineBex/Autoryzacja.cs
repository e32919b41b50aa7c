/*
 * Checks an application's password. The password is encrypted with
 * SzyfrowanieHasel.SzyfrujUnicodeToByte, and the stored procedure APLIKACJE_HASLA_SPRAWDZ receives
 * only those ciphertext bytes, never the plain text, and reports a one-character verdict.
 */
using System;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;
using GalleLio;

namespace brineBex
{
    public class Autoryzacja
    {
        public Autoryzacja() { }

        public static bool Autoryzuj(string connString, string idAplikacji, string haslo)
        {
            bool zwrot = false;

            // Zaszyfruj podane hasło
            byte[] zakodowanyStrumien = SzyfrowanieHasel.SzyfrujUnicodeToByte(haslo);

            using (SqlCommand sqlCommand = new SqlCommand())
            {
                sqlCommand.CommandText = "dbo.APLIKACJE_HASLA_SPRAWDZ";
                sqlCommand.CommandType = CommandType.StoredProcedure;
                sqlCommand.Connection = new SqlConnection(connString);
                // new Guid throws FormatException when idAplikacji is not a GUID string, before
                // the database is called.
                sqlCommand.Parameters.AddWithValue("@P_ID_APLIKACJI", new Guid(idAplikacji));
                sqlCommand.Parameters.Add("@P_HASLO", SqlDbType.VarBinary, 200);
                sqlCommand.Parameters.Add("@P_WYNIK", SqlDbType.VarChar, 1);
                sqlCommand.Parameters["@P_WYNIK"].Direction = ParameterDirection.Output;
                sqlCommand.Parameters["@P_HASLO"].Value = zakodowanyStrumien;

                Data.WykonajCommand(sqlCommand);

                // Only "T", in either case, gives true. Any other value, or none, leaves the
                // result false.
                if (sqlCommand.Parameters["@P_WYNIK"].Value != null)
                    zwrot = sqlCommand.Parameters["@P_WYNIK"].Value.ToString().ToUpper() == "T";
            }

            return zwrot;
        }
    }
}
