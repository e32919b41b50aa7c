/*
 * Typed DataSet with one table, URLOPY_LIST, which declares no columns, so whatever fills it
 * supplies them and rows are read by column name. The set's constructor adds the table and then
 * binds the typed field through InitVars. Clone rebinds that field on the copy. The table and row
 * classes only add typed access: NewRow, the indexer and NewURLOPY_LISTRow all yield
 * URLOPY_LISTRow because of NewRowFromBuilder.
 */
namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Wykorzystanie urlopów (URLOPY_LIST); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsKartotekaUrlopowa : System.Data.DataSet
    {
        private URLOPY_LISTDataTable tableURLOPY_LIST;

        public DsKartotekaUrlopowa()
        {
            DataSetName = "DsKartotekaUrlopowa";
            Tables.Add(new URLOPY_LISTDataTable());
            InitVars(true);
        }

        public URLOPY_LISTDataTable URLOPY_LIST { get { return tableURLOPY_LIST; } }

        public override System.Data.DataSet Clone()
        {
            // DataSet.Clone builds the copy through this type's constructor, clears the schema
            // that constructor made and rebuilds it from this set. The copy's field still points
            // at the discarded table until InitVars reads Tables again.
            DsKartotekaUrlopowa cln = (DsKartotekaUrlopowa)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            // Gives null if no table of that name is present. A plain DataTable under the same
            // name would make the cast throw InvalidCastException.
            tableURLOPY_LIST = (URLOPY_LISTDataTable)Tables["URLOPY_LIST"];
            if (initTable && tableURLOPY_LIST != null) tableURLOPY_LIST.InitVars();
        }

        public partial class URLOPY_LISTDataTable : System.Data.TypedTableBase<URLOPY_LISTRow>
        {

            public URLOPY_LISTDataTable()
            {
                TableName = "URLOPY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public URLOPY_LISTRow this[int index] { get { return (URLOPY_LISTRow)Rows[index]; } }

            public URLOPY_LISTRow NewURLOPY_LISTRow() { return (URLOPY_LISTRow)NewRow(); }

            public void AddURLOPY_LISTRow(URLOPY_LISTRow row) { Rows.Add(row); }

            public void RemoveURLOPY_LISTRow(URLOPY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                URLOPY_LISTDataTable cln = (URLOPY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new URLOPY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new URLOPY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(URLOPY_LISTRow); }
        }

        public partial class URLOPY_LISTRow : System.Data.DataRow
        {
            private URLOPY_LISTDataTable tableURLOPY_LIST;

            internal URLOPY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableURLOPY_LIST = (URLOPY_LISTDataTable)Table;
            }
        }
    }
}
