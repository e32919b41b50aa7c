/*
 * Adds a typed table of permission schemes, each linking a scheme id to a position id with a name
 * and description. The table is created only the first time its property is read, so a
 * DsWspolpraca that never touches it carries no such table. Typed rows come from NewRowFromBuilder
 * and GetRowType, which the New row method depends on for its cast.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Schematy uprawnień stanowiska (STANOWISKA_SCHEMATY_UPRAWNIEN_LIST): wniosek o zmianę praw sprawdza, czy stanowisko je ma,
    /// przedłużenie współpracy daje je do wyboru.
    /// </summary>
    public partial class DsWspolpraca
    {
        public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable STANOWISKA_SCHEMATY_UPRAWNIEN_LIST
        {
            get
            {
                // Tables[name] returns null for a name not in the set, so the first access adds
                // the table and later ones find it. The name checked here must equal the TableName
                // set in the table constructor, or each access tries to add a duplicate.
                if (Tables["STANOWISKA_SCHEMATY_UPRAWNIEN_LIST"] == null)
                    Tables.Add(new STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable());
                return (STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable)Tables["STANOWISKA_SCHEMATY_UPRAWNIEN_LIST"];
            }
        }

        public partial class STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable : TypedTableBase<STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow>
        {
            public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable()
            {
                TableName = "STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
                Columns.Add("ID_SCHEMATU", typeof(Guid));
                Columns.Add("ID_STANOWISKA", typeof(Guid));
                Columns.Add("NAZWA", typeof(string));
                Columns.Add("OPIS", typeof(string));
            }

            /// <summary>
            /// Returns a detached row. Set its ID columns, then pass it to
            /// AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow.
            /// </summary>
            public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow() { return (STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow)NewRow(); }

            public void AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Keeps Clone and Copy typed, so rows of a copied table still cast to the typed row.
            /// </summary>
            protected override DataTable CreateInstance() { return new STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable(); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(builder); }

            protected override Type GetRowType() { return typeof(STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow); }
        }

        public partial class STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow : DataRow
        {
            internal STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Only the two ids have typed properties; NAZWA and OPIS are read by column name. Each
            /// cast throws on DBNull, so both ids must be set before they are read.
            /// </summary>
            public Guid ID_SCHEMATU { get { return (Guid)this["ID_SCHEMATU"]; } set { this["ID_SCHEMATU"] = value; } }

            public Guid ID_STANOWISKA { get { return (Guid)this["ID_STANOWISKA"]; } set { this["ID_STANOWISKA"] = value; } }
        }
    }
}
