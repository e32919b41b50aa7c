/*
 * Adds the schedule, absence, hours and attendance-card tables to DsHarmonogram through the
 * partial method that its constructor calls after adding its own two tables. Each table declares
 * only the columns that pages cast to a type, and the other columns come from whatever fills it.
 * Every table overrides CreateInstance, NewRowFromBuilder and GetRowType, so the DataTable
 * machinery creates typed rows and typed copies; the indexers' casts depend on this. The file also
 * adds two name-based accessors to the absence dictionary row declared in the other part.
 */
namespace GardaRia.DataMod
{
    /// <summary>
    /// Tabele harmonogramów, absencji, godzin i kart ewidencji obecności (strony Harm*, KartyEwidencjiObecnosci*);
    /// kolumny typowane tam, gdzie strony rzutują wartości, pozostałe przychodzą z procedur.
    /// </summary>
    public partial class DsHarmonogram
    {
        /// <summary>
        /// Implements the partial method declared in DsHarmonogram.cs. If this body were removed,
        /// the compiler would drop the constructor's call to it, and every property below would
        /// return null. Table names must stay unique within the DataSet, because adding a second
        /// table with the same name throws.
        /// </summary>
        partial void DodajTabeleHarmonogramu()
        {
            Tables.Add(new HARM_WYMIAR_PRACYDataTable());
            Tables.Add(new HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable());
            Tables.Add(new HARM_PRACOWNIK_ABSENCJE_LISTDataTable());
            Tables.Add(new HARM_PRACOWNIK_ABSENCJE_ZLW_LISTDataTable());
            Tables.Add(new HARM_PRACOWNIK_GODZINY_LISTDataTable());
            Tables.Add(new S_GODZIN_LISTDataTable());
            Tables.Add(new PRACOWNICY_LISTDataTable());
            Tables.Add(new KARTA_OBECNOSCI_WIERSZE_LISTDataTable());
            Tables.Add(new RAP_KARTA_OBECNOSCI_LISTDataTable());
            Tables.Add(new RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable());
            Tables.Add(new RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable());
        }

        /// <summary>
        /// Every property below looks its table up by the TableName set in that table's
        /// constructor. Renaming one side alone makes the property return null.
        /// </summary>
        public HARM_WYMIAR_PRACYDataTable HARM_WYMIAR_PRACY { get { return (HARM_WYMIAR_PRACYDataTable)Tables["HARM_WYMIAR_PRACY"]; } }

        public HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable HARM_PRACOWNIK_HARMONOGRAM_LIST { get { return (HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable)Tables["HARM_PRACOWNIK_HARMONOGRAM_LIST"]; } }

        public HARM_PRACOWNIK_ABSENCJE_LISTDataTable HARM_PRACOWNIK_ABSENCJE_LIST { get { return (HARM_PRACOWNIK_ABSENCJE_LISTDataTable)Tables["HARM_PRACOWNIK_ABSENCJE_LIST"]; } }

        public HARM_PRACOWNIK_ABSENCJE_ZLW_LISTDataTable HARM_PRACOWNIK_ABSENCJE_ZLW_LIST { get { return (HARM_PRACOWNIK_ABSENCJE_ZLW_LISTDataTable)Tables["HARM_PRACOWNIK_ABSENCJE_ZLW_LIST"]; } }

        public HARM_PRACOWNIK_GODZINY_LISTDataTable HARM_PRACOWNIK_GODZINY_LIST { get { return (HARM_PRACOWNIK_GODZINY_LISTDataTable)Tables["HARM_PRACOWNIK_GODZINY_LIST"]; } }

        public S_GODZIN_LISTDataTable S_GODZIN_LIST { get { return (S_GODZIN_LISTDataTable)Tables["S_GODZIN_LIST"]; } }

        public PRACOWNICY_LISTDataTable PRACOWNICY_LIST { get { return (PRACOWNICY_LISTDataTable)Tables["PRACOWNICY_LIST"]; } }

