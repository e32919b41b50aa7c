/*
 * Fills the form from the leave request held in session WOU_ROW, then shows only the actions
 * allowed by the request's status and the user's rights. Every action button calls Zapisz with its
 * own operation code. Zapisz validates the fields, runs WNIOSKI_O_URLOP_BATCH and returns to the
 * list on success. Field values come from the form only while the status is WPR; in later statuses
 * the stored values are sent again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.WnioskiOUrlop;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// A leave request, opened from WnioskiOUrlopLista: the row it puts in WOU_ROW (WOU_AKCJA DODAJ for a new one,
    /// EDYTUJ for one chosen on the list). The entered request is sent to the opinion or to the acceptance (option
    /// WNIOSKI_O_URLOP_OPINIUJACY), given an opinion by the one with PRAWO_OPINIOWANIA, accepted or rejected with
    /// a reason by the one with PRAWO_AKCEPTACJI, as the other requests' details pages do (WNIOSKI_O_URLOP_BATCH).
    /// </summary>
    public partial class WnioskiOUrlopSzczegoly : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in session, Wspolne.noSession is written and the page
            // stops.
            if (Session["CONNECTION_STRING"] == null) { Response.Write(Wspolne.noSession); return; }
            // Fields are filled only once, so on postbacks the user's edits are kept.
            if (!IsPostBack)
            {
                InicjalizujPola();
                UstawPrzyciski();
            }
        }

        private void InicjalizujPola()
        {
            // Without a row, an error is shown and the fields stay empty.
            if (Session["WOU_ROW"] == null) { lblError.Text = Wspolne.FormatJQueryError("Brak WOU_ROW podczas inicjalizacji pól."); return; }
            WnioskiOUrlopRow row = (WnioskiOUrlopRow)Session["WOU_ROW"];
            lblImie.Text = row.IMIE;
            lblNazwisko.Text = row.NAZWISKO;
            lblJednostka.Text = row.JEDNOSTKA;
            lblStanowisko.Text = row.STANOWISKO;
            lblStatus.Text = row.STATUS_NAZWA;
            lblUrlopOkolicznosciowy.Text = row.URLOP_OKOLICZNOSCIOWY_RODZAJ;
            // The yyyy-MM-dd and HH:mm formats are what Okres parses back when saving.
            tbDataOd.Text = row.DATA_OD.ToString("yyyy-MM-dd");
            tbDataDo.Text = row.DATA_DO.ToString("yyyy-MM-dd");
            // GODZINOWY is compared case-insensitively; the hours are shown only for an hourly
            // request.
            cbGodzinowy.Checked = row.GODZINOWY.ToUpper() == "T";
            if (cbGodzinowy.Checked)
            {
                tbGodzinaOd.Text = row.DATA_OD.ToString("HH:mm");
                tbGodzinaDo.Text = row.DATA_DO.ToString("HH:mm");
            }
            tbUzasadnienie.Text = row.UZASADNIENIE;

            // the kinds of absence a leave request may be made for (WNIOSEK_O_URLOP 'T')
            DataMod.DsHarmonogram.S_ABSENCJI_LISTDataTable d = new DataMod.DsHarmonogram.S_ABSENCJI_LISTDataTable();
            SqlCommand c = new SqlCommand() { CommandType = CommandType.StoredProcedure, CommandText = "dbo.S_ABSENCJI_LIST", Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()) };
            c.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            c.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string komunikat = "";
            DataMod.Data.GetTable(c, d, ref komunikat);
            // A non-empty komunikat means the list failed to load; the absence list then stays
            // empty.
            if (komunikat != "") { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania słownika absencji: " + komunikat); return; }
            // The empty first item leaves no kind preselected; Zapisz rejects it while the status
            // is WPR.
            ddlAbsencja.Items.Add(new ListItem("", ""));
            // Besides kinds flagged T, the request's current kind is listed even if it is not
            // flagged, so an existing request still shows its value.
            foreach (DataRow r in d.Rows.Cast<DataRow>().Where(x => x["WNIOSEK_O_URLOP"].ToString().ToUpper() == "T" || x["ID_ABSENCJI"].ToString() == row.ID_ABSENCJI_SLOWNIK.ToString()))
                ddlAbsencja.Items.Add(new ListItem(r["NAZWA"].ToString(), r["ID_ABSENCJI"].ToString()));
            if (row.ID_ABSENCJI_SLOWNIK != Guid.Empty && ddlAbsencja.Items.FindByValue(row.ID_ABSENCJI_SLOWNIK.ToString()) != null)
                ddlAbsencja.SelectedValue = row.ID_ABSENCJI_SLOWNIK.ToString();
        }

        private void UstawPrzyciski()
        {
            // Everything starts hidden; at most one status branch below then reveals its actions.
            btnDoOpinii.Visible = false;
            btnDoAkceptacji.Visible = false;
            btnZatwierdz.Visible = false;
            // These reject buttons are hidden with CSS display rather than Visible, so they are
            // still rendered into the page.
            btnOdrzucOpn.Style["display"] = "none";
            btnOdrzuc.Style["display"] = "none";
            btnOdrzucOpnForm.Visible = false;
            btnOdrzucForm.Visible = false;
            if (Session["WOU_ROW"] == null) return;
            string msgErr = "";
            string wartOpt = "";
            // A failed option read shows the error but continues; wartOpt stays empty, so the
            // request goes straight to acceptance.
            if (!DataMod.Data.OdczytajOpcje("WNIOSKI_O_URLOP_OPINIUJACY", ref msgErr, ref wartOpt)) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_O_URLOP_OPINIUJACY: " + msgErr); }
            WnioskiOUrlopRow row = (WnioskiOUrlopRow)Session["WOU_ROW"];
            // While the request is being entered (WPR), its fields are editable. It goes to
            // opinion when the option is T, otherwise directly to acceptance.
            if (row.STATUS == "WPR")
            {
                if (wartOpt?.ToString() == "T") btnDoOpinii.Visible = true; else btnDoAkceptacji.Visible = true;
                ddlAbsencja.Enabled = true;
                cbGodzinowy.Enabled = true;
                tbDataOd.Enabled = true;
                tbDataDo.Enabled = true;
                tbGodzinaOd.Enabled = true;
                tbGodzinaDo.Enabled = true;
                tbUzasadnienie.Enabled = true;
            }
            else if (row.STATUS == "DO_OPN" && row.PRAWO_OPINIOWANIA == "T")
            {
                // The one giving an opinion can pass the request on to acceptance or reject it
                // with a reason.
                btnDoAkceptacji.Visible = true;
                btnOdrzucOpn.Style["display"] = "inline";
                btnOdrzucOpnForm.Visible = true;
            }
            else if (row.STATUS == "DO_AKC" && row.PRAWO_AKCEPTACJI == "T")
            {
                // Any other status, or a status without the matching right, leaves every action
                // hidden.
                btnZatwierdz.Visible = true;
                btnOdrzuc.Style["display"] = "inline";
                btnOdrzucForm.Visible = true;
            }
        }

        /// <summary>The request's period: whole days, or for an hourly one the hours of the day from (an end hour
        /// before the start hour is the next day's); false with the message when a field is wrong.</summary>
        private bool Okres(ref string komunikat, out DateTime dtOd, out DateTime dtDo)
        {
            dtOd = DateTime.MinValue;
            dtDo = DateTime.MinValue;
            // The start date is parsed first in both modes, so a bad date is reported before the
            // hours.
            if (!DateTime.TryParse(tbDataOd.Text, out dtOd)) { komunikat += " Błędna data od."; return false; }
            if (cbGodzinowy.Checked)
            {
                // Both hours are placed on the start date and tbDataDo is ignored. For example,
                // 22:00 to 06:00 becomes 22:00 to 06:00 the next day, eight hours.
                if (!DateTime.TryParse(tbDataOd.Text + " " + tbGodzinaOd.Text, out dtOd)) { komunikat += " Błędna godzina od."; return false; }
                if (!DateTime.TryParse(tbDataOd.Text + " " + tbGodzinaDo.Text, out dtDo)) { komunikat += " Błędna godzina do."; return false; }
                if (dtDo < dtOd) dtDo = dtDo.AddDays(1);
                // Equal hours give a zero-length period and are rejected.
                if (dtDo == dtOd) { komunikat += " Godzina od nie może być równa godzinie do."; return false; }
                return true;
            }
            if (!DateTime.TryParse(tbDataDo.Text, out dtDo)) { komunikat += " Błędna data do."; return false; }
            // A single day is allowed (from equal to to); only a reversed range fails.
            if (dtOd > dtDo) { komunikat += " Data od nie może byc większa od daty do."; return false; }
            return true;
        }

        protected void btnPowrot_Click(object sender, EventArgs e) { Response.Redirect("WnioskiOUrlopLista.aspx"); }
        protected void btnDoOpinii_Click(object sender, EventArgs e) { Zapisz("DO_OPN"); }
        protected void btnDoAkceptacji_Click(object sender, EventArgs e) { Zapisz("DO_AKC"); }
        protected void btnZatwierdz_Click(object sender, EventArgs e) { Zapisz("AKC"); }
        protected void btnOdrzucForm_Click(object sender, EventArgs e) { Zapisz("ODR"); }
        protected void btnOdrzucOpnForm_Click(object sender, EventArgs e) { Zapisz("ODR_OP"); }

        private void Zapisz(string operacja)
        {
            if (Session["WOU_ROW"] == null) { lblError.Text = Wspolne.FormatJQueryError("Brak obiektu sesjii WOU_ROW (sesja wygasła)"); return; }
            WnioskiOUrlopRow row = (WnioskiOUrlopRow)Session["WOU_ROW"];
            string komunikat = "";
            // The stored values are the defaults; only a WPR request takes the period and kind
            // from the form.
            DateTime dtOd = row.DATA_OD, dtDo = row.DATA_DO;
            Guid idAbsencji = row.ID_ABSENCJI_SLOWNIK;
            if (row.STATUS == "WPR")
            {
                if (string.IsNullOrEmpty(ddlAbsencja.SelectedValue)) komunikat += " Nie wybrano rodzaju urlopu."; else idAbsencji = new Guid(ddlAbsencja.SelectedValue);
                // The return value is not used: errors come back through komunikat and are checked
                // below together with the others.
                Okres(ref komunikat, out dtOd, out dtDo);
            }
            // Each rejection requires its own reason field; the other operations skip this check.
            if (operacja == "ODR_OP" && string.IsNullOrWhiteSpace(tbPowodOdrzuceniaOpn.Text)) komunikat += " Nie podano powodu podczas odrzucania wniosku przez opiniującego.";
            if (operacja == "ODR" && string.IsNullOrWhiteSpace(tbPowodOdrzucenia.Text)) komunikat += " Nie podano powodu podczas odrzucania wniosku.";
            // Messages build up with leading spaces and are all shown at once; nothing is saved
            // while any exists.
            if (komunikat != "") { lblError.Text = Wspolne.FormatJQueryError(komunikat); return; }

            SqlCommand c = new SqlCommand() { CommandType = CommandType.StoredProcedure, CommandText = "dbo.WNIOSKI_O_URLOP_BATCH", Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()) };
            c.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier).Value = row.ID_WNIOSKU;
            c.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier).Value = row.ID_PRACOWNIKA;
            c.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier).Value = row.ID_UMOWY;
            c.Parameters.Add("@P_ID_ABSENCJI_SLOWNIK", SqlDbType.UniqueIdentifier).Value = idAbsencji;
            // An empty nullable ID is sent as NULL.
            c.Parameters.Add("@P_ID_URLOPU_OKOLICZNOSCIOWEGO", SqlDbType.UniqueIdentifier).Value = row.ID_URLOPU_OKOLICZNOSCIOWEGO.HasValue ? (object)row.ID_URLOPU_OKOLICZNOSCIOWEGO.Value : DBNull.Value;
            c.Parameters.Add("@P_DATA_OD", SqlDbType.DateTime).Value = dtOd;
            c.Parameters.Add("@P_DATA_DO", SqlDbType.DateTime).Value = dtDo;
            // The hourly flag and the justification come from the form only while the request is
            // in WPR.
            c.Parameters.Add("@P_GODZINOWY", SqlDbType.Char, 1).Value = row.STATUS == "WPR" ? (cbGodzinowy.Checked ? "T" : "N") : row.GODZINOWY;
            c.Parameters.Add("@P_UZASADNIENIE", SqlDbType.VarChar, 2000).Value = row.STATUS == "WPR" ? tbUzasadnienie.Text : row.UZASADNIENIE;
            // The longest code, ODR_OP, is exactly six characters.
            c.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6).Value = operacja;
            // Each reason is sent only with its own operation; otherwise NULL.
            c.Parameters.Add("@P_POWOD_ODRZUCENIA_OPN", SqlDbType.VarChar, 2000).Value = operacja == "ODR_OP" ? (object)tbPowodOdrzuceniaOpn.Text : DBNull.Value;
            c.Parameters.Add("@P_POWOD_ODRZUCENIA", SqlDbType.VarChar, 2000).Value = operacja == "ODR" ? (object)tbPowodOdrzucenia.Text : DBNull.Value;
            string blad = "";
            DataMod.Data.WykonajCommand(c, ref blad);
            // On error the page stays as it is, keeping the entered values.
            if (blad != "") { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu (" + operacja + "): " + blad); return; }
            // Only a successful save returns to the list.
            Response.Redirect("WnioskiOUrlopLista.aspx");
        }
    }
}
