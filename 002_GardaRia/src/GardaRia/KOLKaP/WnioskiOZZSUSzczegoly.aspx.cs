/*
 * Shows one request's details, taken from the session object under WOZZSU_ROW, and moves the
 * request through its workflow by calling stored procedures. On the first GET, Page_Load adds
 * confirm prompts to the action buttons, fills the fields and chooses which buttons to show from
 * the row's status. Each action button passes an operation code to Zapisz. Zapisz validates the
 * form, runs the absence-monitoring check for new requests, calls dbo.WNIOSKI_O_ZZSU_BATCH and
 * then returns to the list page. The methods share state only through the session keys
 * CONNECTION_STRING, WOZZSU_ROW, WOZZSU_AKCJA and ID_FIRMY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

using System.Xml.Serialization;
using System.Web.Services;

namespace GardaRia.KOLKaP {
    public partial class WnioskiOZZSUSzczegoly : System.Web.UI.Page {
        /// <summary>
        /// If there is no connection string in the session, the page writes the no-session text and
        /// stops, so no field or button is set up.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            if (Session["CONNECTION_STRING"] == null) { Response.Write(Wspolne.noSession); return; }

            // Fields and buttons are filled only on the first request. On postbacks the controls
            // keep their posted and view-state values, so the user's edits are not overwritten
            // before a click handler reads them.
            if (!IsPostBack) {
                // On Cancel, each script returns false, which stops the postback. On OK, blockUI
                // covers the page while the server works. btnDoOpinii and btnDoAkceptacji show the
                // same prompt text.
                btnDoOpinii.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnDoAkceptacji.Attributes.Add("OnClick", "javascript:if (confirm('Wysłać do akceptacji?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                btnZatwierdz.Attributes.Add("OnClick", "javascript:if (confirm('Zatwierdzić wniosek?')) {$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' })} else {return false;}; ");
                InicjalizujPola();
                UstawPrzyciski();
            }
        }

        

        /// <summary>
        /// Copies the session row into labels and inputs. It stops with an error in lblError if the
        /// row is missing.
        /// </summary>
        private void InicjalizujPola() {
            if (Session["WOZZSU_ROW"] == null) { lblError.Text = Class.Wspolne.FormatJQueryError("Brak WOZZSU_ROW podczas inicjalizacji pól."); return; }

            Class.WnioskiOZZSU.WnioskiOZZSURow row = (Class.WnioskiOZZSU.WnioskiOZZSURow)Session["WOZZSU_ROW"];

            lblImie.Text = row.IMIE;
            lblNazwisko.Text = row.NAZWISKO;
            lblJednostka.Text = row.JEDNOSTKA;
            lblStanowisko.Text = row.STANOWISKO;
            lblStatus.Text = row.STATUS_NAZWA;
            tbDataOd.Text = row.DATA_OD.ToString("yyyy-MM-dd");
            tbDataDo.Text = row.DATA_DO.ToString("yyyy-MM-dd");
            // GODZINOWY is compared in upper case, so both "t" and "T" mean an hourly request.
            cbGodzinowy.Checked = row.GODZINOWY.ToUpper() == "T";
            cbGodzinowy.Style["display"] = "none";

            // Only hourly requests show the checkbox and fill the hour boxes from the time parts,
            // for example 08:30 and 16:00. Daily requests leave the hour boxes empty.
            if (row.GODZINOWY.ToUpper() == "T") {
                cbGodzinowy.Style["display"] = "block";
                tbGodzinaOd.Text = row.DATA_OD.ToString("HH:mm");
                tbGodzinaDo.Text = row.DATA_DO.ToString("HH:mm");
            }

            // Runs last, after the fields are set, because for a new request it writes the absence
            // type into the same session row.
            UstawAbsencje();
        }

        /// <summary>
        /// Loads the company's absence dictionary through S_ABSENCJI_LIST, keyed by the session's
        /// ID_FIRMY, and keeps only the rows whose ZZSU column is "T". For the DODAJ action it
        /// stores the first match's ID_ABSENCJI in the session row, where SprawdzMonitoringAbesncji
        /// and Zapisz later read it. For other actions the row keeps the ID it already has.
        /// </summary>
        private void UstawAbsencje() {
            if (Session["WOZZSU_ROW"] == null) { lblError.Text = Class.Wspolne.FormatJQueryError("Brak WOZZSU_ROW podczas odświeżania absencji."); return; }

            Class.WnioskiOZZSU.WnioskiOZZSURow row = (Class.WnioskiOZZSU.WnioskiOZZSURow)Session["WOZZSU_ROW"];

            DsHarmonogram.S_ABSENCJI_LISTDataTable d = new DsHarmonogram.S_ABSENCJI_LISTDataTable();
            SqlCommand c = new SqlCommand() { CommandType = CommandType.StoredProcedure, CommandText = "dbo.S_ABSENCJI_LIST", Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()) };
            c.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            c.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            string komunikat = "";
            DataMod.Data.GetTable(c, d, ref komunikat);
            // A non-empty komunikat is treated as a failed query. The error is shown and the page
            // still renders.
            if (komunikat != "") { lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas pobierania słownika absencji: " + komunikat); return; }
            // An empty dictionary, and a dictionary with no ZZSU rows, are shown as notices rather
            // than errors. In both cases ID_ABSENCJI_SLOWNIK is left unset, and the monitoring
            // check later blocks saving a new request.
            if (d.Rows.Count <= 0) { lblError.Text = Class.Wspolne.FormatJQueryKomunikat("W firmie brak absencji Zwolnienie ze świadczenia usług. Dodanie wniosku nie bedzie możliwe."); return; }
            
            List<DsHarmonogram.S_ABSENCJI_LISTRow> lzzsu = d.Where(x => x["ZZSU"].ToString().ToUpper() == "T").ToList<DsHarmonogram.S_ABSENCJI_LISTRow>();
            if (lzzsu?.Count <= 0) { lblError.Text = Class.Wspolne.FormatJQueryKomunikat("Brak absencji Zwolnienie ze świadczenia usług. Dodanie wniosku nie bedzie możliwe."); return; }
            if (Session["WOZZSU_AKCJA"]?.ToString() == "DODAJ") {
                // Takes the first matching row in the order the procedure returned it.
                row.ID_ABSENCJI_SLOWNIK = new Guid(lzzsu[0]["ID_ABSENCJI"].ToString());
            }

        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first, then shows it
        /// and returns false. Daily mode checks that both dates parse and that the start date is
        /// not after the end date. Hourly mode ignores the end date and joins both times to
        /// tbDataOd.
        /// </summary>
        private bool SprawdzPoprawnoscDanych(string operacja) {
            string komunikat = "";
            DateTime? dtOd = null;
            DateTime? dtDo = null;

            try { dtOd = Convert.ToDateTime(tbDataOd.Text); } catch (Exception) { komunikat += " Błędna data od."; }
            try { dtDo = Convert.ToDateTime(tbDataDo.Text); } catch (Exception) { komunikat += " Błędna data do."; }
            if (dtOd != null && dtDo != null) {
                // This date-order check is skipped in hourly mode because the end date is not used
                // there.
                if (dtOd > dtDo && !cbGodzinowy.Checked) { komunikat += " Data od nie może byc większa od daty do."; }
            }
            if (cbGodzinowy.Checked) {
                dtOd = null;
                dtDo = null;
                try { dtOd = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaOd.Text); } catch (Exception) { komunikat += " Błędna godzina od."; }
                // An end time earlier than the start time means the request runs past midnight, so
                // a day is added. For example, 22:00 to 06:00 becomes an 8-hour span ending the
                // next day.
                try { dtDo = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaDo.Text); if (dtOd != null) { if (dtDo < dtOd) { dtDo = dtDo.Value.AddDays(1); } } } catch (Exception) { komunikat += " Błędna godzina do."; }
                if (dtOd != null && dtDo != null) {
                    if (dtOd > dtDo) { komunikat += " Godzina od nie może byc większa od godziny do."; }
                }
            }

            // spr powodu odrzucenia
            if (operacja == "ODR_OP" && string.IsNullOrWhiteSpace(tbPowodOdrzuceniaOpn.Text)) {
                komunikat += "Nie podano powodu podczas odrzucania wniosku przez opiniującego.";
            }
            if (operacja == "ODR" && string.IsNullOrWhiteSpace(tbPowodOdrzucenia.Text)) {
                komunikat += "Nie podano powodu podczas odrzucania wniosku.";
            }

            // The missing-row check is added to the other messages, so every problem is reported
            // together.
            if (Session["WOZZSU_ROW"] == null) { komunikat += " Brak WOZZSU_ROW."; }
            if (komunikat != "") {
                lblError.Text = Class.Wspolne.FormatJQueryError(komunikat);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Unlocks the date and time inputs and shows the time-picker buttons. UstawPrzyciski calls
        /// it only for status WPR, so in every other status these controls keep their markup state.
        /// </summary>
        private void UstawDoEdycji() {
            tbDataOd.Enabled = true;
            tbDataDo.Enabled = true;
            cbGodzinowy.Enabled = true;
            tbGodzinaOd.Enabled = true;
            tbGodzinaDo.Enabled = true;
            btnTimepickerButtonOd.Style["display"] = "inline";
            btnTimepickerButtonDo.Style["display"] = "inline";
        }
        /// <summary>
        /// Hides every action control first, then shows only those that the status and the user's
        /// rights allow. Any other status, or a missing right, leaves only the Back button.
        /// </summary>
        private void UstawPrzyciski() {
            btnDoOpinii.Visible = false;
            btnDoAkceptacji.Visible = false;
            btnZatwierdz.Visible = false;
            // The two reject buttons are HtmlButtons hidden with CSS, so they are still rendered.
            // The LinkButtons set to Visible = false are not rendered at all.
            btnOdrzucOpn.Style["display"] = "none";
            btnOdrzuc.Style["display"] = "none";
            btnOdrzucOpnForm.Visible = false;
            btnOdrzucOpnAnuluj.Visible = false;
            btnOdrzucForm.Visible = false;
            btnOdrzucAnuluj.Visible = false;
            if (Session["WOZZSU_ROW"] != null) {
                string msgErr = "";
                string wartOpt = "";
                // If the option cannot be read, the error is shown but the method goes on. The
                // opinion step is then on only if wartOpt still holds "T".
                if (!DataMod.Data.OdczytajOpcje("WNIOSKI_O_URLOP_OPINIUJACY", ref msgErr, ref wartOpt)) { lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru WNIOSKI_O_URLOP_OPINIUJACY: " + msgErr); }
                bool opinujacy = wartOpt?.ToString() == "T";

                Class.WnioskiOZZSU.WnioskiOZZSURow row = (Class.WnioskiOZZSU.WnioskiOZZSURow)Session["WOZZSU_ROW"];
                // WPR, a draft, goes to opinion when the opinion option is "T" and straight to
                // acceptance otherwise, and only in this status are the fields editable.
                if (row.STATUS=="WPR") {
                    if (opinujacy) {
                        btnDoOpinii.Visible = true;
                    } else { 
                        btnDoAkceptacji.Visible = true;
                    }
                    UstawDoEdycji();
                } else if (row.STATUS == "DO_OPN" && row.PRAWO_OPINIOWANIA == "T") {
                    btnDoAkceptacji.Visible = true;
                    btnOdrzucOpn.Style["display"] = "inline";
                    btnOdrzucOpnForm.Visible = true;
                    btnOdrzucOpnAnuluj.Visible = true;
                } else if (row.STATUS == "DO_AKC" && row.PRAWO_AKCEPTACJI == "T") {
                    btnZatwierdz.Visible = true;
                    btnOdrzuc.Style["display"] = "inline";
                    btnOdrzucForm.Visible = true;
                    btnOdrzucAnuluj.Visible = true;
                }
            }
        }

        /// <summary>
        /// Returns to the list without saving anything.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e) { Response.Redirect("WnioskiOZZSU.aspx"); }
        protected void btnDoOpinii_Click(object sender, EventArgs e) {
            Zapisz("DO_OPN");
        }
        protected void btnDoAkceptacji_Click(object sender, EventArgs e) {
            Zapisz("DO_AKC");
        }
        protected void btnZatwierdz_Click(object sender, EventArgs e) {
            Zapisz("AKC");
        }
        protected void btnOdrzucForm_Click(object sender, EventArgs e) {
            Zapisz("ODR");
        }
        /// <summary>
        /// Has no code of its own; the postback just renders the page again with its current
        /// values.
        /// </summary>
        protected void btnOdrzucAnuluj_Click(object sender, EventArgs e) { }
        protected void btnOdrzucOpnForm_Click(object sender, EventArgs e) {
            Zapisz("ODR_OP");
        }
        protected void btnOdrzucOpnAnuluj_Click(object sender, EventArgs e) { }

        /// <summary>
        /// Runs only when WOZZSU_AKCJA is DODAJ, and returns true for any other action or when the
        /// row is missing. It sends the employee, the absence type and the same date range as
        /// Zapisz to OBECNOSCI_MONITORING_SPRAWDZ. Result rows whose RODZAJ is anything but "BRAK"
        /// are joined into one message, and a non-empty message blocks the save.
        /// </summary>
        private bool SprawdzMonitoringAbesncji() {
            if (Session["WOZZSU_ROW"] != null) {
                if (Session["WOZZSU_AKCJA"]?.ToString() == "DODAJ") {
                    Class.WnioskiOZZSU.WnioskiOZZSURow row = (Class.WnioskiOZZSU.WnioskiOZZSURow)Session["WOZZSU_ROW"];
                    // Guid.Empty here means UstawAbsencje found no matching absence type for the
                    // new request.
                    if (row.ID_ABSENCJI_SLOWNIK == Guid.Empty) { lblError.Text = Class.Wspolne.FormatJQueryError("Brak absencji (zwolnienie ze świadczenia usług)"); return false; }
                    SqlCommand c = new SqlCommand();
                    c.CommandText = "dbo.[OBECNOSCI_MONITORING_SPRAWDZ]";
                    c.CommandType = CommandType.StoredProcedure;
                    c.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    c.Parameters.AddRange(new SqlParameter[] {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null)
                        ,new SqlParameter("@P_ID_ABSENCJI_SLOWNIK", SqlDbType.UniqueIdentifier, 16)
                        ,new SqlParameter("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16)
                        ,new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 8)
                        ,new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 8)
                    });
                    c.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = row.ID_ABSENCJI_SLOWNIK;
                    c.Parameters["@P_ID_PRACOWNIKA"].Value = row.ID_PRACOWNIKA;
                    // These conversions have no try because Zapisz runs them only after
                    // SprawdzPoprawnoscDanych has accepted the same inputs.
                    if (cbGodzinowy.Checked) {
                        DateTime dtOd = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaOd.Text);
                        DateTime dtDo = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaDo.Text);
                        if (dtDo < dtOd) { dtDo = dtDo.AddDays(1); }
                        c.Parameters["@P_DATA_OD"].Value = dtOd;
                        c.Parameters["@P_DATA_DO"].Value = dtDo;
                    } else { 
                        c.Parameters["@P_DATA_OD"].Value = Convert.ToDateTime(tbDataOd.Text);
                        c.Parameters["@P_DATA_DO"].Value = Convert.ToDateTime(tbDataDo.Text);
                    }

                    DataTable dt = new DataTable();
                    string msgErr = "";
                    DataMod.Data.GetTable(c, dt, ref msgErr);
                    if(!string.IsNullOrWhiteSpace(msgErr)) { lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania ograniczeń dla absencji: " + msgErr); return false; }
                    if (dt.Rows.Count > 0) {
                        var res = dt.AsEnumerable().Where(x => x["RODZAJ"].ToString() != "BRAK");
                        if (res != null) {
                            string msg = "";
                            foreach (DataRow r in res) {
                                msg += r["KOMUNIKAT"].ToString();
                                // Newlines in SZCZEGOLY become "<br />" so that multi-line details
                                // show as separate lines in the HTML message.
                                if (!string.IsNullOrWhiteSpace(r["SZCZEGOLY"].ToString())) { msg += "<br />" + r["SZCZEGOLY"].ToString().Replace("\n", "<br />"); }
                            }

                            if (!string.IsNullOrWhiteSpace(msg)) {
                                lblError.Text = Class.Wspolne.FormatJQueryError(msg);
                                return false;
                            }
                        }
                    }
                    


                }
            }
            return true;
        }
        /// <summary>
        /// The steps run in a fixed order: session check, validation, monitoring check, then the
        /// batch procedure. Any failure leaves the user on this page with the reason in lblError.
        /// </summary>
        private void Zapisz(string operacja) {
            if (Session["WOZZSU_ROW"] == null) { lblError.Text = Class.Wspolne.FormatJQueryError("Brak obiektu sesjii WOZZSU_ROW (sesja wygasła)"); return; }
            if (!SprawdzPoprawnoscDanych(operacja)) { return; }
            if (!SprawdzMonitoringAbesncji()) { return; }
            try {
                Class.WnioskiOZZSU.WnioskiOZZSURow row = (Class.WnioskiOZZSU.WnioskiOZZSURow)Session["WOZZSU_ROW"];
                SqlCommand c = new SqlCommand();
                c.CommandText = "dbo.WNIOSKI_O_ZZSU_BATCH";
                c.CommandType = CommandType.StoredProcedure;
                c.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                c.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                c.Parameters.Add("@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier);
                c.Parameters.Add("@P_ID_ABSENCJI_SLOWNIK", SqlDbType.UniqueIdentifier);
                c.Parameters.Add("@P_DATA_OD", SqlDbType.DateTime);
                c.Parameters.Add("@P_DATA_DO", SqlDbType.DateTime);
                c.Parameters.Add("@P_GODZINOWY", SqlDbType.Char, 1);
                c.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 6);
                c.Parameters.Add("@P_POWOD_ODRZUCENIA_OPN", SqlDbType.VarChar, 2000);
                c.Parameters.Add("@P_POWOD_ODRZUCENIA", SqlDbType.VarChar, 2000);
                

                c.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                c.Parameters["@P_ID_PRACOWNIKA"].Value = row.ID_PRACOWNIKA;
                c.Parameters["@P_ID_ABSENCJI_SLOWNIK"].Value = row.ID_ABSENCJI_SLOWNIK;
                // Builds the same date range as the validation. Hourly requests take both ends
                // from tbDataOd, and an end before the start moves to the next day.
                if (cbGodzinowy.Checked) {
                    DateTime dtOd = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaOd.Text);
                    DateTime dtDo = Convert.ToDateTime(tbDataOd.Text + " " + tbGodzinaDo.Text);
                    if (dtDo < dtOd) { dtDo = dtDo.AddDays(1); }
                    c.Parameters["@P_DATA_OD"].Value = dtOd;
                    c.Parameters["@P_DATA_DO"].Value = dtDo;
                } else {
                    c.Parameters["@P_DATA_OD"].Value = Convert.ToDateTime(tbDataOd.Text);
                    c.Parameters["@P_DATA_DO"].Value = Convert.ToDateTime(tbDataDo.Text);
                }
                // The hourly flag is sent as "T" or "N", matching the GODZINOWY values read in
                // InicjalizujPola.
                c.Parameters["@P_GODZINOWY"].Value = cbGodzinowy.Checked?"T":"N";
                c.Parameters["@P_OPERACJA"].Value = operacja;
                // powód odrzucenia
                if (operacja == "ODR_OP") { c.Parameters["@P_POWOD_ODRZUCENIA_OPN"].Value = tbPowodOdrzuceniaOpn.Text; } else { c.Parameters["@P_POWOD_ODRZUCENIA_OPN"].Value = DBNull.Value; }
                if (operacja == "ODR") { c.Parameters["@P_POWOD_ODRZUCENIA"].Value = tbPowodOdrzucenia.Text; } else { c.Parameters["@P_POWOD_ODRZUCENIA"].Value = DBNull.Value; }

                string messag = "";
                // A non-empty messag reports a failed call. It is shown together with the
                // operation code.
                DataMod.Data.WykonajCommand(c, ref messag);
                if (messag != "") { lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas zapisu (" + (string.IsNullOrEmpty(operacja) ? "BRAK operacji" : operacja) + "): " + messag); return; }
            } catch (Exception ex) {
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas przygotowywania wysyłania do opinii: " + ex.Message);
                return;
            }

            // The redirect sits outside the try. Response.Redirect(url) ends the response with a
            // ThreadAbortException, which the catch would otherwise report as a save error.
            Response.Redirect("WnioskiOZZSU.aspx");
        }
    }
}
