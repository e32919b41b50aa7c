/*
 * Holds four typed tables. RAP_OBIEGOWKI_NIE_ZATWIERDZONE is the parent and
 * RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI the child, joined by a DataRelation on ID_OBIEGOWKI.
 * OBIEGOWKI_SEKCJE_LIST and OBIEGOWKI_SEKCJE_KOMENTARZE_LIST have fixed columns. The constructor
 * adds every table before the relation, because the relation finds its columns inside them, and
 * then InitVars(true) caches the first two tables and the relation. The parent and child tables
 * cache their columns and give typed accessors that check for DBNull. The other two tables are
 * looked up by name on each access and expose only a few typed members. Parent and child rows
 * reach each other through the relation's name.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Niezatwierdzone karty obiegowe (RAP_OBIEGOWKI_NIE_ZATWIERDZONE) i przełożeni, którzy ich nie zatwierdzili
    /// (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI); PRZELOZENI składa wywołujący z nazwisk przełożonych.
    /// Sekcje karty obiegowej (OBIEGOWKI_SEKCJE_LIST) i ich komentarze (OBIEGOWKI_SEKCJE_KOMENTARZE_LIST) czyta
    /// strona ObiegowkiSzczegoly.
    /// </summary>
    public partial class DsObiegowki : System.Data.DataSet
    {
        /// <summary>
        /// Set by InitVars and returned by the first two table properties. The last two tables have
        /// no field and are looked up each time.
        /// </summary>
        private RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE;
        private RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI;
        /// <summary>
        /// Cached by InitVars, though the row accessors look the relation up again through
        /// Relations by name.
        /// </summary>
        private System.Data.DataRelation relationRAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI;

        public DsObiegowki()
        {
            DataSetName = "DsObiegowki";
            // The parent and child tables must already be in Tables when the relation is built on
            // the next lines. Otherwise Tables[...] returns null and Columns throws.
            Tables.Add(new RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable());
            Tables.Add(new RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable());
            Tables.Add(new OBIEGOWKI_SEKCJE_LISTDataTable());
            Tables.Add(new OBIEGOWKI_SEKCJE_KOMENTARZE_LISTDataTable());
            // createConstraints is false, so no UniqueConstraint is placed on the parent
            // ID_OBIEGOWKI and no ForeignKeyConstraint on the child. Duplicate card IDs and
            // supervisor rows without a matching card are both accepted. Two supervisor rows with
            // ID g under one card with ID g give GetChildRows an array of two.
            Relations.Add(new System.Data.DataRelation("RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI", new System.Data.DataColumn[] { Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE"].Columns["ID_OBIEGOWKI"] }, new System.Data.DataColumn[] { Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"].Columns["ID_OBIEGOWKI"] }, false));
            // Runs last so that the relation field can be found by its name.
            InitVars(true);
        }

        public RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable RAP_OBIEGOWKI_NIE_ZATWIERDZONE { get { return tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE; } }
        public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI { get { return tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI; } }
        /// <summary>
        /// The table is looked up by name on each call, and the cast of a missing table yields null
        /// instead of throwing.
        /// </summary>
        public OBIEGOWKI_SEKCJE_LISTDataTable OBIEGOWKI_SEKCJE_LIST { get { return (OBIEGOWKI_SEKCJE_LISTDataTable)Tables["OBIEGOWKI_SEKCJE_LIST"]; } }
        public OBIEGOWKI_SEKCJE_KOMENTARZE_LISTDataTable OBIEGOWKI_SEKCJE_KOMENTARZE_LIST { get { return (OBIEGOWKI_SEKCJE_KOMENTARZE_LISTDataTable)Tables["OBIEGOWKI_SEKCJE_KOMENTARZE_LIST"]; } }

        public override System.Data.DataSet Clone()
        {
            // The copy carries the tables and the relation but no rows. InitVars(true) rebinds the
            // cached fields to the copy's objects.
            DsObiegowki cln = (DsObiegowki)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// The section and comment tables are not cached here; only the two related tables and the
        /// relation are. initTable false skips the tables' own column binding.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE = (RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable)Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE"];
            if (initTable && tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE != null) tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.InitVars();
            tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI = (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable)Tables["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"];
            if (initTable && tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI != null) tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.InitVars();
            // The indexer returns null if no relation has this name, for example on a DataSet
            // whose relations were changed.
            relationRAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI = Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"];
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable : System.Data.TypedTableBase<RAP_OBIEGOWKI_NIE_ZATWIERDZONERow>
        {
            /// <summary>
            /// Only ID_OBIEGOWKI and PRZELOZENI are cached. DATA_ROZWIAZANIA has no field or typed
            /// property and must be read by name.
            /// </summary>
            private System.Data.DataColumn columnID_OBIEGOWKI;
            private System.Data.DataColumn columnPRZELOZENI;

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable()
            {
                TableName = "RAP_OBIEGOWKI_NIE_ZATWIERDZONE";
                // ID_OBIEGOWKI is the parent key of the relation. Its name and Guid type must
                // match the child's column, or the relation cannot be built.
                Columns.Add(new System.Data.DataColumn("ID_OBIEGOWKI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("PRZELOZENI", typeof(string)));
                // Has no typed accessor. It stays DBNull on rows created through the two-argument
                // AddRAP_OBIEGOWKI_NIE_ZATWIERDZONERow.
                Columns.Add(new System.Data.DataColumn("DATA_ROZWIAZANIA", typeof(System.DateTime)));
                InitVars();
            }

            /// <summary>
            /// Re-run after Clone so that the typed accessors index the copy's columns instead of
            /// the source's.
            /// </summary>
            internal void InitVars()
            {
                columnID_OBIEGOWKI = Columns["ID_OBIEGOWKI"];
                columnPRZELOZENI = Columns["PRZELOZENI"];
            }

            public System.Data.DataColumn ID_OBIEGOWKIColumn { get { return columnID_OBIEGOWKI; } }
            public System.Data.DataColumn PRZELOZENIColumn { get { return columnPRZELOZENI; } }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because NewRowFromBuilder creates each row as this type. An index
            /// outside 0..Count-1 throws from Rows.
            /// </summary>
            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow this[int index] { get { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONERow)Rows[index]; } }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow NewRAP_OBIEGOWKI_NIE_ZATWIERDZONERow() { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONERow)NewRow(); }

            public void AddRAP_OBIEGOWKI_NIE_ZATWIERDZONERow(RAP_OBIEGOWKI_NIE_ZATWIERDZONERow row) { Rows.Add(row); }

            /// <summary>
            /// Fills the first two columns by position and returns the added row. DATA_ROZWIAZANIA
            /// keeps its DBNull default, because the array is shorter than the column list.
            /// </summary>
            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow AddRAP_OBIEGOWKI_NIE_ZATWIERDZONERow(System.Guid ID_OBIEGOWKI, string PRZELOZENI)
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONERow row = NewRAP_OBIEGOWKI_NIE_ZATWIERDZONERow();
                // The order must follow the Columns.Add order in the constructor: ID_OBIEGOWKI
                // first, then PRZELOZENI.
                row.ItemArray = new object[] { ID_OBIEGOWKI, PRZELOZENI };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Removing a card row does not remove its supervisor rows. With no constraints, they
            /// stay as rows without a parent.
            /// </summary>
            public void RemoveRAP_OBIEGOWKI_NIE_ZATWIERDZONERow(RAP_OBIEGOWKI_NIE_ZATWIERDZONERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable cln = (RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Without this override, base Clone would return a plain DataTable and the cast in
            /// Clone would fail.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable(); }

            /// <summary>
            /// Every row of this table, whether new or loaded, becomes
            /// RAP_OBIEGOWKI_NIE_ZATWIERDZONERow through this method.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONERow(builder); }

            /// <summary>
            /// The child-to-parent accessor and the indexer rely on rows of this table being of
            /// this type.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_OBIEGOWKI_NIE_ZATWIERDZONERow); }
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONERow : System.Data.DataRow
        {
            private RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE;

            internal RAP_OBIEGOWKI_NIE_ZATWIERDZONERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE = (RAP_OBIEGOWKI_NIE_ZATWIERDZONEDataTable)Table;
            }

            public System.Guid ID_OBIEGOWKI
            {
                get
                {
                    // Unboxing DBNull to Guid throws InvalidCastException, which is rethrown as
                    // StrongTypingException. Test IsID_OBIEGOWKINull first.
                    try { return (System.Guid)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_OBIEGOWKI' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn] = value; }
            }

            public string PRZELOZENI
            {
                get
                {
                    // A DBNull cell fails the string cast with InvalidCastException and is
                    // rethrown as StrongTypingException. An empty string reads normally.
                    try { return (string)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PRZELOZENI' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE' is DBNull.", e); }
                }
                // Setting null, not DBNull, is not the same as SetPRZELOZENINull. Use that method
                // to clear the cell.
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn] = value; }
            }

            /// <summary>
            /// Returns true on a new row and after SetID_OBIEGOWKINull; such a row matches no
            /// children through the relation.
            /// </summary>
            public bool IsID_OBIEGOWKINull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn); }

            public void SetID_OBIEGOWKINull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.ID_OBIEGOWKIColumn] = System.Convert.DBNull; }

            public bool IsPRZELOZENINull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn); }

            public void SetPRZELOZENINull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE.PRZELOZENIColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Finds children whose ID_OBIEGOWKI equals this row's value, and returns an empty
            /// array when none match. The cast to the child row array depends on the child table's
            /// GetRowType override, which makes DataTable create arrays of that type.
            /// </summary>
            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow[] GetRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRows() { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow[])GetChildRows(Table.DataSet.Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"]); }
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable : System.Data.TypedTableBase<RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow>
        {
            /// <summary>
            /// Cached column references for the child table, used by its typed row properties and
            /// rebound after Clone.
            /// </summary>
            private System.Data.DataColumn columnID_OBIEGOWKI;
            private System.Data.DataColumn columnNAZWISKO;
            private System.Data.DataColumn columnIMIE;

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable()
            {
                TableName = "RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI";
                // The relation uses this as the child column. Its Guid type must stay equal to the
                // parent's ID_OBIEGOWKI.
                Columns.Add(new System.Data.DataColumn("ID_OBIEGOWKI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWISKO", typeof(string)));
                Columns.Add(new System.Data.DataColumn("IMIE", typeof(string)));
                InitVars();
            }

            /// <summary>
            /// Must run after the columns exist; Clone runs it again for the copied columns.
            /// </summary>
            internal void InitVars()
            {
                columnID_OBIEGOWKI = Columns["ID_OBIEGOWKI"];
                columnNAZWISKO = Columns["NAZWISKO"];
                columnIMIE = Columns["IMIE"];
            }

            public System.Data.DataColumn ID_OBIEGOWKIColumn { get { return columnID_OBIEGOWKI; } }
            public System.Data.DataColumn NAZWISKOColumn { get { return columnNAZWISKO; } }
            public System.Data.DataColumn IMIEColumn { get { return columnIMIE; } }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// An out-of-range index throws from Rows. The cast holds because NewRowFromBuilder
            /// creates every row with this type.
            /// </summary>
            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow this[int index] { get { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow)Rows[index]; } }

            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow NewRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow() { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow)NewRow(); }

            public void AddRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow row) { Rows.Add(row); }

            /// <summary>
            /// Adds a supervisor row under whichever card has the same ID_OBIEGOWKI. No check is
            /// made that such a card exists.
            /// </summary>
            public RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow AddRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(System.Guid ID_OBIEGOWKI, string NAZWISKO, string IMIE)
            {
                RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow row = NewRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow();
                // The positional order is ID_OBIEGOWKI, NAZWISKO, IMIE, which is the order in
                // which the constructor adds the columns.
                row.ItemArray = new object[] { ID_OBIEGOWKI, NAZWISKO, IMIE };
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Takes the row out of Rows directly. The parent card row is not affected.
            /// </summary>
            public void RemoveRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The base copy comes from CreateInstance; InitVars then binds the three column
                // fields to the copy.
                RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable cln = (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Required so that base Clone returns this typed table.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable(); }

            /// <summary>
            /// Makes every row of the table RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow, which
            /// the parent's GetChildRows cast depends on.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(builder); }

            /// <summary>
            /// Drives the type of the arrays DataTable builds for this table, including the array
            /// returned by GetChildRows.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow); }
        }

        public partial class RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow : System.Data.DataRow
        {
            private RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI;

            internal RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI = (RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENIDataTable)Table;
            }

            public System.Guid ID_OBIEGOWKI
            {
                get
                {
                    // A DBNull ID cannot be unboxed to Guid and surfaces as StrongTypingException.
                    try { return (System.Guid)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_OBIEGOWKI' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn] = value; }
            }

            public string NAZWISKO
            {
                get
                {
                    // Rethrows on DBNull. Check IsNAZWISKONull before reading when the name may be
                    // missing.
                    try { return (string)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWISKO' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn] = value; }
            }

            public string IMIE
            {
                get
                {
                    // Follows the same DBNull rule as NAZWISKO; IsIMIENull guards the read.
                    try { return (string)this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'IMIE' in table 'RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn] = value; }
            }

            /// <summary>
            /// A child with a DBNull ID matches no card, so the relation gives it no parent.
            /// </summary>
            public bool IsID_OBIEGOWKINull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn); }

            public void SetID_OBIEGOWKINull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.ID_OBIEGOWKIColumn] = System.Convert.DBNull; }

            public bool IsNAZWISKONull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn); }

            public void SetNAZWISKONull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.NAZWISKOColumn] = System.Convert.DBNull; }

            public bool IsIMIENull() { return IsNull(tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn); }

            public void SetIMIENull() { this[tableRAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI.IMIEColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Navigates the relation from the child side, matching this row's ID_OBIEGOWKI against
            /// the parent column.
            /// </summary>
            public RAP_OBIEGOWKI_NIE_ZATWIERDZONERow RAP_OBIEGOWKI_NIE_ZATWIERDZONERow
            {
                // Returns null when no card row has this ID_OBIEGOWKI.
                get { return (RAP_OBIEGOWKI_NIE_ZATWIERDZONERow)GetParentRow(Table.DataSet.Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"]); }
                // Copies the given card's ID_OBIEGOWKI into this row's ID_OBIEGOWKI. The link is
                // held only by that value.
                set { SetParentRow(value, Table.DataSet.Relations["RAP_OBIEGOWKI_NIE_ZATWIERDZONE_RAP_OBIEGOWKI_NIE_ZATWIERDZONE_PRZELORZENI"]); }
            }
        }

        /// <summary>Sekcje karty obiegowej z tym, co zalogowany może z nimi zrobić.</summary>
        public partial class OBIEGOWKI_SEKCJE_LISTDataTable : System.Data.TypedTableBase<OBIEGOWKI_SEKCJE_LISTRow>
        {
            /// <summary>
            /// Columns are created in the constructor, but the table has no column fields, InitVars
            /// or Clone override. Values are reached by column name.
            /// </summary>
            public OBIEGOWKI_SEKCJE_LISTDataTable()
            {
                TableName = "OBIEGOWKI_SEKCJE_LIST";
                // ID_SEKCJI is the value that OBIEGOWKI_SEKCJE_KOMENTARZE_LIST.ID_SEKCJI refers
                // to. No DataRelation joins the two tables, so comments are matched to sections by
                // comparing values.
                Columns.Add(new System.Data.DataColumn("ID_SEKCJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA_SEKCJI", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ELEMENTY_ST", typeof(string)));
                // Typed int, so incoming values must convert to int. Empty cells stay DBNull.
                Columns.Add(new System.Data.DataColumn("LICZBA_SRODKOW_TRWALYCH", typeof(int)));
                Columns.Add(new System.Data.DataColumn("LICZBA_WYPOSAZENIA", typeof(int)));
                Columns.Add(new System.Data.DataColumn("LICZBA_ELEMENTOW_PROTOKOLOW", typeof(int)));
                // The *_ENABLED and OSTATNIA_SEKCJA columns hold text, not bool, and are read as
                // strings.
                Columns.Add(new System.Data.DataColumn("AKTUALIZACJA_ST_ENABLED", typeof(string)));
                // Typed DateTime and may hold DBNull; the row class has no accessor that checks
                // for it.
                Columns.Add(new System.Data.DataColumn("DATA_ZATWIERDZENIA", typeof(System.DateTime)));
                Columns.Add(new System.Data.DataColumn("ZATWIERDZAJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ZATWIERDZENIE_ENABLED", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ZATWIERDZENIE_PRAWA_KOMUNIKAT", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ZATWIERDZENIE_KOMUNIKAT", typeof(string)));
                Columns.Add(new System.Data.DataColumn("OSTATNIA_SEKCJA", typeof(string)));
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder below creates each row with this type. An
            /// index outside 0..Rows.Count-1 throws.
            /// </summary>
            public OBIEGOWKI_SEKCJE_LISTRow this[int index] { get { return (OBIEGOWKI_SEKCJE_LISTRow)Rows[index]; } }

            /// <summary>
            /// Base Clone and Copy create the table through this, so it keeps the predefined
            /// columns and row type.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new OBIEGOWKI_SEKCJE_LISTDataTable(); }

            /// <summary>
            /// All rows of this table are created here as OBIEGOWKI_SEKCJE_LISTRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new OBIEGOWKI_SEKCJE_LISTRow(builder); }

            /// <summary>
            /// Sets the element type of the row arrays DataTable builds for this table.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(OBIEGOWKI_SEKCJE_LISTRow); }
        }

        public partial class OBIEGOWKI_SEKCJE_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// Has no typed members. Read its columns through the DataRow indexer by name.
            /// </summary>
            internal OBIEGOWKI_SEKCJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>Komentarze do sekcji karty obiegowej.</summary>
        public partial class OBIEGOWKI_SEKCJE_KOMENTARZE_LISTDataTable : System.Data.TypedTableBase<OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow>
        {
            /// <summary>
            /// Like the section table, this table has fixed columns, no cached fields and no Clone
            /// override.
            /// </summary>
            public OBIEGOWKI_SEKCJE_KOMENTARZE_LISTDataTable()
            {
                TableName = "OBIEGOWKI_SEKCJE_KOMENTARZE_LIST";
                Columns.Add(new System.Data.DataColumn("ID_KOMENTARZA", typeof(System.Guid)));
                // Holds the section's ID_SEKCJI. It is not tied by a DataRelation, and the same
                // value may appear on any number of comments.
                Columns.Add(new System.Data.DataColumn("ID_SEKCJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("KOMENTARZ", typeof(string)));
                Columns.Add(new System.Data.DataColumn("UTWORZYL", typeof(string)));
                Columns.Add(new System.Data.DataColumn("DATA_UTWORZENIA", typeof(System.DateTime)));
            }

            /// <summary>
            /// An out-of-range index throws from Rows. The cast relies on NewRowFromBuilder.
            /// </summary>
            public OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow this[int index] { get { return (OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow)Rows[index]; } }

            /// <summary>
            /// Keeps this typed table on Clone and Copy instead of a plain DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new OBIEGOWKI_SEKCJE_KOMENTARZE_LISTDataTable(); }

            /// <summary>
            /// Every row of this table becomes OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow, which the
            /// indexer cast needs.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow); }
        }

        public partial class OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// Holds no cached table. The properties below index columns by name.
            /// </summary>
            internal OBIEGOWKI_SEKCJE_KOMENTARZE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
            }

            public System.Guid ID_SEKCJI
            {
                // Reads the column by name with a plain cast and no DBNull wrapper, so an empty
                // cell throws InvalidCastException, not StrongTypingException.
                get { return (System.Guid)this["ID_SEKCJI"]; }
                set { this["ID_SEKCJI"] = value; }
            }

            public System.DateTime DATA_UTWORZENIA
            {
                // A DBNull cell makes the cast throw InvalidCastException; nothing here checks for
                // DBNull before reading.
                get { return (System.DateTime)this["DATA_UTWORZENIA"]; }
                set { this["DATA_UTWORZENIA"] = value; }
            }
        }
    }
}
