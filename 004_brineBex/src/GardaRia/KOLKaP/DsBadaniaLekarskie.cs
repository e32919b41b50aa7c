/*
 * Typed DataSet with one table, RAP_RAPORTY, which declares no columns. Whoever fills it must
 * create the columns, and rows are read by column name. The constructor adds the table and then
 * calls InitVars to cache it; Clone repeats InitVars so the cached field follows the clone's own
 * table.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Skierowania na badania lekarskie (RAP_RAPORTY); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsBadaniaLekarskie : System.Data.DataSet
    {
        private RAP_RAPORTYDataTable tableRAP_RAPORTY;

        public DsBadaniaLekarskie()
        {
            DataSetName = "DsBadaniaLekarskie";
            Tables.Add(new RAP_RAPORTYDataTable());
            // Must run after Tables.Add, because InitVars finds the table by name and leaves the
            // field null otherwise.
            InitVars(true);
        }

        public RAP_RAPORTYDataTable RAP_RAPORTY { get { return tableRAP_RAPORTY; } }

        public override System.Data.DataSet Clone()
        {
            // base.Clone copies the schema without rows into a new instance; InitVars then
            // repoints RAP_RAPORTY at the clone's table.
            DsBadaniaLekarskie cln = (DsBadaniaLekarskie)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            // If no table of that name exists the field becomes null and its InitVars is skipped;
            // a table of that name of another class makes the cast throw.
            tableRAP_RAPORTY = (RAP_RAPORTYDataTable)Tables["RAP_RAPORTY"];
            if (initTable && tableRAP_RAPORTY != null) tableRAP_RAPORTY.InitVars();
        }

        public partial class RAP_RAPORTYDataTable : System.Data.TypedTableBase<RAP_RAPORTYRow>
        {

            public RAP_RAPORTYDataTable()
            {
                TableName = "RAP_RAPORTY";
                InitVars();
            }

            /// <summary>
            /// Empty because no column fields are cached.
            /// </summary>
            internal void InitVars()
            {
            }

            /// <summary>
            /// Includes rows marked Deleted until AcceptChanges.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public RAP_RAPORTYRow this[int index] { get { return (RAP_RAPORTYRow)Rows[index]; } }

            public RAP_RAPORTYRow NewRAP_RAPORTYRow() { return (RAP_RAPORTYRow)NewRow(); }

            public void AddRAP_RAPORTYRow(RAP_RAPORTYRow row) { Rows.Add(row); }

            public void RemoveRAP_RAPORTYRow(RAP_RAPORTYRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_RAPORTYDataTable cln = (RAP_RAPORTYDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Keeps cloned and copied tables of this class, which the cast in Clone needs.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_RAPORTYDataTable(); }

            /// <summary>
            /// Typed rows make the casts in NewRAP_RAPORTYRow and the indexer succeed.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_RAPORTYRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_RAPORTYRow); }
        }

        public partial class RAP_RAPORTYRow : System.Data.DataRow
        {
            private RAP_RAPORTYDataTable tableRAP_RAPORTY;

            internal RAP_RAPORTYRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_RAPORTY = (RAP_RAPORTYDataTable)Table;
            }
        }
    }
}
