/*
 * Typed DataSet for one print table, RAP_UMOWA_O_DZIELO, whose four columns are declared here:
 * KWOTA is a decimal, and KWOTA_WYDRUK, SLOWNIE and PRZYSLUGUJE_WYNAGRODZENIE_KWOTA are strings.
 * The set's constructor adds the table, and InitVars then binds the set's table field and the
 * table's column fields; both Clone overrides rebind them on the copy. Rows expose the columns as
 * typed properties that throw StrongTypingException on DBNull. Each column has an Is...Null and
 * Set...Null pair for testing or clearing a value before reading.
 */
namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Umowa o dzieło i rachunek do niej (RAP_UMOWA_O_DZIELO); SLOWNIE i PRZYSLUGUJE_WYNAGRODZENIE_KWOTA uzupełnia wywołujący,
    /// pozostałe kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsRapUmowaODzielo : System.Data.DataSet
    {
        /// <summary>
        /// Assigned only in InitVars(bool), from Tables by name. The property below hands it back
        /// unchanged.
        /// </summary>
        private RAP_UMOWA_O_DZIELODataTable tableRAP_UMOWA_O_DZIELO;

        public DsRapUmowaODzielo()
        {
            DataSetName = "DsRapUmowaODzielo";
            // The table must be in Tables before InitVars runs, because InitVars finds it there by
            // name and not through this new instance.
            Tables.Add(new RAP_UMOWA_O_DZIELODataTable());
            InitVars(true);
        }

        public RAP_UMOWA_O_DZIELODataTable RAP_UMOWA_O_DZIELO { get { return tableRAP_UMOWA_O_DZIELO; } }

        public override System.Data.DataSet Clone()
        {
            DsRapUmowaODzielo cln = (DsRapUmowaODzielo)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            // Null when the set has no table of that name, and then the column binding is skipped.
            // A table of another type under that name makes the cast throw.
            tableRAP_UMOWA_O_DZIELO = (RAP_UMOWA_O_DZIELODataTable)Tables["RAP_UMOWA_O_DZIELO"];
            if (initTable && tableRAP_UMOWA_O_DZIELO != null) tableRAP_UMOWA_O_DZIELO.InitVars();
        }

        public partial class RAP_UMOWA_O_DZIELODataTable : System.Data.TypedTableBase<RAP_UMOWA_O_DZIELORow>
        {
            private System.Data.DataColumn columnKWOTA;
            private System.Data.DataColumn columnKWOTA_WYDRUK;
            private System.Data.DataColumn columnSLOWNIE;
            private System.Data.DataColumn columnPRZYSLUGUJE_WYNAGRODZENIE_KWOTA;

            public RAP_UMOWA_O_DZIELODataTable()
            {
                TableName = "RAP_UMOWA_O_DZIELO";
                // Columns are added in this order, which fixes their ItemArray positions: KWOTA 0,
                // KWOTA_WYDRUK 1, SLOWNIE 2, PRZYSLUGUJE_WYNAGRODZENIE_KWOTA 3.
                Columns.Add(new System.Data.DataColumn("KWOTA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("KWOTA_WYDRUK", typeof(string)));
                Columns.Add(new System.Data.DataColumn("SLOWNIE", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PRZYSLUGUJE_WYNAGRODZENIE_KWOTA", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                // Columns are fetched again by name rather than kept from the constructor. That
                // lets a clone, whose columns were rebuilt, bind to its own columns. A name that
                // is not present leaves its field null.
                columnKWOTA = Columns["KWOTA"];
                columnKWOTA_WYDRUK = Columns["KWOTA_WYDRUK"];
                columnSLOWNIE = Columns["SLOWNIE"];
                columnPRZYSLUGUJE_WYNAGRODZENIE_KWOTA = Columns["PRZYSLUGUJE_WYNAGRODZENIE_KWOTA"];
            }

            public System.Data.DataColumn KWOTAColumn { get { return columnKWOTA; } }
            public System.Data.DataColumn KWOTA_WYDRUKColumn { get { return columnKWOTA_WYDRUK; } }
            public System.Data.DataColumn SLOWNIEColumn { get { return columnSLOWNIE; } }
            public System.Data.DataColumn PRZYSLUGUJE_WYNAGRODZENIE_KWOTAColumn { get { return columnPRZYSLUGUJE_WYNAGRODZENIE_KWOTA; } }

            /// <summary>
            /// Counts all entries of Rows, including rows marked Deleted that have not been
            /// accepted yet.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public RAP_UMOWA_O_DZIELORow this[int index] { get { return (RAP_UMOWA_O_DZIELORow)Rows[index]; } }

            /// <summary>
            /// The cast holds because NewRow goes through NewRowFromBuilder. The row stays
            /// detached, with DBNull in every column, until it is added.
            /// </summary>
            public RAP_UMOWA_O_DZIELORow NewRAP_UMOWA_O_DZIELORow() { return (RAP_UMOWA_O_DZIELORow)NewRow(); }

            public void AddRAP_UMOWA_O_DZIELORow(RAP_UMOWA_O_DZIELORow row) { Rows.Add(row); }

            /// <summary>
            /// Values go by position into ItemArray in column order, so a KWOTA of 1250.50m lands
            /// in column 0 and the three strings follow. A value that a column cannot take makes
            /// the assignment throw before Rows.Add runs, so the table is left unchanged.
            /// </summary>
            public RAP_UMOWA_O_DZIELORow AddRAP_UMOWA_O_DZIELORow(decimal KWOTA, string KWOTA_WYDRUK, string SLOWNIE, string PRZYSLUGUJE_WYNAGRODZENIE_KWOTA)
            {
                RAP_UMOWA_O_DZIELORow row = NewRAP_UMOWA_O_DZIELORow();
                row.ItemArray = new object[] { KWOTA, KWOTA_WYDRUK, SLOWNIE, PRZYSLUGUJE_WYNAGRODZENIE_KWOTA };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Remove takes the row out at once instead of marking it Deleted, so no change
            /// record of it remains.
            /// </summary>
            public void RemoveRAP_UMOWA_O_DZIELORow(RAP_UMOWA_O_DZIELORow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // DataTable.Clone creates the copy through CreateInstance, clears the four columns
                // that constructor added and copies this table's columns without rows. InitVars
                // then points the column fields at the copy's own columns.
                RAP_UMOWA_O_DZIELODataTable cln = (RAP_UMOWA_O_DZIELODataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Both Clone overrides rely on this returning the typed class; otherwise the cast in
            /// Clone would fail.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_O_DZIELODataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_O_DZIELORow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_O_DZIELORow); }
        }

        public partial class RAP_UMOWA_O_DZIELORow : System.Data.DataRow
        {
            private RAP_UMOWA_O_DZIELODataTable tableRAP_UMOWA_O_DZIELO;

            internal RAP_UMOWA_O_DZIELORow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_O_DZIELO = (RAP_UMOWA_O_DZIELODataTable)Table;
            }

            public decimal KWOTA
            {
                get
                {
                    // A DBNull in KWOTA fails the decimal unboxing, and that failure is rethrown
                    // as StrongTypingException. Call IsKWOTANull first when the value may be
                    // absent.
                    try { return (decimal)this[tableRAP_UMOWA_O_DZIELO.KWOTAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KWOTA' in table 'RAP_UMOWA_O_DZIELO' is DBNull.", e); }
                }
                set { this[tableRAP_UMOWA_O_DZIELO.KWOTAColumn] = value; }
            }

            public string KWOTA_WYDRUK
            {
                get
                {
                    // A DBNull in a string column throws as well, because DBNull is not a string.
                    // The getter never returns null.
                    try { return (string)this[tableRAP_UMOWA_O_DZIELO.KWOTA_WYDRUKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KWOTA_WYDRUK' in table 'RAP_UMOWA_O_DZIELO' is DBNull.", e); }
                }
                set { this[tableRAP_UMOWA_O_DZIELO.KWOTA_WYDRUKColumn] = value; }
            }

            public string SLOWNIE
            {
                get
                {
                    try { return (string)this[tableRAP_UMOWA_O_DZIELO.SLOWNIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SLOWNIE' in table 'RAP_UMOWA_O_DZIELO' is DBNull.", e); }
                }
                set { this[tableRAP_UMOWA_O_DZIELO.SLOWNIEColumn] = value; }
            }

            public string PRZYSLUGUJE_WYNAGRODZENIE_KWOTA
            {
                get
                {
                    try { return (string)this[tableRAP_UMOWA_O_DZIELO.PRZYSLUGUJE_WYNAGRODZENIE_KWOTAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PRZYSLUGUJE_WYNAGRODZENIE_KWOTA' in table 'RAP_UMOWA_O_DZIELO' is DBNull.", e); }
                }
                set { this[tableRAP_UMOWA_O_DZIELO.PRZYSLUGUJE_WYNAGRODZENIE_KWOTAColumn] = value; }
            }

            public bool IsKWOTANull() { return IsNull(tableRAP_UMOWA_O_DZIELO.KWOTAColumn); }

            /// <summary>
            /// Convert.DBNull is DBNull.Value. After this call IsKWOTANull is true and the KWOTA
            /// getter throws.
            /// </summary>
            public void SetKWOTANull() { this[tableRAP_UMOWA_O_DZIELO.KWOTAColumn] = System.Convert.DBNull; }

            public bool IsKWOTA_WYDRUKNull() { return IsNull(tableRAP_UMOWA_O_DZIELO.KWOTA_WYDRUKColumn); }

            public void SetKWOTA_WYDRUKNull() { this[tableRAP_UMOWA_O_DZIELO.KWOTA_WYDRUKColumn] = System.Convert.DBNull; }

            public bool IsSLOWNIENull() { return IsNull(tableRAP_UMOWA_O_DZIELO.SLOWNIEColumn); }

            public void SetSLOWNIENull() { this[tableRAP_UMOWA_O_DZIELO.SLOWNIEColumn] = System.Convert.DBNull; }

            public bool IsPRZYSLUGUJE_WYNAGRODZENIE_KWOTANull() { return IsNull(tableRAP_UMOWA_O_DZIELO.PRZYSLUGUJE_WYNAGRODZENIE_KWOTAColumn); }

            public void SetPRZYSLUGUJE_WYNAGRODZENIE_KWOTANull() { this[tableRAP_UMOWA_O_DZIELO.PRZYSLUGUJE_WYNAGRODZENIE_KWOTAColumn] = System.Convert.DBNull; }
        }
    }
}
