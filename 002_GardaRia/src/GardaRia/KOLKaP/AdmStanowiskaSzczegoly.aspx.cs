/*
 * Edits one position request that is kept in session state and writes it through the
 * AK_STANOWISKA_BATCH stored procedure. Page_Load reads the AKCJA query value to pick the mode,
 * fills the text boxes from the session row with PrzepiszZSesji, and uses UstawPrzyciski to show
 * the workflow buttons that fit the row's dates. Every handler except btnPowrot_Click first copies
 * the text boxes back into the session row with ZapiszDoSesji. The save and workflow handlers then
 * call PoprawneDane and Zapisz, and the workflow handlers run the same command again with another
 * @P_OPERACJA value. Across requests and pages, state is shared through the session keys
 * ZATR_STANOWISKA_ROW and ZATR_STANOWISKA_AKCJA and through ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// The session row is the working copy of the request, and the text boxes are only a view of
    /// it. It is read into the boxes on the first GET, written back on every postback that saves or
    /// moves to another page, and sent to the database from there.
    /// </summary>
    public class AdmStanowiskaSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Page_Load replaces the connection string with the one stored in the session before any
        /// command runs.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdAkStanowiskaBatch;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button btnObowiazki;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Button btnDoAkceptacji;
        protected System.Web.UI.WebControls.Button btnAkceptuj;
        protected System.Web.UI.WebControls.Button btnOdrzuc;
        protected System.Web.UI.WebControls.Button btnAkceptujOstatecznie;
        protected System.Web.UI.WebControls.Button btnOdrzucOstatecznie;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Button btnZapisz;
        protected System.Web.UI.WebControls.Label lblOpiniaAkc;
        protected System.Web.UI.WebControls.TextBox tbOpiniaAkc;
        protected System.Web.UI.WebControls.Label lblOpiniaOpn;
        protected System.Web.UI.WebControls.TextBox tbOpiniaOpn;
        protected System.Web.UI.WebControls.TextBox tbJednostka;
        protected System.Web.UI.WebControls.Button btnJednostka;
        protected System.Web.UI.WebControls.TextBox tbKod;
        protected System.Web.UI.WebControls.TextBox tbNazwa;
        protected System.Web.UI.WebControls.TextBox tbGrupaZaszeregowania;
        protected System.Web.UI.WebControls.Button btnGrupaZaszeregowania;
        protected System.Web.UI.WebControls.TextBox tbOpis;
        protected System.Web.UI.WebControls.TextBox tbUzasadnienie;
        protected System.Web.UI.WebControls.TextBox tbDataPowstania;

        /// <summary>
        /// Setup runs only on the first GET. On postbacks only the session and one-window checks
        /// run, and the button handlers do the work.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            #region Połączenie z bazą

            // With no connection string in the session, the page writes a message and stops, so
            // none of the setup below runs.
            if (Session["CONNECTION_STRING"] != null)
                this.conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(GardaRia.KOLKaP.Class.Wspolne.noSession);
                return;
            }
            #endregion

            #region LogowanieDo1Okienka

            // ViewState keeps the request ID this page was opened with. If another tab has since
            // put a different request into the session, the IDs differ and the page redirects.
            // Example: this tab opened request A and another tab opened B, so a postback here
            // compares A with B and is denied. Both sides are upper-cased before the text
            // comparison.
            if (ViewState["ID_WNIOSKU"] != null && Session["ZATR_STANOWISKA_ROW"] != null
                && ViewState["ID_WNIOSKU"].ToString().ToUpper() != ((GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"]).ID_WNIOSKU.ToString().ToUpper())
            {
                Response.Redirect("../AccessDenied.aspx?BLAD='W aplikacji można pracować tylko w 1 okienku(zakładce)!</br>Wyloguj się i zaloguj ponownie.'");
                return;
            }


            // DODAJ is excluded because that case makes a new ID below and stores it itself.
            if (!IsPostBack && Request["AKCJA"] != "DODAJ" && Session["ZATR_STANOWISKA_ROW"] != null)
                ViewState["ID_WNIOSKU"] = ((GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"]).ID_WNIOSKU;

            #endregion
            string AKCJA = Request["AKCJA"];

            if (!IsPostBack)
            {
                // The two buttons are styled as tabs, with this page's tab shown as selected.
                btnObowiazki.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg)");
                Button1.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg)");

                if (AKCJA != null && AKCJA != "")
                {
                    switch (AKCJA)
                    {
                        // A new request gets a fresh GUID, and an empty row carrying that GUID
                        // goes into the session. PoprawneDane rejects a row whose ID_WNIOSKU is
                        // Guid.Empty, so the ID must be set here before any save.
                        case "DODAJ":
                            {
                                ViewState["ID_WNIOSKU"] = Guid.NewGuid();
                                ViewState["ID_FIRMY"] = Session["ID_FIRMY"];

                                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow =
                                    new GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow();

                                ZatrudnienieStanowiskaRow.ID_WNIOSKU = (Guid)ViewState["ID_WNIOSKU"];

                                Session["ZATR_STANOWISKA_ROW"] = ZatrudnienieStanowiskaRow;

                                btnZapisz.Text = "Zapisz";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                                // The chosen action is kept in the session so that postbacks and
                                // Zapisz know whether to insert, update or delete.
                                Session["ZATR_STANOWISKA_AKCJA"] = AKCJA;
                                break;
                            }
                        case "EDYTUJ":
                            {
                               
                                PrzepiszZSesji();

                                btnZapisz.Text = "Zapisz";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                                Session["ZATR_STANOWISKA_AKCJA"] = AKCJA;
                                break;
                            }
                        case "USUN":
                            {
                                PrzepiszZSesji();
                               
                                btnZapisz.Text = "Usuń";
                                btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                                Session["ZATR_STANOWISKA_AKCJA"] = AKCJA;
                                
                                break;

                            }
                        // ODSWIEZ reloads the row and then lets ID_MPZ and NAZWA from the query
                        // string override the unit values copied from the session. It does not
                        // change ZATR_STANOWISKA_AKCJA, so the action stored earlier decides
                        // whether the button deletes or saves.
                        case "ODSWIEZ":
                            {
                                PrzepiszZSesji();                                
                                if (Request["ID_MPZ"] != null)
                                {
                                    ViewState["ID_MPZ"] = Request["ID_MPZ"];
                                    tbJednostka.Text = Request["NAZWA"];
                                }
                                if (Session["ZATR_STANOWISKA_AKCJA"] != null && Session["ZATR_STANOWISKA_AKCJA"].ToString() == "USUN")
                                {
                                    btnZapisz.Text = "Usuń";
                                    btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");                                    
                                }
                                else
                                {
                                    btnZapisz.Text = "Zapisz";
                                    btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                                }
                                break;
                            }
                        // Read-only mode hides the save button and disables every input. Because
                        // the action is PRZEGLADAJ, UstawPrzyciski below also leaves every
                        // workflow button hidden.
                        case "PRZEGLADAJ":
                            {
                                PrzepiszZSesji();
                                btnZapisz.Visible = false;
                                Session["ZATR_STANOWISKA_AKCJA"] = AKCJA;
                                UstawDoPrzegladaj();
                                break;
                            }
                    }
                }
                // These confirm dialogs run on the client before the postback; cancelling one
                // stops the click from reaching the server handler.
                btnDoAkceptacji.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji?');");
                btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek?');");
                btnOdrzuc.Attributes.Add("OnClick", "javascript: return confirm('Odrzucić wniosek?');");
                btnAkceptujOstatecznie.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek?');");
                btnOdrzucOstatecznie.Attributes.Add("OnClick", "javascript: return confirm('Odrzucić wniosek?');");

                // Runs after the mode is set, so it can read the ZATR_STANOWISKA_AKCJA value
                // stored above.
                UstawPrzyciski();
            }
        }


        /// <summary>
        /// Disables the inputs and hides the two picker buttons so that the request can only be
        /// viewed.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            tbDataPowstania.Enabled = false;
            tbJednostka.Enabled = false;
            tbKod.Enabled = false;
            tbNazwa.Enabled = false;
          
            tbOpiniaAkc.Enabled = false;
            tbOpiniaOpn.Enabled = false;
            tbOpis.Enabled = false;
            tbUzasadnienie.Enabled = false;
            tbGrupaZaszeregowania.Enabled = false;
            btnJednostka.Visible = false;
            btnGrupaZaszeregowania.Visible = false;
            btnZapisz.Enabled = false;        
        }      

        /// <summary>
        /// Copies the session row into the controls and ViewState. If there is no row, the boxes
        /// keep their markup defaults.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["ZATR_STANOWISKA_ROW"] != null)//jeżeli jest        
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = new GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow();

                ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];

                // ID_MPZ goes into ViewState because the unit has no text box for its ID, and
                // ZapiszDoSesji reads it back from there.
                ViewState["ID_MPZ"] = ZatrudnienieStanowiskaRow.ID_MPZ;
                // DateTime.MinValue marks an unset date, so the box is left empty rather than
                // showing year 0001.
                if (ZatrudnienieStanowiskaRow.DATA_POWSTANIA != DateTime.MinValue)
                {
                    tbDataPowstania.Text = ZatrudnienieStanowiskaRow.DATA_POWSTANIA.ToString("yyyy-MM-dd");
                }
                
                tbOpiniaAkc.Text = ZatrudnienieStanowiskaRow.AKCEPTACJA_OPINIA;
                tbKod.Text = ZatrudnienieStanowiskaRow.KOD;                
                tbNazwa.Text = ZatrudnienieStanowiskaRow.NAZWA;
                tbOpiniaOpn.Text = ZatrudnienieStanowiskaRow.OPINIA;
                tbOpis.Text = ZatrudnienieStanowiskaRow.OPIS;
                tbUzasadnienie.Text = ZatrudnienieStanowiskaRow.UZASADNIENIE;
                tbJednostka.Text = ZatrudnienieStanowiskaRow.MPZ_NAZWA;
                tbGrupaZaszeregowania.Text = ZatrudnienieStanowiskaRow.GRUPA_ZASZEREGOWANIA;
            }
            
        }
        /// <summary>
        /// Copies the controls back into the session row. The row is an object in session state, so
        /// setting its properties changes the stored row in place.
        /// </summary>
        private void ZapiszDoSesji()
        {
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = new GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow(); ;
            if (Session["ZATR_STANOWISKA_ROW"] != null)//jeżeli jest
            {
                ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];
            }

            // ViewState may hold a Guid (from PrzepiszZSesji) or query-string text (from ODSWIEZ).
            // Converting through ToString and new Guid handles both; text that is not a GUID
            // throws a FormatException.
            if (ViewState["ID_MPZ"] != null)
                ZatrudnienieStanowiskaRow.ID_MPZ = new Guid(ViewState["ID_MPZ"].ToString());

            ZatrudnienieStanowiskaRow.AKCEPTACJA_OPINIA = tbOpiniaAkc.Text;
            ZatrudnienieStanowiskaRow.KOD = tbKod.Text;
            ZatrudnienieStanowiskaRow.NAZWA = tbNazwa.Text;
            ZatrudnienieStanowiskaRow.OPINIA = tbOpiniaOpn.Text; ;
            ZatrudnienieStanowiskaRow.OPIS = tbOpis.Text; ;
            ZatrudnienieStanowiskaRow.UZASADNIENIE = tbUzasadnienie.Text;            
            ZatrudnienieStanowiskaRow.MPZ_NAZWA = tbJednostka.Text;
            ZatrudnienieStanowiskaRow.GRUPA_ZASZEREGOWANIA = tbGrupaZaszeregowania.Text;
            
            // A date that fails to convert leaves DATA_POWSTANIA at its earlier value.
            // PoprawneDane, which runs after this in the save handlers, reports the bad format. An
            // empty box resets the date to the MinValue marker.
            if (tbDataPowstania.Text != "")
            {
                try
                {
                    ZatrudnienieStanowiskaRow.DATA_POWSTANIA = Convert.ToDateTime(tbDataPowstania.Text);
                }
                catch { }
            }
            else
                ZatrudnienieStanowiskaRow.DATA_POWSTANIA = DateTime.MinValue;
        }

        /// <summary>
        /// Collects every problem into one comma-separated message, not only the first, and returns
        /// false if any check fails. It shows the message in lblError only when something is wrong.
        /// </summary>
        private bool PoprawneDane()
        {
            string error = "";
            bool ret = true;
                        
            if (tbDataPowstania.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbDataPowstania.Text);
                }
                catch
                {
                    if (error != "")
                        error += ",";
                    error += " Zły format daty powstania";
                    ret = false;
                }
            }
                      

            // Zapisz cannot choose an operation without the stored action, so a missing action
            // blocks the save.
            if (Session["ZATR_STANOWISKA_AKCJA"] == null)
            {
                if (error != "")
                    error += ",";
                error += "Brak parametru AKCJA zapis nie będzie możliwy";
                ret = false;
            }

            // The else-if checks the ID only when the row exists, so a missing row is never
            // dereferenced.
            if (Session["ZATR_STANOWISKA_ROW"] == null)
            {
                if (error != "")
                    error += ",";
                error += " Brak parametru ZATR_STANOWISKA_ROW zapis nie będzie możliwy";
                ret = false;
            }
            else if (((GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"]).ID_WNIOSKU == Guid.Empty)
            {
                if (error != "")
                    error += ",";
                error += " Brak parametru ID_WNIOSKU zapis nie będzie możliwy";
                ret = false;
            }
            
            // On success, lblError keeps whatever text it already had.
            if (!ret)
                lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);

            return ret;
        }

        /// <summary>
        /// Sends the session row to the stored procedure and returns true only if the command ran.
        /// Failures set lblError and return false, which stops the caller's redirect.
        /// </summary>
        private bool Zapisz()
        {
            if (Session["ZATR_STANOWISKA_AKCJA"] != null)
            {
                if (Session["ZATR_STANOWISKA_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow =
                        (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];


                    // DODAJ, EDYTUJ and USUN map to INSERT, UPDATE and DELETE. Any other action
                    // leaves @P_OPERACJA with the value it already had.
                    if (Session["ZATR_STANOWISKA_AKCJA"].ToString() == "DODAJ")
                        cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                    else if (Session["ZATR_STANOWISKA_AKCJA"].ToString() == "EDYTUJ")
                        cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                    else if (Session["ZATR_STANOWISKA_AKCJA"].ToString() == "USUN")
                        cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                    // Errors while filling parameters are caught here and shown on the page as
                    // text, not raised.
                    try
                    {

                        cmdAkStanowiskaBatch.Parameters["@P_ID_WNIOSKU"].Value = ZatrudnienieStanowiskaRow.ID_WNIOSKU;
                        cmdAkStanowiskaBatch.Parameters["@P_AKCEPTUJACY_OPINIA"].Value = ZatrudnienieStanowiskaRow.AKCEPTACJA_OPINIA;
                        cmdAkStanowiskaBatch.Parameters["@P_KOD"].Value = ZatrudnienieStanowiskaRow.KOD;
                        cmdAkStanowiskaBatch.Parameters["@P_NAZWA"].Value = ZatrudnienieStanowiskaRow.NAZWA;
                        cmdAkStanowiskaBatch.Parameters["@P_OPINIA"].Value = ZatrudnienieStanowiskaRow.OPINIA;
                        cmdAkStanowiskaBatch.Parameters["@P_OPIS"].Value = ZatrudnienieStanowiskaRow.OPIS;
                        cmdAkStanowiskaBatch.Parameters["@P_UZASADNIENIE"].Value = ZatrudnienieStanowiskaRow.UZASADNIENIE;
                        
                        cmdAkStanowiskaBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                        // Empty values go to the database as NULL. A MinValue date or a Guid.Empty
                        // ID becomes DBNull. Example: an empty date box makes ZapiszDoSesji store
                        // MinValue, so @P_DATA_POWSTANIA is sent as NULL.
                        if (ZatrudnienieStanowiskaRow.DATA_POWSTANIA > DateTime.MinValue)
                            cmdAkStanowiskaBatch.Parameters["@P_DATA_POWSTANIA"].Value = ZatrudnienieStanowiskaRow.DATA_POWSTANIA;
                        else
                            cmdAkStanowiskaBatch.Parameters["@P_DATA_POWSTANIA"].Value = System.DBNull.Value;
                        if (ZatrudnienieStanowiskaRow.ID_MPZ != Guid.Empty)
                            cmdAkStanowiskaBatch.Parameters["@P_ID_MPZ"].Value = ZatrudnienieStanowiskaRow.ID_MPZ;
                        else
                            cmdAkStanowiskaBatch.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
                        // ID_GRUPY_ZASZEREGOWANIA is read from the row, but ZapiszDoSesji only
                        // sets the text name GRUPA_ZASZEREGOWANIA. The ID sent here is whatever
                        // the row already held.
                        if (ZatrudnienieStanowiskaRow.ID_GRUPY_ZASZEREGOWANIA != Guid.Empty)
                            cmdAkStanowiskaBatch.Parameters["@P_ID_GRUPY_ZASZEREGOWANIA"].Value = ZatrudnienieStanowiskaRow.ID_GRUPY_ZASZEREGOWANIA;
                        else
                            cmdAkStanowiskaBatch.Parameters["@P_ID_GRUPY_ZASZEREGOWANIA"].Value = System.DBNull.Value;
                    }
                    catch (Exception ee)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + ee.Message);
                        return false;
                    }
                    string error = "";
                    // WykonajCommand reports failure through its return value and the ref error
                    // text.
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkStanowiskaBatch, ref error))
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                        return false;
                    }
                    // After a successful insert, the action becomes EDYTUJ so that later saves of
                    // the same request run UPDATE instead of inserting again.
                    if (Session["ZATR_STANOWISKA_AKCJA"].ToString() == "DODAJ")
                        Session["ZATR_STANOWISKA_AKCJA"] = "EDYTUJ";
                    return true;
                }
            }
            // Reached only when the action or the row is missing from the session.
            lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak parametru AKCJA ");
            return false;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the command and its parameters exist
        /// before Page_Load uses them.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdAkStanowiskaBatch = new System.Data.SqlClient.SqlCommand();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=\"app.user\";data source=\"203" +
    ".0.113.10\";persist security info=False;initial catalog=kolkap_test";
            // 
            // cmdAkStanowiskaBatch
            // 
            this.cmdAkStanowiskaBatch.CommandText = "dbo.[AK_STANOWISKA_BATCH]";
            this.cmdAkStanowiskaBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkStanowiskaBatch.Connection = this.conn;
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKCEPTUJACY_OPINIA", System.Data.SqlDbType.VarChar, 1000));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOD", System.Data.SqlDbType.VarChar, 10));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWA", System.Data.SqlDbType.VarChar, 100));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPINIA", System.Data.SqlDbType.VarChar, 1000));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 255));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_UZASADNIENIE", System.Data.SqlDbType.VarChar, 1000));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_POWSTANIA", System.Data.SqlDbType.DateTime, 8));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12));
            this.cmdAkStanowiskaBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_GRUPY_ZASZEREGOWANIA", System.Data.SqlDbType.UniqueIdentifier, 16));

        }
        #endregion

   

        /// <summary>
        /// Decides which workflow buttons appear from the row's stage dates, where any date at or
        /// below DateTime.MinValue counts as not set. Everything is first hidden and disabled, then
        /// each condition below turns its group back on. More than one group can be on at once if
        /// the data satisfies more than one condition.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDoAkceptacji.Enabled = false;
            btnAkceptuj.Enabled = false;
            btnAkceptujOstatecznie.Enabled = false;
            btnOdrzuc.Enabled = false;
            btnOdrzucOstatecznie.Enabled = false;

            btnDoAkceptacji.Visible = false;
            btnAkceptuj.Visible = false;
            btnAkceptujOstatecznie.Visible = false;
            btnOdrzuc.Visible = false;
            btnOdrzucOstatecznie.Visible = false;

            btnZapisz.Enabled = false;

            // With no row, no action, or PRZEGLADAJ, the page keeps every workflow button and
            // btnZapisz disabled.
            if (Session["ZATR_STANOWISKA_ROW"] != null && Session["ZATR_STANOWISKA_AKCJA"] != null && Session["ZATR_STANOWISKA_AKCJA"].ToString() != "PRZEGLADAJ")
            {
                GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow =
                    (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];
                

                // Draft stage: the request has not been sent, given an opinion, rejected or
                // accepted. It can be saved and sent on. Example: a new DODAJ row has every date
                // at MinValue, so only this group is shown.
                if (ZatrudnienieStanowiskaRow.DATA_WYSLANIA <= DateTime.MinValue && ZatrudnienieStanowiskaRow.DATA_OPINII <= DateTime.MinValue &&
                     ZatrudnienieStanowiskaRow.DATA_ODRZUCENIA_OPN <= DateTime.MinValue && ZatrudnienieStanowiskaRow.DATA_AKCEPTACJI <= DateTime.MinValue)
                
                {
                    btnDoAkceptacji.Enabled = true;
                    btnDoAkceptacji.Visible = true;
                    btnZapisz.Enabled = true;
                }
                // Opinion stage: the request was sent but has no opinion, rejection or acceptance,
                // and the row's KZP is "T". The opinion box becomes editable so the user can write
                // an opinion before accepting or rejecting.
                if (ZatrudnienieStanowiskaRow.DATA_WYSLANIA > DateTime.MinValue && ZatrudnienieStanowiskaRow.DATA_OPINII <= DateTime.MinValue &&
                     ZatrudnienieStanowiskaRow.DATA_ODRZUCENIA_OPN <= DateTime.MinValue && ZatrudnienieStanowiskaRow.DATA_AKCEPTACJI <= DateTime.MinValue &&
                     ZatrudnienieStanowiskaRow.DATA_ODRZUCENIA_AKC <= DateTime.MinValue && ZatrudnienieStanowiskaRow.KZP == "T")
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnOdrzuc.Enabled = true;
                    btnOdrzuc.Visible = true;
                    btnZapisz.Enabled = true;
                    tbOpiniaOpn.Visible = true;
                    tbOpiniaOpn.Enabled = true;
                    lblOpiniaOpn.Visible = true;

                } 
                // Final stage: an opinion exists but there is no acceptance or final rejection,
                // and ZARZAD is "T". The final buttons are shown.
                if (ZatrudnienieStanowiskaRow.DATA_OPINII > DateTime.MinValue && ZatrudnienieStanowiskaRow.DATA_AKCEPTACJI <= DateTime.MinValue &&                     
                     ZatrudnienieStanowiskaRow.DATA_ODRZUCENIA_AKC <= DateTime.MinValue && ZatrudnienieStanowiskaRow.ZARZAD == "T")
                {
                    btnAkceptujOstatecznie.Enabled = true;
                    btnAkceptujOstatecznie.Visible = true;
                    btnOdrzucOstatecznie.Enabled = true;
                    btnOdrzucOstatecznie.Visible = true;
                    btnZapisz.Enabled = true;
                    tbOpiniaOpn.Visible = true;
                    // At this stage the opinion is shown for reading only, so it cannot be changed
                    // after it was given.
                    tbOpiniaOpn.Enabled = false;
                    lblOpiniaOpn.Visible = true;
                }
            }            
        }

        /// <summary>
        /// Saves the typed values into the session first, because the redirect drops the controls.
        /// When this page loads again, PrzepiszZSesji restores them from the row.
        /// </summary>
        protected void btnJednostka_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            Response.Redirect("AdmZatrudnienieJednostki.aspx?STRONA=AdmStanowiskaSzczegoly.aspx");
        }

        protected void btnGrupaZaszeregowania_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            Response.Redirect("AdmGrupyZaszeregowania.aspx?STRONA=AdmStanowiskaSzczegoly.aspx");
        }

        /// <summary>
        /// Leaves without saving and leaves the session keys as they are.
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("AdmStanowiskaLista.aspx");
        }

        /// <summary>
        /// Zapisz runs only if PoprawneDane passes, through the short-circuit &amp;&amp;. If either
        /// fails, the page stays and shows lblError.
        /// </summary>
        protected void btnZapisz_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (PoprawneDane() && Zapisz())
            {
                // Zapisz changes a DODAJ action to EDYTUJ before this check runs.
                if (Session["ZATR_STANOWISKA_AKCJA"].ToString() == "USUN" || Session["ZATR_STANOWISKA_AKCJA"].ToString() == "DODAJ")
                    Session["ZATR_STANOWISKA_ROW"] = null;
                Response.Redirect("AdmStanowiskaLista.aspx");
            }
        }

        /// <summary>
        /// A new request is saved first so that the duties page has a stored request to attach to.
        /// After the save the action is EDYTUJ, so the page is opened with AKCJA=EDYTUJ. Other
        /// actions go straight there without saving.
        /// </summary>
        protected void btnObowiazki_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (Session["ZATR_STANOWISKA_AKCJA"].ToString() == "DODAJ")
            {
               
                if (PoprawneDane() && Zapisz())
                    Response.Redirect("AdmStanowiskaObowiazkiLista.aspx?AKCJA=" + Session["ZATR_STANOWISKA_AKCJA"].ToString());
            }
            else
                Response.Redirect("AdmStanowiskaObowiazkiLista.aspx?AKCJA=" + Session["ZATR_STANOWISKA_AKCJA"].ToString());
        }

        /// <summary>
        /// Saves the current values, then runs the same command again with the DO_OPINII operation.
        /// Only the ID, the company and the operation are reset, so the other parameters still hold
        /// the values from the Zapisz call just before.
        /// </summary>
        protected void btnDoAkceptacji_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (PoprawneDane() && Zapisz())
            {
                if (Session["ZATR_STANOWISKA_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];


                    cmdAkStanowiskaBatch.Parameters["@P_ID_WNIOSKU"].Value = ZatrudnienieStanowiskaRow.ID_WNIOSKU;
                    cmdAkStanowiskaBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "DO_OPINII";
                    string error = "";
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkStanowiskaBatch, ref error))
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                        return;
                    }
                    else
                    {
                        // After the workflow step succeeds, the request's session keys are cleared
                        // so that the list page starts with no request in progress.
                        Session.Remove("ZATR_STANOWISKA_AKCJA");
                        Session.Remove("ZATR_STANOWISKA_ROW");
                        Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
                        Response.Redirect("AdmStanowiskaLista.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as btnDoAkceptacji_Click, but it sends DO_AKCEPT after saving. The opinion
        /// typed in tbOpiniaOpn reaches the database through the Zapisz call first.
        /// </summary>
        protected void btnAkceptuj_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (PoprawneDane() && Zapisz())
            {
                if (Session["ZATR_STANOWISKA_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];
                    cmdAkStanowiskaBatch.Parameters["@P_ID_WNIOSKU"].Value = ZatrudnienieStanowiskaRow.ID_WNIOSKU;
                    cmdAkStanowiskaBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "DO_AKCEPT";
                    string error = "";
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkStanowiskaBatch, ref error))
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                        return;
                    }
                    else
                    {
                        Session.Remove("ZATR_STANOWISKA_AKCJA");
                        Session.Remove("ZATR_STANOWISKA_ROW");
                        Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
                        Response.Redirect("AdmStanowiskaLista.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Same save-then-step pattern, sending AKCEPT. UstawPrzyciski shows this button only at
        /// the final stage.
        /// </summary>
        protected void btnAkceptujOstatecznie_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (PoprawneDane() && Zapisz())
            {
                if (Session["ZATR_STANOWISKA_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];

                    cmdAkStanowiskaBatch.Parameters["@P_ID_WNIOSKU"].Value = ZatrudnienieStanowiskaRow.ID_WNIOSKU;
                    cmdAkStanowiskaBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "AKCEPT";
                    string error = "";
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkStanowiskaBatch, ref error))
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                        return;
                    }
                    else
                    {
                        Session.Remove("ZATR_STANOWISKA_AKCJA");
                        Session.Remove("ZATR_STANOWISKA_ROW");
                        Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
                        Response.Redirect("AdmStanowiskaLista.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Same save-then-step pattern, sending ODRZ_OPN at the opinion stage.
        /// </summary>
        protected void btnOdrzuc_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (PoprawneDane() && Zapisz())
            {
                if (Session["ZATR_STANOWISKA_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];

                    cmdAkStanowiskaBatch.Parameters["@P_ID_WNIOSKU"].Value = ZatrudnienieStanowiskaRow.ID_WNIOSKU;
                    cmdAkStanowiskaBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "ODRZ_OPN";
                    string error = "";
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkStanowiskaBatch, ref error))
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                        return;
                    }
                    else
                    {
                        Session.Remove("ZATR_STANOWISKA_AKCJA");
                        Session.Remove("ZATR_STANOWISKA_ROW");
                        Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
                        Response.Redirect("AdmStanowiskaLista.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Same save-then-step pattern, sending ODRZ_AKC at the final stage.
        /// </summary>
        protected void btnOdrzucOstatecznie_Click(object sender, System.EventArgs e)
        {
            ZapiszDoSesji();
            if (PoprawneDane() && Zapisz())
            {
                if (Session["ZATR_STANOWISKA_ROW"] != null)
                {
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow ZatrudnienieStanowiskaRow = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieStanowiskaRow)Session["ZATR_STANOWISKA_ROW"];

                    cmdAkStanowiskaBatch.Parameters["@P_ID_WNIOSKU"].Value = ZatrudnienieStanowiskaRow.ID_WNIOSKU;
                    cmdAkStanowiskaBatch.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmdAkStanowiskaBatch.Parameters["@P_OPERACJA"].Value = "ODRZ_AKC";
                    string error = "";
                    if (!GardaRia.DataMod.Data.WykonajCommand(cmdAkStanowiskaBatch, ref error))
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError(error);
                        return;
                    }
                    else
                    {
                        Session.Remove("ZATR_STANOWISKA_AKCJA");
                        Session.Remove("ZATR_STANOWISKA_ROW");
                        Session.Remove("ZATR_STANOWISKA_OBOWIAZKI_ROW");
                        Response.Redirect("AdmStanowiskaLista.aspx");
                    }
                }
            }
        }
    }
}
