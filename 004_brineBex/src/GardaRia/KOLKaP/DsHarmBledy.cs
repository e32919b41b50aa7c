/*
 * Holds two typed report tables in one DataSet. The constructor creates them with a name but no
 * columns, so their columns appear only when data is loaded into them. InitVars caches each table
 * in a field, and both the set and each table re-run it after Clone so the references point at the
 * copy's own tables. Every row is created through NewRowFromBuilder as the table's own row class,
 * which lets the indexer and the New…Row methods cast without failing.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Błędy harmonogramów: pracownika (RAP_HARM_BLEDY) i zestawienie zbiorcze (RAP_HARM_BLEDY_ZBIORCZO);
    /// kolumny przychodzą z procedur.
    /// </summary>
    public partial class DsHarmBledy : System.Data.DataSet
    {
        /// <summary>
        /// Filled only by InitVars from the Tables collection. The public properties return these
        /// fields directly, so they are null until InitVars has run.
        /// </summary>
        private RAP_HARM_BLEDYDataTable tableRAP_HARM_BLEDY;
        private RAP_HARM_BLEDY_ZBIORCZODataTable tableRAP_HARM_BLEDY_ZBIORCZO;

        public DsHarmBledy()
        {
            DataSetName = "DsHarmBledy";
            // Both tables must be in Tables before InitVars(true), because it finds them by name;
            // a table added later would leave its field null.
            Tables.Add(new RAP_HARM_BLEDYDataTable());
            Tables.Add(new RAP_HARM_BLEDY_ZBIORCZODataTable());
            InitVars(true);
        }

        public RAP_HARM_BLEDYDataTable RAP_HARM_BLEDY { get { return tableRAP_HARM_BLEDY; } }
        public RAP_HARM_BLEDY_ZBIORCZODataTable RAP_HARM_BLEDY_ZBIORCZO { get { return tableRAP_HARM_BLEDY_ZBIORCZO; } }

        /// <summary>
        /// base.Clone copies the schema but no rows. InitVars(true) then re-reads the clone's
        /// fields from its own Tables collection, so they refer to the copied tables.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            DsHarmBledy cln = (DsHarmBledy)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// Looks each table up by its TableName. A missing name gives null, which the checks skip.
        /// When initTable is false, only the fields are refreshed and the tables' own InitVars is
        /// not called.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            tableRAP_HARM_BLEDY = (RAP_HARM_BLEDYDataTable)Tables["RAP_HARM_BLEDY"];
            if (initTable && tableRAP_HARM_BLEDY != null) tableRAP_HARM_BLEDY.InitVars();
            tableRAP_HARM_BLEDY_ZBIORCZO = (RAP_HARM_BLEDY_ZBIORCZODataTable)Tables["RAP_HARM_BLEDY_ZBIORCZO"];
            if (initTable && tableRAP_HARM_BLEDY_ZBIORCZO != null) tableRAP_HARM_BLEDY_ZBIORCZO.InitVars();
        }

        public partial class RAP_HARM_BLEDYDataTable : System.Data.TypedTableBase<RAP_HARM_BLEDYRow>
        {

            /// <summary>
            /// The name set here must equal the string the set's InitVars looks up, or that field
            /// stays null.
            /// </summary>
            public RAP_HARM_BLEDYDataTable()
            {
                TableName = "RAP_HARM_BLEDY";
                InitVars();
            }

            /// <summary>
            /// Empty because this table declares no columns to cache; the set's InitVars and this
            /// table's Clone still call it.
            /// </summary>
            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// An index outside 0..Count-1 makes Rows throw. The cast holds because
            /// NewRowFromBuilder makes every row of this table a RAP_HARM_BLEDYRow.
            /// </summary>
            public RAP_HARM_BLEDYRow this[int index] { get { return (RAP_HARM_BLEDYRow)Rows[index]; } }

            /// <summary>
            /// The new row is detached and has the table's current schema; it joins Rows only after
            /// AddRAP_HARM_BLEDYRow.
            /// </summary>
            public RAP_HARM_BLEDYRow NewRAP_HARM_BLEDYRow() { return (RAP_HARM_BLEDYRow)NewRow(); }

            public void AddRAP_HARM_BLEDYRow(RAP_HARM_BLEDYRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove takes the row out of the collection at once instead of marking it
            /// Deleted.
            /// </summary>
            public void RemoveRAP_HARM_BLEDYRow(RAP_HARM_BLEDYRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_HARM_BLEDYDataTable cln = (RAP_HARM_BLEDYDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Base Clone and Copy create the new table through this method; a plain DataTable here
            /// would make the cast in Clone fail.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_HARM_BLEDYDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_HARM_BLEDYRow(builder); }

            /// <summary>
            /// DataTable uses this type when it builds row arrays for the table.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_HARM_BLEDYRow); }
        }

        public partial class RAP_HARM_BLEDYRow : System.Data.DataRow
        {
            private RAP_HARM_BLEDYDataTable tableRAP_HARM_BLEDY;

            internal RAP_HARM_BLEDYRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Keeps the owning table, already cast, taken from the Table the builder attached.
                tableRAP_HARM_BLEDY = (RAP_HARM_BLEDYDataTable)Table;
            }
        }

        public partial class RAP_HARM_BLEDY_ZBIORCZODataTable : System.Data.TypedTableBase<RAP_HARM_BLEDY_ZBIORCZORow>
        {

            public RAP_HARM_BLEDY_ZBIORCZODataTable()
            {
                // Uses the same pattern as RAP_HARM_BLEDYDataTable: a name, no columns, and an
                // empty InitVars.
                TableName = "RAP_HARM_BLEDY_ZBIORCZO";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_HARM_BLEDY_ZBIORCZORow this[int index] { get { return (RAP_HARM_BLEDY_ZBIORCZORow)Rows[index]; } }

            public RAP_HARM_BLEDY_ZBIORCZORow NewRAP_HARM_BLEDY_ZBIORCZORow() { return (RAP_HARM_BLEDY_ZBIORCZORow)NewRow(); }

            public void AddRAP_HARM_BLEDY_ZBIORCZORow(RAP_HARM_BLEDY_ZBIORCZORow row) { Rows.Add(row); }

            public void RemoveRAP_HARM_BLEDY_ZBIORCZORow(RAP_HARM_BLEDY_ZBIORCZORow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_HARM_BLEDY_ZBIORCZODataTable cln = (RAP_HARM_BLEDY_ZBIORCZODataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_HARM_BLEDY_ZBIORCZODataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_HARM_BLEDY_ZBIORCZORow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_HARM_BLEDY_ZBIORCZORow); }
        }

        public partial class RAP_HARM_BLEDY_ZBIORCZORow : System.Data.DataRow
        {
            private RAP_HARM_BLEDY_ZBIORCZODataTable tableRAP_HARM_BLEDY_ZBIORCZO;

            internal RAP_HARM_BLEDY_ZBIORCZORow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_HARM_BLEDY_ZBIORCZO = (RAP_HARM_BLEDY_ZBIORCZODataTable)Table;
            }
        }
    }
}
