/*
 * Holds one row of a second grid layout as public typed fields and picks a routing string from the
 * row's status code and flags. The constructor maps fixed cell indexes of a TableCellCollection to
 * fields. It treats "&nbsp;" as a missing value and converts text to Guid, DateTime, decimal, int
 * or string. ZwrocAktywnaFunkcje then reads STATUS_KOD and the KJ, AP, PZ, ZARZAD, PAK, AK and
 * DO_OPINII_ZARZ_PO_KJ fields set by the constructor. Here each status also needs its own flag to
 * be set. The cell layout differs from WspolpracaCPRow's, so the two constructors cannot be
 * swapped for the same grid.
 */
namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Globalization;
    /// <summary>
    /// Fields left unset keep Guid.Empty, DateTime.MinValue, 0 or null. Only the TELEFON and
    /// KILOMETRY fields start at a MinValue marker, so only their absence is visible.
    /// </summary>
    public class WspolpracaRow
    {
        #region Współpraca Zmiany

        //==============================START Zmiany=====================================

        public Guid ID_ZMIANY;
        public Guid ID_UMOWY;
        public Guid ID_MPZ;
        public Guid ID_STANOWISKA;
        public Guid ID_MPZ_NEW;
        public Guid ID_STANOWISKA_NEW;

        /// <summary>
        /// These texts come from cells 9 to 12. The matching Guid fields above come from cells 2 to
        /// 5, so the grid must keep both groups in step.
        /// </summary>
        public string OLD_JEDNOSTKA;
        public string NEW_JEDNOSTKA;
        public string OLD_STANOWISKO;
        public string NEW_STANOWISKO;
        public string UZASADNIENIE;
        public decimal KWOTA;
        public decimal KWOTA_NEW;
        public decimal PODWYZKA;

        public DateTime DATA_AKCEPTACJI;
        public DateTime DATA_AKCEPTACJI_OSTAT;
        public DateTime DATA_WYPELNIENIA;
        public DateTime DATA_ZMIANY;

        public Guid ID_PRAWA;
        public Guid ID_OKRESU;

        public string NAZWA_OKRESU;

        public string OPINIA_ZP;

        //===========================Dodatkowe Pola

        public string NAZWISKO;
        public string IMIE;

        /// <summary>
        /// The KJ, PZ, AP and ZARZAD flags come from cells 28 to 31, which are read only when the
        /// row is long enough. When they are absent they stay null, and ZwrocAktywnaFunkcje returns
        /// x.
        /// </summary>
        public string KJ;
        public string PZ;
        public string AP;
        public string PRW;
        public string ZARZAD;

        public DateTime DATA_OPINII_AP;
        public DateTime DATA_OPINII_PZ;

        public string OPINIA_PZ;

        public Guid ID_UMOWY_NEW;
        public DateTime DATA_WYDRUKOWANIA;
        public DateTime DATA_PODPISANIA;
        public DateTime DATA_ANULOWANIA;
        public string PRACA;
        public string ZLECENIE;
        public string DZIELO;
        public string FAKTURA;
        public string MENADZERSKA;
        public DateTime DATA_ODRZUCENIA_OSTAT;
        public DateTime DATA_WPROWADZENIA;
        public string PAK;
        public Guid ID_UMOWY_SLOWNIK;
        public string STATUS;
        /// <summary>
        /// Filled by Convert.ToDecimal with no currency stripping and no catch. The text form is
        /// held separately in ULAMEK_ETAT_STRING.
        /// </summary>
        public decimal ULAMEK_ETAT;
        public string DO_PZ_ZA;
        public string ULAMEK_ETAT_STRING;
        public string ULAMEK_ETAT_STRING_NEW;
        public Guid ID_ETATU;
        public Guid ID_ETATU_NEW;
        public decimal ULAMEK_ETAT_NEW;
        public string DO_OPINII_ZARZ_PO_KJ;
        public string AK;
        public string OPINIA_ZA;
        public Guid ID_SCHEMATU;
        public Guid ID_STANOWISKA_APLIKACJI;
        public Guid ID_KTH_ALT;
        public Guid ID_MPZ_PRAW;
        public DateTime DATA_ODRZUCENIA_PZ;
        public DateTime DATA_ZMIANY_DATY_Z_UMOWY;
        public DateTime DATA_USTAWIENIA_PRAW;
        /// <summary>
        /// A cell that is "&amp;nbsp;" or fails to parse leaves these values at MinValue rather
        /// than 0.
        /// </summary>
        public decimal TELEFON_NEW = decimal.MinValue;
        public decimal TELEFON_OLD = decimal.MinValue;
        public decimal TELEFON_MODEM_NEW = decimal.MinValue;
        public decimal TELEFON_MODEM_OLD = decimal.MinValue;
        public int KILOMETRY_NEW = int.MinValue;
        public int KILOMETRY_OLD = int.MinValue;
        /// <summary>
        /// STATUS_KOD (cell 78) drives ZwrocAktywnaFunkcje. STATUS holds separate text from cell
        /// 54.
        /// </summary>
        public string STATUS_KOD;
        public string NAZWA_SCHEMATU;
        public Guid ID_ETAPU;
        public string OKRES_UMOWY_NEW;
        public string OKRES_UMOWY_OLD;
        public Guid ID_OKRESU_UMOWY_NEW;
        public Guid ID_OKRESU_UMOWY_OLD;
        public WspolpracaRow()
        {
        }

        /// <summary>
        /// Reads cells 1 to 83 by fixed index. Cells 24 to 31 are skipped on a shorter row. From
        /// cell 33 onward every index is read without a check, so the row needs at least 84 cells
        /// or the indexer throws. Cells 0, 8, 32, 34 and 36 to 39 are never read.
        /// </summary>
        public WspolpracaRow(TableCellCollection gridRow)
        {
            // The grid renders an empty cell as "&nbsp;", so that text marks a missing value. Any
            // other text that is not a valid Guid makes the Guid constructor throw, and the
            // exception leaves this constructor.
            if (gridRow[1].Text != "&nbsp;")
                ID_ZMIANY = new Guid(gridRow[1].Text);
            if (gridRow[2].Text != "&nbsp;")
                ID_STANOWISKA_NEW = new Guid(gridRow[2].Text);
            if (gridRow[3].Text != "&nbsp;")
                ID_MPZ_NEW = new Guid(gridRow[3].Text);
            if (gridRow[4].Text != "&nbsp;")
                ID_STANOWISKA = new Guid(gridRow[4].Text);
            if (gridRow[5].Text != "&nbsp;")
                ID_MPZ = new Guid(gridRow[5].Text);
            if (gridRow[6].Text != "&nbsp;")
                NAZWISKO = gridRow[6].Text;
            if (gridRow[7].Text != "&nbsp;")
                IMIE = gridRow[7].Text;
            // Cell 10 is read before cell 9. Each assignment stands alone, so this order has no
            // effect on the result.
            if (gridRow[10].Text != "&nbsp;")
                NEW_JEDNOSTKA = gridRow[10].Text;
            if (gridRow[9].Text != "&nbsp;")
                OLD_JEDNOSTKA = gridRow[9].Text;
            if (gridRow[11].Text != "&nbsp;")
                OLD_STANOWISKO = gridRow[11].Text;
            if (gridRow[12].Text != "&nbsp;")
                NEW_STANOWISKO = gridRow[12].Text;
            if (gridRow[13].Text != "&nbsp;")
                OKRES_UMOWY_OLD = gridRow[13].Text;
            if (gridRow[14].Text != "&nbsp;")
                OKRES_UMOWY_NEW = gridRow[14].Text;
            if (gridRow[15].Text != "&nbsp;")
                try
                {
                    // Example with en-US as the current culture: "$3,000.00" loses its "$" and
                    // parses to 3000.00. Unparseable text is swallowed and leaves KWOTA at 0.
                    KWOTA = decimal.Parse(gridRow[15].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[16].Text != "&nbsp;")
                try
                {
                    KWOTA_NEW = decimal.Parse(gridRow[16].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[17].Text != "&nbsp;")
                try
                {
                    // PODWYZKA is read from its own cell, not derived as KWOTA_NEW minus KWOTA.
                    PODWYZKA = decimal.Parse(gridRow[17].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            // Convert.ToDateTime uses the current culture and is not caught, so a malformed date
            // text aborts the constructor.
            if (gridRow[18].Text != "&nbsp;")
                DATA_ZMIANY = Convert.ToDateTime(gridRow[18].Text);
            if (gridRow[19].Text != "&nbsp;")
                UZASADNIENIE = gridRow[19].Text;
            if (gridRow[20].Text != "&nbsp;")
                ID_UMOWY = new Guid(gridRow[20].Text);
            if (gridRow[21].Text != "&nbsp;")
                DATA_AKCEPTACJI = Convert.ToDateTime(gridRow[21].Text);
            if (gridRow[22].Text != "&nbsp;")
                DATA_AKCEPTACJI_OSTAT = Convert.ToDateTime(gridRow[22].Text);
            if (gridRow[23].Text != "&nbsp;")
                DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[23].Text);
            // Each guard checks the count its own index needs. Count >= 25 is exactly what makes
            // index 24 valid.
            if (gridRow.Count >= 25 && gridRow[24].Text != "&nbsp;")
                OPINIA_ZP = gridRow[24].Text;
            if (gridRow.Count >= 26 && gridRow[25].Text != "&nbsp;")
                ID_PRAWA = new Guid(gridRow[25].Text);
            if (gridRow.Count >= 27 && gridRow[26].Text != "&nbsp;")
                ID_OKRESU = new Guid(gridRow[26].Text);
            if (gridRow.Count >= 28 && gridRow[27].Text != "&nbsp;")
                NAZWA_OKRESU = gridRow[27].Text;
            if (gridRow.Count >= 29 && gridRow[28].Text != "&nbsp;")
                KJ = gridRow[28].Text;
            if (gridRow.Count >= 30 && gridRow[29].Text != "&nbsp;")
                PZ = gridRow[29].Text;
            if (gridRow.Count >= 31 && gridRow[30].Text != "&nbsp;")
                AP = gridRow[30].Text;
            if (gridRow.Count >= 32 && gridRow[31].Text != "&nbsp;")
                ZARZAD = gridRow[31].Text;

            // No count check applies from here on. Cell 33 is read directly, as is every later
            // index.
            if (gridRow[33].Text != "&nbsp;")
                DATA_OPINII_AP = Convert.ToDateTime(gridRow[33].Text);
            if (gridRow[35].Text != "&nbsp;")
                DATA_OPINII_PZ = Convert.ToDateTime(gridRow[35].Text);
            if (gridRow[40].Text != "&nbsp;")
                OPINIA_PZ = gridRow[40].Text;
            if (gridRow[41].Text != "&nbsp;")
                ID_UMOWY_NEW = new Guid(gridRow[41].Text);
            if (gridRow[42].Text != "&nbsp;")
                DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[42].Text);
            if (gridRow[43].Text != "&nbsp;")
                DATA_PODPISANIA = Convert.ToDateTime(gridRow[43].Text);
            if (gridRow[44].Text != "&nbsp;")
                DATA_ANULOWANIA = Convert.ToDateTime(gridRow[44].Text);
            if (gridRow[45].Text != "&nbsp;")
                PRACA = gridRow[45].Text;
            if (gridRow[46].Text != "&nbsp;")
                ZLECENIE = gridRow[46].Text;
            if (gridRow[47].Text != "&nbsp;")
                DZIELO = gridRow[47].Text;
            if (gridRow[48].Text != "&nbsp;")
                FAKTURA = gridRow[48].Text;
            if (gridRow[49].Text != "&nbsp;")
                MENADZERSKA = gridRow[49].Text;
            if (gridRow[50].Text != "&nbsp;")
                DATA_ODRZUCENIA_OSTAT = Convert.ToDateTime(gridRow[50].Text);
            if (gridRow[51].Text != "&nbsp;")
                DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[51].Text);
            if (gridRow[52].Text != "&nbsp;")
                PAK = gridRow[52].Text;
            if (gridRow[53].Text != "&nbsp;")
                ID_UMOWY_SLOWNIK = new Guid(gridRow[53].Text);
            if (gridRow[54].Text != "&nbsp;")
                STATUS = gridRow[54].Text;
            // Unlike the amounts, this value keeps any currency symbol and is not wrapped in try.
            // Text Convert.ToDecimal rejects in cell 55 or 61 throws out of the constructor.
            if (gridRow[55].Text != "&nbsp;")
                ULAMEK_ETAT = Convert.ToDecimal(gridRow[55].Text);
            if (gridRow[56].Text != "&nbsp;")
                DO_PZ_ZA = gridRow[56].Text;
            if (gridRow[57].Text != "&nbsp;")
                ULAMEK_ETAT_STRING = gridRow[57].Text;
            if (gridRow[58].Text != "&nbsp;")
                ULAMEK_ETAT_STRING_NEW = gridRow[58].Text;
            if (gridRow[59].Text != "&nbsp;")
                ID_ETATU = new Guid(gridRow[59].Text);
            if (gridRow[60].Text != "&nbsp;")
                ID_ETATU_NEW = new Guid(gridRow[60].Text);
            if (gridRow[61].Text != "&nbsp;")
                ULAMEK_ETAT_NEW = Convert.ToDecimal(gridRow[61].Text);
            if (gridRow[62].Text != "&nbsp;")
                DO_OPINII_ZARZ_PO_KJ = gridRow[62].Text;
            if (gridRow[63].Text != "&nbsp;")
                AK = gridRow[63].Text;
            if (gridRow[64].Text != "&nbsp;")
                OPINIA_ZA = gridRow[64].Text;
            if (gridRow[65].Text != "&nbsp;")
                ID_SCHEMATU = new Guid(gridRow[65].Text);
            if (gridRow[66].Text != "&nbsp;")
                ID_STANOWISKA_APLIKACJI = new Guid(gridRow[66].Text);
            if (gridRow[67].Text != "&nbsp;")
                ID_KTH_ALT = new Guid(gridRow[67].Text);
            if (gridRow[68].Text != "&nbsp;")
                ID_MPZ_PRAW = new Guid(gridRow[68].Text);
            if (gridRow[69].Text != "&nbsp;")
                DATA_ODRZUCENIA_PZ = Convert.ToDateTime(gridRow[69].Text);
            if (gridRow[70].Text != "&nbsp;")
                DATA_ZMIANY_DATY_Z_UMOWY = Convert.ToDateTime(gridRow[70].Text);
            if (gridRow[71].Text != "&nbsp;")
                try
                {
                    // Parsed like the amounts, but a failure leaves TELEFON_NEW at
                    // decimal.MinValue instead of 0.
                    TELEFON_NEW = decimal.Parse(gridRow[71].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[72].Text != "&nbsp;")
                try
                {
                    TELEFON_OLD = decimal.Parse(gridRow[72].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[73].Text != "&nbsp;")
                try
                {
                    TELEFON_MODEM_NEW = decimal.Parse(gridRow[73].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[74].Text != "&nbsp;")
                try
                {
                    TELEFON_MODEM_OLD = decimal.Parse(gridRow[74].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[75].Text != "&nbsp;")
                try
                {
                    // int.Parse takes only a plain integer. "85" gives 85, while "1,085" or "85.5"
                    // throw, and the field stays int.MinValue.
                    KILOMETRY_NEW = int.Parse(gridRow[75].Text);
                }
                catch { }
            if (gridRow[76].Text != "&nbsp;")
                try
                {
                    KILOMETRY_OLD = int.Parse(gridRow[76].Text);
                }
                catch { }

            if (gridRow[77].Text != "&nbsp;")
                DATA_USTAWIENIA_PRAW = Convert.ToDateTime(gridRow[77].Text);
            if (gridRow[78].Text != "&nbsp;")
                STATUS_KOD = gridRow[78].Text;
            if (gridRow[79].Text != "&nbsp;")
                NAZWA_SCHEMATU = gridRow[79].Text;
            // A non-empty cell that is not Guid text throws here, as at every other Guid cell.
            if (gridRow[80].Text != "&nbsp;")
                ID_ETAPU = new Guid(gridRow[80].Text);
            if (gridRow[81].Text != "&nbsp;")
                PRW = gridRow[81].Text;
            if (gridRow[82].Text != "&nbsp;")
                ID_OKRESU_UMOWY_NEW = new Guid(gridRow[82].Text);
            if (gridRow[83].Text != "&nbsp;")
                ID_OKRESU_UMOWY_OLD = new Guid(gridRow[83].Text);

        }

        /// <summary>
        /// Funkcja zwraca aktywne funkcje w danym węźle:
        /// KJ, AP, PZ, ZARZAD
        /// </summary>
        /// <param name="wr"></param>
        /// <returns></returns>
        public static string ZwrocAktywnaFunkcje(WspolpracaRow wr)
        {
            // Each status except WPR returns its code only when the matching flag equals "T" in
            // any case. For example, STATUS_KOD "DO_PZ" with PZ "t" gives "PZ", but with PZ "N" it
            // gives x.
            bool nKJ = false;
            bool nAP = false;
            bool nPZ = false;
            bool nZARZAD = false;
            bool nPAK = false;
            bool nAK = false;
            bool nDO_OPINII_ZARZ_PO_KJ = false;
            try
            {
                // All seven flags are read before any status check. A null flag field, or a null
                // wr, throws, the catch swallows it, and the result is x even when STATUS_KOD is
                // "WPR".
                nKJ = wr.KJ.ToUpper() == "T";
                nAP = wr.AP.ToUpper() == "T";
                nPZ = wr.PZ.ToUpper() == "T";
                nZARZAD = wr.ZARZAD.ToUpper() == "T";
                nPAK = wr.PAK.ToUpper() == "T";
                nAK = wr.AK.ToUpper() == "T";
                nDO_OPINII_ZARZ_PO_KJ = wr.DO_OPINII_ZARZ_PO_KJ.ToUpper() == "T";

                // WPR returns PAK_KJ without checking any flag, but only if all seven flags above
                // were read without error.
                if (wr.STATUS_KOD == "WPR")
                {
                    return "PAK_KJ";
                }
                else if (wr.STATUS_KOD == "DO_KJ" && nKJ)
                {
                    return "KJ";
                }
                else if (wr.STATUS_KOD == "DO_AP" && nAP)
                {
                    return "AP";
                }
                else if (wr.STATUS_KOD == "DO_PZ" && nPZ)
                {
                    return "PZ";
                }
                else if (wr.STATUS_KOD == "DO_ZA" && nZARZAD)
                {
                    return "ZA";
                }
            }
            catch (Exception)
            {

            }

            // Reached when no branch matched or an exception was caught. DO_PRW has no branch here
            // and ends in x, though WspolpracaCPRow returns PRW for it.
            return "x";
        }
    }


    //==============================END Zmiany=====================================
    #endregion

}