        public KARTA_OBECNOSCI_WIERSZE_LISTDataTable KARTA_OBECNOSCI_WIERSZE_LIST { get { return (KARTA_OBECNOSCI_WIERSZE_LISTDataTable)Tables["KARTA_OBECNOSCI_WIERSZE_LIST"]; } }

        public RAP_KARTA_OBECNOSCI_LISTDataTable RAP_KARTA_OBECNOSCI_LIST { get { return (RAP_KARTA_OBECNOSCI_LISTDataTable)Tables["RAP_KARTA_OBECNOSCI_LIST"]; } }

        public RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable RAP_KARTA_OBECNOSCI_MIESIAC_LIST { get { return (RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable)Tables["RAP_KARTA_OBECNOSCI_MIESIAC_LIST"]; } }

        public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable RAP_KARTA_OBECNOSCI_ABSENCJE_LIST { get { return (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable)Tables["RAP_KARTA_OBECNOSCI_ABSENCJE_LIST"]; } }

        /// <summary>Wymiar pracy pracownika w miesiącach (HARM_WYMIAR_PRACY)</summary>
        public partial class HARM_WYMIAR_PRACYDataTable : System.Data.TypedTableBase<HARM_WYMIAR_PRACYRow>
        {
            /// <summary>
            /// Yearly and monthly working-time figures: hour totals as decimals so fractions are
            /// kept, day counts as ints, and the remaining three flag and message columns as
            /// strings.
            /// </summary>
            public HARM_WYMIAR_PRACYDataTable()
            {
                TableName = "HARM_WYMIAR_PRACY";
                // ROK and MIESIAC are ints, so a filled value must convert to int or the
                // assignment throws.
                Columns.Add("ROK", typeof(int));
                Columns.Add("MIESIAC", typeof(int));
                Columns.Add("GODZINY_NOM", typeof(decimal));
                Columns.Add("GODZINY_PRAC", typeof(decimal));
                Columns.Add("GODZINY_PLAN", typeof(decimal));
                Columns.Add("GODZINY_ROZLICZONE", typeof(decimal));
                Columns.Add("GODZINY_DO_ROZLICZENIA", typeof(decimal));
                // Settled and unsettled time appears twice, as hours and as minutes, both decimal.
                // The table keeps no link between the two, so any code that reads them must pick
                // one unit.
                Columns.Add("MINUTY_ROZLICZONE", typeof(decimal));
                Columns.Add("MINUTY_DO_ROZLICZENIA", typeof(decimal));
                Columns.Add("DNI_NOM", typeof(int));
                Columns.Add("DNI_PRAC", typeof(int));
                Columns.Add("DNI_PLAN", typeof(int));
                Columns.Add("GODZINY_24", typeof(decimal));
                // ZAIMPORTOWANO and SPRAWDZONO are string flags, not bools, so tests against them
                // compare text.
                Columns.Add("ZAIMPORTOWANO", typeof(string));
                Columns.Add("SPRAWDZONO", typeof(string));
                Columns.Add("KOMUNIKAT", typeof(string));
            }

            /// <summary>
            /// Count is Rows.Count. That count includes rows marked Deleted until AcceptChanges is
            /// called.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because NewRowFromBuilder below makes every row of this table a
            /// HARM_WYMIAR_PRACYRow. An index outside 0 to Count-1 throws IndexOutOfRangeException.
            /// </summary>
            public HARM_WYMIAR_PRACYRow this[int index] { get { return (HARM_WYMIAR_PRACYRow)Rows[index]; } }

            /// <summary>
            /// A row from NewRow is detached and gets the table's columns and defaults. It belongs
            /// to the table only after it is passed to the Add method below.
            /// </summary>
            public HARM_WYMIAR_PRACYRow NewHARM_WYMIAR_PRACYRow() { return (HARM_WYMIAR_PRACYRow)NewRow(); }

            /// <summary>
            /// Adding a row that already belongs to this or another table throws, so each row is
            /// added once.
            /// </summary>
            public void AddHARM_WYMIAR_PRACYRow(HARM_WYMIAR_PRACYRow row) { Rows.Add(row); }

            /// <summary>
            /// Clone and Copy call CreateInstance, so copies keep this class and its columns.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new HARM_WYMIAR_PRACYDataTable(); }

