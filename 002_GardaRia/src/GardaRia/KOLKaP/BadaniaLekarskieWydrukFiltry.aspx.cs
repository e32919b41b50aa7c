/*
 * Collects the filters for a medical-examination report and then produces the report in one of two
 * ways. The filters are a date range, ticked organisational units and contract types, three flags
 * and two sort keys. On first load, Page_Load fills the unit grid, the contract-type grid and the
 * sort lists from stored procedures and fixed rows held in the typed dataset dsBadaniaLekarskie.
 * btnWybierz_Click validates the input and calls ZwrocXml to turn the ticked grid rows into XML.
 * It then either opens BadaniaLekarskieWydruk.aspx in a popup, with the XML in session, or streams
 * back a PDF decoded from a base64 string. Sort column and direction for the unit grid live in
 * ViewState, so they survive postbacks.
 */
namespace GardaRia.KOLKaP
{
    using System;
        using System.ComponentModel;
        using System.Data;
        using System.Drawing;
        using System.Web;
        using System.Web.SessionState;
        using System.Web.UI;
        using System.Web.UI.WebControls;
        using System.Web.UI.HtmlControls;

    using GardaRia.KOLKaP.Class;
    using GardaRia.DataMod;
    

    public partial class BadaniaLekarskieWydrukFiltry : System.Web.UI.Page
    {

        #region ---- Deklaracje ----

        /// <summary>
        /// Typed dataset that holds MPZ_LIST, S_UMOW_LIST and SORTOWANIE, the sources behind both
        /// grids and both sort drop-downs.
        /// </summary>
        protected DsBadaniaLekarskie dsBadaniaLekarskie;
        /// <summary>
        /// View over MPZ_LIST whose Sort string is rebuilt from SortingCol and SortingDir on every
        /// refresh.
        /// </summary>
        protected System.Data.DataView dvMPZ;
        /// <summary>
        /// Calls the stored procedure dbo.[S_UMOW_LIST]; OdswiezRodzajeUmow sets only its company
        /// parameter.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdSUmow;
        /// <summary>
        /// Shared by both commands; its design-time connection string is replaced from session in
        /// Page_Load before any query runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// View over S_UMOW_LIST with no sort set, so rows keep the order the procedure returns.
        /// </summary>
        protected System.Data.DataView dvSUmow;
        /// <summary>
        /// View over SORTOWANIE with no sort set, so options appear in the order the rows are
        /// added.
        /// </summary>
        protected System.Data.DataView dvSortowanie;
        /// <summary>
        /// Calls the stored procedure dbo.[MPZ_LIST] with company, "all" and "active" parameters.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdMPZ;

        #endregion


        #region ---- Zdarzenia ----

        /// <summary>
        /// Every request first needs a connection string from session; only the first GET fills the
        /// dates, grids and sort lists, and postbacks keep them through view state.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {

            //Sprawdzenie connection
            if (Session["CONNECTION_STRING"] != null)
            {
                // This must run before OdswiezMPZ or OdswiezRodzajeUmow, because both use conn
                // through their commands.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                // With no session the page writes only the no-session text and stops, so no grid
                // is bound.
                Response.Write(Wspolne.noSession);
                return;
            }

