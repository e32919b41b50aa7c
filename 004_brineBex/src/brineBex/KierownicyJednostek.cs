/*
 * Provides three read-only lookups backed by stored procedures. Unit managers and mail forwarding
 * addresses are loaded into serializable List<T> types, whose Pobierz appends one object per
 * result row. The address book is rendered as a CSV byte array. Row values are read through
 * Przelozony.Pole, so a missing column or a database NULL becomes a null string. The list and item
 * types keep parameterless constructors and XmlRoot names so XmlSerializer can turn them into XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// Kierownicy jednostek firmy (np. do wyboru przełożonego przy przypomnieniu hasła).
    /// </summary>
    [XmlRoot("KierownicyJednostek")]
    public class KierownicyJednostek : List<KierownikJednostki>
    {
        public KierownicyJednostek()
        {
        }

        /// <summary>
        /// Appends without clearing, so calling Pobierz twice on one instance duplicates every
        /// manager.
        /// </summary>
        public void Pobierz(string connString, Guid idFirmy)
        {
            SqlCommand command = new SqlCommand("dbo.KIEROWNICY_JEDNOSTEK_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                KierownikJednostki k = new KierownikJednostki();
                k.IdKierownika = Przelozony.Pole(r, "ID_KIEROWNIKA");
                k.Imie = Przelozony.Pole(r, "IMIE");
                k.Nazwisko = Przelozony.Pole(r, "NAZWISKO");
                k.Jednostka = Przelozony.Pole(r, "JEDNOSTKA");
                base.Add(k);
            }
        }
    }

    public class KierownikJednostki
    {
        public string IdKierownika { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Jednostka { get; set; }
    }

    /// <summary>
    /// Adresy e-mail, na które przekierowana jest poczta użytkownika.
    /// </summary>
    [XmlRoot("Przekierowania")]
    public class Przekierowania : List<Przekierowanie>
    {
        public Przekierowania()
        {
        }

        public void Pobierz(string connString, Guid idFirmy, string login, string haslo)
        {
            SqlCommand command = new SqlCommand("dbo.PRZEKIEROWANIA_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);
            // Rows are selected by company and login, with the login sent as VarChar(256).
            command.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256).Value = login;

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                base.Add(new Przekierowanie(Przelozony.Pole(r, "EMAIL")));
            }
        }
    }

    public class Przekierowanie
    {
        /// <summary>
        /// Parameterless constructor kept for XmlSerializer, which needs it to create items while
        /// deserializing.
        /// </summary>
        public Przekierowanie()
        {
        }

        public Przekierowanie(string email)
        {
            this.Email = email;
        }

        public string Email { get; set; }
    }

    /// <summary>
    /// Książka adresowa firmy jako plik CSV (separator ';', kodowanie UTF-8).
    /// </summary>
    public class KsiazkaAdresowa
    {
        /// <param name="fraza">fragment nazwiska, imienia lub jednostki; pusty - wszyscy</param>
        public bool PobierzCsv(string connString, Guid idFirmy, string fraza, ref byte[] csv)
        {
            SqlCommand command = new SqlCommand("dbo.KSIAZKA_ADRESOWA_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_FIRMY", idFirmy);
            // A null, empty or whitespace-only phrase is sent as NULL; any other phrase is trimmed
            // first.
            command.Parameters.Add("@P_FRAZA", SqlDbType.VarChar, 100).Value =
                string.IsNullOrWhiteSpace(fraza) ? (object)DBNull.Value : fraza.Trim();

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);

            StringBuilder sb = new StringBuilder();
            List<string> pola = new List<string>();
            // The header row is built from the result's column names, so the CSV columns follow
            // whatever the procedure returns.
            foreach (DataColumn c in tabela.Columns) pola.Add(c.ColumnName);
            sb.AppendLine(string.Join(";", pola));
            foreach (DataRow r in tabela.Rows)
            {
                pola.Clear();
                foreach (DataColumn c in tabela.Columns)
                {
                    string wartosc = r[c] == DBNull.Value ? "" : r[c].ToString();
                    // A value containing ';', a quote or a line break is wrapped in quotes with
                    // inner quotes doubled, so a"b;c becomes "a""b;c"; NULL becomes an empty
                    // field.
                    if (wartosc.IndexOfAny(new[] { ';', '"', '\n', '\r' }) >= 0)
                        wartosc = "\"" + wartosc.Replace("\"", "\"\"") + "\"";
                    pola.Add(wartosc);
                }
                sb.AppendLine(string.Join(";", pola));
            }

            // The output is the three-byte UTF-8 byte order mark followed by the encoded text:
            // with 10 text bytes, csv grows to 13 and the text is copied in starting at index 3.
            csv = new UTF8Encoding(true).GetPreamble();
            byte[] tresc = Encoding.UTF8.GetBytes(sb.ToString());
            Array.Resize(ref csv, csv.Length + tresc.Length);
            Array.Copy(tresc, 0, csv, csv.Length - tresc.Length, tresc.Length);
            return true;
        }
    }
}