            /// <summary>
            /// DataTable calls this for every new or loaded row, and this is what makes the typed
            /// indexer safe.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new HARM_WYMIAR_PRACYRow(builder); }

            /// <summary>
            /// DataTable uses the row type to build row arrays, so arrays returned by Select hold
            /// HARM_WYMIAR_PRACYRow elements.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(HARM_WYMIAR_PRACYRow); }
        }

        public partial class HARM_WYMIAR_PRACYRow : System.Data.DataRow
        {
            /// <summary>
            /// The internal constructor means outside code can create rows only through the table.
            /// </summary>
            internal HARM_WYMIAR_PRACYRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Pozycje harmonogramu pracownika w okresie</summary>
        public partial class HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable : System.Data.TypedTableBase<HARM_PRACOWNIK_HARMONOGRAM_LISTRow>
        {
            /// <summary>
            /// One row per schedule entry. The start and end columns hold full DateTime values, and
            /// the day-off and holiday markers are string flags.
            /// </summary>
            public HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable()
            {
                TableName = "HARM_PRACOWNIK_HARMONOGRAM_LIST";
                // ID_POZYCJI is typed Guid, so the entry id reaches pages as a Guid and not as
                // text.
                Columns.Add("ID_POZYCJI", typeof(System.Guid));
                Columns.Add("GODZINA_ROZPOCZECIA", typeof(System.DateTime));
                Columns.Add("GODZINA_ZAKONCZENIA", typeof(System.DateTime));
                Columns.Add("DZIEN_WOLNY", typeof(string));
                Columns.Add("SWIETO", typeof(string));
                // The day-off kind appears as a Guid id together with its code and name, so a page
                // can show the kind without a second lookup.
                Columns.Add("ID_RODZAJU_DNIA_WOLNEGO", typeof(System.Guid));
                Columns.Add("KOD_DNIA_WOLNEGO", typeof(string));
                Columns.Add("NAZWA_DNIA_WOLNEGO", typeof(string));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The same cast rule applies as in the working-time table: rows come only from
            /// NewRowFromBuilder below.
            /// </summary>
            public HARM_PRACOWNIK_HARMONOGRAM_LISTRow this[int index] { get { return (HARM_PRACOWNIK_HARMONOGRAM_LISTRow)Rows[index]; } }

            /// <summary>
            /// Returns a detached row that joins the table only through
            /// AddHARM_PRACOWNIK_HARMONOGRAM_LISTRow.
            /// </summary>
            public HARM_PRACOWNIK_HARMONOGRAM_LISTRow NewHARM_PRACOWNIK_HARMONOGRAM_LISTRow() { return (HARM_PRACOWNIK_HARMONOGRAM_LISTRow)NewRow(); }

            public void AddHARM_PRACOWNIK_HARMONOGRAM_LISTRow(HARM_PRACOWNIK_HARMONOGRAM_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new HARM_PRACOWNIK_HARMONOGRAM_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new HARM_PRACOWNIK_HARMONOGRAM_LISTRow(builder); }

            /// <summary>
            /// Lets Select return typed row arrays.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(HARM_PRACOWNIK_HARMONOGRAM_LISTRow); }
        }

