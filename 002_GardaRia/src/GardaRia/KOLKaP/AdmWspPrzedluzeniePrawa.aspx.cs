/*
 * Edits three parts of the extension held in Session["WSP_PU_ROW"]: the permission scheme picked
 * in a dropdown, the application ticks in dgAplikacje and the unit ticks in dgJednostki. On first
 * load the schemes come from the database, while each grid is rebuilt from its session list when
 * one exists and is read through a stored procedure otherwise. The page's typed dataset, created
 * in OnInit, has its tables filled before each grid's DataBind. Applications must be bound before
 * units, because whether one fixed application is ticked decides the filter for the unit query.
 * Ticks travel between requests as ArrayLists in the session: the unit list is saved after every
 * bind, and both lists and the scheme are saved when the back button redirects to the details
 * page.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.ZmianaPraw;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public class AdmWspPrzedluzeniePrawa : System.Web.UI.Page
    {
        /// <summary>
        /// Created fresh in OnInit on each request, so on a postback its tables are empty until a
        /// loader fills them again.
        /// </summary>
        protected DsWspolpraca dsWspolpraca;
    
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl textAreaPopUp;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button btnZatwierdz;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.DropDownList ddlSchematyUprawnien;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.DataGrid dgAplikacje;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DataGrid dgJednostki;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a connection string in the session every database call below would fail, so
            // Page_Load writes the no-session message and stops before loading anything.
            if (Session["CONNECTION_STRING"] == null) { Response.Write(Wspolne.noSession); return; }

            if (!IsPostBack)
            {
                // Styles the two buttons as tabs, with the back button as the unselected one and
                // Button1 as the current one.
                btnPowrot.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
                Button1.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");

                // Order matters: OdswiezAplikacje binds dgAplikacje before OdswiezMpz runs,
                // because JestZENDERIO reads that grid's checkboxes to choose the unit filter.
                // Passing false means a saved unit list in the session is reused rather than read
                // again.
                OdswiezSchematy();
                OdswiezAplikacje();
                OdswiezMpz(false);

                // Both browse modes make the grids read-only through Wspolne.UstawGridDoPrzegladaj
                // and lock the scheme dropdown. OdswiezSchematy tests only PRZEGLADAJ when it
                // picks a default scheme.
                if (Request["AKCJA"] == "PRZEGLADAJ" || Request["AKCJA"] == "PRZEGLADAJ_PRAWA")
                {
                    Wspolne.UstawGridDoPrzegladaj(dgAplikacje);
                    Wspolne.UstawGridDoPrzegladaj(dgJednostki);

                    ddlSchematyUprawnien.Enabled = false;
                }
            }
            else
            {
                // On a postback the dropdown keeps its items through view state, but startup
                // scripts are not kept between requests, so only the description script is
                // registered again.
                OdswiezSchematyPostback();
            }

            // Added on every request, so the back button shows a blocking "please wait" overlay
            // while its postback runs.
            btnPowrot.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        protected override void OnInit(EventArgs e)
        {
            // The dataset is made here, before Page_Load, so every loader and event handler finds
            // it ready.
            dsWspolpraca = new DsWspolpraca();
        
            base.OnInit(e);
        }

        /// <summary>
        /// Fills the scheme dropdown for the row's ID_STANOWISKA_NEW and emits the client function
        /// PokazOpisSchematu, which shows the chosen scheme's description. Nothing happens when the
        /// session row is missing. On a read error the message is shown, and neither the script nor
        /// the dropdown selection is set.
        /// </summary>
        void OdswiezSchematy()
        {
            SqlCommand Komenda = new SqlCommand();
            Komenda.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
            Komenda.CommandType = CommandType.StoredProcedure;
            Komenda.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());

            Komenda.Parameters.Add("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier);
            Komenda.Parameters.Add("@P_AKTYWNE", SqlDbType.Char, 1);

            // Only schemes that the procedure returns for @P_AKTYWNE = 'T' are listed. A stored
            // scheme outside that set is handled further down.
            Komenda.Parameters["@P_AKTYWNE"].Value = "T";

            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow row = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                Komenda.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;

                string Blad = "";
                if (!Data.GetTable(Komenda, dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref Blad))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu schematów uprawnień: " + Blad);
                    return;
                }

                string js = "";

                // The first test clears the description when the value is Guid.Empty, which is the
                // value of the placeholder row added below. Both sides are uppercased, so the
                // letter case in which each GUID is written does not affect the match.
                js += " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

                if (dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
                {
                    for (int n = 0; n < dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count; n++)
                    {
                        // Each scheme is added by hand, with its name as text and ID_SCHEMATU as
                        // value, and gets one if-branch in the script. For two schemes the
                        // function body therefore holds three tests: the Guid.Empty one and one
                        // per scheme.
                        ddlSchematyUprawnien.Items.Add(new ListItem(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[n]["NAZWA"].ToString(), dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[n]["ID_SCHEMATU"].ToString()));

                        js += " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + HttpUtility.JavaScriptStringEncode(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[n]["ID_SCHEMATU"].ToString().ToUpper()) + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + OpisDoSkryptu(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[n]["OPIS"].ToString()) + "';} ";
                    }
                }

                // The collected tests become the body of a single function, PokazOpisSchematu,
                // which sets the inner HTML of the element lblSchematOpis.
                js = "<script type=\"text/javascript\"> function PokazOpisSchematu() {" + js + "}</script>";

                System.Type cstype = this.GetType();

                if (!Page.ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
                {
                    Page.ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", js);
                }

                // The placeholder row, with ID_SCHEMATU Guid.Empty and the "-Wybierz schemat
                // uprawnień-" text, is added to the table after the loop. It therefore reaches the
                // dropdown only through the DataBind that follows, not through the manual Add
                // above.
                var nowy = dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();

                nowy.ID_SCHEMATU = Guid.Empty;
                nowy.ID_STANOWISKA = row.ID_STANOWISKA_NEW;
                nowy["NAZWA"] = "-Wybierz schemat uprawnień-";

                dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(nowy);

                ddlSchematyUprawnien.DataBind();

                // Rows.Count is taken after the placeholder was added, so 2 means the procedure
                // returned exactly one scheme. For example, one active scheme plus the placeholder
                // gives 2. With no scheme stored on the row and a mode other than PRZEGLADAJ,
                // index 0 is selected and the method returns without looking for a stored value.
                if (row.ID_SCHEMATU == Guid.Empty && dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count == 2 && Request["AKCJA"] != "PRZEGLADAJ")
                {
                    ddlSchematyUprawnien.SelectedIndex = 0;
                    return;
                }

                // A stored scheme that is in the list is simply selected. Otherwise, for example
                // when the procedure no longer returns it, an extra row carrying the row's
                // ID_SCHEMATU and NAZWA_SCHEMATU is bound, so setting SelectedValue finds a
                // matching item and the saved choice still shows.
                if (Data.DdlZawieraWartosc(ddlSchematyUprawnien, row.ID_SCHEMATU))
                {
                    ddlSchematyUprawnien.SelectedValue = row.ID_SCHEMATU.ToString();
                }
                else
                {
                    var dodatkowy = dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();

                    dodatkowy.ID_SCHEMATU = row.ID_SCHEMATU;
                    dodatkowy.ID_STANOWISKA = row.ID_STANOWISKA_NEW;
                    dodatkowy["NAZWA"] = row.NAZWA_SCHEMATU;

                    dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(dodatkowy);

                    ddlSchematyUprawnien.DataBind();

                    ddlSchematyUprawnien.SelectedValue = row.ID_SCHEMATU.ToString();
                }
            }
        }

        /// <summary>
        /// Postback counterpart of OdswiezSchematy. It reads the same scheme list only to rebuild
        /// the description script, and leaves the dropdown's items and selection as view state
        /// restored them. It builds the same tests, so the client function behaves as it did after
        /// the first load.
        /// </summary>
        void OdswiezSchematyPostback()
        {
            SqlCommand Komenda = new SqlCommand();
            Komenda.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
            Komenda.CommandType = CommandType.StoredProcedure;
            Komenda.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());

            Komenda.Parameters.Add("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier);
            Komenda.Parameters.Add("@P_AKTYWNE", SqlDbType.Char, 1);

            Komenda.Parameters["@P_AKTYWNE"].Value = "T";

            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow row = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                Komenda.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;

                string Blad = "";
                if (!Data.GetTable(Komenda, dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref Blad))
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytu schematów uprawnień: " + Blad);
                    return;
                }

                string js = "";

                js += " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

                if (dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
                {
                    for (int n = 0; n < dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count; n++)
                    {
                        js += " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + HttpUtility.JavaScriptStringEncode(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[n]["ID_SCHEMATU"].ToString().ToUpper()) + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + OpisDoSkryptu(dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[n]["OPIS"].ToString()) + "';} ";
                    }
                }

                js = "<script language=JavaScript> function PokazOpisSchematu() {" + js + "}</script>";

                System.Type cstype = this.GetType();

                if (!Page.ClientScript.IsStartupScriptRegistered("PokazOpisSchematu"))
                {
                    Page.ClientScript.RegisterStartupScript(cstype, "PokazOpisSchematu", js);
                }
            }
        }

        /// <summary>
        /// Turns a scheme description into text that can sit inside a single-quoted JavaScript
        /// literal and then be set as innerHTML. HtmlEncode runs first so the description's
        /// characters show as text. Line breaks become &lt;br /&gt; only after encoding, or they
        /// would be escaped too. For example, "A\r\nB" becomes the markup A&lt;br /&gt;B before the
        /// final JavaScript escaping.
        /// </summary>
        private static string OpisDoSkryptu(string opis)
        {
            string html = HttpUtility.HtmlEncode(opis).Replace("\n", "<br />").Replace("\r", "");
            return HttpUtility.JavaScriptStringEncode(html);
        }

        /// <summary>
        /// Fills the applications table and binds dgAplikacje. A saved session list wins over the
        /// database; otherwise the extension's applications for the session's ID_FIRMY are read.
        /// Without a session row the grid is bound to the still-empty table. On a read error the
        /// method returns before binding.
        /// </summary>
        void OdswiezAplikacje()
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow r = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                if (Session["WSP_PU_APLIKACJE_PRAWA"] != null)
                {
                    PrzepiszAplikacjeZSesji();
                }
                else
                {
                    SqlCommand Komenda = new SqlCommand
                    {
                        CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_APLIKACJE_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString()),
                        Parameters = 
                        {
                            { "@P_ID_PRZEDLUZENIA", SqlDbType.UniqueIdentifier },
                            { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier }
                        }
                    };

                    Komenda.Parameters["@P_ID_PRZEDLUZENIA"].Value = r.ID_PRZEDLUZENIA;
                    Komenda.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

                    string Blad = "";
                    // The result goes into AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, the same table
                    // PrzepiszAplikacjeZSesji fills, so the grid binds the same columns whichever
                    // source is used.
                    if (!Data.GetTable(Komenda, dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref Blad))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu aplikacji: " + Blad);
                        return;
                    }
                }
            }

            dgAplikacje.DataBind();
        }

        /// <summary>
        /// Fills and binds the unit grid. With poZmianie false, a saved session list is reused.
        /// With poZmianie true, or without a saved list, the units are read again using filters
        /// from the session row and the application grid. A read error returns before both the bind
        /// and the save, so the previous session list stays in place.
        /// </summary>
        void OdswiezMpz(bool poZmianie)
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow r = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                if (Session["WSP_PU_MPZ_PRAWA"] != null && !poZmianie)
                {
                    PrzepiszJednostkiZSesji();
                }
                else
                {
                    SqlCommand Komenda = new SqlCommand();
                    Komenda.CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_MPZ_LIST";
                    Komenda.CommandType = CommandType.StoredProcedure;
                    Komenda.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());

                    Komenda.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
                    Komenda.Parameters.Add("@P_ID_PRZEDLUZENIA", SqlDbType.UniqueIdentifier);
                    Komenda.Parameters.Add("@P_AKTYWNE", SqlDbType.Char, 1);
                    Komenda.Parameters.Add("@P_MPZ", SqlDbType.Char, 1);
                    Komenda.Parameters.Add("@P_FUNKCJA", SqlDbType.Char, 20);

                    // When JestZENDERIO finds the fixed application ticked, @P_MPZ is sent as
                    // NULL; otherwise it is sent as 'T'. This is why dgAplikacje must be bound
                    // first, and why changing that application's tick reads this list again.
                    if (JestZENDERIO())
                    {
                        Komenda.Parameters["@P_MPZ"].Value = DBNull.Value;
                    }
                    else
                    {
                        Komenda.Parameters["@P_MPZ"].Value = "T";
                    }

                    Komenda.Parameters["@P_ID_PRZEDLUZENIA"].Value = r.ID_PRZEDLUZENIA;
                    Komenda.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    Komenda.Parameters["@P_AKTYWNE"].Value = "T";
                    // @P_FUNKCJA is whatever PrzedluzenieRow.ZwrocAktywnaFunkcje returns for the
                    // session row, sent in a 20-character char parameter.
                    Komenda.Parameters["@P_FUNKCJA"].Value = PrzedluzenieRow.ZwrocAktywnaFunkcje(r);

                    string Blad = "";
                    if (!Data.GetTable(Komenda, dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref Blad))
                    {
                        lblError.Text = Wspolne.FormatError("Błąd podczas odczytu jednostek: " + Blad);
                        return;
                    }

                    // After a change the ticks just saved to the session are laid back over the
                    // re-read list.
                    if (Session["WSP_PU_MPZ_PRAWA"] != null && poZmianie)
                    {
                        ZmianaPraw.PrzywrocPrawaNowe((ArrayList)Session["WSP_PU_MPZ_PRAWA"], dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST);
                    }
                }
            }

            dgJednostki.DataBind();
            // Saving right after binding means the session list exists from the first load on.
            // Later calls take the session branch and rebind from it, unless the filter has changed.
            ZapiszJednostkiDoSesji();
        }

        /// <summary>
        /// Scans dgAplikacje for the row whose first cell holds the fixed application identifier,
        /// and returns true only if that row's cePrawoAplikacja checkbox is ticked. It reads grid
        /// items, so it gives false before the grid is bound; on a postback it sees the posted tick
        /// state.
        /// </summary>
        bool JestZENDERIO()
        {
            for (int itemCount = 0; itemCount < dgAplikacje.Items.Count; itemCount++)
            {

                if (dgAplikacje.Items[itemCount].ItemType == ListItemType.Item ||
                    dgAplikacje.Items[itemCount].ItemType == ListItemType.AlternatingItem ||
                    dgAplikacje.Items[itemCount].ItemType == ListItemType.SelectedItem)
                {
                    // A DataGrid renders an empty cell as "&nbsp;", so such rows are skipped
                    // before the case-insensitive comparison with the fixed application
                    // identifier.
                    if (dgAplikacje.Items[itemCount].Cells[0].Text != "&nbsp;" &&
                       dgAplikacje.Items[itemCount].Cells[0].Text.ToLower() == "EBAB1A82-4BE6-46E3-8E88-3CDC98892CD0".ToLower())
                    {
                        // Each cell's second child is examined. Cells with fewer than two children
                        // throw, and the empty catch skips them. The type name is compared
                        // exactly, so a class derived from CheckBox would not match.
                        for (int a = 0; a < dgAplikacje.Items[itemCount].Controls.Count; a++)
                        {
                            try
                            {
                                if (dgAplikacje.Items[itemCount].Controls[a].Controls[1].ID == "cePrawoAplikacja")
                                {
                                    if (dgAplikacje.Items[itemCount].Controls[a].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
                                    {
                                        CheckBox c = (CheckBox)dgAplikacje.Items[itemCount].Controls[a].Controls[1];
                                        if (c.Checked)
                                        {
                                            return true;
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// Saves the whole page state: the chosen scheme into the session row, then both tick
        /// lists. A value that is not a GUID makes new Guid throw. The catch turns that into an
        /// error message, and neither list is saved.
        /// </summary>
        void ZapiszDoSesji()
        {
            try
            {
                if (Session["WSP_PU_ROW"] != null)
                {
                    PrzedluzenieRow row = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                    // An empty value leaves the row's ID_SCHEMATU unchanged. Choosing the
                    // placeholder stores Guid.Empty.
                    if (ddlSchematyUprawnien.SelectedValue != null && ddlSchematyUprawnien.SelectedValue != "")
                    { row.ID_SCHEMATU = new Guid(ddlSchematyUprawnien.SelectedValue); }
                }

                ZapiszAplikacjeDoSesji();
                ZapiszJednostkiDoSesji();
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas zapisu do sesji: " + ex.ToString());
            }
        }

        /// <summary>
        /// Turns each data row of dgAplikacje into an AplikacjePrawaRow and stores the list as
        /// WSP_PU_APLIKACJE_PRAWA, which OdswiezAplikacje later prefers over the database. The
        /// item-type test skips header and footer items.
        /// </summary>
        void ZapiszAplikacjeDoSesji()
        {
            try
            {
                ArrayList lista = new ArrayList();

                for (int itemCount = 0; itemCount < dgAplikacje.Items.Count; itemCount++)
                {
                    if (dgAplikacje.Items[itemCount].ItemType == ListItemType.Item ||
                        dgAplikacje.Items[itemCount].ItemType == ListItemType.AlternatingItem ||
                        dgAplikacje.Items[itemCount].ItemType == ListItemType.SelectedItem)
                    {
                        AplikacjePrawaRow rowL = new AplikacjePrawaRow();

                        // Cell 0 carries the application id and cell 3 its name. A row whose id
                        // cell is empty is still added, with only its ticks taken. An id that is
                        // not a GUID throws, and the outer catch then leaves the previous session
                        // list in place.
                        if (dgAplikacje.Items[itemCount].Cells[0].Text != "&nbsp;")
                        {
                            //Id aplikacji
                            rowL.ID_APLIKACJI = new Guid(dgAplikacje.Items[itemCount].Cells[0].Text);

                            //nazwa
                            rowL.NAZWA = dgAplikacje.Items[itemCount].Cells[3].Text;
                        }


                        // Both ticks are found by control ID: cePrawoAplikacja gives the new right
                        // and cePrawoAplikacjaStare the old one. Cells without a second child are
                        // skipped by the empty catch.
                        for (int a = 0; a < dgAplikacje.Items[itemCount].Controls.Count; a++)
                        {
                            try
                            {
                                if (dgAplikacje.Items[itemCount].Controls[a].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
                                {
                                    CheckBox c;

                                    if (dgAplikacje.Items[itemCount].Controls[a].Controls[1].ID == "cePrawoAplikacja")
                                    {
                                        c = (CheckBox)dgAplikacje.Items[itemCount].Controls[a].Controls[1];
                                        rowL.PRAWO_NOWE = c.Checked;
                                    }
                                    else if (dgAplikacje.Items[itemCount].Controls[a].Controls[1].ID == "cePrawoAplikacjaStare")
                                    {
                                        c = (CheckBox)dgAplikacje.Items[itemCount].Controls[a].Controls[1];
                                        rowL.PRAWO_STARE = c.Checked;
                                    }
                                }
                            }
                            catch { }
                        }

                        lista.Add(rowL);
                    }
                }

                Session["WSP_PU_APLIKACJE_PRAWA"] = lista;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas zapisu aplikacji do sesji: " + ex.ToString());
            }
        }

        /// <summary>
        /// Works like ZapiszAplikacjeDoSesji but for dgJednostki, storing the list as
        /// WSP_PU_MPZ_PRAWA. It also records whether the new-right checkbox was enabled, so
        /// PrzepiszJednostkiZSesji can restore that state.
        /// </summary>
        void ZapiszJednostkiDoSesji()
        {
            try
            {
                ArrayList lista = new ArrayList();

                for (int itemCount = 0; itemCount < dgJednostki.Items.Count; itemCount++)
                {
                    if (dgJednostki.Items[itemCount].ItemType == ListItemType.Item ||
                        dgJednostki.Items[itemCount].ItemType == ListItemType.AlternatingItem ||
                        dgJednostki.Items[itemCount].ItemType == ListItemType.SelectedItem)
                    {
                        JednostkiPrawaRow rowL = new JednostkiPrawaRow();

                        // Cell 0 holds the unit id, cell 3 its code and cell 4 its name. Rows with
                        // an empty id cell are still added, with only their ticks.
                        if (dgJednostki.Items[itemCount].Cells[0].Text != "&nbsp;")
                        {
                            //MPZ
                            rowL.ID_MPZ = new Guid(dgJednostki.Items[itemCount].Cells[0].Text);
                            //kod
                            rowL.KOD_MPZ = dgJednostki.Items[itemCount].Cells[3].Text;
                            //nazwa
                            rowL.NAZWA = dgJednostki.Items[itemCount].Cells[4].Text;
                        }

                        for (int a = 0; a < dgJednostki.Items[itemCount].Controls.Count; a++)
                        {
                            try
                            {
                                if (dgJednostki.Items[itemCount].Controls[a].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
                                {
                                    CheckBox c;

                                    if (dgJednostki.Items[itemCount].Controls[a].Controls[1].ID == "cbPrawoJednostka")
                                    {
                                        c = (CheckBox)dgJednostki.Items[itemCount].Controls[a].Controls[1];
                                        rowL.PRAWO_NOWE = c.Checked;
                                        rowL.PRAWO_NOWE_ENABLED = c.Enabled;
                                    }
                                    else if (dgJednostki.Items[itemCount].Controls[a].Controls[1].ID == "cbPrawoJednostkaStare")
                                    {
                                        c = (CheckBox)dgJednostki.Items[itemCount].Controls[a].Controls[1];
                                        rowL.PRAWO_STARE = c.Checked;
                                    }
                                }
                            }
                            catch { }
                        }

                        lista.Add(rowL);
                    }
                }

                Session["WSP_PU_MPZ_PRAWA"] = lista;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas zapisu jednostek do sesji: " + ex.ToString());
            }
        }

        /// <summary>
        /// Rebuilds the applications table from the session list. The table is cleared first, so
        /// the list replaces any existing rows instead of adding to them; an empty list leaves an
        /// empty table.
        /// </summary>
        void PrzepiszAplikacjeZSesji()
        {
            if (Session["WSP_PU_APLIKACJE_PRAWA"] != null)
            {
                ArrayList lista = (ArrayList)Session["WSP_PU_APLIKACJE_PRAWA"];

                dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Clear();

                for (int itemCount = 0; itemCount < lista.Count; itemCount++)
                {
                    AplikacjePrawaRow r = (AplikacjePrawaRow)lista[itemCount];

                    DsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow rowL = dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.NewAK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow();

                    rowL.ID_APLIKACJI = r.ID_APLIKACJI;
                    rowL.NAZWA = r.NAZWA;
                    rowL.PRAWO_NOWE = r.PRAWO_NOWE;
                    rowL.PRAWO_STARE = r.PRAWO_STARE;

                    dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Add(rowL);
                }
            }
        }

        /// <summary>
        /// Rebuilds the units table from the session list after clearing it. Only one code was
        /// saved, so it is written to both KOD_FK and KOD_UZYJ. PRAWO_NOWE_ENABLED brings back the
        /// enabled state recorded at save time.
        /// </summary>
        void PrzepiszJednostkiZSesji()
        {
            if (Session["WSP_PU_MPZ_PRAWA"] != null)
            {
                ArrayList lista = (ArrayList)Session["WSP_PU_MPZ_PRAWA"];

                dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Clear();

                for (int itemCount = 0; itemCount < lista.Count; itemCount++)
                {
                    JednostkiPrawaRow r = (JednostkiPrawaRow)lista[itemCount];

                    DsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LISTRow rowL = dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.NewAK_ZMIANA_WARUNKOW_MPZ_LISTRow();

                    rowL.ID_MPZ = r.ID_MPZ;
                    rowL.KOD_FK = r.KOD_MPZ;
                    rowL.KOD_UZYJ = r.KOD_MPZ;
                    rowL.NAZWA = r.NAZWA;
                    rowL.PRAWO_NOWE = r.PRAWO_NOWE;
                    rowL.PRAWO_STARE = r.PRAWO_STARE;
                    rowL.PRAWO_NOWE_ENABLED = r.PRAWO_NOWE_ENABLED;

                    dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Add(rowL);
                }
            }
        }

        /// <summary>
        /// While an error is shown nothing is saved, so grids left incomplete by a failed load do
        /// not replace the session lists; the redirect happens either way. PRZEGLADAJ keeps browse
        /// mode on the details page, while any other mode, including PRZEGLADAJ_PRAWA, returns with
        /// ODSWIEZ. Redirect with true ends the request, so the returns are never reached.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            if (lblError.Text == "") { ZapiszDoSesji(); }

            if (Request["AKCJA"] == "PRZEGLADAJ") { Response.Redirect("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=PRZEGLADAJ", true); return; }
            else { Response.Redirect("AdmWspPrzedluzenieSzczegoly.aspx?AKCJA=ODSWIEZ", true); ; return; }
        }

        /// <summary>
        /// In the fixed application's row, every checkbox found as a cell's second child gets
        /// AutoPostBack, so changing its tick submits the page at once. The unit filter chosen
        /// through JestZENDERIO can follow that tick only after a postback. Other rows are left
        /// untouched, and nothing changes without a session row.
        /// </summary>
        protected void dgAplikacje_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow r = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                if (e.Item.ItemType == ListItemType.Item ||
                     e.Item.ItemType == ListItemType.AlternatingItem ||
                     e.Item.ItemType == ListItemType.SelectedItem)
                {
                    for (int a = 0; a < e.Item.Controls.Count; a++)
                    {
                        try
                        {
                            if (e.Item.Controls[a].Controls[1].GetType().ToString() == "System.Web.UI.WebControls.CheckBox")
                            {
                                CheckBox c = (CheckBox)e.Item.Controls[a].Controls[1];

                                if (e.Item.Cells[0].Text != "&nbsp;" &&
                                    e.Item.Cells[0].Text.ToLower() == "EBAB1A82-4BE6-46E3-8E88-3CDC98892CD0".ToLower())
                                {
                                    c.AutoPostBack = true;
                                }
                            }
                        }
                        catch { }
                    }
                }
            }
        }

        public void cb_CheckedChanged(object sender, System.EventArgs e)
        {
            // The ticks are saved first, then OdswiezMpz reads the unit list again with the
            // filter that follows from the changed application tick and lays them back over it.
            // Without this step, the change just made would be lost.
            ZapiszJednostkiDoSesji();
            OdswiezMpz(true);
        }
    }
}
