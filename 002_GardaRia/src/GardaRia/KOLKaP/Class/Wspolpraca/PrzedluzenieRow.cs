/*
 * Copies one rendered grid row into a flat record and decides which role-specific action, if any,
 * the row allows. The grid constructor reads cells 1 to 70 by fixed position, skipping cells 0 and
 * 8. It leaves a field at its default when the cell shows the &nbsp; placeholder.
 * ZwrocAktywnaFunkcje then reads only STATUS_KOD and the flag strings taken from those cells, so
 * its answer depends on the row having been built from the grid or having had those fields filled
 * by hand.
 */
using System;
using System.Globalization;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
	public class PrzedluzenieRow
    {
        public Guid ID_PRZEDLUZENIA;
        public Guid ID_UMOWY;
        public Guid ID_MPZ;
        public Guid ID_STANOWISKA;
        public Guid ID_MPZ_NEW;
        public Guid ID_STANOWISKA_NEW;
        public string OLD_JEDNOSTKA;
        public string NEW_JEDNOSTKA;
        public string OLD_STANOWISKO;
        public string NEW_STANOWISKO;
        public decimal OLD_KWOTA;
        public decimal NEW_KWOTA;
        public decimal PODWYZKA;
        public DateTime DATA_AKCEPTACJI_OSTAT;
        public DateTime DATA_WYPELNIENIA;
        public DateTime DATA_PRZEDLUZENIA;
        public Guid ID_OKRESU_UMOWY;
        public Guid ID_OKRESU;
        public Guid ID_UMOWY_SLOWNIK;
        public string NAZWA_OKRESU;
        public string NAZWISKO;
        public string IMIE;
        public string KJ;
        public Guid ID_UMOWY_NEW;
        public DateTime DATA_WYDRUKOWANIA;
        public DateTime DATA_PODPISANIA;
        public DateTime DATA_ANULOWANIA;
        public string PRACA;
        public string ZLECENIE;
        public string DZIELO;
        public string FAKTURA;
        public string MENADZERSKA;
        public DateTime DATA_WPROWADZENIA;
        public string PAK;
        public string DRUKUJ_ZAKRES_OBOW_WWW;
        public string BLOKADA;
        public string STATUS;
        public decimal ULAMEK_ETAT;
        public string ZARZAD;
        public string AK;
        public string DO_OPINII_ZARZ_PO_KJ;
        public DateTime DATA_AKCEPTACJI_ZA;
        public DateTime DATA_ODRZUCENIA_ZA;
        public string OPINIA_ZA;
        public string ULAMEK_ETAT_STRING_NEW;
        public Guid ID_ETATU_NEW;
        public decimal ULAMEK_ETAT_NEW;
        public string ULAMEK_ETAT_STRING;
        public string UZASADNIENIE;
        public string STATUS_KOD;
        public Guid ID_SCHEMATU;
        public Guid ID_STANOWISKA_APLIKACJI;
        public Guid ID_MPZ_PRAW;
        public DateTime DATA_USTAWIENIA_PRAW;
        public Guid ID_KTH_ALT;
        public string NAZWA_SCHEMATU;
        /// <summary>
        /// This Guid is nullable, unlike the other Guids, so an empty cell 63 leaves it null rather
        /// than Guid.Empty.
        /// </summary>
        public Guid? ID_UMOWY_SLOWNIK_NEW;
        public string NAZWA_NEW;
        public string NAZWA;
        public Guid ID_ETAPU;
        public string OPINIA_PZ;
        public string OPINIA_AP;
        public string AP;
        public string PZ;
        /// <summary>
        /// The phone amounts start at -1 and the kilometre counts at int.MinValue instead of 0.
        /// These values remain when the cell is &amp;nbsp; or fails to parse, which keeps a missing
        /// value apart from a real zero.
        /// </summary>
        public decimal TELEFON_NEW = -1;
        public decimal TELEFON_OLD = -1;
        public decimal TELEFON_MODEM_NEW = -1;
        public decimal TELEFON_MODEM_OLD = -1;
        public int KILOMETRY_NEW = int.MinValue;
        public int KILOMETRY_OLD = int.MinValue;
        /// <summary>
        /// Leaves all fields at their defaults, including the -1 and int.MinValue markers above.
        /// </summary>
        public PrzedluzenieRow()
        {
        }
        /// <summary>
        /// Needs at least 71 cells, since index 70 is read. The cell order must match the grid's
        /// column order, or values land in the wrong fields or throw while converting.
        /// </summary>
        public PrzedluzenieRow(TableCellCollection gridRow)
        {
            if (gridRow[1].Text != "&nbsp;") ID_PRZEDLUZENIA = new Guid(gridRow[1].Text);
            if (gridRow[2].Text != "&nbsp;") ID_STANOWISKA_NEW = new Guid(gridRow[2].Text);
            if (gridRow[3].Text != "&nbsp;") ID_MPZ_NEW = new Guid(gridRow[3].Text);
            if (gridRow[4].Text != "&nbsp;") ID_STANOWISKA = new Guid(gridRow[4].Text);
            if (gridRow[5].Text != "&nbsp;") ID_MPZ = new Guid(gridRow[5].Text);
            if (gridRow[6].Text != "&nbsp;") NAZWISKO = gridRow[6].Text;
            if (gridRow[7].Text != "&nbsp;") IMIE = gridRow[7].Text;
            if (gridRow[9].Text != "&nbsp;") OLD_JEDNOSTKA = gridRow[9].Text;
            if (gridRow[10].Text != "&nbsp;") NEW_JEDNOSTKA = gridRow[10].Text;
            if (gridRow[11].Text != "&nbsp;") OLD_STANOWISKO = gridRow[11].Text;
            if (gridRow[12].Text != "&nbsp;") NEW_STANOWISKO = gridRow[12].Text;
            if (gridRow[13].Text != "&nbsp;") DATA_PRZEDLUZENIA = Convert.ToDateTime(gridRow[13].Text);
            // Money columns strip the current culture's currency symbol before decimal.Parse, e.g.
            // under en-US "$300.00" becomes "300.00" and yields 300.00. A failed parse is
            // swallowed, leaving OLD_KWOTA, NEW_KWOTA or PODWYZKA at 0.
            if (gridRow[14].Text != "&nbsp;") try
                {
                    OLD_KWOTA = decimal.Parse(gridRow[14].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[15].Text != "&nbsp;") try
                {
                    NEW_KWOTA = decimal.Parse(gridRow[15].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[16].Text != "&nbsp;") try
                {
                    PODWYZKA = decimal.Parse(gridRow[16].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[17].Text != "&nbsp;") ID_UMOWY = new Guid(gridRow[17].Text);
            if (gridRow[18].Text != "&nbsp;") DATA_AKCEPTACJI_OSTAT = Convert.ToDateTime(gridRow[18].Text);
            if (gridRow[19].Text != "&nbsp;") ID_OKRESU_UMOWY = new Guid(gridRow[19].Text);
            if (gridRow[20].Text != "&nbsp;") ID_OKRESU = new Guid(gridRow[20].Text);
            if (gridRow[21].Text != "&nbsp;") NAZWA_OKRESU = gridRow[21].Text;
            if (gridRow[22].Text != "&nbsp;") ID_UMOWY_SLOWNIK = new Guid(gridRow[22].Text);
            if (gridRow[23].Text != "&nbsp;") ID_UMOWY_NEW = new Guid(gridRow[23].Text);
            if (gridRow[24].Text != "&nbsp;") KJ = gridRow[24].Text;
            if (gridRow[25].Text != "&nbsp;") PAK = gridRow[25].Text;
            if (gridRow[26].Text != "&nbsp;") DATA_WYPELNIENIA = Convert.ToDateTime(gridRow[26].Text);
            if (gridRow[27].Text != "&nbsp;") PRACA = gridRow[27].Text;
            if (gridRow[28].Text != "&nbsp;") ZLECENIE = gridRow[28].Text;
            if (gridRow[29].Text != "&nbsp;") DZIELO = gridRow[29].Text;
            if (gridRow[30].Text != "&nbsp;") FAKTURA = gridRow[30].Text;
            if (gridRow[31].Text != "&nbsp;") MENADZERSKA = gridRow[31].Text;
            if (gridRow[32].Text != "&nbsp;") DRUKUJ_ZAKRES_OBOW_WWW = gridRow[32].Text;
            if (gridRow[33].Text != "&nbsp;") DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[33].Text);
            if (gridRow[34].Text != "&nbsp;") DATA_PODPISANIA = Convert.ToDateTime(gridRow[34].Text);
            if (gridRow[35].Text != "&nbsp;") DATA_ANULOWANIA = Convert.ToDateTime(gridRow[35].Text);
            if (gridRow[36].Text != "&nbsp;") BLOKADA = gridRow[36].Text;

            if (gridRow[37].Text != "&nbsp;") STATUS = gridRow[37].Text;
            // Both fraction columns (38 and 46) use Convert.ToDecimal without a try, so unlike the
            // money columns, a malformed value throws out of the constructor.
            if (gridRow[38].Text != "&nbsp;") ULAMEK_ETAT = Convert.ToDecimal(gridRow[38].Text);
            if (gridRow[39].Text != "&nbsp;") ZARZAD = gridRow[39].Text;
            if (gridRow[40].Text != "&nbsp;") AK = gridRow[40].Text;
            if (gridRow[41].Text != "&nbsp;") DO_OPINII_ZARZ_PO_KJ = gridRow[41].Text;
            if (gridRow[42].Text != "&nbsp;") DATA_AKCEPTACJI_ZA = Convert.ToDateTime(gridRow[42].Text);
            if (gridRow[43].Text != "&nbsp;") DATA_ODRZUCENIA_ZA = Convert.ToDateTime(gridRow[43].Text);
            if (gridRow[44].Text != "&nbsp;") OPINIA_ZA = gridRow[44].Text;
            if (gridRow[45].Text != "&nbsp;") ID_ETATU_NEW = new Guid(gridRow[45].Text);
            if (gridRow[46].Text != "&nbsp;") ULAMEK_ETAT_NEW = Convert.ToDecimal(gridRow[46].Text);
            if (gridRow[47].Text != "&nbsp;") ULAMEK_ETAT_STRING_NEW = gridRow[47].Text;
            if (gridRow[48].Text != "&nbsp;") ULAMEK_ETAT_STRING = gridRow[48].Text;
            if (gridRow[49].Text != "&nbsp;") try
                {
                    TELEFON_NEW = decimal.Parse(gridRow[49].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[50].Text != "&nbsp;") try
                {
                    TELEFON_OLD = decimal.Parse(gridRow[50].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[51].Text != "&nbsp;") try
                {
                    TELEFON_MODEM_NEW = decimal.Parse(gridRow[51].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            if (gridRow[52].Text != "&nbsp;") try
                {
                    TELEFON_MODEM_OLD = decimal.Parse(gridRow[52].Text.Replace(NumberFormatInfo.CurrentInfo.CurrencySymbol, ""));
                }
                catch { }
            // Kilometre cells are parsed as plain integers with no symbol stripping. Under the
            // default NumberStyles.Integer, text such as "1,200" fails int.Parse, and the field
            // keeps int.MinValue.
            if (gridRow[53].Text != "&nbsp;") try
                {
                    KILOMETRY_NEW = int.Parse(gridRow[53].Text);
                }
                catch { }
            if (gridRow[54].Text != "&nbsp;") try
                {
                    KILOMETRY_OLD = int.Parse(gridRow[54].Text);
                }
                catch { }
            if (gridRow[55].Text != "&nbsp;") UZASADNIENIE = gridRow[55].Text;
            if (gridRow[56].Text != "&nbsp;") STATUS_KOD = gridRow[56].Text;
            if (gridRow[57].Text != "&nbsp;") ID_SCHEMATU = new Guid(gridRow[57].Text);
            if (gridRow[58].Text != "&nbsp;") ID_STANOWISKA_APLIKACJI = new Guid(gridRow[58].Text);
            if (gridRow[59].Text != "&nbsp;") ID_MPZ_PRAW = new Guid(gridRow[59].Text);
            if (gridRow[60].Text != "&nbsp;") DATA_USTAWIENIA_PRAW = Convert.ToDateTime(gridRow[60].Text);
            if (gridRow[61].Text != "&nbsp;") ID_KTH_ALT = new Guid(gridRow[61].Text);
            if (gridRow[62].Text != "&nbsp;") NAZWA_SCHEMATU = gridRow[62].Text;
            if (gridRow[63].Text != "&nbsp;") ID_UMOWY_SLOWNIK_NEW = new Guid(gridRow[63].Text);
            if (gridRow[64].Text != "&nbsp;") NAZWA_NEW = gridRow[64].Text;
            if (gridRow[65].Text != "&nbsp;") NAZWA = gridRow[65].Text;
            if (gridRow[66].Text != "&nbsp;") ID_ETAPU = new Guid(gridRow[66].Text);
            if (gridRow[67].Text != "&nbsp;") OPINIA_PZ = gridRow[67].Text;
            if (gridRow[68].Text != "&nbsp;") OPINIA_AP = gridRow[68].Text;
            if (gridRow[69].Text != "&nbsp;") AP = gridRow[69].Text;
            if (gridRow[70].Text != "&nbsp;") PZ = gridRow[70].Text;
        }
        /// <summary>
        /// Returns a code for the action that the row's status and flags allow, or "x" when none
        /// applies. A flag counts as set only when its text is T. KJ, AK, AP, PZ, ZARZAD and PAK
        /// are compared case-insensitively via ToUpper, while BLOKADA must be exactly uppercase T.
        /// If any of these seven fields is null, the call on it throws and the catch turns that
        /// into "x", so one empty flag cell blocks every outcome.
        /// </summary>
        public static string ZwrocAktywnaFunkcje(PrzedluzenieRow wr)
        {
            try
            {
                bool kj = wr.KJ.ToUpper() == "T";
                bool ak = wr.AK.ToUpper() == "T";
                bool ap = wr.AP.ToUpper() == "T";
                bool pz = wr.PZ.ToUpper() == "T";
                bool zarzad = wr.ZARZAD.ToUpper() == "T";
                bool pak = wr.PAK.ToUpper() == "T";
                bool blokada = wr.BLOKADA.Equals("T");

                // Operator precedence groups this as STATUS_KOD == "WPR" && (pak | kj), so either
                // flag is enough, and this branch ignores BLOKADA. For example, status WPR with
                // PAK "N", KJ "t" and BLOKADA "T" still returns "PAK_KJ".
                if (wr.STATUS_KOD == "WPR" && pak | kj) return "PAK_KJ";
                // Each remaining branch pairs one status code with one flag and also requires
                // BLOKADA not to be T. The status match is case-sensitive, and since the codes are
                // distinct, at most one branch can match.
                if (wr.STATUS_KOD == "DO_KJ" && kj && !blokada) return "KJ";
                if (wr.STATUS_KOD == "DO_ZA" && zarzad && !blokada) return "ZA";
                if (wr.STATUS_KOD == "DO_PZ" && pz && !blokada) return "PZ";
                if (wr.STATUS_KOD == "DO_AP" && ap && !blokada) return "AP";
            }
            catch (Exception)
            {
                return "x";
            }
            // Reached when no status and flag pair matched, e.g. STATUS_KOD "DO_AP" with AP "N",
            // or a status code not listed above.
            return "x";
        }
	}
}
