/*
 * Shows and processes one recruitment request. The request row, its current workflow stage and the
 * chosen action are kept in Session under WOR_ROW, WOR_ETAP and WOR_AKCJA. The page copies them
 * into the controls on the first load and copies the controls back into the row before any save or
 * redirect. Page_Load settles the action, binds both dropdowns, creates the entry stage for a new
 * request and fills the form, then UstawPrzyciski opens only the buttons, opinion panels and
 * recipient lists that the user's role flags allow at that stage. Save, accept, delete and both
 * rejects send the one batch stored-procedure command, differing in operation code and the
 * parameters they fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using DevExpress.Web;
using DevExpress.Utils;
using System.Collections;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class WnioskiORekrutacjeSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, but the form is built only on the first GET. Postbacks only pass
        /// the session and tab checks and then leave the work to the clicked button's handler. A
        /// return from a picker page with AKCJA=ODSWIEZ is also a first GET, so it goes through the
        /// full setup again with the picked value merged in.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every database call on this page builds its connection from this session value, so
            // without it the shared no-session message is written and nothing else is set up.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // ViewState remembers which request this rendered page belongs to, while the session
            // holds only one row. If another tab has since loaded a different request into
            // WOR_ROW, a postback here would act on the wrong row, so the user is sent away. The
            // ids are compared as upper-cased Guid text, so the same id in different letter case
            // counts as equal.
            if (ViewState["ID_WNIOSKU"] != null && Session["WOR_ROW"] != null && ViewState["ID_WNIOSKU"].ToString().ToUpper() != ((Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"]).ID_WNIOSKU.ToString().ToUpper())
            {
                //blokowanie pracy z kilku okienek
                Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)! Nie można używać przycisku przeglądarki wstecz. Wyloguj się i zaloguj ponownie.'");
                return;
            }
            // The request id is recorded only on the first GET. Later postbacks carry it in
            // ViewState and are checked against the session row above.
            if (!IsPostBack && Session["WOR_ROW"] != null)
                ViewState["ID_WNIOSKU"] = ((Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"]).ID_WNIOSKU;

            if (Session["WOR_AKCJA"] == null)
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru WOR_AKCJA");
            // The session action is the default. A non-blank AKCJA in the query string overrides
            // it for this request only, unless the switch below writes it back to the session.
            string akcja = Session["WOR_AKCJA"].ToString();
            if (!string.IsNullOrWhiteSpace(Request["AKCJA"]))
                akcja = Request["AKCJA"];
            // All control setup runs once. On postbacks ViewState keeps the field values, and the
            // handlers read them through ZapiszDoSesji.
            if (!IsPostBack)
            {
                if (akcja != "")
                {
                    // Each action sets the save button's caption and its browser confirm. DODAJ,
                    // EDYTUJ, USUN and PRZEGLADAJ are written back to the session so that later
                    // requests without AKCJA keep them. ODSWIEZ is not written back, so the add or
                    // edit action that was active before the picker visit stays in force for
                    // Zapisz.
                    switch (akcja)
                    {
                        case "DODAJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["WOR_AKCJA"] = akcja;
                            break;
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            Session["WOR_AKCJA"] = akcja;
                            break;
                        // Return from a picker. The chosen id goes both to ViewState, which
                        // ZapiszDoSesji reads, and straight into the session row. PrzepiszZSesji
                        // below reloads every field from that row, so this is what makes the new
                        // name and id survive it.
                        case "ODSWIEZ":
                            if (Request["ID"] != null && Session["WOR_ROW"] != null && Request["ID"] != "")
                            {
                                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)(Session["WOR_ROW"]);
                                ViewState["ID_STANOWISKA"] = Request["ID"];
                                tbStanowisko.Text = Request["NAZWA"];
                                // ID must be Guid text, because new Guid rejects anything else
                                // with a FormatException.
                                r.ID_STANOWISKA = new Guid(ViewState["ID_STANOWISKA"].ToString());
                                r.STANOWISKO = Request["NAZWA"];
                            }
                            if (Request["ID_MPZ"] != null && Session["WOR_ROW"] != null && Request["ID"] != "")
                            {
                                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)(Session["WOR_ROW"]);
                                // The unit id from ID_MPZ is stored the same way as the position.
                                // Because OdswiezMaile* fall back to ViewState ID_MPZ, the
                                // recipient lists are then scoped to the newly picked unit.
                                ViewState["ID_MPZ"] = Request["ID_MPZ"];
                                tbJednostka.Text = Request["NAZWA"];
                                r.ID_MPZ = new Guid(ViewState["ID_MPZ"].ToString());
                                r.JEDNOSTKA = Request["NAZWA"];
                            }
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            break;
                        case "USUN": //usunięcie
                            // For deletion the save button is relabelled and its confirm changed,
                            // and UstawDoPrzegladaj then locks the fields and opinions.
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            Session["WOR_AKCJA"] = akcja;
                            UstawDoPrzegladaj();
                            break;
                        case "PRZEGLADAJ":
                            // Browse mode hides save outright. UstawPrzyciski later sees
                            // PRZEGLADAJ in the session and applies the browse lock again over its
                            // own settings.
                            btnZapisz.Visible = false;
                            UstawDoPrzegladaj();
                            Session["WOR_AKCJA"] = akcja;
                            break;
                        default:
                            break;
                    }
                }
                // Both dictionaries must be bound before PrzepiszZSesji. Selecting the row's
                // reason or recruitment type needs the items to exist, and a DataBind run
                // afterwards would reset the selection.
                OdswiezPrzyczyny();
                OdswiezRodzajeRekrutacji();

                // Only a new request gets a stage object built here, for entry stage WPR of path
                // WOR. Other actions keep whatever WOR_ETAP the session already holds, and if none
                // is there UstawPrzyciski leaves every action locked.
                if (akcja == "DODAJ" && Session["WOR_ROW"] != null)
                {
                    try
                    {
                        Etap etap = new Etap("WPR", "WOR");
                        Session["WOR_ETAP"] = etap;
                    }
                    catch (Exception x)
                    {
                        // A failure to read the stage is only reported. WOR_ETAP then stays as it
                        // was, and PoprawneDane refuses to save without it.
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu WPR dla umowy: " + x.Message);
                    }
                }
                //nadpisywanie wartościami z sesji (jeśli nie postback)
                PrzepiszZSesji();

                string confirmValue;
                confirmValue = "confirm('Zaakceptować wniosek?')";
                // confirmValue is a JavaScript expression wrapped into an OnClick that returns its
                // result. Cancelling the dialog returns false and stops the postback.
                btnAkceptuj.Attributes.Add("OnClick", "javascript: return (" + confirmValue + ");");
                // Both reject buttons are hidden with CSS visibility rather than Visible=false.
                // They are still rendered into the page, so they keep taking part in the page's
                // postbacks, while the reject popups use the btnOdrzuc*Form buttons.
                btnOdrzucZA.Attributes.Add("style", "visibility: hidden");
                btnOdrzucPZ.Attributes.Add("style", "visibility: hidden");
                btnUsun.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                // Shows a please-wait overlay through the jQuery blockUI plugin. The script
                // returns nothing, so the postback to the employee picker still goes ahead.
                btnPracownikWakat.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

                // Must come last: it reads the WOR_ETAP set just above and overrides the
                // visibility that the switch chose.
                UstawPrzyciski();
            }
        }

        /// <summary>
        /// Copies the session row into the form. Sentinel values mean "not set": decimal.MinValue
        /// leaves a pay box as rendered, and DateTime.MinValue empties the hire-date box. The same
        /// markers are written back by ZapiszDoSesji for blank boxes, so a blank field survives a
        /// round trip through the session.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["WOR_ROW"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = new Class.WnioskiORekrutacje.WnioskiORekrutacjeRow();
                r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)(Session["WOR_ROW"]);

                // The text boxes hold only the unit and position names. The ids go to ViewState,
                // where ZapiszDoSesji and the recipient-list queries read them.
                ViewState["ID_STANOWISKA"] = r.ID_STANOWISKA;
                ViewState["ID_MPZ"] = r.ID_MPZ;
                tbJednostka.Text = r.JEDNOSTKA;
                tbStanowisko.Text = r.STANOWISKO;
                tbLiczbaWakatow.Text = r.LICZBA_WAKATOW.ToString();

                // A pay box is filled only when a real amount is stored. For example,
                // WYNAGRODZENIE_OD = 4500.00 shows "4500.00" (the separator follows the server
                // culture), while decimal.MinValue leaves the box untouched.
                if (r.WYNAGRODZENIE_OD > decimal.MinValue)
                    tbWynagrodzenieOd.Text = r.WYNAGRODZENIE_OD.ToString();
                if (r.WYNAGRODZENIE_DO > decimal.MinValue)
                    tbWynagrodzenieDo.Text = r.WYNAGRODZENIE_DO.ToString();


                // A DropDownList throws if SelectedValue is set to a value it does not contain, so
                // the containment call guards the assignment. The OdswiezPrzyczyny binding already
                // adds the row's current reason when it is missing.
                if (DataMod.Data.DdlZawieraWartosc(ddlPrzyczyna, r.ID_PRZYCZYNY))
                    ddlPrzyczyna.SelectedValue = r.ID_PRZYCZYNY.ToString();
                if (DataMod.Data.DdlZawieraWartosc(ddlRodzajRekrutacji, r.ID_RODZAJU_REKRUTACJI))
                    ddlRodzajRekrutacji.SelectedValue = r.ID_RODZAJU_REKRUTACJI.ToString();

                tbUzasadnienieRekrutacji.Text = r.UZASADNIENIE_REKRUTACJI;

                tbPracownikWakat.Text = r.PRACOWNIK_WAKAT;
                lblStatus.Text = r.STATUS_NAZWA;
                tbUzasadnienie.Text = r.UZASADNIENIE;
                tbOpiniaZA.Text = r.OPINIA_ZA;
                tbOpiniaAP.Text = r.OPINIA_AP;
                tbOpiniaPZ.Text = r.OPINIA_PZ;

                // The date is written as year-month-day. On the way back Convert.ToDateTime parses
                // it with the server culture.
                if (r.DATA_ZATRUDNIENIA > DateTime.MinValue)
                    tbDataZatrudnienia.Text = r.DATA_ZATRUDNIENIA.ToString("yyyy-MM-dd");
                else
                    tbDataZatrudnienia.Text = "";
            }
        }

        /// <summary>
        /// The reverse of PrzepiszZSesji. It pulls the control values into the session row, and
        /// also stores the ticked recipients of all three lists under WOR_ADRESACI_ZA, _PZ and _HR.
        /// Every handler that saves, validates or redirects to a picker calls it first, because the
        /// redirect drops this page and only the session carries the edits forward.
        /// </summary>
        private void ZapiszDoSesji()
        {
            Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = new Class.WnioskiORekrutacje.WnioskiORekrutacjeRow();

            if (Session["WOR_ROW"] != null)
            {
                r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)(Session["WOR_ROW"]);
            }

            // An id is taken only when ViewState has one, so a missing key keeps the id already on
            // the row.
            if (ViewState["ID_MPZ"] != null)
                r.ID_MPZ = new Guid(ViewState["ID_MPZ"].ToString());
            if (ViewState["ID_STANOWISKA"] != null)
                r.ID_STANOWISKA = new Guid(ViewState["ID_STANOWISKA"].ToString());

            r.JEDNOSTKA = tbJednostka.Text;
            r.STANOWISKO = tbStanowisko.Text;

            // A blank box becomes int.MinValue, the marker that PoprawneDane reports as a missing
            // vacancy count. Unparsable text is swallowed here and leaves the old value, and
            // PoprawneDane reports the bad format by re-reading the text box.
            if (tbLiczbaWakatow.Text != "")
                try
                {
                    r.LICZBA_WAKATOW = Convert.ToInt32(tbLiczbaWakatow.Text);
                }
                catch { }
            else
                r.LICZBA_WAKATOW = int.MinValue;

            // decimal.Parse uses the server's current culture, so whether "1234,50" or "1234.50"
            // parses depends on that culture. A blank box stores decimal.MinValue.
            if (tbWynagrodzenieOd.Text != "")
                try
                {
                    r.WYNAGRODZENIE_OD = decimal.Parse(tbWynagrodzenieOd.Text);
                }
                catch { }
            else
                r.WYNAGRODZENIE_OD = decimal.MinValue;

            if (tbWynagrodzenieDo.Text != "")
                try
                {
                    r.WYNAGRODZENIE_DO = decimal.Parse(tbWynagrodzenieDo.Text);
                }
                catch { }
            else
                r.WYNAGRODZENIE_DO = decimal.MinValue;

            // Guid.Empty is the value of the "- wybierz -" row that the dictionary loaders add.
            // Choosing it, or having no items, leaves the row's previous reason in place rather
            // than clearing it.
            if (ddlPrzyczyna.SelectedValue != Guid.Empty.ToString() && ddlPrzyczyna.SelectedValue != "")
                r.ID_PRZYCZYNY = new Guid(ddlPrzyczyna.SelectedValue);

            if (ddlRodzajRekrutacji.SelectedValue != Guid.Empty.ToString() && ddlRodzajRekrutacji.SelectedValue != "")
                r.ID_RODZAJU_REKRUTACJI = new Guid(ddlRodzajRekrutacji.SelectedValue);

            r.UZASADNIENIE_REKRUTACJI = tbUzasadnienieRekrutacji.Text;

            r.UZASADNIENIE = tbUzasadnienie.Text;
            r.OPINIA_ZA = tbOpiniaZA.Text;
            r.OPINIA_AP = tbOpiniaAP.Text;
            r.OPINIA_PZ = tbOpiniaPZ.Text;

            // Parsing uses the server culture, like the pay fields. A blank box stores
            // DateTime.MinValue, which Zapisz sends as NULL and PoprawneDane reports as a missing
            // hire date.
            if (tbDataZatrudnienia.Text != "")
                try
                {
                    r.DATA_ZATRUDNIENIA = Convert.ToDateTime(tbDataZatrudnienia.Text);
                }
                catch { }
            else
                r.DATA_ZATRUDNIENIA = DateTime.MinValue;


            // Each list is reduced to the values, that is the user ids, of its ticked items. An
            // empty list is still stored, and OdswiezMaile* treat an empty list as "no saved
            // choice" and fall back to the database defaults.
            ArrayList adresaciZA = new ArrayList();
            if (cblZarz != null && cblZarz.Items != null && cblZarz.Items.Count > 0)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                    {
                        adresaciZA.Add(cblZarz.Items[i].Value);
                    }
                }
            }
            Session["WOR_ADRESACI_ZA"] = adresaciZA;

            ArrayList adresaciPZ = new ArrayList();
            if (cblPZ != null && cblPZ.Items != null && cblPZ.Items.Count > 0)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                    {
                        adresaciPZ.Add(cblPZ.Items[i].Value);
                    }
                }
            }
            Session["WOR_ADRESACI_PZ"] = adresaciPZ;

            ArrayList adresaciHR = new ArrayList();
            if (cblHR != null && cblHR.Items != null && cblHR.Items.Count > 0)
            {
                for (int i = 0; i < cblHR.Items.Count; i++)
                {
                    if (cblHR.Items[i].Selected)
                    {
                        adresaciHR.Add(cblHR.Items[i].Value);
                    }
                }
            }
            Session["WOR_ADRESACI_HR"] = adresaciHR;
        }

        /// <summary>
        /// Binds the reason dropdown from its dictionary procedure. It appends a "- wybierz -" row
        /// with Guid.Empty, and also the request's own reason under its stored name when that
        /// reason is not among the returned rows, so an older request still shows its value. On a
        /// procedure error or an exception it reports to lblError and leaves the dropdown unbound.
        /// An empty dictionary shows a notice that adding a request is not possible.
        /// </summary>
        private void OdswiezPrzyczyny()
        {
            if (Session["WOR_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOR_ROW podczas odświeżania przyczyn.");
                return;
            }
            try
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];

                DataTable dt = new DataTable();

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.S_PRZYCZYN_WNIOSKU_O_REKRUTACJE_LIST";
                cmd.CommandType = CommandType.StoredProcedure;
                // A new connection object is created per call. Opening and closing it is left to
                // Data.GetTable.
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                string msg = "";
                // GetTable reports failure through msg, and this caller judges the result by msg
                // alone, not by the return value.
                Data.GetTable(cmd, dt, ref msg);
                if (msg != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania słownika przyczyn: " + msg);
                    return;
                }
                if (dt.Rows.Count > 0)
                {
                    //znormalizować - ustawić AllowDBNull w każdej kolumnie na TRUE
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        // Columns from a procedure result can arrive as non-nullable. Relaxing
                        // them lets the rows below set only the id and the name; otherwise
                        // Rows.Add would throw NoNullAllowedException for the other columns.
                        dt.Columns[i].AllowDBNull = true;
                    }
                    // The placeholder is appended after the real entries. DataBind lists rows in
                    // table order, so it shows at the bottom of the list.
                    DataRow dr = dt.NewRow();
                    dr["ID_PRZYCZYNY"] = Guid.Empty;
                    dr["NAZWA"] = "- wybierz -";
                    dt.Rows.Add(dr);

                    //dodać obecną jeśli obecna nie występuje na liście
                    if (r.ID_PRZYCZYNY != Guid.Empty)
                        if (dt.Select("ID_PRZYCZYNY='" + r.ID_PRZYCZYNY.ToString() + "'") == null || dt.Select("ID_PRZYCZYNY='" + r.ID_PRZYCZYNY.ToString() + "'").Length == 0)
                        {
                            // Reached when the filter found no row with the request's reason id.
                            // The row is added with the name stored on the request so the dropdown
                            // can still select it.
                            DataRow dr2 = dt.NewRow();
                            dr2["ID_PRZYCZYNY"] = r.ID_PRZYCZYNY;
                            dr2["NAZWA"] = r.PRZYCZYNA;
                            dt.Rows.Add(dr2);
                        }

                    ddlPrzyczyna.DataSource = dt;
                    ddlPrzyczyna.DataTextField = "NAZWA";
                    ddlPrzyczyna.DataValueField = "ID_PRZYCZYNY";
                    ddlPrzyczyna.DataBind();

                    // After DataBind the selection defaults to the first item. It is moved to the
                    // row's reason whenever that value is in the list, including the Guid.Empty
                    // placeholder.
                    if (DataMod.Data.DdlZawieraWartosc(ddlPrzyczyna, r.ID_PRZYCZYNY))
                        ddlPrzyczyna.SelectedValue = r.ID_PRZYCZYNY.ToString();
                }
                else
                {
                    // An empty dictionary is reported as a notice, not an error, and the dropdown
                    // is left with whatever items it had.
                    lblError.Text = Wspolne.FormatJQueryKomunikat("Brak przyczyn rekrutacji. Dodanie wniosku nie bedzie możliwe.");
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odświeżania słownika przyczyn: " + e.Message);
            }
        }

        /// <summary>
        /// Same pattern as OdswiezPrzyczyny for the recruitment-type dictionary: a placeholder with
        /// Guid.Empty, the request's own type added when it is absent, then selection of the stored
        /// type.
        /// </summary>
        private void OdswiezRodzajeRekrutacji()
        {
            if (Session["WOR_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WOR_ROW podczas odświeżania przyczyn.");
                return;
            }
            try
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];

                DataTable dt = new DataTable();

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.S_RODZAJOW_REKRUTACJI_LIST";
                cmd.CommandType = CommandType.StoredProcedure;
                // The connection comes from the session. Page_Load has checked that the session
                // value exists before this runs.
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                string msg = "";
                Data.GetTable(cmd, dt, ref msg);
                if (msg != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania słownika rodzajów rekrutacji: " + msg);
                    return;
                }
                if (dt.Rows.Count > 0)
                {
                    //znormalizować - ustawić AllowDBNull w każdej kolumnie na TRUE
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        dt.Columns[i].AllowDBNull = true;
                    }
                    DataRow dr = dt.NewRow();
                    dr["ID_RODZAJU_REKRUTACJI"] = Guid.Empty;
                    dr["NAZWA"] = "- wybierz -";
                    dt.Rows.Add(dr);

                    //dodać obecną jeśli obecna nie występuje na liście
                    if (r.ID_RODZAJU_REKRUTACJI != Guid.Empty)
                        if (dt.Select("ID_RODZAJU_REKRUTACJI='" + r.ID_RODZAJU_REKRUTACJI.ToString() + "'") == null || dt.Select("ID_RODZAJU_REKRUTACJI='" + r.ID_RODZAJU_REKRUTACJI.ToString() + "'").Length == 0)
                        {
                            // The current type is added under the name stored on the request when
                            // the returned rows do not contain its id.
                            DataRow dr2 = dt.NewRow();
                            dr2["ID_RODZAJU_REKRUTACJI"] = r.ID_RODZAJU_REKRUTACJI;
                            dr2["NAZWA"] = r.RODZAJ_REKRUTACJI;
                            dt.Rows.Add(dr2);
                        }


                    ddlRodzajRekrutacji.DataSource = dt;
                    ddlRodzajRekrutacji.DataTextField = "NAZWA";
                    ddlRodzajRekrutacji.DataValueField = "ID_RODZAJU_REKRUTACJI";
                    ddlRodzajRekrutacji.DataBind();

                    if (DataMod.Data.DdlZawieraWartosc(ddlRodzajRekrutacji, r.ID_RODZAJU_REKRUTACJI))
                        ddlRodzajRekrutacji.SelectedValue = r.ID_RODZAJU_REKRUTACJI.ToString();
                }
                else
                {
                    // With no types at all, only a notice is shown and the dropdown keeps whatever
                    // items it had.
                    lblError.Text = Wspolne.FormatJQueryKomunikat("Brak rodzajów rekrutacji. Dodanie wniosku nie bedzie możliwe.");
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odświeżania słownika rodzajów rekrutacji: " + e.Message);
            }
        }

        /// <summary>
        /// Fills the PZ recipient checklist from the mail-list procedure with function code PZ, for
        /// the session company, request and unit. Ticks come from the session's saved choice when
        /// it has entries. Otherwise a row is ticked only when the database marks it WYBRANY='T'
        /// and the request was last addressed to PZ. The list is cleared first, so it reflects only
        /// this query.
        /// </summary>
        private void OdswiezMailePZ()
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            string msg = "";
            bool mailePZwybrane = true;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[WNIOSKI_O_REKRUTACJE_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            // The return-value parameter is declared only to match the procedure's signature.
            // Nothing on this page reads it.
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";
            // The company id is copied from the session as-is. A null session value means the
            // parameter gets no value at all, not DBNull.
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["WOR_ROW"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                cmd.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
                // A request without its own unit uses the one just picked and kept in ViewState,
                // which is the case for a new request whose unit came back from the picker.
                if (r.ID_MPZ == Guid.Empty)
                {
                    if (ViewState["ID_MPZ"] != null)
                        cmd.Parameters["@P_ID_MPZ"].Value = new Guid(ViewState["ID_MPZ"].ToString());
                }
                else
                    cmd.Parameters["@P_ID_MPZ"].Value = r.ID_MPZ;

                // DO_PZ_ZA records which side the request was sent to. Defaults are ticked only on
                // the matching list, so with DO_PZ_ZA = "ZA" no PZ box starts ticked.
                if (r.DO_PZ_ZA == null || r.DO_PZ_ZA != "PZ") mailePZwybrane = false;
            }
            else
            {
                cmd.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
            }
            DataTable dt = new DataTable();
            // Here the boolean result decides, unlike the dictionary loaders. On failure the list
            // keeps its old items, because clearing happens only after a successful read.
            if (!Data.GetTable(cmd, dt, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return;
            }

            ArrayList mailePZwybraneId = new ArrayList();
            if (Session["WOR_ADRESACI_PZ"] != null)
                mailePZwybraneId = (ArrayList)Session["WOR_ADRESACI_PZ"];

            cblPZ.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int y = 0; y < dt.Rows.Count; y++)
                {
                    // Addresses are wrapped in <small> for display. Zapisz and AdresaciXml strip
                    // exactly these tags to recover the address, so the wrapping must match them.
                    // The value is the user id.
                    ListItem item = new ListItem("<small>" + dt.Rows[y]["EMAIL"].ToString() + "</small>", dt.Rows[y]["ID_UZYTKOWNIKA"].ToString());
                    if (mailePZwybraneId.Count > 0)
                    {
                        item.Selected = false;
                        // Saved ids are compared in upper case, so Guid text from ViewState or the
                        // database matches whatever letter case it arrives in.
                        for (int w = 0; w < mailePZwybraneId.Count; w++)
                            if (item.Value.ToString().ToUpper() == mailePZwybraneId[w].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                    }
                    else
                        item.Selected = ((dt.Rows[y]["WYBRANY"].ToString() == "T") & mailePZwybrane);
                    cblPZ.Items.Add(item);
                }
            }

        }

        /// <summary>
        /// Same as OdswiezMailePZ but with function code ZA for the board list. Defaults apply only
        /// when the request was last addressed to ZA.
        /// </summary>
        private void OdswiezMaileZarz()
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            string msg = "";
            bool maileZarzWybrane = true;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[WNIOSKI_O_REKRUTACJE_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            // Function code ZA selects the board's addresses from the same procedure used for PZ
            // and HR.
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["WOR_ROW"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                cmd.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
                if (r.ID_MPZ == Guid.Empty)
                {
                    if (ViewState["ID_MPZ"] != null)
                        cmd.Parameters["@P_ID_MPZ"].Value = new Guid(ViewState["ID_MPZ"].ToString());
                }
                else
                    cmd.Parameters["@P_ID_MPZ"].Value = r.ID_MPZ;

                // With DO_PZ_ZA = "PZ" or empty, maileZarzWybrane is false and no board box starts
                // ticked from the database flag.
                if (r.DO_PZ_ZA == null || r.DO_PZ_ZA != "ZA") maileZarzWybrane = false;
            }
            else
            {
                cmd.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
            }
            DataTable dt = new DataTable();
            if (!Data.GetTable(cmd, dt, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return;
            }

            ArrayList maileZarzWybraneId = new ArrayList();
            if (Session["WOR_ADRESACI_ZA"] != null)
                maileZarzWybraneId = (ArrayList)Session["WOR_ADRESACI_ZA"];

            cblZarz.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int y = 0; y < dt.Rows.Count; y++)
                {
                    ListItem item = new ListItem("<small>" + dt.Rows[y]["EMAIL"].ToString() + "</small>", dt.Rows[y]["ID_UZYTKOWNIKA"].ToString());
                    if (maileZarzWybraneId.Count > 0)
                    {
                        item.Selected = false;
                        for (int w = 0; w < maileZarzWybraneId.Count; w++)
                            if (item.Value.ToString().ToUpper() == maileZarzWybraneId[w].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                    }
                    else
                        item.Selected = ((dt.Rows[y]["WYBRANY"].ToString() == "T") & maileZarzWybrane);
                    cblZarz.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Same as the PZ and board loaders with function code HR. The HR list has no DO_PZ_ZA
        /// gate, so with no saved choice every row the database marks WYBRANY='T' starts ticked.
        /// </summary>
        private void OdswiezMaileHR()
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            string msg = "";
            bool maileHRWybrane = true;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[WNIOSKI_O_REKRUTACJE_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "HR";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["WOR_ROW"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                cmd.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
                if (r.ID_MPZ == Guid.Empty)
                {
                    if (ViewState["ID_MPZ"] != null)
                        cmd.Parameters["@P_ID_MPZ"].Value = new Guid(ViewState["ID_MPZ"].ToString());
                }
                else
                    cmd.Parameters["@P_ID_MPZ"].Value = r.ID_MPZ;
            }
            else
            {
                cmd.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
            }
            DataTable dt = new DataTable();
            if (!Data.GetTable(cmd, dt, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return;
            }

            ArrayList maileHRWybraneId = new ArrayList();
            // The HR choice saved by ZapiszDoSesji before a picker redirect takes precedence over
            // the database defaults.
            if (Session["WOR_ADRESACI_HR"] != null)
                maileHRWybraneId = (ArrayList)Session["WOR_ADRESACI_HR"];

            cblHR.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int y = 0; y < dt.Rows.Count; y++)
                {
                    ListItem item = new ListItem("<small>" + dt.Rows[y]["EMAIL"].ToString() + "</small>", dt.Rows[y]["ID_UZYTKOWNIKA"].ToString());
                    if (maileHRWybraneId.Count > 0)
                    {
                        item.Selected = false;
                        for (int w = 0; w < maileHRWybraneId.Count; w++)
                            if (item.Value.ToString().ToUpper() == maileHRWybraneId[w].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                    }
                    else
                        item.Selected = ((dt.Rows[y]["WYBRANY"].ToString() == "T") & maileHRWybrane);
                    cblHR.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Pre-ticks a lone address. A list with exactly one item and nothing ticked gets that item
        /// ticked, but only when no competing list has items: PZ only when the board list is empty,
        /// board only when PZ is empty, and HR only when both are empty. For example, PZ with 1
        /// item, board with 0 and HR with 1 ticks the PZ item and leaves HR unticked.
        /// </summary>
        private void ZaznaczPZZAJesliJeden()
        {
            bool pokazMalePZ = false;
            bool pokazMaleZarz = false;
            bool pokazMaileHR = false;
            bool czyZaznaczonePZ = false;
            bool czyZaznaczonyZarz = false;
            bool czyZaznaczoneHR = false;

            if (cblPZ != null)
            {
                if (cblPZ.Items != null)
                    if (cblPZ.Items.Count > 0)
                    {
                        pokazMalePZ = true;
                        // The czyZaznaczone* flags are true when SelectedValue is blank, that is,
                        // when no item in the list is ticked yet.
                        if (string.IsNullOrWhiteSpace(cblPZ.SelectedValue))
                            czyZaznaczonePZ = true;
                    }
            }

            if (cblZarz != null)
            {
                if (cblZarz.Items != null)
                    if (cblZarz.Items.Count > 0)
                    {
                        pokazMaleZarz = true;
                        if (string.IsNullOrWhiteSpace(cblZarz.SelectedValue))
                            czyZaznaczonyZarz = true;
                    }
            }

            if (cblHR != null)
            {
                if (cblHR.Items != null)
                    if (cblHR.Items.Count > 0)
                    {
                        pokazMaileHR = true;
                        if (string.IsNullOrWhiteSpace(cblHR.SelectedValue))
                            czyZaznaczoneHR = true;
                    }
            }


            // Lists are judged by item count, and only lists refreshed in this request have items,
            // so a list whose panel stayed hidden does not block the pre-tick.
            if (pokazMalePZ && czyZaznaczonePZ && cblPZ.Items.Count == 1 && pokazMaleZarz == false)
                cblPZ.Items[0].Selected = true;

            if (pokazMaleZarz && czyZaznaczonyZarz && cblZarz.Items.Count == 1 && pokazMalePZ == false)
                cblZarz.Items[0].Selected = true;

            if (pokazMaileHR && czyZaznaczoneHR && cblHR.Items.Count == 1 && pokazMalePZ == false && pokazMaleZarz == false)
                cblHR.Items[0].Selected = true;

        }

        /// <summary>
        /// Starts by disabling or hiding every action, opinion panel and recipient list, then
        /// reopens only what the stage in WOR_ETAP and the user's role flags on the row allow. The
        /// branches are exclusive: a draft in WPR for KJ or PAK, then ZAT_KJ, ZAT_AP, ZAT_PZ,
        /// ZAT_ZA and ZAT_HR, each for its own role. Any other combination falls through to browse
        /// only. Without a row or stage everything stays locked.
        /// </summary>
        private void UstawPrzyciski()
        {
            //blokowanie dla wszystkich przycisków i ich pozostałości
            btnZapisz.Enabled = false;
            btnAkceptuj.Enabled = false;
            btnOdrzucZA.Enabled = false;
            btnOdrzucPZ.Enabled = false;
            btnUsun.Visible = false;
            btnAkceptuj.Visible = false;
            btnZarzOdrzucPopUp.Visible = false;
            btnPZOdrzucPopUp.Visible = false;
            btnJednostka.Visible = false;
            btnStanowisko.Visible = false;

            btnPracownikWakat.Visible = false;
            btnPracownikWakatUsun.Visible = false;

            divUzasadnienie.Style["display"] = "none";
            tbUzasadnienie.ReadOnly = true;

            tbDataZatrudnienia.Enabled = false;

            divOpiniaAP.Style["display"] = "none";
            tbOpiniaAP.ReadOnly = true;

            divOpiniaPZ.Style["display"] = "none";
            tbOpiniaPZ.ReadOnly = true;

            divOpiniaZA.Style["display"] = "none";
            tbOpiniaZA.ReadOnly = true;

            tbUzasadnienieRekrutacji.ReadOnly = true;

            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;
            lblAdresaciHR.Visible = false;

            divAdresaciZA.Style["display"] = "none";
            divAdresaciPZ.Style["display"] = "none";
            divAdresaciHR.Style["display"] = "none";

            if (Session["WOR_ROW"] != null && Session["WOR_ETAP"] != null)
            {

                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                Etap etap = (Etap)Session["WOR_ETAP"];

                // Role flags count as true only for "T" in any letter case; any other text counts
                // as false.
                bool KJ = (r.KJ.ToUpper() == "T");
                bool AP = (r.AP.ToUpper() == "T");
                bool PZ = (r.PZ.ToUpper() == "T");
                bool ZA = (r.ZA.ToUpper() == "T");
                bool PAK = (r.PAK.ToUpper() == "T");
                bool HR = (r.HR.ToUpper() == "T");


                //wymagane przyciski a właściwie ich widoczność
                //przeglądaj
                bool tylkoPrzegladaj = false;
                // tylkoPrzegladaj keeps the draft branch's text areas read-only in browse mode.
                // Other branches lock through UstawDoPrzegladaj or their own settings.
                if (Session["WOR_AKCJA"] != null && Session["WOR_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    UstawDoPrzegladaj();
                    tylkoPrzegladaj = true;
                }

                //sprawdzenie kolejnego etapu czy on ma w nazwie auto to należy go przeskoczyć i od razu ustawić kolejny na widoczny
                string etapKod = etap.KOD;
                string etapKolejny = etap.KOD_KOLEJNEGO;
                string etapKolejny2 = etap.KOD_KOLEJNEGO2;
                // The caption names the next effective stage after any automatic skip. For
                // example, with WPR next ZAT_KJ, KOD_KOLEJNEGO2 = ZAT_AP, a KJ user and
                // auto-approval of the next stage on, etapKolejny becomes ZAT_AP and the button
                // reads "Do opinii administratora personalnego".
                KolejnyEtapAktualizuj(ref etapKod, ref etapKolejny, ref etapKolejny2);

                if (etapKolejny == "ZAT_KJ")
                    btnAkceptuj.Text = "Do akceptacji kierownika jednostki";
                else
                    if (etapKolejny == "ZAT_AP")
                    btnAkceptuj.Text = "Do opinii administratora personalnego";
                else
                        if (etapKolejny == "ZAT_PZ" && etapKolejny2 == "ZAT_ZA")
                    btnAkceptuj.Text = "Do opinii przedstaw. zarządu/zarządu";
                else
                            if (etapKolejny == "ZAT_PZ")
                    btnAkceptuj.Text = "Do opinii przedstawiciela zarządu";
                else
                                if (etapKolejny == "ZAT_ZA")
                    btnAkceptuj.Text = "Do akceptacji zarządu";
                else
                                    if (etapKolejny == "ZAT_HR")
                    btnAkceptuj.Text = "Akceptuj ostatecznie";
                else
                                        if (etapKolejny == "ZAK")
                    btnAkceptuj.Text = "Zrealizowano";
                else
                    btnAkceptuj.Text = "Akceptuj";

                //czy wybór PZ/ZA i maile HR
                bool mailePzPokaz = false;
                bool maileZaPokaz = false;
                bool maileHRPokaz = false;

                // The PZ and board lists depend on the stage's own mail flags and on any
                // auto-approved next stage. The HR list is decided separately.
                CzyMailePzZa(etap, r, ref mailePzPokaz, ref maileZaPokaz);
                maileHRPokaz = CzyMaileHR(etap, r);

                if (r.STATUS == "WPR" && (KJ || PAK)) // WPR wymagane do przeadresowania na ustaloną podpiętą pod ten etap funkcję - inaczej się pokazują wszystkie przyciski na WPR a to bywa dezorientujące
                {
                    // Draft branch: the author can edit every field, pick the unit, position and
                    // vacancy employee, and choose recipients. Delete is offered only for EDYTUJ,
                    // because a request that is still being added has not been saved yet.
                    btnZapisz.Enabled = true;
                    btnUsun.Visible = (Session["WOR_AKCJA"].ToString() == "EDYTUJ");
                    btnUsun.Enabled = (Session["WOR_AKCJA"].ToString() == "EDYTUJ");
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;

                    btnJednostka.Visible = true;
                    btnStanowisko.Visible = true;
                    btnPracownikWakat.Visible = true;
                    btnPracownikWakatUsun.Visible = true;

                    divUzasadnienie.Style["display"] = "block";
                    tbUzasadnienie.ReadOnly = tylkoPrzegladaj;
                    tbUzasadnienieRekrutacji.ReadOnly = tylkoPrzegladaj;

                    ddlPrzyczyna.Enabled = true;

                    tbWynagrodzenieOd.Enabled = true;
                    tbWynagrodzenieDo.Enabled = true;
                    tbDataZatrudnienia.Enabled = true;

                    tbLiczbaWakatow.Enabled = true;

                    ddlRodzajRekrutacji.Enabled = true;

                    //pokazuje odpowiednie okna wyboru maili
                    if (mailePzPokaz)
                    {
                        divAdresaciPZ.Style["display"] = "block";
                        lblAdresaciPZ.Visible = true;
                        // Lists are loaded only for panels that are shown. A hidden list stays
                        // empty, so PoprawneDane and Zapisz find nothing ticked in it.
                        OdswiezMailePZ();
                    }
                    if (maileZaPokaz)
                    {
                        divAdresaciZA.Style["display"] = "block";
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    if (maileHRPokaz)
                    {
                        divAdresaciHR.Style["display"] = "block";
                        lblAdresaciHR.Visible = true;
                        OdswiezMaileHR();
                    }
                    // Runs after every list is loaded, because it judges each list by its item
                    // count.
                    ZaznaczPZZAJesliJeden();
                }
                else
                    if (etap.KOD == "ZAT_KJ" && KJ) // zak. na etap KJ i jesteśmy w KJ
                    {
                        // Unit-head stage: accept and save are available and only the
                        // justification is made writable here; the recruitment data fields are
                        // left unchanged by this branch.
                        btnAkceptuj.Enabled = true;
                        btnAkceptuj.Visible = true;
                        btnZapisz.Enabled = true;

                        divUzasadnienie.Style["display"] = "block";
                        tbUzasadnienie.ReadOnly = false;

                        //pokazuje odpowiednie okna wyboru maili
                        if (mailePzPokaz)
                        {
                            divAdresaciPZ.Style["display"] = "block";
                            lblAdresaciPZ.Visible = true;
                            OdswiezMailePZ();
                        }
                        if (maileZaPokaz)
                        {
                            divAdresaciZA.Style["display"] = "block";
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        if (maileHRPokaz)
                        {
                            divAdresaciHR.Style["display"] = "block";
                            lblAdresaciHR.Visible = true;
                            OdswiezMaileHR();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else
                        if (etap.KOD == "ZAT_AP" && AP) // zak na etap AP i jesteśmy w AP
                        {
                            // AP stage. UstawDoPrzegladaj locks the form first, and then accept
                            // and save are shown again with only the AP opinion writable. In the
                            // reverse order the browse reset would hide the buttons again.
                            UstawDoPrzegladaj();
                            btnAkceptuj.Enabled = true;
                            btnAkceptuj.Visible = true;
                            btnZapisz.Enabled = true;
                            btnZapisz.Visible = true;

                            divUzasadnienie.Style["display"] = "block";
                            tbUzasadnienie.ReadOnly = true;

                            divOpiniaAP.Style["display"] = "block";
                            tbOpiniaAP.ReadOnly = false;
                            //pokazuje odpowiednie okna wyboru maili
                            if (mailePzPokaz)
                            {
                                divAdresaciPZ.Style["display"] = "block";
                                lblAdresaciPZ.Visible = true;
                                OdswiezMailePZ();
                            }
                            if (maileZaPokaz)
                            {
                                divAdresaciZA.Style["display"] = "block";
                                lblAdresaciZA.Visible = true;
                                OdswiezMaileZarz();
                            }
                            if (maileHRPokaz)
                            {
                                divAdresaciHR.Style["display"] = "block";
                                lblAdresaciHR.Visible = true;
                                OdswiezMaileHR();
                            }
                            ZaznaczPZZAJesliJeden();
                        }
                        else
                            if (etap.KOD == "ZAT_PZ" && PZ) // zak na etap PZ i jesteśmy w PZ
                            {
                                // PZ stage, locked the same way as AP, plus the reject popup
                                // trigger. Only the board and HR lists can appear here, never the
                                // PZ list itself.
                                UstawDoPrzegladaj();
                                btnAkceptuj.Enabled = true;
                                btnAkceptuj.Visible = true;
                                btnZapisz.Enabled = true;
                                btnZapisz.Visible = true;
                                btnOdrzucPZ.Enabled = true;
                                btnPZOdrzucPopUp.Visible = true;

                                divUzasadnienie.Style["display"] = "block";
                                tbUzasadnienie.ReadOnly = true;

                                divOpiniaPZ.Style["display"] = "block";
                                tbOpiniaPZ.ReadOnly = false;

                                //pokazuje odpowiednie okna wyboru maili
                                if (maileZaPokaz)
                                {
                                    divAdresaciZA.Style["display"] = "block";
                                    lblAdresaciZA.Visible = true;
                                    OdswiezMaileZarz();
                                }
                                if (maileHRPokaz)
                                {
                                    divAdresaciHR.Style["display"] = "block";
                                    lblAdresaciHR.Visible = true;
                                    OdswiezMaileHR();
                                }
                                ZaznaczPZZAJesliJeden();
                                cblZarz.AutoPostBack = false; // bo zepsuje postback z blockui
                            }
                            else
                                if (etap.KOD == "ZAT_ZA" && ZA) // zak na etap ZA i jesteśmy w ZA
                                {
                                    // Board stage: accept, save and the reject popup are
                                    // available, and the board opinion is the only writable text.
                                    // The justification is shown read-only.
                                    btnAkceptuj.Enabled = true;
                                    btnAkceptuj.Visible = true;
                                    btnOdrzucZA.Enabled = true;
                                    btnZarzOdrzucPopUp.Visible = true;
                                    btnZapisz.Enabled = true;
                                    btnZapisz.Visible = true;

                                    divUzasadnienie.Style["display"] = "block";
                                    tbUzasadnienie.ReadOnly = true;

                                    // opinia AP widoczna dopiero po jej zaakceptowaniu przez AP
                                    if (r.DATA_AKCEPTACJI_AP > DateTime.MinValue)
                                    {
                                        divOpiniaAP.Style["display"] = "block";
                                        tbOpiniaAP.ReadOnly = true;
                                    }

                                    //pokazuje odpowiednie okna wyboru maili
                                    if (mailePzPokaz)
                                    {
                                        divAdresaciPZ.Style["display"] = "block";
                                        lblAdresaciPZ.Visible = true;
                                        OdswiezMailePZ();
                                    }
                                    if (maileHRPokaz)
                                    {
                                        divAdresaciHR.Style["display"] = "block";
                                        lblAdresaciHR.Visible = true;
                                        OdswiezMaileHR();
                                    }
                                    ZaznaczPZZAJesliJeden();

                                    divOpiniaZA.Style["display"] = "block";
                                    tbOpiniaZA.ReadOnly = false;
                                }
                                else
                                    if (etap.KOD == "ZAT_HR" && HR) // zak na etap HR i jesteśmy w HR
                                    {
                                        // Final HR stage: only accept is offered, with the PZ and
                                        // board lists when they apply. Neither save nor the HR
                                        // list is shown in this branch.
                                        btnAkceptuj.Enabled = true;
                                        btnAkceptuj.Visible = true;

                                        //pokazuje odpowiednie okna wyboru maili
                                        if (mailePzPokaz)
                                        {
                                            divAdresaciPZ.Style["display"] = "block";
                                            lblAdresaciPZ.Visible = true;
                                            OdswiezMailePZ();
                                        }
                                        if (maileZaPokaz)
                                        {
                                            divAdresaciZA.Style["display"] = "block";
                                            lblAdresaciZA.Visible = true;
                                            OdswiezMaileZarz();
                                        }
                                        ZaznaczPZZAJesliJeden();
                                    }
                                    else UstawDoPrzegladaj(); // zdarzają sie etapy wymuszone kolejne w ścieżce i nie odpowiadające żadnej roli

                // After the branches, any role holder sees the justification and every opinion
                // that already has text, including panels the chosen branch hid. Nothing later
                // hides them again.
                divUzasadnienie.Style["display"] = "block";
                if (PAK || KJ || AP || PZ || ZA || HR)
                {
                    if (!string.IsNullOrWhiteSpace(r.UZASADNIENIE))
                        divUzasadnienie.Style["display"] = "block";

                    if (!string.IsNullOrWhiteSpace(r.OPINIA_PZ))
                        divOpiniaPZ.Style["display"] = "block";

                    if (!string.IsNullOrWhiteSpace(r.OPINIA_ZA))
                        divOpiniaZA.Style["display"] = "block";

                    if (!string.IsNullOrWhiteSpace(r.OPINIA_AP))
                        divOpiniaAP.Style["display"] = "block";
                }
            }
        }

        /// <summary>
        /// Read-only view. It hides accept, save and the pickers, disables the unit, position and
        /// date, and hides and locks the three opinions. Then, for any role holder, it reopens the
        /// justification and each opinion that has text, read-only. It leaves btnUsun, the HR label
        /// and the recipient divs alone; UstawPrzyciski hides those at its start.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            btnAkceptuj.Visible = false;
            btnZapisz.Visible = false;
            btnStanowisko.Visible = false;
            btnJednostka.Visible = false;


            tbJednostka.Enabled = false;
            tbStanowisko.Enabled = false;

            tbUzasadnienie.ReadOnly = true;
            tbDataZatrudnienia.Enabled = false;

            divOpiniaAP.Style["display"] = "none";
            tbOpiniaAP.ReadOnly = true;

            divOpiniaPZ.Style["display"] = "none";
            tbOpiniaPZ.ReadOnly = true;

            divOpiniaZA.Style["display"] = "none";
            tbOpiniaZA.ReadOnly = true;

            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;

            if (Session["WOR_ROW"] != null && Session["WOR_ETAP"] != null)
            {

                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];

                bool KJ = (r.KJ.ToUpper() == "T");
                bool AP = (r.AP.ToUpper() == "T");
                bool PZ = (r.PZ.ToUpper() == "T");
                bool ZA = (r.ZA.ToUpper() == "T");
                bool PAK = (r.PAK.ToUpper() == "T");
                bool HR = (r.HR.ToUpper() == "T");

                //pokazuje odpowiednie okna
                divUzasadnienie.Style["display"] = "block";
                tbUzasadnienie.ReadOnly = true;

                // | is the non-short-circuit OR; the result equals ||, true if the user holds any
                // role.
                if (PAK | KJ | AP | PZ | ZA | HR)
                {
                    if (!string.IsNullOrWhiteSpace(r.UZASADNIENIE))
                        divUzasadnienie.Style["display"] = "block";

                    if (!string.IsNullOrWhiteSpace(r.OPINIA_PZ))
                        divOpiniaPZ.Style["display"] = "block";

                    if (!string.IsNullOrWhiteSpace(r.OPINIA_ZA))
                        divOpiniaZA.Style["display"] = "block";

                    if (!string.IsNullOrWhiteSpace(r.OPINIA_AP))
                        divOpiniaAP.Style["display"] = "block";
                }
            }
        }

        /// <summary>
        /// Computes the effective current and next stage codes when the path skips a stage. If the
        /// stage auto-approves its next stage and the user holds that next stage's role (KJ for
        /// ZAT_KJ, AP for ZAT_AP, PZ for ZAT_PZ), all three codes shift by one. Otherwise, with
        /// AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT set, only the two next codes shift. Without a row or stage
        /// the ref values keep what the caller passed.
        /// </summary>
        private void KolejnyEtapAktualizuj(ref string etapKod, ref string etapKolejny, ref string etapKolejny2)
        {
            if (Session["WOR_ROW"] != null && Session["WOR_ETAP"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                Etap etap = (Etap)Session["WOR_ETAP"];

                bool KJ = (r.KJ.ToUpper() == "T");
                bool AP = (r.AP.ToUpper() == "T");
                bool PZ = (r.PZ.ToUpper() == "T");

                etapKod = etap.KOD;
                etapKolejny = etap.KOD_KOLEJNEGO;
                etapKolejny2 = etap.KOD_KOLEJNEGO2;

                if (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO &&
                    ((KJ && etapKolejny == "ZAT_KJ") ||
                     (AP && etapKolejny == "ZAT_AP") ||
                     (PZ && etapKolejny == "ZAT_PZ")))
                {
                    // For example, KOD = WPR, next ZAT_KJ, next2 ZAT_AP and next3 ZAT_PZ for a KJ
                    // user give (ZAT_KJ, ZAT_AP, ZAT_PZ): the KJ approval counts as done.
                    etapKod = etap.KOD_KOLEJNEGO;
                    etapKolejny = etap.KOD_KOLEJNEGO2;
                    etapKolejny2 = etap.KOD_KOLEJNEGO3;
                }
                else
                {
                    // Here the current stage stays, but the next stage is treated as passed. For
                    // example, (ZAT_KJ, ZAT_AP, ZAT_PZ) yields next ZAT_PZ, next2 the third code.
                    if (etap.AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT)
                    {
                        etapKolejny = etap.KOD_KOLEJNEGO2;
                        etapKolejny2 = etap.KOD_KOLEJNEGO3;
                    }
                }
            }
        }

        /// <summary>
        /// The order matters. Form values go into the session row first, validation reads that row,
        /// the save stores the edits under the current action, and only then does the accept
        /// operation move the request on. Any failing step leaves its message in lblError and keeps
        /// the page open. On success the request's session state is cleared so the list page starts
        /// fresh.
        /// </summary>
        protected void btnAkceptuj_Click(object sender, EventArgs e)
        {
            Session["WOR_PRZYCISK_CLICK"] = "btnAkceptuj_Click";
            ZapiszDoSesji();

            if (!PoprawneDane())
                return;

            if (!Zapisz())
                return;

            if (Akceptuj())
            {
                Session["WOR_AKCJA"] = null;
                Session["WOR_ROW"] = null;
                Session["WOR_ETAP"] = null;
                // Passing true ends the response, so nothing after the redirect runs.
                Response.Redirect("WnioskiORekrutacje.aspx", true);
            }

        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("WnioskiORekrutacje.aspx", true);
        }

        /// <summary>
        /// Saves without moving the request along. Validation and recipients work as for accept,
        /// but only Zapisz runs.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            Session["WOR_PRZYCISK_CLICK"] = "btnZapisz_Click";
            ZapiszDoSesji();

            if (sender != btnUsun && !PoprawneDane())
                return;

            if (Zapisz())
            {
                // Only after adding is the session state cleared. After an edit the row, stage and
                // action stay in session for the list page.
                if (Session["WOR_AKCJA"].ToString() == "DODAJ")
                {
                    Session["WOR_AKCJA"] = null;
                    Session["WOR_ROW"] = null;
                    Session["WOR_ETAP"] = null;
                }
                Response.Redirect("WnioskiORekrutacje.aspx", true);
            }
        }

        /// <summary>
        /// Deletion skips validation and does not copy the form into the session. Only the request
        /// id from the row is sent.
        /// </summary>
        protected void btnUsun_Click(object sender, EventArgs e)
        {
            if (Usun())
            {
                Session["WOR_AKCJA"] = null;
                Session["WOR_ROW"] = null;
                Session["WOR_ETAP"] = null;
                Response.Redirect("WnioskiORekrutacje.aspx", true);
            }
        }

        protected void btnOdrzucPZ_Click(object sender, EventArgs e)
        {

        }

        protected void btnOdrzucZA_Click(object sender, EventArgs e)
        {

        }

        protected void ddlPrzyczyna_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The form is copied to the session first, because the redirect discards this page. The
        /// query names this page as STRONA, and a later load with AKCJA=ODSWIEZ merges the picked
        /// position.
        /// </summary>
        protected void btnStanowisko_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();

            if (Session["WOR_ROW"] != null)
                Response.Redirect("AdmZatrudnienieStanowiskaNew.aspx?STRONA=WnioskiORekrutacjeSzczegoly.aspx", true);
        }

        protected void btnJednostka_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();
            // Response.Redirect without a second argument also ends the response.
            Response.Redirect("AdmZatrudnienieJednostki.aspx?STRONA=WnioskiORekrutacjeSzczegoly.aspx");
        }

        /// <summary>
        /// Sends the user to the employee picker with the stage mapped to a function code: WPR
        /// suggests PAK_KJ, and DO_KJ, DO_AP, DO_PZ and DO_ZA map to their own roles. Any other
        /// stage code leaves PRACOWNICY_FUNKCJE_KOD_FUNKCJI as a previous page set it.
        /// </summary>
        protected void btnPracownikWakat_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();
            if (Session["WOR_ROW"] != null && Session["WOR_ETAP"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                Etap etap = (Etap)Session["WOR_ETAP"];

                #region ustal kod etapu -> KOD funkcji dla okna wyboru osoby 

                if (etap.KOD == "WPR") // RĘCZNY WNIOSEK !
                    Session["PRACOWNICY_FUNKCJE_KOD_FUNKCJI"] = "PAK_KJ"; //sugeruje się KJ

                else if (etap.KOD == "DO_KJ")
                    Session["PRACOWNICY_FUNKCJE_KOD_FUNKCJI"] = "KJ";

                else if (etap.KOD == "DO_AP")
                    Session["PRACOWNICY_FUNKCJE_KOD_FUNKCJI"] = "AP";

                else if (etap.KOD == "DO_PZ")
                    Session["PRACOWNICY_FUNKCJE_KOD_FUNKCJI"] = "PZ";

                else if (etap.KOD == "DO_ZA")
                    Session["PRACOWNICY_FUNKCJE_KOD_FUNKCJI"] = "ZA";

                #endregion ustal kod etapu -> KOD funkcji dla okna wyboru osoby
                // The unit filter is passed only when the request already has a unit, so an
                // earlier PRACOWNICY_WYBIERZ_JEDNOSTKA can remain otherwise.
                if (r.ID_MPZ != Guid.Empty)
                    Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = r.ID_MPZ;

                Response.Redirect("AdmPracownicyFunkcjeWybierz.aspx?STRONA=WnioskiORekrutacjeSzczegoly.aspx");
            }
        }

        /// <summary>
        /// Clears the vacancy employee on the session row and in the text box only. Nothing reaches
        /// the database until a later save or accept sends the row.
        /// </summary>
        protected void btnPracownikWakatUsun_Click(object sender, EventArgs e)
        {

            if (Session["WOR_ROW"] != null)
            {
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                r.ID_PRACOWNIKA_WAKAT = null;
                r.PRACOWNIK_WAKAT = "";
                tbPracownikWakat.Text = "";
                Session["WOR_ROW"] = r;
            }
        }

        /// <summary>
        /// The popup's reason becomes the board opinion and goes out with the reject operation. No
        /// validation or save runs first, so other unsaved edits on the form are not stored.
        /// </summary>
        protected void btnOdrzucZAForm_Click(object sender, EventArgs e)
        {
            tbOpiniaZA.Text = tbPowodOdrzucenia.Text;
            if (Odrzuc())
            {
                Session["WOR_AKCJA"] = null;
                Session["WOR_ROW"] = null;
                Session["WOR_ETAP"] = null;
                Response.Redirect("WnioskiORekrutacje.aspx", true);
            }

        }

        protected void btnOdrzucZAAnuluj_Click(object sender, EventArgs e)
        {

        }

        protected void btnOdrzucPZForm_Click(object sender, EventArgs e)
        {
            // Same as the board reject, with the popup's reason written into the PZ opinion.
            tbOpiniaPZ.Text = tbPowodOdrzuceniaOpn.Text;
            if (OdrzucPZ())
            {
                Session["WOR_AKCJA"] = null;
                Session["WOR_ROW"] = null;
                Session["WOR_ETAP"] = null;
                Response.Redirect("WnioskiORekrutacje.aspx", true);
            }
        }

        protected void btnOdrzucPZAnuluj_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// PZ and board recipients exclude each other. Ticking any PZ address clears every board
        /// tick, while unticking leaves the board list as it is.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool wybrano = false;

            if (cblPZ.Items != null)
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                        wybrano = true;
                }
            if (wybrano && cblZarz.Items != null)
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    cblZarz.Items[i].Selected = false;
                }
        }

        /// <summary>
        /// Mirror of cblPZ_SelectedIndexChanged: any board tick clears the PZ list.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool wybrano = false;

            if (cblZarz.Items != null)
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                        wybrano = true;
                }
            if (wybrano && cblPZ.Items != null)
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    cblPZ.Items[i].Selected = false;
                }
        }

        /// <summary>
        /// Decides whether the PZ and board recipient lists apply at this stage. Either the stage
        /// itself asks for them, or it auto-approves a next stage that the user holds and that next
        /// stage asks for them. For example, MAILE_PZ false, auto on, the user is AP, next ZAT_AP
        /// and MAILE_PZ_KOLEJNEGO true gives a PZ list. PZ may come via next ZAT_KJ, ZAT_AP or
        /// ZAT_ZA; the board via ZAT_KJ, ZAT_AP or ZAT_PZ.
        /// </summary>
        private void CzyMailePzZa(Etap etap, Class.WnioskiORekrutacje.WnioskiORekrutacjeRow zr,ref bool mailePZPokaz, ref bool maileZAPokaz)
        {
            mailePZPokaz = (etap.MAILE_PZ ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_PZ_KOLEJNEGO) ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_PZ_KOLEJNEGO) ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.ZA == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA" && etap.MAILE_PZ_KOLEJNEGO));

            maileZAPokaz = (etap.MAILE_ZA ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_ZA_KOLEJNEGO) ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_ZA_KOLEJNEGO) ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ" && etap.MAILE_ZA_KOLEJNEGO));
        }

        /// <summary>
        /// The HR list applies when the stage asks for it, or when the next stage is auto-approved
        /// and asks for it. Unlike CzyMailePzZa, the user's roles and the next stage code are not
        /// consulted.
        /// </summary>
        private bool CzyMaileHR(Etap etap, Class.WnioskiORekrutacje.WnioskiORekrutacjeRow zr)
        {
            return (etap.MAILE_HR ||
                           (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && etap.MAILE_HR_KOLEJNEGO));
        }

        /// <summary>
        /// Collects every problem into one comma-joined message, so the user sees all gaps at once.
        /// For example, a blank pay-from and no unit give " Brak kwoty wynagrodzenia od, Brak
        /// jednostki". Text boxes are checked for format; ids, vacancy count, justification,
        /// opinions and hire date are checked on the session row, which ZapiszDoSesji must have
        /// filled just before.
        /// </summary>
        private bool PoprawneDane()
        {
            bool ret = true;
            string msg = "";

            //wynagrodzenie kwotowo włącznie 0 lub wieksze
            if (tbWynagrodzenieOd.Text != "")
                try
                {
                    // Only parsing is tested here; the parsed value is discarded.
                    Convert.ToDecimal(tbWynagrodzenieOd.Text);
                }
                catch
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Zły format kwoty wynagrodzenia od";
                    ret = false;
                }
            else
            {
                if (msg != "")
                    msg += ",";
                msg += " Brak kwoty wynagrodzenia od";
                ret = false;
            }


            if (tbWynagrodzenieDo.Text != "")
                try
                {
                    Convert.ToDecimal(tbWynagrodzenieDo.Text);
                }
                catch
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Zły format kwoty wynagrodzenia do";
                    ret = false;
                }
            else
            {
                if (msg != "")
                    msg += ",";
                msg += " Brak kwoty wynagrodzenia do";
                ret = false;
            }


            // A blank vacancy box is not reported here. It became int.MinValue on the row and is
            // reported further down.
            if (tbLiczbaWakatow.Text != "")
                try
                {
                    Convert.ToInt32(tbLiczbaWakatow.Text);
                }
                catch
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Zły format liczby wakatów";
                    ret = false;
                }

            // A blank date is not reported here either. The row's DateTime.MinValue is caught by
            // the hire-date check below.
            if (tbDataZatrudnienia.Text != "")
                try
                {
                    Convert.ToDateTime(tbDataZatrudnienia.Text);
                }
                catch
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Zły format daty zatrudnienia";
                    ret = false;
                }

            // A missing stage or row is reported alongside any format errors rather than stopping
            // the checks early.
            if (Session["WOR_ETAP"] == null)
            {
                if (msg != "")
                    msg += ",";
                msg += "Brak parametru WOR_ETAP zapis nie będzie możliwy";
                ret = false;
            }

            if (Session["WOR_ROW"] == null)
            {
                if (msg != "")
                    msg += ",";
                msg += "Brak parametru WOR_ROW zapis nie będzie możliwy";
                ret = false;
            }
            if (Session["WOR_ROW"] != null && Session["WOR_ETAP"] != null)
            {

                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow r = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                Etap etap = (Etap)Session["WOR_ETAP"];


                #region jednostka
                // Unit and position are required. Their ids are set only through the pickers,
                // since the text boxes carry names alone.
                if (r.ID_MPZ == Guid.Empty)
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Brak jednostki";
                    ret = false;
                }
                #endregion
                #region stanowisko
                if (r.ID_STANOWISKA == Guid.Empty)
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Brak stanowiska";
                    ret = false;
                }
                #endregion

                //przyczyna rekrutacji
                if (r.ID_PRZYCZYNY == Guid.Empty)
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Brak przyczyny rekrutacji";
                    ret = false;
                }

                //sugerowany rodzaj rekrutacji
                if (r.ID_RODZAJU_REKRUTACJI == Guid.Empty)
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Brak sugerowanego rodzaju rekrutacji";
                    ret = false;
                }


                // int.MinValue is the blank marker written by ZapiszDoSesji, so an empty vacancy
                // box fails here.
                if (r.LICZBA_WAKATOW == int.MinValue)
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Brak liczby wakatów";
                    ret = false;
                }

                //uzasadnienie KJ dla PAK 
                string etapKod = etap.KOD;
                // The locals are passed shifted by one, but KolejnyEtapAktualizuj overwrites all
                // three whenever row and stage exist, as they do here. Afterwards etapKolejny
                // holds the effective current stage (KOD, or KOD_KOLEJNEGO when the next stage is
                // auto-approved), while etapKod keeps the raw KOD.
                string etapKolejny = etap.KOD;
                string etapKolejny2 = etap.KOD_KOLEJNEGO;
                string etapKolejny3 = etap.KOD_KOLEJNEGO2;
                KolejnyEtapAktualizuj(ref etapKolejny, ref etapKolejny2, ref etapKolejny3);

                // A justification is required when the raw or effective stage is the unit head's.
                // For example, a KJ user on WPR whose ZAT_KJ is auto-approved must fill it before
                // sending.
                if (r.UZASADNIENIE == null || r.UZASADNIENIE == "")
                {
                    if (etapKod == "ZAT_KJ" || etapKolejny == "ZAT_KJ")
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Brak uzasadnienia";
                        ret = false;
                    }
                }

                // The AP and PZ opinions follow the same rule, each required at its own raw or
                // effective stage.
                if (r.OPINIA_AP == null || r.OPINIA_AP == "")
                {
                    if (etapKod == "ZAT_AP" || etapKolejny == "ZAT_AP")
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Brak opinii AP";
                        ret = false;
                    }
                }

                if (r.OPINIA_PZ == null || r.OPINIA_PZ == "")
                {
                    if (etapKod == "ZAT_PZ" || etapKolejny == "ZAT_PZ")
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Brak opinii PZ";
                        ret = false;
                    }
                }

                // The hire date is required at every stage; DateTime.MinValue is the blank marker.
                if (r.DATA_ZATRUDNIENIA <= DateTime.MinValue)
                {
                    if (msg != "")
                        msg += ",";
                    msg += " Brak daty zatrudnienia";
                    ret = false;
                }

                //ustalić adresata - PZ lub ZA wymagany wybór 1 maila oraz HR nie wymagany


                bool mailePzPokaz = false;
                bool maileZaPokaz = false;
                bool maileHRPokaz = false;

                CzyMailePzZa(etap, r, ref mailePzPokaz, ref maileZaPokaz);
                maileHRPokaz = CzyMaileHR(etap, r);


                // When both the PZ and board lists apply, exactly one side must have ticks.
                // CheckBoxList.SelectedItem is the lowest-index ticked item, so null means nothing
                // is ticked.
                if (mailePzPokaz && maileZaPokaz)//jak pokazany oba to należy wybrać 1
                {
                    if (cblPZ.SelectedItem == null && cblZarz.SelectedItem == null)
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Nie wybrano adresata wiadomości";
                        ret = false;
                    }
                    else
                        if (cblPZ.SelectedItem != null && cblZarz.SelectedItem != null)
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Można wybrać tylko adresatów PZ lub tylko ZA";
                        ret = false;
                    }
                }
                else if (mailePzPokaz)
                {
                    // With only one list applicable, that list needs at least one tick.
                    if (cblPZ.SelectedItem == null)
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Nie wybrano adresata wiadomości";
                        ret = false;
                    }
                }
                else if (maileZaPokaz)
                {
                    if (cblZarz.SelectedItem == null)
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Nie wybrano adresata wiadomości";
                        ret = false;
                    }
                }

                // When the HR list applies, at least one HR address must be ticked.
                if (maileHRPokaz)
                {
                    if (cblHR.SelectedItem == null)
                    {
                        if (msg != "")
                            msg += ",";
                        msg += " Nie wybrano adresata wiadomości (HR)";
                        ret = false;
                    }
                }
            }

            // Each failing check appends text, so a false result always comes with a shown
            // message.
            if (msg != "")
                lblError.Text = Wspolne.FormatJQueryError(msg);
            return ret;
        }

        private SqlCommand cmdWnioskiORekrutacjeBatchZwroc()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[WNIOSKI_O_REKRUTACJE_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_PRZYCZYNY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_LICZBA_WAKATOW", System.Data.SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@P_ID_PRACOWNIKA_WAKAT", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_WYNAGRODZENIE_OD", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(2)), null, System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_WYNAGRODZENIE_DO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, true, ((byte)(18)), ((byte)(2)), null, System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_DATA_ZATRUDNIENIA", System.Data.SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@P_UZASADNIENIE", System.Data.SqlDbType.VarChar, -1));
            cmd.Parameters.Add(new SqlParameter("@P_ID_RODZAJU_REKRUTACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_UZASADNIENIE_REKRUTACJI", System.Data.SqlDbType.VarChar, -1));
            cmd.Parameters.Add(new SqlParameter("@P_OPINIA_AP", System.Data.SqlDbType.VarChar, -1));
            cmd.Parameters.Add(new SqlParameter("@P_OPINIA_PZ", System.Data.SqlDbType.VarChar, -1));
            cmd.Parameters.Add(new SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.VarChar, -1));
            cmd.Parameters.Add(new SqlParameter("@P_DO_PZ_ZA", System.Data.SqlDbType.VarChar, 2));
            cmd.Parameters.Add(new SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Xml));
            cmd.Parameters.Add(new SqlParameter("@P_ADRESACI_HR_XML", System.Data.SqlDbType.Xml));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            return cmd;
        }

        /// <summary>
        /// Stores the session row as INSERT for DODAJ or UPDATE for EDYTUJ; any other action sends
        /// the operation as NULL. Guid.Empty ids and a DateTime.MinValue date go out as DB NULL.
        /// Recipients come from the check lists as XML, and a procedure or parameter error is shown
        /// and returns false.
        /// </summary>
        private bool Zapisz()
        {
            if (Session["WOR_AKCJA"] != null && Session["WOR_ROW"] != null)
            {
                //parametry do bazy
                try
                {
                    SqlCommand cmd = cmdWnioskiORekrutacjeBatchZwroc();

                    Class.WnioskiORekrutacje.WnioskiORekrutacjeRow row = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                    if (Session["WOR_AKCJA"].ToString() == "DODAJ")
                        cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
                    else if (Session["WOR_AKCJA"].ToString() == "EDYTUJ")
                        cmd.Parameters["@P_OPERACJA"].Value = "UPDATE";
                    else
                        cmd.Parameters["@P_OPERACJA"].Value = DBNull.Value;

                    // The request id is sent for INSERT too. ID_WNIOSKU is taken from the session
                    // row as it stands, which Page_Load also compares with the id stored in
                    // ViewState.
                    cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;

                    if (row.ID_MPZ != Guid.Empty)
                        cmd.Parameters["@P_ID_MPZ"].Value = row.ID_MPZ;
                    else
                        cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;


                    if (row.ID_STANOWISKA != Guid.Empty)
                        cmd.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA;
                    else
                        cmd.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;


                    if (row.ID_PRZYCZYNY != Guid.Empty)
                        cmd.Parameters["@P_ID_PRZYCZYNY"].Value = row.ID_PRZYCZYNY;
                    else
                        cmd.Parameters["@P_ID_PRZYCZYNY"].Value = DBNull.Value;

                    // The vacancy count is sent as stored. PoprawneDane stops the int.MinValue
                    // marker before accept and save reach here.
                    cmd.Parameters["@P_LICZBA_WAKATOW"].Value = row.LICZBA_WAKATOW;

                    
                    if (row.ID_PRACOWNIKA_WAKAT != Guid.Empty)
                        cmd.Parameters["@P_ID_PRACOWNIKA_WAKAT"].Value = row.ID_PRACOWNIKA_WAKAT;
                    else
                        cmd.Parameters["@P_ID_PRACOWNIKA_WAKAT"].Value = DBNull.Value;

                    cmd.Parameters["@P_WYNAGRODZENIE_OD"].Value = row.WYNAGRODZENIE_OD;
                    cmd.Parameters["@P_WYNAGRODZENIE_DO"].Value = row.WYNAGRODZENIE_DO;
                    
                    if (row.DATA_ZATRUDNIENIA != DateTime.MinValue)
                        cmd.Parameters["@P_DATA_ZATRUDNIENIA"].Value = row.DATA_ZATRUDNIENIA;
                    else
                        cmd.Parameters["@P_DATA_ZATRUDNIENIA"].Value = DBNull.Value;

                    // Free-text fields go out as they stand on the row, empty strings included.
                    cmd.Parameters["@P_UZASADNIENIE"].Value = row.UZASADNIENIE;

                    if (row.ID_RODZAJU_REKRUTACJI != Guid.Empty)
                        cmd.Parameters["@P_ID_RODZAJU_REKRUTACJI"].Value = row.ID_RODZAJU_REKRUTACJI;
                    else
                        cmd.Parameters["@P_ID_RODZAJU_REKRUTACJI"].Value = DBNull.Value;

                    cmd.Parameters["@P_UZASADNIENIE_REKRUTACJI"].Value = row.UZASADNIENIE_REKRUTACJI;

                    cmd.Parameters["@P_OPINIA_AP"].Value = row.OPINIA_AP;
                    cmd.Parameters["@P_OPINIA_PZ"].Value = row.OPINIA_PZ;
                    cmd.Parameters["@P_OPINIA_ZA"].Value = row.OPINIA_ZA;


                    // Recipients are read straight from the lists, not from the session copy. When
                    // both lists have ticks PZ wins, and the board list is used only when PZ has
                    // none.
                    if ((cblPZ != null && cblPZ.SelectedItem != null) || (cblZarz != null && cblZarz.SelectedItem != null))
                    {
                        string emailLista = "";
                        string pzLubZarz = "";
                        string xmlAdresaci = "";

                        // The DataSet serialises as root DS with one ADRESACI element per address
                        // holding ID_UZYTKOWNIKA and EMAIL, for example
                        // <DS><ADRESACI><ID_UZYTKOWNIKA>…</ID_UZYTKOWNIKA><EMAIL>…</EMAIL></ADRESACI></DS>.
                        System.Data.DataTable table = new System.Data.DataTable("ADRESACI");
                        System.Data.DataSet dataSet = new System.Data.DataSet("DS");
                        System.Data.DataColumn c1 = new System.Data.DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
                        System.Data.DataColumn c2 = new System.Data.DataColumn("EMAIL", typeof(string));
                        table.Columns.AddRange(new System.Data.DataColumn[] { c1, c2 });
                        dataSet.Tables.Add(table);



                        if (cblPZ.SelectedItem != null)
                        {
                            pzLubZarz = "PZ";
                            for (int i = 0; i < cblPZ.Items.Count; i++)
                            {
                                if (cblPZ.Items[i].Selected && cblPZ.Items[i].Value != null && cblPZ.Items[i].Value != "")
                                {
                                    // The <small> wrapper added by the list loaders is removed to
                                    // recover the plain address.
                                    emailLista += cblPZ.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                                    DataRow dr = table.NewRow();
                                    // Item values are user-id Guid text. A non-Guid value throws,
                                    // and the outer catch turns it into a message.
                                    dr["ID_UZYTKOWNIKA"] = new Guid(cblPZ.Items[i].Value);
                                    dr["EMAIL"] = cblPZ.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    table.Rows.Add(dr);
                                }
                            }
                        }
                        else
                            if (cblZarz.SelectedItem != null)
                        {
                            pzLubZarz = "ZA";
                            for (int i = 0; i < cblZarz.Items.Count; i++)
                            {
                                if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                                {
                                    emailLista += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                                    DataRow dr = table.NewRow();
                                    dr["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                    dr["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    table.Rows.Add(dr);

                                }
                            }
                        }

                        xmlAdresaci = dataSet.GetXml();

                        // DO_PZ_ZA tells the database which side was addressed. OdswiezMailePZ and
                        // OdswiezMaileZarz later use it to choose the default ticks.
                        if (pzLubZarz != "")
                            cmd.Parameters["@P_DO_PZ_ZA"].Value = pzLubZarz;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                            return false;
                        }
                        // A DataSet with no rows serialises as just <DS />, which counts as no
                        // recipients and is sent as NULL.
                        if (xmlAdresaci != "" && xmlAdresaci != "<DS />")
                            cmd.Parameters["@P_ADRESACI_XML"].Value = xmlAdresaci;
                        else
                        {
                            cmd.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value;
                        }
                    }
                    else
                        cmd.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value;




                    // HR recipients are built the same way into their own parameter, independent
                    // of the PZ or board choice.
                    if (cblHR != null && cblHR.SelectedItem != null)
                    {
                        string emailLista = "";
                        string xmlAdresaci = "";

                        System.Data.DataTable table = new System.Data.DataTable("ADRESACI");
                        System.Data.DataSet dataSet = new System.Data.DataSet("DS");
                        System.Data.DataColumn c1 = new System.Data.DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
                        System.Data.DataColumn c2 = new System.Data.DataColumn("EMAIL", typeof(string));
                        table.Columns.AddRange(new System.Data.DataColumn[] { c1, c2 });
                        dataSet.Tables.Add(table);



                        if (cblHR.SelectedItem != null)
                        {
                            for (int i = 0; i < cblHR.Items.Count; i++)
                            {
                                if (cblHR.Items[i].Selected && cblHR.Items[i].Value != null && cblHR.Items[i].Value != "")
                                {
                                    emailLista += cblHR.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                                    DataRow dr = table.NewRow();
                                    dr["ID_UZYTKOWNIKA"] = new Guid(cblHR.Items[i].Value);
                                    dr["EMAIL"] = cblHR.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    table.Rows.Add(dr);
                                }
                            }
                        }



                        xmlAdresaci = dataSet.GetXml();


                        // As above, an empty <DS /> result means the HR parameter is sent as NULL.
                        if (xmlAdresaci != "" && xmlAdresaci != "<DS />")
                            cmd.Parameters["@P_ADRESACI_HR_XML"].Value = xmlAdresaci;
                        else
                        {
                            cmd.Parameters["@P_ADRESACI_HR_XML"].Value = DBNull.Value;
                        }
                    }
                    else
                        cmd.Parameters["@P_ADRESACI_HR_XML"].Value = DBNull.Value;





                    string err = "";
                    // WykonajCommand reports failure through its return value and err; the message
                    // is shown as is.
                    if (!Data.WykonajCommand(cmd, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    // Any exception while filling parameters, such as a bad Guid in a list, lands
                    // here and the save counts as failed.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + e.Message);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
                return false;
            }
        }

        private bool Usun()
        {
            if (Session["WOR_ROW"] != null)
            {
                //parametry do bazy
                try
                {
                    // DELETE needs only the request id; every other parameter is left without a
                    // value.
                    SqlCommand cmd = cmdWnioskiORekrutacjeBatchZwroc();
                    Class.WnioskiORekrutacje.WnioskiORekrutacjeRow row = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];

                    cmd.Parameters["@P_OPERACJA"].Value = "DELETE";
                    cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;

                    string err = "";
                    if (!Data.WykonajCommand(cmd, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + e.Message);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru WOR_ROW ");
                return false;
            }
        }

        /// <summary>
        /// Sends AKC for the request with the opinion of the stage being closed: ZA's from the
        /// session row, PZ's and AP's from their text boxes directly. Recipients are enforced here
        /// too: if the PZ or board list applies, a side with ticks must be found and must yield at
        /// least one address, or the accept is refused before the database call.
        /// </summary>
        private bool Akceptuj()
        {
            if (Session["WOR_ETAP"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak informacji o etapie ścieżki");
                return false;
            }

            //parametry do bazy
            try
            {
                Etap etap = (Etap)Session["WOR_ETAP"];
                SqlCommand cmd = cmdWnioskiORekrutacjeBatchZwroc();
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow row = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];

                // AKC is sent only after Zapisz in btnAkceptuj_Click, so the other fields are
                // already stored and need not be repeated here.
                cmd.Parameters["@P_OPERACJA"].Value = "AKC";
                cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;

                if (etap.KOD == "ZAT_ZA")
                    cmd.Parameters["@P_OPINIA_ZA"].Value = row.OPINIA_ZA;
                else
                    if (etap.KOD == "ZAT_PZ")
                        cmd.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
                    else
                        if (etap.KOD == "ZAT_AP")
                            cmd.Parameters["@P_OPINIA_AP"].Value = tbOpiniaAP.Text;



                //jeśli dotyczy parametry pz/zarz
                try
                {
                    bool mailePzPokaz = false;
                    bool maileZaPokaz = false;

                    CzyMailePzZa(etap, row, ref mailePzPokaz, ref maileZaPokaz);

                    string emailLista = "";
                    string pzLubZarz = "";
                    string xmlAdresaci = "";

                    if ((mailePzPokaz || maileZaPokaz)) //czy z czegokolwiek mamy pobrać adresatów
                    {
                        // PZ is preferred. The board list is used only when the PZ list does not
                        // apply or has no ticks.
                        if (mailePzPokaz && cblPZ.SelectedItem != null)
                        {
                            pzLubZarz = "PZ";
                            xmlAdresaci = AdresaciXml(cblPZ, ref emailLista);
                        }
                        else if (maileZaPokaz && cblZarz.SelectedItem != null)
                        {
                            pzLubZarz = "ZA";
                            xmlAdresaci = AdresaciXml(cblZarz, ref emailLista);
                        }

                        if (mailePzPokaz || maileZaPokaz) // wysłać tylko gdy choć jeden z nich jest pokazany
                        {
                            if (pzLubZarz != "")
                                cmd.Parameters["@P_DO_PZ_ZA"].Value = pzLubZarz;
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                                return false;
                            }
                            // An empty result means every ticked item had an empty value, so there
                            // is no address to send.
                            if (xmlAdresaci != "" && xmlAdresaci != "<DS />")
                                cmd.Parameters["@P_ADRESACI_XML"].Value = xmlAdresaci;
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Brak adresów email PZ/ZA (XML).");
                                return false;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania adresów PZ/ZA: " + e.Message);
                    return false;
                }

                //jeśli dotyczy parametry hr
                try
                {
                    bool maileHRPokaz = CzyMaileHR(etap, row);

                    string emailLista = "";
                    string xmlAdresaci = "";

                    // Within this method HR ticks are optional, and with none the HR parameter
                    // stays unset. PoprawneDane is what requires them when the HR list applies.
                    if (maileHRPokaz && cblHR.SelectedItem != null)
                    {
                        xmlAdresaci = AdresaciXml(cblHR, ref emailLista);

                        if (xmlAdresaci != "" && xmlAdresaci != "<DS />")
                            cmd.Parameters["@P_ADRESACI_HR_XML"].Value = xmlAdresaci;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak adresów email HR (XML).");
                            return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania adresów HR: " + e.Message);
                    return false;
                }

                string err = "";
                // This is the single call that moves the request on. Nothing before it writes to
                // the database, so an earlier refusal leaves the request at its stage.
                if (!Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Akceptuj): " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared serialiser for one check list. Each ticked item with a non-empty value adds a row
        /// (user id parsed as Guid, address with the &lt;small&gt; tags removed) and appends
        /// "address;" to emails. For example, two ticked items give emails "first;second;". A
        /// non-Guid value throws, and the callers' try blocks catch it.
        /// </summary>
        private string AdresaciXml(CheckBoxList cbl, ref string emails)
        {
            System.Data.DataTable table = new System.Data.DataTable("ADRESACI");
            System.Data.DataSet dataSet = new System.Data.DataSet("DS");
            System.Data.DataColumn c1 = new System.Data.DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
            System.Data.DataColumn c2 = new System.Data.DataColumn("EMAIL", typeof(string));
            table.Columns.AddRange(new System.Data.DataColumn[] { c1, c2 });
            dataSet.Tables.Add(table);

            for (int i = 0; i < cbl.Items.Count; i++)
            {
                if (cbl.Items[i].Selected && cbl.Items[i].Value != null && cbl.Items[i].Value != "")
                {
                    emails += cbl.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";

                    DataRow dr = table.NewRow();
                    dr["ID_UZYTKOWNIKA"] = new Guid(cbl.Items[i].Value);
                    dr["EMAIL"] = cbl.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                    table.Rows.Add(dr);
                }
            }
            // With no qualifying items the result is just <DS />, which the callers check for.
            return dataSet.GetXml();
        }

        /// <summary>
        /// Board rejection: sends ODR with the request id and the board opinion from the text box
        /// that the popup just filled. No validation or save precedes it, and an exception while
        /// building or running the command is shown in lblError and returns false.
        /// </summary>
        private bool Odrzuc()
        {
            try
            {
                SqlCommand cmd = cmdWnioskiORekrutacjeBatchZwroc();

                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow row = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];

                cmd.Parameters["@P_OPERACJA"].Value = "ODR";
                cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                cmd.Parameters["@P_OPINIA_ZA"].Value = tbOpiniaZA.Text;

                string err = "";
                if (!Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (OdrzucZA): " + e.Message);
                return false;
            }
            return true;
        }

        private bool OdrzucPZ()
        {
            try
            {
                SqlCommand cmd = cmdWnioskiORekrutacjeBatchZwroc();
                Class.WnioskiORekrutacje.WnioskiORekrutacjeRow row = (Class.WnioskiORekrutacje.WnioskiORekrutacjeRow)Session["WOR_ROW"];
                // PZ rejection uses the same ODR operation as the board's. The opinion parameter
                // that is filled, PZ here and ZA there, is what tells the two apart.
                cmd.Parameters["@P_OPERACJA"].Value = "ODR";
                cmd.Parameters["@P_ID_WNIOSKU"].Value = row.ID_WNIOSKU;
                cmd.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;

                string err = "";
                if (!Data.WykonajCommand(cmd, ref err))
                {
                    lblError.Text = Wspolne.FormatJQueryError(err);
                    return false;
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (OdrzucPZ): " + e.Message);
                return false;
            }
            return true;
        }
    }
}
