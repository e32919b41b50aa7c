/*
 * A hand-built typed DataSet with one table of path stages. The DataSet constructor adds the
 * table, the table constructor defines its columns, and the row class gives typed access to them.
 * Overrides on the table make the DataTable machinery create AK_SCIEZKI_ETAPY_LISTRow objects,
 * which is why the casts in the indexer and in NewAK_SCIEZKI_ETAPY_LISTRow hold. Besides the
 * stage's own columns, each row carries sets of columns suffixed KOLEJNEGO, KOLEJNEGO2 and
 * KOLEJNEGO3.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Etapy ścieżek wniosków (AK_SCIEZKI_ETAPY_LIST).
    /// </summary>
    public partial class DsAdministracjaKadrowaSciezki : System.Data.DataSet
    {
        public DsAdministracjaKadrowaSciezki()
        {
            DataSetName = "DsAdministracjaKadrowaSciezki";
            // The table is added under its TableName, and the property below looks it up by that
            // string.
            Tables.Add(new AK_SCIEZKI_ETAPY_LISTDataTable());
        }

        /// <summary>
        /// Lookup is by name, so if the table is renamed or removed, Tables returns null and so
        /// does this property.
        /// </summary>
        public AK_SCIEZKI_ETAPY_LISTDataTable AK_SCIEZKI_ETAPY_LIST { get { return (AK_SCIEZKI_ETAPY_LISTDataTable)Tables["AK_SCIEZKI_ETAPY_LIST"]; } }

        public partial class AK_SCIEZKI_ETAPY_LISTDataTable : System.Data.TypedTableBase<AK_SCIEZKI_ETAPY_LISTRow>
        {
            public AK_SCIEZKI_ETAPY_LISTDataTable()
            {
                TableName = "AK_SCIEZKI_ETAPY_LIST";
                // No column sets AllowDBNull to false, so every column accepts DBNull. The getters
                // below cast directly, which means reading an empty column throws unless it is
                // checked first.
                Columns.Add("ID_ETAPU", typeof(System.Guid));
                Columns.Add("ID_ETAPU_SLOWNIK", typeof(System.Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("SEKWENCJA", typeof(int));
                Columns.Add("AUTO_ZAT_ETAPU_DLA_FUNKCJI", typeof(string));
                Columns.Add("ID_ETAPU_SLOWNIK_KOLEJNEGO", typeof(System.Guid));
                Columns.Add("KOD_KOLEJNEGO", typeof(string));
                Columns.Add("ID_ETAPU_SLOWNIK_KOLEJNEGO2", typeof(System.Guid));
                Columns.Add("KOD_KOLEJNEGO2", typeof(string));
                Columns.Add("KOD_KOLEJNEGO3", typeof(string));
                Columns.Add("MAILE_PZ_WYSWIETL", typeof(string));
                Columns.Add("MAILE_ZA_WYSWIETL", typeof(string));
                Columns.Add("MAILE_HR_WYSWIETL", typeof(string));
                Columns.Add("MAILE_PZ_WYSWIETL_KOLEJNEGO", typeof(string));
                Columns.Add("MAILE_ZA_WYSWIETL_KOLEJNEGO", typeof(string));
                Columns.Add("MAILE_HR_WYSWIETL_KOLEJNEGO", typeof(string));
                Columns.Add("AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO", typeof(string));
                Columns.Add("SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA", typeof(string));
                Columns.Add("DODANIE_PRACOWNIKA", typeof(string));
                Columns.Add("DODANIE_UMOWY", typeof(string));
                Columns.Add("PO_DODANIU_PRACOWNIKA", typeof(string));
                Columns.Add("AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT", typeof(string));
            }

            /// <summary>
            /// Casts Rows[index]. An index outside 0 to Count-1 throws from the row collection.
            /// </summary>
            public AK_SCIEZKI_ETAPY_LISTRow this[int index] { get { return (AK_SCIEZKI_ETAPY_LISTRow)Rows[index]; } }

            /// <summary>
            /// NewRow goes through NewRowFromBuilder below, so this cast succeeds. The new row
            /// stays detached until it is passed to AddAK_SCIEZKI_ETAPY_LISTRow.
            /// </summary>
            public AK_SCIEZKI_ETAPY_LISTRow NewAK_SCIEZKI_ETAPY_LISTRow() { return (AK_SCIEZKI_ETAPY_LISTRow)NewRow(); }

            public void AddAK_SCIEZKI_ETAPY_LISTRow(AK_SCIEZKI_ETAPY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Lets Clone and Copy produce this typed table rather than a plain DataTable.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new AK_SCIEZKI_ETAPY_LISTDataTable(); }

            /// <summary>
            /// Together with GetRowType, this makes the table create each of its rows, including
            /// rows loaded into it, as an AK_SCIEZKI_ETAPY_LISTRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_SCIEZKI_ETAPY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_SCIEZKI_ETAPY_LISTRow); }
        }

        public partial class AK_SCIEZKI_ETAPY_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// The constructor is internal, so code outside the assembly gets rows only through the
            /// table.
            /// </summary>
            internal AK_SCIEZKI_ETAPY_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each getter casts the stored object straight to the property type, so a DBNull value
            /// throws InvalidCastException. Each setter writes straight into the column.
            /// </summary>
            public System.Guid ID_ETAPU { get { return (System.Guid)this["ID_ETAPU"]; } set { this["ID_ETAPU"] = value; } }
            public System.Guid ID_ETAPU_SLOWNIK { get { return (System.Guid)this["ID_ETAPU_SLOWNIK"]; } set { this["ID_ETAPU_SLOWNIK"] = value; } }
            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }
            public int SEKWENCJA { get { return (int)this["SEKWENCJA"]; } set { this["SEKWENCJA"] = value; } }
            public string AUTO_ZAT_ETAPU_DLA_FUNKCJI { get { return (string)this["AUTO_ZAT_ETAPU_DLA_FUNKCJI"]; } set { this["AUTO_ZAT_ETAPU_DLA_FUNKCJI"] = value; } }
            public System.Guid ID_ETAPU_SLOWNIK_KOLEJNEGO { get { return (System.Guid)this["ID_ETAPU_SLOWNIK_KOLEJNEGO"]; } set { this["ID_ETAPU_SLOWNIK_KOLEJNEGO"] = value; } }
            public string KOD_KOLEJNEGO { get { return (string)this["KOD_KOLEJNEGO"]; } set { this["KOD_KOLEJNEGO"] = value; } }
            public System.Guid ID_ETAPU_SLOWNIK_KOLEJNEGO2 { get { return (System.Guid)this["ID_ETAPU_SLOWNIK_KOLEJNEGO2"]; } set { this["ID_ETAPU_SLOWNIK_KOLEJNEGO2"] = value; } }
            public string KOD_KOLEJNEGO2 { get { return (string)this["KOD_KOLEJNEGO2"]; } set { this["KOD_KOLEJNEGO2"] = value; } }
            public string KOD_KOLEJNEGO3 { get { return (string)this["KOD_KOLEJNEGO3"]; } set { this["KOD_KOLEJNEGO3"] = value; } }
            public string MAILE_PZ_WYSWIETL { get { return (string)this["MAILE_PZ_WYSWIETL"]; } set { this["MAILE_PZ_WYSWIETL"] = value; } }
            public string MAILE_ZA_WYSWIETL { get { return (string)this["MAILE_ZA_WYSWIETL"]; } set { this["MAILE_ZA_WYSWIETL"] = value; } }
            public string MAILE_HR_WYSWIETL { get { return (string)this["MAILE_HR_WYSWIETL"]; } set { this["MAILE_HR_WYSWIETL"] = value; } }
            public string MAILE_PZ_WYSWIETL_KOLEJNEGO { get { return (string)this["MAILE_PZ_WYSWIETL_KOLEJNEGO"]; } set { this["MAILE_PZ_WYSWIETL_KOLEJNEGO"] = value; } }
            public string MAILE_ZA_WYSWIETL_KOLEJNEGO { get { return (string)this["MAILE_ZA_WYSWIETL_KOLEJNEGO"]; } set { this["MAILE_ZA_WYSWIETL_KOLEJNEGO"] = value; } }
            public string MAILE_HR_WYSWIETL_KOLEJNEGO { get { return (string)this["MAILE_HR_WYSWIETL_KOLEJNEGO"]; } set { this["MAILE_HR_WYSWIETL_KOLEJNEGO"] = value; } }
            public string AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO { get { return (string)this["AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO"]; } set { this["AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO"] = value; } }
            public string SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA { get { return (string)this["SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA"]; } set { this["SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA"] = value; } }
            public string DODANIE_PRACOWNIKA { get { return (string)this["DODANIE_PRACOWNIKA"]; } set { this["DODANIE_PRACOWNIKA"] = value; } }
            public string DODANIE_UMOWY { get { return (string)this["DODANIE_UMOWY"]; } set { this["DODANIE_UMOWY"] = value; } }
            public string PO_DODANIU_PRACOWNIKA { get { return (string)this["PO_DODANIU_PRACOWNIKA"]; } set { this["PO_DODANIU_PRACOWNIKA"] = value; } }
            public string AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT { get { return (string)this["AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT"]; } set { this["AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT"] = value; } }
            /// <summary>
            /// Null checks and null setters exist only for the five column pairs below. For any
            /// other column, call IsNull with the column name before reading a property that may be
            /// empty.
            /// </summary>
            public bool IsID_ETAPU_SLOWNIK_KOLEJNEGONull() { return IsNull("ID_ETAPU_SLOWNIK_KOLEJNEGO"); }
            /// <summary>
            /// Stores DBNull, after which the matching getter throws until a value is set again.
            /// </summary>
            public void SetID_ETAPU_SLOWNIK_KOLEJNEGONull() { this["ID_ETAPU_SLOWNIK_KOLEJNEGO"] = System.Convert.DBNull; }
            public bool IsKOD_KOLEJNEGONull() { return IsNull("KOD_KOLEJNEGO"); }
            public void SetKOD_KOLEJNEGONull() { this["KOD_KOLEJNEGO"] = System.Convert.DBNull; }
            public bool IsID_ETAPU_SLOWNIK_KOLEJNEGO2Null() { return IsNull("ID_ETAPU_SLOWNIK_KOLEJNEGO2"); }
            public void SetID_ETAPU_SLOWNIK_KOLEJNEGO2Null() { this["ID_ETAPU_SLOWNIK_KOLEJNEGO2"] = System.Convert.DBNull; }
            public bool IsKOD_KOLEJNEGO2Null() { return IsNull("KOD_KOLEJNEGO2"); }
            public void SetKOD_KOLEJNEGO2Null() { this["KOD_KOLEJNEGO2"] = System.Convert.DBNull; }
            public bool IsKOD_KOLEJNEGO3Null() { return IsNull("KOD_KOLEJNEGO3"); }
            public void SetKOD_KOLEJNEGO3Null() { this["KOD_KOLEJNEGO3"] = System.Convert.DBNull; }
        }
    }
}
