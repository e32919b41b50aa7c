/*
 * Defines a typed DataSet with one table, SZKOLENIA_PRACOWNICY_LIST, whose columns are not
 * declared here and so come from whatever fills it. The table's overrides make DataTable build
 * rows of the nested row class, which keeps the casts in the indexer and in
 * NewSZKOLENIA_PRACOWNICY_LISTRow valid.
 */
namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Szkolenia pracowników (SZKOLENIA_PRACOWNICY_LIST).
    /// </summary>
    public partial class DsSzkolenia : System.Data.DataSet
    {
        public DsSzkolenia()
        {
            DataSetName = "DsSzkolenia";
            // The table must be added here, under the name the property below looks up, or that
            // property returns null.
            Tables.Add(new SZKOLENIA_PRACOWNICY_LISTDataTable());
        }

        /// <summary>
        /// Looks the table up by name on each call; a different table type registered under this
        /// name would make the cast throw.
        /// </summary>
        public SZKOLENIA_PRACOWNICY_LISTDataTable SZKOLENIA_PRACOWNICY_LIST { get { return (SZKOLENIA_PRACOWNICY_LISTDataTable)Tables["SZKOLENIA_PRACOWNICY_LIST"]; } }

        public partial class SZKOLENIA_PRACOWNICY_LISTDataTable : System.Data.TypedTableBase<SZKOLENIA_PRACOWNICY_LISTRow>
        {
            public SZKOLENIA_PRACOWNICY_LISTDataTable()
            {
                TableName = "SZKOLENIA_PRACOWNICY_LIST";
            }

            public SZKOLENIA_PRACOWNICY_LISTRow this[int index] { get { return (SZKOLENIA_PRACOWNICY_LISTRow)Rows[index]; } }

            public SZKOLENIA_PRACOWNICY_LISTRow NewSZKOLENIA_PRACOWNICY_LISTRow() { return (SZKOLENIA_PRACOWNICY_LISTRow)NewRow(); }

            public void AddSZKOLENIA_PRACOWNICY_LISTRow(SZKOLENIA_PRACOWNICY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Clone and Copy go through CreateInstance, so copies of this table stay typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new SZKOLENIA_PRACOWNICY_LISTDataTable(); }

            /// <summary>
            /// Every row the table creates is a SZKOLENIA_PRACOWNICY_LISTRow, which is why the
            /// indexer's cast cannot fail.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new SZKOLENIA_PRACOWNICY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(SZKOLENIA_PRACOWNICY_LISTRow); }
        }

        public partial class SZKOLENIA_PRACOWNICY_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// The constructor is internal, so callers get rows only through NewRow or
            /// NewSZKOLENIA_PRACOWNICY_LISTRow.
            /// </summary>
            internal SZKOLENIA_PRACOWNICY_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

        }
    }
}
