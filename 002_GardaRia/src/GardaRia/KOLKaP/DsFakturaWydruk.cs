/*
 * The constructor creates three tables. One is typed with a single required column; the other two
 * are plain and start with no columns, which come from whatever fills them. The properties find
 * each table by name, so the names used here and in the properties must match.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Wydruk specyfikacji (SpecyfikacjeWydrukNew): specyfikacja z tekstowymi składnikami (SPECYFIKACJA_WYDRUK) albo
    /// sumaryczna (SPECYFIKACJA_SUMARYCZNA_WYDRUK) ze składnikami ze słownika (SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI);
    /// kolumny przychodzą z procedur.
    /// </summary>
    public class DsFakturaWydruk : DataSet
    {
        public DsFakturaWydruk()
        {
            DataSetName = "DsFakturaWydruk";
            Tables.Add(new SPECYFIKACJA_WYDRUKDataTable());
            Tables.Add("SPECYFIKACJA_SUMARYCZNA_WYDRUK");
            Tables.Add("SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI");
        }

        public SPECYFIKACJA_WYDRUKDataTable SPECYFIKACJA_WYDRUK { get { return (SPECYFIKACJA_WYDRUKDataTable)Tables["SPECYFIKACJA_WYDRUK"]; } }
        public DataTable SPECYFIKACJA_SUMARYCZNA_WYDRUK { get { return Tables["SPECYFIKACJA_SUMARYCZNA_WYDRUK"]; } }
        public DataTable SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI { get { return Tables["SPECYFIKACJA_SUMARYCZNA_WYDRUK_SKLADNIKI"]; } }

        public class SPECYFIKACJA_WYDRUKDataTable : DataTable
        {
            public SPECYFIKACJA_WYDRUKDataTable() : base("SPECYFIKACJA_WYDRUK")
            {
                // Because SKLADNIK_NAZWA rejects DBNull, adding or loading a row without it
                // throws.
                Columns.Add("SKLADNIK_NAZWA", typeof(string)).AllowDBNull = false;
            }

            public DataColumn SKLADNIK_NAZWAColumn { get { return Columns["SKLADNIK_NAZWA"]; } }

            /// <summary>
            /// Keeps Clone and Copy returning the typed table, along with its required column.
            /// </summary>
            protected override DataTable CreateInstance() { return new SPECYFIKACJA_WYDRUKDataTable(); }
        }
    }
}
