using DevExpress.XtraReports.Parameters;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Slowniki;
using GalleLio.KOLKaP.Slowniki.Class;

using System.Web.UI.WebControls;

namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe
{
    public partial class rptUmowaZlecenie : CustomReport, IRaportOdczyt
    {
        private void drRachunek_BeforePrint(object sender, CancelEventArgs e)
        {
            // An empty or whitespace postal code shows the hours declaration; a filled one hides it
            // for the current row.
            if (string.IsNullOrWhiteSpace(GetCurrentColumnValue("PRACOWNIK_KOD_POCZTOWY").ToString()))
            {
                // Copies the bill band's own visibility instead of forcing true.
                drLiczbaGodzinOswiadczenie.Visible = drRachunek.Visible;
            }
            else
            {
                drLiczbaGodzinOswiadczenie.Visible = false;
            }

            trNip.Visible = false;

            // dochód zwolniony jest pokazywany tylko, gdy jest wartość w tym polu
            drRachunekDochodPFP.Visible = !string.IsNullOrWhiteSpace(GetCurrentColumnValue("DOCHOD_PFP").ToString());
        }
    }
}
