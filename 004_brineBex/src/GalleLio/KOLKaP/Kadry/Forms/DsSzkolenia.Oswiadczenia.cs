/*
 * Adds to the DsSzkolenia set a print table, RAP_SZKOLENIE_OSWIADCZENIE, that declares no columns,
 * together with its typed table and row classes. Unlike other typed tables it has no Clone
 * override or Count. The set reaches it only through the property below.
 */
namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Oświadczenie o odbyciu szkolenia (RAP_SZKOLENIE_OSWIADCZENIE); kolumny przychodzą z procedury.
    /// </summary>
    public partial class DsSzkolenia
    {
        /// <summary>
        /// Tabela oświadczeń; zestaw dostaje ją przy pierwszym użyciu (konstruktor pierwszej części zestawu
        /// dodaje tylko SZKOLENIA_PRACOWNICY_LIST).
        /// </summary>
        public RAP_SZKOLENIE_OSWIADCZENIEDataTable RAP_SZKOLENIE_OSWIADCZENIE
        {
            get
            {
                // Reading the property changes the set: the first read adds the table, so
                // Tables.Count grows by one, and later reads return that same instance. A copy
                // made by Clone before the first read lacks this table.
                if (!Tables.Contains("RAP_SZKOLENIE_OSWIADCZENIE"))
                {
                    Tables.Add(new RAP_SZKOLENIE_OSWIADCZENIEDataTable());
                }
                // If a table of this name was put in the set some other way as a plain DataTable,
                // this cast throws InvalidCastException.
                return (RAP_SZKOLENIE_OSWIADCZENIEDataTable)Tables["RAP_SZKOLENIE_OSWIADCZENIE"];
            }
        }

        public partial class RAP_SZKOLENIE_OSWIADCZENIEDataTable : System.Data.TypedTableBase<RAP_SZKOLENIE_OSWIADCZENIERow>
        {
            public RAP_SZKOLENIE_OSWIADCZENIEDataTable()
            {
                TableName = "RAP_SZKOLENIE_OSWIADCZENIE";
            }

            public RAP_SZKOLENIE_OSWIADCZENIERow this[int index] { get { return (RAP_SZKOLENIE_OSWIADCZENIERow)Rows[index]; } }

            public RAP_SZKOLENIE_OSWIADCZENIERow NewRAP_SZKOLENIE_OSWIADCZENIERow() { return (RAP_SZKOLENIE_OSWIADCZENIERow)NewRow(); }

            public void AddRAP_SZKOLENIE_OSWIADCZENIERow(RAP_SZKOLENIE_OSWIADCZENIERow row) { Rows.Add(row); }

            protected override System.Data.DataTable CreateInstance() { return new RAP_SZKOLENIE_OSWIADCZENIEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_SZKOLENIE_OSWIADCZENIERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_SZKOLENIE_OSWIADCZENIERow); }
        }

        public partial class RAP_SZKOLENIE_OSWIADCZENIERow : System.Data.DataRow
        {
            internal RAP_SZKOLENIE_OSWIADCZENIERow(System.Data.DataRowBuilder builder) : base(builder) { }
        }
    }
}
