namespace GardaRia.DataMod
{
    /// <summary>
    /// Harmonogramy i karty ewidencji obecności (KARTY_EWIDENCJI_OBECNOSCI_LIST).
    /// </summary>
    public partial class DsHarmonogram : System.Data.DataSet
    {
        public DsHarmonogram()
        {
            DataSetName = "DsHarmonogram";
            Tables.Add(new KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable());
        }

        public KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable KARTY_EWIDENCJI_OBECNOSCI_LIST { get { return (KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable)Tables["KARTY_EWIDENCJI_OBECNOSCI_LIST"]; } }

        public partial class KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable : System.Data.TypedTableBase<KARTY_EWIDENCJI_OBECNOSCI_LISTRow>
        {
            public KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable()
            {
                TableName = "KARTY_EWIDENCJI_OBECNOSCI_LIST";
                Columns.Add("STATUS", typeof(string));
                Columns.Add("PRAWO_ZAMKNIECIA", typeof(string));
                Columns.Add("PRAWO_AKCEPTACJI", typeof(string));
            }

            public KARTY_EWIDENCJI_OBECNOSCI_LISTRow this[int index] { get { return (KARTY_EWIDENCJI_OBECNOSCI_LISTRow)Rows[index]; } }

            public KARTY_EWIDENCJI_OBECNOSCI_LISTRow NewKARTY_EWIDENCJI_OBECNOSCI_LISTRow() { return (KARTY_EWIDENCJI_OBECNOSCI_LISTRow)NewRow(); }

            public void AddKARTY_EWIDENCJI_OBECNOSCI_LISTRow(KARTY_EWIDENCJI_OBECNOSCI_LISTRow row) { Rows.Add(row); }

            protected override System.Data.DataTable CreateInstance() { return new KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new KARTY_EWIDENCJI_OBECNOSCI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(KARTY_EWIDENCJI_OBECNOSCI_LISTRow); }
        }

        public partial class KARTY_EWIDENCJI_OBECNOSCI_LISTRow : System.Data.DataRow
        {
            internal KARTY_EWIDENCJI_OBECNOSCI_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            public string STATUS { get { return (string)this["STATUS"]; } set { this["STATUS"] = value; } }
            public string PRAWO_ZAMKNIECIA { get { return (string)this["PRAWO_ZAMKNIECIA"]; } set { this["PRAWO_ZAMKNIECIA"] = value; } }
            public string PRAWO_AKCEPTACJI { get { return (string)this["PRAWO_AKCEPTACJI"]; } set { this["PRAWO_AKCEPTACJI"] = value; } }
        }
    }
}
