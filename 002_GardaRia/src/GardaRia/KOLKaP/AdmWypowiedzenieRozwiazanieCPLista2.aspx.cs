/*
 * Shows a sortable, paged grid of records read by the stored procedure
 * AK_ROZWIAZANIA_UMOWY_CP_LIST, filtered by parameters kept on the master page. Odswiez fills a
 * typed table, sorts it through a DataView using a column and direction held in ViewState, binds
 * the grid, keeps a valid row selected and calls UstawPrzyciski. UstawPrzyciski sets the add, edit
 * and delete buttons from the user's function codes and from the selected row's approval dates and
 * flags. Edit and delete store the selected row in Session["ROZW_CP_ROW"] and redirect to the
 * details page with an AKCJA value. Render adds client scripts to each row so that clicking a row
 * posts back a grid selection.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public partial class AdmWypowiedzenieRozwiazanieCPLista2 : System.Web.UI.Page
    {
        /// <summary>
        /// The direct cast throws InvalidCastException if the page runs under a master page of
        /// another type, so every use of Master depends on that layout.
        /// </summary>
        public AdmWspFiltry1 Master
        {
            // <summary>
            // określenie strony odpowiedzialnej za zarządzenie ustawianiem filtra wyszukiwania
            // <summary>
            get { return (AdmWspFiltry1)base.Master; }
        }

        /// <summary>
        /// Filter setup, the session-flag cleanup, binding and column highlighting run only on the
        /// first load; later requests rely on the grid's view state and on the event handlers
        /// below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //sprawdzenie sesji oraz autoryzacji
            if (!Wspolne.SprawdzSesje(this, ViewState))
            {
                // The return ends only Page_Load; the page lifecycle goes on, so this text is
                // written ahead of whatever the page renders next.
                Response.Write(Wspolne.noSession);
                return;
            }
 
            // On a first load this runs before any postback event, so the grid is bound and the
            // buttons are set before a user action can read them.
            if (!IsPostBack)
            {
                // odświeżenie filtrów 
                Master.OdswiezUstawFiltry(WnioskiWspolpraca.ROZWIAZANIE_CP);


                // When the session marks a return from adding, the stored row is dropped. Because
                // the flag is removed just below, it affects only the first load that follows.
                if (Session["ROZW_CP_AKCJA"] != null && Session["ROZW_CP_AKCJA"].ToString() == "DODAJ")
                {
                    Session.Remove("ROZW_CP_ROW");
                }

                // usunięcie sesji 
                Session.Remove("ROZW_CP_AKCJA");

                // dostosuj ilość wpisów na stronie do rozdzielczości monitora
                Wspolne.PageSize(ref gvRozwiazania);

                // odswiezenie danych pobranych ze źródła
                Odswiez();

                // Runs after Odswiez so the highlighted column matches the sort just applied.
                ZaznaczKolumne();
            }
            // A handler added in code is not kept between requests, so it is attached on every
            // load, postbacks included; otherwise a click on the master's refresh button would
            // raise no event here.
            if (Master.FindControl("btnOdswiez") != null)
                ((LinkButton)Master.FindControl("btnOdswiez")).Click += new EventHandler(btnOdswiez_Click);

        }

        /// <summary>
        /// Runs after all postback events and rebinding, so the row scripts use the final RowState
        /// and RowIndex of each row.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            foreach (GridViewRow gvr in gvRozwiazania.Rows)
            {
                UstawWiersz(gvr);
            }

            base.Render(writer);
        }

        /// <summary>
        /// If Master.Parametry is null, no query runs, but the selection and button logic below
        /// still works on whatever rows the grid already holds.
        /// </summary>
        private void Odswiez()
        {
            //połączenie z bazą danych i odczyt rekordów

            if (Master.Parametry != null)
            {
                // Any exception in building or running the query, for example a missing session
                // value, is caught below and shown in lblError.
                try
                {
                    WspolpracaParametry parametry = Master.Parametry;
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = "dbo.[AK_ROZWIAZANIA_UMOWY_CP_LIST]";
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A missing CONNECTION_STRING session entry makes ToString throw a
                    // NullReferenceException, which the catch below reports.
                    cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    //parametry
                    cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                    cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                    cmd.Parameters.Add(new SqlParameter("@P_IMIE", SqlDbType.VarChar, 20));
                    cmd.Parameters.Add(new SqlParameter("@P_NAZWISKO", SqlDbType.VarChar, 30));
                    cmd.Parameters.Add(new SqlParameter("@P_NR_KARTOTEKI", SqlDbType.VarChar, 50));
                    cmd.Parameters.Add(new SqlParameter("@P_PESEL", SqlDbType.VarChar, 11));
                    cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
                    cmd.Parameters.Add(new SqlParameter("@P_AKTUALNE", SqlDbType.VarChar, 1));
                    cmd.Parameters.Add(new SqlParameter("@P_MIESIAC", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 2, 0, "", DataRowVersion.Current, null));
                    cmd.Parameters.Add(new SqlParameter("@P_ROK", SqlDbType.Decimal, 9, ParameterDirection.Input, false, 4, 0, "", DataRowVersion.Current, null));
                    cmd.Parameters.Add(new SqlParameter("@P_STATUS", SqlDbType.VarChar, 12));
                    cmd.Parameters.Add(new SqlParameter("@P_DATA_OD", SqlDbType.DateTime, 4));
                    cmd.Parameters.Add(new SqlParameter("@P_DATA_DO", SqlDbType.DateTime, 4));

                    // The unboxing cast throws if ID_FIRMY is missing or not a Guid, and the catch
                    // reports it.
                    cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)(Session["ID_FIRMY"]);
                    if (parametry.ID_MPZ_JEST)
                    {
                        cmd.Parameters["@P_ID_MPZ"].Value = parametry.ID_MPZ;
                    }
                    else
                    {
                        cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                    }
                    // An empty name is sent as SQL NULL instead of as an empty string; the
                    // surname, record number and PESEL follow the same rule.
                    if (parametry.IMIE != "")
                    {
                        cmd.Parameters["@P_IMIE"].Value = parametry.IMIE;
                    }
                    else
                    {
                        cmd.Parameters["@P_IMIE"].Value = DBNull.Value;
                    }
                    if (parametry.NAZWISKO != "")
                    {
                        cmd.Parameters["@P_NAZWISKO"].Value = parametry.NAZWISKO;
                    }
                    else
                    {
                        cmd.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                    }
                    if (parametry.NR_KARTOTEKI != "")
                    {
                        cmd.Parameters["@P_NR_KARTOTEKI"].Value = parametry.NR_KARTOTEKI;
                    }
                    else
                    {
                        cmd.Parameters["@P_NR_KARTOTEKI"].Value = DBNull.Value;
                    }
                    if (parametry.PESEL != "")
                    {
                        cmd.Parameters["@P_PESEL"].Value = parametry.PESEL;
                    }
                    else
                    {
                        cmd.Parameters["@P_PESEL"].Value = DBNull.Value;
                    }
                    // The boolean always becomes "T" or "N", so this parameter is never NULL.
                    if (parametry.AKTUALNE)
                    {
                        cmd.Parameters["@P_AKTUALNE"].Value = "T";

                    }
                    else
                    {
                        cmd.Parameters["@P_AKTUALNE"].Value = "N";
                    }
                    // Only null maps to DBNull here; an empty STATUS is passed as an empty string,
                    // unlike the text filters above.
                    if (parametry.STATUS != null)
                    {
                        cmd.Parameters["@P_STATUS"].Value = parametry.STATUS;

                    }
                    else
                    {
                        cmd.Parameters["@P_STATUS"].Value = DBNull.Value;
                    }
                    // The "is DateTime" test is false when DATA_OD holds null, so an unset date
                    // goes out as DBNull.
                    if (parametry.DATA_OD is DateTime)
                    {
                        cmd.Parameters["@P_DATA_OD"].Value = parametry.DATA_OD;

                    }
                    else
                    {
                        cmd.Parameters["@P_DATA_OD"].Value = DBNull.Value;
                    }
                    if (parametry.DATA_DO is DateTime)
                    {
                        cmd.Parameters["@P_DATA_DO"].Value = parametry.DATA_DO;
                    }
                    else
                    {
                        cmd.Parameters["@P_DATA_DO"].Value = DBNull.Value;
                    }


                    string errMsg = "";
                    // GetTable fills the typed table that dvWypRozw wraps (see
                    // InitializeComponent). On failure the return also skips the selection and
                    // button logic at the end of this method.
                    if (!DataMod.Data.GetTable(cmd, dsWspolpracaCP.AK_ROZWIAZANIA_UMOWY_CP_LIST, ref errMsg))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(errMsg);
                        return;
                    }
                    else
                    {
                        // The sort string joins column and direction from ViewState, for example
                        // "NAZWISKO ASC" on the first load.
                        dvWypRozw.Sort = SortingCol + " " + SortingDir;
                        gvRozwiazania.DataSource = dvWypRozw;
                        gvRozwiazania.DataBind();
                    }
                }
                catch (Exception ee)
                {
                    // The message and stack trace are shown; the selection code below still runs
                    // on the rows the grid already holds.
                    lblError.Text = Wspolne.FormatJQueryError(ee.Message + " " + ee.StackTrace);
                }

            }
            // SelectedIndex is a row on the current page. If it points past the last row, for
            // example 7 on a page that now has 3 rows, it is cleared.
            if (gvRozwiazania.SelectedIndex > gvRozwiazania.Rows.Count - 1)
            {
                gvRozwiazania.SelectedIndex = -1;
            }

            // When rows exist, a cleared selection falls back to row 0, so the buttons always
            // describe a selected row. With no rows every button stays disabled.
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
        /// The column whose SortExpression equals SortingCol gets a silver background; all others
        /// get Color.Empty, which clears an earlier highlight.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (int i = 0; i < gvRozwiazania.Columns.Count; i++)
            {
                if (gvRozwiazania.Columns[i].SortExpression == SortingCol)
                {
                    gvRozwiazania.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                }
                else
                {
                    gvRozwiazania.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
                }
            }

        }

        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            Odswiez();
        }

        /// <summary>
        /// Every button starts disabled and the add button hidden, so any early return leaves
        /// nothing enabled.
        /// </summary>
        private void UstawPrzyciski(GridViewRow gvr)
        {

            // ustawienie przycisków

            btnEdytuj.Enabled = false;
            btnUsun.Enabled = false;
            btnDodaj.Enabled = false;

            btnDodaj.Visible = false;

            // sprawdzenie czy użytkownik ma prawo do wprowadzania i usuwania rekordów 
            string errMsg = "";
            // User functions are read again on every call, so rights change without a new session.
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dt = DataMod.Data.OdswiezFunkcjeUzytkownika(ref errMsg);
            // A non-empty errMsg means the read failed; the return leaves edit and delete disabled
            // even when a row is selected.
            if (errMsg != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + errMsg);
                return;
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                // sprawdź czy dodawanie
                DataRow[] drs = dt.Select("KOD = 'PAK'");
                // Either function code "PAK" or, failing that, "KJ" enables and shows the add
                // button; with neither it stays hidden.
                if (drs != null && drs.Length > 0)
                {
                    btnDodaj.Enabled = true;
                    btnDodaj.Visible = true;
                }
                else
                {
                    // sprawdź czy dostęp do kadr
                    drs = dt.Select("KOD = 'KJ'");
                    if (drs != null && drs.Length > 0)
                    {
                        btnDodaj.Enabled = true;
                        btnDodaj.Visible = true;
                    }
                }
            }

            if (gvr != null)
            {

                // The row is rebuilt from the grid's DataKeys at this page-relative index, so it
                // sees only the key fields the grid keeps, not the whole data row.
                RozwiazaniaCPRow rozw_CP = new RozwiazaniaCPRow(gvRozwiazania.DataKeys, gvr.RowIndex);

                // jeżeli nie zatwierdzone przez PAK lub KJ to można edytować i usunąć
                // jeżeli tylko zatwierdzone przez PAK to mogą edytować i usunąć jeżeli ma uprawnienia KJ

                //wszyscy
                //edytowanie jeżeli nie podpisane przez PAK
                //edytowanie jeżeli podpisane przez PAK i brak podpisu KJ
                //usunięcie jeżli nie podpisane przez PAK
                //usunięcie jeżeli podpisane przez PAK i brak podpisu KJ
                btnEdytuj.Enabled = true;
                // DateTime.MinValue stands for an empty date. The edit button ends up enabled in
                // every branch; only its text changes, and btnEdytuj_Click reads that text to pick
                // edit or browse mode. Example: DATA_WYPELNIENIA set, no KJ acceptance, PAK "T",
                // KJ "N". The first branch fails on the date, the second on KJ, the third and
                // fourth on empty later dates, so the text becomes "Przeglądaj".
                if(rozw_CP.DATA_WYPELNIENIA <= DateTime.MinValue && rozw_CP.DATA_AKCEPTACJI_KJ <= DateTime.MinValue && (rozw_CP.PAK=="T" || rozw_CP.KJ=="T"))
                {
                    // jeżeli dowolny ma uprawnienia pak lub kj to pozwól edytować
                    btnEdytuj.Text = "Edytuj";
                    btnEdytuj.Enabled = true;
                }
                else if(rozw_CP.DATA_WYPELNIENIA > DateTime.MinValue && rozw_CP.DATA_AKCEPTACJI_KJ <= DateTime.MinValue && rozw_CP.KJ=="T")
                {
                    // jak zatwierdzony przez PAK a nie zatwierdzony przez KJ to edytuj jeżeli użytkownik ma uprawnienia KJ
                    btnEdytuj.Text = "Edytuj";
                    btnEdytuj.Enabled = true;
                }
                else if(rozw_CP.DATA_AKCEPTACJI_KJ > DateTime.MinValue && rozw_CP.DATA_AKCEPTACJI_PRW <= DateTime.MinValue && rozw_CP.PRW=="T")
                {
                    //jeżeli zatwierdzony po KJ jeszcze nie przekazany do zatwierdzenia przez Prezesa to edytuj prezesowi
                    btnEdytuj.Text = "Edytuj";
                    btnEdytuj.Enabled = true;
                }
                //jezeli do opinii zarzadu po KJ to edytuj/przeglad w zaleznosci od uprawnien
                else if(rozw_CP.DO_OPINII_ZARZ_PO_KJ == "T" && rozw_CP.DATA_AKCEPTACJI_PRW > DateTime.MinValue && rozw_CP.DATA_AKCEPTACJI_ZA <= DateTime.MinValue && rozw_CP.DATA_ODRZUCENIA_ZA <= DateTime.MinValue && rozw_CP.ZARZ=="T")
                {
                    //jeżeli zatwierdzony po KJ to edytuj dla zarządy
                    btnEdytuj.Text = "Edytuj";
                    // This case needs all of these: the board-opinion flag "T", a PRW acceptance
                    // date, no board acceptance or rejection date, and ZARZ "T".
                    btnEdytuj.Enabled = true;
                }
                else
                {
                    // jak przejdzie przez wszystkie prawa wszyscy
                    btnEdytuj.Text = "Przeglądaj";
                    // Any row not matched above opens read-only. The text must stay equal to the
                    // literal tested in btnEdytuj_Click.
                    btnEdytuj.Enabled = true;
                }

                //definiowanie usuwania

                if(rozw_CP.DATA_WYPELNIENIA <= DateTime.MinValue && rozw_CP.DATA_AKCEPTACJI_KJ <= DateTime.MinValue)
                {
                    // jeżeli dowolny ma uprawnienia pak lub kj to pozwól usunać
                    if(rozw_CP.PAK=="T" || rozw_CP.KJ=="T")
                    {
                        // With neither date set, delete needs PAK or KJ. With DATA_WYPELNIENIA set
                        // and no KJ acceptance, it needs KJ. Once KJ has accepted, delete stays
                        // disabled.
                        btnUsun.Enabled = true;
                    }
                }
                else if(rozw_CP.DATA_WYPELNIENIA > DateTime.MinValue && rozw_CP.DATA_AKCEPTACJI_KJ <= DateTime.MinValue && rozw_CP.KJ=="T")
                {
                    // jak zatwierdzony przez PAK a nie zatwierdzony przez KJ to usunać jeżeli użytkownik ma uprawnienia KJ
                    btnUsun.Enabled = true;
                    
                }
                else
                {
                    btnUsun.Enabled = false;
                }

            }
        }

        /// <summary>
        /// Clearing the stored row means the target page gets no earlier selection. Redirect with
        /// true ends the current response, so nothing after it runs.
        /// </summary>
        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // określ źródło z jakiego wchodzimy na ekran wypowiedzenia/rozwiązania (LISTA)
            Session.Remove("ROZW_CP_ROW");
            Response.Redirect("AdmWspUmowyCP.aspx?ZRODLO=ROZWIAZANIE_CP", true);
        }

        protected void btnEdytuj_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedRow is null when no row is selected; the resulting
                // NullReferenceException is caught and shown instead of redirecting.
                Session["ROZW_CP_ROW"] = new RozwiazaniaCPRow(gvRozwiazania.DataKeys, gvRozwiazania.SelectedRow.RowIndex);
            }
            catch (Exception ee)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wiersza (btnEdytuj_Click): " + ee.ToString());
                return;
            }


            if (Session["ROZW_CP_ROW"] != null)
            {
                // The mode comes from the button text set by UstawPrzyciski, so the two literals
                // must stay identical.
                if(btnEdytuj.Text == "Przeglądaj")
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=PRZEGLADAJ", true);
                }
                else
                {
                    Response.Redirect("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=EDYTUJ", true);
                }
            }
        }

        protected void btnUsuń_Click(object sender, EventArgs e)
        {


            try
            {
                // Same row capture as btnEdytuj_Click. The details page receives the row through
                // the session and the action through AKCJA=USUN.
                Session["ROZW_CP_ROW"] = new RozwiazaniaCPRow(gvRozwiazania.DataKeys, gvRozwiazania.SelectedRow.RowIndex);
            }
            catch (Exception ee)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu wiersza (btnUsuń_Click): " + ee.ToString());
                return;
            }


            if (Session["ROZW_CP_ROW"] != null)
            {
                Response.Redirect("AdmWypowiedzenieRozwiazanieCPSzczegoly.aspx?AKCJA=USUN", true);

            }


        }

        //------------------------------------------------------------------------
        // SORTOWANIE TABELI
        //------------------------------------------------------------------------
        // właściwość dla SortingCol
        private string SortingCol
        {
            // When nothing is in ViewState, the default is "NAZWISKO". Values kept in ViewState
            // survive postbacks of this page only.
            get
            {
                if (ViewState["SortingCol"] != null)
                    return ViewState["SortingCol"].ToString();
                else
                    return "NAZWISKO";
            }
            set
            {
                ViewState["SortingCol"] = value;
            }
        }

        // właściwość dla SortingDir
        public string SortingDir
        {
            // When nothing is in ViewState, the default is "ASC". Together with SortingCol it
            // forms the DataView sort string.
            get
            {
                if (ViewState["SortingDir"] != null)
                    return ViewState["SortingDir"].ToString();
                else
                    return "ASC";
            }
            set
            {
                ViewState["SortingDir"] = value;
            }
        }



        /// <summary>
        /// SelectedIndex is kept across page changes; Odswiez clears it if the new page has fewer
        /// rows, then falls back to row 0.
        /// </summary>
        protected void gvRozwiazania_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            gvRozwiazania.PageIndex = e.NewPageIndex;
            Odswiez();
        }

        /// <summary>
        /// Raised by the "Select$n" postback that UstawWiersz puts on each row's click, so the
        /// buttons follow the clicked row.
        /// </summary>
        protected void gvRozwiazania_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawPrzyciski(gvRozwiazania.SelectedRow);
        }

        protected void gvRozwiazania_Sorting(object sender, GridViewSortEventArgs e)
        {

            // A new column starts ascending, and a repeated click on the same column flips the
            // direction. Example: NAZWISKO ASC, click NAZWISKO → DESC, then click PESEL → PESEL
            // ASC.
            if (e.SortExpression != SortingCol)
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if (SortingDir == "ASC")
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }
            // Clearing the selection makes Odswiez select the first row of the re-sorted data
            // instead of keeping a stale index.
            gvRozwiazania.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

   

        private void UstawWiersz(GridViewRow gvr)
        {
            if (gvr.RowType == DataControlRowType.DataRow)
            {

                // RowState is a flags value, so a selected alternating row is matched by the
                // combined value. States such as Edit do not match either branch and fall to the
                // last case.
                if (gvr.RowState == DataControlRowState.Selected || gvr.RowState == (DataControlRowState.Selected | DataControlRowState.Alternate))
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

                // Passing true registers "Select$index" for event validation; without that, the
                // postback sent by the row click would fail validation.
                gvr.Attributes["onclick"] = this.ClientScript.GetPostBackClientHyperlink(this.gvRozwiazania, "Select$" + gvr.RowIndex.ToString(), true);

            }

        }

        protected override void OnInit(EventArgs e)
        {
            // The DataView and dataset are created before base.OnInit, so they exist before
            // Page_Load or any handler calls Odswiez.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// The DataView is tied to the typed table that Odswiez fills, so binding the grid to
        /// dvWypRozw shows the sorted rows. The en-US Locale sets the culture the dataset uses for
        /// its string comparisons.
        /// </summary>
        private void InitializeComponent()
        {
            this.dvWypRozw = new System.Data.DataView();
            this.dsWspolpracaCP = new DsWspolpracaCP();
            ((System.ComponentModel.ISupportInitialize)(this.dvWypRozw)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            this.dvWypRozw.Table = this.dsWspolpracaCP.AK_ROZWIAZANIA_UMOWY_CP_LIST;
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            ((System.ComponentModel.ISupportInitialize)(this.dvWypRozw)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
        }


    }
}
