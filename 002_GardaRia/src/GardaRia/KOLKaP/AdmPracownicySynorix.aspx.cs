/*
 * Searches through KOLKaP.Class.SYNORIXMetody.PracownikWyszukaj using the surname, first name,
 * PESEL and NIP boxes, and binds the result to dgPracownicy. On the first request Page_Load
 * restores those boxes from session keys. When ZRODLO is ZMIANA_PRAW_INNE, it also shows the back
 * button and lets a non-empty NAZWISKO or IMIE from Session["ZMIANA_PRAW_INNE_PARAMETRY"] override
 * them. The search runs only from refresh or sort, not on load. A WYBIERZ row command saves the
 * boxes to the session when STRONA is given. For that same ZRODLO it then redirects to
 * AdmZmianaPrawInneSzczegoly.aspx with the row's cell texts in the query string.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using SYNORIX.Klient.WebService;
using SYNORIX.Klient.WebService.ObiektyXml;
using System.Xml.Serialization;

namespace GardaRia.KOLKaP
{
    public class AdmPracownicySynorix : System.Web.UI.Page
    {
       

        protected DsZmianaPraw dsZmianaPraw;
        protected System.Data.DataView dvPracownicy;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.TextBox tbPesel;
        protected System.Web.UI.WebControls.TextBox tbNip;
        protected System.Web.UI.WebControls.Button btnOdswiez;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.Label lblPracownicy;
        protected System.Web.UI.WebControls.DataGrid dgPracownicy;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Saved filters are restored only on the first request; on postbacks the boxes keep
            // what the user typed.
            if (!IsPostBack)
            { 
                if (Session["PRACOWNICY_SYNORIX_WYBIERZ_NAZWISKO"] != null)
                    tbNazwisko.Text = Session["PRACOWNICY_SYNORIX_WYBIERZ_NAZWISKO"].ToString();
                if (Session["PRACOWNICY_SYNORIX_WYBIERZ_IMIE"] != null)
                    tbImie.Text = Session["PRACOWNICY_SYNORIX_WYBIERZ_IMIE"].ToString();
                if (Session["PRACOWNICY_SYNORIX_WYBIERZ_PESEL"] != null)
                    tbPesel.Text = Session["PRACOWNICY_SYNORIX_WYBIERZ_PESEL"].ToString();
                if (Session["PRACOWNICY_SYNORIX_WYBIERZ_NIP"] != null)
                    tbNip.Text = Session["PRACOWNICY_SYNORIX_WYBIERZ_NIP"].ToString();

            }
                       
            // Runs after the session restore, so a non-empty NAZWISKO or IMIE from the parameters
            // wins over a saved filter, while an empty one leaves it.
            if (!IsPostBack && Request["ZRODLO"] != null && Request["ZRODLO"] == "ZMIANA_PRAW_INNE")
            {
                btnPowrot.Visible = true;

                // pobierz parametry
                if (Session["ZMIANA_PRAW_INNE_PARAMETRY"] != null)
                {
                    // The cast expects a ZmianaPrawInneParametry object under this key.
                    KOLKaP.Class.ZmianaPraw.ZmianaPrawInneParametry parametry =
                        (KOLKaP.Class.ZmianaPraw.ZmianaPrawInneParametry)Session["ZMIANA_PRAW_INNE_PARAMETRY"];
                    if (parametry.NAZWISKO != "")
                        tbNazwisko.Text = parametry.NAZWISKO;
                    if (parametry.IMIE != "")
                        tbImie.Text = parametry.IMIE;               
                }
            }
          }

        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            Odswiez();
           
        }

        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // Redirects only to a non-empty relative address; anything else leaves the click with
            // no effect.
            if (Request["STRONA"] != null && CzyAdresLokalny(Request["STRONA"]))
            {
                Response.Redirect(Request["STRONA"]);
            }
        }

        private static bool CzyAdresLokalny(string adres)
        {
            if (string.IsNullOrEmpty(adres))
                return false;
            string a = adres.Trim();
            if (a.StartsWith("//") || a.StartsWith("\\") || a.StartsWith("/\\"))
                return false;
            Uri uri;
            return Uri.TryCreate(a, UriKind.Relative, out uri);
        }

        private void Odswiez()
        {
            string ss = "";

            object pracownikWszyscyResult = null;          
                
            // Errors come back in ss rather than as an exception; a non-empty ss stops before
            // binding, leaving the grid as it was.
            pracownikWszyscyResult = KOLKaP.Class.SYNORIXMetody.PracownikWyszukaj(tbNazwisko.Text, tbImie.Text, tbPesel.Text, tbNip.Text,"","", ref ss);

            if (ss != "")
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError(ss);
                return;
            }

            // A null result with no error skips the bind, so the previous rows stay on screen.
            if (pracownikWszyscyResult != null)
            {
                // The result comes in one of two shapes: Prac_v2.Pracownicy is bound as the
                // collection itself, and anything else is cast to Prac.Pracownicy so its
                // PracownikCollection is bound; a third type would throw InvalidCastException.
                if (pracownikWszyscyResult is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
                {
                    dgPracownicy.DataSource = (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownikWszyscyResult;
                }
                else
                {
                    dgPracownicy.DataSource =
                         ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownikWszyscyResult).PracownikCollection;
                }
                dgPracownicy.DataBind();
            }
        }

  

        /// <summary>
        /// Shades the column whose SortExpression equals SortingCol (NAZWISKO by default) and
        /// clears the colour of the rest.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < dgPracownicy.Columns.Count; i++)
            {
                if (dgPracownicy.Columns[i].SortExpression == this.SortingCol)
                    dgPracownicy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                else
                    dgPracownicy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Defaults to NAZWISKO until a sort stores a value in ViewState.
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                else
                    return "NAZWISKO";
            }
            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// Defaults to ASC and is flipped by dgPracownicy_SortCommand.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (this.ViewState["SortingDir"] != null)
                    return this.ViewState["SortingDir"].ToString();
                else
                    return "ASC";
            }
            set
            {
                this.ViewState["SortingDir"] = value;
            }
        }

        private void dgPracownicy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Only WYBIERZ is handled; other commands pass through with no effect.
            if (e.CommandName == "WYBIERZ")
            {
               // ustaw filtry
                if (Request["STRONA"] != null)
                {
                    if (Session["PRACOWNICY_SYNORIX_WYBIERZ_NAZWISKO"] != null)
                    {
                        if (tbNazwisko.Text != "")
                            Session["PRACOWNICY_SYNORIX_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
                        else
                            Session.Remove("PRACOWNICY_SYNORIX_WYBIERZ_NAZWISKO");
                    }
                    else if (tbNazwisko.Text != "")
                        Session.Add("PRACOWNICY_SYNORIX_WYBIERZ_NAZWISKO", tbNazwisko.Text);
                    if (Session["PRACOWNICY_SYNORIX_WYBIERZ_IMIE"] != null)
                    {
                        if (tbImie.Text != "")
                            Session["PRACOWNICY_SYNORIX_WYBIERZ_IMIE"] = tbImie.Text;
                        else
                            Session.Remove("PRACOWNICY_SYNORIX_WYBIERZ_IMIE");
                    }
                    else if (tbImie.Text != "")
                        Session.Add("PRACOWNICY_SYNORIX_WYBIERZ_IMIE", tbImie.Text);
                    if (Session["PRACOWNICY_SYNORIX_WYBIERZ_PESEL"] != null)
                    {
                        if (tbPesel.Text != "")
                            Session["PRACOWNICY_SYNORIX_WYBIERZ_PESEL"] = tbPesel.Text;
                        else
                            Session.Remove("PRACOWNICY_SYNORIX_WYBIERZ_PESEL");
                    }
                    else if (tbPesel.Text != "")
                        Session.Add("PRACOWNICY_SYNORIX_WYBIERZ_PESEL", tbPesel.Text);
                    if (Session["PRACOWNICY_SYNORIX_WYBIERZ_NIP"] != null)
                    {
                        if (tbNip.Text != "")
                            Session["PRACOWNICY_SYNORIX_WYBIERZ_NIP"] = tbNip.Text;
                        else
                            Session.Remove("PRACOWNICY_SYNORIX_WYBIERZ_NIP");
                    }
                    else if (tbNip.Text != "")
                        Session.Add("PRACOWNICY_SYNORIX_WYBIERZ_NIP", tbNip.Text);

                    // Without ZRODLO=ZMIANA_PRAW_INNE the filters are saved but no redirect
                    // follows, and the page renders again.
                    if (Request["ZRODLO"] != null && Request["ZRODLO"] == "ZMIANA_PRAW_INNE")                                    
                    {                    
                        // Cells are read by position (0 ID_KTH_ALT, 3 IMIE, 2 NAZWISKO, 4
                        // NAZWA_SKR, 12 LOGIN), so the grid's column order must keep those
                        // indexes.
                        Response.Redirect("AdmZmianaPrawInneSzczegoly.aspx?ID_KTH_ALT=" + e.Item.Cells[0].Text +
                                           "&IMIE=" + e.Item.Cells[3].Text + "&NAZWISKO=" + e.Item.Cells[2].Text +
                                           "&NAZWA_SKR=" + e.Item.Cells[4].Text + "&LOGIN=" + e.Item.Cells[12].Text +
                                           "&AKCJA=DODAJ", true);                                         
                    }
                }
            }
              

                       
        }

        private void dgPracownicy_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // A new column starts ascending; clicking the same one toggles it, e.g. NAZWISKO ASC
            // then NAZWISKO DESC.
            if (e.SortExpression != this.SortingCol)
            {
                this.SortingCol = e.SortExpression;
                this.SortingDir = "ASC";
            }
            else
                if (this.SortingDir == "ASC")
                    this.SortingDir = "DESC";
                else
                    this.SortingDir = "ASC";

            // The selection is cleared and the highlight moved before the search runs again with
            // the current boxes.
            dgPracownicy.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        #region Web Form Designer generated code

        /// <summary>
        /// Components are created and ItemCommand is wired before base.OnInit, ahead of Page_Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsZmianaPraw = new DsZmianaPraw();
            this.dvPracownicy = new System.Data.DataView();
            ((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).BeginInit();
            
            // 
            // dsZmianaPraw
            // 
            this.dsZmianaPraw.DataSetName = "DsZmianaPraw";
            this.dsZmianaPraw.Locale = new System.Globalization.CultureInfo("en-US");
            this.dgPracownicy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgPracownicy_ItemCommand);
            ((System.ComponentModel.ISupportInitialize)(this.dsZmianaPraw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvPracownicy)).EndInit();

        }
        #endregion
    }
}
