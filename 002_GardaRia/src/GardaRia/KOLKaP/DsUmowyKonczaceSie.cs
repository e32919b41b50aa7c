/*
 * Builds four untyped tables for the printout of contracts that are ending. Each table is declared
 * through Tabela from a flat list of name and type pairs. The properties return plain DataTable
 * objects, so callers read columns by string name.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Wydruk umów kończących się: jednostki (MPZ_LIST), rodzaje umów (S_UMOW_LIST), pola sortowania
    /// (SORTOWANIE) i wiersze wydruku (RAP_RAPORTY z P_RODZAJ = 'UMOWY'), z kolumnami, które czytają
    /// UmowyKonczaceSieWydrukFiltry, UmowyKonczaceSieWydruk i RptUmowyKonczaceSie.
    /// </summary>
    public class DsUmowyKonczaceSie : DataSet
    {
        public DsUmowyKonczaceSie()
        {
            DataSetName = "DsUmowyKonczaceSie";
            Tabela("MPZ_LIST", "ID_MPZ", typeof(Guid), "NAZWA", typeof(string), "AKTYWNE", typeof(string));
            Tabela("S_UMOW_LIST", "ID_UMOWY", typeof(Guid), "KOD", typeof(string), "NAZWA", typeof(string), "PRACA", typeof(string),
                "SELECTED", typeof(string), "SELECTED_BOOL", typeof(bool));
            Tabela("SORTOWANIE", "NAZWA", typeof(string), "WARTOSC", typeof(string));
            Tabela("RAP_RAPORTY", "NAZWISKO", typeof(string), "IMIE", typeof(string), "JEDNOSTKA", typeof(string), "STANOWISKO", typeof(string),
                "RODZAJ_UMOWY", typeof(string), "DATA_ROZWIAZANIA", typeof(DateTime));
        }

        /// <summary>
        /// kolumny alternates a column name with its Type. An odd count makes kolumny[i + 1] throw
        /// IndexOutOfRangeException, and swapped items throw InvalidCastException. For example,
        /// ("NAZWA", typeof(string), "WARTOSC", typeof(string)) gives two string columns.
        /// </summary>
        private void Tabela(string nazwa, params object[] kolumny)
        {
            // Tables.Add(string) creates and registers the table in one step. A name already in
            // the set throws DuplicateNameException.
            DataTable t = Tables.Add(nazwa);
            for (int i = 0; i < kolumny.Length; i += 2) t.Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
        }

        public DataTable MPZ_LIST { get { return Tables["MPZ_LIST"]; } }
        public DataTable S_UMOW_LIST { get { return Tables["S_UMOW_LIST"]; } }
        public DataTable SORTOWANIE { get { return Tables["SORTOWANIE"]; } }
        public DataTable RAP_RAPORTY { get { return Tables["RAP_RAPORTY"]; } }
    }
}
