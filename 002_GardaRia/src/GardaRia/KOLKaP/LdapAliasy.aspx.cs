/*
 * Looks up one employee login in an LDAP directory and shows that entry's alias addresses in a
 * grid. On the first request it reads three request parameters, and if any is missing it writes an
 * error to the label and stops. It then connects through Ldap.PolaczenieLdap, fetches the entry by
 * login and copies each alias address into the ALIASY table of the typed dataset before binding
 * the grid. InitializeComponent builds that dataset and its view during OnInit, before Page_Load
 * uses them.
 */
using GardaRia.KOLKaP.Class;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LDAP;


namespace GardaRia.KOLKaP
{
    public class LdapAliasy : System.Web.UI.Page
    {
        protected Button btnOdswiez;
        protected DataView dvAliasy;
        protected GardaRia.KOLKaP.DsLDAP dsLDAP;
        protected HtmlForm Form1;
        protected Label lblError;
        protected Label lblAliasy;
        protected DataGrid dgAliasy;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Postbacks skip the lookup, so the directory is queried only on a first, non-postback
            // request.
            if (!IsPostBack)
            {
                Odswiez();
            }
        }

        void Odswiez()
        {
            //czyszcze dataset
            dsLDAP.ALIASY.Clear();
            Guid IDpracownika = Guid.Empty;
            if (Request.Params["ID_PRACOWNIKA"] != null && Request.Params["ID_PRACOWNIKA"].ToString() != "")
            {
                // A value that is not in a GUID format makes the Guid constructor throw here.
                IDpracownika = new Guid(Request.Params["ID_PRACOWNIKA"].ToString());
            }
            string IDKontrahenta = "";
            if (Request.Params["ID_KONTRAHENTA"] != null && Request.Params["ID_KONTRAHENTA"].ToString() != "")
            {
                IDKontrahenta = Request.Params["ID_KONTRAHENTA"].ToString();
            }
            string strLogin = "";
            if (Request.Params["WWW_LOGIN"] != null && Request.Params["WWW_LOGIN"].ToString() != "")
            {
                strLogin = Request.Params["WWW_LOGIN"].ToString();
            }
            // The checks run in this order, so only the first missing parameter is reported; with
            // both ID_PRACOWNIKA and WWW_LOGIN absent, the label shows only the ID_PRACOWNIKA
            // error.
            if (IDpracownika == Guid.Empty)
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_PRACOWNIKA");
                return;
            }
            if (IDKontrahenta == "")
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: ID_KONTRAHENTA");
                return;
            }
            if (strLogin == "")
            {
                lblError.Text = Wspolne.FormatError("Brak parametru: WWW_LOGIN");
                return;
            }
            string strLogErr = "";
            LDAPMetody kolkapLdap = new LDAPMetody();
            string strErr = "";
            // On a failed connection the label is set only when an error text came back, and the
            // grid and the alias count label are left untouched.
            if (!Ldap.PolaczenieLdap(ref kolkapLdap, ref strErr))
            {
                if (strErr != "")
                {
                    lblError.Text = Wspolne.FormatError(strErr);
                }
                return;
            }
            LDAPPracownik pracownikLdap = kolkapLdap.PobierzPracownika(strLogin, ref strLogErr);
            if (strLogErr == "")
            {
                if (pracownikLdap != null)
                {
                    // A directory entry with an empty contractor ID matches any requested
                    // ID_KONTRAHENTA; otherwise the two strings must be exactly equal.
                    if (IDKontrahenta == pracownikLdap.IdKontrahenta || pracownikLdap.IdKontrahenta == "")
                    {
                        for (int x = 0; x < pracownikLdap.Aliasy.Count; x++)
                        {
                            DataRow drLDAP = dsLDAP.ALIASY.NewRow();
                            drLDAP["ADRES"] = pracownikLdap.Aliasy[x].Adres;
                            dsLDAP.ALIASY.Rows.Add(drLDAP);
                        }
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatError("Niezgode ID_KONTRAHENTA.");
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatError("Brak użytkownika w bazie LDAP.");
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przeszukiwania bazy LDAP. " + strLogErr);
            }
            // Binding and counting run on every path past the connection, including the error
            // branches, where the table stays empty and the label reads "Aliasy(0)".
            dgAliasy.DataBind();
            lblAliasy.Visible = true;
            lblAliasy.Text = "Aliasy(" + dsLDAP.ALIASY.Rows.Count.ToString() + ")";
        }

        #region Web Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so dsLDAP exists by the time Page_Load
            // fills it.
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.dvAliasy = new System.Data.DataView();
            this.dsLDAP = new GardaRia.KOLKaP.DsLDAP();
            ((System.ComponentModel.ISupportInitialize)(this.dvAliasy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).BeginInit();
            // 
            // dvAliasy
            // 
            this.dvAliasy.Table = this.dsLDAP.ALIASY;
            // 
            // dsLDAP
            // 
            this.dsLDAP.DataSetName = "DsLDAP";
            this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dvAliasy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsLDAP)).EndInit();

        }
        #endregion
    }
}
