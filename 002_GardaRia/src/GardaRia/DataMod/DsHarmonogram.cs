/*
 * Declares the DsHarmonogram typed DataSet. Its constructor adds the attendance-card list and the
 * absence dictionary, then calls a partial method that adds the schedule tables defined in the
 * other part of the class. Both tables here override the row-creation hooks, so rows and copies
 * are typed. The card-list row exposes typed string properties, and the dictionary row gets its
 * accessors from the other part.
 */
namespace GardaRia.DataMod
{
    /// <summary>
    /// Harmonogramy i karty ewidencji obecności (KARTY_EWIDENCJI_OBECNOSCI_LIST), słownik absencji (S_ABSENCJI_LIST).
    /// </summary>
    public partial class DsHarmonogram : System.Data.DataSet
    {
        public DsHarmonogram()
        {
            // The name set here becomes the root element when the DataSet is written as XML.
            DataSetName = "DsHarmonogram";
            Tables.Add(new KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable());
            Tables.Add(new S_ABSENCJI_LISTDataTable());
            // Runs after the two base tables are added. If no part implemented this partial
            // method, the call would be compiled away and the schedule tables would be missing.
            DodajTabeleHarmonogramu();
        }

        partial void DodajTabeleHarmonogramu();

        /// <summary>
        /// Looks the table up by name; this must match the TableName set in
        /// S_ABSENCJI_LISTDataTable.
        /// </summary>
        public S_ABSENCJI_LISTDataTable S_ABSENCJI_LIST { get { return (S_ABSENCJI_LISTDataTable)Tables["S_ABSENCJI_LIST"]; } }

        public KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable KARTY_EWIDENCJI_OBECNOSCI_LIST { get { return (KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable)Tables["KARTY_EWIDENCJI_OBECNOSCI_LIST"]; } }

        public partial class KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable : System.Data.TypedTableBase<KARTY_EWIDENCJI_OBECNOSCI_LISTRow>
        {
            public KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable()
            {
                TableName = "KARTY_EWIDENCJI_OBECNOSCI_LIST";
                // The three columns read through the typed string properties of
                // KARTY_EWIDENCJI_OBECNOSCI_LISTRow.
                Columns.Add("STATUS", typeof(string));
                Columns.Add("PRAWO_ZAMKNIECIA", typeof(string));
                Columns.Add("PRAWO_AKCEPTACJI", typeof(string));
            }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public KARTY_EWIDENCJI_OBECNOSCI_LISTRow this[int index] { get { return (KARTY_EWIDENCJI_OBECNOSCI_LISTRow)Rows[index]; } }

            public KARTY_EWIDENCJI_OBECNOSCI_LISTRow NewKARTY_EWIDENCJI_OBECNOSCI_LISTRow() { return (KARTY_EWIDENCJI_OBECNOSCI_LISTRow)NewRow(); }

            /// <summary>
            /// A row from the method above becomes part of the table only when added here, and
            /// adding it twice throws.
            /// </summary>
            public void AddKARTY_EWIDENCJI_OBECNOSCI_LISTRow(KARTY_EWIDENCJI_OBECNOSCI_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Clone and Copy call this, so copies keep the typed class.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new KARTY_EWIDENCJI_OBECNOSCI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(KARTY_EWIDENCJI_OBECNOSCI_LISTRow); }
        }

        public partial class KARTY_EWIDENCJI_OBECNOSCI_LISTRow : System.Data.DataRow
        {
            internal KARTY_EWIDENCJI_OBECNOSCI_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The getter casts the cell straight to string, so a DBNull cell throws
            /// InvalidCastException. Check IsNull("STATUS") before reading a value that may be
            /// empty; the two PRAWO_ properties below behave the same way.
            /// </summary>
            public string STATUS { get { return (string)this["STATUS"]; } set { this["STATUS"] = value; } }
            public string PRAWO_ZAMKNIECIA { get { return (string)this["PRAWO_ZAMKNIECIA"]; } set { this["PRAWO_ZAMKNIECIA"] = value; } }
            public string PRAWO_AKCEPTACJI { get { return (string)this["PRAWO_AKCEPTACJI"]; } set { this["PRAWO_AKCEPTACJI"] = value; } }
        }

        public partial class S_ABSENCJI_LISTDataTable : System.Data.TypedTableBase<S_ABSENCJI_LISTRow>
        {
            public S_ABSENCJI_LISTDataTable()
            {
                TableName = "S_ABSENCJI_LIST";
                // ID_ABSENCJI is typed Guid, and the ID_ABSENCJI accessor in the other part parses
                // it back from text.
                Columns.Add("ID_ABSENCJI", typeof(System.Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("KOD", typeof(string));
                // KOD_NAZWA is its own column, filled by the source, and is not computed here from
                // KOD and NAZWA.
                Columns.Add("KOD_NAZWA", typeof(string));
                Columns.Add("ZUS_EDYCJA", typeof(string));
                Columns.Add("ZWOLNIENIE_LEK", typeof(string));
                Columns.Add("POKAZ_WWW", typeof(string));
                // SEKWENCJA is an int, so it sorts numerically and not as text.
                Columns.Add("SEKWENCJA", typeof(int));
                Columns.Add("WOLNY_ODEBRANY", typeof(string));
                Columns.Add("POKAZ_KARTA_EWIDENCJI", typeof(string));
                Columns.Add("WNIOSEK_O_URLOP", typeof(string));
                Columns.Add("ZZSU", typeof(string));
            }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public S_ABSENCJI_LISTRow this[int index] { get { return (S_ABSENCJI_LISTRow)Rows[index]; } }

            public S_ABSENCJI_LISTRow NewS_ABSENCJI_LISTRow() { return (S_ABSENCJI_LISTRow)NewRow(); }

            public void AddS_ABSENCJI_LISTRow(S_ABSENCJI_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new S_ABSENCJI_LISTDataTable(); }

            /// <summary>
            /// Every dictionary row is an S_ABSENCJI_LISTRow, which gives it the ID_ABSENCJI and
            /// NAZWA accessors.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_ABSENCJI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_ABSENCJI_LISTRow); }
        }

        public partial class S_ABSENCJI_LISTRow : System.Data.DataRow
        {
            internal S_ABSENCJI_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }
    }
}