            // Reloading on postback would rebind the grids and lose the user's ticks, so loading
            // happens once.
            if (!IsPostBack)
            {
                // Defaults to the first day of the current month; the text uses the current
                // culture's short date, which Convert.ToDateTime later parses with the same
                // culture.
                tbDataOd.Text = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)).ToShortDateString();
                // DaysInMonth gives the last day, so a 30-day month ends on day 30 and a 31-day
                // month on day 31.
                tbDataDo.Text = (new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))).ToShortDateString();

                //Odświwzenie jednoski organizacyjnej
                OdswiezMPZ();
                // Also pre-ticks contract types flagged in the data.
                OdswiezRodzajeUmow();
                // Must run before any sort drop-down is read, because the drop-downs get their
                // items only from this table.
                OdswiezSortowanie();
                
            }

        }

        /// <summary>
        /// Adds seven fixed sort options, each with a display text in NAZWA and a column key in
        /// WARTOSC, then binds both sort drop-downs to them.
        /// </summary>
        private void OdswiezSortowanie()
        {
            DataRow drSortowanie = dsBadaniaLekarskie.SORTOWANIE.NewRow();
            DataRow drSortowanie1 = dsBadaniaLekarskie.SORTOWANIE.NewRow();
            DataRow drSortowanie2 = dsBadaniaLekarskie.SORTOWANIE.NewRow();

            DataRow drSortowanie3 = dsBadaniaLekarskie.SORTOWANIE.NewRow();
            DataRow drSortowanie4 = dsBadaniaLekarskie.SORTOWANIE.NewRow();
            DataRow drSortowanie5 = dsBadaniaLekarskie.SORTOWANIE.NewRow();
            DataRow drSortowanie6 = dsBadaniaLekarskie.SORTOWANIE.NewRow();
            
            // WARTOSC carries the column key that is sent on to the report, while NAZWA is only
            // the label shown to the user.
            drSortowanie["NAZWA"] = "wg Nazwiska";
            drSortowanie["WARTOSC"] = "NAZWISKO";

            drSortowanie1["NAZWA"] = "wg Imienia";
            drSortowanie1["WARTOSC"] = "IMIE";

            drSortowanie2["NAZWA"] = "wg Jednostki organizacyjnej";
            drSortowanie2["WARTOSC"] = "JEDNOSTKA";
            
            // The first three rows are added before the other four, so the drop-down shows
            // surname, first name and unit first.
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie);
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie1);
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie2);

            drSortowanie3["NAZWA"] = "wg daty ważności badań lekarskich";
            drSortowanie3["WARTOSC"] = "BADANIA_DO";

            drSortowanie4["NAZWA"] = "wg daty badań lekarskich";
            drSortowanie4["WARTOSC"] = "BADANIA_OD";

            drSortowanie5["NAZWA"] = "wg daty urodzenia";
            drSortowanie5["WARTOSC"] = "DATA_URODZENIA";

            drSortowanie6["NAZWA"] = "wg miejsca urodzenia";
            drSortowanie6["WARTOSC"] = "MIEJSCE_URODZENIA";
            
            // The order of these Add calls is the display order, because dvSortowanie has no sort
            // of its own.
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie3);
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie4);
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie5);
            dsBadaniaLekarskie.SORTOWANIE.Rows.Add(drSortowanie6);

            // Both drop-downs list the same options; the PDF path falls back to NAZWISKO and IMIE
            // if either has no selection.
            ddSortowanie1.DataBind();
            ddSortowanie2.DataBind();

        }

        /// <summary>
        /// Loads the organisational units for the session's company into MPZ_LIST and rebinds
        /// dgJednostki sorted by the ViewState column and direction.
        /// </summary>
        private void OdswiezMPZ()
        {

            //Pobranie parametrów do funkcji
            cmdMPZ.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            // Session["ID_FIRMY"] is unboxed to Guid on the line above, so a missing or non-Guid
            // value throws there before the query runs.
            cmdMPZ.Parameters["@P_WSZYSTKIE"].Value = (int)(0);
            

            // A checked checkbox posts its name and an unchecked one posts nothing, so an absent
            // key means the "active only" filter is off; on first load nothing is posted and the
            // filter is off.
            if (Request.Params["ceAktywne"] != null)
            {
                // "T" is sent only when the box is ticked.
                cmdMPZ.Parameters["@P_AKTYWNE"].Value = "T";
            }
            else
            {
                // Otherwise the parameter is sent as a database NULL rather than an empty string.
                cmdMPZ.Parameters["@P_AKTYWNE"].Value = System.DBNull.Value;
            }

            //Pobranie danych na podstawie parametrów i wyświetlenie wyników
            string param = "";


            // On failure GetTable puts error text into param, and the grid is left unbound.
            if (!Data.GetTable(cmdMPZ, dsBadaniaLekarskie.MPZ_LIST, ref param))
            {
                lblError.Text = Wspolne.FormatError(param);
                return;
            }

            
            //Sortowanie
            dvMPZ.Sort = SortingCol + " " + SortingDir;
            // The sort string is built as column and direction; with the defaults it is "NAZWA
            // ASC".
            dgJednostki.DataBind();

        }

        /// <summary>
        /// Reruns the unit query so the grid follows the "active only" checkbox; ticks made before
        /// the rebind are dropped.
        /// </summary>
        protected void ceAktywne_CheckedChanged(object sender, System.EventArgs e)
        {
            OdswiezMPZ();
            return;
        }

        /// <summary>
        /// Loads the contract types for the company, binds dgSUmow and then pre-ticks each row
        /// whose sixth cell holds "T".
        /// </summary>
        private void OdswiezRodzajeUmow()
        {

            //Pobranie parametrów do funkcji
            cmdSUmow.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            



            // Error text from GetTable is returned here by reference.
            string param = "";


            if (!Data.GetTable(cmdSUmow, dsBadaniaLekarskie.S_UMOW_LIST, ref param))
            {
                lblError.Text = Wspolne.FormatError(param);
                return;
            }

            // Binding has to come first, because the loop below reads the checkboxes and cells
            // that the binding creates.
            dgSUmow.DataBind();
            // Only data rows are handled; header, footer and pager rows have other item types.
            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {
                   
                    
                    // The checkbox is expected as the second control in the first cell.
                    if ((dgSUmow.Items[i].Cells[0] != null)                        
                        && (dgSUmow.Items[i].Cells[0].Controls[1] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null)                        
                        && (dgSUmow.Items[i].Cells[3] != null))
                    {

                        // The comparison ignores case and surrounding spaces, so " t " counts as
                        // "T".
                        if (dgSUmow.Items[i].Cells[5].Text.Trim().ToUpper().Equals("T") || dgSUmow.Items[i].Cells[5].Text.Trim().ToUpper().Equals("T"))
                        {

                            (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = true;                        
                        }

                    }

                }
            }

            return;
        }


        
        #region ---- Właściwości ----

        /// <summary>
        /// Shades the unit-grid column whose SortExpression matches the current sort column in
        /// silver and clears the shading on all others.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int item = 0; item < dgJednostki.Columns.Count; item++)
            {
                if (dgJednostki.Columns[item].SortExpression == SortingCol)
                {
                    dgJednostki.Columns[item].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    dgJednostki.Columns[item].ItemStyle.BackColor = Color.Empty;
                }
            }
        }


        /// <summary>
        /// The unit-grid sort column is kept in ViewState and falls back to "NAZWA" until the user
        /// sorts.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                    return (ViewState["SortingCol"].ToString());
                else
                    return "NAZWA";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// The sort direction is "ASC" or "DESC" and falls back to "ASC".
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                    return (ViewState["SortingDir"].ToString());
                else
                    return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }

        /// <summary>
        /// Sorting rule: clicking a new column sorts it ascending, and clicking the current column
        /// flips the direction.
        /// </summary>
        private void dgJednostki_SortCommand(object source, DataGridSortCommandEventArgs e)
        {

            // For example, from the default NAZWA ASC, clicking NAZWA gives DESC, and clicking
            // another column then gives that column ASC.
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                    SortingDir = "DESC";
                else
                    SortingDir = "ASC";
            }
            // Clears any selected row so that no highlight lands on a different unit after the
            // reorder.
            dgJednostki.SelectedIndex = -1;
            
            // Must run after SortingCol is updated so that the new column gets the shading.
            ZaznaczKolumne();
            
            // Rebinding from the database is what applies the new order; all ticks in the grid are
            // reset.
            OdswiezMPZ();

        }
        #endregion


        #region ---- DataGrid - indeks ----

        #region ---- Zdarzenia - Buttony ----

        /// <summary>
        /// Ticks the checkbox in every data row of the unit grid; nothing is reloaded, so the page
        /// state stays as it is.
        /// </summary>
        protected void btnMpzWszystkie_Click(object sender, System.EventArgs e)
        {

            for (int i = 0; i < dgJednostki.Items.Count; i++)
            {
                // Only item, alternating and selected rows carry a checkbox.
                if (dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {


                    if ((dgJednostki.Items[i].Cells[0] != null)
                        && (dgJednostki.Items[i].Cells[0].Controls[1] != null)
                        && (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null))
                    {

                        (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = true;

                    }

                }
            }
        }

        /// <summary>
        /// Ticks every data row of the contract-type grid in the same way.
        /// </summary>
        protected void btnRodzajeWszystkie_Click(object sender, System.EventArgs e)
        {

            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {


                    if ((dgSUmow.Items[i].Cells[0] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null))
                    {

                        (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = true;

                    }

                }
            }
        }

        /// <summary>
        /// Inverts each unit's tick, so ticked rows become unticked and the rest become ticked.
        /// </summary>
        protected void btnMpzOdwroc_Click(object sender, System.EventArgs e)
        {

            for (int i = 0; i < dgJednostki.Items.Count; i++)
            {
                if (dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {


                    if ((dgJednostki.Items[i].Cells[0] != null)
                    && (dgJednostki.Items[i].Cells[0].Controls[1] != null)
                    && (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null))
                    {

                        // Each row is flipped on its own, so "all ticked" becomes "none ticked".
                        if ((dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked)
                        {
                            (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = false;
                        }
                        else
                        {
                            (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = true;

                        }



                    }

                }
            }
        }

        /// <summary>
        /// Inverts each contract type's tick in the same way as btnMpzOdwroc_Click.
        /// </summary>
        protected void bntRodzajeOdwroc_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {


                    if ((dgSUmow.Items[i].Cells[0] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null))
                    {

                        if ((dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked)
                        {
                            (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = false;
                        }
                        else
                        {
                            (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked = true;

                        }



                    }

                }
            }
        }

        /// <summary>
        /// Goes back to the page named in the STRONA parameter, but only if that value passes
        /// JestAdresemLokalnym; otherwise the click does nothing.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {

            if (Request.Params["STRONA"] != null && JestAdresemLokalnym(Request.Params["STRONA"].ToString()))
            {
                // The true argument ends the response straight after the redirect header is set.
                Response.Redirect(Request.Params["STRONA"].ToString(), true);
            }


        }

        /// <summary>
        /// Accepts only a non-empty string that parses as a relative URI and does not start with
        /// "//", "/\" or "\".
        /// </summary>
        private static bool JestAdresemLokalnym(string adres)
        {
            // Null or empty is rejected first, so Trim below never sees null.
            if (string.IsNullOrEmpty(adres))
                return false;

            string a = adres.Trim();
            // Such prefixes can be read by browsers as addresses on another host, so they are
            // refused before the URI check.
            if (a.StartsWith("//") || a.StartsWith("/\\") || a.StartsWith("\\"))
                return false;

            Uri uri;
            return Uri.TryCreate(a, UriKind.Relative, out uri);
        }

        #endregion


        /// <summary>
        /// Checks the filters, turns the ticked rows into XML and then either opens the print page
        /// or returns a PDF, depending on configuration.
        /// </summary>
        protected void btnWybierz_Click(object sender, System.EventArgs e)
        {

            // An empty date box leaves its value null, which means no bound on that side.
            DateTime? dataOd = null;
            DateTime? dataDo = null;
            
                
            //Daty 
            if ((tbDataOd.Text != null) && (tbDataOd.Text != ""))
            {
                // A date that fails to parse shows an error and stops processing.
                try { dataOd = Convert.ToDateTime(tbDataOd.Text.ToString()); }
                catch
                {
                    lblError.Text = Wspolne.FormatKomunikat("Nieprawidłowy format pola: Data od.");
                    return;
                }
            }

            if ((tbDataDo.Text != null) && (tbDataDo.Text != ""))
            {
                try { dataDo = Convert.ToDateTime(tbDataDo.Text.ToString()); }
                catch
                {
                    lblError.Text = Wspolne.FormatKomunikat("Nieprawidłowy format pola: Data do.");
                    return;
                }
            }

            // Both texts have parsed successfully by this point, so parsing them again here cannot
            // throw.
            if (tbDataOd.Text != "" && tbDataDo.Text != "")
            {
                
                // A start date later than the end date is rejected; equal dates are allowed.
                if (Convert.ToDateTime(tbDataOd.Text.ToString()).CompareTo(Convert.ToDateTime(tbDataDo.Text.ToString())) > 0)
                {
                    lblError.Text = Wspolne.FormatKomunikat("Data do nie może być mniejsza od daty od.");
                    return;
                }
            }
            
            
            // DBNull marks "nothing ticked"; ZwrocXml replaces it with XML only when at least one
            // row is ticked.
            object jednostkiXml = System.DBNull.Value;
            object umowyXml = System.DBNull.Value;


            // Both values are passed by reference, so this call sets both results.
            ZwrocXml(ref jednostkiXml, ref umowyXml);
            

            // The order of checks decides the message: nothing ticked at all, then no contract
            // type, then no unit.
            if (jednostkiXml == System.DBNull.Value && umowyXml == System.DBNull.Value )
            {
                lblError.Text = Wspolne.FormatKomunikat("Nie wybrano żadnego typu umowy, ani jednostki");
                return;
            }
            if (umowyXml == System.DBNull.Value )
            {
                lblError.Text = Wspolne.FormatKomunikat("Nie wybrano żadnego typu umowy");
                return;
            }
            if (jednostkiXml == System.DBNull.Value)
            {
                lblError.Text = Wspolne.FormatKomunikat("Nie wybrano żadnej jednostki");
                return;
            }

            // The ZENDERIO_URL setting picks the output. When it is absent, a printable report window
            // opens. When it is present, a PDF is fetched from the service and streamed back.
            if (System.Configuration.ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                //Ustawienie pozostałych parametrów
                if (Session["MPZ_XML_BADANIA_WYD"] == null) { Session.Add("MPZ_XML_BADANIA_WYD", jednostkiXml); } else { Session["MPZ_XML_BADANIA_WYD"] = jednostkiXml; }
                // The ticked-row XML goes through session under these keys, while the dates, flags
                // and sort keys go in the query string.
                if (Session["UMOWY_XML_BADANIA_WYD"] == null) { Session.Add("UMOWY_XML_BADANIA_WYD", umowyXml); } else { Session["UMOWY_XML_BADANIA_WYD"] = umowyXml; }
                // Free text is URL-encoded; the flags are Boolean ToString values, "True" or
                // "False".
                string url = "BadaniaLekarskieWydruk.aspx" +
                    "?tbDataOd=" + HttpUtility.UrlEncode(tbDataOd.Text) +
                    "&tbDataDo=" + HttpUtility.UrlEncode(tbDataDo.Text) +
                    "&cbPracownicyZBardziejAktualnymiDanymi=" + cbPracownicyZBardziejAktualnymiDanymi.Checked.ToString() +
                    "&cbPracowniyZAltualnaUmowa=" + cbPracowniyZAltualnaUmowa.Checked.ToString() +
                    "&cbOsobyBezWprowadzonychDanych=" + cbOsobyBezWprowadzonychDanych.Checked.ToString() +
                    "&ddSortowanie1=" + HttpUtility.UrlEncode(ddSortowanie1.SelectedValue.ToString()) +
                    "&ddSortowanie2=" + HttpUtility.UrlEncode(ddSortowanie2.SelectedValue.ToString());

                // JavaScriptStringEncode keeps the URL from breaking out of the single-quoted
                // script string; the popup opens at 800 by 600 at the top-left corner.
                Response.Write("<script>window.open('" + HttpUtility.JavaScriptStringEncode(url) + "',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');</script>");
            }
            else
            {
                
                //Wypełnienie tablicy sortowania - polami sortowania
                string[] sortowanie = new string[2];
                // A missing or empty selection falls back to sorting by surname first and first
                // name second.
                if (ddSortowanie1.SelectedValue!=null && ddSortowanie1.SelectedValue.ToString() != "")
                {
                    sortowanie[0] = ddSortowanie1.SelectedValue.ToString();
                }
                else
                {
                    sortowanie[0] = "NAZWISKO";
                }

                if (ddSortowanie2.SelectedValue != null && ddSortowanie2.SelectedValue.ToString() != "")
                {
                    sortowanie[1] = ddSortowanie2.SelectedValue.ToString();
                }
                else
                {
                    sortowanie[1] = "IMIE";
                }

                // Builds the report heading; with both dates set it reads "...upływających w
                // okresie od A do B ", and with only a start date it reads "...upływających od A
                // ".
                string zakres = "Wykaz badań lekarskich upływających ";
                if (tbDataOd.Text!="" && tbDataDo.Text!="")
                {
                    zakres += "w okresie ";
                }
                if (tbDataOd.Text!="")
                {
                    zakres += "od " + tbDataOd.Text + " ";
                }

                if (tbDataDo.Text != "")
                {
                    zakres += "do " + tbDataDo.Text + " ";
                }

                //Uruchomienie pliku pdf
                string plik = "";
                try
                {
                    // The service gets both XML strings, the nullable dates, the three flags, the
                    // two sort keys and the heading; any exception becomes an error label.
                    plik = brineBex.BadaniaLekarskie.PobierzPdfWs(jednostkiXml.ToString(), umowyXml.ToString(), dataOd, dataDo, cbPracowniyZAltualnaUmowa.Checked, cbPracownicyZBardziejAktualnymiDanymi.Checked, cbOsobyBezWprowadzonychDanych.Checked, sortowanie, zakres, "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }

                // A null or blank result writes nothing, and the page simply renders again.
                if (plik!=null && plik.Trim() != "")
                {
                    // The returned string is decoded as base64, so text that is not valid base64
                    // lands in the catch below.
                    try
                    {
                        //Zamiana ciągu znaków base64string na obiekt table
                        byte[] table = Convert.FromBase64String(plik);

                        //Utworzenia pliku pdf z tablicy
                        Response.ClearContent();
                        // Clearing the content and headers removes the page's own output, so the
                        // body holds only the PDF bytes.
                        Response.ClearHeaders();
                        // "attachment" makes the browser offer BadaniaOkresowe.pdf as a download.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=BadaniaOkresowe.pdf");
                        // The length is the decoded byte count, not the length of the base64
                        // string.
                        Response.AppendHeader("Content-Length", table.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(table);
                        // Ends the response so that no page markup is added after the PDF.
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        // Decoding or writing errors are shown on the page.
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                    }
                }

            }
            return;

        }
        
        /// <summary>
        /// Reads the ticks in both grids and returns each set of ticked IDs as DataSet XML, or
        /// DBNull when a grid has no ticked row.
        /// </summary>
        private void ZwrocXml(ref object jednostkiXml, ref object umowyXml)
        {

            // The dataset name "Ds" and the table and column names set the XML shape, for example
            // <Ds><MPZ><ID_MPZ>guid</ID_MPZ></MPZ></Ds>.
            DataSet dsJednosteki = new DataSet("Ds");
            DataTable dtJednostki = new DataTable("MPZ");
            DataColumn dcWybrane_ID_MPZ = new DataColumn("ID_MPZ", typeof(System.Guid));
            dtJednostki.Columns.Add(dcWybrane_ID_MPZ);
            dsJednosteki.Tables.Add(dtJednostki);

            dsJednosteki.Tables["MPZ"].Rows.Clear();



            // Only the current items of the unit grid count, so units not bound in this request
            // cannot be sent.
            for (int i = 0; i < dgJednostki.Items.Count; i++)
            {
                if (dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgJednostki.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {
                    
                    // Only ticked rows whose second cell exists are used.
                    if ((dgJednostki.Items[i].Cells[0] != null)
                        && (dgJednostki.Items[i].Cells[0].Controls[1] != null)
                        && (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null)
                        && (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked == true
                        && (dgJednostki.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked == true
                        && (dgJednostki.Items[i].Cells[1] != null))
                    {
                        
                        DataRow dr = dsJednosteki.Tables["MPZ"].NewRow();
                        // The second cell must hold GUID text; otherwise the Guid constructor
                        // throws and the exception leaves this method.
                        dr["ID_MPZ"] = new Guid(dgJednostki.Items[i].Cells[1].Text);
                        dsJednosteki.Tables["MPZ"].Rows.Add(dr);
                    }

                }
            }

            //Rodzaj umowyS_UMOW
            DataSet dsSUmow = new DataSet("Ds");
            // Uses the same "Ds" wrapper, with table S_UMOW and column ID_UMOWY.
            DataTable dtSUmow = new DataTable("S_UMOW");
            DataColumn dcSUmow = new DataColumn("ID_UMOWY", typeof(System.Guid));
            dtSUmow.Columns.Add(dcSUmow);
            dsSUmow.Tables.Add(dtSUmow);

            for (int i = 0; i < dgSUmow.Items.Count; i++)
            {
                if (dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.Item
                                || dgSUmow.Items[i].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem)
                {

                
                
                    // Applies the same ticked-row rule as the unit grid.
                    if ((dgSUmow.Items[i].Cells[0] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox != null)
                        && (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked == true
                        && (dgSUmow.Items[i].Cells[0].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked == true
                        && (dgSUmow.Items[i].Cells[1] != null))
                    {
                        // The contract type's GUID is also read from the second cell.
                        DataRow dr = dsSUmow.Tables["S_UMOW"].NewRow();
                        dr["ID_UMOWY"] = new Guid(dgSUmow.Items[i].Cells[1].Text);
                        dsSUmow.Tables["S_UMOW"].Rows.Add(dr);




                    }


                }
            }

            // Both outputs are reset here, so values passed in by the caller never survive.
            umowyXml = System.DBNull.Value;
            jednostkiXml = System.DBNull.Value;

            // An empty table keeps DBNull, which is the signal btnWybierz_Click uses for "nothing
            // ticked".
            if (dsJednosteki.Tables["MPZ"].Rows.Count > 0)
            {
                jednostkiXml = dsJednosteki.GetXml();
            }

             

            if (dsSUmow.Tables["S_UMOW"].Rows.Count > 0)
            {
                umowyXml = dsSUmow.GetXml();
            }
        }


        #endregion

        #endregion


        #region ---- Web Form Designer ----

        /// <summary>
        /// Builds the data components and attaches the sort handler before the base Init runs.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the typed dataset, both stored-procedure commands on the shared connection and
        /// the three views over the dataset tables, and attaches dgJednostki_SortCommand.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsBadaniaLekarskie = new DsBadaniaLekarskie();
            this.cmdSUmow = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dvSUmow = new System.Data.DataView();
            this.cmdMPZ = new System.Data.SqlClient.SqlCommand();
            this.dvMPZ = new System.Data.DataView();
            this.dvSortowanie = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSUmow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvMPZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSortowanie)).BeginInit();
            this.dgJednostki.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgJednostki_SortCommand);
            // 
            // dsBadaniaLekarskie
            // 
            this.dsBadaniaLekarskie.DataSetName = "DsBadaniaLekarskie";
            this.dsBadaniaLekarskie.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdSUmow
            // 
            this.cmdSUmow.CommandText = "dbo.[S_UMOW_LIST]";
            this.cmdSUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSUmow.Connection = this.conn;
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DOMYSLNA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FAKTURA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZUS", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRACA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZLECENIE", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DZIELO", System.Data.SqlDbType.VarChar, 1));
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=dbserver.example;persist security info=True;initial catalog=LanriZo_TEST;password=";
            // 
            // dvSUmow
            // 
            this.dvSUmow.Table = this.dsBadaniaLekarskie.S_UMOW_LIST;
            // 
            // cmdMPZ
            // 
            this.cmdMPZ.CommandText = "dbo.[MPZ_LIST]";
            this.cmdMPZ.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdMPZ.Connection = this.conn;
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_WSZYSTKIE", System.Data.SqlDbType.Bit, 1));
            this.cmdMPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.VarChar, 1));
            // 
            // dvMPZ
            // 
            this.dvMPZ.Sort = "NAZWA";
            this.dvMPZ.Table = this.dsBadaniaLekarskie.MPZ_LIST;
            // 
            // dvSortowanie
            // 
            this.dvSortowanie.Table = this.dsBadaniaLekarskie.SORTOWANIE;
            ((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSUmow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvMPZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvSortowanie)).EndInit();
        }

        #endregion

    }
}
