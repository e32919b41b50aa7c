/*
 * Holds a set of amounts, flags, period numbers and dates as public fields. The grid constructor
 * fills them from one grid row's cells by fixed position, reading only some of the cells and
 * parsing each one into its field type.
 */
using System;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    public class ZleceniaRachunkiRow
    {
        public Guid ID_RACHUNKU;
        public Guid ID_UMOWY;
        public Guid ID_WNIOSKU;
        public DateTime DATA_UTWORZENIA;
        public DateTime DATA_WYDRUKOWANIA;
        public DateTime DATA_ANULOWANIA;
        /// <summary>
        /// Parsed with Convert.ToBoolean, which accepts only "True" or "False" in any case. A "T"
        /// in this column throws FormatException, and DODANIE_KWOTY follows the same rule.
        /// </summary>
        public bool EDYCJA_KWOTY;
        public bool DODANIE_KWOTY;
        public decimal KWOTA_UMOWY;
        public int LICZBA_GODZIN_MAX;
        public decimal MIN_GODZ;
        /// <summary>
        /// Only the exact text "T" gives true. Any other non-empty text, lowercase "t" included,
        /// gives false. NA_GODZINE follows the same rule.
        /// </summary>
        public bool ROZLICZENIE_NETTO;
        public int ROK;
        public int MIESIAC;
        public bool NA_GODZINE = false;
        /// <summary>
        /// This field is nullable, so an empty cell leaves it null rather than DateTime.MinValue,
        /// unlike the other dates.
        /// </summary>
        public DateTime? DATA_WYPLATY = null;
        public string NAZWISKO;
        public string IMIE;
       
        public ZleceniaRachunkiRow()
        {

        }

        /// <summary>
        /// Reads cells 1 to 5, 8, 9, 16, 18, 20, 22 to 24, 27, 30, 31, 33 and 34, so the row needs
        /// at least 35 cells. Numbers parse with the current culture. For example, "1,5" under a
        /// culture whose decimal separator is "." is read as 15, because the comma counts as a
        /// group separator.
        /// </summary>
        public ZleceniaRachunkiRow(TableCellCollection gridRow)
        {
            // ID_RACHUNKU
            if (gridRow[1].Text != "&nbsp;") ID_RACHUNKU = new Guid(gridRow[1].Text);
            // ID_UMOWY
            if (gridRow[2].Text != "&nbsp;") ID_UMOWY = new Guid(gridRow[2].Text);
            // ID_WNIOSKU
            if (gridRow[3].Text != "&nbsp;") ID_WNIOSKU = new Guid(gridRow[3].Text);
            // Names are copied without the "&nbsp;" check, so an empty cell gives the literal
            // "&nbsp;" and never null.
            NAZWISKO = gridRow[4].Text;
            // An empty name cell stores the literal "&nbsp;", so code that checks these names for
            // null or "" will not see it as empty.
            IMIE = gridRow[5].Text;
            // ROK
            if (gridRow[8].Text != "&nbsp;") ROK = Convert.ToInt32(gridRow[8].Text);
            // MIESIAC
            if (gridRow[9].Text != "&nbsp;") MIESIAC = Convert.ToInt32(gridRow[9].Text);
            // DATA_UTWORZENIA
            if (gridRow[16].Text != "&nbsp;") DATA_UTWORZENIA = Convert.ToDateTime(gridRow[16].Text);
            // DATA_WYDRUKOWANIA
            if (gridRow[18].Text != "&nbsp;") DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[18].Text);
            // DATA_ANULOWANIA
            if (gridRow[20].Text != "&nbsp;") DATA_ANULOWANIA = Convert.ToDateTime(gridRow[20].Text);
            // EDYCJA_KWOTY
            if (gridRow[22].Text != "&nbsp;") EDYCJA_KWOTY = Convert.ToBoolean(gridRow[22].Text);
            // DODANIE_KWOTY
            if (gridRow[23].Text != "&nbsp;") DODANIE_KWOTY = Convert.ToBoolean(gridRow[23].Text);
            // KWOTA_UMOWY
            if (gridRow[24].Text != "&nbsp;") KWOTA_UMOWY = Convert.ToDecimal(gridRow[24].Text);
            // LICZBA_GODZIN_MAX
            if (gridRow[30].Text != "&nbsp;") LICZBA_GODZIN_MAX = Convert.ToInt32(gridRow[30].Text);
            // MIN_GODZ
            if (gridRow[31].Text != "&nbsp;") MIN_GODZ = Convert.ToDecimal(gridRow[31].Text);
            // ROZLICZENIE_NETTO
            if (gridRow[27].Text != "&nbsp;") ROZLICZENIE_NETTO = gridRow[27].Text == "T";
            // NA_GODZINE
            if (gridRow[33].Text != "&nbsp;") NA_GODZINE = gridRow[33].Text == "T";
            // DATA_WYPLATY
            if (gridRow[34].Text != "&nbsp;") DATA_WYPLATY = Convert.ToDateTime(gridRow[34].Text);
        }
    }
}
