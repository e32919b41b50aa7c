/*
 * Typed DataSet holding one table whose columns are not declared here; the schema comes from
 * whatever loads the data. InitVars looks the table up by name and stores it in a field that the
 * public property returns. The constructor has to add the table before calling InitVars. Clone
 * repeats that binding for the copy. Factory overrides on the table make NewRow and Clone produce
 * the typed table and row classes, so the casts in the accessors hold.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Rozwiązanie umowy zlecenia (RAP_ROZWIAZANIE_UMOWY_ZLECENIE); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsWspolpracaZlecenie : System.Data.DataSet
    {
        /// <summary>
        /// Cached by InitVars and returned by the table property; it is null before InitVars runs
        /// or when no table with the expected name exists.
        /// </summary>
        private RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE;

        public DsWspolpracaZlecenie()
        {
            DataSetName = "DsWspolpracaZlecenie";
            // Added before InitVars(true) so the name lookup at the start of InitVars finds it.
            Tables.Add(new RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable());
            InitVars(true);
        }

        public RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable RAP_ROZWIAZANIE_UMOWY_ZLECENIE { get { return tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE; } }

        public override System.Data.DataSet Clone()
        {
            // The copy's tables are created through CreateInstance, so they are the typed class
            // and the field can be rebound to them.
            DsWspolpracaZlecenie cln = (DsWspolpracaZlecenie)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE = (RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable)Tables["RAP_ROZWIAZANIE_UMOWY_ZLECENIE"];
            // Checking for null leaves a set that has no such table usable, with its property
            // simply returning null.
            if (initTable && tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE != null) tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE.InitVars();
        }

        public partial class RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable : System.Data.TypedTableBase<RAP_ROZWIAZANIE_UMOWY_ZLECENIERow>
        {

            public RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable()
            {
                TableName = "RAP_ROZWIAZANIE_UMOWY_ZLECENIE";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// This is Rows.Count, so rows marked Deleted and not yet accepted are still counted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because every row is built by NewRowFromBuilder below.
            /// </summary>
            public RAP_ROZWIAZANIE_UMOWY_ZLECENIERow this[int index] { get { return (RAP_ROZWIAZANIE_UMOWY_ZLECENIERow)Rows[index]; } }

            public RAP_ROZWIAZANIE_UMOWY_ZLECENIERow NewRAP_ROZWIAZANIE_UMOWY_ZLECENIERow() { return (RAP_ROZWIAZANIE_UMOWY_ZLECENIERow)NewRow(); }

            public void AddRAP_ROZWIAZANIE_UMOWY_ZLECENIERow(RAP_ROZWIAZANIE_UMOWY_ZLECENIERow row) { Rows.Add(row); }

            /// <summary>
            /// Removes the row from the collection directly; no Deleted state is kept for a later
            /// update.
            /// </summary>
            public void RemoveRAP_ROZWIAZANIE_UMOWY_ZLECENIERow(RAP_ROZWIAZANIE_UMOWY_ZLECENIERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // DataTable.Clone creates the new instance through CreateInstance, which makes
                // this cast valid.
                RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable cln = (RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ROZWIAZANIE_UMOWY_ZLECENIERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_ROZWIAZANIE_UMOWY_ZLECENIERow); }
        }

        public partial class RAP_ROZWIAZANIE_UMOWY_ZLECENIERow : System.Data.DataRow
        {
            private RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE;

            internal RAP_ROZWIAZANIE_UMOWY_ZLECENIERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Keeps the owning table typed so the row can reach it without casting Table each
                // time.
                tableRAP_ROZWIAZANIE_UMOWY_ZLECENIE = (RAP_ROZWIAZANIE_UMOWY_ZLECENIEDataTable)Table;
            }
        }
    }
}
