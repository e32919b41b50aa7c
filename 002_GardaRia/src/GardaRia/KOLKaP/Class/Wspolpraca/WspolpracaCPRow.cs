/*
 * Holds one row of a web grid as public typed fields and maps the row's status code to a short
 * routing string. The constructor reads fixed cell positions of a TableCellCollection. It skips
 * any cell whose text is "&nbsp;" and converts the rest to a Guid, DateTime, decimal, int or
 * string. The static ZwrocAktywnaFunkcje then reads STATUS_KOD and the flag strings that the
 * constructor filled. Every field is tied to one cell index, so the grid's column order and this
 * constructor have to change together. The parameterless constructor leaves every field at its
 * default, for code that fills the fields by hand.
 */
namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// A field not found in the grid keeps its default: Guid.Empty, DateTime.MinValue, 0 or null.
    /// Only the TELEFON and KILOMETRY fields start at a separate MinValue marker.
    /// </summary>
    public class WspolpracaCPRow
    {
        #region Współpraca Zmiany

        //==============================START Zmiany=====================================

        public Guid ID_ZMIANY;
        public Guid ID_UMOWY;
        public Guid ID_PRACOWNIKA;
        public string IMIE;
        public string NAZWISKO;
        public string PRACOWNIK;
        public string PESEL;
        public string NIP;
        public DateTime DATA_ZMIANY;
        public Guid ID_UMOWY_NEW;

        /// <summary>
        /// ZwrocAktywnaFunkcje calls a method on each of these flag strings, and also on BLOKADA,
        /// AK and DO_OPINII_ZARZ_PO_KJ below. If any of them is null, that method returns x.
        /// </summary>
        public string PAK;
        public string KJ;
        public string PZ;
        public string AP;
        public string ZARZAD;
        public string PRW;
        public DateTime DATA_WPROWADZENIA;
        public DateTime DATA_WYPELNIENIA;
        public DateTime DATA_AKCEPTACJI_KJ;
        public DateTime DATA_ODRZUCENIA_PZ;
        public DateTime DATA_AKCEPTACJI_PZ;
        public DateTime DATA_AKCEPTACJI_ZA;
        public DateTime DATA_ODRZUCENIA_ZA;
        public DateTime DATA_AKCEPTACJI_AP;
        public DateTime DATA_AKCEPTACJI_PRW;

        public DateTime DATA_WYDRUKOWANIA;
        public DateTime DATA_PODPISANIA;
        public DateTime DATA_ANULOWANIA;
        public DateTime DATA_REALIZACJI;
        public string MENADZERSKA;
        public Guid ID_UMOWY_SLOWNIK;
        public string STATUS;
        public string DO_PZ_ZA;
        /// <summary>
        /// These amounts are parsed after the current culture's currency symbol is removed. Text
        /// that still fails to parse leaves the amount at 0.
        /// </summary>
        public decimal KWOTA_OLD;
        public decimal KWOTA_NEW;
        public decimal PODWYZKA;
        public string UZASADNIENIE;
        public string BLOKADA;
        public string DO_OPINII_ZARZ_PO_KJ;
        public string AK;
        public string OPINIA_ZA;
        public string OPINIA_PRW;

        public Guid ID_MPZ;
        public Guid ID_STANOWISKA;
        /// <summary>
        /// These fields start at MinValue rather than 0. A cell that is "&amp;nbsp;" or does not
        /// parse leaves MinValue in place, so a missing value can be told apart from a stored zero.
        /// </summary>
        public decimal TELEFON_NEW = decimal.MinValue;
        public decimal TELEFON_OLD = decimal.MinValue;
        public decimal TELEFON_MODEM_NEW = decimal.MinValue;
        public decimal TELEFON_MODEM_OLD = decimal.MinValue;
        public int KILOMETRY_NEW = int.MinValue;
        public int KILOMETRY_OLD = int.MinValue;
        /// <summary>
        /// ZwrocAktywnaFunkcje compares this field exactly and case-sensitively to choose its
        /// result.
        /// </summary>
        public string STATUS_KOD;
        public Guid ID_STANOWISKA_NEW;
        public string STANOWISKO_NEW;
        public Guid ID_MPZ_NEW;
        public string MPZ_NEW;
        public string STANOWISKO;
        public string MPZ;
        public Guid ID_SCHEMATU;
        public Guid ID_STANOWISKA_APLIKACJI;
        public Guid ID_MPZ_PRAW;
        public DateTime DATA_USTAWIENIA_PRAW;
        public Guid ID_KTH_ALT;
        public string NAZWA_SCHEMATU;
        public string OPINIA_AP_PRZED_ZA_ZWZCP;
        public string OPINIA_PRAWNIKA_ZWZCP;
        public string OPINIA_AP;
        public string OPINIA_PZ;
        public Guid ID_ETAPU;


        /// <summary>
        /// Every field keeps its default. Calling ZwrocAktywnaFunkcje on such an object returns x,
        /// because KJ is still null and the first ToUpper throws.
        /// </summary>
        public WspolpracaCPRow()
        {
        }

        /// <summary>
        /// Cell 78 is read without a count check, so the row needs at least 79 cells or the indexer
        /// throws. Cells 0, 7, 10, 11, 19, 21, 24, 26, 28, 30, 32 and 37 are never read.
        /// </summary>
        public WspolpracaCPRow(TableCellCollection gridRow)
        {
            // "&nbsp;" is how the grid renders an empty cell. A field with that text keeps its
            // default value. Malformed Guid or date text throws out of the constructor.
            if (gridRow[1].Text != "&nbsp;")
                ID_ZMIANY = new Guid(gridRow[1].Text);
            if (gridRow[2].Text != "&nbsp;")
                ID_UMOWY = new Guid(gridRow[2].Text);
            if (gridRow[3].Text != "&nbsp;")
                ID_PRACOWNIKA = new Guid(gridRow[3].Text);
            if (gridRow[4].Text != "&nbsp;")
                ID_UMOWY_NEW = new Guid(gridRow[4].Text);
            if (gridRow[5].Text != "&nbsp;")
                NAZWISKO = gridRow[5].Text;
            if (gridRow[6].Text != "&nbsp;")
                IMIE = gridRow[6].Text;
            if (gridRow[8].Text != "&nbsp;")
                PESEL = gridRow[8].Text;
            if (gridRow[9].Text != "&nbsp;")
                NIP = gridRow[9].Text;
            // Convert.ToDateTime parses with the current culture, so the grid must render dates in
            // a form that culture accepts. Unlike the amounts, a failed date parse is not caught
            // and aborts the whole constructor.
            if (gridRow[12].Text != "&nbsp;")
                DATA_ZMIANY = Convert.ToDateTime(gridRow[12].Text);
            if (gridRow[13].Text != "&nbsp;")
                try
                {
                    // Example with en-US as the current culture: "$1,250.50" becomes "1,250.50"
                    // and parses to 1250.50. Text such as "n/a" throws, the empty catch swallows
                    // the exception, and KWOTA_OLD stays 0.
                    KWOTA_OLD = decimal.Parse(gridRow[13].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[14].Text != "&nbsp;")
                try
                {
                    KWOTA_NEW = decimal.Parse(gridRow[14].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[15].Text != "&nbsp;")
                try
                {
                    // PODWYZKA comes from its own cell and is not computed from KWOTA_NEW and
                    // KWOTA_OLD, so the three values agree only as far as the grid's data does.
                    PODWYZKA = decimal.Parse(gridRow[15].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[16].Text != "&nbsp;")
                UZASADNIENIE = gridRow[16].Text;
            if (gridRow[17].Text != "&nbsp;")
                DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[17].Text);
            if (gridRow[18].Text != "&nbsp;")
                DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[18].Text);
            if (gridRow[20].Text != "&nbsp;")
                DATA_AKCEPTACJI_KJ = Convert.ToDateTime(gridRow[20].Text);
            if (gridRow[22].Text != "&nbsp;")
                DATA_ODRZUCENIA_PZ = Convert.ToDateTime(gridRow[22].Text);
            if (gridRow[23].Text != "&nbsp;")
                DATA_AKCEPTACJI_PZ = Convert.ToDateTime(gridRow[23].Text);
            if (gridRow[25].Text != "&nbsp;")
                DATA_AKCEPTACJI_ZA = Convert.ToDateTime(gridRow[25].Text);
            if (gridRow[27].Text != "&nbsp;")
                DATA_ODRZUCENIA_ZA = Convert.ToDateTime(gridRow[27].Text);
            if (gridRow[29].Text != "&nbsp;")
                DATA_AKCEPTACJI_AP = Convert.ToDateTime(gridRow[29].Text);
            if (gridRow[31].Text != "&nbsp;")
                DATA_AKCEPTACJI_PRW = Convert.ToDateTime(gridRow[31].Text);
            if (gridRow[33].Text != "&nbsp;")
                DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[33].Text);
            if (gridRow[34].Text != "&nbsp;")
                DATA_PODPISANIA = Convert.ToDateTime(gridRow[34].Text);
            if (gridRow[35].Text != "&nbsp;")
                DATA_ANULOWANIA = Convert.ToDateTime(gridRow[35].Text);
            if (gridRow[36].Text != "&nbsp;")
                DATA_REALIZACJI = Convert.ToDateTime(gridRow[36].Text);
            if (gridRow[38].Text != "&nbsp;")
                STATUS = gridRow[38].Text;
            if (gridRow[39].Text != "&nbsp;")
                MENADZERSKA = gridRow[39].Text;
            // Any Guid cell that is neither "&nbsp;" nor valid Guid text throws out of the
            // constructor. Fields assigned before that point stay set on an object the caller
            // never receives.
            if (gridRow[40].Text != "&nbsp;")
                ID_UMOWY_SLOWNIK = new Guid(gridRow[40].Text);
            if (gridRow[41].Text != "&nbsp;")
                DO_PZ_ZA = gridRow[41].Text;
            if (gridRow[42].Text != "&nbsp;")
                PAK = gridRow[42].Text;
            if (gridRow[43].Text != "&nbsp;")
                KJ = gridRow[43].Text;
            if (gridRow[44].Text != "&nbsp;")
                PZ = gridRow[44].Text;
            if (gridRow[45].Text != "&nbsp;")
                AP = gridRow[45].Text;
            if (gridRow[46].Text != "&nbsp;")
                ZARZAD = gridRow[46].Text;
            if (gridRow[47].Text != "&nbsp;")
                PRW = gridRow[47].Text;
            if (gridRow[48].Text != "&nbsp;")
                BLOKADA = gridRow[48].Text;
            if (gridRow[49].Text != "&nbsp;")
                DO_OPINII_ZARZ_PO_KJ = gridRow[49].Text;
            if (gridRow[50].Text != "&nbsp;")
                AK = gridRow[50].Text;
            if (gridRow[51].Text != "&nbsp;")
                OPINIA_ZA = gridRow[51].Text;
            if (gridRow[52].Text != "&nbsp;")
                OPINIA_PRW = gridRow[52].Text;
            if (gridRow[53].Text != "&nbsp;")
                ID_MPZ = new Guid(gridRow[53].Text);
            if (gridRow[54].Text != "&nbsp;")
                try
                {
                    // Parsed the same way as the amounts, but a failure leaves TELEFON_NEW at
                    // decimal.MinValue instead of 0.
                    TELEFON_NEW = decimal.Parse(gridRow[54].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[55].Text != "&nbsp;")
                try
                {
                    TELEFON_OLD = decimal.Parse(gridRow[55].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[56].Text != "&nbsp;")
                try
                {
                    TELEFON_MODEM_NEW = decimal.Parse(gridRow[56].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[57].Text != "&nbsp;")
                try
                {
                    TELEFON_MODEM_OLD = decimal.Parse(gridRow[57].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[58].Text != "&nbsp;")
                try
                {
                    // int.Parse accepts only a plain integer. "120" gives 120, while "1,200" or
                    // "120.5" throw, and the field stays int.MinValue.
                    KILOMETRY_NEW = int.Parse(gridRow[58].Text);
                }
                catch { }
            if (gridRow[59].Text != "&nbsp;")
                try
                {
                    KILOMETRY_OLD = int.Parse(gridRow[59].Text);
                }
                catch { }
            if (gridRow[60].Text != "&nbsp;")
                ID_STANOWISKA = new Guid(gridRow[60].Text);
            if (gridRow[61].Text != "&nbsp;")
                STATUS_KOD = gridRow[61].Text;
            if (gridRow[62].Text != "&nbsp;")
                ID_STANOWISKA_NEW = new Guid(gridRow[62].Text);
            if (gridRow[63].Text != "&nbsp;")
                STANOWISKO_NEW = gridRow[63].Text;
            if (gridRow[64].Text != "&nbsp;")
                ID_MPZ_NEW = new Guid(gridRow[64].Text);
            if (gridRow[65].Text != "&nbsp;")
                MPZ_NEW = gridRow[65].Text;
            if (gridRow[66].Text != "&nbsp;")
                STANOWISKO = gridRow[66].Text;
            if (gridRow[67].Text != "&nbsp;")
                MPZ = gridRow[67].Text;
            if (gridRow[68].Text != "&nbsp;")
                ID_SCHEMATU = new Guid(gridRow[68].Text);
            if (gridRow[69].Text != "&nbsp;")
                ID_STANOWISKA_APLIKACJI = new Guid(gridRow[69].Text);
            if (gridRow[70].Text != "&nbsp;")
                ID_MPZ_PRAW = new Guid(gridRow[70].Text);
            if (gridRow[71].Text != "&nbsp;")
                DATA_USTAWIENIA_PRAW = Convert.ToDateTime(gridRow[71].Text);
            if (gridRow[72].Text != "&nbsp;")
                ID_KTH_ALT = new Guid(gridRow[72].Text);
            if (gridRow[73].Text != "&nbsp;")
                NAZWA_SCHEMATU = gridRow[73].Text;
            if (gridRow[74].Text != "&nbsp;")
                OPINIA_AP_PRZED_ZA_ZWZCP = gridRow[74].Text;
            if (gridRow[75].Text != "&nbsp;")
                OPINIA_PRAWNIKA_ZWZCP = gridRow[75].Text;
            if (gridRow[76].Text != "&nbsp;")
                OPINIA_AP = gridRow[76].Text;
            if (gridRow[77].Text != "&nbsp;")
                OPINIA_PZ = gridRow[77].Text;
            if (gridRow[78].Text != "&nbsp;")
                ID_ETAPU = new Guid(gridRow[78].Text);
        }

        /// <summary>
        /// Funkcja zwraca aktywne funkcje w danym węźle:
        /// KJ, AP, PZ, ZARZAD
        /// </summary>
        /// <param name="wr"></param>
        /// <returns></returns>
        public static string ZwrocAktywnaFunkcje(WspolpracaCPRow wr)
        {
            // Reading the flags below calls a method on each field. A null KJ, AP, PZ, ZARZAD,
            // PAK, PRW, BLOKADA, AK or DO_OPINII_ZARZ_PO_KJ, or a null wr, throws at that point.
            // The catch swallows the exception and the method returns x before STATUS_KOD is
            // checked.
            bool nKJ = false;
            bool nAP = false;
            bool nPZ = false;
            bool nZARZAD = false;
            bool nPAK = false;
            bool nPRW = false;
            bool nBLOKADA = false;
            bool nAK = false;
            bool nDO_OPINII_ZARZ_PO_KJ = false;

            try
            {
                nKJ = wr.KJ.ToUpper() == "T";
                nAP = wr.AP.ToUpper() == "T";
                nPZ = wr.PZ.ToUpper() == "T";
                nZARZAD = wr.ZARZAD.ToUpper() == "T";
                nPAK = wr.PAK.ToUpper() == "T";
                nPRW = wr.PRW.ToUpper() == "T";
                // BLOKADA is compared without upper-casing, unlike the flags around it, so "t"
                // gives false here.
                nBLOKADA = wr.BLOKADA.Equals("T");
                nAK = wr.AK.ToUpper() == "T";
                nDO_OPINII_ZARZ_PO_KJ = wr.DO_OPINII_ZARZ_PO_KJ.ToUpper() == "T";

                // WPROWADZONA (KJ)
                if (wr.STATUS_KOD == "WPR")
                {
                    return "PAK_KJ";
                }
                else if (wr.STATUS_KOD == "DO_KJ")
                {
                    return "KJ";
                }
                else if (wr.STATUS_KOD == "DO_PZ")
                {
                    return "PZ";
                }
                else if (wr.STATUS_KOD == "DO_ZA")
                {
                    return "ZA";
                }
                else if (wr.STATUS_KOD == "DO_AP")
                {
                    return "AP";
                }
                else if (wr.STATUS_KOD == "DO_PRW")
                {
                    // This version handles DO_PRW, but WspolpracaRow.ZwrocAktywnaFunkcje does not.
                    // The same status code therefore gives PRW here and x there.
                    return "PRW";
                }
            }
            catch (Exception)
            {

            }

            // Reached for an unknown or null STATUS_KOD and after any exception in the try block.
            // Callers always get a non-null string, with x meaning no match.
            return "x";
        }
    }

    //==============================END Zmiany=====================================
    #endregion
}
