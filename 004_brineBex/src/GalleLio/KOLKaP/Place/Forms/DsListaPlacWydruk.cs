/*
 * Holds strongly typed, in-memory tables for the payroll slip printout: six tables whose schemas
 * are built in code, each with a typed table class and a typed row class. The set constructor
 * creates the tables, and InitVars caches references to them. Each table constructor adds its
 * columns in a fixed order and caches the DataColumn objects, and row properties read through
 * those cached columns, turning DBNull into StrongTypingException. Rows are filled either by
 * positional Add overloads or by New, then set, then Add. No keys, relations or constraints are
 * declared, so callers must match rows by ID_UMOWY or ID_MPZ themselves.
 */
namespace GalleLio.KOLKaP.Place.Forms
{
    /// <summary>
    /// Dane wydruku pasków listy płac: paski (LISTY_PLAC_PASKI_WYDRUK), wkłady i pożyczki, absencje,
    /// zestawienie składników listy i zestawienie jednostek (MPZ).
    /// </summary>
    public partial class DsListaPlacWydruk : System.Data.DataSet
    {
        /// <summary>
        /// Each of these six fields caches one table of the set so the typed properties below
        /// return it without a lookup by name. They are assigned only in InitVars, so they follow
        /// the Tables collection only when InitVars runs again after it changes.
        /// </summary>
        private LISTY_PLAC_PASKI_WYDRUKDataTable tableLISTY_PLAC_PASKI_WYDRUK;
        private RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI;
        private RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable tableRAP_LISTY_PLAC_PASKI_ABSENCJE;
        private LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK;
        private RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI;
        private RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW;

        /// <summary>
        /// Builds the complete set with all six tables and their columns already defined, then
        /// caches them. The set is therefore usable right after construction, with no schema file
        /// or database call needed to shape it.
        /// </summary>
        public DsListaPlacWydruk()
        {
            // DataSetName is the root element name used when the set is written to or read from
            // XML, so changing it changes the XML the set produces and expects.
            DataSetName = "DsListaPlacWydruk";
            // Tables are added in this order. Each table constructor sets its own TableName, and
            // InitVars finds the table again by that exact text, so renaming a table in its
            // constructor requires the same change in InitVars.
            Tables.Add(new LISTY_PLAC_PASKI_WYDRUKDataTable());
            Tables.Add(new RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable());
            Tables.Add(new RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable());
            Tables.Add(new LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable());
            Tables.Add(new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable());
            Tables.Add(new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable());
            // Passing true also runs each table's own InitVars. The table constructors have
            // already bound their column fields, so this binds them a second time to the same
            // columns.
            InitVars(true);
        }

        /// <summary>
        /// Returns the cached reference rather than looking up Tables each time, so it is null only
        /// if InitVars found no table of that name.
        /// </summary>
        public LISTY_PLAC_PASKI_WYDRUKDataTable LISTY_PLAC_PASKI_WYDRUK { get { return tableLISTY_PLAC_PASKI_WYDRUK; } }
        /// <summary>
        /// The deductions table shares only ID_UMOWY with the slip table. Any grouping of its rows
        /// under a slip is done by the code that reads both tables.
        /// </summary>
        public RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI { get { return tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI; } }
        /// <summary>
        /// Absence rows also carry only ID_UMOWY as a link, with their own NAZWA, dates and day
        /// count.
        /// </summary>
        public RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable RAP_LISTY_PLAC_PASKI_ABSENCJE { get { return tableRAP_LISTY_PLAC_PASKI_ABSENCJE; } }
        public LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK { get { return tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK; } }
        public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI { get { return tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI; } }
        /// <summary>
        /// This table has exactly the same columns as RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.
        /// It differs only in its name and in a typed RowChanged event that the other tables of the
        /// set do not expose.
        /// </summary>
        public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW { get { return tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW; } }

        /// <summary>
        /// Copies the schema of all six tables without their rows. The override exists so the
        /// result is this typed class, with its table fields pointing at the copy's own tables.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            // The cast holds because base.Clone creates the copy as an instance of the runtime
            // type of this set.
            DsListaPlacWydruk cln = (DsListaPlacWydruk)base.Clone();
            // Rebinds the six fields to the tables the clone's Tables collection holds under the
            // six names, so its typed properties hand out the clone's tables and not tables of the
            // source.
            cln.InitVars(true);
            return cln;
        }

        /// <summary>
        /// Looks up each table by name and caches it. initTable chooses whether each found table
        /// also rebinds its column fields. A table that is missing leaves its field null instead of
        /// throwing.
        /// </summary>
        internal void InitVars(bool initTable)
        {
            // The cast throws InvalidCastException if the table found under this name is not of
            // the typed class. A name that is absent yields null, which passes the cast.
            tableLISTY_PLAC_PASKI_WYDRUK = (LISTY_PLAC_PASKI_WYDRUKDataTable)Tables["LISTY_PLAC_PASKI_WYDRUK"];
            // The null check keeps a set that lacks this table usable; only the tables that are
            // present get their columns rebound.
            if (initTable && tableLISTY_PLAC_PASKI_WYDRUK != null) tableLISTY_PLAC_PASKI_WYDRUK.InitVars();
            tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI = (RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable)Tables["RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI"];
            if (initTable && tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI != null) tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.InitVars();
            tableRAP_LISTY_PLAC_PASKI_ABSENCJE = (RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable)Tables["RAP_LISTY_PLAC_PASKI_ABSENCJE"];
            if (initTable && tableRAP_LISTY_PLAC_PASKI_ABSENCJE != null) tableRAP_LISTY_PLAC_PASKI_ABSENCJE.InitVars();
            tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK = (LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable)Tables["LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK"];
            if (initTable && tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK != null) tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.InitVars();
            // Names must match in full, so this lookup and the one for the _NEW table find
            // different tables even though one name is a prefix of the other.
            tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI = (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable)Tables["RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI"];
            if (initTable && tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI != null) tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.InitVars();
            tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW = (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable)Tables["RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW"];
            if (initTable && tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW != null) tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.InitVars();
        }

        public partial class LISTY_PLAC_PASKI_WYDRUKDataTable : System.Data.TypedTableBase<LISTY_PLAC_PASKI_WYDRUKRow>
        {
            /// <summary>
            /// Cached column objects of the slip table. Every typed getter, setter and null test on
            /// a slip row reads through these fields, so they must be bound by InitVars before any
            /// row is read.
            /// </summary>
            private System.Data.DataColumn columnID_LISTY;
            private System.Data.DataColumn columnID_UMOWY;
            private System.Data.DataColumn columnID_PRACOWNIKA;
            private System.Data.DataColumn columnID_MPZ;
            private System.Data.DataColumn columnMPZ_GRUPA;
            private System.Data.DataColumn columnNAZWISKO_IMIE;
            private System.Data.DataColumn columnBUDZET_E;
            private System.Data.DataColumn columnBUDZET_R;
            private System.Data.DataColumn columnBUDZET_SER;
            private System.Data.DataColumn columnBUDZET_SZ;
            private System.Data.DataColumn columnBUDZET_Z;
            private System.Data.DataColumn columnFEP;
            private System.Data.DataColumn columnPPK_PRACODAWCA_PODST;
            private System.Data.DataColumn columnPPK_PRACODAWCA_DODAT;
            private System.Data.DataColumn columnULGA_KLASY_SREDNIEJ;
            private System.Data.DataColumn columnNETTO_BEZ_POTR_DOBR_VISIBLE;
            private System.Data.DataColumn columnSPRAWDZIL_FORMALNIE;
            private System.Data.DataColumn columnRAZEM;

