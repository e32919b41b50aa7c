using System.Collections;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    /// <summary>
    /// Podraport absencji paska (RptPaski.subReportAbsencje): wiersze RAP_LISTY_PLAC_PASKI_ABSENCJE umowy,
    /// które raport paska przekazuje w parametrze "DS".
    /// </summary>
    public class RptPaskiAbsencje : RaportDanych, IRaportPodraport
    {
        public RptPaskiAbsencje() : base("Absencje", "RAP_LISTY_PLAC_PASKI_ABSENCJE")
        {
        }

        public XtraReport Rodzic { get; set; }

        public void PassParameters(System.Guid id, object parametry)
        {
            if (parametry is SortedList lista && lista.ContainsKey("DS"))
            {
                DataSource = lista["DS"];
            }
        }
    }
}
