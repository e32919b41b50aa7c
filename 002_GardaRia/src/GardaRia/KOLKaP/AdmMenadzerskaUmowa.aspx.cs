/*
 * Shows the contract types returned by the S_UMOW_LIST stored procedure in a sortable grid and,
 * when one is selected, writes its attributes into a row kept in session before redirecting back
 * to the calling page. Page_Load takes the connection string from session and, on the first
 * request only, fills the grid and highlights the sorted column. Header clicks toggle column and
 * direction, both kept in ViewState, and then reload the grid. The STRONA request parameter picks
 * the target: the extension page gets the WSP_PU_ROW row updated, while the default path updates
 * ZATRUDNIENIE_ROW and its addresses, copies address and earlier-contract data, and sets the
 * rights flag and mandatory provisions.
 */
namespace GardaRia.KOLKaP
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using GalleLio.KOLKaP.Kadry.Forms;
    using GardaRia.KOLKaP.Class;
    using GardaRia.KOLKaP.Class.Wspolpraca;
    using System.Data.SqlClient;
    using static GardaRia.KOLKaP.Class.Zatrudnienie;

	/// <summary>
    /// Klasa strony wyboru umowy dla zatrudnienia w ramach ADMINISTRACJI
	/// </summary>
	public class AdmZatrudnienieUmowy : System.Web.UI.Page
	{

        #region Formularze

        /// <summary>
        /// Typed dataset whose S_UMOW_LIST table is filled by Odswiez; dvUmowy is a view over that
        /// table, and its Sort is set before the grid is bound.
        /// </summary>
        protected GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        protected System.Data.DataView dvUmowy;
        #endregion

        #region Połączenie z bazą danych

        /// <summary>
        /// Built with a design-time connection string in InitializeComponent, which Page_Load and
        /// Odswiez replace with the session value before cmdSUmow runs on it.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        protected System.Data.SqlClient.SqlCommand cmdSUmow;
        #endregion
        #region Buttony
        #endregion

        #region Controlsy
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Button btnPowrot;
        protected System.Web.UI.WebControls.DataGrid dgUmowy;
        protected System.Web.UI.WebControls.Label lblError;
        #endregion

        #region Formularz

        protected void Page_Load(object sender, System.EventArgs e)
        {
            #region Connection string
            // Without a session connection string the page writes the no-session message and
            // stops, so no grid is loaded and no handler below gets usable data.
            if (this.Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = this.Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                this.Response.Write(Wspolne.noSession);
                return;
            }
            #endregion
            #region Odczyt danych
            // Runs only on the first request; on postbacks the grid is rebuilt from view state,
            // and sorting reloads data through dgUmowy_SortCommand instead.
            if (!this.IsPostBack) //gdy jest pierwszy raz
            {
                this.Odswiez();
                this.ZaznaczKolumne();
            }
            #endregion
        }

        #endregion

        #region Procedury

        #region MetodyOdswierzania

        /// <summary>
        /// Wczytuje umowy
        /// </summary>
        private void Odswiez()
        {
            #region Connection string
            // Repeated here because Odswiez is also called from the sort handler, not only after
            // Page_Load.
            if (this.Session["CONNECTION_STRING"] != null)
            {
                this.conn.ConnectionString = this.Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                this.Response.Write(Wspolne.noSession);
                return;
            }
            #endregion
            try
            {
                // Reset to DBNull on every call so an id set on an earlier call does not remain;
                // only a call from the extension page supplies the previous contract's dictionary
                // id.
                this.cmdSUmow.Parameters["@P_ID_UMOWY_SLOWNIK_OLD"].Value = System.DBNull.Value;
                if (Request.Params["STRONA"] == "AdmWspPrzedluzenieSzczegoly.aspx")
                {
                    // The extension row must already be in session under WSP_PU_ROW; the cast
                    // fails otherwise, and the exception ends up in lblError through the catch
                    // below.
                    PrzedluzenieRow row = (PrzedluzenieRow)Session["WSP_PU_ROW"];
                    cmdSUmow.Parameters["@P_ID_UMOWY_SLOWNIK_OLD"].Value = row.ID_UMOWY_SLOWNIK;
                }
                // Unboxing a missing ID_FIRMY session value throws, which the catch turns into an
                // error message instead of a grid.
                this.cmdSUmow.Parameters["@P_ID_FIRMY"].Value = (Guid)this.Session["ID_FIRMY"];
                this.cmdSUmow.Parameters["@P_DODANIE_WWW"].Value = "T";
                string err = "";
                // GetTable reports failure by returning false and filling err; the grid is then
                // left unbound and only the message is shown.
                if (!DataMod.Data.GetTable(this.cmdSUmow, this.dsZatrudnienie.S_UMOW_LIST, ref err))
                {
                    this.lblError.Text = Wspolne.FormatError(err);
                    return;
                }

                // With nothing in ViewState this yields "NAZWA ASC", so the first load is sorted
                // by name ascending.
                this.dvUmowy.Sort = this.SortingCol + " " + this.SortingDir;
                this.dgUmowy.DataBind();
            }
            catch (Exception e)
            {
                // Any exception, including a failed session cast, is shown with its message and
                // stack trace rather than propagated.
                this.lblError.Text = Wspolne.FormatError(e.Message + " " + e.StackTrace);
            }
        }
        #endregion

        #region MetodyWspomagające

        /// <summary>
        /// Metoda zmieniająca kolor sortowanej kolumny
        /// </summary>
        private void ZaznaczKolumne()
        {
            // Every column is visited so that the previously highlighted one is reset to an empty
            // colour when the sort column changes.
            for (int i = 0; i < this.dgUmowy.Columns.Count; i++)
            {
                if (this.dgUmowy.Columns[i].SortExpression == this.SortingCol)
                {
                    this.dgUmowy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                }
                else
                {
                    this.dgUmowy.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// Uzupełnia adres aktualnie wybranego typu danymi adresowymi pracownika tego samego typu, jeżeli kod pocztowy jest pusty
        /// </summary>
        private void PrzepiszAdres()
        {
            // Both the employment row and the address set must be in session; otherwise the method
            // does nothing.
            if (Session["ZATRUDNIENIE_ROW"] != null && Session["ZATRUDNIENIE_ADRESY_ROW"] != null)
            {
                ZatrudnienieRow zr = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                Adresy adresy = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];

                AdresyRow adresDanegoTypu;
                // Same rule as in dgUmowy_ItemCommand: invoice-type contracts for non-managers, or
                // managers running a business, use the invoice address, and all others use the
                // residence address.
                if ((zr.FAKTURA.ToUpper() == "T" && zr.MENADZERSKA.ToUpper() != "T") || zr.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                {
                    //adres faktura / niebedacy menadzerem
                    adresDanegoTypu = adresy.AdresDrukowanyNaFakturze;
                }
                else
                {
                    //adres zwykly / zwolniony ze zleceniobiorstwa
                    adresDanegoTypu = adresy.AdresZamieszkania;
                }

                // The id is compared as upper-case text against the empty Guid, so copying from
                // the employee's stored addresses happens only when an ID_KTH_ALT is set.
                if (zr.ID_KTH_ALT.ToString().ToUpper() != System.Guid.Empty.ToString().ToUpper())
                {
                    // A postal code made only of spaces and hyphens, for example " - ", counts as
                    // empty and triggers copying.
                    if (adresDanegoTypu == null || adresDanegoTypu.KOD_POCZTOWY == null || adresDanegoTypu.KOD_POCZTOWY.Replace(" ", "").Replace("-", "") == "")
                    {
                        //przepisuje
                        string err = "";
                        // A separate connection is created from the session string for this lookup
                        // instead of reusing conn.
                        SqlConnection connKadry = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                        SqlCommand cmdAdresy = new SqlCommand
                        {
                            Connection = connKadry,
                            CommandType = CommandType.StoredProcedure,
                            CommandText = "dbo.[PRACOWNICY_ADRESY_LIST]",
                            Parameters = {
                                {"@P_ID_KTH_ALT", SqlDbType.UniqueIdentifier}
                            }
                        };
                        cmdAdresy.Parameters["@P_ID_KTH_ALT"].Value = zr.ID_KTH_ALT;
                        DataTable dt = new DataTable();
                        if (!DataMod.Data.GetTable(cmdAdresy, dt, ref err))
                        {
                            lblError.Text = Wspolne.FormatError(err);

                            return;
                        }
                        // Rows are scanned in the order returned; the first one with the wanted
                        // address type and a non-empty postal code is copied, and break stops
                        // there.
                        if (dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (dt.Rows[i]["ID_TYPU_ADRESU_PERSONEL"].ToString().ToUpper() == adresDanegoTypu.ID_TYPU_ADRESU_PERSONEL.ToString().ToUpper() && dt.Rows[i]["KOD_POCZTOWY"].ToString().Replace(" ", "").Replace("-", "") != "")
                                {
                                    // A GMINA value of "<BRAK>" in any letter case is not copied,
                                    // so the address keeps its current municipality.
                                    if (dt.Rows[i]["GMINA"].ToString().ToUpper() != "<BRAK>")
                                    {
                                        adresDanegoTypu.GMINA = dt.Rows[i]["GMINA"].ToString();
                                    }
                                    // The type id is rewritten from the matched row, which already
                                    // equals the wanted type because of the comparison above.
                                    adresDanegoTypu.ID_TYPU_ADRESU_PERSONEL = new System.Guid(dt.Rows[i]["ID_TYPU_ADRESU_PERSONEL"].ToString());
                                    adresDanegoTypu.KOD_POCZTOWY = dt.Rows[i]["KOD_POCZTOWY"].ToString();
                                    adresDanegoTypu.KRAJ = dt.Rows[i]["KRAJ"].ToString();
                                    adresDanegoTypu.MIEJSCOWOSC = dt.Rows[i]["MIEJSCOWOSC"].ToString();
                                    adresDanegoTypu.NR_DOMU = dt.Rows[i]["NR_DOMU"].ToString();
                                    adresDanegoTypu.NR_FAKSU = dt.Rows[i]["NR_FAKSU"].ToString();
                                    adresDanegoTypu.NR_LOKALU = dt.Rows[i]["NR_LOKALU"].ToString();
                                    adresDanegoTypu.NR_TELEFONU = dt.Rows[i]["NR_TELEFONU"].ToString();
                                    adresDanegoTypu.POCZTA = dt.Rows[i]["POCZTA"].ToString();
                                    adresDanegoTypu.POWIAT = dt.Rows[i]["POWIAT"].ToString();
                                    adresDanegoTypu.SKRYTKA_POCZTOWA = dt.Rows[i]["SKRYTKA_POCZTOWA"].ToString();
                                    adresDanegoTypu.ULICA = dt.Rows[i]["ULICA"].ToString();
                                    adresDanegoTypu.WOJEWODZTWO = dt.Rows[i]["WOJEWODZTWO"].ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Kod wygenerowany przez Web Form Designera
        /// <summary>
        /// Wymagana metoda obsługi projektanta.
        /// Nie należy modyfikować jej zawartości za pomocą edytora kodu.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            this.InitializeComponent();
            // InitializeComponent runs first, so the components and the dgUmowy event handlers
            // exist before the base Init processing.
            base.OnInit(e);
        }

        /// <summary>
        /// Metoda inicjalizująca
        /// </summary>
        /// <remarks>
        /// Metoda generowana graficznie przez projektant
        /// </remarks>
        private void InitializeComponent()
        {
            //inicjalizajca komponentów
            #region Inicjalizacja komponentów

            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.dvUmowy = new System.Data.DataView();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdSUmow = new System.Data.SqlClient.SqlCommand();

            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).BeginInit();
            this.dgUmowy.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgUmowy_ItemCreated);
            this.dgUmowy.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgUmowy_ItemCommand);
            this.dgUmowy.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgUmowy_SortCommand);
            this.dgUmowy.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgUmowy_ItemDataBound);

            #endregion

            //inicjalizajca właściwośi komponentów
            #region Inicjalizacja właściwości komponentów

            // dsZatrudnienie
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            // dvUmowy
            this.dvUmowy.Table = this.dsZatrudnienie.S_UMOW_LIST;
            // conn
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=app_user;data source=dbserver.example;persist security info=True;initial catalog=LanriZo_TEST;password=";

            // cmdSUmowy
            this.cmdSUmow.CommandText = "dbo.[S_UMOW_LIST]";
            this.cmdSUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdSUmow.Connection = this.conn;
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DOMYSLNA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_FAKTURA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZUS", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PRACA", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ZLECENIE", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DZIELO", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DODANIE_WWW", System.Data.SqlDbType.VarChar, 1));
            this.cmdSUmow.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK_OLD", System.Data.SqlDbType.UniqueIdentifier));

            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dvUmowy)).EndInit();
            #endregion

        }
        #endregion

        #region Obsługa zdarzeń datagrida

        #region Przyciski datagrida
        /// <summary>
        /// Zaznaczanie wiersza w datagridzie z umowami
        /// </summary>
        private void dgUmowy_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {

            #region Zaznaczanie wiersza
            // DataGrid renders an empty cell as "&nbsp;". Rows without an id in column 1 cannot be
            // selected.
            if (e.CommandName == "Select" && e.Item.Cells[1].Text != "&nbsp;")
            {
                // A call from the extension page updates WSP_PU_ROW; any other STRONA value, or
                // none, updates the employment row.
                if (Request.Params["STRONA"] == "AdmWspPrzedluzenieSzczegoly.aspx")
                {
                    // The session object is changed in place, so the calling page sees these
                    // values after the redirect.
                    PrzedluzenieRow pr = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                    // Cell 1 must hold Guid text; the Guid constructor throws for any other
                    // format.
                    pr.ID_UMOWY_SLOWNIK_NEW = new Guid(e.Item.Cells[1].Text);
                    if (e.Item.Cells[3].Text != "&nbsp;")
                    {
                        // For example, cells holding "ABC  " and "Zlecenie" give "(ABC) Zlecenie";
                        // when cell 3 is empty the old name is kept.
                        pr.NAZWA_NEW = "(" + e.Item.Cells[2].Text.TrimEnd() + ") " + e.Item.Cells[3].Text;
                    }
                    // Cells 5 to 8 and 10 carry the contract flags; cell 9 is copied only on the
                    // employment path.
                    pr.FAKTURA = e.Item.Cells[5].Text;
                    pr.PRACA = e.Item.Cells[6].Text;
                    pr.ZLECENIE = e.Item.Cells[7].Text;
                    pr.DZIELO = e.Item.Cells[8].Text;
                    pr.MENADZERSKA = e.Item.Cells[10].Text;
                    // The period ids are cleared because a period chosen under the previous
                    // contract need not fit the new one.
                    pr.ID_OKRESU_UMOWY = System.Guid.Empty;
                    pr.ID_OKRESU = System.Guid.Empty;

                    // The true argument ends the response, so no code after the redirect runs for
                    // this request.
                    Response.Redirect(Request["STRONA"].ToString() + "?AKCJA=ODSWIEZ", true);
                }
                else
                {
                    // The employment row must already be in session; this path does not check for
                    // null.
                    ZatrudnienieRow zr = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                    //przepisuje dane z umowy
                    zr.ID_UMOWY_SLOWNIK = new Guid(e.Item.Cells[1].Text);
                    if (e.Item.Cells[3].Text != "&nbsp;")
                    {
                        zr.NAZWA_UMOWY = "(" + e.Item.Cells[2].Text.TrimEnd() + ") " + e.Item.Cells[3].Text;
                    }
                    zr.FAKTURA = e.Item.Cells[5].Text;
                    zr.PRACA = e.Item.Cells[6].Text;
                    zr.ZLECENIE = e.Item.Cells[7].Text;
                    zr.DZIELO = e.Item.Cells[8].Text;
                    zr.PIT11_8B = e.Item.Cells[9].Text;
                    zr.MENADZERSKA = e.Item.Cells[10].Text;
                    zr.MENADZERSKA_DZIALALNOSC = e.Item.Cells[11].Text;
                    zr.STAZ = e.Item.Cells[12].Text;
                    zr.ID_OKRESU_UMOWY = System.Guid.Empty;
                    zr.ID_OKRESU = System.Guid.Empty;
                    // Cells 11 to 13 are copied only on this path, together with cell 9 above.
                    zr.NA_GODZINE = e.Item.Cells[13].Text;

                    // The address set is adjusted so that the address type required by the chosen
                    // contract exists, using the same rule as PrzepiszAdres.
                    Adresy ade = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
                    // Invoice branch: a residence address is retyped as the invoice address when
                    // only it exists, and a new empty invoice address with a fresh id tied to
                    // ID_WNIOSKU is added when neither exists.
                    if ((zr.FAKTURA.ToUpper() == "T" && zr.MENADZERSKA.ToUpper() != "T") || zr.MENADZERSKA_DZIALALNOSC.ToUpper() == "T")
                    {
                        //adres faktura / niebedacy menadzerem
                        if (ade.AdresDrukowanyNaFakturze == null && ade.AdresZamieszkania != null)
                        {
                            ade.AdresZamieszkania.ID_TYPU_ADRESU_PERSONEL = Adresy.AdresDrukowanyNaFakturzeGuid;
                        }
                        else if (ade.AdresDrukowanyNaFakturze == null)
                        {
                            // nadanie nowego ID
                            AdresyRow ar = new AdresyRow();
                            ar.ID_ADRESU = System.Guid.NewGuid();

                            // operacje na adresie
                            ar.ID_TYPU_ADRESU_PERSONEL = Adresy.AdresDrukowanyNaFakturzeGuid;
                            ar.ID_WNIOSKU = zr.ID_WNIOSKU;
                            ade.Add(ar);
                        }

                        // When ADRES_INNY is "N" the residence address is dropped, leaving only
                        // the invoice address.
                        if (zr.ADRES_INNY != null && zr.ADRES_INNY == "N")
                        {
                            ade.AdresZamieszkania = null;
                        }
                    }
                    else
                    {
                        // Non-invoice branch: ADRES_INNY is forced to "N", an existing invoice
                        // address is retyped as residence or a new residence row is added, and the
                        // invoice address is then cleared.
                        zr.ADRES_INNY = "N";
                        //adres zwykly / zwolniony ze zleceniobiorstwa
                        if (ade.AdresDrukowanyNaFakturze != null && ade.AdresZamieszkania == null)
                        {
                            ade.AdresDrukowanyNaFakturze.ID_TYPU_ADRESU_PERSONEL = Adresy.AdresZamieszkaniaGuid;
                        }
                        else if (ade.AdresZamieszkania == null)
                        {
                            // nadanie nowego ID
                            AdresyRow ar = new AdresyRow();
                            ar.ID_ADRESU = System.Guid.NewGuid();

                            // operacje na adresie
                            ar.ID_TYPU_ADRESU_PERSONEL = Adresy.AdresZamieszkaniaGuid;
                            ar.ID_WNIOSKU = zr.ID_WNIOSKU;
                            ade.Add(ar);
                        }
                        ade.AdresDrukowanyNaFakturze = null;

                    }

                    // The position is cleared here and restored only if PrzepiszZAktualnejUmowy
                    // finds a current contract that has one.
                    zr.ID_STANOWISKA = Guid.Empty;
                    zr.NAZWA_STANOWISKA = "";
                    // Runs after the address type has been settled above, so it fills the address
                    // the new contract actually uses.
                    PrzepiszAdres();

                    //poprzednia umowa
                    zr.ID_UMOWY_POPRZEDNIEJ = Guid.Empty;                    
                    // Copies scope, provisions, cost place, amounts and a follow-on period from
                    // the employee's current contract of this type, if one exists.
                    PrzepiszZAktualnejUmowy(new Guid(e.Item.Cells[1].Text));

                    // Called after all contract fields are set, because the rights decision is
                    // computed from the updated row.
                    UstawCheckboxZmianyPraw(zr);
                    UstawInnePostanowieniaUmowy();

                    // The chosen dictionary id is passed in the query string along with the
                    // refresh action.
                    Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ&ID_UMOWY_SLOWNIK=" + e.Item.Cells[1].Text, true);
                }

            }
            #endregion

        }

        /// <summary>
        /// Sortowanie w gridzie z listą umów
        /// </summary>
        private void dgUmowy_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            #region sortowanie datagrida
            // A new column starts ascending and a repeat click on the same column flips the
            // direction; for example, clicking NAZWA twice on first load goes ASC, then DESC.
            if (e.SortExpression != this.SortingCol)
            {
                this.SortingCol = e.SortExpression;
                this.SortingDir = "ASC";
            }
            else
            {
                if (this.SortingDir == "ASC")
                    this.SortingDir = "DESC";
                else
                    this.SortingDir = "ASC";
            }
            // The selection is cleared because row positions change after re-sorting.
            this.dgUmowy.SelectedIndex = -1;
            this.ZaznaczKolumne();
            // Odswiez re-reads the data and rebinds with the new sort; the highlight is already
            // set by the line above.
            this.Odswiez();
            #endregion
        }
        #endregion

        #region Metody datagrida
        private void dgUmowy_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

        }

        /// <summary>
        /// Metoda, która informuje przy próbie dodania umowy typu zlecenie, że istnieje już umowa danego typu zlecenie
        /// </summary>
        private void dgUmowy_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only data rows are checked; header, footer and separator rows have no select button
            // or id.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                // The confirm prompt is added only when cell 0 holds a button, cell 1 has an id,
                // cell 7 (the commission flag) is "T", and the employee already has such a
                // contract; this means one database query for each qualifying row.
                if (e.Item.Cells[0] != null && e.Item.Cells[0].Controls[0] != null && e.Item.Cells[0].Controls[0] is Button
                    && e.Item.Cells[1] != null && e.Item.Cells[1].Text != "&nbsp;"
                    && e.Item.Cells[7] != null && e.Item.Cells[7].Text.ToUpper() == "T"
                    && this.SprawdzCzyJestUmowa(new Guid(e.Item.Cells[1].Text)))
                {
                    (e.Item.Cells[0].Controls[0] as Button).Attributes.Add("OnClick", "javascript: return confirm('Istnieje umowa tego typu, dane tej umowy zostaną przepisane do formularza.');");
                }
            }

        }
        #endregion

        #region Metody
        /// <summary>
        /// Metoda SprawdzCzyJestUmowa
        /// 
        /// Metoda sprawdza czy jest umowa o danym id
        /// </summary>
        /// <param name="idUmowySlownik">id sprawdzanej umowy</param>
        /// <returns>true, jeżeli jest taka umowa</returns>
        private bool SprawdzCzyJestUmowa(Guid idUmowySlownik)
        {
            // Without an employment row in session there is no employee to check, so false is
            // returned.
            if (this.Session["ZATRUDNIENIE_ROW"] == null)
            {
                return false;
            }

            ZatrudnienieRow zr = (ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];
            // A new employee with an empty id cannot have existing contracts, so the query is
            // skipped and false is returned.
            if (zr.ID_PRACOWNIKA != Guid.Empty)
            {
                SqlCommand cmdAktWspUm = new SqlCommand
                {
                    Connection = new SqlConnection(this.Session["CONNECTION_STRING"].ToString()),
                    CommandText = "dbo.[AK_UMOWY_ZLECENIA_LIST]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters = {
                                    {"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16},
                                    {"@P_ID_UMOWY_SLOWNIK", SqlDbType.UniqueIdentifier, 16}
                              }

                };
                string err = "";
                System.Data.DataTable dt = new System.Data.DataTable();

                cmdAktWspUm.Parameters["@P_ID_PRACOWNIKA"].Value = zr.ID_PRACOWNIKA;
                cmdAktWspUm.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = idUmowySlownik;

                // On a query error the message is shown and false is returned, so the row gets no
                // confirm prompt.
                if (!DataMod.Data.GetTable(cmdAktWspUm, dt, ref err))
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania istnienia umowy zlecenia: " + err);
                    return false;
                }

                // Any returned row counts as an existing contract.
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Metoda przepisuje dane z aktualnej umowy tego samego typu
        /// </summary>
        private bool PrzepiszZAktualnejUmowy(Guid idUmowySlownik)
        {
            if (this.Session["ZATRUDNIENIE_ROW"] == null)
            {
                return false;
            }

            ZatrudnienieRow zr = (ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];
            // Copying applies only to commission contracts of an existing employee; in every other
            // case the method still returns true with the row unchanged.
            if (zr.ZLECENIE == "T" && zr.ID_PRACOWNIKA != Guid.Empty)
            {
                SqlCommand cmdAktWspUm = new SqlCommand
                {
                    Connection = new SqlConnection(this.Session["CONNECTION_STRING"].ToString()),
                    CommandText = "dbo.[AK_UMOWY_ZLECENIA_LIST]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters = {
                                    {"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier, 16},
                                    {"@P_ID_UMOWY_SLOWNIK", SqlDbType.UniqueIdentifier, 16}
                              }

                };
                string err = "";
                System.Data.DataTable dt = new System.Data.DataTable();

                cmdAktWspUm.Parameters["@P_ID_PRACOWNIKA"].Value = zr.ID_PRACOWNIKA;
                cmdAktWspUm.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = idUmowySlownik;

                if (!DataMod.Data.GetTable(cmdAktWspUm, dt, ref err))
                {
                    this.lblError.Text = Wspolne.FormatError("Błąd podczas sprawdzania istnienia umowy zlecenia: " + err);
                    return false;
                }

                if (dt.Rows.Count > 0)
                {
                    // Only the first returned row is used when several exist.
                    zr.ZAKRES_PRAC = dt.Rows[0]["ZAKRES_PRAC"].ToString();
                    zr.INNE_POSTANOWIENIA = dt.Rows[0]["INNE_POSTANOWIENIA"].ToString();

                    zr.ID_MPZ = new Guid(dt.Rows[0]["ID_MPZ"].ToString());
                    zr.NAZWA_MPZ = dt.Rows[0]["NAZWA_MPZ"].ToString();

                    // Nullable columns are copied only when present, so a null keeps the row's
                    // current value; a null ID_STANOWISKA therefore leaves the position cleared by
                    // dgUmowy_ItemCommand.
                    if (dt.Rows[0]["KWOTA_WYDRUK"] != DBNull.Value)
                    {
                        zr.KWOTA_WYDRUK = dt.Rows[0]["KWOTA_WYDRUK"].ToString();
                    }

                    if (dt.Rows[0]["ID_STANOWISKA"] != DBNull.Value)
                    {
                        zr.ID_STANOWISKA = new Guid(dt.Rows[0]["ID_STANOWISKA"].ToString());
                        zr.NAZWA_STANOWISKA = dt.Rows[0]["NAZWA_STANOWISKA"].ToString();
                    }

                    if (dt.Rows[0]["ID_MIEJSCA_PRZECHOW"] != DBNull.Value)
                    {
                        zr.ID_MIEJSCA_PRZECHOW = new Guid(dt.Rows[0]["ID_MIEJSCA_PRZECHOW"].ToString());
                        zr.NAZWA_MIEJSCA_PRZECHOW = dt.Rows[0]["NAZWA_MIEJSCA_PRZECHOW"].ToString();
                    }

                    if (dt.Rows[0]["WYNAGRODZENIE"] != DBNull.Value)
                    {
                        zr.WYNAGRODZENIE = Convert.ToDecimal(dt.Rows[0]["WYNAGRODZENIE"].ToString());
                    }

                    // Both ends of the old period are needed to derive the new one; otherwise the
                    // dates are left as they are.
                    if (dt.Rows[0]["DATA_DO"] != DBNull.Value && dt.Rows[0]["DATA_OD"] != DBNull.Value)
                    {
                        DateTime dataOdStara = Convert.ToDateTime(dt.Rows[0]["DATA_OD"].ToString());
                        DateTime dataDoStara = Convert.ToDateTime(dt.Rows[0]["DATA_DO"].ToString());

                        // The new period starts the day after the old one ended.
                        zr.DATA_OD = dataDoStara.AddDays(1);

                        // When the old end is the last day of its month, the length is counted in
                        // whole months: an old period over months 1 to 3 of one year gives m = 3,
                        // so the new period runs from the first of month 4 to the last day of
                        // month 6.
                        if (dataDoStara.Month != dataDoStara.AddDays(1).Month)
                        {
                            //przepisuje
                            int m = dataDoStara.Month + (dataDoStara.Year * 12) - (dataOdStara.Month + (dataOdStara.Year * 12)) + 1;
                            zr.DATA_DO = dataDoStara.AddDays(1).AddMonths(m).AddDays(-1);
                        }
                        else
                        {
                            // Otherwise the length is counted in days: old days 10 to 40 of one
                            // year give m = 30, so the new period runs from day 41 to day 71.
                            int m = 0;
                            if (dataDoStara.Year > dataOdStara.Year)
                            {
                                // Across a year boundary, 365 minus the start day plus the end day
                                // approximates the day span.
                                m = 365 - dataOdStara.DayOfYear + dataDoStara.DayOfYear;
                            }
                            else
                            {
                                m = dataDoStara.DayOfYear - dataOdStara.DayOfYear;
                            }

                            zr.DATA_DO = dataDoStara.AddDays(1 + m);
                        }
                    }
                }
            }

            // Also returns true when no contract was found or nothing was copied.
            return true;
        }

        /// <summary>
        /// Metoda UstawCheckboxZmianyPraw
        /// 
        /// Metoda dostosowuje wartość checkboxa do sytuacji
        /// </summary>
        /// <param name="zr">Bieżący formularz zatrudnienia</param>
        private void UstawCheckboxZmianyPraw(ZatrudnienieRow zr)
        {
            string err = "";
            // CzyZmieniacPrawa is reached through the static import of Zatrudnienie and uses this
            // page's conn; it reports problems through err.
            bool zmianaPraw = CzyZmieniacPrawa(zr, conn, ref err);
            // On error the flag is left as it was and only the message is shown.
            if (err != "")
            {
                this.lblError.Text = Wspolne.FormatError(err);
                return;
            }

            //jeżeli nie ma zmiany prac to wszytkie prawa pracownicze zostają
            if (zmianaPraw)
            {
                // "N" lets the rights be changed; "T" keeps the existing employee rights when no
                // change is needed.
                zr.NIE_ZMIENIAJ_PRAW = "N";
            }
            else
            {
                zr.NIE_ZMIENIAJ_PRAW = "T";
            }
        }
        #endregion

        #region Buttony i ButtonClik

        /// <summary>
        /// Powrót do strony wywołującej bez wybierania umowy
        /// </summary>
        protected void btnPowrot_Click(object sender, System.EventArgs e)
        {
            // Returns to the caller without touching any session row, so the previously chosen
            // contract stays in place.
            if (Request.Params["STRONA"] == "AdmWspPrzedluzenieSzczegoly.aspx")
            {
                Response.Redirect(Request["STRONA"].ToString() + "?AKCJA=ODSWIEZ", true);
            }
            else
            {
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
            }
        }

        #endregion

        /// <summary>
        /// Metoda UstawInnePostanowieniaUmowy
        /// 
        /// Metoda ustawia obowiązkowe postanowienia umowy zlecenia
        /// </summary>
        private void UstawInnePostanowieniaUmowy()
        {
            // Without an employment row in session there is nothing to fill.
            if (this.Session["ZATRUDNIENIE_ROW"] == null)
            {
                return;
            }
            ZatrudnienieRow zr = (ZatrudnienieRow)this.Session["ZATRUDNIENIE_ROW"];
            // Mandatory provisions are loaded only for commission contracts; for other types the
            // field keeps its earlier value.
            if (zr.ZLECENIE == "T")
            {
                string obo = "";
                SqlCommand cmdPos = new SqlCommand
                {
                    CommandText = "dbo.S_POSTANOWIEN_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Parameters = {
                        {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                        {"@P_OBOWIAZKOWE", SqlDbType.Char, 1}
                    },
                    Connection = new SqlConnection(this.Session["CONNECTION_STRING"].ToString())
                };

                cmdPos.Parameters["@P_ID_FIRMY"].Value = this.Session["ID_FIRMY"];
                cmdPos.Parameters["@P_OBOWIAZKOWE"].Value = "T";

                DataTable dt = new DataTable();
                string err = "";
                // The boolean result is not used; failure is detected through err below.
                DataMod.Data.GetTable(cmdPos, dt, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas odczytywania obowiązkowych warunków umowy: " + err);
                    return;
                }

                // Provision texts are joined in the order the procedure returns them, with no
                // separator added.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    obo += dt.Rows[i]["TRESC"].ToString();
                }

                // Replaces any earlier mandatory provisions on the row rather than appending to
                // them.
                zr.INNE_POSTANOWIENIA_OBOWIAZKOWE = obo;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Metoda przechowująca aktualnie sortowaną kolumnę
        /// </summary>
        private string SortingCol
        {
            get
            {
                // ViewState keeps the value across postbacks of this page; "NAZWA" is used until a
                // header is clicked.
                if (this.ViewState["SortingCol"] != null)
                    return this.ViewState["SortingCol"].ToString();
                return "NAZWA";
            }
            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }
        /// <summary>
        /// Metoda przechowująca kierunek sortowania
        /// </summary>
        public string SortingDir
        {
            get
            {
                // Defaults to ascending until dgUmowy_SortCommand stores a direction.
                if (this.ViewState["SortingDir"] != null)
                    return this.ViewState["SortingDir"].ToString();
                return "ASC";
            }
            set
            {
                this.ViewState["SortingDir"] = value;
            }
        }
        #endregion
    }
}
