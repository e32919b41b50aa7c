/*
 * Typed DataSet with a single table, RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI, that declares no
 * columns. Rows therefore carry only what the filling result brings and are read by column name.
 * The set's constructor adds the table and binds the field; Clone does the same for the copy. The
 * table class adds counting, indexing, row creation, adding and removing, and the row class keeps
 * a typed reference to its table.
 */
namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Umowa o podnoszeniu kwalifikacji zawodowych (RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsRapUmowaOPrace : System.Data.DataSet
    {
        private RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI;

        public DsRapUmowaOPrace()
        {
            DataSetName = "DsRapUmowaOPrace";
            Tables.Add(new RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable());
            // Runs after the table is added, because InitVars looks the table up in Tables by
            // name.
            InitVars(true);
        }

        public RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI { get { return tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI; } }

        public override System.Data.DataSet Clone()
        {
            DsRapUmowaOPrace cln = (DsRapUmowaOPrace)base.Clone();
            // The copy comes from the parameterless constructor, after which DataSet.Clone
            // replaces its schema, so the field must be read again from the copy's Tables.
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            // A missing table gives null and skips the inner InitVars. A same-named table of
            // another type would throw on the cast.
            tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI = (RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable)Tables["RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI"];
            if (initTable && tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI != null) tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI.InitVars();
        }

        public partial class RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable : System.Data.TypedTableBase<RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow>
        {

            public RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable()
            {
                // The string is the key under which the set and any fill find this table, and
                // InitVars(bool) depends on it.
                TableName = "RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow this[int index] { get { return (RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow)Rows[index]; } }

            public RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow NewRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow() { return (RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow)NewRow(); }

            public void AddRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow(RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove discards the row rather than marking it Deleted, so a later look at
            /// changes does not see it.
            /// </summary>
            public void RemoveRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow(RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable cln = (RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow); }
        }

        public partial class RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow : System.Data.DataRow
        {
            private RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI;

            internal RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJI = (RAP_UMOWA_O_PODNOSZENIU_KWALIFIKACJIDataTable)Table;
            }
        }
    }
}
