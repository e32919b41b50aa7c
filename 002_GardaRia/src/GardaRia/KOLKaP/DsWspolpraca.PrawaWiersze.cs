/*
 * Adds typed accessors to two DsWspolpraca row classes: rights to applications and rights to
 * units. Each getter reads its column by name. Guid and bool values are cast, so a DBNull there
 * throws. Text values go through ToString, which turns a DBNull into an empty string.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Pola wierszy praw do aplikacji i jednostek, które strony praw (AdmWspCPPrawa) wpisują z listy praw w sesji przed zapisem.
    /// KOD_FK nie przychodzi z procedury listy, więc jego kolumna powstaje przy pierwszym wpisie.
    /// </summary>
    public partial class DsWspolpraca
    {
        public partial class AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow
        {
            public Guid ID_APLIKACJI { get { return (Guid)this["ID_APLIKACJI"]; } set { this["ID_APLIKACJI"] = value; } }
            public string NAZWA { get { return this["NAZWA"].ToString(); } set { this["NAZWA"] = value; } }
            public bool PRAWO_STARE { get { return (bool)this["PRAWO_STARE"]; } set { this["PRAWO_STARE"] = value; } }
            public bool PRAWO_NOWE { get { return (bool)this["PRAWO_NOWE"]; } set { this["PRAWO_NOWE"] = value; } }
        }

        public partial class AK_ZMIANA_WARUNKOW_MPZ_LISTRow
        {
            public Guid ID_MPZ { get { return (Guid)this["ID_MPZ"]; } set { this["ID_MPZ"] = value; } }
            public string KOD_FK
            {
                // The getter returns "" while the column is absent instead of failing on the
                // lookup.
                get { return Table.Columns.Contains("KOD_FK") ? this["KOD_FK"].ToString() : ""; }
                // The first set adds a string column to the whole table. Every other existing row
                // then holds DBNull in it, which the getter shows as "".
                set { if (!Table.Columns.Contains("KOD_FK")) Table.Columns.Add("KOD_FK", typeof(string)); this["KOD_FK"] = value; }
            }
            public string KOD_UZYJ { get { return this["KOD_UZYJ"].ToString(); } set { this["KOD_UZYJ"] = value; } }
            public string NAZWA { get { return this["NAZWA"].ToString(); } set { this["NAZWA"] = value; } }
            public bool PRAWO_STARE { get { return (bool)this["PRAWO_STARE"]; } set { this["PRAWO_STARE"] = value; } }
            public bool PRAWO_NOWE { get { return (bool)this["PRAWO_NOWE"]; } set { this["PRAWO_NOWE"] = value; } }
            /// <summary>
            /// Like the other bool properties, this needs a non-null value in the row, or the cast
            /// throws.
            /// </summary>
            public bool PRAWO_NOWE_ENABLED { get { return (bool)this["PRAWO_NOWE_ENABLED"]; } set { this["PRAWO_NOWE_ENABLED"] = value; } }
        }
    }
}
