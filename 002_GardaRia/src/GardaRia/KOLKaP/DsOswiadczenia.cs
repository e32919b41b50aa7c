/*
 * Defines the social-benefit request tables: the company's request types an employee may add, the
 * IDs returned when requests are generated for employees, and the employee requests with their
 * status and permission flags. Each table is a typed table with an int indexer and a row class
 * whose properties read and write by column name. The constructor adds all three, and the
 * properties fetch them by name, so each class's TableName must match its property's key.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Wnioski o świadczenia socjalne (oświadczenia pracowników): OSWIADCZENIA_LIST, OSWIADCZENIA_PRACOWNICY_GENERUJ, OSWIADCZENIA_PRACOWNICY_LIST.
    /// </summary>
    public partial class DsOswiadczenia : System.Data.DataSet
    {
        public DsOswiadczenia()
        {
            DataSetName = "DsOswiadczenia";
            // Each table name can be added only once; a second Add with the same name throws
            // DuplicateNameException.
            Tables.Add(new OSWIADCZENIA_LISTDataTable());
            Tables.Add(new OSWIADCZENIA_PRACOWNICY_GENERUJDataTable());
            Tables.Add(new OSWIADCZENIA_PRACOWNICY_LISTDataTable());
        }

        /// <summary>
        /// Lookup is by name, so changing TableName in the table class without changing the key
        /// here makes this return null.
        /// </summary>
        public OSWIADCZENIA_LISTDataTable OSWIADCZENIA_LIST { get { return (OSWIADCZENIA_LISTDataTable)Tables["OSWIADCZENIA_LIST"]; } }

        public OSWIADCZENIA_PRACOWNICY_GENERUJDataTable OSWIADCZENIA_PRACOWNICY_GENERUJ { get { return (OSWIADCZENIA_PRACOWNICY_GENERUJDataTable)Tables["OSWIADCZENIA_PRACOWNICY_GENERUJ"]; } }

        public OSWIADCZENIA_PRACOWNICY_LISTDataTable OSWIADCZENIA_PRACOWNICY_LIST { get { return (OSWIADCZENIA_PRACOWNICY_LISTDataTable)Tables["OSWIADCZENIA_PRACOWNICY_LIST"]; } }

        /// <summary>
        /// Wnioski (oświadczenia) firmy, które może dodać pracownik.
        /// </summary>
        public partial class OSWIADCZENIA_LISTDataTable : System.Data.TypedTableBase<OSWIADCZENIA_LISTRow>
        {
            public OSWIADCZENIA_LISTDataTable()
            {
                TableName = "OSWIADCZENIA_LIST";
                // ID_OSWIADCZENIA also appears in OSWIADCZENIA_PRACOWNICY_LIST with the same Guid
                // type, so rows of the two tables can be matched on it.
                Columns.Add("ID_OSWIADCZENIA", typeof(System.Guid));
                Columns.Add("NAZWA", typeof(string));
            }

            /// <summary>
            /// Casts the row at index to OSWIADCZENIA_LISTRow; an out-of-range index throws
            /// IndexOutOfRangeException.
            /// </summary>
            public OSWIADCZENIA_LISTRow this[int index] { get { return (OSWIADCZENIA_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new OSWIADCZENIA_LISTDataTable(); }

            /// <summary>
            /// Every row the table creates, whether by NewRow or by a fill, is built here as the
            /// typed row class.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new OSWIADCZENIA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(OSWIADCZENIA_LISTRow); }
        }

        public partial class OSWIADCZENIA_LISTRow : System.Data.DataRow
        {
            internal OSWIADCZENIA_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Getters cast the stored value and throw InvalidCastException on DBNull. No
            /// null-check helpers are declared, so test with IsNull(column) first.
            /// </summary>
            public System.Guid ID_OSWIADCZENIA { get { return (System.Guid)this["ID_OSWIADCZENIA"]; } set { this["ID_OSWIADCZENIA"] = value; } }
            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }
        }

        /// <summary>
        /// Wnioski pracowników wygenerowane przez OSWIADCZENIA_PRACOWNICY_GENERUJ.
        /// </summary>
        public partial class OSWIADCZENIA_PRACOWNICY_GENERUJDataTable : System.Data.TypedTableBase<OSWIADCZENIA_PRACOWNICY_GENERUJRow>
        {
            public OSWIADCZENIA_PRACOWNICY_GENERUJDataTable()
            {
                TableName = "OSWIADCZENIA_PRACOWNICY_GENERUJ";
                // The single column is the Guid of each generated employee request;
                // OSWIADCZENIA_PRACOWNICY_LIST has a column of the same name.
                Columns.Add("ID_OSWIADCZENIA_PRACOWNIKA", typeof(System.Guid));
            }

            public OSWIADCZENIA_PRACOWNICY_GENERUJRow this[int index] { get { return (OSWIADCZENIA_PRACOWNICY_GENERUJRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new OSWIADCZENIA_PRACOWNICY_GENERUJDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new OSWIADCZENIA_PRACOWNICY_GENERUJRow(builder); }

            protected override System.Type GetRowType() { return typeof(OSWIADCZENIA_PRACOWNICY_GENERUJRow); }
        }

        public partial class OSWIADCZENIA_PRACOWNICY_GENERUJRow : System.Data.DataRow
        {
            internal OSWIADCZENIA_PRACOWNICY_GENERUJRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// The table indexer throws IndexOutOfRangeException when generation returned no rows,
            /// so check Rows.Count before reading [0].
            /// </summary>
            public System.Guid ID_OSWIADCZENIA_PRACOWNIKA { get { return (System.Guid)this["ID_OSWIADCZENIA_PRACOWNIKA"]; } set { this["ID_OSWIADCZENIA_PRACOWNIKA"] = value; } }
        }

        /// <summary>
        /// Wniosek pracownika z prawami do edycji, zapisu, anulowania i wydruku.
        /// </summary>
        public partial class OSWIADCZENIA_PRACOWNICY_LISTDataTable : System.Data.TypedTableBase<OSWIADCZENIA_PRACOWNICY_LISTRow>
        {
            public OSWIADCZENIA_PRACOWNICY_LISTDataTable()
            {
                TableName = "OSWIADCZENIA_PRACOWNICY_LIST";
                Columns.Add("ID_OSWIADCZENIA", typeof(System.Guid));
                Columns.Add("ID_OSWIADCZENIA_PRACOWNIKA", typeof(System.Guid));
                Columns.Add("NAZWA_OSWIADCZENIA", typeof(string));
                // STATUS and STATUS_NAZWA are separate string columns, and nothing here keeps them
                // consistent.
                Columns.Add("STATUS", typeof(string));
                Columns.Add("STATUS_NAZWA", typeof(string));
                // EDYCJA, ZAPIS, ANULOWANIE and WYDRUK are text flags, not bools, so callers
                // compare their text rather than test them as true or false.
                Columns.Add("EDYCJA", typeof(string));
                Columns.Add("ZAPIS", typeof(string));
                Columns.Add("ANULOWANIE", typeof(string));
                Columns.Add("WYDRUK", typeof(string));
            }

            /// <summary>
            /// Same cast-based indexer as the other tables; the row type it returns depends on the
            /// NewRowFromBuilder override below.
            /// </summary>
            public OSWIADCZENIA_PRACOWNICY_LISTRow this[int index] { get { return (OSWIADCZENIA_PRACOWNICY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new OSWIADCZENIA_PRACOWNICY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new OSWIADCZENIA_PRACOWNICY_LISTRow(builder); }

            /// <summary>
            /// Reports the row class, so arrays of rows that the base table creates are of the
            /// typed class.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(OSWIADCZENIA_PRACOWNICY_LISTRow); }
        }

        public partial class OSWIADCZENIA_PRACOWNICY_LISTRow : System.Data.DataRow
        {
            internal OSWIADCZENIA_PRACOWNICY_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Follows the same read/write pattern as OSWIADCZENIA_LISTRow: a setter stores the
            /// value under the column name, and a getter throws on DBNull.
            /// </summary>
            public System.Guid ID_OSWIADCZENIA { get { return (System.Guid)this["ID_OSWIADCZENIA"]; } set { this["ID_OSWIADCZENIA"] = value; } }
            public System.Guid ID_OSWIADCZENIA_PRACOWNIKA { get { return (System.Guid)this["ID_OSWIADCZENIA_PRACOWNIKA"]; } set { this["ID_OSWIADCZENIA_PRACOWNIKA"] = value; } }
            public string NAZWA_OSWIADCZENIA { get { return (string)this["NAZWA_OSWIADCZENIA"]; } set { this["NAZWA_OSWIADCZENIA"] = value; } }
            public string STATUS { get { return (string)this["STATUS"]; } set { this["STATUS"] = value; } }
            public string STATUS_NAZWA { get { return (string)this["STATUS_NAZWA"]; } set { this["STATUS_NAZWA"] = value; } }
            public string EDYCJA { get { return (string)this["EDYCJA"]; } set { this["EDYCJA"] = value; } }
            public string ZAPIS { get { return (string)this["ZAPIS"]; } set { this["ZAPIS"] = value; } }
            public string ANULOWANIE { get { return (string)this["ANULOWANIE"]; } set { this["ANULOWANIE"] = value; } }
            public string WYDRUK { get { return (string)this["WYDRUK"]; } set { this["WYDRUK"] = value; } }
        }
    }
}
