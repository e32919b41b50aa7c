/*
 * Serves a detail form that adds, edits or deletes one component of a specification, with the mode
 * taken from the AKCJA request value. On first load Page_Load takes the connection string and the
 * selected specification and component from session, fills the fields through Odswiez and the
 * component dropdown through OdswiezSkladniki. The loaded row is kept in session so that a later
 * postback can reuse it. Saving goes from btnZapisz_Click to Zapisz, which makes one stored
 * procedure call with an operation of INSERT, UPDATE or DELETE and returns to
 * SpecyfikacjeSkladniki.aspx on success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public class SpecyfikacjeSkladnikiSzczegoly : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before the session check, so the controls keep full width even when the page
            // only writes the no-session message.
            UstawSzerokoscKomponentow();
            // The session connection string replaces the design-time one set in
            // InitializeComponent, and all three commands use this connection.
            if (Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Wspolne.noSession);
                // Detaching the handlers keeps postback events from saving or redirecting after
                // the page has returned early without a connection string.
                ddlSkladnik.SelectedIndexChanged -= ddlSkladnik_SelectedIndexChanged;
                lbPowrot.Click -= lbPowrot_Click;
                btnZapisz.Click -= btnZapisz_Click;
                return;
            }
            string v_Akcja = Request["AKCJA"];
            // The form is filled only on first load; on postbacks the control values come from the
            // posted form and the row stored in session.
            if (!IsPostBack)
            {
                if (v_Akcja != null && v_Akcja != "")
                {
                    switch (v_Akcja)
                    {
                        // In add mode nothing is loaded; the specification id is copied from the
                        // session parameters, and Zapisz later compares against it.
                        case "DODAJ":
                            btnZapisz.Text = "Dodaj";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Dodać składnik specyfikacji?');");
                            // The save button starts hidden and is shown by the client script from
                            // UstawKontrolkiDoEnableZapisz or by a dropdown change.
                            btnZapisz.Style["display"] = "none";
                            UstawKontrolkiDoEnableZapisz();
                            cbKosztyDodatkowe.Checked = true;
                            tbIdSpecyfikacji.Text = ((Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString();
                            break;
                        case "EDYTUJ":
                            Odswiez();
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać wprowadzone zmiany?');");
                            btnZapisz.Style["display"] = "none";
                            UstawKontrolkiDoEnableZapisz();
                            break;
                        // In delete mode Odswiez disables every field, so the button is shown at
                        // once, because nothing can be edited to reveal it.
                        case "USUN":
                            Odswiez();
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Style["display"] = "block";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć składnik specyfikacji?');");
                            break;
                    }
                }
                // Runs after the switch, so in edit and delete mode the row loaded by Odswiez is
                // available to preselect the dropdown; in add mode that table is empty.
                OdswiezSkladniki();
            }
        }

        /// <summary>
        /// Loads the single row for the session's component and specification ids, shows it in the
        /// fields and sets which fields are editable for the current mode.
        /// </summary>
        private void Odswiez()
        {
            Specyfikacje.SpecyfikacjeSkladnikiParametry v_SpecyfikacjeSkladnikiParametry = (Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];
            daSpecyfikacje.SelectCommand = cmdSpecyfikacjeSkladniki;
            daSpecyfikacje.SelectCommand.Parameters["@P_ID_SKLADNIKA"].Value = ((Specyfikacje.SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA;
            daSpecyfikacje.SelectCommand.Parameters["@P_ID_SPECYFIKACJI"].Value = v_SpecyfikacjeSkladnikiParametry.ID_SPECYFIKACJI;
            daSpecyfikacje.Fill(this.dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST);
            // The filled table goes to session; OdswiezSkladniki reads it to preselect the
            // dropdown, and Zapisz reads it in update mode to fill the command parameters.
            Session["SPECYFIKACJE_SKLADNIKI_LIST"] = dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST;

            tbIdSpecyfikacji.DataBind();
            // The amount is formatted through Wspolne.FormatujKwote rather than bound, and the
            // textbox is left unchanged when the column is null.
            if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["KWOTA"] != DBNull.Value)
                tbKwota.Text = Wspolne.FormatujKwote(dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["KWOTA"]);
            tbOpis.DataBind();
            if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows.Count > 0)
            {
                // Only the value "T" checks the box; any other value, null included, clears it.
                if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["KOSZTY_DODATKOWE"].ToString() == "T")
                    cbKosztyDodatkowe.Checked = true;
                else
                    cbKosztyDodatkowe.Checked = false;
            }

            if (Request.Params["AKCJA"] == "EDYTUJ")
            {
                // The component can be changed only when UMOWA_JEST is set, because only then does
                // OdswiezSkladniki fill the dropdown with the contract's components.
                if (!v_SpecyfikacjeSkladnikiParametry.UMOWA_JEST)
                    ddlSkladnik.Enabled = false;
                else
                    ddlSkladnik.Enabled = true;
                // A row linked to a dictionary component keeps its amount and description fixed;
                // only free-form rows allow editing them.
                if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["ID_SKLADNIKA_SLOWNIK"] != DBNull.Value)
                {
                    tbKwota.Enabled = false;
                    tbOpis.Enabled = false;
                }
                else
                {
                    tbKwota.Enabled = true;
                    tbOpis.Enabled = true;
                }
            }
            else if (Request.Params["AKCJA"] == "USUN")
            {
                ddlSkladnik.Enabled = false;
                tbKwota.Enabled = false;
                tbOpis.Enabled = false;
                cbKosztyDodatkowe.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the dropdown: a leading "Dodatkowy" entry, followed by the contract's invoice
        /// components when the specification has a contract.
        /// </summary>
        private void OdswiezSkladniki()
        {
            Specyfikacje.SpecyfikacjeSkladnikiParametry v_SpecyfikacjeSkladnikiParametry = (Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"];

            // This row has only NAZWA set; throughout the page an empty SelectedValue is treated
            // as the free-form choice.
            DataRow v_DataRow = dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST.NewRow();
            v_DataRow["NAZWA"] = "Dodatkowy";
            dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST.Rows.Add(v_DataRow);
            if (v_SpecyfikacjeSkladnikiParametry.UMOWA_JEST)
            {
                // The adapter is shared with Odswiez, so its SelectCommand is switched before each
                // Fill.
                daSpecyfikacje.SelectCommand = cmdSkladniki;
                cmdSkladniki.Parameters["@P_ID_UMOWY"].Value = v_SpecyfikacjeSkladnikiParametry.ID_UMOWY;
                daSpecyfikacje.Fill(dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST);
                ddlSkladnik.DataBind();
                // The stored dictionary component is preselected only if the contract's list still
                // contains it, since setting a SelectedValue that is not in the items throws.
                if (dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows.Count > 0)
                    if (Data.ZawieraWartosc(dsSpecyfikacje.S_SKLADNIKOW_FAKTURY_LIST, "ID_SKLADNIKA", dsSpecyfikacje.SPECYFIKACJE_SKLADNIKI_LIST.Rows[0]["ID_SKLADNIKA_SLOWNIK"]))
                        ddlSkladnik.SelectedValue = ((DataTable)Session["SPECYFIKACJE_SKLADNIKI_LIST"]).Rows[0]["ID_SKLADNIKA_SLOWNIK"].ToString();
                // With a dictionary component chosen, the extra-costs flag is locked; for the
                // free-form entry it stays editable and starts checked in add mode.
                if (ddlSkladnik.SelectedValue != "")
                    cbKosztyDodatkowe.Enabled = false;
                else
                {
                    cbKosztyDodatkowe.Enabled = true;
                    if (Request.Params["AKCJA"] == "DODAJ")
                        cbKosztyDodatkowe.Checked = true;
                }
            }
            else
            {
                // Without a contract only the "Dodatkowy" entry exists, and the dropdown is
                // disabled on it.
                ddlSkladnik.DataBind();
                ddlSkladnik.Enabled = false;
            }
        }

        /// <summary>
        /// InitializeComponent must run before base.OnInit so that the data set, connection and
        /// commands exist before Page_Load uses them.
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
            this.dsSpecyfikacje = new GardaRia.KOLKaP.DsSpecyfikacje();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.daSpecyfikacje = new System.Data.SqlClient.SqlDataAdapter();
            this.cmdSpecyfikacjeSkladniki = new System.Data.SqlClient.SqlCommand();
            this.cmdSpecyfikacjeSkladnikiBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdSkladniki = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsSpecyfikacje)).BeginInit();
            // 
            // dsSpecyfikacje
            // 
            this.dsSpecyfikacje.DataSetName = "DsSpecyfikacje";
            this.dsSpecyfikacje.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persi" +
    "st security info=False;initial catalog=KOLKaP_TEST";
            // 
            // cmdSpecyfikacjeSkladniki
            // 
            this.cmdSpecyfikacjeSkladniki.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_LIST]";
            this.cmdSpecyfikacjeSkladniki.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacjeSkladniki.Connection = this.conn;
            this.cmdSpecyfikacjeSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacjeSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSpecyfikacjeSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA", System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // cmdSpecyfikacjeSkladnikiBatch
            // 
            this.cmdSpecyfikacjeSkladnikiBatch.CommandText = "dbo.[SPECYFIKACJE_SKLADNIKI_BATCH]";
            this.cmdSpecyfikacjeSkladnikiBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSpecyfikacjeSkladnikiBatch.Connection = this.conn;
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA"));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SPECYFIKACJI", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SPECYFIKACJI"));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_SKLADNIKA_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16, "ID_SKLADNIKA_SLOWNIK"));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Money, 4, "KWOTA"));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPIS", System.Data.SqlDbType.VarChar, 256, "OPIS"));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            this.cmdSpecyfikacjeSkladnikiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOSZTY_DODATKOWE", System.Data.SqlDbType.VarChar, 1, "KOSZTY_DODATKOWE"));
            // 
            // cmdSkladniki
            // 
            this.cmdSkladniki.CommandText = "dbo.[S_SKLADNIKOW_FAKTURY_LIST]";
            this.cmdSkladniki.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSkladniki.Connection = this.conn;
            this.cmdSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSkladniki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            ((System.ComponentModel.ISupportInitialize)(this.dsSpecyfikacje)).EndInit();

        }

        /// <summary>
        /// Zapisz reports failure through the ref string: any text is shown in lblError, while an
        /// empty string means success and returns to the list.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            string v_blad = "";

            Zapisz(ref v_blad);
            if (v_blad != "")
            {
                lblError.Text = Wspolne.FormatError(v_blad);
            }
            else
            {
                Response.Redirect("SpecyfikacjeSkladniki.aspx");
            }
        }

        private void Zapisz(ref string errMess)
        {
            // tbIdSpecyfikacji was filled from the session on the first load. If the session now
            // holds a different specification or none, this page was opened for another one or the
            // session was lost, so nothing is written.
            if (Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] == null || tbIdSpecyfikacji.Text != ((Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI.ToString())
            {
                errMess = "Zaloguj się ponownie. Jeśli widzisz ten komunikat wyloguj się i wyślij opis sytuacji w jakiej powstał na adres pomoc@firma.example";
                lblError.Text = Wspolne.FormatError(errMess);
            }
            else if (Request["AKCJA"] == "USUN")
            {
                // For deletion only the two keys and the operation are set.
                cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_ID_SKLADNIKA"].Value = ((Specyfikacje.SpecyfikacjeSkladnikiSkladnik)Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"]).ID_SKLADNIKA;
                cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_ID_SPECYFIKACJI"].Value = ((Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
                cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                if (Data.WykonajCommand(cmdSpecyfikacjeSkladnikiBatch, ref errMess))
                {
                    // The selected component is cleared from session before leaving, and the
                    // redirect ends the response here, so btnZapisz_Click does not continue.
                    Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;
                    Response.Redirect("SpecyfikacjeSkladniki.aspx");
                }
                else
                {
                    lblError.Text = Wspolne.FormatError(errMess);
                }
            }
            else
            {
                Object v_ID_SKLADNIKA = null;
                if (Request["AKCJA"] == "DODAJ")
                {
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_ID_SPECYFIKACJI"].Value = ((Specyfikacje.SpecyfikacjeSkladnikiParametry)Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"]).ID_SPECYFIKACJI;
                    // In add mode the key of the new component is generated here, not by the
                    // database.
                    v_ID_SKLADNIKA = System.Guid.NewGuid();
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_ID_SKLADNIKA"].Value = (System.Guid)v_ID_SKLADNIKA;
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else
                {
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                    // In update mode the parameters are taken from the row loaded in Odswiez; the
                    // form values assigned below replace whatever this call set for the editable
                    // columns.
                    Data.PrzypiszParametry(((DataTable)Session["SPECYFIKACJE_SKLADNIKI_LIST"]).Rows[0], cmdSpecyfikacjeSkladnikiBatch);
                }

                // The currency text is stripped before sending, so "120,00 zł" is sent as "120,00
                // "; an empty textbox sends NULL.
                if (tbKwota.Text != "")
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_KWOTA"].Value = tbKwota.Text.Replace("zł", "");
                else
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_KWOTA"].Value = DBNull.Value;
                cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_OPIS"].Value = tbOpis.Text;
                if (cbKosztyDodatkowe.Checked)
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_KOSZTY_DODATKOWE"].Value = "T";
                else
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_KOSZTY_DODATKOWE"].Value = "N";
                // An empty selection is the free-form entry and sends NULL; any other value is
                // parsed as the Guid of the dictionary component.
                if (ddlSkladnik.SelectedValue != "")
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_SLOWNIK"].Value = new Guid(ddlSkladnik.SelectedValue);
                else
                    cmdSpecyfikacjeSkladnikiBatch.Parameters["@P_ID_SKLADNIKA_SLOWNIK"].Value = DBNull.Value;

                Data.WykonajCommand(cmdSpecyfikacjeSkladnikiBatch, ref errMess);
            }
        }

        /// <summary>
        /// Choosing a dictionary component clears and locks the amount, copies the item text into
        /// the locked description and clears the extra-costs flag. Choosing "Dodatkowy" unlocks
        /// these fields, empties the description and checks the flag. Either way the save button
        /// becomes visible.
        /// </summary>
        protected void ddlSkladnik_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSkladnik.SelectedValue != "")
            {
                tbKwota.Text = "";
                tbKwota.Enabled = false;
                tbOpis.Text = ddlSkladnik.SelectedItem.Text;
                cbKosztyDodatkowe.Enabled = false;
                cbKosztyDodatkowe.Checked = false;
                tbOpis.Enabled = false;
            }
            else
            {
                tbKwota.Enabled = true;
                cbKosztyDodatkowe.Enabled = true;
                cbKosztyDodatkowe.Checked = true;
                tbOpis.Text = "";
                tbOpis.Enabled = true;
            }
            btnZapisz.Enabled = true;
            btnZapisz.Style["display"] = "block";
        }

        /// <summary>
        /// Returns to the list without saving anything.
        /// </summary>
        protected void lbPowrot_Click(object sender, EventArgs e)
        {
            Response.Redirect("SpecyfikacjeSkladniki.aspx");
        }

        /// <summary>
        /// Adds client handlers that reveal the hidden save button on the first focus or click,
        /// using a jQuery selector on the id btnZapisz, so the rendered client id must match it.
        /// </summary>
        private void UstawKontrolkiDoEnableZapisz()
        {
            tbKwota.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
            tbOpis.Attributes.Add("OnFocus", "$('#btnZapisz').show();");
            cbKosztyDodatkowe.Attributes.Add("OnClick", "$('#btnZapisz').show();");
        }

        private void UstawSzerokoscKomponentow()
        {
            ddlSkladnik.Style.Add("width", "100%");
            tbKwota.Style.Add("width", "100%");
            tbOpis.Style.Add("width", "100%");
        }

        //
        // Declaracje kontrolek umieszczonych na stronie internetowej.
        // NIE ZMIENIAĆ NAZW!!!
        //
        protected global::GardaRia.KOLKaP.DsSpecyfikacje dsSpecyfikacje;
        /// <summary>
        /// Shared by all three commands; Page_Load replaces its connection string with the session
        /// value.
        /// </summary>
        protected global::System.Data.SqlClient.SqlConnection conn;
        protected global::System.Data.SqlClient.SqlDataAdapter daSpecyfikacje;
        protected global::System.Data.SqlClient.SqlCommand cmdSpecyfikacjeSkladniki;
        protected global::System.Data.SqlClient.SqlCommand cmdSpecyfikacjeSkladnikiBatch;
        protected global::System.Data.SqlClient.SqlCommand cmdSkladniki;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmKOLKaPSpecyfikacjeSzczegoly;
        protected global::System.Web.UI.WebControls.Label lbTitle;
        /// <summary>
        /// Holds the specification id from the first load; Zapisz refuses to write when the session
        /// now holds a different id or none.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox tbIdSpecyfikacji;
        protected global::System.Web.UI.WebControls.DropDownList ddlSkladnik;
        protected global::System.Web.UI.WebControls.TextBox tbKwota;
        protected global::System.Web.UI.WebControls.TextBox tbOpis;
        protected global::System.Web.UI.WebControls.CheckBox cbKosztyDodatkowe;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.HyperLink hlPowrot;
        protected global::System.Web.UI.WebControls.LinkButton lbPowrot;
        protected global::System.Web.UI.WebControls.LinkButton btnZapisz;

    }
}
