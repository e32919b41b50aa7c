/*
 * Shows the logged-in employee's data for the PIT form as read-only labels. On the first request
 * Page_Load calls Odswiez, which fetches one record using the session values ID_PRACOWNIKA and
 * ID_FIRMY. ID_FIRMY is stored when a company is chosen in WyborFirmy. Odswiez then copies each
 * field into its label. Postbacks skip the fetch.
 */
namespace ePaski
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using ePaski.Class;

    public partial class DaneDoPit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Odswiez();
            }
        }

        private void Odswiez()
        {
            brineBex.DaneDoPit daneDoPit = new brineBex.DaneDoPit();
            try
            {
                // If either session value is missing, ToString throws. The catch below shows that
                // as a fetch error in lblError and stops, so no label is filled.
                daneDoPit = brineBex.DaneDoPit.PobierzWs(this.Session["ID_PRACOWNIKA"].ToString(), this.Session["ID_FIRMY"].ToString());
            }
            catch (Exception ex)
            {
                this.lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania danych do PIT: " + ex.Message.ToString());
                return;
            }

            // A null result leaves every label with its markup default and shows no error.
            if (daneDoPit != null)
            {
                this.lblImie.Text = daneDoPit.Imie;
                this.lblNazwisko.Text = daneDoPit.Nazwisko;
                this.lblDataUrodzenia.Text = daneDoPit.DataUrodzenia;
                this.lblIdentyfikatorPodatkowy.Text = daneDoPit.IdentyfikatorPodatkowy;
                this.lblRodzajIdentyfikatoraPodatkowego.Text = daneDoPit.RodzajIdentyfikatoraPodatkowego;
                this.lblUrzadSkarbowy.Text = daneDoPit.UrzadSkarbowy;
                this.lblKraj.Text = daneDoPit.Kraj;
                this.lblWojewodztwo.Text = daneDoPit.Wojewodztwo;
                this.lblPowiat.Text = daneDoPit.Powiat;
                this.lblGmina.Text = daneDoPit.Gmina;
                this.lblUlica.Text = daneDoPit.Ulica;
                this.lblNrDomu.Text = daneDoPit.NrDomu;
                this.lblNrLokalu.Text = daneDoPit.NrLokalu;
                this.lblMiejscowosc.Text = daneDoPit.Miejscowosc;
                this.lblKodPocztowy.Text = daneDoPit.KodPocztowy;
                // The HR contact link is added only when a non-blank e-mail address came back.
                // Otherwise lblKontakt keeps its default text.
                if (!string.IsNullOrWhiteSpace(daneDoPit.EmailKadry))
                {
                    this.lblKontakt.Text = "W razie niezgodności prosimy o kontakt z działem kadr " + "<a href=\"mailto: "+ daneDoPit.EmailKadry + " ? Subject = Dane do PIT\">" + daneDoPit.EmailKadry + "</a>";
                }
            }
        }
    }
}
