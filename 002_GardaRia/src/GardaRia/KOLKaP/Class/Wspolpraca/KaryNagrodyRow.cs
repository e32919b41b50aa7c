/*
 * Copies one rendered grid row into a flat record of public fields. The grid constructor reads
 * cells by fixed position, skips any cell whose text is the HTML placeholder &nbsp;, and converts
 * the rest to Guid, DateTime, decimal or string. Fields for skipped or unread cells keep their
 * type defaults, so Guid.Empty, DateTime.MinValue, 0 and null mean no value came from the grid.
 */
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
	public class KaryNagrodyRow
    {
         public Guid ID_KARY_NAGRODY;
         public Guid ID_UMOWY;
         public Guid ID_UMOWY_SLOWNIK;
         public Guid ID_MPZ;
         public string RODZAJ ;
         public string UZASADNIENIE ;
         public string OPINIA_AP ;
         public string STANOWISKO ;
         public string JEDNOSTKA ;
         public decimal KWOTA;
         public DateTime DATA_AKCEPTACJI_OSTAT ;
         public string OPINIA_PZ ;
         public string OPINIA_ZARZ ;
         public DateTime DATA_WPROWADZENIA ;
         public DateTime DATA_OPINII_AP;
         public DateTime DATA_OPINII_PZ ;
        public DateTime DATA_WYDRUKOWANIA ;
         public DateTime DATA_PODPISANIA ;
         public DateTime DATA_ANULOWANIA ;
         public DateTime DATA_WYPELNIENIA ;

         public string NAZWISKO ;
         public string IMIE ;
         public string KJ ;
         public string PZ ;
         public string AP ;       
         public string PAK ;
         public string ZARZAD ;       
         public string STATUS ;
         public DateTime DATA_ODRZUCENIA_OSTAT;
         public string STATUS_KOD;
         public Guid ID_ETAPU;
         public string DO_PZ_ZA;
         /// <summary>
         /// Leaves every field at its default so a caller can fill the record by hand.
         /// </summary>
         public KaryNagrodyRow()
         {

         }
        /// <summary>
        /// Cell positions are fixed: cell 0 and cells 5, 6, 11, 12 and 18 are never read, and the
        /// highest index used is 37, so the row needs at least 38 cells. The order here must match
        /// the grid's column order, because a moved column either lands in the wrong field or fails
        /// to parse.
        /// </summary>
        public KaryNagrodyRow(TableCellCollection gridRow)
        {
            // An empty bound cell renders as the literal text &nbsp;, so this check stands for a
            // missing value. Any other text that is not a Guid makes the Guid constructor throw
            // FormatException, which is not caught and stops building the whole row.
            if (gridRow[1].Text != "&nbsp;") ID_KARY_NAGRODY = new Guid(gridRow[1].Text);
            if (gridRow[2].Text != "&nbsp;") ID_UMOWY = new Guid(gridRow[2].Text);
            if (gridRow[3].Text != "&nbsp;") NAZWISKO = gridRow[3].Text;
            if (gridRow[4].Text != "&nbsp;") IMIE = gridRow[4].Text;

            if (gridRow[7].Text != "&nbsp;") UZASADNIENIE = gridRow[7].Text;
            if (gridRow[8].Text != "&nbsp;") OPINIA_AP = gridRow[8].Text;
            if (gridRow[9].Text != "&nbsp;") RODZAJ = gridRow[9].Text;
            // Only the amount parse is wrapped. The current culture's currency symbol is stripped
            // first, e.g. under en-US "$1,250.00" becomes "1,250.00" and parses to 1250.00. Text
            // that still fails to parse is swallowed, and KWOTA stays 0.
            if (gridRow[10].Text != "&nbsp;") try
                {
                    KWOTA = Convert.ToDecimal(gridRow[10].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[13].Text != "&nbsp;") STANOWISKO = gridRow[13].Text;
            if (gridRow[14].Text != "&nbsp;") JEDNOSTKA = gridRow[14].Text;
            // Dates are parsed with the current culture, and unlike the amount, a malformed date
            // throws out of the constructor.
            if (gridRow[15].Text != "&nbsp;") DATA_OPINII_AP = Convert.ToDateTime(gridRow[15].Text);
            if (gridRow[16].Text != "&nbsp;") DATA_OPINII_PZ = Convert.ToDateTime(gridRow[16].Text);
            if (gridRow[17].Text != "&nbsp;") DATA_AKCEPTACJI_OSTAT = Convert.ToDateTime(gridRow[17].Text);

            if (gridRow[19].Text != "&nbsp;") OPINIA_PZ = gridRow[19].Text;
            if (gridRow[20].Text != "&nbsp;") OPINIA_ZARZ = gridRow[20].Text;
            if (gridRow[21].Text != "&nbsp;") DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[21].Text);
            if (gridRow[22].Text != "&nbsp;") DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[22].Text);
            if (gridRow[23].Text != "&nbsp;") DATA_PODPISANIA = Convert.ToDateTime(gridRow[23].Text);
            if (gridRow[24].Text != "&nbsp;") DATA_ANULOWANIA = Convert.ToDateTime(gridRow[24].Text);
            if (gridRow[25].Text != "&nbsp;") DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[25].Text);
            if (gridRow[26].Text != "&nbsp;") KJ = gridRow[26].Text;
            if (gridRow[27].Text != "&nbsp;") PZ = gridRow[27].Text;
            if (gridRow[28].Text != "&nbsp;") AP = gridRow[28].Text;
            if (gridRow[29].Text != "&nbsp;") ZARZAD = gridRow[29].Text;

            if (gridRow[30].Text != "&nbsp;") STATUS = gridRow[30].Text;
            if (gridRow[31].Text != "&nbsp;") DATA_ODRZUCENIA_OSTAT = Convert.ToDateTime(gridRow[31].Text);
            if (gridRow[32].Text != "&nbsp;") PAK = gridRow[32].Text;
            if (gridRow[33].Text != "&nbsp;") ID_MPZ = new Guid(gridRow[33].Text);
            if (gridRow[34].Text != "&nbsp;") STATUS_KOD = gridRow[34].Text;
            if (gridRow[35].Text != "&nbsp;") ID_ETAPU = new Guid(gridRow[35].Text);
            if (gridRow[36].Text != "&nbsp;") ID_UMOWY_SLOWNIK = new Guid(gridRow[36].Text);
            if (gridRow[37].Text != "&nbsp;") DO_PZ_ZA = gridRow[37].Text;
        }
    }
}
