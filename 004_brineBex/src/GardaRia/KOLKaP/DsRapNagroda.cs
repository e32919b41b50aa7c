/*
 * Wraps one table, RAP_KARA_NAGRODA_LIST, that defines no columns itself, so the schema comes from
 * whatever fills it. Row values are reached through the base DataRow indexer by column name. The
 * data set constructor adds the table and caches it through InitVars(true), and Clone does the
 * same for the copy.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Kara / nagroda pracownika (RAP_KARA_NAGRODA_LIST); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsRapNagroda : System.Data.DataSet
    {
        /// <summary>
        /// Set only by InitVars and null before it runs.
        /// </summary>
        private RAP_KARA_NAGRODA_LISTDataTable tableRAP_KARA_NAGRODA_LIST;

        public DsRapNagroda()
        {
            DataSetName = "DsRapNagroda";
            Tables.Add(new RAP_KARA_NAGRODA_LISTDataTable());
            InitVars(true);
        }

        public RAP_KARA_NAGRODA_LISTDataTable RAP_KARA_NAGRODA_LIST { get { return tableRAP_KARA_NAGRODA_LIST; } }

        public override System.Data.DataSet Clone()
        {
            DsRapNagroda cln = (DsRapNagroda)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            tableRAP_KARA_NAGRODA_LIST = (RAP_KARA_NAGRODA_LISTDataTable)Tables["RAP_KARA_NAGRODA_LIST"];
            if (initTable && tableRAP_KARA_NAGRODA_LIST != null) tableRAP_KARA_NAGRODA_LIST.InitVars();
        }

        public partial class RAP_KARA_NAGRODA_LISTDataTable : System.Data.TypedTableBase<RAP_KARA_NAGRODA_LISTRow>
        {

            /// <summary>
            /// With no columns defined here, Count reflects rows only after something fills or adds
            /// them.
            /// </summary>
            public RAP_KARA_NAGRODA_LISTDataTable()
            {
                TableName = "RAP_KARA_NAGRODA_LIST";
                InitVars();
            }

            /// <summary>
            /// Nothing to cache, since the table declares no columns.
            /// </summary>
            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_KARA_NAGRODA_LISTRow this[int index] { get { return (RAP_KARA_NAGRODA_LISTRow)Rows[index]; } }

            public RAP_KARA_NAGRODA_LISTRow NewRAP_KARA_NAGRODA_LISTRow() { return (RAP_KARA_NAGRODA_LISTRow)NewRow(); }

            /// <summary>
            /// Takes a row made by NewRAP_KARA_NAGRODA_LISTRow; there is no overload that takes
            /// column values.
            /// </summary>
            public void AddRAP_KARA_NAGRODA_LISTRow(RAP_KARA_NAGRODA_LISTRow row) { Rows.Add(row); }

            public void RemoveRAP_KARA_NAGRODA_LISTRow(RAP_KARA_NAGRODA_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_KARA_NAGRODA_LISTDataTable cln = (RAP_KARA_NAGRODA_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_KARA_NAGRODA_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARA_NAGRODA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARA_NAGRODA_LISTRow); }
        }

        public partial class RAP_KARA_NAGRODA_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// Cached in the constructor. It is the only member the typed row adds to DataRow.
            /// </summary>
            private RAP_KARA_NAGRODA_LISTDataTable tableRAP_KARA_NAGRODA_LIST;

            internal RAP_KARA_NAGRODA_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_KARA_NAGRODA_LIST = (RAP_KARA_NAGRODA_LISTDataTable)Table;
            }
        }
    }
}