        public partial class HARM_PRACOWNIK_HARMONOGRAM_LISTRow : System.Data.DataRow
        {
            internal HARM_PRACOWNIK_HARMONOGRAM_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Absencje pracownika w okresie</summary>
        public partial class HARM_PRACOWNIK_ABSENCJE_LISTDataTable : System.Data.TypedTableBase<HARM_PRACOWNIK_ABSENCJE_LISTRow>
        {
            /// <summary>
            /// Absence periods: a DATA_OD to DATA_DO range, with the kind given both as text and as
            /// a dictionary Guid.
            /// </summary>
            public HARM_PRACOWNIK_ABSENCJE_LISTDataTable()
            {
                TableName = "HARM_PRACOWNIK_ABSENCJE_LIST";
                Columns.Add("ID_ABSENCJI", typeof(System.Guid));
                Columns.Add("DATA_OD", typeof(System.DateTime));
                Columns.Add("DATA_DO", typeof(System.DateTime));
                Columns.Add("RODZAJ_ABSENCJI", typeof(string));
                // ID_ABSENCJI_SLOWNIK is a Guid, like ID_ABSENCJI in S_ABSENCJI_LIST, so a row can
                // be matched to the absence dictionary.
                Columns.Add("ID_ABSENCJI_SLOWNIK", typeof(System.Guid));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public HARM_PRACOWNIK_ABSENCJE_LISTRow this[int index] { get { return (HARM_PRACOWNIK_ABSENCJE_LISTRow)Rows[index]; } }

            public HARM_PRACOWNIK_ABSENCJE_LISTRow NewHARM_PRACOWNIK_ABSENCJE_LISTRow() { return (HARM_PRACOWNIK_ABSENCJE_LISTRow)NewRow(); }

            /// <summary>
            /// A row can belong to only one table, so adding it twice throws.
            /// </summary>
            public void AddHARM_PRACOWNIK_ABSENCJE_LISTRow(HARM_PRACOWNIK_ABSENCJE_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new HARM_PRACOWNIK_ABSENCJE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new HARM_PRACOWNIK_ABSENCJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(HARM_PRACOWNIK_ABSENCJE_LISTRow); }
        }

        public partial class HARM_PRACOWNIK_ABSENCJE_LISTRow : System.Data.DataRow
        {
            internal HARM_PRACOWNIK_ABSENCJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Kto płaci zwolnienia lekarskie pracownika w okresie</summary>
        public partial class HARM_PRACOWNIK_ABSENCJE_ZLW_LISTDataTable : System.Data.TypedTableBase<HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow>
        {
            /// <summary>
            /// Declares only the absence id. If the table is filled by a DataAdapter under its
            /// default MissingSchemaAction.Add, any other columns returned are added on the fill.
            /// </summary>
            public HARM_PRACOWNIK_ABSENCJE_ZLW_LISTDataTable()
            {
                TableName = "HARM_PRACOWNIK_ABSENCJE_ZLW_LIST";
                Columns.Add("ID_ABSENCJI", typeof(System.Guid));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow this[int index] { get { return (HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow)Rows[index]; } }

            public HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow NewHARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow() { return (HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow)NewRow(); }

            public void AddHARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow(HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new HARM_PRACOWNIK_ABSENCJE_ZLW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow); }
        }

        public partial class HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow : System.Data.DataRow
        {
            internal HARM_PRACOWNIK_ABSENCJE_ZLW_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Godziny (nadgodziny, dyżury) pracownika w okresie</summary>
        public partial class HARM_PRACOWNIK_GODZINY_LISTDataTable : System.Data.TypedTableBase<HARM_PRACOWNIK_GODZINY_LISTRow>
        {
            /// <summary>
            /// Hour entries over a DATA_OD to DATA_DO range, with the hour kind given as code, name
            /// and dictionary Guid.
            /// </summary>
            public HARM_PRACOWNIK_GODZINY_LISTDataTable()
            {
                TableName = "HARM_PRACOWNIK_GODZINY_LIST";
                Columns.Add("ID_GODZINY", typeof(System.Guid));
                Columns.Add("DATA_OD", typeof(System.DateTime));
                Columns.Add("DATA_DO", typeof(System.DateTime));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
                // ID_GODZINY_SLOWNIK has the same type as ID_GODZINY in S_GODZIN_LIST, so entries
                // can be matched to the hour-kind dictionary.
                Columns.Add("ID_GODZINY_SLOWNIK", typeof(System.Guid));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public HARM_PRACOWNIK_GODZINY_LISTRow this[int index] { get { return (HARM_PRACOWNIK_GODZINY_LISTRow)Rows[index]; } }

            public HARM_PRACOWNIK_GODZINY_LISTRow NewHARM_PRACOWNIK_GODZINY_LISTRow() { return (HARM_PRACOWNIK_GODZINY_LISTRow)NewRow(); }

            public void AddHARM_PRACOWNIK_GODZINY_LISTRow(HARM_PRACOWNIK_GODZINY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new HARM_PRACOWNIK_GODZINY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new HARM_PRACOWNIK_GODZINY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(HARM_PRACOWNIK_GODZINY_LISTRow); }
        }

