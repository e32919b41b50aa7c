/*
 * Declares four untyped tables on demand. Each property passes Tabela the table name followed by
 * alternating column names and types.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Strony badań lekarskich: lista badań (BADANIA_LEKARSKIE_LIST), jednostki (MPZ_LIST), rodzaje umów (S_UMOW_LIST) i pola
    /// sortowania (SORTOWANIE) filtrów wydruku; tabela powstaje przy pierwszym odczycie.
    /// </summary>
    public partial class DsBadaniaLekarskie
    {
        public DataTable BADANIA_LEKARSKIE_LIST { get { return Tabela("BADANIA_LEKARSKIE_LIST", "ID_PRACOWNIKA", typeof(Guid), "NR_KARTOTEKI", typeof(string),
            "NAZWISKO", typeof(string), "IMIE", typeof(string), "PESEL", typeof(string), "JEDNOSTKA", typeof(string), "STANOWISKO", typeof(string),
            "BADANIA_OD", typeof(DateTime), "BADANIA_DO", typeof(DateTime)); } }
        public DataTable MPZ_LIST { get { return Tabela("MPZ_LIST", "ID_MPZ", typeof(Guid), "NAZWA", typeof(string), "AKTYWNE", typeof(string)); } }
        public DataTable S_UMOW_LIST { get { return Tabela("S_UMOW_LIST", "ID_UMOWY", typeof(Guid), "KOD", typeof(string), "NAZWA", typeof(string),
            "PRACA", typeof(string), "SELECTED", typeof(string), "SELECTED_BOOL", typeof(bool)); } }
        public DataTable SORTOWANIE { get { return Tabela("SORTOWANIE", "NAZWA", typeof(string), "WARTOSC", typeof(string)); } }

        private DataTable Tabela(string nazwa, params object[] kolumny)
        {
            if (!Tables.Contains(nazwa))
            {
                DataTable t = Tables.Add(nazwa);
                // The list is read two items at a time: "NAZWA", typeof(string), "WARTOSC",
                // typeof(string) gives two string columns. A list of odd length throws on the
                // missing type. If a table with that name already exists, its columns are kept and
                // the list is ignored.
                for (int i = 0; i < kolumny.Length; i += 2) t.Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
            }
            return Tables[nazwa];
        }
    }
}
