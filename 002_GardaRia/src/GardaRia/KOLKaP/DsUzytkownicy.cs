/*
 * A typed data set with one table of configuration entries, each holding a name, a text value and
 * a numeric value. The table creates its three columns. Through NewRowFromBuilder and GetRowType,
 * every row it makes is a KONFIGURACJA_PERSONEL_LISTRow, and that is what lets the indexer and
 * NewKONFIGURACJA_PERSONEL_LISTRow cast to it.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Konfiguracja systemu (KONFIGURACJA_PERSONEL_LIST): nazwa parametru i jego wartość tekstowa lub liczbowa.
    /// </summary>
    public partial class DsUzytkownicy : System.Data.DataSet
    {
        public DsUzytkownicy()
        {
            DataSetName = "DsUzytkownicy";
            Tables.Add(new KONFIGURACJA_PERSONEL_LISTDataTable());
        }

        public KONFIGURACJA_PERSONEL_LISTDataTable KONFIGURACJA_PERSONEL_LIST { get { return (KONFIGURACJA_PERSONEL_LISTDataTable)Tables["KONFIGURACJA_PERSONEL_LIST"]; } }

        public partial class KONFIGURACJA_PERSONEL_LISTDataTable : System.Data.TypedTableBase<KONFIGURACJA_PERSONEL_LISTRow>
        {
            public KONFIGURACJA_PERSONEL_LISTDataTable()
            {
                TableName = "KONFIGURACJA_PERSONEL_LIST";
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("WARTOSC_VARCHAR", typeof(string));
                Columns.Add("WARTOSC_NUMERIC", typeof(decimal));
            }

            public KONFIGURACJA_PERSONEL_LISTRow this[int index] { get { return (KONFIGURACJA_PERSONEL_LISTRow)Rows[index]; } }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder, which is why the cast holds. The row stays
            /// detached until AddKONFIGURACJA_PERSONEL_LISTRow puts it into Rows.
            /// </summary>
            public KONFIGURACJA_PERSONEL_LISTRow NewKONFIGURACJA_PERSONEL_LISTRow() { return (KONFIGURACJA_PERSONEL_LISTRow)NewRow(); }

            public void AddKONFIGURACJA_PERSONEL_LISTRow(KONFIGURACJA_PERSONEL_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy of this table typed, so copied rows still cast to
            /// KONFIGURACJA_PERSONEL_LISTRow.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new KONFIGURACJA_PERSONEL_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new KONFIGURACJA_PERSONEL_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(KONFIGURACJA_PERSONEL_LISTRow); }
        }

        public partial class KONFIGURACJA_PERSONEL_LISTRow : System.Data.DataRow
        {
            internal KONFIGURACJA_PERSONEL_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// These getters cast the stored value directly, so a DBNull in a column throws
            /// InvalidCastException. Check IsNull before reading a value that may be empty, for
            /// example WARTOSC_NUMERIC on an entry that only has text.
            /// </summary>
            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }
            public string WARTOSC_VARCHAR { get { return (string)this["WARTOSC_VARCHAR"]; } set { this["WARTOSC_VARCHAR"] = value; } }
            public decimal WARTOSC_NUMERIC { get { return (decimal)this["WARTOSC_NUMERIC"]; } set { this["WARTOSC_NUMERIC"] = value; } }
        }
    }
}
