/*
 * Typed DataSet with a single table; the table declares no columns, so its schema is whatever the
 * code that fills it adds. The constructor adds the table and then calls InitVars, which caches
 * the table reference in a field that the property returns. Clone copies the set and then re-runs
 * InitVars, so the copy's field points at the copy's own table and not at the source. Table and
 * row classes override the DataTable factory methods, so every row the table creates is the typed
 * row class.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Rozliczenie nadgodzin (RAP_ROZLICZENIE_NADGODZIN); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsRozliczenieNadgodzin : System.Data.DataSet
    {
        /// <summary>
        /// Set by InitVars and read by the table property; it stays null until InitVars has run.
        /// </summary>
        private RAP_ROZLICZENIE_NADGODZINDataTable tableRAP_ROZLICZENIE_NADGODZIN;

        public DsRozliczenieNadgodzin()
        {
            DataSetName = "DsRozliczenieNadgodzin";
            // The table must already be in Tables when InitVars runs, because InitVars finds it by
            // name.
            Tables.Add(new RAP_ROZLICZENIE_NADGODZINDataTable());
            InitVars(true);
        }

        public RAP_ROZLICZENIE_NADGODZINDataTable RAP_ROZLICZENIE_NADGODZIN { get { return tableRAP_ROZLICZENIE_NADGODZIN; } }

        public override System.Data.DataSet Clone()
        {
            // base.Clone builds the tables through CreateInstance, so the cast here and the cast
            // in InitVars succeed on the copy.
            DsRozliczenieNadgodzin cln = (DsRozliczenieNadgodzin)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            // The lookup returns null when no table has this name, and the field then stays null.
            tableRAP_ROZLICZENIE_NADGODZIN = (RAP_ROZLICZENIE_NADGODZINDataTable)Tables["RAP_ROZLICZENIE_NADGODZIN"];
            if (initTable && tableRAP_ROZLICZENIE_NADGODZIN != null) tableRAP_ROZLICZENIE_NADGODZIN.InitVars();
        }

        public partial class RAP_ROZLICZENIE_NADGODZINDataTable : System.Data.TypedTableBase<RAP_ROZLICZENIE_NADGODZINRow>
        {

            public RAP_ROZLICZENIE_NADGODZINDataTable()
            {
                TableName = "RAP_ROZLICZENIE_NADGODZIN";
                InitVars();
            }

            /// <summary>
            /// Empty: the table has no column fields to bind.
            /// </summary>
            internal void InitVars()
            {
            }

            /// <summary>
            /// Counts every entry in Rows, including rows marked Deleted that have not yet been
            /// accepted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public RAP_ROZLICZENIE_NADGODZINRow this[int index] { get { return (RAP_ROZLICZENIE_NADGODZINRow)Rows[index]; } }

            public RAP_ROZLICZENIE_NADGODZINRow NewRAP_ROZLICZENIE_NADGODZINRow() { return (RAP_ROZLICZENIE_NADGODZINRow)NewRow(); }

            public void AddRAP_ROZLICZENIE_NADGODZINRow(RAP_ROZLICZENIE_NADGODZINRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove takes the row out at once instead of marking it Deleted.
            /// </summary>
            public void RemoveRAP_ROZLICZENIE_NADGODZINRow(RAP_ROZLICZENIE_NADGODZINRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_ROZLICZENIE_NADGODZINDataTable cln = (RAP_ROZLICZENIE_NADGODZINDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ROZLICZENIE_NADGODZINDataTable(); }

            /// <summary>
            /// NewRow goes through this override, which is why the casts in the indexer and in
            /// NewRAP_ROZLICZENIE_NADGODZINRow hold.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ROZLICZENIE_NADGODZINRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_ROZLICZENIE_NADGODZINRow); }
        }

        public partial class RAP_ROZLICZENIE_NADGODZINRow : System.Data.DataRow
        {
            private RAP_ROZLICZENIE_NADGODZINDataTable tableRAP_ROZLICZENIE_NADGODZIN;

            internal RAP_ROZLICZENIE_NADGODZINRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Table is the DataTable passed in through the builder, so this cast holds for
                // rows made by NewRowFromBuilder.
                tableRAP_ROZLICZENIE_NADGODZIN = (RAP_ROZLICZENIE_NADGODZINDataTable)Table;
            }
        }
    }
}
