/*
 * Root part of the DsWspolpraca data set. Its constructor names the set, adds the one table every
 * instance has from the start, and then calls a partial hook where other parts can add more
 * tables. The user-functions table holds only KOD strings and has a typed indexer and row.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Funkcje użytkownika w ścieżkach wniosków (AK_FUNKCJE_UZYTKOWNIK_LIST).
    /// </summary>
    public partial class DsWspolpraca : System.Data.DataSet
    {
        public DsWspolpraca()
        {
            DataSetName = "DsWspolpraca";
            Tables.Add(new AK_FUNKCJE_UZYTKOWNIK_LISTDataTable());
            // A partial method with no body is removed together with its calls. The tables in the
            // other parts then appear only when their lazy getters are read.
            DodajTabeleWspolpracy();
        }

        partial void DodajTabeleWspolpracy();

        /// <summary>
        /// Not lazy: it relies on the constructor having added the table, so for a set built here
        /// it never returns null.
        /// </summary>
        public AK_FUNKCJE_UZYTKOWNIK_LISTDataTable AK_FUNKCJE_UZYTKOWNIK_LIST { get { return (AK_FUNKCJE_UZYTKOWNIK_LISTDataTable)Tables["AK_FUNKCJE_UZYTKOWNIK_LIST"]; } }

        public partial class AK_FUNKCJE_UZYTKOWNIK_LISTDataTable : System.Data.TypedTableBase<AK_FUNKCJE_UZYTKOWNIK_LISTRow>
        {
            public AK_FUNKCJE_UZYTKOWNIK_LISTDataTable()
            {
                TableName = "AK_FUNKCJE_UZYTKOWNIK_LIST";
                Columns.Add("KOD", typeof(string));
            }

            /// <summary>
            /// Typed indexer; an index outside Rows throws IndexOutOfRangeException.
            /// </summary>
            public AK_FUNKCJE_UZYTKOWNIK_LISTRow this[int index] { get { return (AK_FUNKCJE_UZYTKOWNIK_LISTRow)Rows[index]; } }

            public AK_FUNKCJE_UZYTKOWNIK_LISTRow NewAK_FUNKCJE_UZYTKOWNIK_LISTRow() { return (AK_FUNKCJE_UZYTKOWNIK_LISTRow)NewRow(); }

            public void AddAK_FUNKCJE_UZYTKOWNIK_LISTRow(AK_FUNKCJE_UZYTKOWNIK_LISTRow row) { Rows.Add(row); }

            protected override System.Data.DataTable CreateInstance() { return new AK_FUNKCJE_UZYTKOWNIK_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_FUNKCJE_UZYTKOWNIK_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_FUNKCJE_UZYTKOWNIK_LISTRow); }
        }

        public partial class AK_FUNKCJE_UZYTKOWNIK_LISTRow : System.Data.DataRow
        {
            internal AK_FUNKCJE_UZYTKOWNIK_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }
        }
    }
}
