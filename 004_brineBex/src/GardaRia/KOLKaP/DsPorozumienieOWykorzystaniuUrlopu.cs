/*
 * Wraps one table, RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU, that declares no columns of its own.
 * Whatever fills it defines the schema, and row values are read through the base DataRow indexer
 * by column name. The data set constructor adds the table and caches it through InitVars(true),
 * and Clone repeats that caching on the copy.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Porozumienie o wykorzystaniu urlopu (RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsPorozumienieOWykorzystaniuUrlopu : System.Data.DataSet
    {
        /// <summary>
        /// Filled only by InitVars. It stays null until then and must be refreshed after the Tables
        /// collection changes.
        /// </summary>
        private RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU;

        public DsPorozumienieOWykorzystaniuUrlopu()
        {
            DataSetName = "DsPorozumienieOWykorzystaniuUrlopu";
            Tables.Add(new RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable());
            InitVars(true);
        }

        public RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU { get { return tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU; } }

        public override System.Data.DataSet Clone()
        {
            DsPorozumienieOWykorzystaniuUrlopu cln = (DsPorozumienieOWykorzystaniuUrlopu)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU = (RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable)Tables["RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU"];
            if (initTable && tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU != null) tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU.InitVars();
        }

        public partial class RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable : System.Data.TypedTableBase<RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow>
        {

            /// <summary>
            /// No columns are added here, so a row created before the table is filled has an empty
            /// ItemArray.
            /// </summary>
            public RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable()
            {
                TableName = "RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU";
                InitVars();
            }

            /// <summary>
            /// Empty because there are no column fields to cache. The data set's InitVars and this
            /// table's Clone still call it.
            /// </summary>
            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow this[int index] { get { return (RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow)Rows[index]; } }

            public RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow NewRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow() { return (RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow)NewRow(); }

            /// <summary>
            /// There is no overload taking values, as the table has no typed columns. Set values
            /// through the row's indexer by column name.
            /// </summary>
            public void AddRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow(RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow row) { Rows.Add(row); }

            public void RemoveRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow(RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow row) { Rows.Remove(row); }

            /// <summary>
            /// The copy keeps whatever columns this table has gained by the time of the call, but
            /// none of its rows.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable cln = (RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow); }
        }

        public partial class RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow : System.Data.DataRow
        {
            private RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU;

            /// <summary>
            /// Caches the typed table, although no typed accessors use it.
            /// </summary>
            internal RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPURow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPU = (RAP_POROZUMIENIE_O_WYKORZYSTANIU_URLOPUDataTable)Table;
            }
        }
    }
}