        public partial class HARM_PRACOWNIK_GODZINY_LISTRow : System.Data.DataRow
        {
            internal HARM_PRACOWNIK_GODZINY_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Słownik rodzajów godzin</summary>
        public partial class S_GODZIN_LISTDataTable : System.Data.TypedTableBase<S_GODZIN_LISTRow>
        {
            /// <summary>
            /// The hour-kind dictionary: a Guid id, a name and a code.
            /// </summary>
            public S_GODZIN_LISTDataTable()
            {
                TableName = "S_GODZIN_LIST";
                Columns.Add("ID_GODZINY", typeof(System.Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("KOD", typeof(string));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public S_GODZIN_LISTRow this[int index] { get { return (S_GODZIN_LISTRow)Rows[index]; } }

            public S_GODZIN_LISTRow NewS_GODZIN_LISTRow() { return (S_GODZIN_LISTRow)NewRow(); }

            public void AddS_GODZIN_LISTRow(S_GODZIN_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new S_GODZIN_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_GODZIN_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_GODZIN_LISTRow); }
        }

        public partial class S_GODZIN_LISTRow : System.Data.DataRow
        {
            internal S_GODZIN_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Kolumny, które czyta lista bindowana wprost do tabeli (ListaObecnosci: ddlAbsencjeForm).</summary>
        public partial class S_ABSENCJI_LISTRow
        {
            /// <summary>
            /// Reads the Guid by parsing the cell's text. Because S_ABSENCJI_LIST types this column
            /// as Guid, ToString yields the standard form and parsing gives back the same value. A
            /// DBNull cell yields "", and new Guid("") throws FormatException.
            /// </summary>
            public System.Guid ID_ABSENCJI { get { return new System.Guid(this["ID_ABSENCJI"].ToString()); } }
            /// <summary>
            /// A DBNull cell gives an empty string here rather than an exception, because
            /// DBNull.ToString returns "".
            /// </summary>
            public string NAZWA { get { return this["NAZWA"].ToString(); } }
        }

        /// <summary>Pracownicy do wyboru w harmonogramach (HARM_PRACOWNICY_LIST)</summary>
        public partial class PRACOWNICY_LISTDataTable : System.Data.TypedTableBase<PRACOWNICY_LISTRow>
        {
            /// <summary>
            /// Declares only ID_PRACOWNIKA. Any other employee columns come from whatever fills the
            /// table.
            /// </summary>
            public PRACOWNICY_LISTDataTable()
            {
                TableName = "PRACOWNICY_LIST";
                Columns.Add("ID_PRACOWNIKA", typeof(System.Guid));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public PRACOWNICY_LISTRow this[int index] { get { return (PRACOWNICY_LISTRow)Rows[index]; } }

            public PRACOWNICY_LISTRow NewPRACOWNICY_LISTRow() { return (PRACOWNICY_LISTRow)NewRow(); }

            public void AddPRACOWNICY_LISTRow(PRACOWNICY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new PRACOWNICY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new PRACOWNICY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(PRACOWNICY_LISTRow); }
        }

        public partial class PRACOWNICY_LISTRow : System.Data.DataRow
        {
            internal PRACOWNICY_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Wiersze karty ewidencji obecności firmy</summary>
        public partial class KARTA_OBECNOSCI_WIERSZE_LISTDataTable : System.Data.TypedTableBase<KARTA_OBECNOSCI_WIERSZE_LISTRow>
        {
            /// <summary>
            /// Declares only the row id. Any other card-row columns come from the fill.
            /// </summary>
            public KARTA_OBECNOSCI_WIERSZE_LISTDataTable()
            {
                TableName = "KARTA_OBECNOSCI_WIERSZE_LIST";
                Columns.Add("ID_WIERSZA", typeof(System.Guid));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public KARTA_OBECNOSCI_WIERSZE_LISTRow this[int index] { get { return (KARTA_OBECNOSCI_WIERSZE_LISTRow)Rows[index]; } }

            public KARTA_OBECNOSCI_WIERSZE_LISTRow NewKARTA_OBECNOSCI_WIERSZE_LISTRow() { return (KARTA_OBECNOSCI_WIERSZE_LISTRow)NewRow(); }

            public void AddKARTA_OBECNOSCI_WIERSZE_LISTRow(KARTA_OBECNOSCI_WIERSZE_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new KARTA_OBECNOSCI_WIERSZE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new KARTA_OBECNOSCI_WIERSZE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(KARTA_OBECNOSCI_WIERSZE_LISTRow); }
        }

        public partial class KARTA_OBECNOSCI_WIERSZE_LISTRow : System.Data.DataRow
        {
            internal KARTA_OBECNOSCI_WIERSZE_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Karta ewidencji obecności: nagłówek</summary>
        public partial class RAP_KARTA_OBECNOSCI_LISTDataTable : System.Data.TypedTableBase<RAP_KARTA_OBECNOSCI_LISTRow>
        {
            /// <summary>
            /// Card header, with year and month as ints.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_LISTDataTable()
            {
                TableName = "RAP_KARTA_OBECNOSCI_LIST";
                Columns.Add("ROK", typeof(int));
                Columns.Add("MIESIAC", typeof(int));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_LISTRow this[int index] { get { return (RAP_KARTA_OBECNOSCI_LISTRow)Rows[index]; } }

            public RAP_KARTA_OBECNOSCI_LISTRow NewRAP_KARTA_OBECNOSCI_LISTRow() { return (RAP_KARTA_OBECNOSCI_LISTRow)NewRow(); }

            public void AddRAP_KARTA_OBECNOSCI_LISTRow(RAP_KARTA_OBECNOSCI_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARTA_OBECNOSCI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARTA_OBECNOSCI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARTA_OBECNOSCI_LISTRow); }
        }

        public partial class RAP_KARTA_OBECNOSCI_LISTRow : System.Data.DataRow
        {
            internal RAP_KARTA_OBECNOSCI_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Karta ewidencji obecności: dni miesiąca w wierszach</summary>
        public partial class RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable : System.Data.TypedTableBase<RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow>
        {
            /// <summary>
            /// One row per card row and day of the month. WIERSZ, DZIEN and CZAS_PRACY are all
            /// ints, so fractional work time cannot be stored here.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable()
            {
                TableName = "RAP_KARTA_OBECNOSCI_MIESIAC_LIST";
                Columns.Add("WIERSZ", typeof(int));
                Columns.Add("DZIEN", typeof(int));
                Columns.Add("CZAS_PRACY", typeof(int));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow this[int index] { get { return (RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow)Rows[index]; } }

            public RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow NewRAP_KARTA_OBECNOSCI_MIESIAC_LISTRow() { return (RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow)NewRow(); }

            public void AddRAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARTA_OBECNOSCI_MIESIAC_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow); }
        }

        public partial class RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow : System.Data.DataRow
        {
            internal RAP_KARTA_OBECNOSCI_MIESIAC_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>Karta ewidencji obecności: absencje</summary>
        public partial class RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable : System.Data.TypedTableBase<RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow>
        {
            /// <summary>
            /// Absence totals per code. DNI is decimal, so half days such as 0.5 are kept.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable()
            {
                TableName = "RAP_KARTA_OBECNOSCI_ABSENCJE_LIST";
                Columns.Add("KOD", typeof(string));
                Columns.Add("DNI", typeof(decimal));
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast relies on NewRowFromBuilder below.
            /// </summary>
            public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow this[int index] { get { return (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow)Rows[index]; } }

            public RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow NewRAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow() { return (RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow)NewRow(); }

            public void AddRAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARTA_OBECNOSCI_ABSENCJE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow); }
        }

        public partial class RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow : System.Data.DataRow
        {
            /// <summary>
            /// Rows come only through the table, so every row of this table has this type.
            /// </summary>
            internal RAP_KARTA_OBECNOSCI_ABSENCJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder) { }
        }
    }
}
