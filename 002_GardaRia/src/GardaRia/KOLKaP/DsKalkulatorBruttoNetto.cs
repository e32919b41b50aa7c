/*
 * Builds three plain tables with fixed columns for the gross-to-net calculator: cost-of-income
 * options, tax thresholds, and name/value result lines. The constructor defines every table
 * through Tabela, and the properties look each one up by name.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Kalkulator brutto-netto: koszty uzyskania przychodu (S_KOSZTOW_UZYSKANIA_LIST), progi podatkowe
    /// (S_PROGOW_PODATKOWYCH_LIST) i wynik obliczenia (KALKULATOR_BRUTTO_NETTO_OBLICZ), z kolumnami, które czyta
    /// KalkulatorBruttoNetto; wynik bierze kolumny, które zwraca procedura.
    /// </summary>
    public class DsKalkulatorBruttoNetto : DataSet
    {
        public DsKalkulatorBruttoNetto()
        {
            DataSetName = "DsKalkulatorBruttoNetto";
            Tabela("S_KOSZTOW_UZYSKANIA_LIST", "ID_KOSZTU", typeof(Guid), "NAZWA", typeof(string), "PODSTAWOWE", typeof(string));
            Tabela("S_PROGOW_PODATKOWYCH_LIST", "ID_PROGU", typeof(Guid), "NAZWA", typeof(string), "NUMER", typeof(int));
            Tabela("KALKULATOR_BRUTTO_NETTO_OBLICZ", "NAZWA", typeof(string), "WARTOSC", typeof(decimal));
        }

        /// <summary>
        /// kolumny is read as name/type pairs, so it must have an even length; for example, the
        /// third call yields two columns, NAZWA (string) and WARTOSC (decimal).
        /// </summary>
        private void Tabela(string nazwa, params object[] kolumny)
        {
            // Throws DuplicateNameException if a table of this name already exists.
            DataTable t = Tables.Add(nazwa);
            for (int i = 0; i < kolumny.Length; i += 2) t.Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
        }

        public DataTable S_KOSZTOW_UZYSKANIA_LIST { get { return Tables["S_KOSZTOW_UZYSKANIA_LIST"]; } }
        public DataTable S_PROGOW_PODATKOWYCH_LIST { get { return Tables["S_PROGOW_PODATKOWYCH_LIST"]; } }
        public DataTable KALKULATOR_BRUTTO_NETTO_OBLICZ { get { return Tables["KALKULATOR_BRUTTO_NETTO_OBLICZ"]; } }
    }
}
