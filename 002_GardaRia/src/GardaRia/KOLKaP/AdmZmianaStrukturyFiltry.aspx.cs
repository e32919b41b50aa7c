/*
 * Filter page for the structure-change list: it builds a parameter object from the chosen unit,
 * date range and status, and stores it in session for the list page shown in the embedded frame.
 * On the first load it fills the unit list, reads the user's function codes and picks a default
 * status from them, then publishes the parameters at once so the list shows data without a click.
 * The refresh button publishes them again. The list page reads Session["ZM_STRUK_PARAMETRY"] and
 * Session["ZM_STRUK_ROW"], which this page writes.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DevExpress.Web.ASPxEditors;

namespace GardaRia.KOLKaP
{
    public class AdmZmianaStrukturyFiltry : System.Web.UI.Page
    {
        protected HtmlForm Form1;
        protected DropDownList ddlJednostka;
        protected TextBox tbDataWypelnieniaOd;
        protected TextBox tbDataWypelnieniaDo;
        protected DropDownList ddlStatus;
        protected Button btnOdswiez;
        protected Label lblError;
        protected HtmlGenericControl Panel;

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no connection string in session the page writes only the no-session message and
            // stops before any control is bound.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }
            if(Request.UserAgent != null && Request.UserAgent.IndexOf("Firefox") > -1)
            {
                ddlJednostka.Style.Add("Width", "150");
            }
                    
            // Defaults are set only on the first GET, so a postback keeps the user's own filter
            // choices.
            if (!IsPostBack)
            {
                OdswiezMPZ();

                //funkcje użytkownika
                DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable fuzytkownika = OdswiezFunkcjeUzytkownika();
                // This default holds when the user has no function rows or none of the three
                // codes.
                ddlStatus.SelectedValue = "DO_OPN";
                DataRow[] dr;
                // The checks run in the order AP, PZ, ZA and each match overwrites the status, so
                // the last match wins: a user holding both AP and ZA gets DO_AKC.
                if (fuzytkownika != null && fuzytkownika.Rows.Count > 0)
                {
                   
                    //funkcja Akceptuj musi być w dataroow
                    dr = fuzytkownika.Select("KOD = 'AP'");
                    if (dr != null && dr.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_OPN";
                    }

                    //funkcja Przedstaw
                    dr = fuzytkownika.Select("KOD = 'PZ'");
                    if (dr != null && dr.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_OPN_PZ";
                    }

                    //funkcja Zarzadzaj musi być w dataroow
                    dr = fuzytkownika.Select("KOD = 'ZA'");
                    if (dr != null && dr.Length > 0)
                    {
                        ddlStatus.SelectedValue = "DO_AKC";
                        
                    }
                }

                //start tabelki
                UstawZmianaStrukturyParametry();
                
            }
        }

        private void OdswiezMPZ()
        {
            string error = "";
            var  sort  = new System.Collections.SortedList();
            // P_WSZYSTKIE set to 1 is passed to the unit query together with the company id from
            // session; that id must be a Guid or the cast throws.
            sort["P_ID_FIRMY"] = (Guid) Session["ID_FIRMY"];
            sort["P_WSZYSTKIE"] = (int)1;
            var t = new DataTable();
            // On failure the error is shown and the drop-down stays unbound.
            if (!DataMod.Data.MpzFunkce(sort, t, ref error))
            {
                lblError.Text = Class.Wspolne.FormatError(error);
                return;
            }
            ddlJednostka.DataSource = t;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
           
            ddlJednostka.DataBind();

        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            UstawZmianaStrukturyParametry();
        }

        private void UstawZmianaStrukturyParametry()
        {
            // The frame source is set before the dates are checked, so it is set even when parsing
            // fails below.
            Panel.Attributes["src"] = "AdmZmianaStrukturyLista.aspx";
            object dataOd = null;
            object dataDo = null;
            
            // An empty box leaves the bound null, so that side of the range is open.
            if (tbDataWypelnieniaOd.Text != "")
            {
                try
                {
                    dataOd = Convert.ToDateTime(tbDataWypelnieniaOd.Text);
                }
                catch 
                {
                    // A bad date returns before the session is written, so the list keeps the
                    // parameters from the previous refresh.
                    lblError.Text = "Błędny format daty";
                    return;
                }
            }

            if (tbDataWypelnieniaDo.Text != "")
            {
                try
                {
                    dataDo = Convert.ToDateTime(tbDataWypelnieniaDo.Text);
                }
                catch 
                {
                    lblError.Text = "Błędny format daty";
                    return;
                }
            }
            // The selected row is cleared so the list page picks its first row again for the new
            // filter.
            Session["ZM_STRUK_ROW"] = null;

            Class.ZmianaStruktury.ZmianaStrukturyParametry r;

            // The value "0" in the status list stands for any status and is passed on as null.
            if (ddlStatus.SelectedValue == "0")
            {
                r = new Class.ZmianaStruktury.ZmianaStrukturyParametry(ddlJednostka.SelectedValue, dataOd,
                                                                             dataDo, null);
            }
            else
            {
                r = new Class.ZmianaStruktury.ZmianaStrukturyParametry(ddlJednostka.SelectedValue, dataOd,
                                                                             dataDo, ddlStatus.SelectedValue);
            }

            // The list page reads this object when it loads in the frame.
            Session["ZM_STRUK_PARAMETRY"] = r;
        }

        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            var t = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();

            // The connection is built from the session connection string, which Page_Load has
            // already checked is present.
            var cmd = new SqlCommand { CommandType = CommandType.StoredProcedure, CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                Parameters = { { "@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier }, 
                             { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier } },
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()) };

            cmd.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            string error = "";
            // On a read error the message is shown and the empty table is still returned;
            // Page_Load then finds no rows and keeps the default status.
            if (!DataMod.Data.GetTable(cmd, t, ref error))
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd odczytu funkcji użytkownika: " + error);
            }

            return t;
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }
    }
}
