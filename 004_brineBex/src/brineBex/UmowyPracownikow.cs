/*
 * Reads employees' contracts and personal data from stored procedures into XML-serializable lists.
 * UmowyPracownikow and UmowyPracownikow2 share one query, UmowaPracownika.Wczytaj on
 * USLUGA_UMOWY_PRACOWNIKOW_LIST, and both map the contract columns through
 * UmowaPracownika.Wypelnij. UmowyPracownikow2 and Pracownicy also copy name, PESEL, e-mail and
 * WWW_LOGIN into UmowaPracownika2; Pracownicy queries USLUGA_PRACOWNICY_LIST, which takes an extra
 * contract-type filter. Every Pobierz appends rows to the list without clearing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// Umowy wiodące podanych pracowników (stanowisko, jednostka, jednostka MPZ); umowa wiodąca wg
    /// sekwencji 1-praca, 2-menadżerska, konsulting, 3-zlecenie, 4-dzieło.
    /// </summary>
    [XmlRoot("UmowyPracownikow")]
    public class UmowyPracownikow : List<UmowaPracownika>
    {
        public UmowyPracownikow()
        {
        }

        /// <param name="deneWejscioweXml">lista pracowników (xml), null - wszyscy</param>
        public void Pobierz(string connString, string idFirmy, string deneWejscioweXml)
        {
            // Each returned row becomes one item, in the order the procedure returns them, with
            // fields stored as the values Przelozony.Pole yields.
            foreach (DataRow r in UmowaPracownika.Wczytaj(connString, idFirmy, deneWejscioweXml).Rows)
            {
                UmowaPracownika u = new UmowaPracownika();
                u.Wypelnij(r);
                base.Add(u);
            }
        }
    }

    /// <summary>
    /// Jak UmowyPracownikow, z danymi pracownika.
    /// </summary>
    [XmlRoot("UmowyPracownikow2")]
    public class UmowyPracownikow2 : List<UmowaPracownika2>
    {
        public UmowyPracownikow2()
        {
        }

        public void Pobierz(string connString, string idFirmy, string deneWejscioweXml)
        {
            foreach (DataRow r in UmowaPracownika.Wczytaj(connString, idFirmy, deneWejscioweXml).Rows)
            {
                UmowaPracownika2 u = new UmowaPracownika2();
                u.Wypelnij(r);
                // These five columns are mapped the same way in Pracownicy.Pobierz, so a new
                // personal field must be added in both places.
                u.Imie = Przelozony.Pole(r, "IMIE");
                u.Nazwisko = Przelozony.Pole(r, "NAZWISKO");
                u.Pesel = Przelozony.Pole(r, "PESEL");
                u.Email = Przelozony.Pole(r, "EMAIL");
                u.Login = Przelozony.Pole(r, "WWW_LOGIN");
                base.Add(u);
            }
        }
    }

    /// <summary>
    /// Holds one contract row as strings. Dates stay as text from Przelozony.Pole, and the Synorix
    /// property takes the ID_KONTRAHENTA column.
    /// </summary>
    public class UmowaPracownika
    {
        public string IdKthAlt { get; set; }
        public string Synorix { get; set; }
        public string RodzajUmowy { get; set; }
        public string DataOd { get; set; }
        public string DataDo { get; set; }
        public string IdStanowiska { get; set; }
        public string Stanowisko { get; set; }
        public string IdMpz { get; set; }
        public string Jednostka { get; set; }
        public string IdMpzMpz { get; set; }
        public string JednostkaMpz { get; set; }

        /// <summary>
        /// Shared by UmowyPracownikow and UmowyPracownikow2 so that both read the same rows. It is
        /// internal and returns the filled DataTable rather than items.
        /// </summary>
        internal static DataTable Wczytaj(string connString, string idFirmy, string deneWejscioweXml)
        {
            SqlCommand command = new SqlCommand("dbo.USLUGA_UMOWY_PRACOWNIKOW_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            // The test is IsNullOrWhiteSpace, so null, empty or all-blank input such as "  " sends
            // SQL NULL, which the parameter doc describes as all employees. Any other text is
            // passed as an Xml parameter.
            command.Parameters.Add("@P_KONTRAHENCI_XML", SqlDbType.Xml).Value =
                string.IsNullOrWhiteSpace(deneWejscioweXml) ? (object)DBNull.Value : deneWejscioweXml;

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            return tabela;
        }

        /// <summary>
        /// Copies only the eleven contract columns. Callers building UmowaPracownika2 set the
        /// personal fields themselves after this call.
        /// </summary>
        internal void Wypelnij(DataRow r)
        {
            IdKthAlt = Przelozony.Pole(r, "ID_KTH_ALT");
            Synorix = Przelozony.Pole(r, "ID_KONTRAHENTA");
            RodzajUmowy = Przelozony.Pole(r, "RODZAJ_UMOWY");
            DataOd = Przelozony.Pole(r, "DATA_OD");
            DataDo = Przelozony.Pole(r, "DATA_DO");
            IdStanowiska = Przelozony.Pole(r, "ID_STANOWISKA");
            Stanowisko = Przelozony.Pole(r, "STANOWISKO");
            IdMpz = Przelozony.Pole(r, "ID_MPZ");
            Jednostka = Przelozony.Pole(r, "JEDNOSTKA");
            IdMpzMpz = Przelozony.Pole(r, "ID_MPZ_MPZ");
            JednostkaMpz = Przelozony.Pole(r, "JEDNOSTKA_MPZ");
        }
    }

    /// <summary>
    /// Adds personal data to the contract fields; filled by UmowyPracownikow2 and Pracownicy.
    /// </summary>
    public class UmowaPracownika2 : UmowaPracownika
    {
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Pesel { get; set; }
        public string Email { get; set; }
        public string Login { get; set; }
    }

    /// <summary>
    /// Pracownicy firmy (imię, nazwisko, identyfikatory, stanowisko, jednostka, jednostka MPZ) wg umowy wiodącej.
    /// </summary>
    [XmlRoot("Pracownicy")]
    public class Pracownicy : List<UmowaPracownika2>
    {
        public Pracownicy()
        {
        }

        /// <param name="idPracownikowXml">lista pracowników (xml), null - wszyscy</param>
        /// <param name="rodzajeUmowXml">rodzaje umów (xml), null - wszystkie</param>
        public void Pobierz(string connString, string idFirmy, string idPracownikowXml, string rodzajeUmowXml)
        {
            SqlCommand command = new SqlCommand("dbo.USLUGA_PRACOWNICY_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            // Both filters follow the same rule: null or whitespace becomes SQL NULL, meaning all
            // employees or all contract types.
            command.Parameters.Add("@P_KONTRAHENCI_XML", SqlDbType.Xml).Value =
                string.IsNullOrWhiteSpace(idPracownikowXml) ? (object)DBNull.Value : idPracownikowXml;
            command.Parameters.Add("@P_RODZAJE_UMOW_XML", SqlDbType.Xml).Value =
                string.IsNullOrWhiteSpace(rodzajeUmowXml) ? (object)DBNull.Value : rodzajeUmowXml;

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                UmowaPracownika2 p = new UmowaPracownika2();
                // Wypelnij reads the same contract column names from this procedure's rows as it
                // does from USLUGA_UMOWY_PRACOWNIKOW_LIST.
                p.Wypelnij(r);
                p.Imie = Przelozony.Pole(r, "IMIE");
                p.Nazwisko = Przelozony.Pole(r, "NAZWISKO");
                p.Pesel = Przelozony.Pole(r, "PESEL");
                p.Email = Przelozony.Pole(r, "EMAIL");
                p.Login = Przelozony.Pole(r, "WWW_LOGIN");
                base.Add(p);
            }
        }
    }
}
