/*
 * Defines a typed DataSet of three tables, each a typed DataTable class paired with a typed
 * DataRow class whose properties read and write columns through column references cached by
 * InitVars. The dataset caches its tables by name in the same way, and both the dataset and each
 * table re-run InitVars after Clone so the cached references point at the copy's own tables and
 * columns. Rows come from NewXRow or the AddXRow overloads, which fill columns by position in the
 * order the table constructor declares them. Only the declaration list has a primary key, and no
 * relation ties the three tables through their shared ID_DEKLARACJI column, so callers must match
 * rows themselves.
 */
namespace GalleLio.KOLKaP.Place.Forms
{
    /// <summary>
    /// Deklaracje PIT-11 do wydruku: pola deklaracji (RAP_US_PIT4), pola załącznika ORD-ZU (RAP_US_ZALACZNIK)
    /// i lista deklaracji (US_S_DEKLARACJI_LIST).
    /// </summary>
    public partial class DsPity : System.Data.DataSet
    {
        /// <summary>
        /// Cached table references filled by InitVars; the typed properties below return these
        /// fields, not a fresh lookup, so they stay null until InitVars runs.
        /// </summary>
        private RAP_US_PIT4DataTable tableRAP_US_PIT4;
        private RAP_US_ZALACZNIKDataTable tableRAP_US_ZALACZNIK;
        private US_S_DEKLARACJI_LISTDataTable tableUS_S_DEKLARACJI_LIST;

        /// <summary>
        /// The three tables must be in Tables before InitVars is called, since InitVars finds them
        /// by their TableName strings.
        /// </summary>
        public DsPity()
        {
            DataSetName = "DsPity";
            Tables.Add(new RAP_US_PIT4DataTable());
            Tables.Add(new RAP_US_ZALACZNIKDataTable());
            Tables.Add(new US_S_DEKLARACJI_LISTDataTable());
            // Passing true also makes each table re-read its own column references, so every typed
            // accessor is usable right after construction.
            InitVars(true);
        }

        public RAP_US_PIT4DataTable RAP_US_PIT4 { get { return tableRAP_US_PIT4; } }
        public RAP_US_ZALACZNIKDataTable RAP_US_ZALACZNIK { get { return tableRAP_US_ZALACZNIK; } }
        public US_S_DEKLARACJI_LISTDataTable US_S_DEKLARACJI_LIST { get { return tableUS_S_DEKLARACJI_LIST; } }

        /// <summary>
        /// Copies the schema only, not the rows, as DataSet.Clone does.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            DsPity cln = (DsPity)base.Clone();
            // The copy's cached fields have to be re-read from its own Tables collection; without
            // this its typed properties would not return the copy's tables.
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// Looks each table up by name and casts it to its typed class: a missing table leaves the
        /// field null, while a table with the right name but a different class makes the cast throw
        /// InvalidCastException. With initTable false only the dataset's fields are refreshed and
        /// each table's column cache is left as it is.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            tableRAP_US_PIT4 = (RAP_US_PIT4DataTable)Tables["RAP_US_PIT4"];
            // The null check lets InitVars run on a dataset from which a table has been removed
            // without failing on that table.
            if (initTable && tableRAP_US_PIT4 != null) tableRAP_US_PIT4.InitVars();
            tableRAP_US_ZALACZNIK = (RAP_US_ZALACZNIKDataTable)Tables["RAP_US_ZALACZNIK"];
            if (initTable && tableRAP_US_ZALACZNIK != null) tableRAP_US_ZALACZNIK.InitVars();
            tableUS_S_DEKLARACJI_LIST = (US_S_DEKLARACJI_LISTDataTable)Tables["US_S_DEKLARACJI_LIST"];
            if (initTable && tableUS_S_DEKLARACJI_LIST != null) tableUS_S_DEKLARACJI_LIST.InitVars();
        }

