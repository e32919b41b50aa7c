/*
 * A typed data set listing the logins and names of users another user may act for. The table
 * subclass declares three string columns. It overrides NewRowFromBuilder and GetRowType so that
 * every row is the typed row class, which the indexer and the New row method rely on when they
 * cast. Rows are built in two steps: the New method creates a detached row whose properties can be
 * set, and the Add method then inserts it. The data set constructor registers the table under the
 * same name the property later looks up.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Podwładni i zastępowani użytkownika, w których imieniu może pracować (PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST).
    /// </summary>
    public partial class DsUzytkownicyZastepowani : System.Data.DataSet
    {
        public DsUzytkownicyZastepowani()
        {
            DataSetName = "DsUzytkownicyZastepowani";
            Tables.Add(new PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable());
        }

        public PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST { get { return (PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable)Tables["PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST"]; } }

        public partial class PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable : System.Data.TypedTableBase<PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow>
        {
            /// <summary>
            /// The column names must match the result columns of whatever fills the table by name.
            /// Otherwise the fill adds separate columns and these stay empty.
            /// </summary>
            public PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable()
            {
                TableName = "PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST";
                Columns.Add("WWW_LOGIN", typeof(string));
                Columns.Add("IMIE", typeof(string));
                Columns.Add("NAZWISKO", typeof(string));
            }

            /// <summary>
            /// An index outside 0 to Count minus 1 throws IndexOutOfRangeException from Rows.
            /// </summary>
            public PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow this[int index] { get { return (PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow)Rows[index]; } }

            /// <summary>
            /// The row is detached and counts for nothing in Rows until it is passed to
            /// AddPODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow.
            /// </summary>
            public PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow NewPODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow() { return (PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow)NewRow(); }

            /// <summary>
            /// Rows.Add throws if the row belongs to another table or is already added.
            /// </summary>
            public void AddPODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow(PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow row) { Rows.Add(row); }

            protected override System.Data.DataTable CreateInstance() { return new PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow); }
        }

        public partial class PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow : System.Data.DataRow
        {
            internal PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The getters cast without a null check, so a missing login or name throws
            /// InvalidCastException on read.
            /// </summary>
            public string WWW_LOGIN { get { return (string)this["WWW_LOGIN"]; } set { this["WWW_LOGIN"] = value; } }
            public string IMIE { get { return (string)this["IMIE"]; } set { this["IMIE"] = value; } }
            public string NAZWISKO { get { return (string)this["NAZWISKO"]; } set { this["NAZWISKO"] = value; } }
        }
    }
}
