/*
 * Shows a paged, sortable grid of rows returned by the stored procedure
 * AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST, filtered by the parameters held on the AdmWspFiltry1 master
 * page, and hands the chosen row to a details page through Session["ROZW_ZL_ROW"]. Odswiez runs
 * the query, binds the grid and keeps one row selected, then calls UstawPrzyciski. UstawPrzyciski
 * sets the add, edit and delete buttons from the user's function codes and the selected row's
 * fields. Sort column and direction live in ViewState, so they survive postbacks. Render adds
 * hover colours and click-to-select script to every data row just before output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.Drawing;
using System.Globalization;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;


namespace GardaRia.KOLKaP
{
    public class AdmWypowiedzenieRozwiazanieZlecenieLista : System.Web.UI.Page
    {
        /// <summary>
        /// Created in InitializeComponent; Odswiez fills its AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST
        /// table on each refresh.
        /// </summary>
        protected DsWspolpracaZlecenie dsWspolpracaZlecenie;
        /// <summary>
        /// Points at the table's DefaultView after each successful refresh, sorted by SortingCol
        /// and SortingDir.
        /// </summary>
        protected System.Data.DataView dvWypRozw;
        protected System.Web.UI.WebControls.LinkButton btnDodaj;
        protected System.Web.UI.WebControls.LinkButton btnEdytuj;
        protected System.Web.UI.WebControls.LinkButton btnUsun;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.GridView gvRozwiazania;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Without a valid session the page writes only the no-session message and stops, so
            // nothing is bound and no handlers are attached.
            if (!Wspolne.SprawdzSesje(this, this.ViewState))
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                // On first load the master's filters are prepared for this list type; Odswiez
                // reads them through Master.Parametry.
                Master.OdswiezUstawFiltry(WnioskiWspolpraca.ROZWIAZANIE_ZL);

                // After an add action the remembered row is dropped. The action flag itself is
                // always removed, so it affects only the first load after it was set.
                if ((Session["ROZW_ZL_AKCJA"] != null) && (Session["ROZW_ZL_AKCJA"].ToString() == "DODAJ"))
                {
                    Session.Remove("ROZW_ZL_ROW");
                }
                Session.Remove("ROZW_ZL_AKCJA");

                // Page size must be set before the first DataBind in Odswiez so the first page
                // shows the right number of rows.
                KOLKaP.Class.Wspolne.PageSize(ref gvRozwiazania);

                Odswiez();
                ZaznaczKolumne();
            }

            // Event handlers are not kept between requests, so the master's refresh button is
            // wired on every request, postbacks included; otherwise its click would not reach
            // Odswiez.
            if (Master.FindControl("btnOdswiez") != null)
            {
                ((LinkButton)Master.FindControl("btnOdswiez")).Click += new EventHandler(btnOdswiez_Click);
            }
        }

        /// <summary>
        /// Runs after postback events and binding, so each row's final RowState (selected or
        /// alternate) decides its colours. GetPostBackClientHyperlink with event validation
        /// registers the Select$ argument, and ASP.NET allows that registration only during Render.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            foreach (GridViewRow gvr in gvRozwiazania.Rows)
            {
                UstawWiersz(gvr);
            }

            base.Render(writer);
        }

        private void Odswiez()
        {
            // With no filter parameters no query runs, but the selection and button logic below
            // still runs on whatever rows the grid already holds.
            if (Master.Parametry != null)
            {
                try
                {
                    WspolpracaParametry Param = Master.Parametry;

                    SqlCommand comm = new SqlCommand();
                    comm.CommandText = "dbo.[AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST]";
                    comm.CommandType = CommandType.StoredProcedure;

                    comm.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

                    // Slot for the procedure's integer return value; nothing below reads it.
                    comm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                    comm.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                    comm.Parameters.Add(new SqlParameter("@P_IMIE", SqlDbType.VarChar, 20));
                    comm.Parameters.Add(new SqlParameter("@P_NAZWISKO", SqlDbType.VarChar, 30));
                    comm.Parameters.Add(new SqlParameter("@P_NR_KARTOTEKI", SqlDbType.VarChar, 50));
                    comm.Parameters.Add(new SqlParameter("@P_PESEL", SqlDbType.VarChar, 11));
                    comm.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
                    comm.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
                    comm.Parameters.Add(new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 2, 0, "", DataRowVersion.Current, null));
                    comm.Parameters.Add(new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, "", DataRowVersion.Current, null));
                    comm.Parameters.Add(new SqlParameter("@P_STATUS", SqlDbType.VarChar, 7));
                    comm.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 4));
                    comm.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 4));

                    // A missing or non-Guid session value throws here; the catch below turns it
                    // into an error message.
                    comm.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                    if (Param.ID_MPZ_JEST)
                    {
                        comm.Parameters["@P_ID_MPZ"].Value = Param.ID_MPZ;
                    }
                    else
                    {
                        comm.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    }
                    // Empty text filters are sent as SQL NULL rather than as an empty string.
                    if (Param.IMIE != "")
                    {
                        comm.Parameters["@P_IMIE"].Value = Param.IMIE;
                    }
                    else
                    {
                        comm.Parameters["@P_IMIE"].Value = DBNull.Value;
                    }
                    if (Param.NAZWISKO != "")
                    {
                        comm.Parameters["@P_NAZWISKO"].Value = Param.NAZWISKO;
                    }
                    else
                    {
                        comm.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                    }
                    if (Param.NR_KARTOTEKI != "")
                    {
                        comm.Parameters["@P_NR_KARTOTEKI"].Value = Param.NR_KARTOTEKI;
                    }
                    else
                    {
                        comm.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
                    }
                    if (Param.PESEL != "")
                    {
                        comm.Parameters["@P_PESEL"].Value = Param.PESEL;
                    }
                    else
                    {
                        comm.Parameters["@P_PESEL"].Value = DBNull.Value;
                    }
                    // Always sent, as "T" when the flag is set and "N" otherwise.
                    if (Param.AKTUALNE)
                    {
                        comm.Parameters["@P_AKTUALNE"].Value = "T";
                    }
                    else
                    {
                        comm.Parameters["@P_AKTUALNE"].Value = "N";
                    }

                    // A null status is sent as SQL NULL.
                    if (Param.STATUS != null)
                    {
                        comm.Parameters["@P_STATUS"].Value = Param.STATUS;
                    }
                    else
                    {
                        comm.Parameters["@P_STATUS"].Value = DBNull.Value;
                    }

                    // Only a real DateTime value is passed; anything else, such as null, becomes
                    // SQL NULL.
                    if (Param.DATA_OD is DateTime)
                    {
                        comm.Parameters["@P_DATA_OD"].Value = Param.DATA_OD;
                    }
                    else
                    {
                        comm.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                    }

                    if (Param.DATA_DO is DateTime)
                    {
                        comm.Parameters["@P_DATA_DO"].Value = Param.DATA_DO;
                    }
                    else
                    {
                        comm.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                    }

                    string strErr = "";
                    // On failure the error is shown and the method returns at once, so the
                    // selection fix-up and button update below are skipped and the buttons keep
                    // their previous state.
                    if (!DataMod.Data.GetTable(comm, dsWspolpracaZlecenie.AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST, ref strErr))
                    {
                        lblError.Text = Wspolne.FormatError(strErr);
                        return;
                    }

                    dvWypRozw = dsWspolpracaZlecenie.AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST.DefaultView;
                    // Gives a sort string such as "NAZWISKO ASC" by default; SortingCol must name
                    // a column of the table or DataView throws.
                    dvWypRozw.Sort = SortingCol + " " + SortingDir;
                    gvRozwiazania.DataSource = dvWypRozw;
                    gvRozwiazania.DataBind();
                }
                catch (Exception err)
                {
                    // Shows both the message and the stack trace; unlike the GetTable failure
                    // path, execution continues to the selection logic below.
                    lblError.Text = Wspolne.FormatError(err.Message + " " + err.StackTrace);
                }
            }
            // SelectedIndex is a position within the current page. For example, index 7 on a page
            // now holding 5 rows is reset to -1, and the block below then selects row 0.
            if (gvRozwiazania.SelectedIndex > gvRozwiazania.Rows.Count - 1)
            {
                gvRozwiazania.SelectedIndex = -1;
            }

            // A non-empty grid always ends with a selected row. An empty grid passes null, which
            // leaves edit and delete disabled.
            if (gvRozwiazania.Rows.Count > 0)
            {
                if (gvRozwiazania.SelectedIndex < 0)
                {
                    gvRozwiazania.SelectedIndex = 0;
                }

                UstawPrzyciski(gvRozwiazania.Rows[gvRozwiazania.SelectedIndex]);
            }
            else
            {
                UstawPrzyciski(null);
            }
        }
        /// <summary>
        /// Shades silver the column whose SortExpression matches SortingCol and clears the others.
        /// It is called on first load and after each sort change.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < gvRozwiazania.Columns.Count; i++)
            {
                if (gvRozwiazania.Columns[i].SortExpression == SortingCol)
                {
                    gvRozwiazania.Columns[i].ItemStyle.BackColor = Color.Silver;
                }
                else
                {
                    gvRozwiazania.Columns[i].ItemStyle.BackColor = Color.Empty;
                }
            }
        }
        /// <summary>
        /// Stored in ViewState so it survives postbacks; it defaults to "NAZWISKO" until the user
        /// sorts.
        /// </summary>
        private String SortingCol
        {
            get
            {
                if (ViewState["SortingCol"] != null)
                {
                    return ViewState["SortingCol"].ToString();
                }
                else return "NAZWISKO";
            }
            set { ViewState["SortingCol"] = value; }
        }

        /// <summary>
        /// Either "ASC" or "DESC", also kept in ViewState; the default is "ASC".
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (ViewState["SortingDir"] != null)
                {
                    return ViewState["SortingDir"].ToString();
                }
                else return "ASC";
            }
            set { ViewState["SortingDir"] = value; }
        }
        
        /// <summary>
        /// Only the page index changes; Odswiez re-queries and corrects a selection that falls
        /// outside the new page.
        /// </summary>
        protected void gvRozwiazania_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvRozwiazania.PageIndex = e.NewPageIndex;
            Odswiez();
        }

        /// <summary>
        /// Raised by the Select$ postback that UstawWiersz puts on each row's onclick.
        /// </summary>
        protected void gvRozwiazania_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UstawPrzyciski(gvRozwiazania.SelectedRow);
        }

        protected void gvRozwiazania_Sorting(object sender, GridViewSortEventArgs e)
        {
            // A new column always starts ascending. Clicking the same column again flips the
            // direction, e.g. NAZWISKO ASC becomes NAZWISKO DESC and then ASC again.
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

            // Clearing the selection makes Odswiez select the first row of the re-sorted data.
            gvRozwiazania.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        private void UstawWiersz(GridViewRow gvr)
        {
            if (gvr.RowType == DataControlRowType.DataRow)
            {
                // RowState is compared for exact values. A selected row on an alternating position
                // carries Alternate|Selected, and any other combination falls through to the plain
                // branch.
                if (gvr.RowState == DataControlRowState.Selected || gvr.RowState == (DataControlRowState.Alternate | DataControlRowState.Selected))
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='Orange';";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='Gray';";
                }
                else if (gvr.RowState == DataControlRowState.Alternate)
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='#DCDCDC'";
                }
                else
                {
                    gvr.Attributes["onmouseover"] = "javascript:style.cursor='pointer';style.backgroundColor='LightBlue'";
                    gvr.Attributes["onmouseout"] = "javascript:style.backgroundColor='#F5F5F5'";
                }
                // Clicking anywhere on the row posts back "Select$n" to the grid, which selects
                // row n and raises SelectedIndexChanged.
                gvr.Attributes["onclick"] = ClientScript.GetPostBackClientHyperlink(gvRozwiazania, "Select$" + gvr.RowIndex.ToString(), true);
            }
        }

        /// <summary>
        /// Every button starts disabled and add starts hidden, so each permission below only turns
        /// things on.
        /// </summary>
        private void UstawPrzyciski(GridViewRow gvr)
        {
            btnEdytuj.Enabled = false;
            btnUsun.Enabled = false;
            btnDodaj.Enabled = false;
            btnDodaj.Visible = false;

            // sprawdzenie funkcji uzytkownika
            string strErr = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt = DataMod.Data.OdswiezFunkcjeUzytkownika(ref strErr);

            // On a read error the method returns here, leaving edit and delete disabled whatever
            // row is selected.
            if (strErr != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + strErr);
                return;
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                // The add button is enabled when the user's function list holds code 'KJ' or
                // 'PAK'; either one is enough.
                DataRow[] dr = dt.Select("KOD = 'KJ'");
                if (dr != null && dr.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }

                dr = dt.Select("KOD = 'PAK'");
                if (dr != null && dr.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }
            }
            
            if (gvr != null)
            {
                // The row's values come from the grid's DataKeys at this row index, so the fields
                // read below must be among the grid's data key names.
                Class.Wspolpraca.RozwiazaniaZleceniaRow Row = new Class.Wspolpraca.RozwiazaniaZleceniaRow(gvRozwiazania.DataKeys, gvr.RowIndex);

                bool bKJ = Row.KJ.ToString().ToUpper() == "T";
                bool bPRW = Row.PRW.ToString().ToUpper() == "T";
                bool bPAK = Row.PAK.ToString().ToUpper() == "T";
                bool bZARZ = Row.ZARZ.ToString().ToUpper() == "T";
                bool bAK = Row.AK.ToString().ToUpper() == "T";
                bool bPrzekOpinKadry = Row.DO_OPINII_ZARZ_PO_KJ.ToString().ToUpper() == "T";

                // Any selected row can at least be opened. Whether that opening is editing or
                // browsing is decided below.
                btnEdytuj.Enabled = true;

                // Editing and deleting are allowed only while neither date is set (at or below
                // DateTime.MinValue) and the row's KJ or PAK flag is "T". For example, a row with
                // a signing date gets "Przeglądaj" and delete disabled. btnEdytuj_Click reads this
                // button text to choose the action.
                if (Row.DATA_PODPISANIA <= DateTime.MinValue && Row.DATA_ANULOWANIA <= DateTime.MinValue && (bKJ || bPAK))
                {
                    btnEdytuj.Text = "Edytuj";
                    btnUsun.Enabled = true;
                }
                else
                {
                    btnEdytuj.Text = "Przeglądaj";
                    btnUsun.Enabled = false;
                }
            }
        }

        private void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            Odswiez();
        }
        /// <summary>
        /// The stored row is cleared so the target page starts with no row; the redirect ends the
        /// response.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            Session.Remove("ROZW_ZL_ROW");
            Response.Redirect("AdmWspUmowy.aspx?ZRODLO=ROZWIAZANIE_ZLECENIE", true);
        }

        protected void btnEdytuj_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selected row, SelectedRow is null and the exception is caught, so the
                // error is shown and no redirect happens.
                Session["ROZW_ZL_ROW"] = new Class.Wspolpraca.RozwiazaniaZleceniaRow(gvRozwiazania.DataKeys, gvRozwiazania.SelectedRow.RowIndex);
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wiersza (btnEdytuj_Click): " + err.ToString());
                return;
            }
            if (Session["ROZW_ZL_ROW"] != null)
            {
                // The button text set by UstawPrzyciski, kept across the postback, decides between
                // the browse and edit actions.
                if (btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        protected void btnUsuń_Click(object sender, EventArgs e)
        {
            try
            {
                // The same row capture as for editing; a missing selection is reported instead of
                // redirecting.
                Session["ROZW_ZL_ROW"] = new KOLKaP.Class.Wspolpraca.RozwiazaniaZleceniaRow(gvRozwiazania.DataKeys, gvRozwiazania.SelectedRow.RowIndex);
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wiersza (btnUsuń_Click): " + err.ToString());
                return;
            }
            if (Session["ROZW_ZL_ROW"] != null)
            {
                // The single-argument Redirect also ends the response; the details page performs
                // the delete action.
                Response.Redirect("AdmWypowiedzenieRozwiazanieZlecenieSzczegoly.aspx?AKCJA=USUN");
            }
        }

        /// <summary>
        /// Typed access to the master page; the cast throws if the page uses a different master.
        /// </summary>
        new public AdmWspFiltry1 Master
        {
            get { return (AdmWspFiltry1)base.Master; }
        }
        #region Web Form Designer generated code
        /// <summary>
        /// The dataset and view are created before base.OnInit, so they exist before Page_Load and
        /// any event handler uses them.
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
            this.dvWypRozw = new System.Data.DataView();
            this.dsWspolpracaZlecenie = new KOLKaP.DsWspolpracaZlecenie();
            ((System.ComponentModel.ISupportInitialize)(this.dvWypRozw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaZlecenie)).BeginInit();
            // 
            // dvWypRozw
            // 
            this.dvWypRozw.Table = this.dsWspolpracaZlecenie.AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST;
            // 
            // dsWspolpracaZlecenie
            // 
            this.dsWspolpracaZlecenie.DataSetName = "DsWspolpracaZlecenie";
            this.dsWspolpracaZlecenie.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dvWypRozw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaZlecenie)).EndInit();

        }
        #endregion

    }
}
