/*
 * Loads the printout sections for the termination row kept in session under ROZW_CP_ROW, fills
 * field placeholders in each section's text from the first row of field values, and binds the
 * result to a grid with one TextBox per section. Page_Load sets the connection string from session
 * and loads the grid only on the first request. Later postbacks rely on the grid's view state, so
 * typed text is still there when a button handler reads it. Saving sends each editable section's
 * text to a batch procedure and redirects back to reload, while generating runs a procedure for
 * the termination and reloads in place. The AKCJA query value PRZEGLADAJ disables both action
 * buttons and every section TextBox.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Edycja sekcji wydruku rozwiązania umowy cywilnoprawnej
    /// </summary>
    public class AdmWypowiedzenieRozwiazanieCPRozwiazanieEdycja : System.Web.UI.Page
    {
        /// <summary>
        /// Opakowanie połączenia (dbADO.net)
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// Wykonanie procedury: WYDRUKI_ROZWIAZAN_GENERUJ
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdWydrukiRozwiazanGeneruj;
        /// <summary>
        /// Wykonanie procedury: WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdWydrukiRozwiazanSekcjePola;
        /// <summary>
        /// Wykonanie procedury: WYDRUKI_ROZWIAZAN_SEKCJE_BATCH
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdWydrukiRozwiazanSekcjeBatch;
        /// <summary>
        /// Wykonanie procedury: S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdSWydrukowRozwiazanKonfigList;
        /// <summary>
        /// Dataset dla: WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST, S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST
        /// </summary>
        protected DsWspolpracaCP dsWspolpracaCP;
        /// <summary>
        /// Formularz strony
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        /// <summary>
        /// Pole błedu
        /// </summary>
        protected System.Web.UI.WebControls.Label lblError;
        /// <summary>
        /// Przycisk Generuj
        /// </summary>
        protected LinkButton btnGeneruj;
        /// <summary>
        /// Przycisk Podgląd
        /// </summary>
        protected LinkButton btnPodglad;
        /// <summary>
        /// Przycisk Zapisz
        /// </summary>
        protected LinkButton btnZapisz;
        /// <summary>
        /// Przycisk Powrót
        /// </summary>
        protected LinkButton btnPowrot2;
        /// <summary>
        /// Lista obiektów umożliwiająca przegląd i edycję sekcji
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid dgSekcje;
        /// <summary>
        /// Numer kolumny z edytowaną treścią sekcji
        /// </summary>
        private int nrKolumnyDoEdycji = 3;
        /// <summary>
        /// Załadowanie strony
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Every request needs the connection string from session, because all four commands
            // share this one connection object.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                // Returning here ends only Page_Load; the rest of the page lifecycle still runs
                // after the message is written.
                Response.Write(Wspolne.noSession);
                return;
            }
            // Loading and script wiring happen only on the first request. On postbacks the grid is
            // rebuilt from view state, which keeps the user's edited text for btnZapisz_Click.
            if (!this.IsPostBack)
            {
                OdswiezSekcje();
                // The client handler returns the confirm result, so answering No cancels the
                // postback.
                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                btnGeneruj.Attributes.Add("OnClick", "javascript: return confirm('Wygenerować warunki na podstawie wzorca?');");
                // Opens the preview page in a separate 800 by 600 window, passing WYDRUK=N in the
                // query.
                btnPodglad.Attributes.Add("onClick", "window.open('AdmWypowiedzenieRozwiazanieCPRozwiazaniePodglad2.aspx?WYDRUK=N',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
            }
        }
        /// <summary>
        /// Funkcja OdswiezSekcje
        /// </summary>
        private void OdswiezSekcje()
        {
            string message = "";
            // dtSekcje becomes the grid's data source; the two bool columns are added up front,
            // before the procedure result is loaded into it.
            DataTable dtSekcje = new DataTable();
            DataColumn column1;
            column1 = new DataColumn("READONLY", typeof(bool));
            dtSekcje.Columns.Add(column1);
            column1 = new DataColumn("ENABLED", typeof(bool));
            dtSekcje.Columns.Add(column1);
            // Without the session row nothing is loaded or bound, but UstawPrzyciski below still
            // runs.
            if (Session["ROZW_CP_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaCPRow oRozwiazanieRow = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                cmdWydrukiRozwiazanSekcjePola.Parameters["@P_ID_ROZWIAZANIA"].Value = oRozwiazanieRow.ID_ROZWIAZANIA;
                message = "";
                // The section procedure's result is passed to Get2Table together with the typed
                // table and dtSekcje. Later code reads field values from the typed table and
                // section rows from dtSekcje.
                DataMod.Data.Get2Table(cmdWydrukiRozwiazanSekcjePola, dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST, dtSekcje, ref message);
                // Any non-empty message means failure; returning here skips binding and
                // UstawPrzyciski.
                if (message != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + message);
                    return;
                }
                message = "";
                // The configuration list pairs each placeholder SYMBOL with a POLE column name,
                // and UsunZnaczniki needs it.
                DataMod.Data.GetTable(cmdSWydrukowRozwiazanKonfigList, dsWspolpracaCP.S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST, ref message);
                if (message != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + message);
                    return;
                }
                // Generuj kwotę slownie
                for (int i = 0; i < dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows.Count; i++)
                {
                    // Only a non-null decimal KWOTA is turned into words by
                    // KwotaSlownie.Konwertuj; any other value leaves KWOTA_SLOWNIE as it was.
                    if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] != System.DBNull.Value && dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"] is decimal)
                    {
                        dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA"]);
                    }
                    else
                    {
                        dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"] = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_SLOWNIE"];
                    }
                    // Same rule for KWOTA_DO_PREMII and KWOTA_DO_PREMII_SLOWNIE.
                    if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] != System.DBNull.Value && dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"] is decimal)
                    {
                        dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = KwotaSlownie.Konwertuj((decimal)dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII"]);
                    }
                    else
                    {
                        dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"] = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[i]["KWOTA_DO_PREMII_SLOWNIE"];
                    }
                }
                // The words columns are filled before this call, so a configured POLE may name
                // them like any other column.
                UsunZnaczniki(dtSekcje);
                if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows.Count > 0)
                {
                    // Column 3 is the same column as nrKolumnyDoEdycji; its header takes
                    // NAZWA_WYDRUK from the first field row.
                    dgSekcje.Columns[3].HeaderText = dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0]["NAZWA_WYDRUK"].ToString();
                }
                dgSekcje.DataSource = dtSekcje;
                dgSekcje.DataBind();
            }
            // Runs after DataBind because it disables TextBoxes inside the bound items; it also
            // runs when the session row is missing.
            UstawPrzyciski();
        }
        /// <summary>
        /// Funkcja UsunZnaczniki
        /// </summary>
        private void UsunZnaczniki(DataTable dtSekcje)
        {
            // Replaces every occurrence of each configured SYMBOL in each section's TRESC with
            // that POLE column's value from the first field row only. Configuration rows whose
            // POLE is not a column of the field table are skipped.
            for (int j = 0; j < dtSekcje.Rows.Count; j++)
            {
                foreach (DataRow dtrow in dsWspolpracaCP.S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST.Rows)
                {
                    if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[dtrow["POLE"].ToString()] != null)
                    {
                        if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[dtrow["POLE"].ToString()].DataType == typeof(System.DateTime))
                        {
                            // Dates are written as yyyy-MM-dd; a null value formats as an empty
                            // string, so the symbol simply disappears.
                            string sDataStr = String.Format("{0:yyyy-MM-dd}", dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][dtrow["POLE"].ToString()]);
                            dtSekcje.Rows[j]["TRESC"] = (dtSekcje.Rows[j]["TRESC"].ToString().Replace(dtrow["SYMBOL"].ToString(), sDataStr));
                        }
                        else if (dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Columns[dtrow["POLE"].ToString()].DataType == typeof(decimal))
                        {
                            // Decimals get exactly two decimals, e.g. 1234.5 becomes 1234.50 with
                            // the current culture's decimal separator.
                            string kwota = String.Format("{0:0.00}", dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][dtrow["POLE"].ToString()]);
                            dtSekcje.Rows[j]["TRESC"] = (dtSekcje.Rows[j]["TRESC"].ToString().Replace(dtrow["SYMBOL"].ToString(), kwota));
                        }
                        else
                        {
                            // Other types use ToString, so a null value also replaces the symbol
                            // with an empty string.
                            dtSekcje.Rows[j]["TRESC"] = (dtSekcje.Rows[j]["TRESC"].ToString().Replace(dtrow["SYMBOL"].ToString(), dsWspolpracaCP.WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST.Rows[0][dtrow["POLE"].ToString()].ToString()));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Funkcja UstawDoPrzegladaj
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            // Only data items are touched; the item type test skips header and footer items.
            for (int i = 0; i < dgSekcje.Items.Count; i++)
            {
                if (dgSekcje.Items[i].ItemType == ListItemType.Item || dgSekcje.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    // The TextBox is expected at index 1 of the edit cell's controls; anything
                    // else there is left enabled.
                    if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji] != null
                        && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls.Count > 0
                        && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] != null
                        && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] is System.Web.UI.WebControls.TextBox)
                    {
                        (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] as System.Web.UI.WebControls.TextBox).Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Funkcja UstawPrzyciski
        /// </summary>
        private void UstawPrzyciski()
        {
            // Read-only mode depends only on the AKCJA query value; any other value, or none,
            // enables both buttons.
            if (Request["AKCJA"] == "PRZEGLADAJ")
            {
                btnGeneruj.Enabled = false;
                btnZapisz.Enabled = false;
                UstawDoPrzegladaj();
            }
            else
            {
                btnGeneruj.Enabled = true;
                btnZapisz.Enabled = true;
            }
        }
        /// <summary>
        /// Funkcja btnZapisz_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
            // Saves sections one at a time in grid order. An error stops the loop at that row and
            // shows the message without redirecting.
            for (int i = 0; i < dgSekcje.Items.Count; i++)
            {
                if (dgSekcje.Items[i].ItemType == ListItemType.Item || dgSekcje.Items[i].ItemType == ListItemType.AlternatingItem)
                {
                    // Only rows with an ID in cell 0 and T in cell 1, in any case, are saved; an
                    // empty bound cell renders as &nbsp;.
                    if (dgSekcje.Items[i].Cells[0].Text != "&nbsp;" && dgSekcje.Items[i].Cells[1].Text.ToUpper() == "T")
                    {
                        // Cell 0 must hold GUID text, because new Guid throws on anything else.
                        cmdWydrukiRozwiazanSekcjeBatch.Parameters["@P_ID_SEKCJI"].Value = new Guid(dgSekcje.Items[i].Cells[0].Text);
                        if (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] != null
                            && dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] is System.Web.UI.WebControls.TextBox)
                        {
                            cmdWydrukiRozwiazanSekcjeBatch.Parameters["@P_TRESC"].Value = (dgSekcje.Items[i].Cells[nrKolumnyDoEdycji].Controls[1] as System.Web.UI.WebControls.TextBox).Text;
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono nowej wartości tekstu.");
                            return;
                        }
                        // Each row reuses the same command, overwriting the ID, the text and the
                        // UPDATE operation before the call.
                        cmdWydrukiRozwiazanSekcjeBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                        string message = "";
                        DataMod.Data.WykonajCommand(cmdWydrukiRozwiazanSekcjeBatch, ref message);
                        if (message != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError(message);
                            return;
                        }
                    }
                }
            }
            // The redirect reloads the page as a fresh request, so OdswiezSekcje rebuilds the grid
            // from the database. AKCJA and AKCJA_POWROT are carried over.
            Response.Redirect("AdmWypowiedzenieRozwiazanieCPRozwiazanieEdycja.aspx?AKCJA=" + Request["AKCJA"] + "&AKCJA_POWROT=" + Request["AKCJA_POWROT"]);
        }
        /// <summary>
        /// Funkcja btnPowrot_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // The value received as AKCJA_POWROT is passed to the details page as its AKCJA.
            Response.Redirect("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=" + Request["AKCJA_POWROT"]);
        }
        /// <summary>
        /// Funkcja btnGeneruj_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnGeneruj_Click(object sender, System.EventArgs e)
        {
            // Clearing first keeps an old error from showing after a successful run.
            lblError.Text = "";
            if (Session["ROZW_CP_ROW"] != null)
            {
                Class.Wspolpraca.RozwiazaniaCPRow oRozwiazanieRow = (Class.Wspolpraca.RozwiazaniaCPRow)Session["ROZW_CP_ROW"];
                // Each generation gets a freshly created printout ID.
                cmdWydrukiRozwiazanGeneruj.Parameters["@P_ID_WYDRUKU"].Value = System.Guid.NewGuid();
                cmdWydrukiRozwiazanGeneruj.Parameters["@P_ID_ROZWIAZANIA"].Value = oRozwiazanieRow.ID_ROZWIAZANIA;
                string message = "";
                DataMod.Data.WykonajCommand(cmdWydrukiRozwiazanGeneruj, ref message);
                if (message != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError(message);
                    return;
                }
                // Copies ID_SPOSOBU_ROZWIAZANIA into ID_SPOSOBU_ROZWIAZANIA_OLD on the session
                // row, only after the procedure reports no error.
                oRozwiazanieRow.ID_SPOSOBU_ROZWIAZANIA_OLD = oRozwiazanieRow.ID_SPOSOBU_ROZWIAZANIA;
                // Reloads without a redirect, so the new sections replace the grid within this
                // same postback.
                OdswiezSekcje();
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the connection, commands and dataset
            // exist by the time Page_Load uses them.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdWydrukiRozwiazanGeneruj = new System.Data.SqlClient.SqlCommand();
            this.cmdWydrukiRozwiazanSekcjePola = new System.Data.SqlClient.SqlCommand();
            this.cmdWydrukiRozwiazanSekcjeBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdSWydrukowRozwiazanKonfigList = new System.Data.SqlClient.SqlCommand();
            this.dsWspolpracaCP = new GardaRia.KOLKaP.DsWspolpracaCP();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            // 
            // cmdWydrukiRozwiazanGeneruj
            // 
            this.cmdWydrukiRozwiazanGeneruj.CommandText = "dbo.[WYDRUKI_ROZWIAZAN_GENERUJ]";
            this.cmdWydrukiRozwiazanGeneruj.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiRozwiazanGeneruj.Connection = this.conn;
            this.cmdWydrukiRozwiazanGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiRozwiazanGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WYDRUKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiRozwiazanGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiRozwiazanGeneruj.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_SILENT", System.Data.SqlDbType.Char, 1));
            // 
            // cmdWydrukiRozwiazanSekcjePola
            // 
            this.cmdWydrukiRozwiazanSekcjePola.CommandText = "dbo.[WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST]";
            this.cmdWydrukiRozwiazanSekcjePola.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiRozwiazanSekcjePola.Connection = this.conn;
            this.cmdWydrukiRozwiazanSekcjePola.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiRozwiazanSekcjePola.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ROZWIAZANIA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdWydrukiRozwiazanSekcjeBatch
            // 
            this.cmdWydrukiRozwiazanSekcjeBatch.CommandText = "dbo.[WYDRUKI_ROZWIAZAN_SEKCJE_BATCH]";
            this.cmdWydrukiRozwiazanSekcjeBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdWydrukiRozwiazanSekcjeBatch.Connection = this.conn;
            this.cmdWydrukiRozwiazanSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdWydrukiRozwiazanSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SEKCJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiRozwiazanSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SEKCJI_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiRozwiazanSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WYDRUKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdWydrukiRozwiazanSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_TRESC", System.Data.SqlDbType.NVarChar, 1073741823));
            this.cmdWydrukiRozwiazanSekcjeBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            // 
            // cmdSWydrukowRozwiazanKonfigList
            // 
            this.cmdSWydrukowRozwiazanKonfigList.CommandText = "dbo.[S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST]";
            this.cmdSWydrukowRozwiazanKonfigList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSWydrukowRozwiazanKonfigList.Connection = this.conn;
            this.cmdSWydrukowRozwiazanKonfigList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();

        }
        #endregion

        /// <summary>
        /// Funkcja dgSekcje_ItemDataBound
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dgSekcje_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Sizes each section TextBox to its text by counting line breaks.
            object oTextBox = e.Item.FindControl("TextBox2");     // "FindControl" zwraca null, gdy nie odnajdzie kontrolki
            if (oTextBox != null && oTextBox is TextBox)
            {
                TextBox tbTextBox = (TextBox)oTextBox;
                string szukana = tbTextBox.Text;
                int licznikPetli = 0;
                // Counts each line break that is past position 0 and has text after it, adding one
                // row per line plus one per whole 78 characters when the line is longer than 78.
                // The loop stops at a leading break or once the counter reaches 1000. For example,
                // "abc\ndef" gives 1, and a 160-character line followed by a break adds 1 + 160/78
                // = 3.
                while (((szukana.IndexOf("\n") > 0) && (szukana.Length > ((szukana.IndexOf("\n") + 1))) && (licznikPetli < 1000)))
                {
                    licznikPetli++;
                    if (szukana.IndexOf("\n") > 78)
                    {
                        licznikPetli += szukana.IndexOf("\n") / 78;
                    };
                    szukana = szukana.Substring(szukana.IndexOf("\n") + 1);
                };
                // The text after the last break is never counted, so text without any break sets
                // Rows to 0.
                tbTextBox.Rows = licznikPetli;
            }
        }
    }
}
