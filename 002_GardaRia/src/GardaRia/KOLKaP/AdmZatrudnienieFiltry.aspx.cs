/*
 * Builds a set of search filters from the user's inputs and stores them in session under
 * ZATRUDNIENIE_PARAMETRY, and it sets the src attribute of Panel to a list page. On the first
 * request, Page_Load uses the WNIOSEK parameter to fill the status list (read from a stored
 * procedure for "ZATRUDNIENIE", fixed items for "STANOWISKA") and adds a header image. It
 * preselects a status from the user's function codes and then lets redirect parameters held in
 * session override that choice. After that it stores the filters and binds the unit list. The
 * refresh button stores the filters again from the current inputs, and every store also clears the
 * ZATRUDNIENIE_ROW and ZATR_STANOWISKA_ROW session entries.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Summary description for AdmZatrudnienieFiltry.
    /// </summary>
    public class AdmZatrudnienieFiltry : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divNaglowek;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label lblNazwisko;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.Label lblImie;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected System.Web.UI.WebControls.TextBox tbDataOd;
        protected System.Web.UI.WebControls.TextBox tbDataDo;
        protected System.Web.UI.WebControls.DropDownList ddlStatus;
        protected System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Panel;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // For user agents containing "Firefox", ddlJednostka gets a fixed width style.
            if (Request.UserAgent != null && Request.UserAgent.IndexOf("Firefox") > -1)
            {
                ddlJednostka.Style.Add("Width", "150");
            }
            if (!IsPostBack)
            {
                // A WNIOSEK value other than these two leaves the status list unfilled and adds no
                // header image, but the steps below still run.
                if (Request.Params["WNIOSEK"] == "ZATRUDNIENIE")
                {
                    this.OdswiezStatusZatrudnienie();
                    // The nested list page comes from Panel's src attribute, so the filter page
                    // decides which list is shown.
                    Panel.Attributes["src"] = "AdmZatrudnienieLista.aspx";
                    Image imagePNG = new System.Web.UI.WebControls.Image();
                    imagePNG.ID = "imgPNG";
                    imagePNG.ImageUrl = @"../img/WnioskiOZatrudnienie.png";
                    imagePNG.Attributes.Add("name", "zatrudnienie");
                    imagePNG.AlternateText = "Wnioski o zatrudnienie";
                    this.divNaglowek.Controls.Add(imagePNG);
                }
                else if (Request.Params["WNIOSEK"] == "STANOWISKA")
                {
                    this.OdswiezStatusStanowiska();
                    Panel.Attributes["src"] = "AdmStanowiskaLista.aspx";
                    this.lblNazwisko.Visible = false;
                    this.lblImie.Visible = false;
                    this.tbNazwisko.Visible = false;
                    this.tbImie.Visible = false;
                    Image imagePNG = new System.Web.UI.WebControls.Image();
                    imagePNG.ID = "imgPNG";
                    imagePNG.ImageUrl = @"../img/WnioskiOUtworzenieNowegoStanowiska.png";
                    imagePNG.Attributes.Add("name", "stanowiska");
                    imagePNG.AlternateText = "Wnioski o utworzenie nowego stanowiska";
                    this.divNaglowek.Controls.Add(imagePNG);
                }
                // Redirect parameters run after the role-based preselection, so they win over it.
                // DO_KJ maps to DO_AKC, DO_ZA to DO_ZARZ, DO_AK to AKC, and any other non-blank
                // status is selected unchanged.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania parametryPrzekierowania = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (parametryPrzekierowania.Status != null && parametryPrzekierowania.Status.Trim() != "")
                    {
                        if (parametryPrzekierowania.Status == "DO_KJ") //do akceptacji kadrowej
                        {
                            this.ddlStatus.SelectedValue = "DO_AKC";
                        }
                        else if (parametryPrzekierowania.Status == "DO_ZA") //do zarejestrowania
                        {
                            this.ddlStatus.SelectedValue = "DO_ZARZ";
                        }
                        else if (parametryPrzekierowania.Status == "DO_AK") //do akceptacji
                        {
                            this.ddlStatus.SelectedValue = "AKC";
                        }
                        else  //pozostałe statusy - bez zmian
                        {
                            this.ddlStatus.SelectedValue = parametryPrzekierowania.Status;
                        }
                    }
                }
                // This runs before OdswiezMPZ, so the unit stored in the first filters is whatever
                // ddlJednostka held before it is bound.
                this.UstawZatrudnienieRow();
                this.OdswiezMPZ();
            }
            else
            {
                // Controls added at run time are not recreated by ASP.NET on postback, so the
                // header image is added again on every postback.
                if (Request.Params["WNIOSEK"] == "ZATRUDNIENIE")
                {
                    Image imagePNG = new System.Web.UI.WebControls.Image();
                    imagePNG.ID = "imgPNG";
                    imagePNG.ImageUrl = @"../img/WnioskiOZatrudnienie.png";
                    imagePNG.Attributes.Add("name", "zatrudnienie");
                    this.divNaglowek.Controls.Add(imagePNG);
                }
                else if (Request.Params["WNIOSEK"] == "STANOWISKA")
                {
                    Image imagePNG = new System.Web.UI.WebControls.Image();
                    imagePNG.ID = "imgPNG";
                    imagePNG.ImageUrl = @"../img/WnioskiOUtworzenieNowegoStanowiska.png";
                    imagePNG.Attributes.Add("name", "stanowiska");
                    this.divNaglowek.Controls.Add(imagePNG);
                }
            }
        }

        /// <summary>
        /// Fills ddlJednostka through DataMod.Data.MpzFunkce, using the company id from session and
        /// P_WSZYSTKIE set to 1. Rows show NAZWA as text and use ID_MPZ as value; on failure the
        /// error is shown and the list is not rebound.
        /// </summary>
        private void OdswiezMPZ()
        {
            string errorString = "";
            System.Collections.SortedList storedProcParams = new System.Collections.SortedList();
            // Unboxing to Guid throws if ID_FIRMY is missing from session.
            storedProcParams["P_ID_FIRMY"] = (System.Guid)Session["ID_FIRMY"];
            storedProcParams["P_WSZYSTKIE"] = 1;
            DataTable dt = new DataTable();
            if (!DataMod.Data.MpzFunkce(storedProcParams, dt, ref errorString))
            {
                this.lblError.Text = Wspolne.FormatJQueryError(errorString);
                return;
            }
            this.ddlJednostka.DataSource = dt;
            this.ddlJednostka.DataTextField = "NAZWA";
            this.ddlJednostka.DataValueField = "ID_MPZ";
            this.ddlJednostka.DataBind();
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, even though it is empty here.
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

        }

        #endregion

        /// <summary>
        /// Stores the filters again from the current inputs, so the list page picks up the new
        /// criteria.
        /// </summary>
        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            this.UstawZatrudnienieRow();
        }

        /// <summary>
        /// An empty date box means no bound, so null is passed. A date that fails
        /// FormatDanych.SprawdzDate stops here with a message, before the session is touched, so
        /// the filters stored earlier stay in place.
        /// </summary>
        private void UstawZatrudnienieRow()
        {
            lblError.Text = "";
            Object dataOd = null;
            Object dataDo = null;
            if (tbDataOd.Text != "")
            {
                if (!FormatDanych.SprawdzDate(tbDataOd.Text)) { this.lblError.Text = "Błędny format daty"; return; }
                dataOd = Convert.ToDateTime(this.tbDataOd.Text);
            }
            if (tbDataDo.Text != "")
            {
                if (!FormatDanych.SprawdzDate(tbDataDo.Text)) { this.lblError.Text = "Błędny format daty"; return; }
                dataDo = Convert.ToDateTime(this.tbDataDo.Text);
            }
            // Clears any row picked earlier, so it does not carry over into a new search.
            Session["ZATRUDNIENIE_ROW"] = null;
            Session["ZATR_STANOWISKA_ROW"] = null;
            Zatrudnienie.ZatrudnienieParametry zatrudnieniePar;
            // The status value "0" is the "- Wszystkie -" entry, and it is passed as a null
            // status. For example, choosing "WPR" passes "WPR", while "0" passes null.
            if (ddlStatus.SelectedValue == "0")
            {
                zatrudnieniePar = new Zatrudnienie.ZatrudnienieParametry(ddlJednostka.SelectedValue, dataOd, dataDo, null, tbNazwisko.Text, tbImie.Text);
            }
            else
            {
                zatrudnieniePar = new Zatrudnienie.ZatrudnienieParametry(ddlJednostka.SelectedValue, dataOd, dataDo, ddlStatus.SelectedValue, tbNazwisko.Text, tbImie.Text);
            }
            this.Session["ZATRUDNIENIE_PARAMETRY"] = zatrudnieniePar;
        }

        /// <summary>
        /// Clears ddlStatus and refills it from AK_S_STATUSOW_WNIOSKI_LIST for the given request
        /// id, using NAZWA as text and KOD as value. Failure is detected from a non-blank
        /// errorMessage rather than from GetTable's return value; it then shows the error and
        /// returns false, leaving the list empty.
        /// </summary>
        private bool AddDdlItems(Guid idWniosku)
        {
            this.ddlStatus.Items.Clear();

            System.Data.SqlClient.SqlCommand cmdStatusy = new System.Data.SqlClient.SqlCommand();
            cmdStatusy.CommandText = "dbo.AK_S_STATUSOW_WNIOSKI_LIST";
            cmdStatusy.CommandType = CommandType.StoredProcedure;
            cmdStatusy.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdStatusy.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier));
            cmdStatusy.Parameters["@P_ID_WNIOSKU"].Value = idWniosku;
            DataTable dtStatusy = new DataTable();
            // The KOD and NAZWA columns are defined before filling, so the loop below can read
            // them by name.
            DataColumn dtKOD = new DataColumn("KOD");
            DataColumn dtNAZWA = new DataColumn("NAZWA");
            dtStatusy.Columns.Add(dtKOD);
            dtStatusy.Columns.Add(dtNAZWA);
            string errorMessage = "";
            DataMod.Data.GetTable(cmdStatusy, dtStatusy, ref errorMessage);
            if(!string.IsNullOrWhiteSpace(errorMessage))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu statusów: "+errorMessage);
                return false;
            }

            if (dtStatusy.Rows != null)
            {
                foreach (DataRow statusRow in dtStatusy.Rows)
                {
                    ddlStatus.Items.Add(new ListItem(statusRow["NAZWA"].ToString(), statusRow["KOD"].ToString()));
                }
            }
            return true;
        }

        /// <summary>
        /// Loads the statuses for a fixed request id and then preselects one from the user's
        /// function codes. The codes are checked in the order PAK, KJ, PRW, AP, PZ, ZA, and each
        /// match overwrites the last, so the last matching code in this order wins. For example, a
        /// user with KJ and AP gets DO_AP; a user with no codes keeps WPR.
        /// </summary>
        private void OdswiezStatusZatrudnienie()
        {
            this.AddDdlItems(new System.Guid("69D3EA95-F523-4661-AE9A-77C34535F800"));
            
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcjeUzytkownika = OdswiezFunkcjeUzytkownika();

            this.ddlStatus.SelectedValue = "WPR";
            if (funkcjeUzytkownika != null && funkcjeUzytkownika.Rows.Count > 0)
            {
                DataRow[] rowFunkcja = funkcjeUzytkownika.Select("KOD = 'PAK'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "WPR";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'KJ'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "DO_KJ";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'PRW'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "DO_PRW";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'AP'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "DO_AP";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'PZ'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "DO_PZ";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'ZA'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "DO_ZA";
                }
            }
        }

         /// <summary>
         /// Uses a fixed list of seven statuses, where "0" is the all-statuses entry recognised by
         /// UstawZatrudnienieRow. The preselection follows the same last-match-wins order: PAK and
         /// KJ select WPR, AP selects DO_OPN and ZA selects OPN. For example, a user with AP and ZA
         /// gets OPN.
         /// </summary>
         private void OdswiezStatusStanowiska()
        {
            this.ddlStatus.Items.Clear();
            ListItem itemWszystkie = new ListItem("- Wszystkie -", "0");
            ListItem itemWprowadzony = new ListItem("Wprowadzony", "WPR");
            ListItem itemDoOpner = new ListItem("Do opinii administratora personalnego", "DO_OPN");
            ListItem itemZaopiniowany = new ListItem("Zaopiniowany", "OPN");
            ListItem itemOdrzOpn = new ListItem("Odrzucony (administratora personalnego)", "OPN_ODR");
            ListItem itemZaakceptowany = new ListItem("Zaakceptowany", "AKC");
            ListItem itemOdrzAkc = new ListItem("Odrzucony (zarząd)", "AKC_ODR");

            this.ddlStatus.Items.Add(itemWszystkie);
            this.ddlStatus.Items.Add(itemWprowadzony);
            this.ddlStatus.Items.Add(itemDoOpner);
            this.ddlStatus.Items.Add(itemZaopiniowany);
            this.ddlStatus.Items.Add(itemOdrzOpn);
            this.ddlStatus.Items.Add(itemZaakceptowany);
            this.ddlStatus.Items.Add(itemOdrzAkc);

            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcjeUzytkownika = OdswiezFunkcjeUzytkownika();
            this.ddlStatus.SelectedValue = "WPR"; 
            
            if (funkcjeUzytkownika != null && funkcjeUzytkownika.Rows.Count > 0)
            {
                DataRow[] rowFunkcja = funkcjeUzytkownika.Select("KOD = 'PAK'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "WPR";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'KJ'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "WPR";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'AP'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "DO_OPN";
                }
                rowFunkcja = funkcjeUzytkownika.Select("KOD = 'ZA'");
                if (rowFunkcja != null && rowFunkcja.Length != 0)
                {
                    this.ddlStatus.SelectedValue = "OPN";
                }
            }
        }

        /// <summary>
        /// Reads the function codes for the session user and company from
        /// AK_FUNKCJE_UZYTKOWNIK_LIST. On failure it shows the error but still returns the table,
        /// which may be empty; callers then keep the WPR default.
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
         {
             DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable funkcjeUzytkownika = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
             System.Data.SqlClient.SqlCommand cmdFunkcjeUzytkownika = new System.Data.SqlClient.SqlCommand
             {
                 CommandType = System.Data.CommandType.StoredProcedure,
                 CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                 Parameters = { 
                        new System.Data.SqlClient.SqlParameter("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier), 
                        new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier) },
                 Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString())
             };

             cmdFunkcjeUzytkownika.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
             cmdFunkcjeUzytkownika.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
             string errorMessage = "";
            
             if (!DataMod.Data.GetTable(cmdFunkcjeUzytkownika, funkcjeUzytkownika, ref errorMessage))
             {
                this.lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: "+errorMessage);
             }
             return funkcjeUzytkownika;
         }
    }
}
