/*
 * Collects filters for a settlement report (year, month, and either ticked units and positions or
 * a single employee) and hands them to a report producer. Both report handlers first clear the
 * three optional RAP_RN_* session keys and then refill them. The units and positions become small
 * XML lists built from the grids' data keys; in single-employee mode the employee id is taken from
 * ViewState instead. When ZENDERIO_URL is absent, RozliczenieNadgodzinWydruk.aspx reads those keys
 * in a pop-up. When it is set, the same values are serialised into a parameters object and sent to
 * brineBex.Pobierz.PobierzPdfWs, and the base64 reply is streamed back as a PDF or XLSX download.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService;
using brineBex;

namespace GardaRia.KOLKaP
{
    public partial class RozliczenieNadgodzinFiltry : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the connection string the two SqlDataSources cannot be configured, so the
            // page writes the notice and goes no further.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // Both data sources take the per-session connection string on every request, postbacks
            // included, before any grid binds.
            sdsJednostki.ConnectionString = Session["CONNECTION_STRING"].ToString();
            sdsStanowiska.ConnectionString = Session["CONNECTION_STRING"].ToString();
            if (!IsPostBack)
            {
                // The year list is filled only on the first request and is then kept by view
                // state; filling it again on a postback would add each year a second time.
                UstawDate();
                // The grids bind themselves through their DataSourceID (reading their Rows binds them): under Mono a
                // DataBind here, before that binding, nests it inside this one and the rows' DataKeys read the other table.
                // Arriving with an employee in the query string switches to single-employee mode:
                // every enabled unit and position is ticked and the filters are locked.
                if (Request["ID_PRACOWNIKA"] != null && Request["IMIE"] != null && Request["NAZWISKO"] != null)
                {
                    // The surname loses its trailing spaces and is followed by the first name. For
                    // example, "ABC  " and "D" give "ABC D".
                    tbPracownik.Text = Request["NAZWISKO"].TrimEnd() + " " + Request["IMIE"];
                    // Because the id is kept in ViewState, it survives this page's postbacks, and
                    // its presence decides which branch both report handlers take.
                    ViewState["ID_PRACOWNIKA"] = Request["ID_PRACOWNIKA"];
                    // These ticks are only for display: while ID_PRACOWNIKA is set, the handlers
                    // send the employee id and never read the grid selections.
                    ZaznaczWszystkie(gvJednostki);
                    ZaznaczWszystkie(gvStanowiska);
                    // The filters stay locked until btnPracownikUsun_Click unlocks them.
                    UstawEnabled(false);
                }
            }
            // The export button appears only when ZENDERIO_URL is configured, because only the service
            // path produces a spreadsheet.
            btnEksportExcel.Visible = ConfigurationManager.AppSettings["ZENDERIO_URL"] != null;
            // The alerts are attached on every request, so they follow whatever ZENDERIO_URL value
            // is read each time.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
            {
                btnEksportExcel.Attributes.Add("OnClick", "javascript:alert('Po wciśnięciu ok czekaj na pobranie pliku');");
                btnWybierz.Attributes.Add("OnClick", "javascript:alert('Po wciśnięciu ok czekaj na pobranie pliku');");
            }
        }
        /// <summary>
        /// Gives "T" when cbAktywne is ticked and an empty string when it is not, whereas
        /// AktywneStanowiska gives "N" in that case.
        /// </summary>
        public string AktywneJednostki
        {
            get { if (cbAktywne.Checked){ return "T"; }else{ return String.Empty; } }
        }
        /// <summary>
        /// Gives "T" or "N" depending on cbStanowiskaAktywne, with no empty-string case.
        /// </summary>
        public string AktywneStanowiska
        {
            get { if (cbStanowiskaAktywne.Checked) { return "T"; } else { return "N"; } }
        }
        /// <summary>
        /// Preselects the month of the date ten days back, so during the first ten days of a month
        /// the previous month is chosen. On day 5 of January this picks December of the previous
        /// year, and that year is in the list. The month is set as "1" to "12" with no leading
        /// zero, so ddlMiesiac values must use that form, or setting SelectedValue throws.
        /// </summary>
        private void UstawDate()
        {
            WypelnijLata();
            ddlRok.SelectedValue = DateTime.Now.AddDays(-10).Year.ToString();
            ddlMiesiac.SelectedValue = DateTime.Now.AddDays(-10).Month.ToString();
        }
        /// <summary>
        /// Adds ten years, from five years back up to four ahead; for a current year Y the list
        /// runs Y-5 to Y+4, because the upper bound is exclusive.
        /// </summary>
        private void WypelnijLata()
        {
            for (int i = DateTime.Now.Year - 5; i < (DateTime.Now.Year + 5); i++)
            {
                ddlRok.Items.Add(i.ToString());
            }
        }
        /// <summary>
        /// Marking the exception handled lets the page still render, with the error text shown in
        /// lblError, instead of failing the request.
        /// </summary>
        protected void sdsJednostki_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania jednostek: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
        }
        /// <summary>
        /// Same handling as for the units source, with its own message.
        /// </summary>
        protected void sdsStanowiska_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania stanowisk: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
        }
        /// <summary>
        /// Convert.ToBoolean accepts bit or numeric values but throws on DBNull, so WYBRANA must be
        /// non-null in every bound row.
        /// </summary>
        protected bool Wybrana(DataRowView drv)
        {
            return Convert.ToBoolean(drv["WYBRANA"]);
        }
        /// <summary>
        /// Ticks every enabled checkbox in the units grid.
        /// </summary>
        protected void btnMpzWszystkie_Click(object sender, EventArgs e)
        {
            ZaznaczWszystkie(gvJednostki);
        }
        protected void btnStanowiskaWszystkie_Click(object sender, EventArgs e)
        {
            ZaznaczWszystkie(gvStanowiska);
        }
        /// <summary>
        /// Inverts every enabled checkbox in the units grid: ticked rows become unticked, and
        /// unticked rows become ticked.
        /// </summary>
        protected void btnMpzOdwroc_Click(object sender, EventArgs e)
        {
            OdznaczWszystkie(gvJednostki);
        }
        protected void btnStanowiskaOdwroc_Click(object sender, EventArgs e)
        {
            OdznaczWszystkie(gvStanowiska);
        }
        /// <summary>
        /// Rows without a cbZaznacz CheckBox are skipped, and disabled checkboxes keep their state.
        /// </summary>
        private void ZaznaczWszystkie(GridView gv)
        {
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                Object o = gv.Rows[i].FindControl("cbZaznacz");
                if (o != null && o is CheckBox)
                {
                    if (!(o as CheckBox).Checked && (o as CheckBox).Enabled)
                    {
                        (o as CheckBox).Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// Flips each enabled checkbox, so pressing the button twice restores the original
        /// selection.
        /// </summary>
        private void OdznaczWszystkie(GridView gv)
        {
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                Object o = gv.Rows[i].FindControl("cbZaznacz");
                if (o != null && o is CheckBox)
                {
                    if ((o as CheckBox).Enabled)
                    {
                        (o as CheckBox).Checked = !(o as CheckBox).Checked;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the data key of each ticked row as text with its braces removed. For example, a
        /// key whose text is "{X}" yields "X", and keys without braces pass through unchanged.
        /// </summary>
        private List<String> WybraneJednostki()
        {
            List<String> list = new List<string>();
            for (int i = 0; i < gvJednostki.Rows.Count; i++)
            {
                Object o = gvJednostki.Rows[i].FindControl("cbZaznacz");
                if (o != null && o is CheckBox)
                {
                    if ((o as CheckBox).Checked)
                    {
                        list.Add(gvJednostki.DataKeys[gvJednostki.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""));
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Uses the same selection rule as WybraneJednostki, applied to the positions grid.
        /// </summary>
        private List<String> WybraneStanowiska()
        {
            List<String> list = new List<string>();
            for (int i = 0; i < gvStanowiska.Rows.Count; i++)
            {
                Object o = gvStanowiska.Rows[i].FindControl("cbZaznacz");
                if (o != null && o is CheckBox)
                {
                    if ((o as CheckBox).Checked)
                    {
                        list.Add(gvStanowiska.DataKeys[gvStanowiska.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{", ""));
                    }
                }
            }
            return list;
        }
        /// <summary>
        /// Each mode sets only its own keys, so clearing all three first stops a previous request's
        /// units, positions or employee from reaching this report.
        /// </summary>
        protected void btnWybierz_Click(object sender, EventArgs e)
        {
            Session["RAP_RN_ID_PRACOWNIKA"] = null;
            Session["RAP_RN_JEDNOSTKI"] = null;
            Session["RAP_RN_STANOWISKA"] = null;
            if (ViewState["ID_PRACOWNIKA"] == null)
            {
                List<String> listaJednostek = WybraneJednostki();
                // With an empty selection the handler stops before the year and month are stored,
                // leaving the three cleared keys null.
                if (listaJednostek.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatError("Nie zaznaczono żadnej jednostki");
                    return;
                }
                // Positions are checked only after at least one unit is ticked, so an empty units
                // list is the error reported first.
                List<String> listaStanowisk = WybraneStanowiska();
                if (listaStanowisk.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatError("Nie zaznaczono żadnego stanowiska");
                    return;
                }
                // Two ticked units give
                // <JEDNOSTKI><ID_MPZ>A</ID_MPZ><ID_MPZ>B</ID_MPZ></JEDNOSTKI>, and the positions
                // list below has the same shape with its own tag names.
                string jednostki = "<JEDNOSTKI>";
                for (int i = 0; i < listaJednostek.Count; i++)
                {
                    jednostki += "<ID_MPZ>" + listaJednostek[i] + "</ID_MPZ>";
                }
                jednostki += "</JEDNOSTKI>";
                Session["RAP_RN_JEDNOSTKI"] = jednostki;
                string stanowiska = "<STANOWISKA>";
                for (int i = 0; i < listaStanowisk.Count; i++)
                {
                    stanowiska += "<ID_STANOWISKA>" + listaStanowisk[i] + "</ID_STANOWISKA>";
                }
                stanowiska += "</STANOWISKA>";
                Session["RAP_RN_STANOWISKA"] = stanowiska;
            }
            else
            {
                try
                {
                    // A ViewState value that is not a GUID throws FormatException here, and the
                    // handler stops with the three optional keys still null.
                    Session["RAP_RN_ID_PRACOWNIKA"] = new Guid(ViewState["ID_PRACOWNIKA"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu identyfikatora wybranego pracownika: " + ex.ToString());
                    return;
                }
            }
            try
            {
                // An empty SelectedValue makes Convert.ToInt32 throw FormatException. The value is
                // stored boxed as an int, which the (Int32) unboxing casts further down require.
                Session["RAP_RN_ROK"] = Convert.ToInt32(ddlRok.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu roku: " + ex.ToString());
                return;
            }
            try
            {
                // Same conversion and storage rule as the year.
                Session["RAP_RN_MIESIAC"] = Convert.ToInt32(ddlMiesiac.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu miesiąca: " + ex.ToString());
                return;
            }
            // Without ZENDERIO_URL the report is produced locally by RozliczenieNadgodzinWydruk.aspx in
            // a pop-up, which reads the RAP_RN_* session values.
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                // The script is written ahead of the page markup. The pop-up then makes its own
                // request, which reads the RAP_RN_* keys set above from the shared session.
                Response.Write("<script>window.open('RozliczenieNadgodzinWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');</script>");
            }
            else
            {
                string parametryString;
                try
                {
                    brineBex.RozliczenieNadgodzinParametry blp = new brineBex.RozliczenieNadgodzinParametry();
                    // When the key is null (the selection mode), IdPracownika keeps whatever value
                    // a new parameters object gives it. Each cast needs exactly the type stored
                    // earlier in this handler.
                    if (Session["RAP_RN_ID_PRACOWNIKA"] != null) { blp.IdPracownika = (Guid)Session["RAP_RN_ID_PRACOWNIKA"]; }
                    blp.Rok = (Int32)Session["RAP_RN_ROK"];
                    blp.Miesiac = (Int32)Session["RAP_RN_MIESIAC"];
                    if (Session["RAP_RN_JEDNOSTKI"] != null) { blp.JednostkiXml = Session["RAP_RN_JEDNOSTKI"].ToString(); }
                    if (Session["RAP_RN_STANOWISKA"] != null) { blp.StanowiskaXml = Session["RAP_RN_STANOWISKA"].ToString(); }
                    // The serialised object is the only thing the service receives; the session
                    // keys themselves are not sent.
                    parametryString = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.RozliczenieNadgodzinParametry), blp);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }
                string rap;
                try
                {
                    // The second argument is the only difference from the export handler, which
                    // passes RozliczenieNadgodzinXlsx through the same call.
                    rap = brineBex.Pobierz.PobierzPdfWs(parametryString, "RozliczenieNadgodzinPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }
                // A null or blank reply produces neither a download nor a message, and the page
                // simply posts back unchanged.
                if (rap != null && rap.Trim() != "")
                {
                    try
                    {
                        // Invalid base64 throws FormatException here, before the response is
                        // cleared, so the error label still renders.
                        Byte[] bajty = Convert.FromBase64String(rap);
                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The year and month are used as stored, so month 3 gives a name ending in
                        // "_3.pdf" with no leading zero.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=RozliczenieNadgodzin_" + Session["RAP_RN_ROK"].ToString() + "_" + Session["RAP_RN_MIESIAC"].ToString() + ".pdf");
                        Response.AppendHeader("Content-Length", bajty.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bajty);
                        // Response.End finishes the request by raising ThreadAbortException. That
                        // exception is raised again after any catch, so no page markup follows the
                        // file.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Follows btnWybierz_Click step for step, except that it always goes through the service
        /// and asks for RozliczenieNadgodzinXlsx. The button is visible only when ZENDERIO_URL is
        /// set.
        /// </summary>
        protected void btnEksportExcel_Click(object sender, EventArgs e)
        {
            // Clearing these keys keeps values left by an earlier report, or by btnWybierz_Click,
            // out of this request.
            Session["RAP_RN_ID_PRACOWNIKA"] = null;
            Session["RAP_RN_JEDNOSTKI"] = null;
            Session["RAP_RN_STANOWISKA"] = null;
            if (ViewState["ID_PRACOWNIKA"] == null)
            {
                List<String> listaJednostek = WybraneJednostki();
                if (listaJednostek.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatError("Nie zaznaczono żadnej jednostki");
                    return;
                }
                List<String> listaStanowisk = WybraneStanowiska();
                if (listaStanowisk.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatError("Nie zaznaczono żadnego stanowiska");
                    return;
                }
                string jednostki = "<JEDNOSTKI>";
                for (int i = 0; i < listaJednostek.Count; i++)
                {
                    jednostki += "<ID_MPZ>" + listaJednostek[i] + "</ID_MPZ>";
                }
                jednostki += "</JEDNOSTKI>";
                Session["RAP_RN_JEDNOSTKI"] = jednostki;
                string stanowiska = "<STANOWISKA>";
                for (int i = 0; i < listaStanowisk.Count; i++)
                {
                    stanowiska += "<ID_STANOWISKA>" + listaStanowisk[i] + "</ID_STANOWISKA>";
                }
                stanowiska += "</STANOWISKA>";
                Session["RAP_RN_STANOWISKA"] = stanowiska;
            }
            else
            {
                try
                {
                    Session["RAP_RN_ID_PRACOWNIKA"] = new Guid(ViewState["ID_PRACOWNIKA"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu identyfikatora wybranego pracownika: " + ex.ToString());
                    return;
                }
            }
            try
            {
                Session["RAP_RN_ROK"] = Convert.ToInt32(ddlRok.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu roku: " + ex.ToString());
                return;
            }
            try
            {
                Session["RAP_RN_MIESIAC"] = Convert.ToInt32(ddlMiesiac.SelectedValue);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu miesiąca: " + ex.ToString());
                return;
            }
            // There is no local fallback here; the serialised parameters go straight to the
            // service.
            string parametryString;
            try
            {
                brineBex.RozliczenieNadgodzinParametry blp = new brineBex.RozliczenieNadgodzinParametry();
                if (Session["RAP_RN_ID_PRACOWNIKA"] != null) { blp.IdPracownika = (Guid)Session["RAP_RN_ID_PRACOWNIKA"]; }
                blp.Rok = (Int32)Session["RAP_RN_ROK"];
                blp.Miesiac = (Int32)Session["RAP_RN_MIESIAC"];
                if (Session["RAP_RN_JEDNOSTKI"] != null) { blp.JednostkiXml = Session["RAP_RN_JEDNOSTKI"].ToString(); }
                if (Session["RAP_RN_STANOWISKA"] != null) { blp.StanowiskaXml = Session["RAP_RN_STANOWISKA"].ToString(); }
                parametryString = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.RozliczenieNadgodzinParametry), blp);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                return;
            }
            string rap;
            try
            {
                rap = brineBex.Pobierz.PobierzPdfWs(parametryString, "RozliczenieNadgodzinXlsx", "www");
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xlsx: " + ex.Message.ToString());
                return;
            }
            // As in the PDF path, a blank reply ends the handler without a file or a message.
            if (rap != null && rap.Trim() != "")
            {
                try
                {
                    Byte[] bajty = Convert.FromBase64String(rap);
                    Response.ClearContent();
                    Response.ClearHeaders();
                    Response.AppendHeader("Content-Disposition", "attachment;filename=RozliczenieNadgodzin_" + Session["RAP_RN_ROK"].ToString() + "_" + Session["RAP_RN_MIESIAC"].ToString() + ".xlsx");
                    Response.AppendHeader("Content-Length", bajty.Length.ToString());
                    Response.ContentType = "application/vnd.ms-excel";
                    Response.BinaryWrite(bajty);
                    // Here too, the thread abort from Response.End stops page rendering after the
                    // spreadsheet bytes.
                    Response.End();
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania xlsx: " + ex.Message.ToString());
                }
            }
        }
        /// <summary>
        /// Page_Load expects ID_PRACOWNIKA, IMIE and NAZWISKO in the query string when a request
        /// comes back to this page.
        /// </summary>
        protected void btnPracownikWybierz_Click(object sender, EventArgs e)
        {
            Response.Redirect("HarmPracownicy.aspx?ZRODLO=RozliczenieNadgodzinFiltry.aspx");
        }
        /// <summary>
        /// Leaves single-employee mode; the ticks set on entry stay in the grids.
        /// </summary>
        protected void btnPracownikUsun_Click(object sender, EventArgs e)
        {
            tbPracownik.Text = "";
            ViewState["ID_PRACOWNIKA"] = null;
            UstawEnabled(true);
        }
        /// <summary>
        /// Switches every filter control except the year and month lists, which stay usable in both
        /// modes.
        /// </summary>
        private void UstawEnabled(bool enabled)
        {
            gvJednostki.Enabled = enabled;
            gvStanowiska.Enabled = enabled;
            btnMpzOdwroc.Enabled = enabled;
            btnMpzWszystkie.Enabled = enabled;
            btnStanowiskaOdwroc.Enabled = enabled;
            btnStanowiskaWszystkie.Enabled = enabled;
            cbAktywne.Enabled = enabled;
            cbStanowiskaAktywne.Enabled = enabled;
        }
    }
}
