/*
 * Builds a DataSet with two plain DataTables whose columns are declared in their constructors. One
 * table is a dictionary of declaration kinds, each with a Guid id, a code and a name. The other
 * holds configuration as name/value pairs, with every value stored as a string. Rows are plain
 * DataRow objects, read by column name.
 */
using System;
using System.Data;

namespace GalleLio.KOLKaP.Slowniki.Forms
{
    /// <summary>
    /// Deklaracje PPK (PPKWnioskiSzczegoly): słownik rodzajów deklaracji (PPK_WNIOSKI_LIST, wypełniany z PPK_S_DEKLARACJI_LIST)
    /// i wartości konfiguracji PPK na dzień (PPK_KONFIGURACJA_LIST).
    /// </summary>
    public class DsPPK : DataSet
    {
        public DsPPK()
        {
            DataSetName = "DsPPK";
            Tables.Add(new PPK_WNIOSKI_LISTDataTable());
            Tables.Add(new PPK_KONFIGURACJA_LISTDataTable());
        }

        public PPK_WNIOSKI_LISTDataTable PPK_WNIOSKI_LIST { get { return (PPK_WNIOSKI_LISTDataTable)Tables["PPK_WNIOSKI_LIST"]; } }
        public PPK_KONFIGURACJA_LISTDataTable PPK_KONFIGURACJA_LIST { get { return (PPK_KONFIGURACJA_LISTDataTable)Tables["PPK_KONFIGURACJA_LIST"]; } }

        public class PPK_WNIOSKI_LISTDataTable : DataTable
        {
            public PPK_WNIOSKI_LISTDataTable() : base("PPK_WNIOSKI_LIST")
            {
                // The id column is typed Guid, so a filled value must be a Guid or DBNull, or the
                // assignment throws.
                Columns.Add("ID_DEKLARACJI_SLOWNIK", typeof(Guid));
                Columns.Add("KOD", typeof(string));
                Columns.Add("NAZWA", typeof(string));
            }
        }

        public class PPK_KONFIGURACJA_LISTDataTable : DataTable
        {
            public PPK_KONFIGURACJA_LISTDataTable() : base("PPK_KONFIGURACJA_LIST")
            {
                // Both columns are strings, so callers must parse numeric or date settings out of
                // WARTOSC themselves.
                Columns.Add("NAZWA_POLA", typeof(string));
                Columns.Add("WARTOSC", typeof(string));
            }
        }
    }
}
