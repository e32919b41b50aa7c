/*
 * Typed DataSet with four tables. RAP_WZOR_DOKUMENTU_SEKCJE holds template sections keyed by
 * ID_SEKCJI. RAP_DOKMENT_WWW and RAP_DOKUMENT_UMOWA declare no columns.
 * S_WZOROW_DOKUMENTOW_KONFIG_LIST holds SYMBOL/POLE pairs. The constructor adds the tables, then
 * calls InitVars, which caches each table in a field and has each table cache its column objects.
 * The typed properties and row accessors read only these cached fields, so InitVars must run again
 * whenever the Tables or Columns collections are rebuilt, as the Clone overrides do. Rows come
 * from NewRowFromBuilder, which is why the New and Add methods can cast to the typed row classes.
 */
namespace GalleLio.KOLKaP.Slowniki.Forms
{
    /// <summary>
    /// Wzór dokumentu do wydruku: sekcje wzoru (RAP_WZOR_DOKUMENTU_SEKCJE), dane dokumentu z wniosku (RAP_DOKMENT_WWW)
    /// lub z umowy (RAP_DOKUMENT_UMOWA), których kolumny przychodzą z procedury, i konfiguracja znaczników wzoru
    /// (S_WZOROW_DOKUMENTOW_KONFIG_LIST: SYMBOL zastępowany wartością kolumny POLE).
    /// </summary>
    public partial class DsWzoryDokumentow : System.Data.DataSet
    {
        /// <summary>
        /// Cached table references, set only by InitVars; until then they are null and the public
        /// properties below return null.
        /// </summary>
        private RAP_WZOR_DOKUMENTU_SEKCJEDataTable tableRAP_WZOR_DOKUMENTU_SEKCJE;
        private RAP_DOKMENT_WWWDataTable tableRAP_DOKMENT_WWW;
        private RAP_DOKUMENT_UMOWADataTable tableRAP_DOKUMENT_UMOWA;
        private S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable tableS_WZOROW_DOKUMENTOW_KONFIG_LIST;

        public DsWzoryDokumentow()
        {
            DataSetName = "DsWzoryDokumentow";
            Tables.Add(new RAP_WZOR_DOKUMENTU_SEKCJEDataTable());
            Tables.Add(new RAP_DOKMENT_WWWDataTable());
            Tables.Add(new RAP_DOKUMENT_UMOWADataTable());
            Tables.Add(new S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable());
            // Must come after the Tables.Add calls, because InitVars finds tables by name and
            // would leave every field null if run first.
            InitVars(true);
        }

        public RAP_WZOR_DOKUMENTU_SEKCJEDataTable RAP_WZOR_DOKUMENTU_SEKCJE { get { return tableRAP_WZOR_DOKUMENTU_SEKCJE; } }
        public RAP_DOKMENT_WWWDataTable RAP_DOKMENT_WWW { get { return tableRAP_DOKMENT_WWW; } }
        public RAP_DOKUMENT_UMOWADataTable RAP_DOKUMENT_UMOWA { get { return tableRAP_DOKUMENT_UMOWA; } }
        public S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable S_WZOROW_DOKUMENTOW_KONFIG_LIST { get { return tableS_WZOROW_DOKUMENTOW_KONFIG_LIST; } }

        /// <summary>
        /// base.Clone gives a new DsWzoryDokumentow with the same tables and columns but no rows.
        /// InitVars then points the cached fields at the clone's own tables, so its properties do
        /// not return tables of this instance.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            DsWzoryDokumentow cln = (DsWzoryDokumentow)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// With initTable false only the table fields are refreshed, and each table keeps its
        /// current column fields. For an absent name Tables[name] gives null, so the field becomes
        /// null and that table's InitVars is skipped. A table with that name that is not of the
        /// typed class makes the cast throw InvalidCastException.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            tableRAP_WZOR_DOKUMENTU_SEKCJE = (RAP_WZOR_DOKUMENTU_SEKCJEDataTable)Tables["RAP_WZOR_DOKUMENTU_SEKCJE"];
            if (initTable && tableRAP_WZOR_DOKUMENTU_SEKCJE != null) tableRAP_WZOR_DOKUMENTU_SEKCJE.InitVars();
            tableRAP_DOKMENT_WWW = (RAP_DOKMENT_WWWDataTable)Tables["RAP_DOKMENT_WWW"];
            if (initTable && tableRAP_DOKMENT_WWW != null) tableRAP_DOKMENT_WWW.InitVars();
            tableRAP_DOKUMENT_UMOWA = (RAP_DOKUMENT_UMOWADataTable)Tables["RAP_DOKUMENT_UMOWA"];
            if (initTable && tableRAP_DOKUMENT_UMOWA != null) tableRAP_DOKUMENT_UMOWA.InitVars();
            tableS_WZOROW_DOKUMENTOW_KONFIG_LIST = (S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable)Tables["S_WZOROW_DOKUMENTOW_KONFIG_LIST"];
            if (initTable && tableS_WZOROW_DOKUMENTOW_KONFIG_LIST != null) tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.InitVars();
        }

