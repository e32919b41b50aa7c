/*
 * Adds getter-only decimal and int views over loosely typed columns of two payslip print rows.
 * Each getter reads through the row indexer and converts the cell, so nothing here writes back to
 * the row.
 */
using System;

namespace GalleLio.KOLKaP.Place.Forms
{
    /// <summary>
    /// The columns of the payslips of a payroll list (RAP_LISTY_PLAC_PASKI_NEW) that the signed document of the list
    /// reads beside those of the printout. The list's procedure fills them by name, so each value is read by its
    /// column name, in the table's own culture.
    /// </summary>
    public partial class DsListaPlacWydruk
    {
        public partial class LISTY_PLAC_PASKI_WYDRUKRow
        {
            /// <summary>
            /// Convert accepts both numeric and text cells; for example, a stored "1234,50" read
            /// under a locale with comma decimals gives 1234.50. A column missing from the table
            /// makes the indexer throw. A DBNull cell makes the conversion throw instead of
            /// returning zero.
            /// </summary>
            public decimal PLACA_ZASADNICZA { get { return Convert.ToDecimal(this["PLACA_ZASADNICZA"], Table.Locale); } }
            public decimal GOTOWKA { get { return Convert.ToDecimal(this["GOTOWKA"], Table.Locale); } }
            public decimal PRZELEW { get { return Convert.ToDecimal(this["PRZELEW"], Table.Locale); } }
            public decimal PODSTAWA_PODATKU { get { return Convert.ToDecimal(this["PODSTAWA_PODATKU"], Table.Locale); } }
            public decimal KOSZTY_UZYSKANIA { get { return Convert.ToDecimal(this["KOSZTY_UZYSKANIA"], Table.Locale); } }
            public decimal ULGA_W_PODATKU { get { return Convert.ToDecimal(this["ULGA_W_PODATKU"], Table.Locale); } }
            public decimal PROCENT_PODATKU { get { return Convert.ToDecimal(this["PROCENT_PODATKU"], Table.Locale); } }
            public decimal PODSTAWA_UER { get { return Convert.ToDecimal(this["PODSTAWA_UER"], Table.Locale); } }
            public decimal PODSTAWA_UC { get { return Convert.ToDecimal(this["PODSTAWA_UC"], Table.Locale); } }
            public decimal PODSTAWA_UW { get { return Convert.ToDecimal(this["PODSTAWA_UW"], Table.Locale); } }
            public decimal PODSTAWA_UZ { get { return Convert.ToDecimal(this["PODSTAWA_UZ"], Table.Locale); } }
            public decimal EMERYTALNA { get { return Convert.ToDecimal(this["EMERYTALNA"], Table.Locale); } }
            public decimal RENTOWA { get { return Convert.ToDecimal(this["RENTOWA"], Table.Locale); } }
            public decimal WYPADKOWA { get { return Convert.ToDecimal(this["WYPADKOWA"], Table.Locale); } }
            public decimal ZDROWOTNA { get { return Convert.ToDecimal(this["ZDROWOTNA"], Table.Locale); } }
            public decimal PPK_PODSTAWA { get { return Convert.ToDecimal(this["PPK_PODSTAWA"], Table.Locale); } }
            public decimal WARTOSC_SKLADNIKA { get { return Convert.ToDecimal(this["WARTOSC_SKLADNIKA"], Table.Locale); } }
            /// <summary>
            /// Convert.ToInt32 rounds a fractional numeric cell to the nearest even number instead
            /// of failing, so 2.5 becomes 2 and 3.5 becomes 4. A fractional text cell does not
            /// parse as an int and throws.
            /// </summary>
            public int KOSZTY_ROK { get { return Convert.ToInt32(this["KOSZTY_ROK"], Table.Locale); } }
            public int KOSZTY_MIESIAC { get { return Convert.ToInt32(this["KOSZTY_MIESIAC"], Table.Locale); } }
            public int ZUS_ROK { get { return Convert.ToInt32(this["ZUS_ROK"], Table.Locale); } }
            public int ZUS_MIESIAC { get { return Convert.ToInt32(this["ZUS_MIESIAC"], Table.Locale); } }
        }

        public partial class LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUKRow
        {
            /// <summary>
            /// Uses the same conversion as WARTOSC_SKLADNIKA above, applied to the summary
            /// component row.
            /// </summary>
            public decimal WARTOSC_SKLADNIKA { get { return Convert.ToDecimal(this["WARTOSC_SKLADNIKA"], Table.Locale); } }
        }
    }
}
