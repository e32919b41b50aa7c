/*
 * Holds an employee assessment as four in-memory tables in two parent–child pairs: criteria with
 * their justifications, joined on ID_KRYTERIUM, and tasks with their descriptions, joined on
 * ID_ZADANIA. The data set constructor builds every table first, then the two relations between
 * them, then caches typed references through InitVars. Clone repeats that caching on the copy.
 * Each table class hands out typed rows through NewRowFromBuilder. Each row class reads its
 * columns through the column fields its table cached in InitVars, so those fields must be set
 * before any row is read or written.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Ocena pracownika: kryteria (RAP_OCENA) z uzasadnieniami (RAP_OCENA_UZASADNIENIE) i zadania (RAP_OCENA_ZADANIA)
    /// z opisami (RAP_OCENA_ZADANIA_OPIS); uzasadnienia i opisy przepisuje wywołujący z wierszy kryteriów i zadań.
    /// </summary>
    public partial class DsOcena : System.Data.DataSet
    {
        /// <summary>
        /// Typed references to the four tables in Tables. Only InitVars fills them, so they stay
        /// null until it runs and must be refreshed whenever the Tables collection is rebuilt, as
        /// in Clone.
        /// </summary>
        private RAP_OCENADataTable tableRAP_OCENA;
        private RAP_OCENA_UZASADNIENIEDataTable tableRAP_OCENA_UZASADNIENIE;
        private RAP_OCENA_ZADANIADataTable tableRAP_OCENA_ZADANIA;
        private RAP_OCENA_ZADANIA_OPISDataTable tableRAP_OCENA_ZADANIA_OPIS;
        /// <summary>
        /// Cached by name in InitVars. The row classes do not read these fields; they look the same
        /// relations up by name through Table.DataSet.Relations on each call.
        /// </summary>
        private System.Data.DataRelation relationRAP_OCENA_RAP_OCENA_UZASADNIENIE;
        private System.Data.DataRelation relationRAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS;

        /// <summary>
        /// Order matters here. The relations find their columns through Tables[...] by name, so all
        /// four tables must already be added. InitVars comes last so it can find both the tables
        /// and the relations.
        /// </summary>
        public DsOcena()
        {
            DataSetName = "DsOcena";
            Tables.Add(new RAP_OCENADataTable());
            Tables.Add(new RAP_OCENA_UZASADNIENIEDataTable());
            Tables.Add(new RAP_OCENA_ZADANIADataTable());
            Tables.Add(new RAP_OCENA_ZADANIA_OPISDataTable());
            // The final argument false creates no unique or foreign-key constraints. Duplicate
            // ID_KRYTERIUM values are therefore allowed in either table, and a justification row
            // may carry an ID that no criterion row has; such a row simply has no parent.
            Relations.Add(new System.Data.DataRelation("RAP_OCENA_RAP_OCENA_UZASADNIENIE", new System.Data.DataColumn[] { Tables["RAP_OCENA"].Columns["ID_KRYTERIUM"] }, new System.Data.DataColumn[] { Tables["RAP_OCENA_UZASADNIENIE"].Columns["ID_KRYTERIUM"] }, false));
            // Same shape as the first relation, joining tasks to their descriptions on ID_ZADANIA,
            // again without constraints.
            Relations.Add(new System.Data.DataRelation("RAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS", new System.Data.DataColumn[] { Tables["RAP_OCENA_ZADANIA"].Columns["ID_ZADANIA"] }, new System.Data.DataColumn[] { Tables["RAP_OCENA_ZADANIA_OPIS"].Columns["ID_ZADANIA"] }, false));
            InitVars(true);
        }

        /// <summary>
        /// These properties return the cached fields rather than doing a fresh Tables lookup, so
        /// they reflect the last InitVars call.
        /// </summary>
        public RAP_OCENADataTable RAP_OCENA { get { return tableRAP_OCENA; } }
        public RAP_OCENA_UZASADNIENIEDataTable RAP_OCENA_UZASADNIENIE { get { return tableRAP_OCENA_UZASADNIENIE; } }
        public RAP_OCENA_ZADANIADataTable RAP_OCENA_ZADANIA { get { return tableRAP_OCENA_ZADANIA; } }
        public RAP_OCENA_ZADANIA_OPISDataTable RAP_OCENA_ZADANIA_OPIS { get { return tableRAP_OCENA_ZADANIA_OPIS; } }

        /// <summary>
        /// The base clone copies the schema and relations but no rows. Running InitVars again makes
        /// the copy's typed properties and column fields refer to the copy's own tables.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            DsOcena cln = (DsOcena)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// Each table is cast to its typed class, so a table of the same name but another class
        /// throws InvalidCastException here. A missing table leaves the field null and skips its
        /// column caching. Passing initTable false refreshes only the table and relation fields.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            tableRAP_OCENA = (RAP_OCENADataTable)Tables["RAP_OCENA"];
            if (initTable && tableRAP_OCENA != null) tableRAP_OCENA.InitVars();
            tableRAP_OCENA_UZASADNIENIE = (RAP_OCENA_UZASADNIENIEDataTable)Tables["RAP_OCENA_UZASADNIENIE"];
            if (initTable && tableRAP_OCENA_UZASADNIENIE != null) tableRAP_OCENA_UZASADNIENIE.InitVars();
            tableRAP_OCENA_ZADANIA = (RAP_OCENA_ZADANIADataTable)Tables["RAP_OCENA_ZADANIA"];
            if (initTable && tableRAP_OCENA_ZADANIA != null) tableRAP_OCENA_ZADANIA.InitVars();
            tableRAP_OCENA_ZADANIA_OPIS = (RAP_OCENA_ZADANIA_OPISDataTable)Tables["RAP_OCENA_ZADANIA_OPIS"];
            if (initTable && tableRAP_OCENA_ZADANIA_OPIS != null) tableRAP_OCENA_ZADANIA_OPIS.InitVars();
            relationRAP_OCENA_RAP_OCENA_UZASADNIENIE = Relations["RAP_OCENA_RAP_OCENA_UZASADNIENIE"];
            relationRAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS = Relations["RAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS"];
        }

        public partial class RAP_OCENADataTable : System.Data.TypedTableBase<RAP_OCENARow>
        {
            /// <summary>
            /// Column references cached by InitVars. The row properties read and write through
            /// them, so they must point at the columns currently in Columns.
            /// </summary>
            private System.Data.DataColumn columnID_KRYTERIUM;
            private System.Data.DataColumn columnUZASADNIENIE;

            /// <summary>
            /// Defines the columns in the order ID_KRYTERIUM, then UZASADNIENIE, which is the order
            /// AddRAP_OCENARow relies on. Neither column is made non-nullable, so either may hold
            /// DBNull.
            /// </summary>
            public RAP_OCENADataTable()
            {
                TableName = "RAP_OCENA";
                Columns.Add(new System.Data.DataColumn("ID_KRYTERIUM", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("UZASADNIENIE", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_KRYTERIUM = Columns["ID_KRYTERIUM"];
                columnUZASADNIENIE = Columns["UZASADNIENIE"];
            }

            public System.Data.DataColumn ID_KRYTERIUMColumn { get { return columnID_KRYTERIUM; } }
            public System.Data.DataColumn UZASADNIENIEColumn { get { return columnUZASADNIENIE; } }

            /// <summary>
            /// Counts every entry in Rows, including rows marked deleted but not yet accepted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Throws IndexOutOfRangeException for an index outside 0..Count-1.
            /// </summary>
            public RAP_OCENARow this[int index] { get { return (RAP_OCENARow)Rows[index]; } }

            /// <summary>
            /// The row comes back detached, with both columns DBNull. It joins the table only when
            /// passed to AddRAP_OCENARow.
            /// </summary>
            public RAP_OCENARow NewRAP_OCENARow() { return (RAP_OCENARow)NewRow(); }

            public void AddRAP_OCENARow(RAP_OCENARow row) { Rows.Add(row); }

            /// <summary>
            /// Builds and adds the row in one step. Values go in by position through ItemArray: for
            /// example, (g, "text") puts g in ID_KRYTERIUM and "text" in UZASADNIENIE.
            /// </summary>
            public RAP_OCENARow AddRAP_OCENARow(System.Guid ID_KRYTERIUM, string UZASADNIENIE)
            {
                RAP_OCENARow row = NewRAP_OCENARow();
                row.ItemArray = new object[] { ID_KRYTERIUM, UZASADNIENIE };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Remove takes the row out of the table entirely instead of marking it deleted,
            /// so no deleted-row state is left behind.
            /// </summary>
            public void RemoveRAP_OCENARow(RAP_OCENARow row) { Rows.Remove(row); }

            /// <summary>
            /// base.Clone builds the copy through CreateInstance and copies the columns. InitVars
            /// then re-caches the column fields from the copy's Columns, so row properties on the
            /// copy use the copy's columns.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_OCENADataTable cln = (RAP_OCENADataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets the base Clone and Copy create an instance of this typed class instead of a
            /// plain DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_OCENADataTable(); }

            /// <summary>
            /// Every row that NewRow creates goes through here. This is what makes the casts to
            /// RAP_OCENARow in the indexer and in NewRAP_OCENARow succeed.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OCENARow(builder); }

            /// <summary>
            /// Tells the base table which row type to use, including for the row arrays it creates.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_OCENARow); }
        }

        public partial class RAP_OCENARow : System.Data.DataRow
        {
            /// <summary>
            /// Set once from Table in the constructor. Every property below reaches its column
            /// through this table's cached column fields.
            /// </summary>
            private RAP_OCENADataTable tableRAP_OCENA;

            internal RAP_OCENARow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OCENA = (RAP_OCENADataTable)Table;
            }

            /// <summary>
            /// Reading a DBNull value fails the cast to Guid, and the InvalidCastException is
            /// rethrown as StrongTypingException. Call IsID_KRYTERIUMNull first when the value may
            /// be missing.
            /// </summary>
            public System.Guid ID_KRYTERIUM
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_OCENA.ID_KRYTERIUMColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_KRYTERIUM' in table 'RAP_OCENA' is DBNull.", e); }
                }
                // Changing the key re-links the row. Its justification children are found by
                // matching ID_KRYTERIUM, so after the change they are the rows carrying the new
                // value.
                set { this[tableRAP_OCENA.ID_KRYTERIUMColumn] = value; }
            }

            /// <summary>
            /// Follows the same DBNull rule as ID_KRYTERIUM: a missing justification text throws
            /// StrongTypingException instead of returning null.
            /// </summary>
            public string UZASADNIENIE
            {
                get
                {
                    try { return (string)this[tableRAP_OCENA.UZASADNIENIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'UZASADNIENIE' in table 'RAP_OCENA' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA.UZASADNIENIEColumn] = value; }
            }

            /// <summary>
            /// The guard to call before the ID_KRYTERIUM getter. It returns true for a row fresh
            /// from NewRAP_OCENARow until the ID is set.
            /// </summary>
            public bool IsID_KRYTERIUMNull() { return IsNull(tableRAP_OCENA.ID_KRYTERIUMColumn); }

            public void SetID_KRYTERIUMNull() { this[tableRAP_OCENA.ID_KRYTERIUMColumn] = System.Convert.DBNull; }

            public bool IsUZASADNIENIENull() { return IsNull(tableRAP_OCENA.UZASADNIENIEColumn); }

            public void SetUZASADNIENIENull() { this[tableRAP_OCENA.UZASADNIENIEColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Returns every RAP_OCENA_UZASADNIENIE row whose ID_KRYTERIUM equals this row's, or an
            /// empty array when none match. The relation is looked up by name on each call, so the
            /// call fails if the row's table is not inside a data set holding that relation.
            /// </summary>
            public RAP_OCENA_UZASADNIENIERow[] GetRAP_OCENA_UZASADNIENIERows() { return (RAP_OCENA_UZASADNIENIERow[])GetChildRows(Table.DataSet.Relations["RAP_OCENA_RAP_OCENA_UZASADNIENIE"]); }
        }

        public partial class RAP_OCENA_UZASADNIENIEDataTable : System.Data.TypedTableBase<RAP_OCENA_UZASADNIENIERow>
        {
            /// <summary>
            /// Same two columns as RAP_OCENA. This table is the child side of the relation and
            /// matches on ID_KRYTERIUM.
            /// </summary>
            private System.Data.DataColumn columnID_KRYTERIUM;
            private System.Data.DataColumn columnUZASADNIENIE;

            public RAP_OCENA_UZASADNIENIEDataTable()
            {
                TableName = "RAP_OCENA_UZASADNIENIE";
                Columns.Add(new System.Data.DataColumn("ID_KRYTERIUM", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("UZASADNIENIE", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_KRYTERIUM = Columns["ID_KRYTERIUM"];
                columnUZASADNIENIE = Columns["UZASADNIENIE"];
            }

            public System.Data.DataColumn ID_KRYTERIUMColumn { get { return columnID_KRYTERIUM; } }
            public System.Data.DataColumn UZASADNIENIEColumn { get { return columnUZASADNIENIE; } }

            public int Count { get { return Rows.Count; } }

            public RAP_OCENA_UZASADNIENIERow this[int index] { get { return (RAP_OCENA_UZASADNIENIERow)Rows[index]; } }

            public RAP_OCENA_UZASADNIENIERow NewRAP_OCENA_UZASADNIENIERow() { return (RAP_OCENA_UZASADNIENIERow)NewRow(); }

            public void AddRAP_OCENA_UZASADNIENIERow(RAP_OCENA_UZASADNIENIERow row) { Rows.Add(row); }

            /// <summary>
            /// Positional, as in RAP_OCENA: the ID comes first, then the justification text. With
            /// no constraints in place, the ID need not exist among the criteria.
            /// </summary>
            public RAP_OCENA_UZASADNIENIERow AddRAP_OCENA_UZASADNIENIERow(System.Guid ID_KRYTERIUM, string UZASADNIENIE)
            {
                RAP_OCENA_UZASADNIENIERow row = NewRAP_OCENA_UZASADNIENIERow();
                row.ItemArray = new object[] { ID_KRYTERIUM, UZASADNIENIE };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_OCENA_UZASADNIENIERow(RAP_OCENA_UZASADNIENIERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OCENA_UZASADNIENIEDataTable cln = (RAP_OCENA_UZASADNIENIEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OCENA_UZASADNIENIEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OCENA_UZASADNIENIERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OCENA_UZASADNIENIERow); }
        }

        public partial class RAP_OCENA_UZASADNIENIERow : System.Data.DataRow
        {
            private RAP_OCENA_UZASADNIENIEDataTable tableRAP_OCENA_UZASADNIENIE;

            internal RAP_OCENA_UZASADNIENIERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OCENA_UZASADNIENIE = (RAP_OCENA_UZASADNIENIEDataTable)Table;
            }

            /// <summary>
            /// Throws StrongTypingException on DBNull, as in RAP_OCENARow. A justification with no
            /// ID also has no parent row.
            /// </summary>
            public System.Guid ID_KRYTERIUM
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_OCENA_UZASADNIENIE.ID_KRYTERIUMColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_KRYTERIUM' in table 'RAP_OCENA_UZASADNIENIE' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA_UZASADNIENIE.ID_KRYTERIUMColumn] = value; }
            }

            public string UZASADNIENIE
            {
                get
                {
                    try { return (string)this[tableRAP_OCENA_UZASADNIENIE.UZASADNIENIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'UZASADNIENIE' in table 'RAP_OCENA_UZASADNIENIE' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA_UZASADNIENIE.UZASADNIENIEColumn] = value; }
            }

            public bool IsID_KRYTERIUMNull() { return IsNull(tableRAP_OCENA_UZASADNIENIE.ID_KRYTERIUMColumn); }

            public void SetID_KRYTERIUMNull() { this[tableRAP_OCENA_UZASADNIENIE.ID_KRYTERIUMColumn] = System.Convert.DBNull; }

            public bool IsUZASADNIENIENull() { return IsNull(tableRAP_OCENA_UZASADNIENIE.UZASADNIENIEColumn); }

            public void SetUZASADNIENIENull() { this[tableRAP_OCENA_UZASADNIENIE.UZASADNIENIEColumn] = System.Convert.DBNull; }

            /// <summary>
            /// The getter returns null when no criterion row carries this row's ID_KRYTERIUM. The
            /// setter copies the given parent's ID_KRYTERIUM into this row, so setting it changes
            /// this row's key rather than storing a reference.
            /// </summary>
            public RAP_OCENARow RAP_OCENARow
            {
                get { return (RAP_OCENARow)GetParentRow(Table.DataSet.Relations["RAP_OCENA_RAP_OCENA_UZASADNIENIE"]); }
                set { SetParentRow(value, Table.DataSet.Relations["RAP_OCENA_RAP_OCENA_UZASADNIENIE"]); }
            }
        }

        public partial class RAP_OCENA_ZADANIADataTable : System.Data.TypedTableBase<RAP_OCENA_ZADANIARow>
        {
            /// <summary>
            /// Task table with columns in the order ID_ZADANIA, then OPIS, which
            /// AddRAP_OCENA_ZADANIARow depends on.
            /// </summary>
            private System.Data.DataColumn columnID_ZADANIA;
            private System.Data.DataColumn columnOPIS;

            public RAP_OCENA_ZADANIADataTable()
            {
                TableName = "RAP_OCENA_ZADANIA";
                Columns.Add(new System.Data.DataColumn("ID_ZADANIA", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("OPIS", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_ZADANIA = Columns["ID_ZADANIA"];
                columnOPIS = Columns["OPIS"];
            }

            public System.Data.DataColumn ID_ZADANIAColumn { get { return columnID_ZADANIA; } }
            public System.Data.DataColumn OPISColumn { get { return columnOPIS; } }

            public int Count { get { return Rows.Count; } }

            public RAP_OCENA_ZADANIARow this[int index] { get { return (RAP_OCENA_ZADANIARow)Rows[index]; } }

            public RAP_OCENA_ZADANIARow NewRAP_OCENA_ZADANIARow() { return (RAP_OCENA_ZADANIARow)NewRow(); }

            public void AddRAP_OCENA_ZADANIARow(RAP_OCENA_ZADANIARow row) { Rows.Add(row); }

            /// <summary>
            /// For example, (g, "text") stores g in ID_ZADANIA and "text" in OPIS, through
            /// ItemArray by position.
            /// </summary>
            public RAP_OCENA_ZADANIARow AddRAP_OCENA_ZADANIARow(System.Guid ID_ZADANIA, string OPIS)
            {
                RAP_OCENA_ZADANIARow row = NewRAP_OCENA_ZADANIARow();
                row.ItemArray = new object[] { ID_ZADANIA, OPIS };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_OCENA_ZADANIARow(RAP_OCENA_ZADANIARow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OCENA_ZADANIADataTable cln = (RAP_OCENA_ZADANIADataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OCENA_ZADANIADataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OCENA_ZADANIARow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OCENA_ZADANIARow); }
        }

        public partial class RAP_OCENA_ZADANIARow : System.Data.DataRow
        {
            private RAP_OCENA_ZADANIADataTable tableRAP_OCENA_ZADANIA;

            internal RAP_OCENA_ZADANIARow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OCENA_ZADANIA = (RAP_OCENA_ZADANIADataTable)Table;
            }

            /// <summary>
            /// Reading DBNull throws StrongTypingException, so check IsID_ZADANIANull first.
            /// Changing the value changes which description rows count as children.
            /// </summary>
            public System.Guid ID_ZADANIA
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_OCENA_ZADANIA.ID_ZADANIAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_ZADANIA' in table 'RAP_OCENA_ZADANIA' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA_ZADANIA.ID_ZADANIAColumn] = value; }
            }

            public string OPIS
            {
                get
                {
                    try { return (string)this[tableRAP_OCENA_ZADANIA.OPISColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'OPIS' in table 'RAP_OCENA_ZADANIA' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA_ZADANIA.OPISColumn] = value; }
            }

            public bool IsID_ZADANIANull() { return IsNull(tableRAP_OCENA_ZADANIA.ID_ZADANIAColumn); }

            public void SetID_ZADANIANull() { this[tableRAP_OCENA_ZADANIA.ID_ZADANIAColumn] = System.Convert.DBNull; }

            public bool IsOPISNull() { return IsNull(tableRAP_OCENA_ZADANIA.OPISColumn); }

            public void SetOPISNull() { this[tableRAP_OCENA_ZADANIA.OPISColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Returns the child rows matched on ID_ZADANIA, or an empty array. Two task rows with
            /// the same ID both return the same description rows, since the relation enforces no
            /// uniqueness.
            /// </summary>
            public RAP_OCENA_ZADANIA_OPISRow[] GetRAP_OCENA_ZADANIA_OPISRows() { return (RAP_OCENA_ZADANIA_OPISRow[])GetChildRows(Table.DataSet.Relations["RAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS"]); }
        }

        public partial class RAP_OCENA_ZADANIA_OPISDataTable : System.Data.TypedTableBase<RAP_OCENA_ZADANIA_OPISRow>
        {
            /// <summary>
            /// Description table mirroring the task columns. ID_ZADANIA links each description to
            /// its task.
            /// </summary>
            private System.Data.DataColumn columnID_ZADANIA;
            private System.Data.DataColumn columnOPIS;

            public RAP_OCENA_ZADANIA_OPISDataTable()
            {
                TableName = "RAP_OCENA_ZADANIA_OPIS";
                Columns.Add(new System.Data.DataColumn("ID_ZADANIA", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("OPIS", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                columnID_ZADANIA = Columns["ID_ZADANIA"];
                columnOPIS = Columns["OPIS"];
            }

            public System.Data.DataColumn ID_ZADANIAColumn { get { return columnID_ZADANIA; } }
            public System.Data.DataColumn OPISColumn { get { return columnOPIS; } }

            public int Count { get { return Rows.Count; } }

            public RAP_OCENA_ZADANIA_OPISRow this[int index] { get { return (RAP_OCENA_ZADANIA_OPISRow)Rows[index]; } }

            public RAP_OCENA_ZADANIA_OPISRow NewRAP_OCENA_ZADANIA_OPISRow() { return (RAP_OCENA_ZADANIA_OPISRow)NewRow(); }

            public void AddRAP_OCENA_ZADANIA_OPISRow(RAP_OCENA_ZADANIA_OPISRow row) { Rows.Add(row); }

            /// <summary>
            /// Values are placed by position: the task ID first, then the description text. The ID
            /// need not match an existing task row.
            /// </summary>
            public RAP_OCENA_ZADANIA_OPISRow AddRAP_OCENA_ZADANIA_OPISRow(System.Guid ID_ZADANIA, string OPIS)
            {
                RAP_OCENA_ZADANIA_OPISRow row = NewRAP_OCENA_ZADANIA_OPISRow();
                row.ItemArray = new object[] { ID_ZADANIA, OPIS };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_OCENA_ZADANIA_OPISRow(RAP_OCENA_ZADANIA_OPISRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OCENA_ZADANIA_OPISDataTable cln = (RAP_OCENA_ZADANIA_OPISDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OCENA_ZADANIA_OPISDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OCENA_ZADANIA_OPISRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OCENA_ZADANIA_OPISRow); }
        }

        public partial class RAP_OCENA_ZADANIA_OPISRow : System.Data.DataRow
        {
            private RAP_OCENA_ZADANIA_OPISDataTable tableRAP_OCENA_ZADANIA_OPIS;

            internal RAP_OCENA_ZADANIA_OPISRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OCENA_ZADANIA_OPIS = (RAP_OCENA_ZADANIA_OPISDataTable)Table;
            }

            /// <summary>
            /// Throws StrongTypingException on DBNull. A description with no ID has no parent task.
            /// </summary>
            public System.Guid ID_ZADANIA
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_OCENA_ZADANIA_OPIS.ID_ZADANIAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_ZADANIA' in table 'RAP_OCENA_ZADANIA_OPIS' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA_ZADANIA_OPIS.ID_ZADANIAColumn] = value; }
            }

            public string OPIS
            {
                get
                {
                    try { return (string)this[tableRAP_OCENA_ZADANIA_OPIS.OPISColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'OPIS' in table 'RAP_OCENA_ZADANIA_OPIS' is DBNull.", e); }
                }
                set { this[tableRAP_OCENA_ZADANIA_OPIS.OPISColumn] = value; }
            }

            public bool IsID_ZADANIANull() { return IsNull(tableRAP_OCENA_ZADANIA_OPIS.ID_ZADANIAColumn); }

            public void SetID_ZADANIANull() { this[tableRAP_OCENA_ZADANIA_OPIS.ID_ZADANIAColumn] = System.Convert.DBNull; }

            public bool IsOPISNull() { return IsNull(tableRAP_OCENA_ZADANIA_OPIS.OPISColumn); }

            public void SetOPISNull() { this[tableRAP_OCENA_ZADANIA_OPIS.OPISColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Returns null when no task row has this ID_ZADANIA. The setter copies the task's
            /// ID_ZADANIA into this row instead of holding the task row itself.
            /// </summary>
            public RAP_OCENA_ZADANIARow RAP_OCENA_ZADANIARow
            {
                get { return (RAP_OCENA_ZADANIARow)GetParentRow(Table.DataSet.Relations["RAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS"]); }
                set { SetParentRow(value, Table.DataSet.Relations["RAP_OCENA_ZADANIA_RAP_OCENA_ZADANIA_OPIS"]); }
            }
        }
    }
}
