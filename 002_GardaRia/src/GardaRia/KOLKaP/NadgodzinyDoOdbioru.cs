/*
 * Lists overtime hours from sdsListy, using the connection string held in session. When the
 * request parameter AKCJA equals "WYBIERZ", the user can tick rows and send them back to a calling
 * page. While the grid selects, sdsListy_Selecting turns session data from the caller (new rows in
 * NWOON_GODZINY_NADGODZIN_ROW, removed IDs in NWOON_GODZINY_USUNIETE) into XML parameters.
 * btnWybierz_Click checks the ticked rows, writes them as XML to Session["NDO_GODZINY_WYBRANE"]
 * and redirects to the STRONA request parameter once CzyAdresLokalny accepts it. On first load the
 * unit list is filled before the saved PRACOWNICY_WYBIERZ_* filters are applied to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

namespace GardaRia.KOLKaP
{
    public partial class NadgodzinyDoOdbioru : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the page writes only the no-session message and stops,
            // so no control is configured and nothing binds.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }
            // Assigned on every request, postbacks included, so the grid's select, which runs
            // later in the page cycle, always has it.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!this.IsPostBack)
            {
                #region Wyczyszczenie poprzedniego wyboru
                // A first visit drops any earlier selection, so the caller only ever sees a value
                // written by the current pick.
                Session["NDO_GODZINY_WYBRANE"] = null;
                #endregion
                #region Ustawienie domyslnych filtrow
                GardaRia.KOLKaP.Class.Wspolne.PageSize(ref gvListy);
                // The unit list must be bound before UstawFiltry, which can select a saved unit
                // only among items already present.
                OdswiezJednostki();
                UstawFiltry();
                #endregion

                // The tick column and the select and return buttons appear only in selection mode;
                // the same AKCJA check sets @P_WLASNE_NIE_ZEROWE in sdsListy_Selecting.
                gvListy.Columns[0].Visible = Request["AKCJA"]?.ToString() == "WYBIERZ";
                btnWybierz.Visible = Request["AKCJA"]?.ToString() == "WYBIERZ";
                btnPowrot.Visible = Request["AKCJA"]?.ToString() == "WYBIERZ";
            }

            // Added on each request; the click runs the client-side $.blockUI overlay with a wait
            // message before the refresh postback is sent.
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        #region Komendy Grida
        protected void gvListy_RowCommand(Object sender, GridViewCommandEventArgs e)
        {
        }
        #endregion

        #region SqlDataSource
        /// <summary>
        /// Odswiezanie godzin na spodzie strony
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void sdsListy_Selected(Object sender, SqlDataSourceStatusEventArgs e)
        {
            // Marking the exception handled keeps the data source from rethrowing, so the page
            // still renders, with the message in lblError.
            if (e.Exception != null)
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Błąd podczas pobierania listy godzin: " + e.Exception.ToString());
                e.ExceptionHandled = true;
            }
            else
            {
                // The row-count box is shown only after a successful select; e.AffectedRows gives
                // the number in parentheses, e.g. " ( 12 )".
                divLiczbaWierszy.Style["display"] = "block";
                lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";
            }
        }

        /// <summary>
        /// Parametry wyszukiwania, parametry do edycji
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void sdsListy_Selecting(Object sender, SqlDataSourceSelectingEventArgs e)
        {
            // The flags reach the query as "T" or "N" text, not as booleans.
            e.Command.Parameters["@P_SUMARYCZNIE"].Value = cbSumarycznie.Checked? "T" : "N";
            e.Command.Parameters["@P_WLASNE_NIE_ZEROWE"].Value = Request["AKCJA"]?.ToString() == "WYBIERZ" ? "T" : "N";

            // Reset to DBNull first so the parameter always has a value; it gets XML only when the
            // block below finds rows marked as new.
            e.Command.Parameters["@P_NADGODZINY_ODEJMIJ_XML"].Value = DBNull.Value;
            // Nowe
            if (Request["AKCJA"]?.ToString() == "WYBIERZ" && Session["NWOON_GODZINY_NADGODZIN_ROW"] != null)
            {
                DataSet dsAll = new DataSet();
                // The session holds an XML string; ReadXml infers one table per repeated element,
                // and Tables[0] is taken as the hour rows.
                dsAll.ReadXml(XmlReader.Create(new StringReader(Session["NWOON_GODZINY_NADGODZIN_ROW"].ToString())));
                if (dsAll.Tables?.Count > 0)
                {
                    // The three columns are added when missing so the filter below can read NOWY
                    // without failing; added columns hold DBNull, whose text is empty, so such
                    // rows never count as new.
                    if (dsAll.Tables[0].Columns["ID_GODZINY"] == null) dsAll.Tables[0].Columns.Add("ID_GODZINY");
                    if (dsAll.Tables[0].Columns["ID_WNIOSKU"] == null) dsAll.Tables[0].Columns.Add("ID_WNIOSKU");
                    if (dsAll.Tables[0].Columns["NOWY"] == null) dsAll.Tables[0].Columns.Add("NOWY");

                    // Naming the set "Godziny" makes it the root element of GetXml; Clone copies
                    // the columns only, and ImportRow then copies just the rows whose NOWY is "T".
                    DataSet ds = new DataSet("Godziny");
                    ds.Tables.Add(dsAll.Tables[0].Clone());
                    foreach (DataRow row in dsAll.Tables[0].AsEnumerable().Where(x => x["NOWY"].ToString() == "T")) ds.Tables[0].ImportRow(row);
                    // With no new rows the parameter stays DBNull.
                    if (ds.Tables[0].Rows.Count > 0) e.Command.Parameters["@P_NADGODZINY_ODEJMIJ_XML"].Value = ds.GetXml();
                }
            }

            e.Command.Parameters["@P_GODZINY_USUNIETE_XML"].Value = DBNull.Value;
            // Usuniete
            if (Request["AKCJA"]?.ToString() == "WYBIERZ" && Session["NWOON_GODZINY_USUNIETE"] != null)
            {
                // The session value must be a List<string>; an empty list leaves the parameter
                // DBNull.
                List<string> usuniete = (List<string>)Session["NWOON_GODZINY_USUNIETE"];
                if (usuniete.Count > 0)
                {
                    StringBuilder usunieteXml = new StringBuilder("<Godziny>");
                    // For the list ["A","B"] the value becomes
                    // <Godziny><Godzina><ID_GODZINY>A</ID_GODZINY></Godzina><Godzina><ID_GODZINY>B</ID_GODZINY></Godzina></Godziny>.
                    foreach (string u in usuniete) usunieteXml.Append("<Godzina><ID_GODZINY>" + u + "</ID_GODZINY></Godzina>");
                    usunieteXml.Append("</Godziny>");
                    e.Command.Parameters["@P_GODZINY_USUNIETE_XML"].Value = usunieteXml.ToString();
                }
            }
        }
        #endregion

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding reruns the select, which fires sdsListy_Selecting and sdsListy_Selected
            // again with the current control values.
            gvListy.DataBind();
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // The return target comes from the request, so it is checked first; a rejected address
            // shows a message and the user stays on the page.
            if (!CzyAdresLokalny(Request["STRONA"])) { lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy adres strony powrotu"); return; }
            Response.Redirect(Request["STRONA"].ToString(), true);
        }

        /// <summary>
        /// Sprawdza czy adres wskazuje na strone tej aplikacji
        /// </summary>
        /// <param name="url"></param>
        private bool CzyAdresLokalny(string url)
        {
            // Accepts a relative address, or an absolute http or https address whose host equals
            // the current request's host, ignoring case; anything else returns false.
            if (string.IsNullOrWhiteSpace(url)) return false;
            // Any control character, or any whitespace other than a plain space (tab, newline),
            // rejects the address before trimming.
            if (url.Any(c => char.IsControl(c) || char.IsWhiteSpace(c) && c != ' ')) return false;
            string u = url.Trim();
            // Addresses starting with "//", "/\" or "\" are refused before the relative test,
            // since browsers can read them as pointing to another host.
            if (u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\")) return false;
            Uri uri;
            if (Uri.TryCreate(u, UriKind.Relative, out uri)) return true;
            return Uri.TryCreate(u, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                && string.Equals(uri.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        protected void btnWybierz_Click(object sender, EventArgs e)
        {
            // With no grid rows there is nothing to pick, so the user gets a message and the
            // session is left unchanged.
            if (gvListy.Rows == null || gvListy.Rows.Count <= 0) { lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Brak wierszy"); return; }
            StringBuilder sb = new StringBuilder("<Godziny>");
            int countCalyDzien = 0;
            bool czyInneOdCalyDzien = false;
            foreach (GridViewRow rows in gvListy.Rows)
            {
                CheckBox cbWybierzTemp = (CheckBox)rows.FindControl("cbWybierz");

                if (cbWybierzTemp.Checked)
                {
                    // Row values come from DataKeys by RowIndex; ID_GODZINY, DATA_OD,
                    // ODBIOR_CALY_DZIEN and MINUTY must be among them, and DATA_OD and MINUTY are
                    // cast to DateTime and int, so other types fail here.
                    DataKey dk = gvListy.DataKeys[rows.RowIndex];
                    DataRowView data = (DataRowView)rows.DataItem;

                    sb.Append("<Godzina>");
                    sb.Append("<ID_GODZINY_NADGODZIN>" + ((IDictionary)dk.Values)["ID_GODZINY"].ToString() + "</ID_GODZINY_NADGODZIN>");
                    sb.Append("<DATA_OD>" + ((DateTime)((IDictionary)dk.Values)["DATA_OD"]).ToString("yyyy-MM-dd") + "</DATA_OD>");
                    // A full-day row gets the kind CALY_DZIEN and its label; any other row gets
                    // empty kind elements and sets czyInneOdCalyDzien for the checks after the
                    // loop.
                    if (((IDictionary)dk.Values)["ODBIOR_CALY_DZIEN"].ToString() == "T")
                    {
                        countCalyDzien++;
                        sb.Append("<RODZAJ>CALY_DZIEN</RODZAJ>");
                        sb.Append("<RODZAJ_NAZWA>Odbiór cały dzień</RODZAJ_NAZWA>");
                    }
                    else
                    {
                        czyInneOdCalyDzien = true;
                        sb.Append("<RODZAJ></RODZAJ>");
                        sb.Append("<RODZAJ_NAZWA></RODZAJ_NAZWA>");
                    }
                    sb.Append("<MINUTY>" + ((IDictionary)dk.Values)["MINUTY"].ToString() + "</MINUTY>");
                    // Formats minutes as hours:minutes with two-digit minutes: for 125, 125 / 60 =
                    // 2 and 125 % 60 = 5, "00" + "5" = "005", whose last two characters give
                    // "2:05".
                    sb.Append("<MINUTY_STR>" + (((int)((IDictionary)dk.Values)["MINUTY"]) / 60).ToString() + ":" + ("00" + (((int)((IDictionary)dk.Values)["MINUTY"]) % 60).ToString()).Substring(("00" + (((int)((IDictionary)dk.Values)["MINUTY"]) % 60).ToString()).Length - 2, 2) + "</MINUTY_STR>");

                    sb.Append("</Godzina>");
                }

            }
            sb.Append("</Godziny>");

            // A full-day row cannot be combined with other rows, and at most one full-day row is
            // allowed; two full-day rows give countCalyDzien = 2 and fail the second check. No
            // ticked rows pass both checks and yield <Godziny></Godziny>.
            if (countCalyDzien > 0 & czyInneOdCalyDzien) { lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Jeśli wybierasz godziny za które przysługuje cały dzień wolny nie możesz wybrać innych godzin"); return; }
            if (countCalyDzien > 1) { lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Możesz wybrać tylko jedne godziny za które przysługuje cały dzień wolny"); return; }

            if (!CzyAdresLokalny(Request["STRONA"])) { lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError("Nieprawidłowy adres strony powrotu"); return; }
            // The selection is stored only after every check has passed, so a rejected pick never
            // overwrites the session value.
            Session["NDO_GODZINY_WYBRANE"] = sb.ToString();
            Response.Redirect(Request["STRONA"].ToString());
        }


        private void UstawFiltry()
        {
            // A saved unit is selected only if it matches an item; otherwise the list keeps its
            // default selection.
            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                for (int i = 0; i < ddlJednostka.Items.Count; i++)
                {
                    if (ddlJednostka.Items[i].Value == Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"].ToString())
                    {
                        // All items are cleared before one is selected because a DropDownList
                        // throws when more than one item is selected.
                        UnselectDdl(ddlJednostka);
                        ddlJednostka.Items[i].Selected = true;
                    }
                }
            }
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            }
            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
            }
        }
        /// <summary>
        /// Czyszczenie ddl
        /// </summary>
        /// <param name="ddl"></param>
        private void UnselectDdl(DropDownList ddl)
        {
            for (int i = 0; i < ddl.Items.Count; i++)
            {
                ddl.Items[i].Selected = false;
            }
        }
        /// <summary>
        /// For each filter a non-empty value is stored under its PRACOWNICY_WYBIERZ_* key and an
        /// empty one removes the key, so UstawFiltry later restores exactly what was last entered.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                if (tbNazwisko.Text != "") Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                else Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
            }
            else
            {
                if (tbNazwisko.Text != "") Session.Add("PRACOWNICY_WYBIERZ_NAZWISKO", tbNazwisko.Text);
            }

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                if (tbImie.Text != "") Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
                else Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
            }
            else
            {
                if (tbImie.Text != "") Session.Add("PRACOWNICY_WYBIERZ_IMIE", tbImie.Text);
            }

            if (Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] != null)
            {
                if (ddlJednostka.SelectedValue != null && ddlJednostka.SelectedValue != "") Session["PRACOWNICY_WYBIERZ_JEDNOSTKA"] = ddlJednostka.SelectedValue.ToString();
                else Session.Remove("PRACOWNICY_WYBIERZ_JEDNOSTKA");
            }
            else
            {
                if (ddlJednostka.SelectedValue != "" && ddlJednostka.SelectedValue != "")
                    Session.Add("PRACOWNICY_WYBIERZ_JEDNOSTKA", ddlJednostka.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Odswieza jednostki organizacyjne w ddl.
        /// </summary>
        private void OdswiezJednostki()
        {
            string blad = "";                   // zmienna na ewentualne bledy
            System.Collections.SortedList prms = new System.Collections.SortedList();
            // Session["ID_FIRMY"] must hold a Guid; the cast fails if it is missing.
            prms["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            prms["P_WSZYSTKIE"] = 1;
            prms["P_AKTYWNE"] = "T";
            DataTable dt = new DataTable();     // dla wyników

            // On failure the error text is shown and the list is not bound.
            if (!GardaRia.DataMod.Data.Mpz(prms, dt, ref blad))
            {
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatJQueryError(blad);
                return;
            }

            ddlJednostka.DataSource = dt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }
    }
}
