/*
 * Provides a typed DataSet holding one table, FAKTURA_WYDRUK. The table's constructor defines no
 * columns, so whatever loads rows into it supplies the schema. The set constructor adds the table
 * and InitVars caches a reference to it, and both Clone overrides rebind that reference on the
 * copy.
 */
namespace GalleLio.KOLKaP.Place.Forms
{
    /// <summary>
    /// Faktura / rachunek do wydruku (FAKTURA_WYDRUK); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsFakturaWydruk : System.Data.DataSet
    {
        private FAKTURA_WYDRUKDataTable tableFAKTURA_WYDRUK;

        public DsFakturaWydruk()
        {
            DataSetName = "DsFakturaWydruk";
            Tables.Add(new FAKTURA_WYDRUKDataTable());
            // Binds the cached field to the table just added; without this call the FAKTURA_WYDRUK
            // property would return null.
            InitVars(true);
        }

        public FAKTURA_WYDRUKDataTable FAKTURA_WYDRUK { get { return tableFAKTURA_WYDRUK; } }

        public override System.Data.DataSet Clone()
        {
            DsFakturaWydruk cln = (DsFakturaWydruk)base.Clone();
            // The clone holds its own table objects, so the cached field is re-read from the
            // clone's Tables collection.
            cln.InitVars(true);
            return cln;
        }

        internal void InitVars(bool initTable)
        {
            // Tables returns null for a name it does not hold, which leaves the property null and
            // skips the table's InitVars.
            tableFAKTURA_WYDRUK = (FAKTURA_WYDRUKDataTable)Tables["FAKTURA_WYDRUK"];
            if (initTable && tableFAKTURA_WYDRUK != null) tableFAKTURA_WYDRUK.InitVars();
        }

        public partial class FAKTURA_WYDRUKDataTable : System.Data.TypedTableBase<FAKTURA_WYDRUKRow>
        {

            public FAKTURA_WYDRUKDataTable()
            {
                TableName = "FAKTURA_WYDRUK";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public FAKTURA_WYDRUKRow this[int index] { get { return (FAKTURA_WYDRUKRow)Rows[index]; } }

            public FAKTURA_WYDRUKRow NewFAKTURA_WYDRUKRow() { return (FAKTURA_WYDRUKRow)NewRow(); }

            public void AddFAKTURA_WYDRUKRow(FAKTURA_WYDRUKRow row) { Rows.Add(row); }

            public void RemoveFAKTURA_WYDRUKRow(FAKTURA_WYDRUKRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                FAKTURA_WYDRUKDataTable cln = (FAKTURA_WYDRUKDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable.Clone and Copy create their result through this method, so the copy is of
            /// this subclass and the cast in Clone above succeeds.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new FAKTURA_WYDRUKDataTable(); }

            /// <summary>
            /// NewRow goes through here, which is why the casts to FAKTURA_WYDRUKRow in the indexer
            /// and in NewFAKTURA_WYDRUKRow succeed.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new FAKTURA_WYDRUKRow(builder); }

            protected override System.Type GetRowType() { return typeof(FAKTURA_WYDRUKRow); }
        }

        public partial class FAKTURA_WYDRUKRow : System.Data.DataRow
        {
            private FAKTURA_WYDRUKDataTable tableFAKTURA_WYDRUK;

            internal FAKTURA_WYDRUKRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableFAKTURA_WYDRUK = (FAKTURA_WYDRUKDataTable)Table;
            }
        }
    }
}
