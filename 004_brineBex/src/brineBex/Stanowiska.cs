/*
 * Loads two company dictionaries from stored procedures into serializable lists: Stanowiska holds
 * a company's positions and TelefonyPracownika holds one employee's phones. Each Pobierz builds a
 * command, fills a DataTable through GalleLio.Data.GetTable, and maps each row's columns with
 * Przelozony.Pole into a new item appended to the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// Słownik stanowisk firmy.
    /// </summary>
    [XmlRoot("Stanowiska")]
    public class Stanowiska : List<Stanowisko>
    {
        public Stanowiska()
        {
        }

        public void Pobierz(string connString, string idFirmy)
        {
            SqlCommand command = new SqlCommand("dbo.S_STANOWISK_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            // new Guid throws before any database call when idFirmy is null or is not a GUID
            // string.
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            // Rows are appended without clearing the list, so calling Pobierz twice on one
            // instance leaves each position in it twice.
            foreach (DataRow r in tabela.Rows)
            {
                Stanowisko s = new Stanowisko();
                s.IdStanowiska = Przelozony.Pole(r, "ID_STANOWISKA");
                s.Nazwa = Przelozony.Pole(r, "NAZWA");
                s.Kod = Przelozony.Pole(r, "KOD");
                base.Add(s);
            }
        }
    }

    public class Stanowisko
    {
        public string IdStanowiska { get; set; }
        public string Nazwa { get; set; }
        public string Kod { get; set; }
    }

    /// <summary>
    /// Telefony komórkowe pracownika.
    /// </summary>
    [XmlRoot("TelefonyPracownika")]
    public class TelefonyPracownika : List<TelefonPracownika>
    {
        public TelefonyPracownika()
        {
        }

        public void Pobierz(string connString, string idFirmy, string idKthAltPracownika)
        {
            SqlCommand command = new SqlCommand("dbo.TELEFONY_PRACOWNIKA_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            // Both identifiers go through new Guid, so if either one is null or malformed the call
            // stops before the procedure runs.
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_PRACOWNIKA", new Guid(idKthAltPracownika));

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                TelefonPracownika t = new TelefonPracownika();
                t.Numer = Przelozony.Pole(r, "NUMER");
                t.Rodzaj = Przelozony.Pole(r, "RODZAJ");
                base.Add(t);
            }
        }
    }

    public class TelefonPracownika
    {
        public string Numer { get; set; }
        public string Rodzaj { get; set; }
    }
}
