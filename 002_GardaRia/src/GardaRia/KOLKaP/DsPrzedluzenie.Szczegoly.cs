/*
 * Adds six more tables to DsPrzedluzenie, and none of them exists when the dataset is constructed:
 * each is created and registered the first time its property is read. Every table derives from
 * TypedTableBase and has its own row class, wired through NewRowFromBuilder and GetRowType.
 * Because of that wiring, rows made by NewRow or loaded by a fill come out as that class. The
 * columns a table declares fix the .NET type that incoming values are converted to, and a fill
 * adds any other columns. Only the two wage-derivative tables give their rows typed properties.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Tabele szczegółów przedłużenia umowy (AdmWspPrzedluzenieSzczegoly): stare warunki umowy, okresy i czasy umów,
    /// kwoty grupy zaszeregowania stanowiska, słownik pochodnych płacy i pochodne wniosku; kolumny czytane po nazwie
    /// przychodzą z procedur, typowane są te, które strona czyta przez właściwości wiersza.
    /// </summary>
    public partial class DsPrzedluzenie
    {
        /// <summary>
        /// Lazy accessor: the first read adds a new typed table, and later reads return that same
        /// instance from Tables, because Tables[name] gives null only while no table of that name
        /// exists. If a plain DataTable with this name is already in the set, the cast below throws
        /// InvalidCastException. That happens, for example, when a DataAdapter fill by table name
        /// ran before the property was read. So read the property before filling.
        /// </summary>
        public AK_STARE_WARUNKI_LISTDataTable AK_STARE_WARUNKI_LIST
        {
            get
            {
                if (Tables["AK_STARE_WARUNKI_LIST"] == null)
                    Tables.Add(new AK_STARE_WARUNKI_LISTDataTable());
                return (AK_STARE_WARUNKI_LISTDataTable)Tables["AK_STARE_WARUNKI_LIST"];
            }
        }

        public partial class AK_STARE_WARUNKI_LISTDataTable : TypedTableBase<AK_STARE_WARUNKI_LISTRow>
        {
            /// <summary>
            /// Declares the columns before any fill, so a fill writes matching source columns into
            /// them instead of adding new ones. A value that cannot be converted to the declared
            /// type raises an exception when it is stored.
            /// </summary>
            public AK_STARE_WARUNKI_LISTDataTable()
            {
                TableName = "AK_STARE_WARUNKI_LIST";
                // Column ordinals follow the add order: the five Guid columns take 0 to 4, KWOTA
                // 5, ULAMEK_ETAT 6 and DATA_ZAKONCZENIA 7, and any column added by a fill comes
                // after 7.
                foreach (string id in new string[] { "ID_MPZ", "ID_STANOWISKA", "ID_ETATU", "ID_KTH_ALT", "ID_UMOWY_SLOWNIK" })
                    Columns.Add(id, typeof(Guid));
                Columns.Add("KWOTA", typeof(decimal));
                Columns.Add("ULAMEK_ETAT", typeof(decimal));
                Columns.Add("DATA_ZAKONCZENIA", typeof(DateTime));
            }

            /// <summary>
            /// Returns NewRow cast to the typed row; the cast holds because NewRowFromBuilder below
            /// builds this class. The row stays detached until AddAK_STARE_WARUNKI_LISTRow or
            /// Rows.Add puts it in the table.
            /// </summary>
            public AK_STARE_WARUNKI_LISTRow NewAK_STARE_WARUNKI_LISTRow() { return (AK_STARE_WARUNKI_LISTRow)NewRow(); }

            /// <summary>
            /// Rows.Add throws ArgumentException if the row already belongs to a table or was
            /// created by another one, so a new row goes in once, into the table that made it.
            /// </summary>
            public void AddAK_STARE_WARUNKI_LISTRow(AK_STARE_WARUNKI_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_STARE_WARUNKI_LISTDataTable(); }

            /// <summary>
            /// Every row this table creates, whether through NewRow or while a fill loads data,
            /// goes through this factory, which is why casts to AK_STARE_WARUNKI_LISTRow hold.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_STARE_WARUNKI_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_STARE_WARUNKI_LISTRow); }
        }

        public partial class AK_STARE_WARUNKI_LISTRow : DataRow
        {
            /// <summary>
            /// Internal, so code outside this assembly cannot build rows directly; the table's
            /// factory is the path these classes use.
            /// </summary>
            internal AK_STARE_WARUNKI_LISTRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Same lazy pattern and the same ordering rule as AK_STARE_WARUNKI_LIST: a plain table of
        /// this name already in the set makes the cast throw.
        /// </summary>
        public AK_OKRESY_UMOW_LISTDataTable AK_OKRESY_UMOW_LIST
        {
            get
            {
                if (Tables["AK_OKRESY_UMOW_LIST"] == null)
                    Tables.Add(new AK_OKRESY_UMOW_LISTDataTable());
                return (AK_OKRESY_UMOW_LISTDataTable)Tables["AK_OKRESY_UMOW_LIST"];
            }
        }

        public partial class AK_OKRESY_UMOW_LISTDataTable : TypedTableBase<AK_OKRESY_UMOW_LISTRow>
        {
            /// <summary>
            /// The row class has no properties, so readers use this["OSTRZEZENIE"] and must handle
            /// DBNull themselves.
            /// </summary>
            public AK_OKRESY_UMOW_LISTDataTable()
            {
                TableName = "AK_OKRESY_UMOW_LIST";
                Columns.Add("ID_OKRESU", typeof(Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("OSTRZEZENIE", typeof(string));
            }

            public AK_OKRESY_UMOW_LISTRow NewAK_OKRESY_UMOW_LISTRow() { return (AK_OKRESY_UMOW_LISTRow)NewRow(); }

            public void AddAK_OKRESY_UMOW_LISTRow(AK_OKRESY_UMOW_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_OKRESY_UMOW_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_OKRESY_UMOW_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_OKRESY_UMOW_LISTRow); }
        }

        public partial class AK_OKRESY_UMOW_LISTRow : DataRow
        {
            internal AK_OKRESY_UMOW_LISTRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// The key column here is ID_OKRESU_UMOWY, not ID_OKRESU as in AK_OKRESY_UMOW_LIST, so code
        /// binding either list needs the matching key name.
        /// </summary>
        public AK_CZASY_UMOW_LISTDataTable AK_CZASY_UMOW_LIST
        {
            get
            {
                if (Tables["AK_CZASY_UMOW_LIST"] == null)
                    Tables.Add(new AK_CZASY_UMOW_LISTDataTable());
                return (AK_CZASY_UMOW_LISTDataTable)Tables["AK_CZASY_UMOW_LIST"];
            }
        }

        public partial class AK_CZASY_UMOW_LISTDataTable : TypedTableBase<AK_CZASY_UMOW_LISTRow>
        {
            public AK_CZASY_UMOW_LISTDataTable()
            {
                TableName = "AK_CZASY_UMOW_LIST";
                Columns.Add("ID_OKRESU_UMOWY", typeof(Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("KOD", typeof(string));
            }

            public AK_CZASY_UMOW_LISTRow NewAK_CZASY_UMOW_LISTRow() { return (AK_CZASY_UMOW_LISTRow)NewRow(); }

            public void AddAK_CZASY_UMOW_LISTRow(AK_CZASY_UMOW_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_CZASY_UMOW_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_CZASY_UMOW_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_CZASY_UMOW_LISTRow); }
        }

        public partial class AK_CZASY_UMOW_LISTRow : DataRow
        {
            internal AK_CZASY_UMOW_LISTRow(DataRowBuilder builder) : base(builder) { }
        }

        /// <summary>
        /// Unlike the other tables here, this one declares no columns. Its whole schema comes from
        /// whatever fills it, and until then this[name] on its rows throws ArgumentException for
        /// any name.
        /// </summary>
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
            internal GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(DataRowBuilder builder) : base(builder) { }
        }

        public S_POCHODNYCH_PLACY_LISTDataTable S_POCHODNYCH_PLACY_LIST
        {
            get
            {
                if (Tables["S_POCHODNYCH_PLACY_LIST"] == null)
                    Tables.Add(new S_POCHODNYCH_PLACY_LISTDataTable());
                return (S_POCHODNYCH_PLACY_LISTDataTable)Tables["S_POCHODNYCH_PLACY_LIST"];
            }
        }

        public partial class S_POCHODNYCH_PLACY_LISTDataTable : TypedTableBase<S_POCHODNYCH_PLACY_LISTRow>
        {
            /// <summary>
            /// WARTOSC is decimal to match the decimal unboxing in the row's WARTOSC property.
            /// Changing a declared type here without changing the property of the same name makes
            /// that cast throw InvalidCastException.
            /// </summary>
            public S_POCHODNYCH_PLACY_LISTDataTable()
            {
                TableName = "S_POCHODNYCH_PLACY_LIST";
                Columns.Add("ID_POCHODNEJ", typeof(Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("WARTOSC", typeof(decimal));
            }

            public S_POCHODNYCH_PLACY_LISTRow NewS_POCHODNYCH_PLACY_LISTRow() { return (S_POCHODNYCH_PLACY_LISTRow)NewRow(); }

            public void AddS_POCHODNYCH_PLACY_LISTRow(S_POCHODNYCH_PLACY_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new S_POCHODNYCH_PLACY_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new S_POCHODNYCH_PLACY_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(S_POCHODNYCH_PLACY_LISTRow); }
        }

        public partial class S_POCHODNYCH_PLACY_LISTRow : DataRow
        {
            internal S_POCHODNYCH_PLACY_LISTRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each typed getter unboxes this[...] directly, so a DBNull cell, which is what a fill
            /// leaves for a null source value, throws InvalidCastException. Test
            /// IsNull("ID_POCHODNEJ") first wherever the value may be missing.
            /// </summary>
            public Guid ID_POCHODNEJ { get { return (Guid)this["ID_POCHODNEJ"]; } set { this["ID_POCHODNEJ"] = value; } }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            public decimal WARTOSC { get { return (decimal)this["WARTOSC"]; } set { this["WARTOSC"] = value; } }
        }

        public AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST
        {
            get
            {
                if (Tables["AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST"] == null)
                    Tables.Add(new AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable());
                return (AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable)Tables["AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST"];
            }
        }

        public partial class AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable : TypedTableBase<AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow>
        {
            /// <summary>
            /// Seven columns, each matched by a typed property on the row class below, so every
            /// declared type here must equal the cast in the property of the same name.
            /// </summary>
            public AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable()
            {
                TableName = "AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST";
                Columns.Add("ID_POCHODNEJ", typeof(Guid));
                Columns.Add("ID_POCHODNEJ_SLOWNIK", typeof(Guid));
                Columns.Add("ID_PRZEDLUZENIA", typeof(Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("KOD_NAZWA", typeof(string));
                Columns.Add("WARTOSC", typeof(decimal));
            }

            public AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow NewAK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow() { return (AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow)NewRow(); }

            public void AddAK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow(AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow); }
        }

        public partial class AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow : DataRow
        {
            internal AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Like S_POCHODNYCH_PLACY_LISTRow, the getters throw on DBNull. The setters can fill a
            /// detached row from NewAK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTRow before it is
            /// added.
            /// </summary>
            public Guid ID_POCHODNEJ { get { return (Guid)this["ID_POCHODNEJ"]; } set { this["ID_POCHODNEJ"] = value; } }

            public Guid ID_POCHODNEJ_SLOWNIK { get { return (Guid)this["ID_POCHODNEJ_SLOWNIK"]; } set { this["ID_POCHODNEJ_SLOWNIK"] = value; } }

            public Guid ID_PRZEDLUZENIA { get { return (Guid)this["ID_PRZEDLUZENIA"]; } set { this["ID_PRZEDLUZENIA"] = value; } }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            /// <summary>
            /// KOD_NAZWA is a column of its own, set and read like any other; nothing in these
            /// classes builds it from KOD and NAZWA.
            /// </summary>
            public string KOD_NAZWA { get { return (string)this["KOD_NAZWA"]; } set { this["KOD_NAZWA"] = value; } }

            public decimal WARTOSC { get { return (decimal)this["WARTOSC"]; } set { this["WARTOSC"] = value; } }
        }
    }
}