        public partial class RAP_US_PIT4DataTable : System.Data.TypedTableBase<RAP_US_PIT4Row>
        {
            /// <summary>
            /// Column references cached by InitVars and used by every row accessor; renaming a
            /// column in the constructor without renaming it in InitVars would leave the matching
            /// field null.
            /// </summary>
            private System.Data.DataColumn columnID_DEKLARACJI;
            private System.Data.DataColumn columnNUMER;
            private System.Data.DataColumn columnSKLADOWA;
            private System.Data.DataColumn columnWARTOSC;
            private System.Data.DataColumn columnREF_ID;
            private System.Data.DataColumn columnKOREKTA;

            /// <summary>
            /// The column order here is also the order AddRAP_US_PIT4Row fills through ItemArray,
            /// so both must change together. No column has AllowDBNull turned off and this table
            /// has no key, so every field may hold DBNull and duplicate rows are accepted.
            /// </summary>
            public RAP_US_PIT4DataTable()
            {
                TableName = "RAP_US_PIT4";
                Columns.Add(new System.Data.DataColumn("ID_DEKLARACJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NUMER", typeof(int)));
                Columns.Add(new System.Data.DataColumn("SKLADOWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("WARTOSC", typeof(string)));
                Columns.Add(new System.Data.DataColumn("REF_ID", typeof(string)));
                Columns.Add(new System.Data.DataColumn("KOREKTA", typeof(string)));
                // Columns must be added before this call, since InitVars looks them up by name.
                InitVars();
            }

            internal void InitVars()
            {
                columnID_DEKLARACJI = Columns["ID_DEKLARACJI"];
                columnNUMER = Columns["NUMER"];
                columnSKLADOWA = Columns["SKLADOWA"];
                columnWARTOSC = Columns["WARTOSC"];
                columnREF_ID = Columns["REF_ID"];
                columnKOREKTA = Columns["KOREKTA"];
            }

            public System.Data.DataColumn ID_DEKLARACJIColumn { get { return columnID_DEKLARACJI; } }
            public System.Data.DataColumn NUMERColumn { get { return columnNUMER; } }
            public System.Data.DataColumn SKLADOWAColumn { get { return columnSKLADOWA; } }
            public System.Data.DataColumn WARTOSCColumn { get { return columnWARTOSC; } }
            public System.Data.DataColumn REF_IDColumn { get { return columnREF_ID; } }
            public System.Data.DataColumn KOREKTAColumn { get { return columnKOREKTA; } }

            /// <summary>
            /// Rows.Count also counts rows that are in the Deleted state until AcceptChanges
            /// removes them, so it can be larger than the number of live rows.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// A Deleted row is still returned here, and reading its fields then throws
            /// DeletedRowInaccessibleException.
            /// </summary>
            public RAP_US_PIT4Row this[int index] { get { return (RAP_US_PIT4Row)Rows[index]; } }

            /// <summary>
            /// The row is detached until passed to AddRAP_US_PIT4Row, and every column starts as
            /// DBNull because no column sets a default value.
            /// </summary>
            public RAP_US_PIT4Row NewRAP_US_PIT4Row() { return (RAP_US_PIT4Row)NewRow(); }

            public void AddRAP_US_PIT4Row(RAP_US_PIT4Row row) { Rows.Add(row); }

            /// <summary>
            /// Builds, fills and attaches a row in one call, e.g. (id, 3, "A", "100", null, null)
            /// stores 3 in NUMER and "A" in SKLADOWA because the values are matched to columns by
            /// position.
            /// </summary>
            public RAP_US_PIT4Row AddRAP_US_PIT4Row(System.Guid ID_DEKLARACJI, int NUMER, string SKLADOWA, string WARTOSC, string REF_ID, string KOREKTA)
            {
                RAP_US_PIT4Row row = NewRAP_US_PIT4Row();
                // The array order must match the column order in the constructor; a value of the
                // wrong type for its slot makes this assignment throw.
                row.ItemArray = new object[] { ID_DEKLARACJI, NUMER, SKLADOWA, WARTOSC, REF_ID, KOREKTA };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Remove drops the row at once instead of marking it Deleted, so a later
            /// AcceptChanges or RejectChanges no longer sees it.
            /// </summary>
            public void RemoveRAP_US_PIT4Row(RAP_US_PIT4Row row) { Rows.Remove(row); }

            /// <summary>
            /// The cast holds because base.Clone builds the copy through CreateInstance; InitVars
            /// then points the cached column fields at the copy's own columns.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_US_PIT4DataTable cln = (RAP_US_PIT4DataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable calls this when it needs a new instance, such as in Clone, so the copy is
            /// this typed class and not a plain DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_US_PIT4DataTable(); }

            /// <summary>
            /// Makes NewRow and every row the table creates internally an RAP_US_PIT4Row, which is
            /// what the casts in the indexer and NewRAP_US_PIT4Row rely on.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_US_PIT4Row(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_US_PIT4Row); }
        }

        public partial class RAP_US_PIT4Row : System.Data.DataRow
        {
            /// <summary>
            /// Set once in the constructor from the table that builds the row; every accessor reads
            /// its column references through it.
            /// </summary>
            private RAP_US_PIT4DataTable tableRAP_US_PIT4;

            internal RAP_US_PIT4Row(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_US_PIT4 = (RAP_US_PIT4DataTable)Table;
            }

            public System.Guid ID_DEKLARACJI
            {
                get
                {
                    // Unboxing DBNull to Guid throws InvalidCastException, which is rethrown as
                    // StrongTypingException; call IsID_DEKLARACJINull first when the value may be
                    // missing.
                    try { return (System.Guid)this[tableRAP_US_PIT4.ID_DEKLARACJIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_DEKLARACJI' in table 'RAP_US_PIT4' is DBNull.", e); }
                }
                // A Guid can't be DBNull, so clearing the field has to go through
                // SetID_DEKLARACJINull.
                set { this[tableRAP_US_PIT4.ID_DEKLARACJIColumn] = value; }
            }

            public int NUMER
            {
                get
                {
                    try { return (int)this[tableRAP_US_PIT4.NUMERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NUMER' in table 'RAP_US_PIT4' is DBNull.", e); }
                }
                set { this[tableRAP_US_PIT4.NUMERColumn] = value; }
            }

            public string SKLADOWA
            {
                get
                {
                    // For the string columns the explicit cast of DBNull fails in the same way, so
                    // an unset string column throws rather than returning null.
                    try { return (string)this[tableRAP_US_PIT4.SKLADOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SKLADOWA' in table 'RAP_US_PIT4' is DBNull.", e); }
                }
                set { this[tableRAP_US_PIT4.SKLADOWAColumn] = value; }
            }

            public string WARTOSC
            {
                get
                {
                    try { return (string)this[tableRAP_US_PIT4.WARTOSCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WARTOSC' in table 'RAP_US_PIT4' is DBNull.", e); }
                }
                set { this[tableRAP_US_PIT4.WARTOSCColumn] = value; }
            }

            public string REF_ID
            {
                get
                {
                    try { return (string)this[tableRAP_US_PIT4.REF_IDColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'REF_ID' in table 'RAP_US_PIT4' is DBNull.", e); }
                }
                set { this[tableRAP_US_PIT4.REF_IDColumn] = value; }
            }

            public string KOREKTA
            {
                get
                {
                    try { return (string)this[tableRAP_US_PIT4.KOREKTAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOREKTA' in table 'RAP_US_PIT4' is DBNull.", e); }
                }
                set { this[tableRAP_US_PIT4.KOREKTAColumn] = value; }
            }

            /// <summary>
            /// Reads the row's current value, so it is true for fresh rows from NewRAP_US_PIT4Row
            /// until the column is set.
            /// </summary>
            public bool IsID_DEKLARACJINull() { return IsNull(tableRAP_US_PIT4.ID_DEKLARACJIColumn); }

            /// <summary>
            /// The only way to store DBNull through the typed API, since the typed setters take
            /// Guid, int or string values.
            /// </summary>
            public void SetID_DEKLARACJINull() { this[tableRAP_US_PIT4.ID_DEKLARACJIColumn] = System.Convert.DBNull; }

            public bool IsNUMERNull() { return IsNull(tableRAP_US_PIT4.NUMERColumn); }

            public void SetNUMERNull() { this[tableRAP_US_PIT4.NUMERColumn] = System.Convert.DBNull; }

            public bool IsSKLADOWANull() { return IsNull(tableRAP_US_PIT4.SKLADOWAColumn); }

            public void SetSKLADOWANull() { this[tableRAP_US_PIT4.SKLADOWAColumn] = System.Convert.DBNull; }

            public bool IsWARTOSCNull() { return IsNull(tableRAP_US_PIT4.WARTOSCColumn); }

            public void SetWARTOSCNull() { this[tableRAP_US_PIT4.WARTOSCColumn] = System.Convert.DBNull; }

            public bool IsREF_IDNull() { return IsNull(tableRAP_US_PIT4.REF_IDColumn); }

            public void SetREF_IDNull() { this[tableRAP_US_PIT4.REF_IDColumn] = System.Convert.DBNull; }

            public bool IsKOREKTANull() { return IsNull(tableRAP_US_PIT4.KOREKTAColumn); }

            /// <summary>
            /// Like the other SetXNull methods, this raises the usual DataTable column-change
            /// events as an ordinary assignment would.
            /// </summary>
            public void SetKOREKTANull() { this[tableRAP_US_PIT4.KOREKTAColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_US_ZALACZNIKDataTable : System.Data.TypedTableBase<RAP_US_ZALACZNIKRow>
        {
            /// <summary>
            /// Holds the ID_ZALACZNIKA and ID_DEKLARACJI columns side by side, but nothing here
            /// checks that ID_DEKLARACJI matches a row in another table.
            /// </summary>
            private System.Data.DataColumn columnID_ZALACZNIKA;
            private System.Data.DataColumn columnID_DEKLARACJI;
            private System.Data.DataColumn columnNUMER;
            private System.Data.DataColumn columnSKLADOWA;
            private System.Data.DataColumn columnWARTOSC;

            /// <summary>
            /// The column order is the order AddRAP_US_ZALACZNIKRow fills; as in RAP_US_PIT4 there
            /// is no key and DBNull is allowed in every column.
            /// </summary>
            public RAP_US_ZALACZNIKDataTable()
            {
                TableName = "RAP_US_ZALACZNIK";
                Columns.Add(new System.Data.DataColumn("ID_ZALACZNIKA", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_DEKLARACJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NUMER", typeof(int)));
                Columns.Add(new System.Data.DataColumn("SKLADOWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("WARTOSC", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_ZALACZNIKA = Columns["ID_ZALACZNIKA"];
                columnID_DEKLARACJI = Columns["ID_DEKLARACJI"];
                columnNUMER = Columns["NUMER"];
                columnSKLADOWA = Columns["SKLADOWA"];
                columnWARTOSC = Columns["WARTOSC"];
            }

            public System.Data.DataColumn ID_ZALACZNIKAColumn { get { return columnID_ZALACZNIKA; } }
            public System.Data.DataColumn ID_DEKLARACJIColumn { get { return columnID_DEKLARACJI; } }
            public System.Data.DataColumn NUMERColumn { get { return columnNUMER; } }
            public System.Data.DataColumn SKLADOWAColumn { get { return columnSKLADOWA; } }
            public System.Data.DataColumn WARTOSCColumn { get { return columnWARTOSC; } }

            public int Count { get { return Rows.Count; } }

            public RAP_US_ZALACZNIKRow this[int index] { get { return (RAP_US_ZALACZNIKRow)Rows[index]; } }

            public RAP_US_ZALACZNIKRow NewRAP_US_ZALACZNIKRow() { return (RAP_US_ZALACZNIKRow)NewRow(); }

            public void AddRAP_US_ZALACZNIKRow(RAP_US_ZALACZNIKRow row) { Rows.Add(row); }

            /// <summary>
            /// Both Guid arguments sit next to each other, so swapping ID_ZALACZNIKA and
            /// ID_DEKLARACJI compiles and is stored without any error.
            /// </summary>
            public RAP_US_ZALACZNIKRow AddRAP_US_ZALACZNIKRow(System.Guid ID_ZALACZNIKA, System.Guid ID_DEKLARACJI, int NUMER, string SKLADOWA, string WARTOSC)
            {
                RAP_US_ZALACZNIKRow row = NewRAP_US_ZALACZNIKRow();
                // Positional fill: the five values go to ID_ZALACZNIKA, ID_DEKLARACJI, NUMER,
                // SKLADOWA and WARTOSC in that order.
                row.ItemArray = new object[] { ID_ZALACZNIKA, ID_DEKLARACJI, NUMER, SKLADOWA, WARTOSC };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_US_ZALACZNIKRow(RAP_US_ZALACZNIKRow row) { Rows.Remove(row); }

            /// <summary>
            /// Same pattern as RAP_US_PIT4DataTable.Clone: the typed copy needs InitVars before its
            /// column properties return anything.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_US_ZALACZNIKDataTable cln = (RAP_US_ZALACZNIKDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_US_ZALACZNIKDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_US_ZALACZNIKRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_US_ZALACZNIKRow); }
        }

        public partial class RAP_US_ZALACZNIKRow : System.Data.DataRow
        {
            /// <summary>
            /// Reference to the owning table, taken from the builder's table at construction.
            /// </summary>
            private RAP_US_ZALACZNIKDataTable tableRAP_US_ZALACZNIK;

            internal RAP_US_ZALACZNIKRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_US_ZALACZNIK = (RAP_US_ZALACZNIKDataTable)Table;
            }

            public System.Guid ID_ZALACZNIKA
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_US_ZALACZNIK.ID_ZALACZNIKAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_ZALACZNIKA' in table 'RAP_US_ZALACZNIK' is DBNull.", e); }
                }
                set { this[tableRAP_US_ZALACZNIK.ID_ZALACZNIKAColumn] = value; }
            }

            public System.Guid ID_DEKLARACJI
            {
                get
                {
                    // An unset ID_DEKLARACJI throws StrongTypingException here; check
                    // IsID_DEKLARACJINull before using the row to look up a declaration.
                    try { return (System.Guid)this[tableRAP_US_ZALACZNIK.ID_DEKLARACJIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_DEKLARACJI' in table 'RAP_US_ZALACZNIK' is DBNull.", e); }
                }
                set { this[tableRAP_US_ZALACZNIK.ID_DEKLARACJIColumn] = value; }
            }

            public int NUMER
            {
                get
                {
                    try { return (int)this[tableRAP_US_ZALACZNIK.NUMERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NUMER' in table 'RAP_US_ZALACZNIK' is DBNull.", e); }
                }
                set { this[tableRAP_US_ZALACZNIK.NUMERColumn] = value; }
            }

            public string SKLADOWA
            {
                get
                {
                    try { return (string)this[tableRAP_US_ZALACZNIK.SKLADOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SKLADOWA' in table 'RAP_US_ZALACZNIK' is DBNull.", e); }
                }
                set { this[tableRAP_US_ZALACZNIK.SKLADOWAColumn] = value; }
            }

            public string WARTOSC
            {
                get
                {
                    try { return (string)this[tableRAP_US_ZALACZNIK.WARTOSCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WARTOSC' in table 'RAP_US_ZALACZNIK' is DBNull.", e); }
                }
                set { this[tableRAP_US_ZALACZNIK.WARTOSCColumn] = value; }
            }

            /// <summary>
            /// Checked on the stored value only; there is no uniqueness rule on ID_ZALACZNIKA, so
            /// two rows may share one.
            /// </summary>
            public bool IsID_ZALACZNIKANull() { return IsNull(tableRAP_US_ZALACZNIK.ID_ZALACZNIKAColumn); }

            public void SetID_ZALACZNIKANull() { this[tableRAP_US_ZALACZNIK.ID_ZALACZNIKAColumn] = System.Convert.DBNull; }

            public bool IsID_DEKLARACJINull() { return IsNull(tableRAP_US_ZALACZNIK.ID_DEKLARACJIColumn); }

            public void SetID_DEKLARACJINull() { this[tableRAP_US_ZALACZNIK.ID_DEKLARACJIColumn] = System.Convert.DBNull; }

            public bool IsNUMERNull() { return IsNull(tableRAP_US_ZALACZNIK.NUMERColumn); }

            public void SetNUMERNull() { this[tableRAP_US_ZALACZNIK.NUMERColumn] = System.Convert.DBNull; }

            public bool IsSKLADOWANull() { return IsNull(tableRAP_US_ZALACZNIK.SKLADOWAColumn); }

            public void SetSKLADOWANull() { this[tableRAP_US_ZALACZNIK.SKLADOWAColumn] = System.Convert.DBNull; }

            public bool IsWARTOSCNull() { return IsNull(tableRAP_US_ZALACZNIK.WARTOSCColumn); }

            /// <summary>
            /// Clears WARTOSC so later reads through the WARTOSC property throw until a new value
            /// is set.
            /// </summary>
            public void SetWARTOSCNull() { this[tableRAP_US_ZALACZNIK.WARTOSCColumn] = System.Convert.DBNull; }
        }

        public partial class US_S_DEKLARACJI_LISTDataTable : System.Data.TypedTableBase<US_S_DEKLARACJI_LISTRow>
        {
            /// <summary>
            /// Column references for the list table; ID_DEKLARACJI is also its primary key column.
            /// </summary>
            private System.Data.DataColumn columnID_DEKLARACJI;
            private System.Data.DataColumn columnID_PRACOWNIKA;
            private System.Data.DataColumn columnNAZWA_SLOWNIK;
            private System.Data.DataColumn columnROK;
            private System.Data.DataColumn columnWERSJA;
            private System.Data.DataColumn columnKOREKTA;

            /// <summary>
            /// Column order here is the order AddUS_S_DEKLARACJI_LISTRow fills, so both must change
            /// together.
            /// </summary>
            public US_S_DEKLARACJI_LISTDataTable()
            {
                TableName = "US_S_DEKLARACJI_LIST";
                Columns.Add(new System.Data.DataColumn("ID_DEKLARACJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_PRACOWNIKA", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA_SLOWNIK", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ROK", typeof(int)));
                Columns.Add(new System.Data.DataColumn("WERSJA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("KOREKTA", typeof(string)));
                // Setting PrimaryKey turns on Unique and turns off AllowDBNull for ID_DEKLARACJI,
                // so adding a second row with the same id throws ConstraintException and an
                // attached row can't hold DBNull in that column.
                PrimaryKey = new System.Data.DataColumn[] { Columns["ID_DEKLARACJI"] };
                InitVars();
            }

            internal void InitVars()
            {
                columnID_DEKLARACJI = Columns["ID_DEKLARACJI"];
                columnID_PRACOWNIKA = Columns["ID_PRACOWNIKA"];
                columnNAZWA_SLOWNIK = Columns["NAZWA_SLOWNIK"];
                columnROK = Columns["ROK"];
                columnWERSJA = Columns["WERSJA"];
                columnKOREKTA = Columns["KOREKTA"];
            }

            public System.Data.DataColumn ID_DEKLARACJIColumn { get { return columnID_DEKLARACJI; } }
            public System.Data.DataColumn ID_PRACOWNIKAColumn { get { return columnID_PRACOWNIKA; } }
            public System.Data.DataColumn NAZWA_SLOWNIKColumn { get { return columnNAZWA_SLOWNIK; } }
            public System.Data.DataColumn ROKColumn { get { return columnROK; } }
            public System.Data.DataColumn WERSJAColumn { get { return columnWERSJA; } }
            public System.Data.DataColumn KOREKTAColumn { get { return columnKOREKTA; } }

            public int Count { get { return Rows.Count; } }

            public US_S_DEKLARACJI_LISTRow this[int index] { get { return (US_S_DEKLARACJI_LISTRow)Rows[index]; } }

            public US_S_DEKLARACJI_LISTRow NewUS_S_DEKLARACJI_LISTRow() { return (US_S_DEKLARACJI_LISTRow)NewRow(); }

            /// <summary>
            /// Throws if the row's ID_DEKLARACJI is DBNull or already present in the table, because
            /// of the primary key.
            /// </summary>
            public void AddUS_S_DEKLARACJI_LISTRow(US_S_DEKLARACJI_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Fills columns by position, e.g. ROK takes the fourth value, then adds the row, which
            /// is checked against the primary key at this point.
            /// </summary>
            public US_S_DEKLARACJI_LISTRow AddUS_S_DEKLARACJI_LISTRow(System.Guid ID_DEKLARACJI, System.Guid ID_PRACOWNIKA, string NAZWA_SLOWNIK, int ROK, string WERSJA, string KOREKTA)
            {
                US_S_DEKLARACJI_LISTRow row = NewUS_S_DEKLARACJI_LISTRow();
                row.ItemArray = new object[] { ID_DEKLARACJI, ID_PRACOWNIKA, NAZWA_SLOWNIK, ROK, WERSJA, KOREKTA };
                Rows.Add(row);
                return row;
            }

            public void RemoveUS_S_DEKLARACJI_LISTRow(US_S_DEKLARACJI_LISTRow row) { Rows.Remove(row); }

            /// <summary>
            /// Uses the primary key index; returns null when no row has that id, so callers must
            /// test the result before reading it.
            /// </summary>
            public US_S_DEKLARACJI_LISTRow FindByID_DEKLARACJI(System.Guid ID_DEKLARACJI) { return (US_S_DEKLARACJI_LISTRow)Rows.Find(new object[] { ID_DEKLARACJI }); }

            public override System.Data.DataTable Clone()
            {
                // Clone copies the primary key constraint along with the columns, so
                // FindByID_DEKLARACJI works on the copy once InitVars has run.
                US_S_DEKLARACJI_LISTDataTable cln = (US_S_DEKLARACJI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new US_S_DEKLARACJI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new US_S_DEKLARACJI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(US_S_DEKLARACJI_LISTRow); }
        }

        public partial class US_S_DEKLARACJI_LISTRow : System.Data.DataRow
        {
            private US_S_DEKLARACJI_LISTDataTable tableUS_S_DEKLARACJI_LIST;

            internal US_S_DEKLARACJI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUS_S_DEKLARACJI_LIST = (US_S_DEKLARACJI_LISTDataTable)Table;
            }

            public System.Guid ID_DEKLARACJI
            {
                get
                {
                    // For an attached row this value is never DBNull because of the key, but a
                    // detached row from NewUS_S_DEKLARACJI_LISTRow may still be unset and throw
                    // here.
                    try { return (System.Guid)this[tableUS_S_DEKLARACJI_LIST.ID_DEKLARACJIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_DEKLARACJI' in table 'US_S_DEKLARACJI_LIST' is DBNull.", e); }
                }
                set { this[tableUS_S_DEKLARACJI_LIST.ID_DEKLARACJIColumn] = value; }
            }

            public System.Guid ID_PRACOWNIKA
            {
                get
                {
                    try { return (System.Guid)this[tableUS_S_DEKLARACJI_LIST.ID_PRACOWNIKAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_PRACOWNIKA' in table 'US_S_DEKLARACJI_LIST' is DBNull.", e); }
                }
                set { this[tableUS_S_DEKLARACJI_LIST.ID_PRACOWNIKAColumn] = value; }
            }

            public string NAZWA_SLOWNIK
            {
                get
                {
                    try { return (string)this[tableUS_S_DEKLARACJI_LIST.NAZWA_SLOWNIKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWA_SLOWNIK' in table 'US_S_DEKLARACJI_LIST' is DBNull.", e); }
                }
                set { this[tableUS_S_DEKLARACJI_LIST.NAZWA_SLOWNIKColumn] = value; }
            }

            public int ROK
            {
                get
                {
                    // ROK is stored as int; a row added without a year throws
                    // StrongTypingException on read, so test IsROKNull first.
                    try { return (int)this[tableUS_S_DEKLARACJI_LIST.ROKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ROK' in table 'US_S_DEKLARACJI_LIST' is DBNull.", e); }
                }
                set { this[tableUS_S_DEKLARACJI_LIST.ROKColumn] = value; }
            }

            public string WERSJA
            {
                get
                {
                    try { return (string)this[tableUS_S_DEKLARACJI_LIST.WERSJAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WERSJA' in table 'US_S_DEKLARACJI_LIST' is DBNull.", e); }
                }
                set { this[tableUS_S_DEKLARACJI_LIST.WERSJAColumn] = value; }
            }

            public string KOREKTA
            {
                get
                {
                    try { return (string)this[tableUS_S_DEKLARACJI_LIST.KOREKTAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOREKTA' in table 'US_S_DEKLARACJI_LIST' is DBNull.", e); }
                }
                set { this[tableUS_S_DEKLARACJI_LIST.KOREKTAColumn] = value; }
            }

            /// <summary>
            /// Can be true only for a detached row or after a failed edit; the key keeps DBNull out
            /// of attached rows.
            /// </summary>
            public bool IsID_DEKLARACJINull() { return IsNull(tableUS_S_DEKLARACJI_LIST.ID_DEKLARACJIColumn); }

            /// <summary>
            /// On a row already in the table this assignment breaks the primary key rule and throws
            /// NoNullAllowedException; it succeeds only on a detached row.
            /// </summary>
            public void SetID_DEKLARACJINull() { this[tableUS_S_DEKLARACJI_LIST.ID_DEKLARACJIColumn] = System.Convert.DBNull; }

            public bool IsID_PRACOWNIKANull() { return IsNull(tableUS_S_DEKLARACJI_LIST.ID_PRACOWNIKAColumn); }

            public void SetID_PRACOWNIKANull() { this[tableUS_S_DEKLARACJI_LIST.ID_PRACOWNIKAColumn] = System.Convert.DBNull; }

            public bool IsNAZWA_SLOWNIKNull() { return IsNull(tableUS_S_DEKLARACJI_LIST.NAZWA_SLOWNIKColumn); }

            public void SetNAZWA_SLOWNIKNull() { this[tableUS_S_DEKLARACJI_LIST.NAZWA_SLOWNIKColumn] = System.Convert.DBNull; }

            public bool IsROKNull() { return IsNull(tableUS_S_DEKLARACJI_LIST.ROKColumn); }

            public void SetROKNull() { this[tableUS_S_DEKLARACJI_LIST.ROKColumn] = System.Convert.DBNull; }

            public bool IsWERSJANull() { return IsNull(tableUS_S_DEKLARACJI_LIST.WERSJAColumn); }

            public void SetWERSJANull() { this[tableUS_S_DEKLARACJI_LIST.WERSJAColumn] = System.Convert.DBNull; }

            public bool IsKOREKTANull() { return IsNull(tableUS_S_DEKLARACJI_LIST.KOREKTAColumn); }

            /// <summary>
            /// Like the other nullable columns, KOREKTA may be cleared on an attached row without
            /// any constraint check.
            /// </summary>
            public void SetKOREKTANull() { this[tableUS_S_DEKLARACJI_LIST.KOREKTAColumn] = System.Convert.DBNull; }
        }
    }
}
