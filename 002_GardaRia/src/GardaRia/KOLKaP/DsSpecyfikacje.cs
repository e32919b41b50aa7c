/*
 * Groups twelve invoice-specification tables in one DataSet, all created in the constructor, so a
 * new instance already holds every table and each property is a name lookup plus a cast. Each
 * table derives from TypedTableBase, builds its own row class through NewRowFromBuilder, and has
 * an int indexer returning that class. Six tables fix some column types in advance, and the other
 * six have no columns until filled. Two EventArgs classes pair a specification row or a component
 * row with the DataRowAction applied to it.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Specyfikacje do faktur: specyfikacje (SPECYFIKACJE_LIST), ich składniki, pracownicy, okresy płacowe, umowy,
    /// stawki VAT, słowniki składników, jednostki. Kolumny przychodzą z procedur; zadeklarowane są te, które
    /// strony wypełniają przed pobraniem (pierwsze wiersze list wyboru). Zdarzenia wierszy stoją w DsSpecyfikacje.Designer.cs.
    /// </summary>
    public partial class DsSpecyfikacje : System.Data.DataSet
    {
        /// <summary>
        /// Adds the tables in a fixed order, so Tables[0] is SPECYFIKACJE_LIST and Tables[11] is
        /// S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST. Adding another table under one of these names later
        /// throws DuplicateNameException.
        /// </summary>
        public DsSpecyfikacje()
        {
            DataSetName = "DsSpecyfikacje";
            Tables.Add(new SPECYFIKACJE_LISTDataTable());
            Tables.Add(new SPECYFIKACJE_SKLADNIKI_LISTDataTable());
            Tables.Add(new PRACOWNICY_LISTDataTable());
            Tables.Add(new OKRESY_PLACOWE_MIESIACE_LISTDataTable());
            Tables.Add(new WEB_UMOWY_FAKTURY_LISTDataTable());
            Tables.Add(new S_STAWEK_VAT_LISTDataTable());
            Tables.Add(new S_SKLADNIKOW_FAKTURY_LISTDataTable());
            Tables.Add(new UMOWY_LISTDataTable());
            Tables.Add(new UMOWY_FAKTURY_LISTDataTable());
            Tables.Add(new MPZ_LISTDataTable());
            Tables.Add(new SPECYFIKACJE_AKTYWNE_UMOWY_LISTDataTable());
            Tables.Add(new S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTDataTable());
        }

        /// <summary>
        /// Each property is Tables[name] cast to the typed class. On an instance built by the
        /// constructor it does not return null. Once a table is removed, the lookup gives null and
        /// the property returns null rather than throwing.
        /// </summary>
        public SPECYFIKACJE_LISTDataTable SPECYFIKACJE_LIST { get { return (SPECYFIKACJE_LISTDataTable)Tables["SPECYFIKACJE_LIST"]; } }
        public SPECYFIKACJE_SKLADNIKI_LISTDataTable SPECYFIKACJE_SKLADNIKI_LIST { get { return (SPECYFIKACJE_SKLADNIKI_LISTDataTable)Tables["SPECYFIKACJE_SKLADNIKI_LIST"]; } }
        public PRACOWNICY_LISTDataTable PRACOWNICY_LIST { get { return (PRACOWNICY_LISTDataTable)Tables["PRACOWNICY_LIST"]; } }
        public OKRESY_PLACOWE_MIESIACE_LISTDataTable OKRESY_PLACOWE_MIESIACE_LIST { get { return (OKRESY_PLACOWE_MIESIACE_LISTDataTable)Tables["OKRESY_PLACOWE_MIESIACE_LIST"]; } }
        public WEB_UMOWY_FAKTURY_LISTDataTable WEB_UMOWY_FAKTURY_LIST { get { return (WEB_UMOWY_FAKTURY_LISTDataTable)Tables["WEB_UMOWY_FAKTURY_LIST"]; } }
        public S_STAWEK_VAT_LISTDataTable S_STAWEK_VAT_LIST { get { return (S_STAWEK_VAT_LISTDataTable)Tables["S_STAWEK_VAT_LIST"]; } }
        public S_SKLADNIKOW_FAKTURY_LISTDataTable S_SKLADNIKOW_FAKTURY_LIST { get { return (S_SKLADNIKOW_FAKTURY_LISTDataTable)Tables["S_SKLADNIKOW_FAKTURY_LIST"]; } }
        public UMOWY_LISTDataTable UMOWY_LIST { get { return (UMOWY_LISTDataTable)Tables["UMOWY_LIST"]; } }
        public UMOWY_FAKTURY_LISTDataTable UMOWY_FAKTURY_LIST { get { return (UMOWY_FAKTURY_LISTDataTable)Tables["UMOWY_FAKTURY_LIST"]; } }
        public MPZ_LISTDataTable MPZ_LIST { get { return (MPZ_LISTDataTable)Tables["MPZ_LIST"]; } }
        public SPECYFIKACJE_AKTYWNE_UMOWY_LISTDataTable SPECYFIKACJE_AKTYWNE_UMOWY_LIST { get { return (SPECYFIKACJE_AKTYWNE_UMOWY_LISTDataTable)Tables["SPECYFIKACJE_AKTYWNE_UMOWY_LIST"]; } }
        public S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTDataTable S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST { get { return (S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTDataTable)Tables["S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST"]; } }

        public partial class SPECYFIKACJE_LISTDataTable : System.Data.TypedTableBase<SPECYFIKACJE_LISTRow>
        {
            /// <summary>
            /// No columns are declared, so until a fill adds them, this[name] on its rows throws
            /// ArgumentException for any name.
            /// </summary>
            public SPECYFIKACJE_LISTDataTable()
            {
                TableName = "SPECYFIKACJE_LIST";
            }

            /// <summary>
            /// Typed indexer over Rows. The cast holds because every row of this table is built by
            /// NewRowFromBuilder, and an index outside 0 to Rows.Count-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public SPECYFIKACJE_LISTRow this[int index] { get { return (SPECYFIKACJE_LISTRow)Rows[index]; } }

            /// <summary>
            /// Clone and Copy create their result through this method, so a copy is again a
            /// SPECYFIKACJE_LISTDataTable and its indexer still returns typed rows.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new SPECYFIKACJE_LISTDataTable(); }

            /// <summary>
            /// Factory for every row of the table, whether made by NewRow or by a fill; the
            /// indexer's cast depends on it.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new SPECYFIKACJE_LISTRow(builder); }

            /// <summary>
            /// Reports the row class to DataTable; keep it naming the same class that
            /// NewRowFromBuilder returns.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(SPECYFIKACJE_LISTRow); }
        }

        public partial class SPECYFIKACJE_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// Row class without typed properties; readers go through this[name] and check for
            /// DBNull themselves.
            /// </summary>
            internal SPECYFIKACJE_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class SPECYFIKACJE_SKLADNIKI_LISTDataTable : System.Data.TypedTableBase<SPECYFIKACJE_SKLADNIKI_LISTRow>
        {
            public SPECYFIKACJE_SKLADNIKI_LISTDataTable()
            {
                TableName = "SPECYFIKACJE_SKLADNIKI_LIST";
            }

            /// <summary>
            /// Same typed indexer as the other tables; rows of this class are what
            /// SPECYFIKACJE_SKLADNIKI_LISTRowChangeEvent takes.
            /// </summary>
            public SPECYFIKACJE_SKLADNIKI_LISTRow this[int index] { get { return (SPECYFIKACJE_SKLADNIKI_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new SPECYFIKACJE_SKLADNIKI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new SPECYFIKACJE_SKLADNIKI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(SPECYFIKACJE_SKLADNIKI_LISTRow); }
        }

        public partial class SPECYFIKACJE_SKLADNIKI_LISTRow : System.Data.DataRow
        {
            internal SPECYFIKACJE_SKLADNIKI_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class PRACOWNICY_LISTDataTable : System.Data.TypedTableBase<PRACOWNICY_LISTRow>
        {
            /// <summary>
            /// Declares ID_PRACOWNIKA as Guid and NAZWISKO_IMIE as string at ordinals 0 and 1. A
            /// fill writes source columns with these names into them and appends any others after
            /// ordinal 1.
            /// </summary>
            public PRACOWNICY_LISTDataTable()
            {
                TableName = "PRACOWNICY_LIST";
                Columns.Add("ID_PRACOWNIKA", typeof(System.Guid));
                Columns.Add("NAZWISKO_IMIE", typeof(string));
            }

            public PRACOWNICY_LISTRow this[int index] { get { return (PRACOWNICY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new PRACOWNICY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new PRACOWNICY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(PRACOWNICY_LISTRow); }
        }

        public partial class PRACOWNICY_LISTRow : System.Data.DataRow
        {
            internal PRACOWNICY_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class OKRESY_PLACOWE_MIESIACE_LISTDataTable : System.Data.TypedTableBase<OKRESY_PLACOWE_MIESIACE_LISTRow>
        {
            public OKRESY_PLACOWE_MIESIACE_LISTDataTable()
            {
                TableName = "OKRESY_PLACOWE_MIESIACE_LIST";
                // ROK and MIESIAC are int because the row's ROK and MIESIAC properties unbox to
                // int. For example, a source value of 7 for MIESIAC is stored as int 7 and MIESIAC
                // returns 7. ROK_MIESIAC stays a string with no typed property.
                Columns.Add("ID_OKRESU", typeof(System.Guid));
                Columns.Add("ROK_MIESIAC", typeof(string));
                Columns.Add("ROK", typeof(int));
                Columns.Add("MIESIAC", typeof(int));
            }

            /// <summary>
            /// Returns OKRESY_PLACOWE_MIESIACE_LISTRow, the one row class here with typed
            /// properties, so callers can read ROK and MIESIAC without casting.
            /// </summary>
            public OKRESY_PLACOWE_MIESIACE_LISTRow this[int index] { get { return (OKRESY_PLACOWE_MIESIACE_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new OKRESY_PLACOWE_MIESIACE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new OKRESY_PLACOWE_MIESIACE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(OKRESY_PLACOWE_MIESIACE_LISTRow); }
        }

        public partial class OKRESY_PLACOWE_MIESIACE_LISTRow : System.Data.DataRow
        {
            internal OKRESY_PLACOWE_MIESIACE_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }

            /// <summary>
            /// Unboxing getter: throws InvalidCastException when the cell holds DBNull, so rows
            /// whose period key may be missing need IsNull("ID_OKRESU") first.
            /// </summary>
            public System.Guid ID_OKRESU { get { return (System.Guid)this["ID_OKRESU"]; } set { this["ID_OKRESU"] = value; } }

            /// <summary>
            /// ROK and MIESIAC are separate cells, and nothing here keeps them consistent with the
            /// ROK_MIESIAC string, so setting one does not change the others.
            /// </summary>
            public int ROK { get { return (int)this["ROK"]; } set { this["ROK"] = value; } }

            public int MIESIAC { get { return (int)this["MIESIAC"]; } set { this["MIESIAC"] = value; } }
        }

        public partial class WEB_UMOWY_FAKTURY_LISTDataTable : System.Data.TypedTableBase<WEB_UMOWY_FAKTURY_LISTRow>
        {
            /// <summary>
            /// No declared columns; this table's schema comes entirely from the fill.
            /// </summary>
            public WEB_UMOWY_FAKTURY_LISTDataTable()
            {
                TableName = "WEB_UMOWY_FAKTURY_LIST";
            }

            public WEB_UMOWY_FAKTURY_LISTRow this[int index] { get { return (WEB_UMOWY_FAKTURY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new WEB_UMOWY_FAKTURY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new WEB_UMOWY_FAKTURY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(WEB_UMOWY_FAKTURY_LISTRow); }
        }

        public partial class WEB_UMOWY_FAKTURY_LISTRow : System.Data.DataRow
        {
            internal WEB_UMOWY_FAKTURY_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class S_STAWEK_VAT_LISTDataTable : System.Data.TypedTableBase<S_STAWEK_VAT_LISTRow>
        {
            /// <summary>
            /// ID_STAWKI is Guid, and KOD and NAZWA are strings. The row class has no typed
            /// properties, so these types decide only what the cells hold and how they sort and
            /// compare.
            /// </summary>
            public S_STAWEK_VAT_LISTDataTable()
            {
                TableName = "S_STAWEK_VAT_LIST";
                Columns.Add("ID_STAWKI", typeof(System.Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
            }

            public S_STAWEK_VAT_LISTRow this[int index] { get { return (S_STAWEK_VAT_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new S_STAWEK_VAT_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_STAWEK_VAT_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_STAWEK_VAT_LISTRow); }
        }

        public partial class S_STAWEK_VAT_LISTRow : System.Data.DataRow
        {
            internal S_STAWEK_VAT_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class S_SKLADNIKOW_FAKTURY_LISTDataTable : System.Data.TypedTableBase<S_SKLADNIKOW_FAKTURY_LISTRow>
        {
            /// <summary>
            /// Declares the same two columns as S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST, but the tables
            /// stay separate. Rows.Add rejects a row made by the other table, so copy one across
            /// with ImportRow.
            /// </summary>
            public S_SKLADNIKOW_FAKTURY_LISTDataTable()
            {
                TableName = "S_SKLADNIKOW_FAKTURY_LIST";
                Columns.Add("ID_SKLADNIKA", typeof(System.Guid));
                Columns.Add("NAZWA", typeof(string));
            }

            public S_SKLADNIKOW_FAKTURY_LISTRow this[int index] { get { return (S_SKLADNIKOW_FAKTURY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new S_SKLADNIKOW_FAKTURY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_SKLADNIKOW_FAKTURY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_SKLADNIKOW_FAKTURY_LISTRow); }
        }

        public partial class S_SKLADNIKOW_FAKTURY_LISTRow : System.Data.DataRow
        {
            internal S_SKLADNIKOW_FAKTURY_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class UMOWY_LISTDataTable : System.Data.TypedTableBase<UMOWY_LISTRow>
        {
            /// <summary>
            /// NUMER_DATA_OD is a single string column, not a date, so sorting on it compares text.
            /// </summary>
            public UMOWY_LISTDataTable()
            {
                TableName = "UMOWY_LIST";
                Columns.Add("ID_UMOWY", typeof(System.Guid));
                Columns.Add("NUMER_DATA_OD", typeof(string));
            }

            public UMOWY_LISTRow this[int index] { get { return (UMOWY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_LISTRow); }
        }

        public partial class UMOWY_LISTRow : System.Data.DataRow
        {
            internal UMOWY_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class UMOWY_FAKTURY_LISTDataTable : System.Data.TypedTableBase<UMOWY_FAKTURY_LISTRow>
        {
            /// <summary>
            /// Like MPZ_LIST and SPECYFIKACJE_AKTYWNE_UMOWY_LIST, it declares nothing beyond its
            /// name, so every column comes from the fill.
            /// </summary>
            public UMOWY_FAKTURY_LISTDataTable()
            {
                TableName = "UMOWY_FAKTURY_LIST";
            }

            public UMOWY_FAKTURY_LISTRow this[int index] { get { return (UMOWY_FAKTURY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_FAKTURY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_FAKTURY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_FAKTURY_LISTRow); }
        }

        public partial class UMOWY_FAKTURY_LISTRow : System.Data.DataRow
        {
            internal UMOWY_FAKTURY_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class MPZ_LISTDataTable : System.Data.TypedTableBase<MPZ_LISTRow>
        {
            public MPZ_LISTDataTable()
            {
                TableName = "MPZ_LIST";
            }

            public MPZ_LISTRow this[int index] { get { return (MPZ_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new MPZ_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new MPZ_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(MPZ_LISTRow); }
        }

        public partial class MPZ_LISTRow : System.Data.DataRow
        {
            internal MPZ_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class SPECYFIKACJE_AKTYWNE_UMOWY_LISTDataTable : System.Data.TypedTableBase<SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow>
        {
            public SPECYFIKACJE_AKTYWNE_UMOWY_LISTDataTable()
            {
                TableName = "SPECYFIKACJE_AKTYWNE_UMOWY_LIST";
            }

            public SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow this[int index] { get { return (SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new SPECYFIKACJE_AKTYWNE_UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow); }
        }

        public partial class SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow : System.Data.DataRow
        {
            internal SPECYFIKACJE_AKTYWNE_UMOWY_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTDataTable : System.Data.TypedTableBase<S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow>
        {
            /// <summary>
            /// Column names and types match S_SKLADNIKOW_FAKTURY_LIST, so a row copied between the
            /// two with ImportRow keeps its ID_SKLADNIKA and NAZWA values.
            /// </summary>
            public S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTDataTable()
            {
                TableName = "S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LIST";
                Columns.Add("ID_SKLADNIKA", typeof(System.Guid));
                Columns.Add("NAZWA", typeof(string));
            }

            public S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow this[int index] { get { return (S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow)Rows[index]; } }

            protected override System.Data.DataTable CreateInstance() { return new S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow); }
        }

        public partial class S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow : System.Data.DataRow
        {
            internal S_SKLADNIKOW_FAKTURY_DOD_UMOWA_LISTRow(System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public partial class SPECYFIKACJE_SKLADNIKI_LISTRowChangeEvent : System.EventArgs
        {
            /// <summary>
            /// Row the event refers to, set once by the constructor and not reassigned afterwards
            /// in this class.
            /// </summary>
            private DsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            /// <summary>
            /// Stores the row and the action exactly as given; a null row is not checked and is
            /// kept as is.
            /// </summary>
            public SPECYFIKACJE_SKLADNIKI_LISTRowChangeEvent(DsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }
        }

        /// <summary>
        /// Event data for a SPECYFIKACJE_LIST row. The constructor captures the row and the
        /// DataRowAction, and Row and Action return them unchanged. Row is a reference, so a
        /// handler sees the row's values as they are when it reads them, not a snapshot.
        /// </summary>
        public class SPECYFIKACJE_LISTRowChangeEvent : System.EventArgs
        {
            private DsSpecyfikacje.SPECYFIKACJE_LISTRow eventRow;

            private System.Data.DataRowAction eventAction;

            public SPECYFIKACJE_LISTRowChangeEvent(DsSpecyfikacje.SPECYFIKACJE_LISTRow row, System.Data.DataRowAction action)
            {
                eventRow = row;
                eventAction = action;
            }

            public DsSpecyfikacje.SPECYFIKACJE_LISTRow Row { get { return eventRow; } }

            /// <summary>
            /// DataRowAction names what happened to the row, for example Add, Change or Delete, so
            /// a handler can branch on it.
            /// </summary>
            public System.Data.DataRowAction Action { get { return eventAction; } }
        }
    }
}
