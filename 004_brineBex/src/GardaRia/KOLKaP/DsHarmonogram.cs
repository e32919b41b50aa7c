/*
 * Groups three typed tables for one attendance card. The header table has integer ROK and MIESIAC
 * columns; the other two tables get their columns with the data. The constructor adds the tables,
 * then InitVars(true) caches them in fields and has each table cache its own column objects. Clone
 * repeats that binding on the copy. Rows are created as typed classes through NewRowFromBuilder.
 * The header row adds int properties whose getters turn a DBNull cell into StrongTypingException,
 * so callers check IsROKNull or IsMIESIACNull first.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Karta ewidencji obecności: nagłówek karty (RAP_KARTA_OBECNOSCI_LIST: ROK, MIESIAC), dni miesiąca
    /// (RAP_KARTA_OBECNOSCI_MIESIAC_LIST) i absencje (RAP_KARTA_OBECNOSCI_ABSENCJE_LIST); pozostałe kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsHarmonogram : System.Data.DataSet
    {
        /// <summary>
        /// Set only by InitVars and returned by the public properties. They are null if a table
        /// with the matching name is not in Tables.
        /// </summary>
        private RAP_KARTA_OBECNOSCI_LISTDataTable tableRAP_KARTA_OBECNOSCI_LIST;
        private RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST;
        private RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST;

        public DsHarmonogram()
        {
            DataSetName = "DsHarmonogram";
            // All three tables are added before InitVars(true), which finds them by TableName.
            // Adding a table after that call would leave its field null.
            Tables.Add(new RAP_KARTA_OBECNOSCI_LISTDataTable());
            Tables.Add(new RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable());
            Tables.Add(new RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable());
            InitVars(true);
        }

        public RAP_KARTA_OBECNOSCI_LISTDataTable RAP_KARTA_OBECNOSCI_LIST { get { return tableRAP_KARTA_OBECNOSCI_LIST; } }
        public RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable RAP_KARTA_OBECNOSCI_MIESIAC_LIST { get { return tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST; } }
        public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable RAP_KARTA_OBECNOSCI_ABSENCJE_LIST { get { return tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST; } }

        /// <summary>
        /// The copy has the same tables and columns but no rows. InitVars(true) points its fields,
        /// and each table's column fields, at the copy's own objects.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            DsHarmonogram cln = (DsHarmonogram)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// Each lookup is by name and may yield null, which the checks skip. initTable false
        /// refreshes only the table fields, not the column fields inside the tables.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            tableRAP_KARTA_OBECNOSCI_LIST = (RAP_KARTA_OBECNOSCI_LISTDataTable)Tables["RAP_KARTA_OBECNOSCI_LIST"];
            if (initTable && tableRAP_KARTA_OBECNOSCI_LIST != null) tableRAP_KARTA_OBECNOSCI_LIST.InitVars();
            tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST = (RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable)Tables["RAP_KARTA_OBECNOSCI_MIESIAC_LIST"];
            if (initTable && tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST != null) tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST.InitVars();
            tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST = (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable)Tables["RAP_KARTA_OBECNOSCI_ABSENCJE_LIST"];
            if (initTable && tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST != null) tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST.InitVars();
        }

        public partial class RAP_KARTA_OBECNOSCI_LISTDataTable : System.Data.TypedTableBase<RAP_KARTA_OBECNOSCI_LISTRow>
        {
            /// <summary>
            /// Cached by InitVars so the row properties index by DataColumn rather than by name.
            /// They are null until InitVars runs.
            /// </summary>
            private System.Data.DataColumn columnROK;
            private System.Data.DataColumn columnMIESIAC;

            public RAP_KARTA_OBECNOSCI_LISTDataTable()
            {
                TableName = "RAP_KARTA_OBECNOSCI_LIST";
                // ROK and MIESIAC are the first two columns. The positional ItemArray in
                // AddRAP_KARTA_OBECNOSCI_LISTRow relies on this order.
                Columns.Add(new System.Data.DataColumn("ROK", typeof(int)));
                Columns.Add(new System.Data.DataColumn("MIESIAC", typeof(int)));
                // InitVars must run after the Columns.Add calls; before them, Columns["ROK"] would
                // return null.
                InitVars();
            }

            /// <summary>
            /// Re-run after Clone, because the cloned table holds new DataColumn objects and the
            /// old references would point into the source table.
            /// </summary>
            internal void InitVars()
            {
                columnROK = Columns["ROK"];
                columnMIESIAC = Columns["MIESIAC"];
            }

            public System.Data.DataColumn ROKColumn { get { return columnROK; } }
            public System.Data.DataColumn MIESIACColumn { get { return columnMIESIAC; } }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// An index outside 0..Count-1 makes Rows throw. The cast holds because
            /// NewRowFromBuilder creates every row as RAP_KARTA_OBECNOSCI_LISTRow.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_LISTRow this[int index] { get { return (RAP_KARTA_OBECNOSCI_LISTRow)Rows[index]; } }

            /// <summary>
            /// Returns a detached row with ROK and MIESIAC set to DBNull. It is not counted in
            /// Count until it is added.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_LISTRow NewRAP_KARTA_OBECNOSCI_LISTRow() { return (RAP_KARTA_OBECNOSCI_LISTRow)NewRow(); }

            public void AddRAP_KARTA_OBECNOSCI_LISTRow(RAP_KARTA_OBECNOSCI_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Builds, fills and adds a row in one call and returns it, so the caller can keep
            /// working with the added row.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_LISTRow AddRAP_KARTA_OBECNOSCI_LISTRow(int ROK, int MIESIAC)
            {
                RAP_KARTA_OBECNOSCI_LISTRow row = NewRAP_KARTA_OBECNOSCI_LISTRow();
                // Values go in by position: first to ROK, second to MIESIAC. For a year r and
                // month 4 the array is { r, 4 }. Any further columns added by a fill keep their
                // default values, because the array covers only the first two.
                row.ItemArray = new object[] { ROK, MIESIAC };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// The row leaves Rows immediately and is not kept as Deleted.
            /// </summary>
            public void RemoveRAP_KARTA_OBECNOSCI_LISTRow(RAP_KARTA_OBECNOSCI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // Base Clone builds the new table through CreateInstance. InitVars then rebinds
                // columnROK and columnMIESIAC to the clone's columns.
                RAP_KARTA_OBECNOSCI_LISTDataTable cln = (RAP_KARTA_OBECNOSCI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Without this override, base Clone and Copy would produce a plain DataTable and the
            /// cast in Clone would throw.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARTA_OBECNOSCI_LISTDataTable(); }

            /// <summary>
            /// Every row the table creates, whether through NewRow or while loading, goes through
            /// here, which is what makes the typed casts elsewhere safe to perform.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARTA_OBECNOSCI_LISTRow(builder); }

            /// <summary>
            /// DataTable uses this type when it creates row arrays for this table.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_KARTA_OBECNOSCI_LISTRow); }
        }

        public partial class RAP_KARTA_OBECNOSCI_LISTRow : System.Data.DataRow
        {
            private RAP_KARTA_OBECNOSCI_LISTDataTable tableRAP_KARTA_OBECNOSCI_LIST;

            internal RAP_KARTA_OBECNOSCI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // The table is cached, typed, so that ROK and MIESIAC can reach ROKColumn and
                // MIESIACColumn.
                tableRAP_KARTA_OBECNOSCI_LIST = (RAP_KARTA_OBECNOSCI_LISTDataTable)Table;
            }

            public int ROK
            {
                get
                {
                    // Unboxing DBNull to int throws InvalidCastException. That exception is
                    // wrapped into StrongTypingException, so an empty ROK surfaces as a typed-data
                    // error and not as a cast error.
                    try { return (int)this[tableRAP_KARTA_OBECNOSCI_LIST.ROKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ROK' in table 'RAP_KARTA_OBECNOSCI_LIST' is DBNull.", e); }
                }
                // The column is typed int, so the boxed value is stored as is. Use SetROKNull to
                // clear the cell, because an int cannot hold DBNull.
                set { this[tableRAP_KARTA_OBECNOSCI_LIST.ROKColumn] = value; }
            }

            public int MIESIAC
            {
                get
                {
                    // Follows the same DBNull rule as ROK; check IsMIESIACNull before reading.
                    try { return (int)this[tableRAP_KARTA_OBECNOSCI_LIST.MIESIACColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'MIESIAC' in table 'RAP_KARTA_OBECNOSCI_LIST' is DBNull.", e); }
                }
                set { this[tableRAP_KARTA_OBECNOSCI_LIST.MIESIACColumn] = value; }
            }

            /// <summary>
            /// Returns true for DBNull, both on a fresh row from NewRAP_KARTA_OBECNOSCI_LISTRow and
            /// after SetROKNull.
            /// </summary>
            public bool IsROKNull() { return IsNull(tableRAP_KARTA_OBECNOSCI_LIST.ROKColumn); }

            /// <summary>
            /// Writes DBNull.Value. After this call, reading ROK throws StrongTypingException until
            /// a number is assigned.
            /// </summary>
            public void SetROKNull() { this[tableRAP_KARTA_OBECNOSCI_LIST.ROKColumn] = System.Convert.DBNull; }

            public bool IsMIESIACNull() { return IsNull(tableRAP_KARTA_OBECNOSCI_LIST.MIESIACColumn); }

            /// <summary>
            /// After this call, reading MIESIAC throws until a value is set again.
            /// </summary>
            public void SetMIESIACNull() { this[tableRAP_KARTA_OBECNOSCI_LIST.MIESIACColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable : System.Data.TypedTableBase<RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow>
        {

            public RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable()
            {
                // The name must match the lookup in DsHarmonogram.InitVars. The table has no
                // columns until data arrives.
                TableName = "RAP_KARTA_OBECNOSCI_MIESIAC_LIST";
                InitVars();
            }

            /// <summary>
            /// Empty because no columns are cached; Clone and the set's InitVars still call it.
            /// </summary>
            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because NewRowFromBuilder below creates every row with this type.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow this[int index] { get { return (RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow)Rows[index]; } }

            public RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow NewRAP_KARTA_OBECNOSCI_MIESIAC_LISTRow() { return (RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow)NewRow(); }

            public void AddRAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow row) { Rows.Add(row); }

            public void RemoveRAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow row) { Rows.Remove(row); }

            /// <summary>
            /// Base Clone copies whatever columns the table has gained so far, but no rows.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable cln = (RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Required so that base Clone returns this typed table and the cast in Clone succeeds.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow); }
        }

        public partial class RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow : System.Data.DataRow
        {
            private RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST;

            internal RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Caches the typed owner from the builder's Table.
                tableRAP_KARTA_OBECNOSCI_MIESIAC_LIST = (RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable)Table;
            }
        }

        public partial class RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable : System.Data.TypedTableBase<RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow>
        {

            public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable()
            {
                // Same pattern as the day table: a name here and columns only from the loaded
                // data.
                TableName = "RAP_KARTA_OBECNOSCI_ABSENCJE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Out-of-range indexes throw from Rows. The cast relies on NewRowFromBuilder.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow this[int index] { get { return (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow)Rows[index]; } }

            public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow NewRAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow() { return (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow)NewRow(); }

            public void AddRAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow row) { Rows.Add(row); }

            public void RemoveRAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow row) { Rows.Remove(row); }

            /// <summary>
            /// Keeps the typed class on copies; InitVars has nothing to rebind here.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable cln = (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets base Clone create this typed table instead of a plain DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow); }
        }

        public partial class RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow : System.Data.DataRow
        {
            private RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST;

            internal RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Caches the owning table, cast from the builder's Table.
                tableRAP_KARTA_OBECNOSCI_ABSENCJE_LIST = (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable)Table;
            }
        }
    }
}