        public partial class RAP_WZOR_DOKUMENTU_SEKCJEDataTable : System.Data.TypedTableBase<RAP_WZOR_DOKUMENTU_SEKCJERow>
        {
            /// <summary>
            /// Column objects cached by InitVars; the row accessors index by these objects, not by
            /// name.
            /// </summary>
            private System.Data.DataColumn columnID_SEKCJI;
            private System.Data.DataColumn columnTRESC;
            private System.Data.DataColumn columnEDYCJA;

            public RAP_WZOR_DOKUMENTU_SEKCJEDataTable()
            {
                TableName = "RAP_WZOR_DOKUMENTU_SEKCJE";
                Columns.Add(new System.Data.DataColumn("ID_SEKCJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("TRESC", typeof(string)));
                Columns.Add(new System.Data.DataColumn("EDYCJA", typeof(string)));
                // The primary key makes ID_SEKCJI unique and non-null. Adding a second row with
                // the same Guid throws ConstraintException, and FindByID_SEKCJI searches through
                // this key.
                PrimaryKey = new System.Data.DataColumn[] { Columns["ID_SEKCJI"] };
                InitVars();
            }

            internal void InitVars()
            {
                columnID_SEKCJI = Columns["ID_SEKCJI"];
                columnTRESC = Columns["TRESC"];
                columnEDYCJA = Columns["EDYCJA"];
            }

            public System.Data.DataColumn ID_SEKCJIColumn { get { return columnID_SEKCJI; } }
            public System.Data.DataColumn TRESCColumn { get { return columnTRESC; } }
            public System.Data.DataColumn EDYCJAColumn { get { return columnEDYCJA; } }

            /// <summary>
            /// Rows.Count also counts rows marked Deleted until AcceptChanges. The count and the
            /// indexer can therefore reach rows whose values can no longer be read; RaportDanych
            /// skips such rows when printing.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public RAP_WZOR_DOKUMENTU_SEKCJERow this[int index] { get { return (RAP_WZOR_DOKUMENTU_SEKCJERow)Rows[index]; } }

            /// <summary>
            /// NewRow returns a detached typed row, hence the cast; it is not in Rows until passed
            /// to an Add method.
            /// </summary>
            public RAP_WZOR_DOKUMENTU_SEKCJERow NewRAP_WZOR_DOKUMENTU_SEKCJERow() { return (RAP_WZOR_DOKUMENTU_SEKCJERow)NewRow(); }

            public void AddRAP_WZOR_DOKUMENTU_SEKCJERow(RAP_WZOR_DOKUMENTU_SEKCJERow row) { Rows.Add(row); }

            public RAP_WZOR_DOKUMENTU_SEKCJERow AddRAP_WZOR_DOKUMENTU_SEKCJERow(System.Guid ID_SEKCJI, string TRESC, string EDYCJA)
            {
                RAP_WZOR_DOKUMENTU_SEKCJERow row = NewRAP_WZOR_DOKUMENTU_SEKCJERow();
                // Values follow the column order ID_SEKCJI, TRESC, EDYCJA. A null string here
                // takes the column default, which is DBNull because none is set. Rows.Add then
                // checks the key, so a duplicate ID_SEKCJI throws and the row stays out of the
                // table.
                row.ItemArray = new object[] { ID_SEKCJI, TRESC, EDYCJA };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_WZOR_DOKUMENTU_SEKCJERow(RAP_WZOR_DOKUMENTU_SEKCJERow row) { Rows.Remove(row); }

            /// <summary>
            /// Returns null when no row has this key, so callers must check the result before
            /// reading its fields.
            /// </summary>
            public RAP_WZOR_DOKUMENTU_SEKCJERow FindByID_SEKCJI(System.Guid ID_SEKCJI) { return (RAP_WZOR_DOKUMENTU_SEKCJERow)Rows.Find(new object[] { ID_SEKCJI }); }

            public override System.Data.DataTable Clone()
            {
                // base.Clone copies the columns into a new instance made by CreateInstance.
                // InitVars then re-reads the column fields from the clone's own Columns, so
                // accessors on cloned rows index the clone's columns.
                RAP_WZOR_DOKUMENTU_SEKCJEDataTable cln = (RAP_WZOR_DOKUMENTU_SEKCJEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable cloning and copying build the new table through this method, so copies
            /// stay of this class and the cast in Clone succeeds.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_WZOR_DOKUMENTU_SEKCJEDataTable(); }

            /// <summary>
            /// Every row this table creates is of the typed class. The casts in
            /// NewRAP_WZOR_DOKUMENTU_SEKCJERow, the indexer and FindByID_SEKCJI depend on this.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_WZOR_DOKUMENTU_SEKCJERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_WZOR_DOKUMENTU_SEKCJERow); }
        }

        public partial class RAP_WZOR_DOKUMENTU_SEKCJERow : System.Data.DataRow
        {
            private RAP_WZOR_DOKUMENTU_SEKCJEDataTable tableRAP_WZOR_DOKUMENTU_SEKCJE;

            internal RAP_WZOR_DOKUMENTU_SEKCJERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Table is already set by the builder; caching it as the typed class gives the
                // accessors direct access to the column fields.
                tableRAP_WZOR_DOKUMENTU_SEKCJE = (RAP_WZOR_DOKUMENTU_SEKCJEDataTable)Table;
            }

            public System.Guid ID_SEKCJI
            {
                get
                {
                    // A DBNull value fails the cast and is rethrown as StrongTypingException, so
                    // check IsID_SEKCJINull first on a detached row whose key may be unset.
                    try { return (System.Guid)this[tableRAP_WZOR_DOKUMENTU_SEKCJE.ID_SEKCJIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_SEKCJI' in table 'RAP_WZOR_DOKUMENTU_SEKCJE' is DBNull.", e); }
                }
                set { this[tableRAP_WZOR_DOKUMENTU_SEKCJE.ID_SEKCJIColumn] = value; }
            }

            public string TRESC
            {
                get
                {
                    // For example, a section added with TRESC null stores DBNull, so this getter
                    // throws StrongTypingException while IsTRESCNull returns true.
                    try { return (string)this[tableRAP_WZOR_DOKUMENTU_SEKCJE.TRESCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'TRESC' in table 'RAP_WZOR_DOKUMENTU_SEKCJE' is DBNull.", e); }
                }
                set { this[tableRAP_WZOR_DOKUMENTU_SEKCJE.TRESCColumn] = value; }
            }

            public string EDYCJA
            {
                get
                {
                    try { return (string)this[tableRAP_WZOR_DOKUMENTU_SEKCJE.EDYCJAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'EDYCJA' in table 'RAP_WZOR_DOKUMENTU_SEKCJE' is DBNull.", e); }
                }
                set { this[tableRAP_WZOR_DOKUMENTU_SEKCJE.EDYCJAColumn] = value; }
            }

            /// <summary>
            /// On rows already in the table this is false, because the primary key forbids nulls
            /// there; setting DBNull through SetID_SEKCJINull on such a row is rejected.
            /// </summary>
            public bool IsID_SEKCJINull() { return IsNull(tableRAP_WZOR_DOKUMENTU_SEKCJE.ID_SEKCJIColumn); }

            public void SetID_SEKCJINull() { this[tableRAP_WZOR_DOKUMENTU_SEKCJE.ID_SEKCJIColumn] = System.Convert.DBNull; }

            public bool IsTRESCNull() { return IsNull(tableRAP_WZOR_DOKUMENTU_SEKCJE.TRESCColumn); }

            public void SetTRESCNull() { this[tableRAP_WZOR_DOKUMENTU_SEKCJE.TRESCColumn] = System.Convert.DBNull; }

            public bool IsEDYCJANull() { return IsNull(tableRAP_WZOR_DOKUMENTU_SEKCJE.EDYCJAColumn); }

            public void SetEDYCJANull() { this[tableRAP_WZOR_DOKUMENTU_SEKCJE.EDYCJAColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_DOKMENT_WWWDataTable : System.Data.TypedTableBase<RAP_DOKMENT_WWWRow>
        {

            /// <summary>
            /// Declares no columns. Whoever fills the table must create them, and values are read
            /// by column name because the row class has no typed accessors.
            /// </summary>
            public RAP_DOKMENT_WWWDataTable()
            {
                TableName = "RAP_DOKMENT_WWW";
                InitVars();
            }

            /// <summary>
            /// Empty because there are no column fields to cache; it exists so the DataSet's
            /// InitVars and this table's Clone can call it like the other tables.
            /// </summary>
            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Like the section table, Rows.Count and this indexer include rows marked Deleted
            /// until AcceptChanges.
            /// </summary>
            public RAP_DOKMENT_WWWRow this[int index] { get { return (RAP_DOKMENT_WWWRow)Rows[index]; } }

            public RAP_DOKMENT_WWWRow NewRAP_DOKMENT_WWWRow() { return (RAP_DOKMENT_WWWRow)NewRow(); }

            public void AddRAP_DOKMENT_WWWRow(RAP_DOKMENT_WWWRow row) { Rows.Add(row); }

            public void RemoveRAP_DOKMENT_WWWRow(RAP_DOKMENT_WWWRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_DOKMENT_WWWDataTable cln = (RAP_DOKMENT_WWWDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Keeps clones and copies of this table typed, so the cast in Clone holds.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_DOKMENT_WWWDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_DOKMENT_WWWRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_DOKMENT_WWWRow); }
        }

        public partial class RAP_DOKMENT_WWWRow : System.Data.DataRow
        {
            private RAP_DOKMENT_WWWDataTable tableRAP_DOKMENT_WWW;

            internal RAP_DOKMENT_WWWRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // Cached for symmetry with the other row classes; no accessor reads it because the
                // table has no declared columns.
                tableRAP_DOKMENT_WWW = (RAP_DOKMENT_WWWDataTable)Table;
            }
        }

        public partial class RAP_DOKUMENT_UMOWADataTable : System.Data.TypedTableBase<RAP_DOKUMENT_UMOWARow>
        {

            /// <summary>
            /// Same shape as RAP_DOKMENT_WWW: no declared columns, so the filler supplies them and
            /// rows are read by name.
            /// </summary>
            public RAP_DOKUMENT_UMOWADataTable()
            {
                TableName = "RAP_DOKUMENT_UMOWA";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_DOKUMENT_UMOWARow this[int index] { get { return (RAP_DOKUMENT_UMOWARow)Rows[index]; } }

            public RAP_DOKUMENT_UMOWARow NewRAP_DOKUMENT_UMOWARow() { return (RAP_DOKUMENT_UMOWARow)NewRow(); }

            public void AddRAP_DOKUMENT_UMOWARow(RAP_DOKUMENT_UMOWARow row) { Rows.Add(row); }

            public void RemoveRAP_DOKUMENT_UMOWARow(RAP_DOKUMENT_UMOWARow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // Clone keeps whatever columns were added at run time, since base.Clone copies the
                // current schema; InitVars has nothing to refresh.
                RAP_DOKUMENT_UMOWADataTable cln = (RAP_DOKUMENT_UMOWADataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_DOKUMENT_UMOWADataTable(); }

            /// <summary>
            /// Rows are typed so that the casts in NewRAP_DOKUMENT_UMOWARow and the indexer
            /// succeed.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_DOKUMENT_UMOWARow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_DOKUMENT_UMOWARow); }
        }

        public partial class RAP_DOKUMENT_UMOWARow : System.Data.DataRow
        {
            private RAP_DOKUMENT_UMOWADataTable tableRAP_DOKUMENT_UMOWA;

            internal RAP_DOKUMENT_UMOWARow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_DOKUMENT_UMOWA = (RAP_DOKUMENT_UMOWADataTable)Table;
            }
        }

        public partial class S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable : System.Data.TypedTableBase<S_WZOROW_DOKUMENTOW_KONFIG_LISTRow>
        {
            private System.Data.DataColumn columnSYMBOL;
            private System.Data.DataColumn columnPOLE;

            /// <summary>
            /// No primary key is set, so SYMBOL may repeat: adding ("A", "B") twice keeps both
            /// rows. There is no Find method either, so lookups must scan Rows.
            /// </summary>
            public S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable()
            {
                TableName = "S_WZOROW_DOKUMENTOW_KONFIG_LIST";
                Columns.Add(new System.Data.DataColumn("SYMBOL", typeof(string)));
                Columns.Add(new System.Data.DataColumn("POLE", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnSYMBOL = Columns["SYMBOL"];
                columnPOLE = Columns["POLE"];
            }

            public System.Data.DataColumn SYMBOLColumn { get { return columnSYMBOL; } }
            public System.Data.DataColumn POLEColumn { get { return columnPOLE; } }

            public int Count { get { return Rows.Count; } }

            public S_WZOROW_DOKUMENTOW_KONFIG_LISTRow this[int index] { get { return (S_WZOROW_DOKUMENTOW_KONFIG_LISTRow)Rows[index]; } }

            public S_WZOROW_DOKUMENTOW_KONFIG_LISTRow NewS_WZOROW_DOKUMENTOW_KONFIG_LISTRow() { return (S_WZOROW_DOKUMENTOW_KONFIG_LISTRow)NewRow(); }

            public void AddS_WZOROW_DOKUMENTOW_KONFIG_LISTRow(S_WZOROW_DOKUMENTOW_KONFIG_LISTRow row) { Rows.Add(row); }

            public S_WZOROW_DOKUMENTOW_KONFIG_LISTRow AddS_WZOROW_DOKUMENTOW_KONFIG_LISTRow(string SYMBOL, string POLE)
            {
                S_WZOROW_DOKUMENTOW_KONFIG_LISTRow row = NewS_WZOROW_DOKUMENTOW_KONFIG_LISTRow();
                // Values follow the column order SYMBOL, POLE; null takes the DBNull default,
                // which the getters below then refuse.
                row.ItemArray = new object[] { SYMBOL, POLE };
                Rows.Add(row);
                return row;
            }

            public void RemoveS_WZOROW_DOKUMENTOW_KONFIG_LISTRow(S_WZOROW_DOKUMENTOW_KONFIG_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // Re-reads the SYMBOL and POLE column fields from the clone so its rows do not
                // index columns of this table.
                S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable cln = (S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_WZOROW_DOKUMENTOW_KONFIG_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_WZOROW_DOKUMENTOW_KONFIG_LISTRow); }
        }

        public partial class S_WZOROW_DOKUMENTOW_KONFIG_LISTRow : System.Data.DataRow
        {
            private S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable tableS_WZOROW_DOKUMENTOW_KONFIG_LIST;

            internal S_WZOROW_DOKUMENTOW_KONFIG_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_WZOROW_DOKUMENTOW_KONFIG_LIST = (S_WZOROW_DOKUMENTOW_KONFIG_LISTDataTable)Table;
            }

            public string SYMBOL
            {
                get
                {
                    // DBNull fails the string cast and is rethrown as StrongTypingException; use
                    // IsSYMBOLNull when a row may lack a symbol.
                    try { return (string)this[tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.SYMBOLColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SYMBOL' in table 'S_WZOROW_DOKUMENTOW_KONFIG_LIST' is DBNull.", e); }
                }
                set { this[tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.SYMBOLColumn] = value; }
            }

            public string POLE
            {
                get
                {
                    // Same rule for POLE: a row added with POLE null throws here, while IsPOLENull
                    // returns true.
                    try { return (string)this[tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.POLEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'POLE' in table 'S_WZOROW_DOKUMENTOW_KONFIG_LIST' is DBNull.", e); }
                }
                set { this[tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.POLEColumn] = value; }
            }

            public bool IsSYMBOLNull() { return IsNull(tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.SYMBOLColumn); }

            public void SetSYMBOLNull() { this[tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.SYMBOLColumn] = System.Convert.DBNull; }

            public bool IsPOLENull() { return IsNull(tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.POLEColumn); }

            public void SetPOLENull() { this[tableS_WZOROW_DOKUMENTOW_KONFIG_LIST.POLEColumn] = System.Convert.DBNull; }
        }
    }
}
