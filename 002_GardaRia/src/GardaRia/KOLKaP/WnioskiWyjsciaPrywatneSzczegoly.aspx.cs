/*
 * Shows one private-exit request kept in session under WWP_ROW and lets the user send it on,
 * approve it or reject it, depending on its status and the user's rights. Page_Load checks the
 * session and makes sure the request has not been swapped by another tab. On the first render it
 * adds confirmation prompts, fills the fields and picks the buttons. Each action button passes an
 * operation code to Zapisz, which validates the input with SprawdzPoprawnoscDanych, runs the
 * stored procedure and goes back to the list. The request uses one date and two times, and an end
 * time earlier than the start time is moved to the next day, both in validation and when saving.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using ObslugaLDAP;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.WyjsciaPrywatne;
using DevExpress.Web;
using DevExpress.Web.ASPxTreeList;




namespace GardaRia.KOLKaP
{
    public partial class WnioskiWyjsciaPrywatneSzczegoly : System.Web.UI.Page
    {

        /// <summary>
        /// Nothing else runs without a connection string in session; the page writes only the
        /// no-session message and stops.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // The request ID saved in ViewState on the first render must still match the row in
            // session. If another tab or the back button has replaced WWP_ROW, the page redirects
            // instead of acting on a different request. Both IDs are compared as upper-case
            // strings.
            if(ViewState["ID_WNIOSKU"]!=null&&Session["WWP_ROW"]!=null&&ViewState["ID_WNIOSKU"].ToString().ToUpper() 
                != ((GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow)Session["WWP_ROW"]).ID_WNIOSKU.ToString().ToUpper())
            {
                Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)! "+
                        "Nie można używać przycisku przeglądarki wstecz. Wyloguj się i zaloguj ponownie.'");
                return;
            }
            // The ID is saved only on the first render, so every later postback is checked against
            // the request the page was opened for.
            if (!IsPostBack && Session["WWP_ROW"] != null)
                ViewState["ID_WNIOSKU"] = ((GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow)Session["WWP_ROW"]).ID_WNIOSKU;

            if (!IsPostBack)
            {
                // Cancelling the confirm returns false, so no postback is sent. After confirming,
                // blockUI shows a wait message while the server handles the click.
                btnDoOpinii.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) " +
                    " {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> " +
                    "Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnDoAkceptacji.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) " +
                    " {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> " +
                    "Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnZatwierdz.Attributes.Add("OnClick", "javascript:if (confirm('Zatwierdzić wniosek?')) " +
                    " {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> " +
                    "Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                
                // Both run only on the first render. On postbacks, field values and control
                // visibility are restored from view state.
                InicjalizujPola();
                UstawPrzyciski();
            }

        }

        private void InicjalizujPola()
        {
            if (Session["WWP_ROW"] == null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak WWP_ROW podczas inicjalizacji pól.");
                return;
            }

            GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow wpwRow = (GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow)Session["WWP_ROW"];
            lblImie.Text = wpwRow.IMIE;
            lblNazwisko.Text = wpwRow.NAZWISKO;
            lblJednostka.Text = wpwRow.JEDNOSTKA;
            lblStanowisko.Text = wpwRow.STANOWISKO;
            lblStatus.Text = wpwRow.STATUS_NAZWA;

            tbDataOd.Text = wpwRow.DATA_OD.ToString("yyyy-MM-dd");
            tbGodzinaOd.Text = wpwRow.DATA_OD.ToString("HH:mm");
            tbGodzinaDo.Text = wpwRow.DATA_DO.ToString("HH:mm");
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first. It shows that
        /// message in lblError and returns false if any problem was found. The operation code
        /// decides which rejection reason is required.
        /// </summary>
        private bool SprawdzPoprawnoscDanych(string operacja)
        {
            string komunikat = "";

            DateTime? dataOd=null;
            try
            {
                // A parse failure is caught and added to the message, and the value stays null so
                // the later checks skip it.
                dataOd=Convert.ToDateTime(tbDataOd.Text);
            }
            catch(Exception)
            {
                komunikat += " Błędna data od.";
            }

            DateTime? odGodzDataOd = null;
            try
            {
                odGodzDataOd=Convert.ToDateTime(tbDataOd.Text+" "+tbGodzinaOd.Text);
            }
            catch (Exception)
            {
                komunikat += " Błędna godzina od.";
            }

            DateTime? doGodzDataOd = null;
            try
            {
                doGodzDataOd = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaDo.Text);
                // An end time earlier than the start time means the next day. For example, 22:00
                // to 01:30 turns the end into the next day's 01:30, a span of 3.5 hours.
                if (odGodzDataOd!=null&&doGodzDataOd<odGodzDataOd)
                    doGodzDataOd = doGodzDataOd.Value.AddDays(1);
            }
            catch (Exception)
            {
                komunikat += " Błędna godzina do.";
            }

            // Only minutes divisible by 30 pass: 08:00 and 08:30 are accepted, 08:15 is not.
            if (odGodzDataOd!=null && odGodzDataOd.Value.Minute%30!=0)
            {
                komunikat += "Godzinę od należy podać z dokładnością do 30 minut";
            }
            if (doGodzDataOd!=null && doGodzDataOd.Value.Minute % 30 != 0)
            {
                komunikat += "Godzinę do należy podać z dokładnością do 30 minut";
            }

            // Because of the roll-over above, the end can never be earlier than the start here, so
            // this check fires only when the two times are equal.
            if (odGodzDataOd!=null&&doGodzDataOd!=null && odGodzDataOd >= doGodzDataOd)
            {
                komunikat += " Godzina od nie może byc większa lub równa godzinie do.";
            }

            // A reason is required only for the rejection being performed: ODR_OP needs the
            // reviewer's reason and ODR the general one.
            if(operacja=="ODR_OP"&&string.IsNullOrWhiteSpace(tbPowodOdrzuceniaOpn.Text))
                komunikat += "Nie podano powodu podczas odrzucania wniosku przez opiniującego.";
            if(operacja=="ODR"&& string.IsNullOrWhiteSpace(tbPowodOdrzucenia.Text))
                komunikat += "Nie podano powodu podczas odrzucania wniosku.";
            if(Session["WWP_ROW"] == null)
                komunikat += " Brak WWP_ROW.";

            if (komunikat != "")
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(komunikat);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called only for requests in WPR status, so only those dates and times can be edited.
        /// </summary>
        private void UstawDoEdycji()
        {
            tbDataOd.Enabled = true;
            tbGodzinaOd.Enabled = true;
            tbGodzinaDo.Enabled = true;
            btnTimepickerButtonOd.Style["display"] = "inline";
            btnTimepickerButtonDo.Style["display"] = "inline";
        }
        /// <summary>
        /// Hides every action first, then shows only the set that fits the current status and
        /// rights. The rejection buttons are HTML buttons toggled by the CSS display style. The
        /// server-side LinkButtons use Visible, which leaves them out of the output.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDoOpinii.Visible = false;
            btnDoAkceptacji.Visible = false;
            btnZatwierdz.Visible = false;

            btnOdrzucOpn.Style["display"] = "none";
            btnOdrzuc.Style["display"] = "none";

            btnOdrzucOpnForm.Visible = false;
            btnOdrzucOpnAnuluj.Visible = false;
            btnOdrzucForm.Visible = false;
            btnOdrzucAnuluj.Visible = false;

            if(Session["WWP_ROW"]!=null)
            {
                string aOpcja = "";
                string aWartosc = "";
                // If the option cannot be read, the error is shown but the method goes on, and the
                // opinion step counts as off unless the value is "T".
                if (!Data.OdczytajOpcje("WNIOSKI_O_URLOP_OPINIUJACY", ref aOpcja, ref aWartosc))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_O_URLOP_OPINIUJACY: " + aOpcja);
                }
                // Only "T" adds the opinion step; a null or any other value sends a WPR request
                // straight to acceptance.
                bool czyZmienicOpiniujacego = aWartosc!=null?aWartosc.ToString()=="T":false;

                
                GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow wwpRow = (Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow)Session["WWP_ROW"];
                // WPR allows editing and sending on. DO_OPN with PRAWO_OPINIOWANIA "T" allows
                // forwarding to acceptance or rejecting. DO_AKC with PRAWO_AKCEPTACJI "T" allows
                // approving or rejecting. Any other combination leaves the page read-only.
                if (wwpRow.STATUS == "WPR")
                {
                    if (czyZmienicOpiniujacego)
                        btnDoOpinii.Visible = true;
                    else
                        btnDoAkceptacji.Visible = true;
                    UstawDoEdycji();
                }
                else if (wwpRow.STATUS == "DO_OPN" && wwpRow.PRAWO_OPINIOWANIA == "T")
                {
                    btnDoAkceptacji.Visible = true;

                    btnOdrzucOpn.Style["display"] = "inline";
                    btnOdrzucOpnForm.Visible = true;
                    btnOdrzucOpnAnuluj.Visible = true;

                }
                else if (wwpRow.STATUS == "DO_AKC" && wwpRow.PRAWO_AKCEPTACJI == "T")
                {
                    btnZatwierdz.Visible = true;

                    btnOdrzuc.Style["display"] = "inline";
                    btnOdrzucForm.Visible = true;
                    btnOdrzucAnuluj.Visible = true;
                }
            }
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("WnioskiWyjsciaPrywatne.aspx");
        }
        protected void btnDoOpinii_Click(object sender, EventArgs e)
        {
            Zapisz("DO_OPN");
        }
        protected void btnDoAkceptacji_Click(object sender, EventArgs e)
        {
            Zapisz("DO_AKC");
        }
        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            Zapisz("AKC");
        }
        protected void btnOdrzucForm_Click(object sender, EventArgs e)
        {
            Zapisz("ODR");
        }
        protected void btnOdrzucAnuluj_Click(object sender, EventArgs e)
        {
            
        }
        protected void btnOdrzucOpnForm_Click(object sender, EventArgs e)
        {
            Zapisz("ODR_OP");
        }
        protected void btnOdrzucOpnAnuluj_Click(object sender, EventArgs e)
        {

        }
        
        
        /// <summary>
        /// The order is session check, then validation, then the database call. On success the user
        /// goes back to the list. On a database message or an exception the page stays open and
        /// shows the error.
        /// </summary>
        private void Zapisz(string operacja)
        {
            if(Session["WWP_ROW"]==null)
            {
                lblError.Text=GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak obiektu sesjii WWP_ROW (sesja wygasła)");
                return;
            }
            if(!SprawdzPoprawnoscDanych(operacja))
            {
                return;
            }


            try
            {
                GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow wwpRow = (GardaRia.KOLKaP.Class.WyjsciaPrywatne.WnioskiWyjsciaPrywatneRow)Session["WWP_ROW"];

                SqlCommand aCommand = new SqlCommand();
                aCommand.CommandText = "dbo.WNIOSKI_WYJSCIA_PRYWATNE_BATCH";
                aCommand.CommandType = CommandType.StoredProcedure;
                // The command is passed to Data.WykonajCommand with a new connection and is not
                // opened here.
                aCommand.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                aCommand.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                aCommand.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                aCommand.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
                aCommand.Parameters.Add("@P_DATA_OD", SqlDbType.DateTime);
                aCommand.Parameters.Add("@P_DATA_DO", SqlDbType.DateTime);
                // Six characters fit the longest code in use, ODR_OP.
                aCommand.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                aCommand.Parameters.Add("@P_POWOD_ODRZUCENIA_OPN", SqlDbType.VarChar,2000);
                aCommand.Parameters.Add("@P_POWOD_ODRZUCENIA", SqlDbType.VarChar,2000);

                aCommand.Parameters["@P_ID_WNIOSKU"].Value = wwpRow.ID_WNIOSKU;
                aCommand.Parameters["@P_ID_PRACOWNIKA"].Value = wwpRow.ID_PRACOWNIKA;
                aCommand.Parameters["@P_ID_UMOWY"].Value = wwpRow.ID_UMOWY;

                // Rebuilds the same dates as the validation, including the next-day roll, so the
                // stored range matches what was checked. For example, 23:00–00:30 is stored from
                // day D 23:00 to D+1 00:30.
                DateTime dataOdZapis = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaOd.Text);
                DateTime dataDoZapis = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaDo.Text);
                if (dataDoZapis < dataOdZapis)
                    dataDoZapis = dataDoZapis.AddDays(1);

                aCommand.Parameters["@P_DATA_OD"].Value = dataOdZapis;
                aCommand.Parameters["@P_DATA_DO"].Value = dataDoZapis;
                aCommand.Parameters["@P_OPERACJA"].Value = operacja;
                // Only the reason for the chosen rejection is sent; the other reason parameter is
                // set to database NULL.
                if(operacja=="ODR_OP")
                    aCommand.Parameters["@P_POWOD_ODRZUCENIA_OPN"].Value = tbPowodOdrzuceniaOpn.Text;
                else
                    aCommand.Parameters["@P_POWOD_ODRZUCENIA_OPN"].Value = DBNull.Value;
                if (operacja == "ODR")
                    aCommand.Parameters["@P_POWOD_ODRZUCENIA"].Value = tbPowodOdrzucenia.Text;
                else
                    aCommand.Parameters["@P_POWOD_ODRZUCENIA"].Value = DBNull.Value;

                string komunikat = "";
                // Errors come back through komunikat; any non-empty text counts as a failed save.
                Data.WykonajCommand(aCommand, ref komunikat);
                if (komunikat != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas zapisu (" + (string.IsNullOrEmpty(operacja) ? "BRAK operacji" : operacja) + "): " + komunikat);
                    return;
                }
            }
            catch(Exception ex)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas przygotowywania wysyłania do opinii: "+ex.Message);
                return;
            }
            
            // The redirect sits outside the try block because Response.Redirect ends the response
            // by throwing ThreadAbortException. Inside the block, catch(Exception) would catch it
            // and show it as an error.
            Response.Redirect("WnioskiWyjsciaPrywatne.aspx");
        }
    }
}