            /// <summary>
            /// Defines the 18 columns of a slip row in the fixed order that the positional Add
            /// overload depends on. No key, unique constraint or AllowDBNull rule is set, so every
            /// column starts as DBNull in a new row and duplicate rows are accepted.
            /// </summary>
            public LISTY_PLAC_PASKI_WYDRUKDataTable()
            {
                // The set's InitVars finds this table by exactly this text, so it must stay equal
                // to the name used there.
                TableName = "LISTY_PLAC_PASKI_WYDRUK";
                // The four ID_ columns are Guid values shared with other tables. ID_UMOWY also
                // appears in the deductions and absence tables, and ID_MPZ in both unit summaries.
                // No DataRelation joins them here, so matching is left to whoever reads the set.
                Columns.Add(new System.Data.DataColumn("ID_LISTY", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_UMOWY", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_PRACOWNIKA", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_MPZ", typeof(System.Guid)));
                // MPZ_GRUPA and NAZWISKO_IMIE are plain text with no MaxLength set, so any string
                // the caller assigns is stored at full length.
                Columns.Add(new System.Data.DataColumn("MPZ_GRUPA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("NAZWISKO_IMIE", typeof(string)));
                // The amount columns are decimal, so stored fractions stay exact. For example,
                // 0.10m plus 0.20m stored here reads back as exactly 0.30, and the scale of each
                // stored value is kept.
                Columns.Add(new System.Data.DataColumn("BUDZET_E", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_R", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_Z", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FEP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_PODST", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_DODAT", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_KLASY_SREDNIEJ", typeof(decimal)));
                // NETTO_BEZ_POTR_DOBR_VISIBLE is typed as string, not bool. Its typed property
                // returns text, and readers must compare strings rather than test a flag.
                Columns.Add(new System.Data.DataColumn("NETTO_BEZ_POTR_DOBR_VISIBLE", typeof(string)));
                // A text column named SPRAWDZIL_FORMALNIE also exists in the component summary and
                // both unit summaries; each table stores its own copy.
                Columns.Add(new System.Data.DataColumn("SPRAWDZIL_FORMALNIE", typeof(string)));
                // RAZEM is the last column, at index 17 of ItemArray. A column inserted before it
                // would shift its position and every later one, and the Add overload below would
                // then need the same change.
                Columns.Add(new System.Data.DataColumn("RAZEM", typeof(decimal)));
                // Binding the column fields here is required, because the typed properties read
                // only these fields and never look columns up by name.
                InitVars();
            }

            /// <summary>
            /// Resolves each cached field by column name from Columns. It runs from the constructor
            /// and again after Clone, where the columns are new objects belonging to the copy.
            /// </summary>
            internal void InitVars()
            {
                // Columns[name] returns null when no column has that name. A renamed column
                // therefore leaves its field null, and the matching row property fails at its
                // first use rather than here.
                columnID_LISTY = Columns["ID_LISTY"];
                columnID_UMOWY = Columns["ID_UMOWY"];
                columnID_PRACOWNIKA = Columns["ID_PRACOWNIKA"];
                columnID_MPZ = Columns["ID_MPZ"];
                columnMPZ_GRUPA = Columns["MPZ_GRUPA"];
                columnNAZWISKO_IMIE = Columns["NAZWISKO_IMIE"];
                columnBUDZET_E = Columns["BUDZET_E"];
                columnBUDZET_R = Columns["BUDZET_R"];
                columnBUDZET_SER = Columns["BUDZET_SER"];
                columnBUDZET_SZ = Columns["BUDZET_SZ"];
                columnBUDZET_Z = Columns["BUDZET_Z"];
                columnFEP = Columns["FEP"];
                columnPPK_PRACODAWCA_PODST = Columns["PPK_PRACODAWCA_PODST"];
                columnPPK_PRACODAWCA_DODAT = Columns["PPK_PRACODAWCA_DODAT"];
                columnULGA_KLASY_SREDNIEJ = Columns["ULGA_KLASY_SREDNIEJ"];
                columnNETTO_BEZ_POTR_DOBR_VISIBLE = Columns["NETTO_BEZ_POTR_DOBR_VISIBLE"];
                columnSPRAWDZIL_FORMALNIE = Columns["SPRAWDZIL_FORMALNIE"];
                columnRAZEM = Columns["RAZEM"];
            }

            /// <summary>
            /// These properties expose the cached DataColumn objects for code that needs the column
            /// itself, for example to sort a DataView, build a RowFilter, or index a row without
            /// the typed properties.
            /// </summary>
            public System.Data.DataColumn ID_LISTYColumn { get { return columnID_LISTY; } }
            public System.Data.DataColumn ID_UMOWYColumn { get { return columnID_UMOWY; } }
            public System.Data.DataColumn ID_PRACOWNIKAColumn { get { return columnID_PRACOWNIKA; } }
            public System.Data.DataColumn ID_MPZColumn { get { return columnID_MPZ; } }
            public System.Data.DataColumn MPZ_GRUPAColumn { get { return columnMPZ_GRUPA; } }
            public System.Data.DataColumn NAZWISKO_IMIEColumn { get { return columnNAZWISKO_IMIE; } }
            public System.Data.DataColumn BUDZET_EColumn { get { return columnBUDZET_E; } }
            public System.Data.DataColumn BUDZET_RColumn { get { return columnBUDZET_R; } }
            public System.Data.DataColumn BUDZET_SERColumn { get { return columnBUDZET_SER; } }
            public System.Data.DataColumn BUDZET_SZColumn { get { return columnBUDZET_SZ; } }
            public System.Data.DataColumn BUDZET_ZColumn { get { return columnBUDZET_Z; } }
            public System.Data.DataColumn FEPColumn { get { return columnFEP; } }
            public System.Data.DataColumn PPK_PRACODAWCA_PODSTColumn { get { return columnPPK_PRACODAWCA_PODST; } }
            public System.Data.DataColumn PPK_PRACODAWCA_DODATColumn { get { return columnPPK_PRACODAWCA_DODAT; } }
            public System.Data.DataColumn ULGA_KLASY_SREDNIEJColumn { get { return columnULGA_KLASY_SREDNIEJ; } }
            public System.Data.DataColumn NETTO_BEZ_POTR_DOBR_VISIBLEColumn { get { return columnNETTO_BEZ_POTR_DOBR_VISIBLE; } }
            public System.Data.DataColumn SPRAWDZIL_FORMALNIEColumn { get { return columnSPRAWDZIL_FORMALNIE; } }
            public System.Data.DataColumn RAZEMColumn { get { return columnRAZEM; } }

            /// <summary>
            /// Count returns Rows.Count, which includes rows marked Deleted until AcceptChanges.
            /// For example, after AcceptChanges on 3 rows, calling Delete on one still gives 3
            /// until the next AcceptChanges, while RemoveLISTY_PLAC_PASKI_WYDRUKRow gives 2 at
            /// once.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Casts the stored row to the typed class. The cast succeeds because every row is
            /// created through NewRowFromBuilder. An index outside 0 to Count - 1 throws from Rows.
            /// </summary>
            public LISTY_PLAC_PASKI_WYDRUKRow this[int index] { get { return (LISTY_PLAC_PASKI_WYDRUKRow)Rows[index]; } }

            /// <summary>
            /// Returns a detached row: it has the table's schema with every column DBNull, but it
            /// is not in Rows until one of the Add methods is called.
            /// </summary>
            public LISTY_PLAC_PASKI_WYDRUKRow NewLISTY_PLAC_PASKI_WYDRUKRow() { return (LISTY_PLAC_PASKI_WYDRUKRow)NewRow(); }

            /// <summary>
            /// Appends a prepared row. Rows.Add throws for a row that already belongs to a table,
            /// so a row from NewLISTY_PLAC_PASKI_WYDRUKRow is filled first and then added once.
            /// </summary>
            public void AddLISTY_PLAC_PASKI_WYDRUKRow(LISTY_PLAC_PASKI_WYDRUKRow row) { Rows.Add(row); }

            /// <summary>
            /// Creates, fills and appends a row in one call. Every Guid and decimal parameter is
            /// non-nullable, so a row added this way has a value in all fourteen of those columns,
            /// and their typed getters do not throw for it.
            /// </summary>
            public LISTY_PLAC_PASKI_WYDRUKRow AddLISTY_PLAC_PASKI_WYDRUKRow(System.Guid ID_LISTY, System.Guid ID_UMOWY, System.Guid ID_PRACOWNIKA, System.Guid ID_MPZ, string MPZ_GRUPA, string NAZWISKO_IMIE, decimal BUDZET_E, decimal BUDZET_R, decimal BUDZET_SER, decimal BUDZET_SZ, decimal BUDZET_Z, decimal FEP, decimal PPK_PRACODAWCA_PODST, decimal PPK_PRACODAWCA_DODAT, decimal ULGA_KLASY_SREDNIEJ, string NETTO_BEZ_POTR_DOBR_VISIBLE, string SPRAWDZIL_FORMALNIE, decimal RAZEM)
            {
                LISTY_PLAC_PASKI_WYDRUKRow row = NewLISTY_PLAC_PASKI_WYDRUKRow();
                // ItemArray assigns by position, so this array must list the values in exactly the
                // column order of the constructor. For example, BUDZET_E is index 6 and RAZEM
                // index 17, and two decimal arguments passed in swapped order would be stored in
                // each other's columns without any error.
                row.ItemArray = new object[] { ID_LISTY, ID_UMOWY, ID_PRACOWNIKA, ID_MPZ, MPZ_GRUPA, NAZWISKO_IMIE, BUDZET_E, BUDZET_R, BUDZET_SER, BUDZET_SZ, BUDZET_Z, FEP, PPK_PRACODAWCA_PODST, PPK_PRACODAWCA_DODAT, ULGA_KLASY_SREDNIEJ, NETTO_BEZ_POTR_DOBR_VISIBLE, SPRAWDZIL_FORMALNIE, RAZEM };
                // Rows.Add appends at the end, so right after this call the returned row is also
                // this[Count - 1].
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Rows.Remove takes the row out of the table at once instead of leaving it in the
            /// Deleted state, so Count drops by one immediately and no pending deletion is kept.
            /// </summary>
            public void RemoveLISTY_PLAC_PASKI_WYDRUKRow(LISTY_PLAC_PASKI_WYDRUKRow row) { Rows.Remove(row); }

            /// <summary>
            /// Copies the column schema without any rows, keeping the typed class and re-resolving
            /// its column fields on the copy.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                // base.Clone builds the copy through CreateInstance below, which is what makes
                // this cast valid.
                LISTY_PLAC_PASKI_WYDRUKDataTable cln = (LISTY_PLAC_PASKI_WYDRUKDataTable)base.Clone();
                // Re-resolving by name makes the cached fields point at the columns the copy
                // actually holds after base.Clone.
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable calls this to create the empty instance for a clone or copy, so the result
            /// keeps this subclass and its typed members.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new LISTY_PLAC_PASKI_WYDRUKDataTable(); }

            /// <summary>
            /// NewRow goes through here. Returning the typed row is what lets
            /// NewLISTY_PLAC_PASKI_WYDRUKRow and the indexer cast rows without failing.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new LISTY_PLAC_PASKI_WYDRUKRow(builder); }

            /// <summary>
            /// DataTable uses this type when it builds row arrays, for example the result of
            /// Select, so such an array can be cast to LISTY_PLAC_PASKI_WYDRUKRow[].
            /// </summary>
            protected override System.Type GetRowType() { return typeof(LISTY_PLAC_PASKI_WYDRUKRow); }
        }

        public partial class LISTY_PLAC_PASKI_WYDRUKRow : System.Data.DataRow
        {
            /// <summary>
            /// Caches the owning table in its typed form so each property reaches the cached
            /// DataColumn fields without casting Table on every access.
            /// </summary>
            private LISTY_PLAC_PASKI_WYDRUKDataTable tableLISTY_PLAC_PASKI_WYDRUK;

            /// <summary>
            /// Internal, so rows are created only through the table's NewRow path, whose builder
            /// attaches each row to this table.
            /// </summary>
            internal LISTY_PLAC_PASKI_WYDRUKRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // The base constructor has already set Table from the builder, so this cast runs
                // against the table that is creating the row.
                tableLISTY_PLAC_PASKI_WYDRUK = (LISTY_PLAC_PASKI_WYDRUKDataTable)Table;
            }

            /// <summary>
            /// The getter unboxes the stored value, so a row whose ID_LISTY was never set throws
            /// StrongTypingException. Call IsID_LISTYNull first when the value may be missing.
            /// </summary>
            public System.Guid ID_LISTY
            {
                get
                {
                    // DBNull.Value cannot be unboxed to Guid. The resulting InvalidCastException
                    // is wrapped so the message names the column and the table.
                    try { return (System.Guid)this[tableLISTY_PLAC_PASKI_WYDRUK.ID_LISTYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_LISTY' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                // A Guid parameter cannot carry DBNull, so the setter always stores a value.
                // Clearing the column again is done with SetID_LISTYNull.
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_LISTYColumn] = value; }
            }

            /// <summary>
            /// For example, a row from NewLISTY_PLAC_PASKI_WYDRUKRow with only NAZWISKO_IMIE set
            /// throws here; check IsID_UMOWYNull before reading it.
            /// </summary>
            public System.Guid ID_UMOWY
            {
                get
                {
                    try { return (System.Guid)this[tableLISTY_PLAC_PASKI_WYDRUK.ID_UMOWYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_UMOWY' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_UMOWYColumn] = value; }
            }

            /// <summary>
            /// This property has no null state of its own. A missing ID_PRACOWNIKA is visible only
            /// through IsID_PRACOWNIKANull, and reading it directly throws.
            /// </summary>
            public System.Guid ID_PRACOWNIKA
            {
                get
                {
                    try { return (System.Guid)this[tableLISTY_PLAC_PASKI_WYDRUK.ID_PRACOWNIKAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_PRACOWNIKA' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_PRACOWNIKAColumn] = value; }
            }

            /// <summary>
            /// The unit summary tables carry a column of the same name and type. Since no relation
            /// links them, callers select a unit's summary rows by comparing these Guid values.
            /// </summary>
            public System.Guid ID_MPZ
            {
                get
                {
                    try { return (System.Guid)this[tableLISTY_PLAC_PASKI_WYDRUK.ID_MPZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_MPZ' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_MPZColumn] = value; }
            }

            /// <summary>
            /// A string column also holds DBNull when unset, and DBNull cannot be cast to string,
            /// so an unset MPZ_GRUPA throws rather than returning null. Test IsMPZ_GRUPANull when
            /// it may be missing.
            /// </summary>
            public string MPZ_GRUPA
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_WYDRUK.MPZ_GRUPAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'MPZ_GRUPA' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.MPZ_GRUPAColumn] = value; }
            }

            /// <summary>
            /// Code that binds to the untyped column sees DBNull for a missing name, while this
            /// getter throws for it.
            /// </summary>
            public string NAZWISKO_IMIE
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_WYDRUK.NAZWISKO_IMIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWISKO_IMIE' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.NAZWISKO_IMIEColumn] = value; }
            }

            /// <summary>
            /// An unset BUDZET_E is DBNull, not 0, so reading it throws. A caller that wants 0 for
            /// a missing amount must test IsBUDZET_ENull and substitute the zero itself.
            /// </summary>
            public decimal BUDZET_E
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_EColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_E' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_EColumn] = value; }
            }

            /// <summary>
            /// The five BUDZET_ columns are independent. Nothing in the table sums them or checks
            /// them against RAZEM, so each one is exactly what the filling code stored.
            /// </summary>
            public decimal BUDZET_R
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_RColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_R' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_RColumn] = value; }
            }

            /// <summary>
            /// BUDZET_SER is index 8 of ItemArray, between BUDZET_R and BUDZET_SZ.
            /// </summary>
            public decimal BUDZET_SER
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SER' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SERColumn] = value; }
            }

            public decimal BUDZET_SZ
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SZ' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SZColumn] = value; }
            }

            /// <summary>
            /// BUDZET_Z is read in the same way. A row filled by the positional Add overload always
            /// has all five BUDZET_ values, since decimal parameters cannot be DBNull.
            /// </summary>
            public decimal BUDZET_Z
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_ZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_Z' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_ZColumn] = value; }
            }

            /// <summary>
            /// A decimal column named FEP also exists in the component summary and both unit
            /// summaries; each table's value is stored separately.
            /// </summary>
            public decimal FEP
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.FEPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FEP' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.FEPColumn] = value; }
            }

            /// <summary>
            /// PPK_PRACODAWCA_PODST and PPK_PRACODAWCA_DODAT are separate columns at indexes 12 and
            /// 13. The slip table has no PPK_PODSTAWA column; that exists only in the summary
            /// tables.
            /// </summary>
            public decimal PPK_PRACODAWCA_PODST
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_PODST' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn] = value; }
            }

            public decimal PPK_PRACODAWCA_DODAT
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_DODATColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_DODAT' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_DODATColumn] = value; }
            }

            /// <summary>
            /// Returns the stored decimal with its scale. For example, a value stored as 12.50m
            /// reads back as 12.50m, not 12.5m, which shows when the printout formats it with
            /// ToString().
            /// </summary>
            public decimal ULGA_KLASY_SREDNIEJ
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_KLASY_SREDNIEJ' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn] = value; }
            }

            /// <summary>
            /// Returns whatever text was stored, with no conversion to bool; an unset value throws
            /// like the other text columns.
            /// </summary>
            public string NETTO_BEZ_POTR_DOBR_VISIBLE
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_WYDRUK.NETTO_BEZ_POTR_DOBR_VISIBLEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NETTO_BEZ_POTR_DOBR_VISIBLE' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.NETTO_BEZ_POTR_DOBR_VISIBLEColumn] = value; }
            }

            /// <summary>
            /// Text column read with the same DBNull rule. Its value here is independent of the
            /// column of the same name in the summary tables.
            /// </summary>
            public string SPRAWDZIL_FORMALNIE
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SPRAWDZIL_FORMALNIE' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn] = value; }
            }

            /// <summary>
            /// RAZEM is stored, not computed. The column has no Expression, so it changes only when
            /// it is set and does not follow changes to the other amounts of the row.
            /// </summary>
            public decimal RAZEM
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_WYDRUK.RAZEMColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RAZEM' in table 'LISTY_PLAC_PASKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_WYDRUK.RAZEMColumn] = value; }
            }

            /// <summary>
            /// IsNull reads the row's default version of the value, so it answers without the
            /// exception the ID_LISTY getter would raise for DBNull.
            /// </summary>
            public bool IsID_LISTYNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.ID_LISTYColumn); }

            /// <summary>
            /// Convert.DBNull is DBNull.Value. After this call IsID_LISTYNull returns true, and the
            /// ID_LISTY getter throws until a Guid is stored again.
            /// </summary>
            public void SetID_LISTYNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_LISTYColumn] = System.Convert.DBNull; }

            public bool IsID_UMOWYNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.ID_UMOWYColumn); }

            public void SetID_UMOWYNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_UMOWYColumn] = System.Convert.DBNull; }

            public bool IsID_PRACOWNIKANull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.ID_PRACOWNIKAColumn); }

            public void SetID_PRACOWNIKANull() { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_PRACOWNIKAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// A slip whose ID_MPZ is DBNull matches no unit summary row by Guid comparison, so
            /// this check tells such slips apart before matching.
            /// </summary>
            public bool IsID_MPZNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.ID_MPZColumn); }

            public void SetID_MPZNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.ID_MPZColumn] = System.Convert.DBNull; }

            public bool IsMPZ_GRUPANull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.MPZ_GRUPAColumn); }

            public void SetMPZ_GRUPANull() { this[tableLISTY_PLAC_PASKI_WYDRUK.MPZ_GRUPAColumn] = System.Convert.DBNull; }

            public bool IsNAZWISKO_IMIENull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.NAZWISKO_IMIEColumn); }

            public void SetNAZWISKO_IMIENull() { this[tableLISTY_PLAC_PASKI_WYDRUK.NAZWISKO_IMIEColumn] = System.Convert.DBNull; }

            /// <summary>
            /// A typical use is decimal amount = row.IsBUDZET_ENull() ? 0m : row.BUDZET_E, which
            /// turns a missing amount into zero without an exception.
            /// </summary>
            public bool IsBUDZET_ENull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_EColumn); }

            public void SetBUDZET_ENull() { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_EColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_RNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_RColumn); }

            public void SetBUDZET_RNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_RColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SERNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SERColumn); }

            public void SetBUDZET_SERNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SERColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SZNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SZColumn); }

            public void SetBUDZET_SZNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_SZColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_ZNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_ZColumn); }

            public void SetBUDZET_ZNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.BUDZET_ZColumn] = System.Convert.DBNull; }

            public bool IsFEPNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.FEPColumn); }

            public void SetFEPNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.FEPColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_PODSTNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn); }

            public void SetPPK_PRACODAWCA_PODSTNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_DODATNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_DODATColumn); }

            public void SetPPK_PRACODAWCA_DODATNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.PPK_PRACODAWCA_DODATColumn] = System.Convert.DBNull; }

            public bool IsULGA_KLASY_SREDNIEJNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn); }

            public void SetULGA_KLASY_SREDNIEJNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn] = System.Convert.DBNull; }

            /// <summary>
            /// For this text column, too, IsNull is the test that tells an unset value from a
            /// stored one.
            /// </summary>
            public bool IsNETTO_BEZ_POTR_DOBR_VISIBLENull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.NETTO_BEZ_POTR_DOBR_VISIBLEColumn); }

            public void SetNETTO_BEZ_POTR_DOBR_VISIBLENull() { this[tableLISTY_PLAC_PASKI_WYDRUK.NETTO_BEZ_POTR_DOBR_VISIBLEColumn] = System.Convert.DBNull; }

            public bool IsSPRAWDZIL_FORMALNIENull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn); }

            public void SetSPRAWDZIL_FORMALNIENull() { this[tableLISTY_PLAC_PASKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Rows whose RAZEM is DBNull are skipped by aggregates such as Compute("SUM(RAZEM)",
            /// ""). For example, RAZEM values 100.00, DBNull and 50.00 sum to 150.00 there, while
            /// reading RAZEM of the middle row directly throws.
            /// </summary>
            public bool IsRAZEMNull() { return IsNull(tableLISTY_PLAC_PASKI_WYDRUK.RAZEMColumn); }

            /// <summary>
            /// After this call the row no longer contributes to column aggregates, and its RAZEM
            /// getter throws until a decimal is stored again.
            /// </summary>
            public void SetRAZEMNull() { this[tableLISTY_PLAC_PASKI_WYDRUK.RAZEMColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable : System.Data.TypedTableBase<RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow>
        {
            /// <summary>
            /// Three cached columns for the deduction and loan rows. Several rows may share one
            /// ID_UMOWY, since no key or unique constraint is declared on this table.
            /// </summary>
            private System.Data.DataColumn columnID_UMOWY;
            private System.Data.DataColumn columnNAZWA;
            private System.Data.DataColumn columnKWOTA;

            /// <summary>
            /// Builds the three-column schema ID_UMOWY, NAZWA and KWOTA in that order, which is
            /// also the order the positional Add overload fills.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable()
            {
                TableName = "RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI";
                // ID_UMOWY repeats the slip table's column of the same name and type. It is the
                // only column through which a row here can be matched to a slip.
                Columns.Add(new System.Data.DataColumn("ID_UMOWY", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                // KWOTA is decimal with no range rule, so positive and negative amounts alike are
                // stored exactly as given.
                Columns.Add(new System.Data.DataColumn("KWOTA", typeof(decimal)));
                InitVars();
            }

            /// <summary>
            /// Rebinds the three column fields by name. It runs from the constructor and again
            /// after Clone.
            /// </summary>
            internal void InitVars()
            {
                columnID_UMOWY = Columns["ID_UMOWY"];
                columnNAZWA = Columns["NAZWA"];
                columnKWOTA = Columns["KWOTA"];
            }

            /// <summary>
            /// Column accessors for code that works with DataColumn objects, for example a DataView
            /// sorted by KWOTA or filtered on ID_UMOWY.
            /// </summary>
            public System.Data.DataColumn ID_UMOWYColumn { get { return columnID_UMOWY; } }
            public System.Data.DataColumn NAZWAColumn { get { return columnNAZWA; } }
            public System.Data.DataColumn KWOTAColumn { get { return columnKWOTA; } }

            /// <summary>
            /// Counts the rows in Rows, including those marked Deleted until AcceptChanges.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Typed indexer over Rows. For example, with 2 rows the valid indexes are 0 and 1, and
            /// index 2 throws from the underlying collection.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow this[int index] { get { return (RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow)Rows[index]; } }

            /// <summary>
            /// Returns a detached row with ID_UMOWY, NAZWA and KWOTA all DBNull; it must be filled
            /// and then added with AddRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow NewRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow() { return (RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow)NewRow(); }

            /// <summary>
            /// Appends a prepared row. A row already in a table makes Rows.Add throw.
            /// </summary>
            public void AddRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow(RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow row) { Rows.Add(row); }

            /// <summary>
            /// Shortcut for create, fill and append. For example, passing a contract Guid, a name
            /// and 150.00m stores 150.00 in KWOTA, the value at position 2 of ItemArray.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow AddRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow(System.Guid ID_UMOWY, string NAZWA, decimal KWOTA)
            {
                RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow row = NewRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow();
                // Positions 0, 1 and 2 match ID_UMOWY, NAZWA and KWOTA. Reordering the Columns.Add
                // calls in the constructor without changing this array would put values into the
                // wrong columns.
                row.ItemArray = new object[] { ID_UMOWY, NAZWA, KWOTA };
                // Appended last, so the new row is this[Count - 1] right after the call.
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Removes the row outright instead of marking it Deleted, so Count drops by one at
            /// once.
            /// </summary>
            public void RemoveRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow(RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow row) { Rows.Remove(row); }

            /// <summary>
            /// Schema-only copy that keeps the typed class; rows are not copied.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable cln = (RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable)base.Clone();
                // Rebinds the copy's column fields, since the copy holds its own DataColumn
                // objects.
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by DataTable when cloning or copying, so the copy is of this class.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable(); }

            /// <summary>
            /// Makes NewRow return the typed row class, which every cast in this table relies on.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow(builder); }

            /// <summary>
            /// Gives DataTable the element type for row arrays, for example from Select.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow); }
        }

        public partial class RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow : System.Data.DataRow
        {
            /// <summary>
            /// Typed reference to the owning table, used by every property to reach its cached
            /// column.
            /// </summary>
            private RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI;

            /// <summary>
            /// Only the table's NewRow path creates these rows, so each one belongs to a table of
            /// this class.
            /// </summary>
            internal RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI = (RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKIDataTable)Table;
            }

            /// <summary>
            /// Reading ID_UMOWY of a row that has none throws StrongTypingException; IsID_UMOWYNull
            /// tests for that without throwing.
            /// </summary>
            public System.Guid ID_UMOWY
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.ID_UMOWYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_UMOWY' in table 'RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.ID_UMOWYColumn] = value; }
            }

            /// <summary>
            /// NAZWA is returned as stored. A missing value throws, because DBNull cannot be cast
            /// to string.
            /// </summary>
            public string NAZWA
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.NAZWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWA' in table 'RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.NAZWAColumn] = value; }
            }

            /// <summary>
            /// An unset KWOTA throws rather than reading as 0, so a summing loop over these rows
            /// should test IsKWOTANull. For example, rows 100.00, DBNull and 50.00 sum to 150.00
            /// only if the middle row is skipped.
            /// </summary>
            public decimal KWOTA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.KWOTAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KWOTA' in table 'RAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.KWOTAColumn] = value; }
            }

            /// <summary>
            /// Use this before reading ID_UMOWY when rows may have been created without a contract
            /// id.
            /// </summary>
            public bool IsID_UMOWYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.ID_UMOWYColumn); }

            public void SetID_UMOWYNull() { this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.ID_UMOWYColumn] = System.Convert.DBNull; }

            public bool IsNAZWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.NAZWAColumn); }

            public void SetNAZWANull() { this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.NAZWAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// True only for DBNull; a stored 0.00 is a value and reads back as 0.00.
            /// </summary>
            public bool IsKWOTANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.KWOTAColumn); }

            /// <summary>
            /// Clears KWOTA to DBNull. Aggregates such as Compute("SUM(KWOTA)", filter) then leave
            /// this row out of the sum.
            /// </summary>
            public void SetKWOTANull() { this[tableRAP_LISTY_PLAC_PASKI_WKLADY_POZYCZKI.KWOTAColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable : System.Data.TypedTableBase<RAP_LISTY_PLAC_PASKI_ABSENCJERow>
        {
            /// <summary>
            /// Cached columns of the absence table. Its rows can be matched to slips only through
            /// ID_UMOWY, and no key stops two rows from holding identical values.
            /// </summary>
            private System.Data.DataColumn columnID_UMOWY;
            private System.Data.DataColumn columnNAZWA;
            private System.Data.DataColumn columnDATA_OD;
            private System.Data.DataColumn columnDATA_DO;
            private System.Data.DataColumn columnLICZBA_DNI;

            /// <summary>
            /// Five columns in fixed order: ID_UMOWY, NAZWA, DATA_OD, DATA_DO and LICZBA_DNI. The
            /// positional Add overload fills them in this order.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable()
            {
                TableName = "RAP_LISTY_PLAC_PASKI_ABSENCJE";
                Columns.Add(new System.Data.DataColumn("ID_UMOWY", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                // DATA_OD and DATA_DO are DateTime columns, so a time of day is kept as given. The
                // table does not check that DATA_OD comes before DATA_DO.
                Columns.Add(new System.Data.DataColumn("DATA_OD", typeof(System.DateTime)));
                Columns.Add(new System.Data.DataColumn("DATA_DO", typeof(System.DateTime)));
                // LICZBA_DNI is decimal, so fractional counts such as 0.5 are stored exactly. It
                // is not derived from the two dates; for example, a three-day period stored with
                // LICZBA_DNI 2 stays 2.
                Columns.Add(new System.Data.DataColumn("LICZBA_DNI", typeof(decimal)));
                InitVars();
            }

            /// <summary>
            /// Resolves the five column fields by name; a name that is missing leaves its field
            /// null.
            /// </summary>
            internal void InitVars()
            {
                columnID_UMOWY = Columns["ID_UMOWY"];
                columnNAZWA = Columns["NAZWA"];
                columnDATA_OD = Columns["DATA_OD"];
                columnDATA_DO = Columns["DATA_DO"];
                columnLICZBA_DNI = Columns["LICZBA_DNI"];
            }

            /// <summary>
            /// DataColumn accessors, for example to sort a DataView of absences by DATA_ODColumn.
            /// </summary>
            public System.Data.DataColumn ID_UMOWYColumn { get { return columnID_UMOWY; } }
            public System.Data.DataColumn NAZWAColumn { get { return columnNAZWA; } }
            public System.Data.DataColumn DATA_ODColumn { get { return columnDATA_OD; } }
            public System.Data.DataColumn DATA_DOColumn { get { return columnDATA_DO; } }
            public System.Data.DataColumn LICZBA_DNIColumn { get { return columnLICZBA_DNI; } }

            /// <summary>
            /// Rows.Count, which still counts rows marked Deleted until changes are accepted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Casts Rows[index] to the typed row; valid indexes run from 0 to Count - 1.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ABSENCJERow this[int index] { get { return (RAP_LISTY_PLAC_PASKI_ABSENCJERow)Rows[index]; } }

            /// <summary>
            /// All five values start as DBNull in the returned detached row.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ABSENCJERow NewRAP_LISTY_PLAC_PASKI_ABSENCJERow() { return (RAP_LISTY_PLAC_PASKI_ABSENCJERow)NewRow(); }

            /// <summary>
            /// Appends a filled row; adding the same row twice throws.
            /// </summary>
            public void AddRAP_LISTY_PLAC_PASKI_ABSENCJERow(RAP_LISTY_PLAC_PASKI_ABSENCJERow row) { Rows.Add(row); }

            /// <summary>
            /// Create, fill and append in one call. The DateTime and decimal parameters mean rows
            /// added this way always have both dates and a day count.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ABSENCJERow AddRAP_LISTY_PLAC_PASKI_ABSENCJERow(System.Guid ID_UMOWY, string NAZWA, System.DateTime DATA_OD, System.DateTime DATA_DO, decimal LICZBA_DNI)
            {
                RAP_LISTY_PLAC_PASKI_ABSENCJERow row = NewRAP_LISTY_PLAC_PASKI_ABSENCJERow();
                // DATA_OD and DATA_DO sit at positions 2 and 3. Passing them in swapped order
                // stores a reversed period without any error, since both slots are DateTime.
                row.ItemArray = new object[] { ID_UMOWY, NAZWA, DATA_OD, DATA_DO, LICZBA_DNI };
                Rows.Add(row);
                // Returns the appended row, which is now also this[Count - 1].
                return row;
            }

            /// <summary>
            /// Removes the row at once, without leaving it in the Deleted state.
            /// </summary>
            public void RemoveRAP_LISTY_PLAC_PASKI_ABSENCJERow(RAP_LISTY_PLAC_PASKI_ABSENCJERow row) { Rows.Remove(row); }

            /// <summary>
            /// Copies the five-column schema, with no rows, as this typed class.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable cln = (RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable)base.Clone();
                // Rebinds the copy's column fields to the copy's own columns.
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets cloning and copying create this class rather than a plain DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable(); }

            /// <summary>
            /// NewRow returns RAP_LISTY_PLAC_PASKI_ABSENCJERow through this method, so the typed
            /// casts hold.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_LISTY_PLAC_PASKI_ABSENCJERow(builder); }

            /// <summary>
            /// Element type for row arrays built by DataTable, for example in Select.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_LISTY_PLAC_PASKI_ABSENCJERow); }
        }

        public partial class RAP_LISTY_PLAC_PASKI_ABSENCJERow : System.Data.DataRow
        {
            /// <summary>
            /// Owning table in its typed form, set once in the constructor.
            /// </summary>
            private RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable tableRAP_LISTY_PLAC_PASKI_ABSENCJE;

            /// <summary>
            /// Created only by NewRowFromBuilder of the absence table.
            /// </summary>
            internal RAP_LISTY_PLAC_PASKI_ABSENCJERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_LISTY_PLAC_PASKI_ABSENCJE = (RAP_LISTY_PLAC_PASKI_ABSENCJEDataTable)Table;
            }

            /// <summary>
            /// Throws StrongTypingException when the absence row has no ID_UMOWY.
            /// </summary>
            public System.Guid ID_UMOWY
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.ID_UMOWYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_UMOWY' in table 'RAP_LISTY_PLAC_PASKI_ABSENCJE' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.ID_UMOWYColumn] = value; }
            }

            /// <summary>
            /// NAZWA text is returned as stored; a missing value throws instead of returning null.
            /// </summary>
            public string NAZWA
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.NAZWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWA' in table 'RAP_LISTY_PLAC_PASKI_ABSENCJE' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.NAZWAColumn] = value; }
            }

            /// <summary>
            /// DBNull cannot be unboxed to DateTime, so an absence row without DATA_OD must be
            /// detected with IsDATA_ODNull before this is read.
            /// </summary>
            public System.DateTime DATA_OD
            {
                get
                {
                    try { return (System.DateTime)this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_ODColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'DATA_OD' in table 'RAP_LISTY_PLAC_PASKI_ABSENCJE' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_ODColumn] = value; }
            }

            /// <summary>
            /// The same rule applies to DATA_DO. Printing code that shows the period should test
            /// IsDATA_DONull first, because a missing end date throws here.
            /// </summary>
            public System.DateTime DATA_DO
            {
                get
                {
                    try { return (System.DateTime)this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_DOColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'DATA_DO' in table 'RAP_LISTY_PLAC_PASKI_ABSENCJE' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_DOColumn] = value; }
            }

            /// <summary>
            /// Returns the stored count with its scale; for example, 1.5m reads back as 1.5m, and
            /// DBNull throws.
            /// </summary>
            public decimal LICZBA_DNI
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.LICZBA_DNIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'LICZBA_DNI' in table 'RAP_LISTY_PLAC_PASKI_ABSENCJE' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.LICZBA_DNIColumn] = value; }
            }

            public bool IsID_UMOWYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ABSENCJE.ID_UMOWYColumn); }

            public void SetID_UMOWYNull() { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.ID_UMOWYColumn] = System.Convert.DBNull; }

            public bool IsNAZWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ABSENCJE.NAZWAColumn); }

            public void SetNAZWANull() { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.NAZWAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Tests for a missing DATA_OD; true only for DBNull.
            /// </summary>
            public bool IsDATA_ODNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_ODColumn); }

            public void SetDATA_ODNull() { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_ODColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Use together with IsDATA_ODNull before computing a period length. For example,
            /// (DATA_DO - DATA_OD).TotalDays + 1 gives 3 for a period from day 1 to day 3, but only
            /// if both dates are present.
            /// </summary>
            public bool IsDATA_DONull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_DOColumn); }

            public void SetDATA_DONull() { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.DATA_DOColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Tells an unset LICZBA_DNI apart from a stored 0.
            /// </summary>
            public bool IsLICZBA_DNINull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ABSENCJE.LICZBA_DNIColumn); }

            /// <summary>
            /// Stores DBNull in LICZBA_DNI, so Compute sums over the column then skip this row.
            /// </summary>
            public void SetLICZBA_DNINull() { this[tableRAP_LISTY_PLAC_PASKI_ABSENCJE.LICZBA_DNIColumn] = System.Convert.DBNull; }
        }

        public partial class LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable : System.Data.TypedTableBase<LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow>
        {
            /// <summary>
            /// Forty cached columns of the component summary: eight text columns and thirty-two
            /// decimal amounts, each bound by InitVars and read by the row properties.
            /// </summary>
            private System.Data.DataColumn columnNAZWA_WARTOSC;
            private System.Data.DataColumn columnGRUPA;
            private System.Data.DataColumn columnRAZEM;
            private System.Data.DataColumn columnKOSZTY;
            private System.Data.DataColumn columnPODATEK;
            private System.Data.DataColumn columnZUS;
            private System.Data.DataColumn columnPODSTAWA_PODATKU;
            private System.Data.DataColumn columnPODSTAWA_UER;
            private System.Data.DataColumn columnPODSTAWA_FP;
            private System.Data.DataColumn columnKOSZTY_UZYSKANIA;
            private System.Data.DataColumn columnZMNIEJSZONA;
            private System.Data.DataColumn columnPODSTAWA_FGSP;
            private System.Data.DataColumn columnEMERYTALNA;
            private System.Data.DataColumn columnFEP;
            private System.Data.DataColumn columnPPK_PRACODAWCA_PODST;
            private System.Data.DataColumn columnPPK_PRACODAWCA_DODAT;
            private System.Data.DataColumn columnPPK_PODSTAWA;
            private System.Data.DataColumn columnPODSTAWA_UC;
            private System.Data.DataColumn columnRENTOWA;
            private System.Data.DataColumn columnPODSTAWA_UW;
            private System.Data.DataColumn columnWYPADKOWA;
            private System.Data.DataColumn columnPODSTAWA_UZ;
            private System.Data.DataColumn columnFP;
            private System.Data.DataColumn columnFGSP;
            private System.Data.DataColumn columnZDROWOTNA;
            private System.Data.DataColumn columnULGA_W_PODATKU;
            private System.Data.DataColumn columnULGA_KLASY_SREDNIEJ;
            private System.Data.DataColumn columnZDROWOTNA_NALICZONA;
            private System.Data.DataColumn columnTEORETYCZNA_PODSTAWA_ZDROW;
            private System.Data.DataColumn columnNIENALICZONA_PODSTAWA_ZDROW;
            private System.Data.DataColumn columnGOTOWKA;
            private System.Data.DataColumn columnPRZELEW;
            private System.Data.DataColumn columnBUDZET_E;
            private System.Data.DataColumn columnBUDZET_R;
            private System.Data.DataColumn columnBUDZET_SER;
            private System.Data.DataColumn columnBUDZET_SZ;
            private System.Data.DataColumn columnBUDZET_Z;
            private System.Data.DataColumn columnWYSYLAJACY;
            private System.Data.DataColumn columnPODPISUJACY;
            private System.Data.DataColumn columnSPRAWDZIL_FORMALNIE;

            /// <summary>
            /// Builds the 40 columns in fixed order. Both unit summary tables use the same order
            /// with ID_MPZ put in front, so each position here is one lower than there.
            /// </summary>
            public LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable()
            {
                TableName = "LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK";
                // NAZWA_WARTOSC and GRUPA are text and accept any string, since no allowed values
                // or length limit are declared.
                Columns.Add(new System.Data.DataColumn("NAZWA_WARTOSC", typeof(string)));
                Columns.Add(new System.Data.DataColumn("GRUPA", typeof(string)));
                // RAZEM is index 2 here but index 3 in the unit summaries, where ID_MPZ comes
                // first.
                Columns.Add(new System.Data.DataColumn("RAZEM", typeof(decimal)));
                // KOSZTY, PODATEK and ZUS are text columns, while KOSZTY_UZYSKANIA further down is
                // decimal, so values given through the typed properties must be strings for these
                // three.
                Columns.Add(new System.Data.DataColumn("KOSZTY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODATEK", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ZUS", typeof(string)));
                // From here to BUDZET_Z every column is decimal, covering indexes 6 through 36 of
                // ItemArray.
                Columns.Add(new System.Data.DataColumn("PODSTAWA_PODATKU", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_FP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("KOSZTY_UZYSKANIA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZMNIEJSZONA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_FGSP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("EMERYTALNA", typeof(decimal)));
                // FEP and the two PPK_PRACODAWCA_ columns have the same names and types as in the
                // slip table; here they are indexes 13 to 15.
                Columns.Add(new System.Data.DataColumn("FEP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_PODST", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_DODAT", typeof(decimal)));
                // PPK_PODSTAWA exists only in the summary tables, not in the slip table.
                Columns.Add(new System.Data.DataColumn("PPK_PODSTAWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UC", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("RENTOWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("WYPADKOWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FGSP", typeof(decimal)));
                // ZDROWOTNA, ZDROWOTNA_NALICZONA, TEORETYCZNA_PODSTAWA_ZDROW and
                // NIENALICZONA_PODSTAWA_ZDROW are separate stored decimals. None is an Expression
                // column, so the table keeps no arithmetic link between them.
                Columns.Add(new System.Data.DataColumn("ZDROWOTNA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_W_PODATKU", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_KLASY_SREDNIEJ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZDROWOTNA_NALICZONA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("TEORETYCZNA_PODSTAWA_ZDROW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("NIENALICZONA_PODSTAWA_ZDROW", typeof(decimal)));
                // GOTOWKA and PRZELEW are independent decimals at indexes 30 and 31; the table
                // does not require them to add up to any other column.
                Columns.Add(new System.Data.DataColumn("GOTOWKA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PRZELEW", typeof(decimal)));
                // The five BUDZET_ columns are indexes 32 to 36, in the same order as in the slip
                // table.
                Columns.Add(new System.Data.DataColumn("BUDZET_E", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_R", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_Z", typeof(decimal)));
                // The last three columns, WYSYLAJACY, PODPISUJACY and SPRAWDZIL_FORMALNIE, are
                // text at indexes 37 to 39.
                Columns.Add(new System.Data.DataColumn("WYSYLAJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODPISUJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("SPRAWDZIL_FORMALNIE", typeof(string)));
                // Binds the forty cached fields; the row properties read nothing else.
                InitVars();
            }

            /// <summary>
            /// Resolves all forty column fields by name, from the constructor and again after
            /// Clone. A column missing from Columns leaves its field null.
            /// </summary>
            internal void InitVars()
            {
                // Lookups go by name, not position, so reordering the Columns.Add calls keeps
                // these bindings correct while changing the ItemArray positions the Add overload
                // relies on.
                columnNAZWA_WARTOSC = Columns["NAZWA_WARTOSC"];
                columnGRUPA = Columns["GRUPA"];
                columnRAZEM = Columns["RAZEM"];
                columnKOSZTY = Columns["KOSZTY"];
                columnPODATEK = Columns["PODATEK"];
                columnZUS = Columns["ZUS"];
                columnPODSTAWA_PODATKU = Columns["PODSTAWA_PODATKU"];
                columnPODSTAWA_UER = Columns["PODSTAWA_UER"];
                columnPODSTAWA_FP = Columns["PODSTAWA_FP"];
                columnKOSZTY_UZYSKANIA = Columns["KOSZTY_UZYSKANIA"];
                columnZMNIEJSZONA = Columns["ZMNIEJSZONA"];
                columnPODSTAWA_FGSP = Columns["PODSTAWA_FGSP"];
                columnEMERYTALNA = Columns["EMERYTALNA"];
                columnFEP = Columns["FEP"];
                columnPPK_PRACODAWCA_PODST = Columns["PPK_PRACODAWCA_PODST"];
                columnPPK_PRACODAWCA_DODAT = Columns["PPK_PRACODAWCA_DODAT"];
                columnPPK_PODSTAWA = Columns["PPK_PODSTAWA"];
                columnPODSTAWA_UC = Columns["PODSTAWA_UC"];
                columnRENTOWA = Columns["RENTOWA"];
                columnPODSTAWA_UW = Columns["PODSTAWA_UW"];
                columnWYPADKOWA = Columns["WYPADKOWA"];
                columnPODSTAWA_UZ = Columns["PODSTAWA_UZ"];
                columnFP = Columns["FP"];
                columnFGSP = Columns["FGSP"];
                columnZDROWOTNA = Columns["ZDROWOTNA"];
                columnULGA_W_PODATKU = Columns["ULGA_W_PODATKU"];
                columnULGA_KLASY_SREDNIEJ = Columns["ULGA_KLASY_SREDNIEJ"];
                columnZDROWOTNA_NALICZONA = Columns["ZDROWOTNA_NALICZONA"];
                columnTEORETYCZNA_PODSTAWA_ZDROW = Columns["TEORETYCZNA_PODSTAWA_ZDROW"];
                columnNIENALICZONA_PODSTAWA_ZDROW = Columns["NIENALICZONA_PODSTAWA_ZDROW"];
                columnGOTOWKA = Columns["GOTOWKA"];
                columnPRZELEW = Columns["PRZELEW"];
                columnBUDZET_E = Columns["BUDZET_E"];
                columnBUDZET_R = Columns["BUDZET_R"];
                columnBUDZET_SER = Columns["BUDZET_SER"];
                columnBUDZET_SZ = Columns["BUDZET_SZ"];
                columnBUDZET_Z = Columns["BUDZET_Z"];
                columnWYSYLAJACY = Columns["WYSYLAJACY"];
                columnPODPISUJACY = Columns["PODPISUJACY"];
                columnSPRAWDZIL_FORMALNIE = Columns["SPRAWDZIL_FORMALNIE"];
            }

            /// <summary>
            /// DataColumn accessors for the forty columns, for code that filters, sorts or
            /// aggregates through DataView or Compute instead of typed rows.
            /// </summary>
            public System.Data.DataColumn NAZWA_WARTOSCColumn { get { return columnNAZWA_WARTOSC; } }
            public System.Data.DataColumn GRUPAColumn { get { return columnGRUPA; } }
            public System.Data.DataColumn RAZEMColumn { get { return columnRAZEM; } }
            public System.Data.DataColumn KOSZTYColumn { get { return columnKOSZTY; } }
            public System.Data.DataColumn PODATEKColumn { get { return columnPODATEK; } }
            public System.Data.DataColumn ZUSColumn { get { return columnZUS; } }
            public System.Data.DataColumn PODSTAWA_PODATKUColumn { get { return columnPODSTAWA_PODATKU; } }
            public System.Data.DataColumn PODSTAWA_UERColumn { get { return columnPODSTAWA_UER; } }
            public System.Data.DataColumn PODSTAWA_FPColumn { get { return columnPODSTAWA_FP; } }
            public System.Data.DataColumn KOSZTY_UZYSKANIAColumn { get { return columnKOSZTY_UZYSKANIA; } }
            public System.Data.DataColumn ZMNIEJSZONAColumn { get { return columnZMNIEJSZONA; } }
            public System.Data.DataColumn PODSTAWA_FGSPColumn { get { return columnPODSTAWA_FGSP; } }
            public System.Data.DataColumn EMERYTALNAColumn { get { return columnEMERYTALNA; } }
            public System.Data.DataColumn FEPColumn { get { return columnFEP; } }
            public System.Data.DataColumn PPK_PRACODAWCA_PODSTColumn { get { return columnPPK_PRACODAWCA_PODST; } }
            public System.Data.DataColumn PPK_PRACODAWCA_DODATColumn { get { return columnPPK_PRACODAWCA_DODAT; } }
            public System.Data.DataColumn PPK_PODSTAWAColumn { get { return columnPPK_PODSTAWA; } }
            public System.Data.DataColumn PODSTAWA_UCColumn { get { return columnPODSTAWA_UC; } }
            public System.Data.DataColumn RENTOWAColumn { get { return columnRENTOWA; } }
            public System.Data.DataColumn PODSTAWA_UWColumn { get { return columnPODSTAWA_UW; } }
            public System.Data.DataColumn WYPADKOWAColumn { get { return columnWYPADKOWA; } }
            public System.Data.DataColumn PODSTAWA_UZColumn { get { return columnPODSTAWA_UZ; } }
            public System.Data.DataColumn FPColumn { get { return columnFP; } }
            public System.Data.DataColumn FGSPColumn { get { return columnFGSP; } }
            public System.Data.DataColumn ZDROWOTNAColumn { get { return columnZDROWOTNA; } }
            public System.Data.DataColumn ULGA_W_PODATKUColumn { get { return columnULGA_W_PODATKU; } }
            public System.Data.DataColumn ULGA_KLASY_SREDNIEJColumn { get { return columnULGA_KLASY_SREDNIEJ; } }
            public System.Data.DataColumn ZDROWOTNA_NALICZONAColumn { get { return columnZDROWOTNA_NALICZONA; } }
            public System.Data.DataColumn TEORETYCZNA_PODSTAWA_ZDROWColumn { get { return columnTEORETYCZNA_PODSTAWA_ZDROW; } }
            public System.Data.DataColumn NIENALICZONA_PODSTAWA_ZDROWColumn { get { return columnNIENALICZONA_PODSTAWA_ZDROW; } }
            public System.Data.DataColumn GOTOWKAColumn { get { return columnGOTOWKA; } }
            public System.Data.DataColumn PRZELEWColumn { get { return columnPRZELEW; } }
            public System.Data.DataColumn BUDZET_EColumn { get { return columnBUDZET_E; } }
            public System.Data.DataColumn BUDZET_RColumn { get { return columnBUDZET_R; } }
            public System.Data.DataColumn BUDZET_SERColumn { get { return columnBUDZET_SER; } }
            public System.Data.DataColumn BUDZET_SZColumn { get { return columnBUDZET_SZ; } }
            public System.Data.DataColumn BUDZET_ZColumn { get { return columnBUDZET_Z; } }
            public System.Data.DataColumn WYSYLAJACYColumn { get { return columnWYSYLAJACY; } }
            public System.Data.DataColumn PODPISUJACYColumn { get { return columnPODPISUJACY; } }
            public System.Data.DataColumn SPRAWDZIL_FORMALNIEColumn { get { return columnSPRAWDZIL_FORMALNIE; } }

            /// <summary>
            /// Rows.Count includes Deleted rows until AcceptChanges, while the Remove method below
            /// takes rows out of the count at once.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Typed indexer. The cast holds for every row because NewRowFromBuilder makes only
            /// this row class.
            /// </summary>
            public LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow this[int index] { get { return (LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)Rows[index]; } }

            /// <summary>
            /// Returns a detached row with all forty values DBNull, ready to be filled before it is
            /// added.
            /// </summary>
            public LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow NewLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow() { return (LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow)NewRow(); }

            /// <summary>
            /// Appends a prepared row; adding a row that already belongs to a table throws.
            /// </summary>
            public void AddLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow(LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow row) { Rows.Add(row); }

            /// <summary>
            /// Creates, fills and appends a row from forty values. The thirty-two decimal
            /// parameters ensure those columns hold values in the new row, so their typed getters
            /// do not throw for it.
            /// </summary>
            public LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow AddLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow(string NAZWA_WARTOSC, string GRUPA, decimal RAZEM, string KOSZTY, string PODATEK, string ZUS, decimal PODSTAWA_PODATKU, decimal PODSTAWA_UER, decimal PODSTAWA_FP, decimal KOSZTY_UZYSKANIA, decimal ZMNIEJSZONA, decimal PODSTAWA_FGSP, decimal EMERYTALNA, decimal FEP, decimal PPK_PRACODAWCA_PODST, decimal PPK_PRACODAWCA_DODAT, decimal PPK_PODSTAWA, decimal PODSTAWA_UC, decimal RENTOWA, decimal PODSTAWA_UW, decimal WYPADKOWA, decimal PODSTAWA_UZ, decimal FP, decimal FGSP, decimal ZDROWOTNA, decimal ULGA_W_PODATKU, decimal ULGA_KLASY_SREDNIEJ, decimal ZDROWOTNA_NALICZONA, decimal TEORETYCZNA_PODSTAWA_ZDROW, decimal NIENALICZONA_PODSTAWA_ZDROW, decimal GOTOWKA, decimal PRZELEW, decimal BUDZET_E, decimal BUDZET_R, decimal BUDZET_SER, decimal BUDZET_SZ, decimal BUDZET_Z, string WYSYLAJACY, string PODPISUJACY, string SPRAWDZIL_FORMALNIE)
            {
                LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow row = NewLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow();
                // Values are assigned by position: index 0 is NAZWA_WARTOSC, 2 is RAZEM, 24 is
                // ZDROWOTNA and 39 is SPRAWDZIL_FORMALNIE. Adjacent decimals such as RENTOWA (18)
                // and PODSTAWA_UW (19), passed in swapped order, would be stored in each other's
                // columns without error.
                row.ItemArray = new object[] { NAZWA_WARTOSC, GRUPA, RAZEM, KOSZTY, PODATEK, ZUS, PODSTAWA_PODATKU, PODSTAWA_UER, PODSTAWA_FP, KOSZTY_UZYSKANIA, ZMNIEJSZONA, PODSTAWA_FGSP, EMERYTALNA, FEP, PPK_PRACODAWCA_PODST, PPK_PRACODAWCA_DODAT, PPK_PODSTAWA, PODSTAWA_UC, RENTOWA, PODSTAWA_UW, WYPADKOWA, PODSTAWA_UZ, FP, FGSP, ZDROWOTNA, ULGA_W_PODATKU, ULGA_KLASY_SREDNIEJ, ZDROWOTNA_NALICZONA, TEORETYCZNA_PODSTAWA_ZDROW, NIENALICZONA_PODSTAWA_ZDROW, GOTOWKA, PRZELEW, BUDZET_E, BUDZET_R, BUDZET_SER, BUDZET_SZ, BUDZET_Z, WYSYLAJACY, PODPISUJACY, SPRAWDZIL_FORMALNIE };
                Rows.Add(row);
                // The returned row is attached, so later setter calls change the row inside the
                // table.
                return row;
            }

            /// <summary>
            /// Removes the row entirely; Count drops immediately.
            /// </summary>
            public void RemoveLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow(LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow row) { Rows.Remove(row); }

            /// <summary>
            /// Typed, schema-only copy of the forty columns; the InitVars call rebinds them to the
            /// copy.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable cln = (LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Makes DataTable.Clone and Copy produce this class.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable(); }

            /// <summary>
            /// NewRow returns the typed row through this method.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow(builder); }

            /// <summary>
            /// Row-array element type used by DataTable, for example for Select results.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow); }
        }

        public partial class LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow : System.Data.DataRow
        {
            /// <summary>
            /// Typed owning table, cached so each of the forty properties reaches its column field
            /// directly.
            /// </summary>
            private LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK;

            /// <summary>
            /// Reached only through NewRowFromBuilder of the component summary table.
            /// </summary>
            internal LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK = (LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKDataTable)Table;
            }

            /// <summary>
            /// NAZWA_WARTOSC follows the same rule as every other column: DBNull throws. Rows
            /// filled column by column must set it before any code reads it through this property.
            /// </summary>
            public string NAZWA_WARTOSC
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NAZWA_WARTOSCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWA_WARTOSC' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NAZWA_WARTOSCColumn] = value; }
            }

            /// <summary>
            /// Returns the stored GRUPA text. Rows without it throw here and can be found with
            /// IsGRUPANull.
            /// </summary>
            public string GRUPA
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GRUPAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'GRUPA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GRUPAColumn] = value; }
            }

            /// <summary>
            /// RAZEM here is an independent stored decimal; nothing ties it to the slip table's
            /// RAZEM values.
            /// </summary>
            public decimal RAZEM
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RAZEMColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RAZEM' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RAZEMColumn] = value; }
            }

            /// <summary>
            /// KOSZTY is text, so the getter returns the stored string even when it holds digits;
            /// any arithmetic needs an explicit parse by the caller.
            /// </summary>
            public string KOSZTY
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOSZTY' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTYColumn] = value; }
            }

            /// <summary>
            /// PODATEK, like KOSZTY and ZUS, returns a string, not an amount.
            /// </summary>
            public string PODATEK
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODATEKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODATEK' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODATEKColumn] = value; }
            }

            /// <summary>
            /// For DBNull the StrongTypingException message names both this column and this table.
            /// </summary>
            public string ZUS
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZUSColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZUS' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZUSColumn] = value; }
            }

            /// <summary>
            /// First of the decimal columns. An unset value is DBNull, not 0, and reading it
            /// throws.
            /// </summary>
            public decimal PODSTAWA_PODATKU
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_PODATKUColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_PODATKU' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_PODATKUColumn] = value; }
            }

            /// <summary>
            /// Stored decimal with its scale kept; for example, 1234.50m reads back as 1234.50m.
            /// </summary>
            public decimal PODSTAWA_UER
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UER' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UERColumn] = value; }
            }

            /// <summary>
            /// PODSTAWA_FP and FP are separate stored columns; the table does not compute one from
            /// the other.
            /// </summary>
            public decimal PODSTAWA_FP
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_FP' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FPColumn] = value; }
            }

            /// <summary>
            /// Unlike the text column KOSZTY, KOSZTY_UZYSKANIA is decimal and can be summed
            /// directly once IsKOSZTY_UZYSKANIANull returns false.
            /// </summary>
            public decimal KOSZTY_UZYSKANIA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTY_UZYSKANIAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOSZTY_UZYSKANIA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTY_UZYSKANIAColumn] = value; }
            }

            /// <summary>
            /// ZMNIEJSZONA is a decimal amount; an unset value throws rather than reading as 0.
            /// </summary>
            public decimal ZMNIEJSZONA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZMNIEJSZONAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZMNIEJSZONA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZMNIEJSZONAColumn] = value; }
            }

            /// <summary>
            /// PODSTAWA_FGSP and FGSP share a name stem but are set independently.
            /// </summary>
            public decimal PODSTAWA_FGSP
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FGSPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_FGSP' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FGSPColumn] = value; }
            }

            /// <summary>
            /// No range is declared on the column, so negative values are stored and returned as
            /// given.
            /// </summary>
            public decimal EMERYTALNA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.EMERYTALNAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'EMERYTALNA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.EMERYTALNAColumn] = value; }
            }

            /// <summary>
            /// Same name and type as FEP in the slip table, so a value can be copied between the
            /// two tables by column name.
            /// </summary>
            public decimal FEP
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FEPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FEP' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FEPColumn] = value; }
            }

            public decimal PPK_PRACODAWCA_PODST
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_PODST' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn] = value; }
            }

            /// <summary>
            /// The two PPK_PRACODAWCA_ amounts are separate columns; any total of them is computed
            /// by the caller.
            /// </summary>
            public decimal PPK_PRACODAWCA_DODAT
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_DODATColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_DODAT' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_DODATColumn] = value; }
            }

            /// <summary>
            /// PPK_PODSTAWA has no counterpart in the slip table, so its value can come only from
            /// whoever fills this summary.
            /// </summary>
            public decimal PPK_PODSTAWA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PODSTAWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PODSTAWA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PODSTAWAColumn] = value; }
            }

            public decimal PODSTAWA_UC
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UC' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UCColumn] = value; }
            }

            /// <summary>
            /// RENTOWA is index 18 of ItemArray, between PODSTAWA_UC and PODSTAWA_UW.
            /// </summary>
            public decimal RENTOWA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RENTOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RENTOWA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RENTOWAColumn] = value; }
            }

            public decimal PODSTAWA_UW
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UW' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UWColumn] = value; }
            }

            /// <summary>
            /// WYPADKOWA is index 20. For DBNull it throws StrongTypingException naming this
            /// column.
            /// </summary>
            public decimal WYPADKOWA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYPADKOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WYPADKOWA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYPADKOWAColumn] = value; }
            }

            public decimal PODSTAWA_UZ
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UZ' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UZColumn] = value; }
            }

            /// <summary>
            /// FP is index 22 and is read like every other decimal here.
            /// </summary>
            public decimal FP
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FP' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FPColumn] = value; }
            }

            public decimal FGSP
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FGSPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FGSP' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FGSPColumn] = value; }
            }

            /// <summary>
            /// ZDROWOTNA is stored apart from ZDROWOTNA_NALICZONA; the table holds no rule relating
            /// the two.
            /// </summary>
            public decimal ZDROWOTNA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZDROWOTNA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNAColumn] = value; }
            }

            /// <summary>
            /// Decimal at index 25. A stored 0.00m is a value and does not throw, unlike DBNull.
            /// </summary>
            public decimal ULGA_W_PODATKU
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_W_PODATKUColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_W_PODATKU' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_W_PODATKUColumn] = value; }
            }

            /// <summary>
            /// Same name and type as in the slip table; here it is index 26.
            /// </summary>
            public decimal ULGA_KLASY_SREDNIEJ
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_KLASY_SREDNIEJ' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn] = value; }
            }

            /// <summary>
            /// Index 27. Reading it before it is set throws.
            /// </summary>
            public decimal ZDROWOTNA_NALICZONA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNA_NALICZONAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZDROWOTNA_NALICZONA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNA_NALICZONAColumn] = value; }
            }

            /// <summary>
            /// Index 28. The value is stored, not derived from any other column.
            /// </summary>
            public decimal TEORETYCZNA_PODSTAWA_ZDROW
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.TEORETYCZNA_PODSTAWA_ZDROWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'TEORETYCZNA_PODSTAWA_ZDROW' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.TEORETYCZNA_PODSTAWA_ZDROWColumn] = value; }
            }

            /// <summary>
            /// Index 29. Compute("SUM(NIENALICZONA_PODSTAWA_ZDROW)", "") skips rows holding DBNull,
            /// while this getter throws for them.
            /// </summary>
            public decimal NIENALICZONA_PODSTAWA_ZDROW
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NIENALICZONA_PODSTAWA_ZDROWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NIENALICZONA_PODSTAWA_ZDROW' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NIENALICZONA_PODSTAWA_ZDROWColumn] = value; }
            }

            /// <summary>
            /// GOTOWKA (index 30) and PRZELEW (index 31) are read independently; nothing checks
            /// their sum.
            /// </summary>
            public decimal GOTOWKA
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GOTOWKAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'GOTOWKA' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GOTOWKAColumn] = value; }
            }

            public decimal PRZELEW
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PRZELEWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PRZELEW' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PRZELEWColumn] = value; }
            }

            /// <summary>
            /// The BUDZET_ columns are indexes 32 to 36 and match the slip table's BUDZET_ columns
            /// by name and type.
            /// </summary>
            public decimal BUDZET_E
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_EColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_E' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_EColumn] = value; }
            }

            public decimal BUDZET_R
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_RColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_R' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_RColumn] = value; }
            }

            public decimal BUDZET_SER
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SER' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SERColumn] = value; }
            }

            public decimal BUDZET_SZ
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SZ' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SZColumn] = value; }
            }

            /// <summary>
            /// Last decimal column, index 36.
            /// </summary>
            public decimal BUDZET_Z
            {
                get
                {
                    try { return (decimal)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_ZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_Z' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_ZColumn] = value; }
            }

            /// <summary>
            /// Text at index 37, returned as stored.
            /// </summary>
            public string WYSYLAJACY
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYSYLAJACYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WYSYLAJACY' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYSYLAJACYColumn] = value; }
            }

            /// <summary>
            /// Text at index 38. An unset value throws here, so print code that may lack it should
            /// test IsPODPISUJACYNull.
            /// </summary>
            public string PODPISUJACY
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODPISUJACYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODPISUJACY' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODPISUJACYColumn] = value; }
            }

            /// <summary>
            /// Last column, index 39; the slip table has a text column of the same name.
            /// </summary>
            public string SPRAWDZIL_FORMALNIE
            {
                get
                {
                    try { return (string)this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SPRAWDZIL_FORMALNIE' in table 'LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK' is DBNull.", e); }
                }
                set { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn] = value; }
            }

            /// <summary>
            /// Tests NAZWA_WARTOSC for DBNull without the exception the getter would raise.
            /// </summary>
            public bool IsNAZWA_WARTOSCNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NAZWA_WARTOSCColumn); }

            public void SetNAZWA_WARTOSCNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NAZWA_WARTOSCColumn] = System.Convert.DBNull; }

            public bool IsGRUPANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GRUPAColumn); }

            public void SetGRUPANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GRUPAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// For example, decimal total = row.IsRAZEMNull() ? 0m : row.RAZEM keeps a missing
            /// RAZEM from stopping a print loop.
            /// </summary>
            public bool IsRAZEMNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RAZEMColumn); }

            public void SetRAZEMNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RAZEMColumn] = System.Convert.DBNull; }

            /// <summary>
            /// For the text column KOSZTY this is the only null test the typed row offers.
            /// </summary>
            public bool IsKOSZTYNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTYColumn); }

            public void SetKOSZTYNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTYColumn] = System.Convert.DBNull; }

            public bool IsPODATEKNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODATEKColumn); }

            public void SetPODATEKNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODATEKColumn] = System.Convert.DBNull; }

            public bool IsZUSNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZUSColumn); }

            public void SetZUSNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZUSColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Checks the row's default version of the value, so during an open edit it sees the
            /// proposed value.
            /// </summary>
            public bool IsPODSTAWA_PODATKUNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_PODATKUColumn); }

            /// <summary>
            /// Stores Convert.DBNull, which is DBNull.Value; the getter then throws until a decimal
            /// is stored again.
            /// </summary>
            public void SetPODSTAWA_PODATKUNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_PODATKUColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UERNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UERColumn); }

            public void SetPODSTAWA_UERNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UERColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_FPNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FPColumn); }

            public void SetPODSTAWA_FPNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FPColumn] = System.Convert.DBNull; }

            public bool IsKOSZTY_UZYSKANIANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTY_UZYSKANIAColumn); }

            public void SetKOSZTY_UZYSKANIANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.KOSZTY_UZYSKANIAColumn] = System.Convert.DBNull; }

            public bool IsZMNIEJSZONANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZMNIEJSZONAColumn); }

            public void SetZMNIEJSZONANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZMNIEJSZONAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_FGSPNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FGSPColumn); }

            public void SetPODSTAWA_FGSPNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_FGSPColumn] = System.Convert.DBNull; }

            public bool IsEMERYTALNANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.EMERYTALNAColumn); }

            public void SetEMERYTALNANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.EMERYTALNAColumn] = System.Convert.DBNull; }

            public bool IsFEPNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FEPColumn); }

            public void SetFEPNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FEPColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_PODSTNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn); }

            public void SetPPK_PRACODAWCA_PODSTNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_PODSTColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_DODATNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_DODATColumn); }

            public void SetPPK_PRACODAWCA_DODATNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PRACODAWCA_DODATColumn] = System.Convert.DBNull; }

            public bool IsPPK_PODSTAWANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PODSTAWAColumn); }

            public void SetPPK_PODSTAWANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PPK_PODSTAWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UCNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UCColumn); }

            public void SetPODSTAWA_UCNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UCColumn] = System.Convert.DBNull; }

            public bool IsRENTOWANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RENTOWAColumn); }

            public void SetRENTOWANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.RENTOWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UWNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UWColumn); }

            public void SetPODSTAWA_UWNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UWColumn] = System.Convert.DBNull; }

            public bool IsWYPADKOWANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYPADKOWAColumn); }

            public void SetWYPADKOWANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYPADKOWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UZNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UZColumn); }

            public void SetPODSTAWA_UZNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODSTAWA_UZColumn] = System.Convert.DBNull; }

            public bool IsFPNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FPColumn); }

            public void SetFPNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FPColumn] = System.Convert.DBNull; }

            public bool IsFGSPNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FGSPColumn); }

            public void SetFGSPNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.FGSPColumn] = System.Convert.DBNull; }

            public bool IsZDROWOTNANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNAColumn); }

            public void SetZDROWOTNANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNAColumn] = System.Convert.DBNull; }

            public bool IsULGA_W_PODATKUNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_W_PODATKUColumn); }

            public void SetULGA_W_PODATKUNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_W_PODATKUColumn] = System.Convert.DBNull; }

            public bool IsULGA_KLASY_SREDNIEJNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn); }

            public void SetULGA_KLASY_SREDNIEJNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ULGA_KLASY_SREDNIEJColumn] = System.Convert.DBNull; }

            public bool IsZDROWOTNA_NALICZONANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNA_NALICZONAColumn); }

            public void SetZDROWOTNA_NALICZONANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.ZDROWOTNA_NALICZONAColumn] = System.Convert.DBNull; }

            public bool IsTEORETYCZNA_PODSTAWA_ZDROWNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.TEORETYCZNA_PODSTAWA_ZDROWColumn); }

            public void SetTEORETYCZNA_PODSTAWA_ZDROWNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.TEORETYCZNA_PODSTAWA_ZDROWColumn] = System.Convert.DBNull; }

            public bool IsNIENALICZONA_PODSTAWA_ZDROWNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NIENALICZONA_PODSTAWA_ZDROWColumn); }

            public void SetNIENALICZONA_PODSTAWA_ZDROWNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.NIENALICZONA_PODSTAWA_ZDROWColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Use with IsPRZELEWNull before adding the two amounts, because either being DBNull
            /// makes its getter throw.
            /// </summary>
            public bool IsGOTOWKANull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GOTOWKAColumn); }

            public void SetGOTOWKANull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.GOTOWKAColumn] = System.Convert.DBNull; }

            public bool IsPRZELEWNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PRZELEWColumn); }

            public void SetPRZELEWNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PRZELEWColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Test for each BUDZET_ column separately; a row can have some of the five set and
            /// others DBNull.
            /// </summary>
            public bool IsBUDZET_ENull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_EColumn); }

            public void SetBUDZET_ENull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_EColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_RNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_RColumn); }

            public void SetBUDZET_RNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_RColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SERNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SERColumn); }

            public void SetBUDZET_SERNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SERColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SZNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SZColumn); }

            public void SetBUDZET_SZNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_SZColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_ZNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_ZColumn); }

            public void SetBUDZET_ZNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.BUDZET_ZColumn] = System.Convert.DBNull; }

            /// <summary>
            /// True for a freshly created row until WYSYLAJACY is assigned.
            /// </summary>
            public bool IsWYSYLAJACYNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYSYLAJACYColumn); }

            public void SetWYSYLAJACYNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.WYSYLAJACYColumn] = System.Convert.DBNull; }

            public bool IsPODPISUJACYNull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODPISUJACYColumn); }

            public void SetPODPISUJACYNull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.PODPISUJACYColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Returns true when SPRAWDZIL_FORMALNIE holds DBNull, as in every freshly created row.
            /// </summary>
            public bool IsSPRAWDZIL_FORMALNIENull() { return IsNull(tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn); }

            /// <summary>
            /// Puts SPRAWDZIL_FORMALNIE back to DBNull, the same state
            /// NewLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow starts with.
            /// </summary>
            public void SetSPRAWDZIL_FORMALNIENull() { this[tableLISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.SPRAWDZIL_FORMALNIEColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable : System.Data.TypedTableBase<RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow>
        {
            /// <summary>
            /// Forty-one cached columns: ID_MPZ followed by the forty columns of the component
            /// summary, in the same order and with the same types.
            /// </summary>
            private System.Data.DataColumn columnID_MPZ;
            private System.Data.DataColumn columnNAZWA_WARTOSC;
            private System.Data.DataColumn columnGRUPA;
            private System.Data.DataColumn columnRAZEM;
            private System.Data.DataColumn columnKOSZTY;
            private System.Data.DataColumn columnPODATEK;
            private System.Data.DataColumn columnZUS;
            private System.Data.DataColumn columnPODSTAWA_PODATKU;
            private System.Data.DataColumn columnPODSTAWA_UER;
            private System.Data.DataColumn columnPODSTAWA_FP;
            private System.Data.DataColumn columnKOSZTY_UZYSKANIA;
            private System.Data.DataColumn columnZMNIEJSZONA;
            private System.Data.DataColumn columnPODSTAWA_FGSP;
            private System.Data.DataColumn columnEMERYTALNA;
            private System.Data.DataColumn columnFEP;
            private System.Data.DataColumn columnPPK_PRACODAWCA_PODST;
            private System.Data.DataColumn columnPPK_PRACODAWCA_DODAT;
            private System.Data.DataColumn columnPPK_PODSTAWA;
            private System.Data.DataColumn columnPODSTAWA_UC;
            private System.Data.DataColumn columnRENTOWA;
            private System.Data.DataColumn columnPODSTAWA_UW;
            private System.Data.DataColumn columnWYPADKOWA;
            private System.Data.DataColumn columnPODSTAWA_UZ;
            private System.Data.DataColumn columnFP;
            private System.Data.DataColumn columnFGSP;
            private System.Data.DataColumn columnZDROWOTNA;
            private System.Data.DataColumn columnULGA_W_PODATKU;
            private System.Data.DataColumn columnULGA_KLASY_SREDNIEJ;
            private System.Data.DataColumn columnZDROWOTNA_NALICZONA;
            private System.Data.DataColumn columnTEORETYCZNA_PODSTAWA_ZDROW;
            private System.Data.DataColumn columnNIENALICZONA_PODSTAWA_ZDROW;
            private System.Data.DataColumn columnGOTOWKA;
            private System.Data.DataColumn columnPRZELEW;
            private System.Data.DataColumn columnBUDZET_E;
            private System.Data.DataColumn columnBUDZET_R;
            private System.Data.DataColumn columnBUDZET_SER;
            private System.Data.DataColumn columnBUDZET_SZ;
            private System.Data.DataColumn columnBUDZET_Z;
            private System.Data.DataColumn columnWYSYLAJACY;
            private System.Data.DataColumn columnPODPISUJACY;
            private System.Data.DataColumn columnSPRAWDZIL_FORMALNIE;

            /// <summary>
            /// Builds the component summary schema with a Guid ID_MPZ in front. For example, a
            /// component summary ItemArray with one ID_MPZ value put in front forms a valid
            /// ItemArray for this table.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable()
            {
                TableName = "RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI";
                // ID_MPZ comes first, at index 0, which shifts every other column by one place:
                // RAZEM is 3 here and SPRAWDZIL_FORMALNIE 40.
                Columns.Add(new System.Data.DataColumn("ID_MPZ", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA_WARTOSC", typeof(string)));
                Columns.Add(new System.Data.DataColumn("GRUPA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("RAZEM", typeof(decimal)));
                // KOSZTY, PODATEK and ZUS stay text here too, at indexes 4 to 6.
                Columns.Add(new System.Data.DataColumn("KOSZTY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODATEK", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ZUS", typeof(string)));
                // Decimals run from PODSTAWA_PODATKU at index 7 to BUDZET_Z at index 37.
                Columns.Add(new System.Data.DataColumn("PODSTAWA_PODATKU", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_FP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("KOSZTY_UZYSKANIA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZMNIEJSZONA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_FGSP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("EMERYTALNA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FEP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_PODST", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_DODAT", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PODSTAWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UC", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("RENTOWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("WYPADKOWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FGSP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZDROWOTNA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_W_PODATKU", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_KLASY_SREDNIEJ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZDROWOTNA_NALICZONA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("TEORETYCZNA_PODSTAWA_ZDROW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("NIENALICZONA_PODSTAWA_ZDROW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("GOTOWKA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PRZELEW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_E", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_R", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_Z", typeof(decimal)));
                // The three text columns WYSYLAJACY, PODPISUJACY and SPRAWDZIL_FORMALNIE close the
                // schema at indexes 38 to 40.
                Columns.Add(new System.Data.DataColumn("WYSYLAJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODPISUJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("SPRAWDZIL_FORMALNIE", typeof(string)));
                // Binds the forty-one column fields used by the row properties.
                InitVars();
            }

            /// <summary>
            /// Re-resolves the forty-one column fields by name. It runs from the constructor and
            /// again after Clone.
            /// </summary>
            internal void InitVars()
            {
                // ID_MPZ is the only column this table adds over the component summary. No unique
                // constraint is set on it, so one ID_MPZ may have many rows.
                columnID_MPZ = Columns["ID_MPZ"];
                columnNAZWA_WARTOSC = Columns["NAZWA_WARTOSC"];
                columnGRUPA = Columns["GRUPA"];
                columnRAZEM = Columns["RAZEM"];
                columnKOSZTY = Columns["KOSZTY"];
                columnPODATEK = Columns["PODATEK"];
                columnZUS = Columns["ZUS"];
                columnPODSTAWA_PODATKU = Columns["PODSTAWA_PODATKU"];
                columnPODSTAWA_UER = Columns["PODSTAWA_UER"];
                columnPODSTAWA_FP = Columns["PODSTAWA_FP"];
                columnKOSZTY_UZYSKANIA = Columns["KOSZTY_UZYSKANIA"];
                columnZMNIEJSZONA = Columns["ZMNIEJSZONA"];
                columnPODSTAWA_FGSP = Columns["PODSTAWA_FGSP"];
                columnEMERYTALNA = Columns["EMERYTALNA"];
                columnFEP = Columns["FEP"];
                columnPPK_PRACODAWCA_PODST = Columns["PPK_PRACODAWCA_PODST"];
                columnPPK_PRACODAWCA_DODAT = Columns["PPK_PRACODAWCA_DODAT"];
                columnPPK_PODSTAWA = Columns["PPK_PODSTAWA"];
                columnPODSTAWA_UC = Columns["PODSTAWA_UC"];
                columnRENTOWA = Columns["RENTOWA"];
                columnPODSTAWA_UW = Columns["PODSTAWA_UW"];
                columnWYPADKOWA = Columns["WYPADKOWA"];
                columnPODSTAWA_UZ = Columns["PODSTAWA_UZ"];
                columnFP = Columns["FP"];
                columnFGSP = Columns["FGSP"];
                columnZDROWOTNA = Columns["ZDROWOTNA"];
                columnULGA_W_PODATKU = Columns["ULGA_W_PODATKU"];
                columnULGA_KLASY_SREDNIEJ = Columns["ULGA_KLASY_SREDNIEJ"];
                columnZDROWOTNA_NALICZONA = Columns["ZDROWOTNA_NALICZONA"];
                columnTEORETYCZNA_PODSTAWA_ZDROW = Columns["TEORETYCZNA_PODSTAWA_ZDROW"];
                columnNIENALICZONA_PODSTAWA_ZDROW = Columns["NIENALICZONA_PODSTAWA_ZDROW"];
                columnGOTOWKA = Columns["GOTOWKA"];
                columnPRZELEW = Columns["PRZELEW"];
                columnBUDZET_E = Columns["BUDZET_E"];
                columnBUDZET_R = Columns["BUDZET_R"];
                columnBUDZET_SER = Columns["BUDZET_SER"];
                columnBUDZET_SZ = Columns["BUDZET_SZ"];
                columnBUDZET_Z = Columns["BUDZET_Z"];
                columnWYSYLAJACY = Columns["WYSYLAJACY"];
                columnPODPISUJACY = Columns["PODPISUJACY"];
                columnSPRAWDZIL_FORMALNIE = Columns["SPRAWDZIL_FORMALNIE"];
            }

            /// <summary>
            /// DataColumn accessors; for example, ID_MPZColumn serves a DataView RowFilter or Sort
            /// that picks out one unit's rows.
            /// </summary>
            public System.Data.DataColumn ID_MPZColumn { get { return columnID_MPZ; } }
            public System.Data.DataColumn NAZWA_WARTOSCColumn { get { return columnNAZWA_WARTOSC; } }
            public System.Data.DataColumn GRUPAColumn { get { return columnGRUPA; } }
            public System.Data.DataColumn RAZEMColumn { get { return columnRAZEM; } }
            public System.Data.DataColumn KOSZTYColumn { get { return columnKOSZTY; } }
            public System.Data.DataColumn PODATEKColumn { get { return columnPODATEK; } }
            public System.Data.DataColumn ZUSColumn { get { return columnZUS; } }
            public System.Data.DataColumn PODSTAWA_PODATKUColumn { get { return columnPODSTAWA_PODATKU; } }
            public System.Data.DataColumn PODSTAWA_UERColumn { get { return columnPODSTAWA_UER; } }
            public System.Data.DataColumn PODSTAWA_FPColumn { get { return columnPODSTAWA_FP; } }
            public System.Data.DataColumn KOSZTY_UZYSKANIAColumn { get { return columnKOSZTY_UZYSKANIA; } }
            public System.Data.DataColumn ZMNIEJSZONAColumn { get { return columnZMNIEJSZONA; } }
            public System.Data.DataColumn PODSTAWA_FGSPColumn { get { return columnPODSTAWA_FGSP; } }
            public System.Data.DataColumn EMERYTALNAColumn { get { return columnEMERYTALNA; } }
            public System.Data.DataColumn FEPColumn { get { return columnFEP; } }
            public System.Data.DataColumn PPK_PRACODAWCA_PODSTColumn { get { return columnPPK_PRACODAWCA_PODST; } }
            public System.Data.DataColumn PPK_PRACODAWCA_DODATColumn { get { return columnPPK_PRACODAWCA_DODAT; } }
            public System.Data.DataColumn PPK_PODSTAWAColumn { get { return columnPPK_PODSTAWA; } }
            public System.Data.DataColumn PODSTAWA_UCColumn { get { return columnPODSTAWA_UC; } }
            public System.Data.DataColumn RENTOWAColumn { get { return columnRENTOWA; } }
            public System.Data.DataColumn PODSTAWA_UWColumn { get { return columnPODSTAWA_UW; } }
            public System.Data.DataColumn WYPADKOWAColumn { get { return columnWYPADKOWA; } }
            public System.Data.DataColumn PODSTAWA_UZColumn { get { return columnPODSTAWA_UZ; } }
            public System.Data.DataColumn FPColumn { get { return columnFP; } }
            public System.Data.DataColumn FGSPColumn { get { return columnFGSP; } }
            public System.Data.DataColumn ZDROWOTNAColumn { get { return columnZDROWOTNA; } }
            public System.Data.DataColumn ULGA_W_PODATKUColumn { get { return columnULGA_W_PODATKU; } }
            public System.Data.DataColumn ULGA_KLASY_SREDNIEJColumn { get { return columnULGA_KLASY_SREDNIEJ; } }
            public System.Data.DataColumn ZDROWOTNA_NALICZONAColumn { get { return columnZDROWOTNA_NALICZONA; } }
            public System.Data.DataColumn TEORETYCZNA_PODSTAWA_ZDROWColumn { get { return columnTEORETYCZNA_PODSTAWA_ZDROW; } }
            public System.Data.DataColumn NIENALICZONA_PODSTAWA_ZDROWColumn { get { return columnNIENALICZONA_PODSTAWA_ZDROW; } }
            public System.Data.DataColumn GOTOWKAColumn { get { return columnGOTOWKA; } }
            public System.Data.DataColumn PRZELEWColumn { get { return columnPRZELEW; } }
            public System.Data.DataColumn BUDZET_EColumn { get { return columnBUDZET_E; } }
            public System.Data.DataColumn BUDZET_RColumn { get { return columnBUDZET_R; } }
            public System.Data.DataColumn BUDZET_SERColumn { get { return columnBUDZET_SER; } }
            public System.Data.DataColumn BUDZET_SZColumn { get { return columnBUDZET_SZ; } }
            public System.Data.DataColumn BUDZET_ZColumn { get { return columnBUDZET_Z; } }
            public System.Data.DataColumn WYSYLAJACYColumn { get { return columnWYSYLAJACY; } }
            public System.Data.DataColumn PODPISUJACYColumn { get { return columnPODPISUJACY; } }
            public System.Data.DataColumn SPRAWDZIL_FORMALNIEColumn { get { return columnSPRAWDZIL_FORMALNIE; } }

            /// <summary>
            /// Rows.Count, including Deleted rows until AcceptChanges.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast is valid because every row comes from NewRowFromBuilder; indexes run from 0
            /// to Count - 1.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow this[int index] { get { return (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow)Rows[index]; } }

            /// <summary>
            /// Detached row with all forty-one values DBNull, not yet in Rows.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow NewRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow() { return (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow)NewRow(); }

            /// <summary>
            /// Appends a prepared row; a row already in a table cannot be added again.
            /// </summary>
            public void AddRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow row) { Rows.Add(row); }

            /// <summary>
            /// Create, fill and append in one call. The Guid and thirty-two decimal parameters keep
            /// those columns from being DBNull in the new row.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow AddRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow(System.Guid ID_MPZ, string NAZWA_WARTOSC, string GRUPA, decimal RAZEM, string KOSZTY, string PODATEK, string ZUS, decimal PODSTAWA_PODATKU, decimal PODSTAWA_UER, decimal PODSTAWA_FP, decimal KOSZTY_UZYSKANIA, decimal ZMNIEJSZONA, decimal PODSTAWA_FGSP, decimal EMERYTALNA, decimal FEP, decimal PPK_PRACODAWCA_PODST, decimal PPK_PRACODAWCA_DODAT, decimal PPK_PODSTAWA, decimal PODSTAWA_UC, decimal RENTOWA, decimal PODSTAWA_UW, decimal WYPADKOWA, decimal PODSTAWA_UZ, decimal FP, decimal FGSP, decimal ZDROWOTNA, decimal ULGA_W_PODATKU, decimal ULGA_KLASY_SREDNIEJ, decimal ZDROWOTNA_NALICZONA, decimal TEORETYCZNA_PODSTAWA_ZDROW, decimal NIENALICZONA_PODSTAWA_ZDROW, decimal GOTOWKA, decimal PRZELEW, decimal BUDZET_E, decimal BUDZET_R, decimal BUDZET_SER, decimal BUDZET_SZ, decimal BUDZET_Z, string WYSYLAJACY, string PODPISUJACY, string SPRAWDZIL_FORMALNIE)
            {
                RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow row = NewRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow();
                // Positional assignment: ID_MPZ at 0, NAZWA_WARTOSC at 1, RAZEM at 3, ZDROWOTNA at
                // 25. These positions differ by one from the component summary's overload, so an
                // argument list copied between the two must add or drop ID_MPZ first.
                row.ItemArray = new object[] { ID_MPZ, NAZWA_WARTOSC, GRUPA, RAZEM, KOSZTY, PODATEK, ZUS, PODSTAWA_PODATKU, PODSTAWA_UER, PODSTAWA_FP, KOSZTY_UZYSKANIA, ZMNIEJSZONA, PODSTAWA_FGSP, EMERYTALNA, FEP, PPK_PRACODAWCA_PODST, PPK_PRACODAWCA_DODAT, PPK_PODSTAWA, PODSTAWA_UC, RENTOWA, PODSTAWA_UW, WYPADKOWA, PODSTAWA_UZ, FP, FGSP, ZDROWOTNA, ULGA_W_PODATKU, ULGA_KLASY_SREDNIEJ, ZDROWOTNA_NALICZONA, TEORETYCZNA_PODSTAWA_ZDROW, NIENALICZONA_PODSTAWA_ZDROW, GOTOWKA, PRZELEW, BUDZET_E, BUDZET_R, BUDZET_SER, BUDZET_SZ, BUDZET_Z, WYSYLAJACY, PODPISUJACY, SPRAWDZIL_FORMALNIE };
                Rows.Add(row);
                // The returned row is attached, at this[Count - 1].
                return row;
            }

            /// <summary>
            /// Removes the row outright; Count drops at once.
            /// </summary>
            public void RemoveRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow row) { Rows.Remove(row); }

            /// <summary>
            /// Typed, schema-only copy; InitVars rebinds the copy's forty-one columns.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable cln = (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Cloning and copying create this class through this method.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable(); }

            /// <summary>
            /// NewRow returns the typed unit summary row through this method.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow(builder); }

            /// <summary>
            /// Row-array element type, for example for Select results cast to the typed array.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow); }
        }

        public partial class RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow : System.Data.DataRow
        {
            /// <summary>
            /// Typed owning table used by all forty-one properties.
            /// </summary>
            private RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI;

            /// <summary>
            /// Created only through NewRowFromBuilder of this table.
            /// </summary>
            internal RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI = (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKIDataTable)Table;
            }

            /// <summary>
            /// The row's ID_MPZ value. DBNull throws, so rows built column by column must set it
            /// before code selects rows by unit.
            /// </summary>
            public System.Guid ID_MPZ
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ID_MPZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_MPZ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ID_MPZColumn] = value; }
            }

            /// <summary>
            /// Same text getter as in the component summary, one position later in ItemArray.
            /// </summary>
            public string NAZWA_WARTOSC
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NAZWA_WARTOSCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWA_WARTOSC' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NAZWA_WARTOSCColumn] = value; }
            }

            public string GRUPA
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GRUPAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'GRUPA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GRUPAColumn] = value; }
            }

            /// <summary>
            /// RAZEM is stored per row; no total across units is kept anywhere in this table.
            /// </summary>
            public decimal RAZEM
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RAZEMColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RAZEM' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RAZEMColumn] = value; }
            }

            /// <summary>
            /// Text column; digits stored here come back as a string.
            /// </summary>
            public string KOSZTY
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOSZTY' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTYColumn] = value; }
            }

            public string PODATEK
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODATEKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODATEK' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODATEKColumn] = value; }
            }

            public string ZUS
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZUSColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZUS' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZUSColumn] = value; }
            }

            public decimal PODSTAWA_PODATKU
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_PODATKUColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_PODATKU' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_PODATKUColumn] = value; }
            }

            public decimal PODSTAWA_UER
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UER' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UERColumn] = value; }
            }

            public decimal PODSTAWA_FP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_FP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FPColumn] = value; }
            }

            public decimal KOSZTY_UZYSKANIA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTY_UZYSKANIAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOSZTY_UZYSKANIA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTY_UZYSKANIAColumn] = value; }
            }

            public decimal ZMNIEJSZONA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZMNIEJSZONAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZMNIEJSZONA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZMNIEJSZONAColumn] = value; }
            }

            public decimal PODSTAWA_FGSP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FGSPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_FGSP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FGSPColumn] = value; }
            }

            public decimal EMERYTALNA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.EMERYTALNAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'EMERYTALNA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.EMERYTALNAColumn] = value; }
            }

            /// <summary>
            /// FEP per unit row, stored independently of the component summary and slip values.
            /// </summary>
            public decimal FEP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FEPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FEP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FEPColumn] = value; }
            }

            public decimal PPK_PRACODAWCA_PODST
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_PODSTColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_PODST' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_PODSTColumn] = value; }
            }

            public decimal PPK_PRACODAWCA_DODAT
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_DODATColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_DODAT' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_DODATColumn] = value; }
            }

            /// <summary>
            /// PPK_PODSTAWA per unit row; DBNull throws here as for every decimal.
            /// </summary>
            public decimal PPK_PODSTAWA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PODSTAWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PODSTAWA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PODSTAWAColumn] = value; }
            }

            public decimal PODSTAWA_UC
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UC' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UCColumn] = value; }
            }

            public decimal RENTOWA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RENTOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RENTOWA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RENTOWAColumn] = value; }
            }

            public decimal PODSTAWA_UW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UWColumn] = value; }
            }

            public decimal WYPADKOWA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYPADKOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WYPADKOWA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYPADKOWAColumn] = value; }
            }

            public decimal PODSTAWA_UZ
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UZ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UZColumn] = value; }
            }

            public decimal FP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FPColumn] = value; }
            }

            public decimal FGSP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FGSPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FGSP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FGSPColumn] = value; }
            }

            /// <summary>
            /// ZDROWOTNA at index 25; the row holds no rule linking it to ZDROWOTNA_NALICZONA.
            /// </summary>
            public decimal ZDROWOTNA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZDROWOTNA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNAColumn] = value; }
            }

            public decimal ULGA_W_PODATKU
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_W_PODATKUColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_W_PODATKU' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_W_PODATKUColumn] = value; }
            }

            public decimal ULGA_KLASY_SREDNIEJ
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_KLASY_SREDNIEJColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_KLASY_SREDNIEJ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_KLASY_SREDNIEJColumn] = value; }
            }

            public decimal ZDROWOTNA_NALICZONA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNA_NALICZONAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZDROWOTNA_NALICZONA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNA_NALICZONAColumn] = value; }
            }

            public decimal TEORETYCZNA_PODSTAWA_ZDROW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.TEORETYCZNA_PODSTAWA_ZDROWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'TEORETYCZNA_PODSTAWA_ZDROW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.TEORETYCZNA_PODSTAWA_ZDROWColumn] = value; }
            }

            public decimal NIENALICZONA_PODSTAWA_ZDROW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NIENALICZONA_PODSTAWA_ZDROWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NIENALICZONA_PODSTAWA_ZDROW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NIENALICZONA_PODSTAWA_ZDROWColumn] = value; }
            }

            /// <summary>
            /// GOTOWKA at index 31; an unset value throws instead of reading as 0.
            /// </summary>
            public decimal GOTOWKA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GOTOWKAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'GOTOWKA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GOTOWKAColumn] = value; }
            }

            public decimal PRZELEW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PRZELEWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PRZELEW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PRZELEWColumn] = value; }
            }

            /// <summary>
            /// BUDZET_E at index 33, the first of five BUDZET_ columns running to index 37.
            /// </summary>
            public decimal BUDZET_E
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_EColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_E' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_EColumn] = value; }
            }

            public decimal BUDZET_R
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_RColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_R' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_RColumn] = value; }
            }

            public decimal BUDZET_SER
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SER' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SERColumn] = value; }
            }

            public decimal BUDZET_SZ
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SZ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SZColumn] = value; }
            }

            public decimal BUDZET_Z
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_ZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_Z' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_ZColumn] = value; }
            }

            /// <summary>
            /// WYSYLAJACY at index 38, returned as stored.
            /// </summary>
            public string WYSYLAJACY
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYSYLAJACYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WYSYLAJACY' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYSYLAJACYColumn] = value; }
            }

            public string PODPISUJACY
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODPISUJACYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODPISUJACY' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODPISUJACYColumn] = value; }
            }

            /// <summary>
            /// Last column of the unit row, index 40.
            /// </summary>
            public string SPRAWDZIL_FORMALNIE
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.SPRAWDZIL_FORMALNIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SPRAWDZIL_FORMALNIE' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.SPRAWDZIL_FORMALNIEColumn] = value; }
            }

            /// <summary>
            /// Test this before reading ID_MPZ when rows may lack a unit; a DataView RowFilter of
            /// "ID_MPZ IS NULL" finds the same rows.
            /// </summary>
            public bool IsID_MPZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ID_MPZColumn); }

            /// <summary>
            /// Clears ID_MPZ, so the row matches no Guid comparison on that column until a value is
            /// stored again.
            /// </summary>
            public void SetID_MPZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ID_MPZColumn] = System.Convert.DBNull; }

            public bool IsNAZWA_WARTOSCNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NAZWA_WARTOSCColumn); }

            public void SetNAZWA_WARTOSCNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NAZWA_WARTOSCColumn] = System.Convert.DBNull; }

            public bool IsGRUPANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GRUPAColumn); }

            public void SetGRUPANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GRUPAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// For example, decimal sum = row.IsRAZEMNull() ? 0m : row.RAZEM gives 0 for a unit row
            /// with no total.
            /// </summary>
            public bool IsRAZEMNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RAZEMColumn); }

            public void SetRAZEMNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RAZEMColumn] = System.Convert.DBNull; }

            public bool IsKOSZTYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTYColumn); }

            public void SetKOSZTYNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTYColumn] = System.Convert.DBNull; }

            public bool IsPODATEKNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODATEKColumn); }

            public void SetPODATEKNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODATEKColumn] = System.Convert.DBNull; }

            public bool IsZUSNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZUSColumn); }

            public void SetZUSNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZUSColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_PODATKUNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_PODATKUColumn); }

            public void SetPODSTAWA_PODATKUNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_PODATKUColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UERNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UERColumn); }

            public void SetPODSTAWA_UERNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UERColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_FPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FPColumn); }

            public void SetPODSTAWA_FPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FPColumn] = System.Convert.DBNull; }

            public bool IsKOSZTY_UZYSKANIANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTY_UZYSKANIAColumn); }

            public void SetKOSZTY_UZYSKANIANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.KOSZTY_UZYSKANIAColumn] = System.Convert.DBNull; }

            public bool IsZMNIEJSZONANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZMNIEJSZONAColumn); }

            public void SetZMNIEJSZONANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZMNIEJSZONAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_FGSPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FGSPColumn); }

            public void SetPODSTAWA_FGSPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_FGSPColumn] = System.Convert.DBNull; }

            public bool IsEMERYTALNANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.EMERYTALNAColumn); }

            public void SetEMERYTALNANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.EMERYTALNAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Lets a printout show FEP only for unit rows that have it, without catching
            /// exceptions.
            /// </summary>
            public bool IsFEPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FEPColumn); }

            public void SetFEPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FEPColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_PODSTNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_PODSTColumn); }

            public void SetPPK_PRACODAWCA_PODSTNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_PODSTColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_DODATNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_DODATColumn); }

            public void SetPPK_PRACODAWCA_DODATNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PRACODAWCA_DODATColumn] = System.Convert.DBNull; }

            public bool IsPPK_PODSTAWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PODSTAWAColumn); }

            public void SetPPK_PODSTAWANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PPK_PODSTAWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UCNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UCColumn); }

            public void SetPODSTAWA_UCNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UCColumn] = System.Convert.DBNull; }

            public bool IsRENTOWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RENTOWAColumn); }

            public void SetRENTOWANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.RENTOWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UWColumn); }

            public void SetPODSTAWA_UWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UWColumn] = System.Convert.DBNull; }

            public bool IsWYPADKOWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYPADKOWAColumn); }

            public void SetWYPADKOWANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYPADKOWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UZColumn); }

            public void SetPODSTAWA_UZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODSTAWA_UZColumn] = System.Convert.DBNull; }

            public bool IsFPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FPColumn); }

            public void SetFPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FPColumn] = System.Convert.DBNull; }

            public bool IsFGSPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FGSPColumn); }

            public void SetFGSPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.FGSPColumn] = System.Convert.DBNull; }

            public bool IsZDROWOTNANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNAColumn); }

            public void SetZDROWOTNANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNAColumn] = System.Convert.DBNull; }

            public bool IsULGA_W_PODATKUNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_W_PODATKUColumn); }

            public void SetULGA_W_PODATKUNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_W_PODATKUColumn] = System.Convert.DBNull; }

            public bool IsULGA_KLASY_SREDNIEJNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_KLASY_SREDNIEJColumn); }

            public void SetULGA_KLASY_SREDNIEJNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ULGA_KLASY_SREDNIEJColumn] = System.Convert.DBNull; }

            public bool IsZDROWOTNA_NALICZONANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNA_NALICZONAColumn); }

            public void SetZDROWOTNA_NALICZONANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.ZDROWOTNA_NALICZONAColumn] = System.Convert.DBNull; }

            public bool IsTEORETYCZNA_PODSTAWA_ZDROWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.TEORETYCZNA_PODSTAWA_ZDROWColumn); }

            public void SetTEORETYCZNA_PODSTAWA_ZDROWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.TEORETYCZNA_PODSTAWA_ZDROWColumn] = System.Convert.DBNull; }

            public bool IsNIENALICZONA_PODSTAWA_ZDROWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NIENALICZONA_PODSTAWA_ZDROWColumn); }

            public void SetNIENALICZONA_PODSTAWA_ZDROWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.NIENALICZONA_PODSTAWA_ZDROWColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Use with IsPRZELEWNull before combining the two payment amounts of a unit row.
            /// </summary>
            public bool IsGOTOWKANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GOTOWKAColumn); }

            public void SetGOTOWKANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.GOTOWKAColumn] = System.Convert.DBNull; }

            public bool IsPRZELEWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PRZELEWColumn); }

            public void SetPRZELEWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PRZELEWColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_ENull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_EColumn); }

            public void SetBUDZET_ENull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_EColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_RNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_RColumn); }

            public void SetBUDZET_RNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_RColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SERNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SERColumn); }

            public void SetBUDZET_SERNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SERColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SZColumn); }

            public void SetBUDZET_SZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_SZColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_ZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_ZColumn); }

            public void SetBUDZET_ZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.BUDZET_ZColumn] = System.Convert.DBNull; }

            public bool IsWYSYLAJACYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYSYLAJACYColumn); }

            public void SetWYSYLAJACYNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.WYSYLAJACYColumn] = System.Convert.DBNull; }

            public bool IsPODPISUJACYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODPISUJACYColumn); }

            public void SetPODPISUJACYNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.PODPISUJACYColumn] = System.Convert.DBNull; }

            /// <summary>
            /// True when SPRAWDZIL_FORMALNIE is DBNull, as in a new detached row.
            /// </summary>
            public bool IsSPRAWDZIL_FORMALNIENull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.SPRAWDZIL_FORMALNIEColumn); }

            /// <summary>
            /// Returns SPRAWDZIL_FORMALNIE to DBNull, the state of a freshly created row.
            /// </summary>
            public void SetSPRAWDZIL_FORMALNIENull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI.SPRAWDZIL_FORMALNIEColumn] = System.Convert.DBNull; }
        }

        public partial class RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable : System.Data.TypedTableBase<RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow>
        {
            /// <summary>
            /// The same forty-one cached columns as the other unit summary table, bound in the same
            /// way.
            /// </summary>
            private System.Data.DataColumn columnID_MPZ;
            private System.Data.DataColumn columnNAZWA_WARTOSC;
            private System.Data.DataColumn columnGRUPA;
            private System.Data.DataColumn columnRAZEM;
            private System.Data.DataColumn columnKOSZTY;
            private System.Data.DataColumn columnPODATEK;
            private System.Data.DataColumn columnZUS;
            private System.Data.DataColumn columnPODSTAWA_PODATKU;
            private System.Data.DataColumn columnPODSTAWA_UER;
            private System.Data.DataColumn columnPODSTAWA_FP;
            private System.Data.DataColumn columnKOSZTY_UZYSKANIA;
            private System.Data.DataColumn columnZMNIEJSZONA;
            private System.Data.DataColumn columnPODSTAWA_FGSP;
            private System.Data.DataColumn columnEMERYTALNA;
            private System.Data.DataColumn columnFEP;
            private System.Data.DataColumn columnPPK_PRACODAWCA_PODST;
            private System.Data.DataColumn columnPPK_PRACODAWCA_DODAT;
            private System.Data.DataColumn columnPPK_PODSTAWA;
            private System.Data.DataColumn columnPODSTAWA_UC;
            private System.Data.DataColumn columnRENTOWA;
            private System.Data.DataColumn columnPODSTAWA_UW;
            private System.Data.DataColumn columnWYPADKOWA;
            private System.Data.DataColumn columnPODSTAWA_UZ;
            private System.Data.DataColumn columnFP;
            private System.Data.DataColumn columnFGSP;
            private System.Data.DataColumn columnZDROWOTNA;
            private System.Data.DataColumn columnULGA_W_PODATKU;
            private System.Data.DataColumn columnULGA_KLASY_SREDNIEJ;
            private System.Data.DataColumn columnZDROWOTNA_NALICZONA;
            private System.Data.DataColumn columnTEORETYCZNA_PODSTAWA_ZDROW;
            private System.Data.DataColumn columnNIENALICZONA_PODSTAWA_ZDROW;
            private System.Data.DataColumn columnGOTOWKA;
            private System.Data.DataColumn columnPRZELEW;
            private System.Data.DataColumn columnBUDZET_E;
            private System.Data.DataColumn columnBUDZET_R;
            private System.Data.DataColumn columnBUDZET_SER;
            private System.Data.DataColumn columnBUDZET_SZ;
            private System.Data.DataColumn columnBUDZET_Z;
            private System.Data.DataColumn columnWYSYLAJACY;
            private System.Data.DataColumn columnPODPISUJACY;
            private System.Data.DataColumn columnSPRAWDZIL_FORMALNIE;

            /// <summary>
            /// Same schema as RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI: same names, types and
            /// order. The ItemArray of a row from one can therefore be assigned unchanged to a new
            /// row of the other; only TableName differs.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable()
            {
                // The _NEW suffix is the only thing the set's InitVars uses to tell this table
                // from the other unit summary.
                TableName = "RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW";
                // ID_MPZ again comes first, at index 0.
                Columns.Add(new System.Data.DataColumn("ID_MPZ", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA_WARTOSC", typeof(string)));
                Columns.Add(new System.Data.DataColumn("GRUPA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("RAZEM", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("KOSZTY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODATEK", typeof(string)));
                Columns.Add(new System.Data.DataColumn("ZUS", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_PODATKU", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_FP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("KOSZTY_UZYSKANIA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZMNIEJSZONA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_FGSP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("EMERYTALNA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FEP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_PODST", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PRACODAWCA_DODAT", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PPK_PODSTAWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UC", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("RENTOWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("WYPADKOWA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PODSTAWA_UZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("FGSP", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZDROWOTNA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_W_PODATKU", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ULGA_KLASY_SREDNIEJ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("ZDROWOTNA_NALICZONA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("TEORETYCZNA_PODSTAWA_ZDROW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("NIENALICZONA_PODSTAWA_ZDROW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("GOTOWKA", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("PRZELEW", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_E", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_R", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SER", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_SZ", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("BUDZET_Z", typeof(decimal)));
                Columns.Add(new System.Data.DataColumn("WYSYLAJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PODPISUJACY", typeof(string)));
                Columns.Add(new System.Data.DataColumn("SPRAWDZIL_FORMALNIE", typeof(string)));
                // Binds the column fields read by the typed row properties.
                InitVars();
            }

            /// <summary>
            /// Re-resolves the forty-one column fields by name, from the constructor and again
            /// after Clone.
            /// </summary>
            internal void InitVars()
            {
                columnID_MPZ = Columns["ID_MPZ"];
                columnNAZWA_WARTOSC = Columns["NAZWA_WARTOSC"];
                columnGRUPA = Columns["GRUPA"];
                columnRAZEM = Columns["RAZEM"];
                columnKOSZTY = Columns["KOSZTY"];
                columnPODATEK = Columns["PODATEK"];
                columnZUS = Columns["ZUS"];
                columnPODSTAWA_PODATKU = Columns["PODSTAWA_PODATKU"];
                columnPODSTAWA_UER = Columns["PODSTAWA_UER"];
                columnPODSTAWA_FP = Columns["PODSTAWA_FP"];
                columnKOSZTY_UZYSKANIA = Columns["KOSZTY_UZYSKANIA"];
                columnZMNIEJSZONA = Columns["ZMNIEJSZONA"];
                columnPODSTAWA_FGSP = Columns["PODSTAWA_FGSP"];
                columnEMERYTALNA = Columns["EMERYTALNA"];
                columnFEP = Columns["FEP"];
                columnPPK_PRACODAWCA_PODST = Columns["PPK_PRACODAWCA_PODST"];
                columnPPK_PRACODAWCA_DODAT = Columns["PPK_PRACODAWCA_DODAT"];
                columnPPK_PODSTAWA = Columns["PPK_PODSTAWA"];
                columnPODSTAWA_UC = Columns["PODSTAWA_UC"];
                columnRENTOWA = Columns["RENTOWA"];
                columnPODSTAWA_UW = Columns["PODSTAWA_UW"];
                columnWYPADKOWA = Columns["WYPADKOWA"];
                columnPODSTAWA_UZ = Columns["PODSTAWA_UZ"];
                columnFP = Columns["FP"];
                columnFGSP = Columns["FGSP"];
                columnZDROWOTNA = Columns["ZDROWOTNA"];
                columnULGA_W_PODATKU = Columns["ULGA_W_PODATKU"];
                columnULGA_KLASY_SREDNIEJ = Columns["ULGA_KLASY_SREDNIEJ"];
                columnZDROWOTNA_NALICZONA = Columns["ZDROWOTNA_NALICZONA"];
                columnTEORETYCZNA_PODSTAWA_ZDROW = Columns["TEORETYCZNA_PODSTAWA_ZDROW"];
                columnNIENALICZONA_PODSTAWA_ZDROW = Columns["NIENALICZONA_PODSTAWA_ZDROW"];
                columnGOTOWKA = Columns["GOTOWKA"];
                columnPRZELEW = Columns["PRZELEW"];
                columnBUDZET_E = Columns["BUDZET_E"];
                columnBUDZET_R = Columns["BUDZET_R"];
                columnBUDZET_SER = Columns["BUDZET_SER"];
                columnBUDZET_SZ = Columns["BUDZET_SZ"];
                columnBUDZET_Z = Columns["BUDZET_Z"];
                columnWYSYLAJACY = Columns["WYSYLAJACY"];
                columnPODPISUJACY = Columns["PODPISUJACY"];
                columnSPRAWDZIL_FORMALNIE = Columns["SPRAWDZIL_FORMALNIE"];
            }

            /// <summary>
            /// DataColumn accessors, for example for a DataView filtered on ID_MPZColumn.
            /// </summary>
            public System.Data.DataColumn ID_MPZColumn { get { return columnID_MPZ; } }
            public System.Data.DataColumn NAZWA_WARTOSCColumn { get { return columnNAZWA_WARTOSC; } }
            public System.Data.DataColumn GRUPAColumn { get { return columnGRUPA; } }
            public System.Data.DataColumn RAZEMColumn { get { return columnRAZEM; } }
            public System.Data.DataColumn KOSZTYColumn { get { return columnKOSZTY; } }
            public System.Data.DataColumn PODATEKColumn { get { return columnPODATEK; } }
            public System.Data.DataColumn ZUSColumn { get { return columnZUS; } }
            public System.Data.DataColumn PODSTAWA_PODATKUColumn { get { return columnPODSTAWA_PODATKU; } }
            public System.Data.DataColumn PODSTAWA_UERColumn { get { return columnPODSTAWA_UER; } }
            public System.Data.DataColumn PODSTAWA_FPColumn { get { return columnPODSTAWA_FP; } }
            public System.Data.DataColumn KOSZTY_UZYSKANIAColumn { get { return columnKOSZTY_UZYSKANIA; } }
            public System.Data.DataColumn ZMNIEJSZONAColumn { get { return columnZMNIEJSZONA; } }
            public System.Data.DataColumn PODSTAWA_FGSPColumn { get { return columnPODSTAWA_FGSP; } }
            public System.Data.DataColumn EMERYTALNAColumn { get { return columnEMERYTALNA; } }
            public System.Data.DataColumn FEPColumn { get { return columnFEP; } }
            public System.Data.DataColumn PPK_PRACODAWCA_PODSTColumn { get { return columnPPK_PRACODAWCA_PODST; } }
            public System.Data.DataColumn PPK_PRACODAWCA_DODATColumn { get { return columnPPK_PRACODAWCA_DODAT; } }
            public System.Data.DataColumn PPK_PODSTAWAColumn { get { return columnPPK_PODSTAWA; } }
            public System.Data.DataColumn PODSTAWA_UCColumn { get { return columnPODSTAWA_UC; } }
            public System.Data.DataColumn RENTOWAColumn { get { return columnRENTOWA; } }
            public System.Data.DataColumn PODSTAWA_UWColumn { get { return columnPODSTAWA_UW; } }
            public System.Data.DataColumn WYPADKOWAColumn { get { return columnWYPADKOWA; } }
            public System.Data.DataColumn PODSTAWA_UZColumn { get { return columnPODSTAWA_UZ; } }
            public System.Data.DataColumn FPColumn { get { return columnFP; } }
            public System.Data.DataColumn FGSPColumn { get { return columnFGSP; } }
            public System.Data.DataColumn ZDROWOTNAColumn { get { return columnZDROWOTNA; } }
            public System.Data.DataColumn ULGA_W_PODATKUColumn { get { return columnULGA_W_PODATKU; } }
            public System.Data.DataColumn ULGA_KLASY_SREDNIEJColumn { get { return columnULGA_KLASY_SREDNIEJ; } }
            public System.Data.DataColumn ZDROWOTNA_NALICZONAColumn { get { return columnZDROWOTNA_NALICZONA; } }
            public System.Data.DataColumn TEORETYCZNA_PODSTAWA_ZDROWColumn { get { return columnTEORETYCZNA_PODSTAWA_ZDROW; } }
            public System.Data.DataColumn NIENALICZONA_PODSTAWA_ZDROWColumn { get { return columnNIENALICZONA_PODSTAWA_ZDROW; } }
            public System.Data.DataColumn GOTOWKAColumn { get { return columnGOTOWKA; } }
            public System.Data.DataColumn PRZELEWColumn { get { return columnPRZELEW; } }
            public System.Data.DataColumn BUDZET_EColumn { get { return columnBUDZET_E; } }
            public System.Data.DataColumn BUDZET_RColumn { get { return columnBUDZET_R; } }
            public System.Data.DataColumn BUDZET_SERColumn { get { return columnBUDZET_SER; } }
            public System.Data.DataColumn BUDZET_SZColumn { get { return columnBUDZET_SZ; } }
            public System.Data.DataColumn BUDZET_ZColumn { get { return columnBUDZET_Z; } }
            public System.Data.DataColumn WYSYLAJACYColumn { get { return columnWYSYLAJACY; } }
            public System.Data.DataColumn PODPISUJACYColumn { get { return columnPODPISUJACY; } }
            public System.Data.DataColumn SPRAWDZIL_FORMALNIEColumn { get { return columnSPRAWDZIL_FORMALNIE; } }

            /// <summary>
            /// Rows.Count, including Deleted rows until AcceptChanges.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because NewRowFromBuilder makes only the typed row class.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow this[int index] { get { return (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow)Rows[index]; } }

            /// <summary>
            /// Detached row with all forty-one values DBNull.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow NewRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow() { return (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow)NewRow(); }

            /// <summary>
            /// Rows.Add raises RowChanged with DataRowAction.Add, which the override below also
            /// turns into the typed event.
            /// </summary>
            public void AddRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow row) { Rows.Add(row); }

            /// <summary>
            /// Create, fill and append in one call, with the same argument list as the other unit
            /// summary's overload.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow AddRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow(System.Guid ID_MPZ, string NAZWA_WARTOSC, string GRUPA, decimal RAZEM, string KOSZTY, string PODATEK, string ZUS, decimal PODSTAWA_PODATKU, decimal PODSTAWA_UER, decimal PODSTAWA_FP, decimal KOSZTY_UZYSKANIA, decimal ZMNIEJSZONA, decimal PODSTAWA_FGSP, decimal EMERYTALNA, decimal FEP, decimal PPK_PRACODAWCA_PODST, decimal PPK_PRACODAWCA_DODAT, decimal PPK_PODSTAWA, decimal PODSTAWA_UC, decimal RENTOWA, decimal PODSTAWA_UW, decimal WYPADKOWA, decimal PODSTAWA_UZ, decimal FP, decimal FGSP, decimal ZDROWOTNA, decimal ULGA_W_PODATKU, decimal ULGA_KLASY_SREDNIEJ, decimal ZDROWOTNA_NALICZONA, decimal TEORETYCZNA_PODSTAWA_ZDROW, decimal NIENALICZONA_PODSTAWA_ZDROW, decimal GOTOWKA, decimal PRZELEW, decimal BUDZET_E, decimal BUDZET_R, decimal BUDZET_SER, decimal BUDZET_SZ, decimal BUDZET_Z, string WYSYLAJACY, string PODPISUJACY, string SPRAWDZIL_FORMALNIE)
            {
                RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow row = NewRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow();
                // Positions match the other unit summary exactly, for example WYSYLAJACY at 38 and
                // SPRAWDZIL_FORMALNIE at 40, so one argument list serves both Add overloads.
                row.ItemArray = new object[] { ID_MPZ, NAZWA_WARTOSC, GRUPA, RAZEM, KOSZTY, PODATEK, ZUS, PODSTAWA_PODATKU, PODSTAWA_UER, PODSTAWA_FP, KOSZTY_UZYSKANIA, ZMNIEJSZONA, PODSTAWA_FGSP, EMERYTALNA, FEP, PPK_PRACODAWCA_PODST, PPK_PRACODAWCA_DODAT, PPK_PODSTAWA, PODSTAWA_UC, RENTOWA, PODSTAWA_UW, WYPADKOWA, PODSTAWA_UZ, FP, FGSP, ZDROWOTNA, ULGA_W_PODATKU, ULGA_KLASY_SREDNIEJ, ZDROWOTNA_NALICZONA, TEORETYCZNA_PODSTAWA_ZDROW, NIENALICZONA_PODSTAWA_ZDROW, GOTOWKA, PRZELEW, BUDZET_E, BUDZET_R, BUDZET_SER, BUDZET_SZ, BUDZET_Z, WYSYLAJACY, PODPISUJACY, SPRAWDZIL_FORMALNIE };
                // Appending here fires the typed RowChanged event with Action Add for the new row.
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Removes the row outright; Count drops at once.
            /// </summary>
            public void RemoveRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow row) { Rows.Remove(row); }

            /// <summary>
            /// Typed, schema-only copy. The copy is a new object, so handlers attached to this
            /// table's typed event are not attached to it.
            /// </summary>
            public override System.Data.DataTable Clone()
            {
                RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable cln = (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Cloning and copying create this class, with its typed event, through this method.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable(); }

            /// <summary>
            /// NewRow returns the typed row here, which the cast in OnRowChanged relies on.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow(builder); }

            /// <summary>
            /// Row-array element type for arrays built by DataTable.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow); }

            /// <summary>
            /// Raised after each row change with the typed row and its DataRowAction; the plain
            /// RowChanged event of DataTable still fires as well.
            /// </summary>
            public event RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChangeEventHandler RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChanged;

            /// <summary>
            /// Runs the base handler first, so ordinary RowChanged subscribers are notified before
            /// the typed event.
            /// </summary>
            protected override void OnRowChanged(System.Data.DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                // Raises the typed event only when a handler is attached. The cast of e.Row holds
                // because every row of this table is the typed class.
                if (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChanged != null) RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChanged(this, new RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChangeEvent((RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow)e.Row, e.Action));
            }
        }

        /// <summary>
        /// Carries the typed row and the DataRowAction for the table's typed RowChanged event. Both
        /// are fixed at construction and read-only afterwards.
        /// </summary>
        public class RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChangeEvent : System.EventArgs
        {
            private RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow eventRow;
            private System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the row and action exactly as OnRowChanged passes them.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRowChangeEvent(RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            /// <summary>
            /// The row that changed, already typed, so handlers need no cast.
            /// </summary>
            public RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow Row { get { return eventRow; } }

            /// <summary>
            /// The kind of change; for example Add when a row has just been appended, Change when a
            /// value of an attached row was set, and Commit after AcceptChanges.
            /// </summary>
            public System.Data.DataRowAction Action { get { return eventAction; } }
        }

        public partial class RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow : System.Data.DataRow
        {
            /// <summary>
            /// Typed owning table used by all forty-one properties.
            /// </summary>
            private RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW;

            /// <summary>
            /// Created only through NewRowFromBuilder of the _NEW table.
            /// </summary>
            internal RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW = (RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWDataTable)Table;
            }

            /// <summary>
            /// Same DBNull rule as the other unit summary. Rows copied from it by ItemArray carry
            /// over whatever ID_MPZ they had, DBNull included.
            /// </summary>
            public System.Guid ID_MPZ
            {
                get
                {
                    try { return (System.Guid)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ID_MPZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_MPZ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ID_MPZColumn] = value; }
            }

            public string NAZWA_WARTOSC
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NAZWA_WARTOSCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NAZWA_WARTOSC' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NAZWA_WARTOSCColumn] = value; }
            }

            public string GRUPA
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GRUPAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'GRUPA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GRUPAColumn] = value; }
            }

            /// <summary>
            /// RAZEM at index 3, stored per row with no Expression.
            /// </summary>
            public decimal RAZEM
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RAZEMColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RAZEM' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RAZEMColumn] = value; }
            }

            /// <summary>
            /// Text column; numeric-looking content still comes back as a string.
            /// </summary>
            public string KOSZTY
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOSZTY' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTYColumn] = value; }
            }

            public string PODATEK
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODATEKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODATEK' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODATEKColumn] = value; }
            }

            public string ZUS
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZUSColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZUS' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZUSColumn] = value; }
            }

            /// <summary>
            /// First decimal column, index 7; an unset value throws rather than reading as 0.
            /// </summary>
            public decimal PODSTAWA_PODATKU
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_PODATKUColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_PODATKU' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_PODATKUColumn] = value; }
            }

            public decimal PODSTAWA_UER
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UER' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UERColumn] = value; }
            }

            public decimal PODSTAWA_FP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_FP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FPColumn] = value; }
            }

            public decimal KOSZTY_UZYSKANIA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTY_UZYSKANIAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'KOSZTY_UZYSKANIA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTY_UZYSKANIAColumn] = value; }
            }

            public decimal ZMNIEJSZONA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZMNIEJSZONAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZMNIEJSZONA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZMNIEJSZONAColumn] = value; }
            }

            public decimal PODSTAWA_FGSP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FGSPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_FGSP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FGSPColumn] = value; }
            }

            public decimal EMERYTALNA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.EMERYTALNAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'EMERYTALNA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.EMERYTALNAColumn] = value; }
            }

            /// <summary>
            /// FEP at index 14, stored independently of the other tables.
            /// </summary>
            public decimal FEP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FEPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FEP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FEPColumn] = value; }
            }

            public decimal PPK_PRACODAWCA_PODST
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_PODSTColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_PODST' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_PODSTColumn] = value; }
            }

            public decimal PPK_PRACODAWCA_DODAT
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_DODATColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PRACODAWCA_DODAT' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_DODATColumn] = value; }
            }

            public decimal PPK_PODSTAWA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PODSTAWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PPK_PODSTAWA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PODSTAWAColumn] = value; }
            }

            public decimal PODSTAWA_UC
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UCColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UC' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UCColumn] = value; }
            }

            public decimal RENTOWA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RENTOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'RENTOWA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RENTOWAColumn] = value; }
            }

            public decimal PODSTAWA_UW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UWColumn] = value; }
            }

            public decimal WYPADKOWA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYPADKOWAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WYPADKOWA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYPADKOWAColumn] = value; }
            }

            public decimal PODSTAWA_UZ
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODSTAWA_UZ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UZColumn] = value; }
            }

            public decimal FP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FPColumn] = value; }
            }

            public decimal FGSP
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FGSPColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'FGSP' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FGSPColumn] = value; }
            }

            /// <summary>
            /// ZDROWOTNA at index 25, with no rule tying it to the other health-related columns.
            /// </summary>
            public decimal ZDROWOTNA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZDROWOTNA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNAColumn] = value; }
            }

            public decimal ULGA_W_PODATKU
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_W_PODATKUColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_W_PODATKU' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_W_PODATKUColumn] = value; }
            }

            public decimal ULGA_KLASY_SREDNIEJ
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_KLASY_SREDNIEJColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ULGA_KLASY_SREDNIEJ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_KLASY_SREDNIEJColumn] = value; }
            }

            public decimal ZDROWOTNA_NALICZONA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNA_NALICZONAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ZDROWOTNA_NALICZONA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNA_NALICZONAColumn] = value; }
            }

            public decimal TEORETYCZNA_PODSTAWA_ZDROW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.TEORETYCZNA_PODSTAWA_ZDROWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'TEORETYCZNA_PODSTAWA_ZDROW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.TEORETYCZNA_PODSTAWA_ZDROWColumn] = value; }
            }

            public decimal NIENALICZONA_PODSTAWA_ZDROW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NIENALICZONA_PODSTAWA_ZDROWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'NIENALICZONA_PODSTAWA_ZDROW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NIENALICZONA_PODSTAWA_ZDROWColumn] = value; }
            }

            /// <summary>
            /// GOTOWKA at index 31, read independently of PRZELEW.
            /// </summary>
            public decimal GOTOWKA
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GOTOWKAColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'GOTOWKA' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GOTOWKAColumn] = value; }
            }

            public decimal PRZELEW
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PRZELEWColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PRZELEW' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PRZELEWColumn] = value; }
            }

            /// <summary>
            /// BUDZET_E at index 33; the five BUDZET_ columns follow in slip-table order.
            /// </summary>
            public decimal BUDZET_E
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_EColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_E' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_EColumn] = value; }
            }

            public decimal BUDZET_R
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_RColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_R' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_RColumn] = value; }
            }

            public decimal BUDZET_SER
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SERColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SER' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SERColumn] = value; }
            }

            public decimal BUDZET_SZ
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_SZ' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SZColumn] = value; }
            }

            public decimal BUDZET_Z
            {
                get
                {
                    try { return (decimal)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_ZColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'BUDZET_Z' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_ZColumn] = value; }
            }

            /// <summary>
            /// WYSYLAJACY at index 38, returned as stored.
            /// </summary>
            public string WYSYLAJACY
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYSYLAJACYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'WYSYLAJACY' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYSYLAJACYColumn] = value; }
            }

            public string PODPISUJACY
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODPISUJACYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'PODPISUJACY' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODPISUJACYColumn] = value; }
            }

            /// <summary>
            /// Last column, index 40; DBNull throws as for every column.
            /// </summary>
            public string SPRAWDZIL_FORMALNIE
            {
                get
                {
                    try { return (string)this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.SPRAWDZIL_FORMALNIEColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'SPRAWDZIL_FORMALNIE' in table 'RAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW' is DBNull.", e); }
                }
                set { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.SPRAWDZIL_FORMALNIEColumn] = value; }
            }

            /// <summary>
            /// Test this before reading ID_MPZ; a new detached row returns true here.
            /// </summary>
            public bool IsID_MPZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ID_MPZColumn); }

            /// <summary>
            /// Clears ID_MPZ, so the row matches no Guid comparison until a value is stored again.
            /// </summary>
            public void SetID_MPZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ID_MPZColumn] = System.Convert.DBNull; }

            public bool IsNAZWA_WARTOSCNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NAZWA_WARTOSCColumn); }

            public void SetNAZWA_WARTOSCNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NAZWA_WARTOSCColumn] = System.Convert.DBNull; }

            public bool IsGRUPANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GRUPAColumn); }

            public void SetGRUPANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GRUPAColumn] = System.Convert.DBNull; }

            /// <summary>
            /// For example, row.IsRAZEMNull() ? 0m : row.RAZEM yields 0 for a missing total instead
            /// of an exception.
            /// </summary>
            public bool IsRAZEMNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RAZEMColumn); }

            public void SetRAZEMNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RAZEMColumn] = System.Convert.DBNull; }

            public bool IsKOSZTYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTYColumn); }

            public void SetKOSZTYNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTYColumn] = System.Convert.DBNull; }

            public bool IsPODATEKNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODATEKColumn); }

            public void SetPODATEKNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODATEKColumn] = System.Convert.DBNull; }

            public bool IsZUSNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZUSColumn); }

            public void SetZUSNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZUSColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_PODATKUNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_PODATKUColumn); }

            public void SetPODSTAWA_PODATKUNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_PODATKUColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UERNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UERColumn); }

            public void SetPODSTAWA_UERNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UERColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_FPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FPColumn); }

            public void SetPODSTAWA_FPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FPColumn] = System.Convert.DBNull; }

            public bool IsKOSZTY_UZYSKANIANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTY_UZYSKANIAColumn); }

            public void SetKOSZTY_UZYSKANIANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.KOSZTY_UZYSKANIAColumn] = System.Convert.DBNull; }

            public bool IsZMNIEJSZONANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZMNIEJSZONAColumn); }

            public void SetZMNIEJSZONANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZMNIEJSZONAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_FGSPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FGSPColumn); }

            public void SetPODSTAWA_FGSPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_FGSPColumn] = System.Convert.DBNull; }

            public bool IsEMERYTALNANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.EMERYTALNAColumn); }

            public void SetEMERYTALNANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.EMERYTALNAColumn] = System.Convert.DBNull; }

            public bool IsFEPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FEPColumn); }

            public void SetFEPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FEPColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_PODSTNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_PODSTColumn); }

            public void SetPPK_PRACODAWCA_PODSTNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_PODSTColumn] = System.Convert.DBNull; }

            public bool IsPPK_PRACODAWCA_DODATNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_DODATColumn); }

            public void SetPPK_PRACODAWCA_DODATNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PRACODAWCA_DODATColumn] = System.Convert.DBNull; }

            public bool IsPPK_PODSTAWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PODSTAWAColumn); }

            public void SetPPK_PODSTAWANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PPK_PODSTAWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UCNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UCColumn); }

            public void SetPODSTAWA_UCNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UCColumn] = System.Convert.DBNull; }

            public bool IsRENTOWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RENTOWAColumn); }

            public void SetRENTOWANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.RENTOWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UWColumn); }

            public void SetPODSTAWA_UWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UWColumn] = System.Convert.DBNull; }

            public bool IsWYPADKOWANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYPADKOWAColumn); }

            public void SetWYPADKOWANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYPADKOWAColumn] = System.Convert.DBNull; }

            public bool IsPODSTAWA_UZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UZColumn); }

            public void SetPODSTAWA_UZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODSTAWA_UZColumn] = System.Convert.DBNull; }

            public bool IsFPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FPColumn); }

            public void SetFPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FPColumn] = System.Convert.DBNull; }

            public bool IsFGSPNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FGSPColumn); }

            public void SetFGSPNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.FGSPColumn] = System.Convert.DBNull; }

            public bool IsZDROWOTNANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNAColumn); }

            public void SetZDROWOTNANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNAColumn] = System.Convert.DBNull; }

            public bool IsULGA_W_PODATKUNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_W_PODATKUColumn); }

            public void SetULGA_W_PODATKUNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_W_PODATKUColumn] = System.Convert.DBNull; }

            public bool IsULGA_KLASY_SREDNIEJNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_KLASY_SREDNIEJColumn); }

            public void SetULGA_KLASY_SREDNIEJNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ULGA_KLASY_SREDNIEJColumn] = System.Convert.DBNull; }

            public bool IsZDROWOTNA_NALICZONANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNA_NALICZONAColumn); }

            public void SetZDROWOTNA_NALICZONANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.ZDROWOTNA_NALICZONAColumn] = System.Convert.DBNull; }

            public bool IsTEORETYCZNA_PODSTAWA_ZDROWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.TEORETYCZNA_PODSTAWA_ZDROWColumn); }

            public void SetTEORETYCZNA_PODSTAWA_ZDROWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.TEORETYCZNA_PODSTAWA_ZDROWColumn] = System.Convert.DBNull; }

            public bool IsNIENALICZONA_PODSTAWA_ZDROWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NIENALICZONA_PODSTAWA_ZDROWColumn); }

            public void SetNIENALICZONA_PODSTAWA_ZDROWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.NIENALICZONA_PODSTAWA_ZDROWColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Use with IsPRZELEWNull before adding the two amounts of a row.
            /// </summary>
            public bool IsGOTOWKANull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GOTOWKAColumn); }

            public void SetGOTOWKANull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.GOTOWKAColumn] = System.Convert.DBNull; }

            public bool IsPRZELEWNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PRZELEWColumn); }

            public void SetPRZELEWNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PRZELEWColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_ENull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_EColumn); }

            public void SetBUDZET_ENull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_EColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_RNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_RColumn); }

            public void SetBUDZET_RNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_RColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SERNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SERColumn); }

            public void SetBUDZET_SERNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SERColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_SZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SZColumn); }

            public void SetBUDZET_SZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_SZColumn] = System.Convert.DBNull; }

            public bool IsBUDZET_ZNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_ZColumn); }

            public void SetBUDZET_ZNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.BUDZET_ZColumn] = System.Convert.DBNull; }

            public bool IsWYSYLAJACYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYSYLAJACYColumn); }

            public void SetWYSYLAJACYNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.WYSYLAJACYColumn] = System.Convert.DBNull; }

            public bool IsPODPISUJACYNull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODPISUJACYColumn); }

            public void SetPODPISUJACYNull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.PODPISUJACYColumn] = System.Convert.DBNull; }

            /// <summary>
            /// True when SPRAWDZIL_FORMALNIE is DBNull, as in every freshly created row.
            /// </summary>
            public bool IsSPRAWDZIL_FORMALNIENull() { return IsNull(tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.SPRAWDZIL_FORMALNIEColumn); }

            /// <summary>
            /// Returns SPRAWDZIL_FORMALNIE to DBNull, the starting state of
            /// NewRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEWRow.
            /// </summary>
            public void SetSPRAWDZIL_FORMALNIENull() { this[tableRAP_LISTY_PLAC_PASKI_ZESTAWIENIE_JEDNOSTKI_NEW.SPRAWDZIL_FORMALNIEColumn] = System.Convert.DBNull; }
        }
    }
}
