/*
 * Extends DsWspolpraca with four tables for the details of a change of conditions. Each table is
 * reached through a property that adds it on the first read and returns that same instance
 * afterwards. The dictionary table and the derivatives table declare their columns and give typed
 * row accessors. The grade amounts table and S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST declare no columns,
 * so their schema is whatever loads them, and their rows are read through the DataRow indexer.
 * Every table class overrides the TypedTableBase factory hooks so that new rows and copied tables
 * keep these classes.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Tabele szczegółów zmiany warunków (AdmWspSzczegoly): słownik pochodnych płacy i pochodne wniosku, kwoty grupy
    /// zaszeregowania stanowiska, grupy uprawnień schematu; kolumny czytane po nazwie przychodzą z procedur.
    /// </summary>
    public partial class DsWspolpraca
    {
        /// <summary>
        /// Because creation is lazy, the table is in the set only after this property has been read
        /// or something else has added it, so a lookup by name before that finds nothing.
        /// </summary>
        public S_POCHODNYCH_PLACY_LISTDataTable S_POCHODNYCH_PLACY_LIST
        {
            get
            {
                // Tables[name] yields null when no table has that name, so the first read adds an
                // empty typed table. If a plain DataTable was added earlier under this name, the
                // cast below throws InvalidCastException instead.
                if (Tables["S_POCHODNYCH_PLACY_LIST"] == null)
                    Tables.Add(new S_POCHODNYCH_PLACY_LISTDataTable());
                return (S_POCHODNYCH_PLACY_LISTDataTable)Tables["S_POCHODNYCH_PLACY_LIST"];
            }
        }

        public partial class S_POCHODNYCH_PLACY_LISTDataTable : TypedTableBase<S_POCHODNYCH_PLACY_LISTRow>
        {
            /// <summary>
            /// Fixes the four columns and their types; WARTOSC as decimal keeps amounts numeric, so
            /// the row accessor can cast them directly.
            /// </summary>
            public S_POCHODNYCH_PLACY_LISTDataTable()
            {
                TableName = "S_POCHODNYCH_PLACY_LIST";
                Columns.Add("ID_POCHODNEJ", typeof(Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("WARTOSC", typeof(decimal));
            }

            /// <summary>
            /// NewRow builds the row through NewRowFromBuilder, so this cast always holds. The row
            /// stays detached until it is passed to the Add method below.
            /// </summary>
            public S_POCHODNYCH_PLACY_LISTRow NewS_POCHODNYCH_PLACY_LISTRow() { return (S_POCHODNYCH_PLACY_LISTRow)NewRow(); }

            public void AddS_POCHODNYCH_PLACY_LISTRow(S_POCHODNYCH_PLACY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Clone and Copy create their result through this override, so a copy is this table
            /// class rather than a plain DataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new S_POCHODNYCH_PLACY_LISTDataTable(); }

            /// <summary>
            /// Every row this table creates, including rows made while data is loaded, is built
            /// here, which is what makes the typed row casts valid.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new S_POCHODNYCH_PLACY_LISTRow(builder); }

            /// <summary>
            /// The base table uses this type when it creates row arrays, so calls such as Select
            /// return arrays of this row class.
            /// </summary>
            protected override Type GetRowType() { return typeof(S_POCHODNYCH_PLACY_LISTRow); }
        }

        public partial class S_POCHODNYCH_PLACY_LISTRow : DataRow
        {
            /// <summary>
            /// Internal, so rows come only from the table's NewRow path.
            /// </summary>
            internal S_POCHODNYCH_PLACY_LISTRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each getter casts the cell directly, so reading a DBNull cell throws
            /// InvalidCastException; check IsNull first where a value may be missing. Setters store
            /// the value as given.
            /// </summary>
            public Guid ID_POCHODNEJ { get { return (Guid)this["ID_POCHODNEJ"]; } set { this["ID_POCHODNEJ"] = value; } }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            public decimal WARTOSC { get { return (decimal)this["WARTOSC"]; } set { this["WARTOSC"] = value; } }
        }

        /// <summary>
        /// Same lazy creation as the dictionary table above, under its own name.
        /// </summary>
        public AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST
        {
            get
            {
                if (Tables["AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST"] == null)
                    Tables.Add(new AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable());
                return (AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable)Tables["AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST"];
            }
        }

        public partial class AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable : TypedTableBase<AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow>
        {
            /// <summary>
            /// Seven columns: three Guid ids, KOD, NAZWA, a combined KOD_NAZWA text that nothing
            /// here computes, and the decimal WARTOSC.
            /// </summary>
            public AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST";
                Columns.Add("ID_POCHODNEJ", typeof(Guid));
                Columns.Add("ID_POCHODNEJ_SLOWNIK", typeof(Guid));
                Columns.Add("ID_ZMIANY", typeof(Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("KOD_NAZWA", typeof(string));
                Columns.Add("WARTOSC", typeof(decimal));
            }

            public AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow NewAK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow() { return (AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow)NewRow(); }

            public void AddAK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow(AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow); }
        }

        public partial class AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow : DataRow
        {
            /// <summary>
            /// Its accessors behave like the dictionary row's, so every one of them throws on a
            /// DBNull cell.
            /// </summary>
            internal AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow(DataRowBuilder builder) : base(builder) { }

            public Guid ID_POCHODNEJ { get { return (Guid)this["ID_POCHODNEJ"]; } set { this["ID_POCHODNEJ"] = value; } }

            public Guid ID_POCHODNEJ_SLOWNIK { get { return (Guid)this["ID_POCHODNEJ_SLOWNIK"]; } set { this["ID_POCHODNEJ_SLOWNIK"] = value; } }

            public Guid ID_ZMIANY { get { return (Guid)this["ID_ZMIANY"]; } set { this["ID_ZMIANY"] = value; } }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            public string KOD_NAZWA { get { return (string)this["KOD_NAZWA"]; } set { this["KOD_NAZWA"] = value; } }

            public decimal WARTOSC { get { return (decimal)this["WARTOSC"]; } set { this["WARTOSC"] = value; } }
        }

        public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY
        {
            get
            {
                if (Tables["GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY"] == null)
                    Tables.Add(new GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable());
                return (GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable)Tables["GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY"];
            }
        }

        public partial class GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable : TypedTableBase<GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow>
        {
            /// <summary>
            /// Declares no columns, so the table starts empty and takes whatever columns the loader
            /// supplies. Code must not assume any column exists before loading.
            /// </summary>
            public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable()
            {
                TableName = "GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY";
            }

            public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow NewGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow() { return (GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow)NewRow(); }

            public void AddGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(builder); }

            protected override Type GetRowType() { return typeof(GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow); }
        }

        public partial class GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow : DataRow
        {
            /// <summary>
            /// Has no accessors; cells are read by name through the DataRow indexer.
            /// </summary>
            internal GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Lazy like the other getters in this part.
        /// </summary>
        public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST
        {
            get
            {
                if (Tables["S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST"] == null)
                    Tables.Add(new S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable());
                return (S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable)Tables["S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST"];
            }
        }

        public partial class S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable : TypedTableBase<S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow>
        {
            /// <summary>
            /// Also schema-less, like the grade amounts table.
            /// </summary>
            public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable()
            {
                TableName = "S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST";
            }

            public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow NewS_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow() { return (S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow)NewRow(); }

            public void AddS_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow); }
        }

        public partial class S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow : DataRow
        {
            internal S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
