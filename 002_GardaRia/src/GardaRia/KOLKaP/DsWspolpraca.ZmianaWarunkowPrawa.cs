/*
 * Adds two tables to DsWspolpraca, one for rights to units and one for rights to applications,
 * each created the first time its property is read. Both declare an id, a name and a pair of bool
 * rights flags with fixed types. The units table also has KOD_UZYJ, MPZ and PRAWO_NOWE_ENABLED.
 * Neither row class has accessors, so cells are reached through the DataRow indexer.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Prawa do jednostek (AK_ZMIANA_WARUNKOW_MPZ_LIST) i aplikacji (AK_ZMIANA_WARUNKOW_APLIKACJE_LIST) przy zmianie
    /// warunków i przedłużeniu umowy: strony czytają po nazwie identyfikatory i flagi praw starych i nowych, więc te
    /// kolumny są typowane (GetTable daje nietypowanym kolumnom tekst); reszta przychodzi z procedury.
    /// </summary>
    public partial class DsWspolpraca
    {
        public AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable AK_ZMIANA_WARUNKOW_MPZ_LIST
        {
            get
            {
                // Created on the first read; a name lookup in Tables before that returns null.
                if (Tables["AK_ZMIANA_WARUNKOW_MPZ_LIST"] == null)
                    Tables.Add(new AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable());
                return (AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable)Tables["AK_ZMIANA_WARUNKOW_MPZ_LIST"];
            }
        }

        public partial class AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable : TypedTableBase<AK_ZMIANA_WARUNKOW_MPZ_LISTRow>
        {
            public AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_MPZ_LIST";
                Columns.Add("ID_MPZ", typeof(Guid));
                Columns.Add("KOD_UZYJ", typeof(string));
                Columns.Add("MPZ", typeof(string));
                Columns.Add("NAZWA", typeof(string));
                // With PRAWO_STARE and PRAWO_NOWE as bool, the old and new right can be compared
                // on each row. A cell that is never set stays DBNull, not false.
                Columns.Add("PRAWO_STARE", typeof(bool));
                Columns.Add("PRAWO_NOWE", typeof(bool));
                // Only the units table has this flag; the applications table has no counterpart.
                Columns.Add("PRAWO_NOWE_ENABLED", typeof(bool));
            }

            public AK_ZMIANA_WARUNKOW_MPZ_LISTRow NewAK_ZMIANA_WARUNKOW_MPZ_LISTRow() { return (AK_ZMIANA_WARUNKOW_MPZ_LISTRow)NewRow(); }

            public void AddAK_ZMIANA_WARUNKOW_MPZ_LISTRow(AK_ZMIANA_WARUNKOW_MPZ_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_ZMIANA_WARUNKOW_MPZ_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_ZMIANA_WARUNKOW_MPZ_LISTRow); }
        }

        public partial class AK_ZMIANA_WARUNKOW_MPZ_LISTRow : DataRow
        {
            /// <summary>
            /// Has no typed properties, so the bool cells are read by indexer and may hold DBNull.
            /// </summary>
            internal AK_ZMIANA_WARUNKOW_MPZ_LISTRow(DataRowBuilder builder) : base(builder) { }
        }

        public AK_ZMIANA_WARUNKOW_APLIKACJE_LISTDataTable AK_ZMIANA_WARUNKOW_APLIKACJE_LIST
        {
            get
            {
                if (Tables["AK_ZMIANA_WARUNKOW_APLIKACJE_LIST"] == null)
                    Tables.Add(new AK_ZMIANA_WARUNKOW_APLIKACJE_LISTDataTable());
                return (AK_ZMIANA_WARUNKOW_APLIKACJE_LISTDataTable)Tables["AK_ZMIANA_WARUNKOW_APLIKACJE_LIST"];
            }
        }

        public partial class AK_ZMIANA_WARUNKOW_APLIKACJE_LISTDataTable : TypedTableBase<AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow>
        {
            public AK_ZMIANA_WARUNKOW_APLIKACJE_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_APLIKACJE_LIST";
                Columns.Add("ID_APLIKACJI", typeof(Guid));
                Columns.Add("NAZWA", typeof(string));
                // The same pair of flags as the units table, without the enabled flag or the unit
                // codes.
                Columns.Add("PRAWO_STARE", typeof(bool));
                Columns.Add("PRAWO_NOWE", typeof(bool));
            }

            public AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow NewAK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow() { return (AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow)NewRow(); }

            public void AddAK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow(AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow row) { Rows.Add(row); }

            protected override DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_APLIKACJE_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow); }
        }

        public partial class AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow : DataRow
        {
            internal AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
