/*
 * Gathers the tables for directory mail data: accounts in a group, the company's employees
 * matching those logins, mail groups and lists, aliases, directory and database redirects, and
 * account state. Every table is a nested DataTable subclass that only sets its name and columns.
 * The constructor adds one of each, so all eight exist, empty, from the start. The properties look
 * tables up by name and cast them, which depends on each class's TableName matching the property's
 * key. When the set is written with WriteXml, DataSetName, the table names and the column names
 * become element names.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Dane kont pracowników z katalogu LDAP i grup / list mailowych: pracownicy grupy (z katalogu
    /// i z bazy firmy), grupy i listy mailowe (S_GRUP_MAILOWYCH_LIST), aliasy, przekierowania
    /// (z katalogu i z bazy: KONTRAHENCI_PRZEKIEROWANIA_WWW_LIST) i stan konta. Zestaw jest też
    /// przesyłany jako XML do wydruków ZENDERIO (GrupyMailowePracownika, PracownicyWGrupieMailowej).
    /// </summary>
    public class DsLDAP : DataSet
    {
        public DsLDAP()
        {
            DataSetName = "DsLDAP";
            // Adding a table whose name is already present throws DuplicateNameException, so each
            // name appears once.
            Tables.Add(new PRACOWNICY_W_GRUPIE_MAILOWEJDataTable());
            Tables.Add(new PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LISTDataTable());
            Tables.Add(new S_GRUP_MAILOWYCHDataTable());
            Tables.Add(new S_GRUP_MAILOWYCH_LISTDataTable());
            Tables.Add(new ALIASYDataTable());
            Tables.Add(new PRZEKIEROWANIADataTable());
            Tables.Add(new PRZEKIEROWANIA_KOLKAPDataTable());
            Tables.Add(new STATUS_KONTADataTable());
        }

        /// <summary>
        /// Returns null if a table of that name has been removed, and throws InvalidCastException
        /// if it has been replaced by a table of another class.
        /// </summary>
        public PRACOWNICY_W_GRUPIE_MAILOWEJDataTable PRACOWNICY_W_GRUPIE_MAILOWEJ { get { return (PRACOWNICY_W_GRUPIE_MAILOWEJDataTable)Tables["PRACOWNICY_W_GRUPIE_MAILOWEJ"]; } }
        public PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LISTDataTable PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST { get { return (PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LISTDataTable)Tables["PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST"]; } }
        public S_GRUP_MAILOWYCHDataTable S_GRUP_MAILOWYCH { get { return (S_GRUP_MAILOWYCHDataTable)Tables["S_GRUP_MAILOWYCH"]; } }
        public S_GRUP_MAILOWYCH_LISTDataTable S_GRUP_MAILOWYCH_LIST { get { return (S_GRUP_MAILOWYCH_LISTDataTable)Tables["S_GRUP_MAILOWYCH_LIST"]; } }
        public ALIASYDataTable ALIASY { get { return (ALIASYDataTable)Tables["ALIASY"]; } }
        public PRZEKIEROWANIADataTable PRZEKIEROWANIA { get { return (PRZEKIEROWANIADataTable)Tables["PRZEKIEROWANIA"]; } }
        public PRZEKIEROWANIA_KOLKAPDataTable PRZEKIEROWANIA_KOLKAP { get { return (PRZEKIEROWANIA_KOLKAPDataTable)Tables["PRZEKIEROWANIA_KOLKAP"]; } }
        public STATUS_KONTADataTable STATUS_KONTA { get { return (STATUS_KONTADataTable)Tables["STATUS_KONTA"]; } }

        /// <summary>Konta z katalogu należące do grupy / listy: login (uid) i kontrahent (KolSYNORIX).</summary>
        public class PRACOWNICY_W_GRUPIE_MAILOWEJDataTable : DataTable
        {
            public PRACOWNICY_W_GRUPIE_MAILOWEJDataTable()
            {
                TableName = "PRACOWNICY_W_GRUPIE_MAILOWEJ";
                // Column names keep the casing used here; DataColumnCollection lookups by name
                // fall back to a case-insensitive match only when no exact match exists.
                Columns.Add("uid", typeof(string));
                Columns.Add("KolSYNORIX", typeof(string));
            }

            protected override DataTable CreateInstance() { return new PRACOWNICY_W_GRUPIE_MAILOWEJDataTable(); }
        }

        /// <summary>Pracownicy firmy o loginach z grupy (Z_FIRMY = 'T': zatrudnieni w bieżącej firmie).</summary>
        public class PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LISTDataTable : DataTable
        {
            public PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LISTDataTable()
            {
                TableName = "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST";
                Columns.Add("ID_PRACOWNIKA", typeof(Guid));
                // ID_KONTRAHENTA is a string column here while ID_PRACOWNIKA is a Guid, so
                // comparing it with Guid columns elsewhere needs a conversion.
                Columns.Add("ID_KONTRAHENTA", typeof(string));
                Columns.Add("WWW_LOGIN", typeof(string));
                Columns.Add("IMIE", typeof(string));
                Columns.Add("NAZWISKO", typeof(string));
                Columns.Add("STANOWISKO", typeof(string));
                Columns.Add("JEDNOSTKA", typeof(string));
                // Z_FIRMY is a text flag, not a bool, so it is tested by comparing its text with
                // "T".
                Columns.Add("Z_FIRMY", typeof(string));
            }

            protected override DataTable CreateInstance() { return new PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LISTDataTable(); }
        }

        /// <summary>
        /// Grupy (GRUPA = 'T') i listy mailowe: z bazy albo z konta pracownika w katalogu;
        /// GRUPA_BOOL i WYBRANA wypełnia kod strony.
        /// </summary>
        public class S_GRUP_MAILOWYCHDataTable : DataTable
        {
            /// <summary>
            /// Has the same five columns as S_GRUP_MAILOWYCH_LIST plus GRUPA_BOOL and WYBRANA, so
            /// data merged from the list table by column name fills the shared five and leaves the
            /// two bool columns as DBNull.
            /// </summary>
            public S_GRUP_MAILOWYCHDataTable()
            {
                TableName = "S_GRUP_MAILOWYCH";
                Columns.Add("ID_GRUPY", typeof(Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("EMAIL", typeof(string));
                Columns.Add("GRUPA", typeof(string));
                Columns.Add("AKTYWNA", typeof(string));
                // GRUPA_BOOL and WYBRANA are bools, unlike the text in GRUPA and AKTYWNA; until
                // they are set they hold DBNull, not false.
                Columns.Add("GRUPA_BOOL", typeof(bool));
                Columns.Add("WYBRANA", typeof(bool));
            }

            /// <summary>
            /// As in every table here, this lets Clone and Copy keep the subclass and its columns.
            /// </summary>
            protected override DataTable CreateInstance() { return new S_GRUP_MAILOWYCHDataTable(); }
        }

        /// <summary>Wszystkie grupy i listy mailowe (opis NAZWA adresu EMAIL).</summary>
        public class S_GRUP_MAILOWYCH_LISTDataTable : DataTable
        {
            public S_GRUP_MAILOWYCH_LISTDataTable()
            {
                TableName = "S_GRUP_MAILOWYCH_LIST";
                Columns.Add("ID_GRUPY", typeof(Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("EMAIL", typeof(string));
                Columns.Add("GRUPA", typeof(string));
                Columns.Add("AKTYWNA", typeof(string));
            }

            protected override DataTable CreateInstance() { return new S_GRUP_MAILOWYCH_LISTDataTable(); }
        }

        /// <summary>Aliasy konta.</summary>
        public class ALIASYDataTable : DataTable
        {
            /// <summary>
            /// ALIASY and PRZEKIEROWANIA have the same single ADRES column but stay separate
            /// tables.
            /// </summary>
            public ALIASYDataTable()
            {
                TableName = "ALIASY";
                Columns.Add("ADRES", typeof(string));
            }

            protected override DataTable CreateInstance() { return new ALIASYDataTable(); }
        }

        /// <summary>Przekierowania ustawione na koncie w katalogu.</summary>
        public class PRZEKIEROWANIADataTable : DataTable
        {
            public PRZEKIEROWANIADataTable()
            {
                TableName = "PRZEKIEROWANIA";
                Columns.Add("ADRES", typeof(string));
            }

            protected override DataTable CreateInstance() { return new PRZEKIEROWANIADataTable(); }
        }

        /// <summary>
        /// Przekierowania zapisane w bazie (z datami); BLOKADA przychodzi jako T/N, strona zamienia
        /// ją na pozycję listy akcji (0, 1, 2).
        /// </summary>
        public class PRZEKIEROWANIA_KOLKAPDataTable : DataTable
        {
            public PRZEKIEROWANIA_KOLKAPDataTable()
            {
                TableName = "PRZEKIEROWANIA_KOLKAP";
                // Unlike PRZEKIEROWANIA, these rows carry their own Guid key and the ID_KTH_ALT
                // they belong to.
                Columns.Add("ID_PRZEKIEROWANIA", typeof(Guid));
                Columns.Add("ID_KTH_ALT", typeof(Guid));
                Columns.Add("PRZEKIEROWANIE_EMAIL", typeof(string));
                // DATA_OD and DATA_DO hold DateTime values, and an unset date is DBNull.
                Columns.Add("DATA_OD", typeof(DateTime));
                Columns.Add("DATA_DO", typeof(DateTime));
                // BLOKADA is stored as text; any mapping to a list position happens outside this
                // table.
                Columns.Add("BLOKADA", typeof(string));
            }

            protected override DataTable CreateInstance() { return new PRZEKIEROWANIA_KOLKAPDataTable(); }
        }

        /// <summary>Stan konta w katalogu.</summary>
        public class STATUS_KONTADataTable : DataTable
        {
            public STATUS_KONTADataTable()
            {
                TableName = "STATUS_KONTA";
                // CN and MAIL are the only columns, and the table has no key column.
                Columns.Add("CN", typeof(string));
                Columns.Add("MAIL", typeof(string));
            }

            protected override DataTable CreateInstance() { return new STATUS_KONTADataTable(); }
        }
    }
}
