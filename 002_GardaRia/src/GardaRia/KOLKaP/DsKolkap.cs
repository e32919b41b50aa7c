/*
 * Describes the companies a user can log into as one typed table whose row class exposes each of
 * the eight columns as a typed property. Rows are created through NewRowFromBuilder, so each row
 * in the table is a FIRMY_LIST_LOGOWANIERow, whether it came from NewFIRMY_LIST_LOGOWANIERow or
 * from a fill.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Firmy, do których loguje się użytkownik (FIRMY_LIST_LOGOWANIE); CONNECTION wypełnia aplikacja.
    /// </summary>
    public partial class DsKolkap : System.Data.DataSet
    {
        public DsKolkap()
        {
            DataSetName = "DsKolkap";
            Tables.Add(new FIRMY_LIST_LOGOWANIEDataTable());
        }

        public FIRMY_LIST_LOGOWANIEDataTable FIRMY_LIST_LOGOWANIE { get { return (FIRMY_LIST_LOGOWANIEDataTable)Tables["FIRMY_LIST_LOGOWANIE"]; } }

        public partial class FIRMY_LIST_LOGOWANIEDataTable : System.Data.TypedTableBase<FIRMY_LIST_LOGOWANIERow>
        {
            public FIRMY_LIST_LOGOWANIEDataTable()
            {
                TableName = "FIRMY_LIST_LOGOWANIE";
                Columns.Add("ID_FIRMY", typeof(System.Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("ID_KONTRAHENTA", typeof(System.Guid));
                Columns.Add("ID_KTH_ALT", typeof(System.Guid));
                Columns.Add("LOGOWANIE_W_ZASTEPSTWIE", typeof(string));
                Columns.Add("DOMENA", typeof(string));
                Columns.Add("DATA_LOGOWANIA", typeof(System.DateTime));
                Columns.Add("CONNECTION", typeof(string));
            }

            /// <summary>
            /// Casts the row at index to the typed row; an index past the end throws
            /// IndexOutOfRangeException.
            /// </summary>
            public FIRMY_LIST_LOGOWANIERow this[int index] { get { return (FIRMY_LIST_LOGOWANIERow)Rows[index]; } }

            /// <summary>
            /// The new row stays detached until it is passed to AddFIRMY_LIST_LOGOWANIERow, and its
            /// columns start as DBNull.
            /// </summary>
            public FIRMY_LIST_LOGOWANIERow NewFIRMY_LIST_LOGOWANIERow() { return (FIRMY_LIST_LOGOWANIERow)NewRow(); }

            public void AddFIRMY_LIST_LOGOWANIERow(FIRMY_LIST_LOGOWANIERow row) { Rows.Add(row); }

            /// <summary>
            /// Lets Clone and Copy produce this typed table, with its columns, instead of a plain
            /// DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new FIRMY_LIST_LOGOWANIEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new FIRMY_LIST_LOGOWANIERow(builder); }

            /// <summary>
            /// Tells the base table which row class to use when it creates row arrays.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(FIRMY_LIST_LOGOWANIERow); }
        }

        public partial class FIRMY_LIST_LOGOWANIERow : System.Data.DataRow
        {
            /// <summary>
            /// Internal, so code outside this assembly obtains rows only from the table.
            /// </summary>
            internal FIRMY_LIST_LOGOWANIERow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each getter casts the stored value, so reading a column that holds DBNull throws
            /// InvalidCastException; test it with IsNull first.
            /// </summary>
            public System.Guid ID_FIRMY { get { return (System.Guid)this["ID_FIRMY"]; } set { this["ID_FIRMY"] = value; } }
            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }
            public System.Guid ID_KONTRAHENTA { get { return (System.Guid)this["ID_KONTRAHENTA"]; } set { this["ID_KONTRAHENTA"] = value; } }
            public System.Guid ID_KTH_ALT { get { return (System.Guid)this["ID_KTH_ALT"]; } set { this["ID_KTH_ALT"] = value; } }
            public string LOGOWANIE_W_ZASTEPSTWIE { get { return (string)this["LOGOWANIE_W_ZASTEPSTWIE"]; } set { this["LOGOWANIE_W_ZASTEPSTWIE"] = value; } }
            public string DOMENA { get { return (string)this["DOMENA"]; } set { this["DOMENA"] = value; } }
            public System.DateTime DATA_LOGOWANIA { get { return (System.DateTime)this["DATA_LOGOWANIA"]; } set { this["DATA_LOGOWANIA"] = value; } }
            public string CONNECTION { get { return (string)this["CONNECTION"]; } set { this["CONNECTION"] = value; } }
            /// <summary>
            /// Null helpers exist only for ID_FIRMY, ID_KONTRAHENTA and DATA_LOGOWANIA; for the
            /// other columns, call IsNull with the column name.
            /// </summary>
            public bool IsID_FIRMYNull() { return IsNull("ID_FIRMY"); }
            public void SetID_FIRMYNull() { this["ID_FIRMY"] = System.Convert.DBNull; }
            public bool IsID_KONTRAHENTANull() { return IsNull("ID_KONTRAHENTA"); }
            public void SetID_KONTRAHENTANull() { this["ID_KONTRAHENTA"] = System.Convert.DBNull; }
            public bool IsDATA_LOGOWANIANull() { return IsNull("DATA_LOGOWANIA"); }
            public void SetDATA_LOGOWANIANull() { this["DATA_LOGOWANIA"] = System.Convert.DBNull; }
        }
    }
}
