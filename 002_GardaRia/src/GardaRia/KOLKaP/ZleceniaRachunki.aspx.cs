/*
 * Lists bills for commission contracts, filtered by person, year, month, unit and status, and lets
 * the user add a bill for the selected contract or download a bill as a PDF. Page_Load checks the
 * session and sets the connection string; on first load it also fills the filters, using search
 * parameters kept in Session when present. Odswiez runs the list procedure, binds the grid and
 * then calls UstawPrzyciski to prepare the buttons and the amount popup. Two Session entries carry
 * state between requests: ZLEC_RACH_PARAMETRY holds the last refreshed search and ZLEC_RACH_ROW
 * holds the selected contract row. The grid's ItemDataBound copies the selected row's amount and
 * hour limits into hidden text boxes, and btnKwotaAkceptuj_Click reads them back on the next
 * postback before inserting the bill through a stored procedure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Code-behind page. Its controls are protected fields that ASP.NET assigns from the markup,
    /// and its data objects are created in InitializeComponent, which OnInit calls.
    /// </summary>
    public class ZleceniaRachunki : System.Web.UI.Page
    {
        /// <summary>
        /// View over the UMOWY_ZLECENIA_RACHUNKI_LIST table of dsZleceniaRachunki. Odswiez sets its
        /// Sort from SortingCol and SortingDir before each grid bind.
        /// </summary>
        protected System.Data.DataView dvRachunkiZlecenia;
        /// <summary>
        /// Connection shared by the commands created in InitializeComponent and by the insert
        /// command. Its connection string is assigned only in Page_Load after a successful session
        /// check.
        /// </summary>
        protected System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// List stored procedure. Odswiez fills every filter parameter from the page controls and
        /// sends DBNull for empty ones.
        /// </summary>
        protected System.Data.SqlClient.SqlCommand cmdUmowyZleceniaRachunkiList;
        protected System.Data.SqlClient.SqlCommand cmdUmowyZleceniaRachunkiBatch;
        /// <summary>
        /// Typed dataset whose list table receives the procedure result and is the table behind
        /// dvRachunkiZlecenia.
        /// </summary>
        protected GardaRia.KOLKaP.DsZleceniaRachunki dsZleceniaRachunki;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl textAreaPopUp;
        protected System.Web.UI.WebControls.Label lblOpis;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.TextBox tbNazwisko;
        protected System.Web.UI.WebControls.TextBox tbImie;
        protected System.Web.UI.WebControls.TextBox tbPesel;
        protected System.Web.UI.WebControls.TextBox tbNrKartoteki;
        protected System.Web.UI.WebControls.LinkButton btnOdswiez;
        protected System.Web.UI.WebControls.TextBox tbRok;
        protected System.Web.UI.WebControls.Label lblMiesiac;
        protected System.Web.UI.WebControls.DropDownList ddlMiesiac;
        protected System.Web.UI.WebControls.Label lblJednostka;
        protected System.Web.UI.WebControls.DropDownList ddlJednostka;
        protected System.Web.UI.WebControls.Label lblStatus;
        protected System.Web.UI.WebControls.DropDownList ddlStaus;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnKwota;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnDrukuj;
        protected System.Web.UI.WebControls.LinkButton btnKwotaAkceptuj;
        protected System.Web.UI.WebControls.Label lblRachunkiZlecenia;
        protected System.Web.UI.WebControls.DataGrid dgRachunkiZlecenia;
        protected System.Web.UI.WebControls.TextBox tbKwotaTmp;
        /// <summary>
        /// Holds "T" when the selected row is settled net. Together with tbKwotaMin, tbKwotaMax,
        /// tbKwotaBruttoMin and tbKwotaBruttoMax, it is filled in dgRachunkiZlecenia_ItemDataBound
        /// and read in btnKwotaAkceptuj_Click. The limits checked on insert are therefore those of
        /// the row bound on the previous request.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbRozliczenieNetto;
        protected System.Web.UI.WebControls.TextBox tbKwotaMin;
        protected System.Web.UI.WebControls.TextBox tbKwotaMax;
        protected System.Web.UI.WebControls.TextBox tbKwotaBruttoMin;
        protected System.Web.UI.WebControls.TextBox tbKwotaBruttoMax;
        protected System.Web.UI.WebControls.TextBox tbLiczbaGodzinMax;
        protected System.Web.UI.WebControls.TextBox tbMinGodz;
        protected System.Web.UI.WebControls.TextBox tbLiczbaGodzinTmp;
        /// <summary>
        /// Receives "" or "disabled" from UstawPrzyciski, depending on whether the selected row
        /// allows editing the amount.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbEdycja;
        /// <summary>
        /// "T"/"N" flags written by UstawPrzyciski that tell the page whether the popup shows
        /// minutes (tbMinutyPokaz) and hours (tbGodzinyPokaz).
        /// </summary>
        protected System.Web.UI.WebControls.TextBox tbMinutyPokaz;
        protected System.Web.UI.WebControls.TextBox tbGodzinyPokaz;
        protected System.Web.UI.WebControls.TextBox tbId;
        protected System.Web.UI.WebControls.TextBox tbIdRok;
        protected System.Web.UI.WebControls.TextBox tbIdMiesiac;
        protected System.Web.UI.WebControls.TextBox tbStawkaGodzinowa;
        protected System.Web.UI.WebControls.Label lblKwotaBruttoNetto;
        protected System.Web.UI.WebControls.TextBox tbPopUpKwota;
        protected System.Web.UI.WebControls.Label lblStawkaZaGodzine;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divGodziny;
        protected System.Web.UI.WebControls.TextBox tbPopUpLiczbaGodzin;
        protected System.Web.UI.WebControls.DropDownList ddlPopUpLiczbaMinut;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblPopUpMinuty;
        protected System.Web.UI.WebControls.Label lblPopUpKomunikat;
        protected System.Web.UI.HtmlControls.HtmlAnchor btnPopUpOk;
        protected System.Web.UI.WebControls.LinkButton btnPopUpAnuluj;
        protected System.Web.UI.WebControls.TextBox tbRachunekDataWyplaty;
        protected System.Web.UI.WebControls.Label lblDataWyplatyInfo;
        protected System.Web.UI.WebControls.LinkButton btnRachunekDrukuj;
        protected System.Web.UI.WebControls.LinkButton btnRachunekZamknij;

        /// <summary>
        /// Runs on every request before the click and grid handlers. Those handlers rely on conn
        /// having its connection string set here.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // If the session check fails, the method returns and nothing else on the page is
            // prepared for this request.
            if (Wspolne.SprawdzSesje(this, this.ViewState))
            {
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                // nie ma sesji
                return;
            }

            //' wyzeruj current
            Session["ZLEC_RACH_DATA"] = null;

            // On first load only, the filters default to the current year and month and to the
            // second status entry. Values from a saved search then override these defaults.
            if (IsPostBack == false)
            {
                //' mpz
                OdswiezMPZ();

                //' rok
                tbRok.Text = DateTime.Now.Year.ToString();

                //' miesiac bieżący
                ddlMiesiac.SelectedValue = DateTime.Now.Month.ToString();

                //' w typowym użyciu domyślnie rachunki do wypłacenia/wypłacone
                ddlStaus.SelectedIndex = 1;

                // 'jeśli są zapamietane dane z ostatniego wyszukiwania to odczytaj i ustaw
                if (!(Session["ZLEC_RACH_PARAMETRY"] == null))
                {
                    // Restores the last search saved by Odswiez. Unit, status and month are
                    // applied only when the saved value exists in the matching drop-down, because
                    // setting SelectedValue to a value the list does not contain throws.
                    ZleceniaRachunkiParametry zrp =
                        ((ZleceniaRachunkiParametry) (Session["ZLEC_RACH_PARAMETRY"]));
                    tbNazwisko.Text = zrp.NAZWISKO;
                    tbImie.Text = zrp.IMIE;
                    tbPesel.Text = zrp.PESEL;
                    tbNrKartoteki.Text = zrp.NR_KARTOTEKI;
                    tbRok.Text = zrp.ROK.ToString();
                    // The unit is restored only when the saved parameters report that a unit was
                    // present in the search.
                    if ((zrp.ID_MPZ_JEST
                                && Data.DdlZawieraWartosc(ddlJednostka, zrp.ID_MPZ.ToString())))
                    {
                        ddlJednostka.SelectedValue = zrp.ID_MPZ.ToString();
                    }

                    if (((zrp.STATUS.ToString() != "") 
                                && Data.DdlZawieraWartosc(ddlStaus, zrp.STATUS.ToString())))
                    {
                        ddlStaus.SelectedValue = zrp.STATUS.ToString();
                    }

                    if (((zrp.MIESIAC.ToString() != "") 
                                && Data.DdlZawieraWartosc(ddlMiesiac, zrp.MIESIAC.ToString())))
                    {
                        ddlMiesiac.SelectedValue = zrp.MIESIAC.ToString();
                    }
                }

                //' liczba godzin - parametr
                string se = "";
                string sf = "";
                // Reads the hours option into se, with any error text in sf. On failure the error
                // is written straight into the response and loading continues. Column 12 is then
                // hidden unless se is "T" in any letter case, and a null se also hides it.
                if (!Data.OdczytajOpcje("ZLECENIA_LICZBA_GODZIN", ref sf, ref se))
                {
                    Response.Write(Wspolne.FormatJQueryError(("Błąd podczas odczytu parametru ZLECENIA_LICZBA_GODZIN: " + sf)));
                }

                //' jeśli true pokaż pole godzina we wierszach
                dgRachunkiZlecenia.Columns[12].Visible = ((se?.ToUpper() == "T"));
                
                // ' wydruk
                if ((ConfigurationManager.AppSettings["ZENDERIO_URL"] == null))
                {
                    // Without a ZENDERIO_URL setting, the print button opens the print page in a
                    // new window, passing ZRODLO with this page as the source. With the setting,
                    // it shows a client dialog whose server side is btnRachunekDrukuj_Click.
                    btnDrukuj.Attributes.Add("onClick", string.Concat("javascript:window.open('AdmZatrudnienieUmowaZlecenieRachunekWydruk.aspx?ZRODLO=ZleceniaRachunki.aspx','_blank','toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=50,top=50');"));
                }
                else
                {
                    btnDrukuj.Attributes.Add("onClick", "javascript:showDialogRachunek();");
                }

                //' data
                UstawDateWyplaty();
            }
        }

        /// <summary>
        /// Fills the unit drop-down with the active units of the session's company. On failure the
        /// error goes to lblError and the list is left unbound, so all units are unfiltered in
        /// later searches.
        /// </summary>
        private void OdswiezMPZ()
        {
            //' odczytaj dostepne mpz
            string se = "";
            // Parameters keyed by procedure parameter name. Data.MpzFunkce fills tdt, which is
            // bound with NAZWA as text and ID_MPZ as value.
            System.Collections.SortedList tsp = new SortedList();
            tsp["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            tsp["P_WSZYSTKIE"] = 1;
            tsp["P_AKTYWNE"] = "T";
            DataTable tdt = new DataTable();

            if (!Data.MpzFunkce(tsp, tdt, ref se))
            {
                lblError.Text = Wspolne.FormatJQueryError((se));
                return;
            }

            ddlJednostka.DataSource = tdt;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        /// <summary>
        /// Re-queries the list from the filters, binds the grid, saves the search and keeps
        /// ZLEC_RACH_ROW consistent with the new rows. Every step sits in one try block, so any
        /// conversion or cast failure ends in the catch below with its message in lblError.
        /// </summary>
        private void Odswiez()
        {
            try
            {
                // The company comes from the session; a missing ID_FIRMY entry makes the cast
                // throw into the outer catch.
                cmdUmowyZleceniaRachunkiList.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                if ((tbImie.Text != ""))
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_IMIE"].Value = tbImie.Text;
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_IMIE"].Value = System.DBNull.Value;
                }

                if ((tbNazwisko.Text != ""))
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_NAZWISKO"].Value = tbNazwisko.Text;
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_NAZWISKO"].Value = System.DBNull.Value;
                }

                if ((tbNrKartoteki.Text != ""))
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_NR_KARTOTEKI"].Value = tbNrKartoteki.Text;
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_NR_KARTOTEKI"].Value = System.DBNull.Value;
                }

                if ((tbPesel.Text != ""))
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_PESEL"].Value = tbPesel.Text;
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_PESEL"].Value = System.DBNull.Value;
                }

                // Only the year gets its own format check. Text such as "20x4" shows the year
                // error and leaves the method at once, before binding and before UstawPrzyciski.
                try
                {
                    if ((tbRok.Text != ""))
                    {
                        cmdUmowyZleceniaRachunkiList.Parameters["@P_ROK"].Value = Convert.ToInt32(tbRok.Text);
                    }
                    else
                    {
                        cmdUmowyZleceniaRachunkiList.Parameters["@P_ROK"].Value = System.DBNull.Value;
                    }

                }
                catch
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowy format roku.");
                    return;
                }

                // The unit value is parsed as a Guid; a value that is not a GUID throws and is
                // reported by the outer catch.
                if (((ddlJednostka.SelectedValue != null) 
                            && ddlJednostka.SelectedValue != ""))
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_ID_MPZ"].Value = new Guid(ddlJednostka.SelectedValue.ToString());
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;
                }

                // Both an empty status and "0" send DBNull, so the zero entry of the status list
                // applies no status filter.
                if (((ddlStaus.SelectedValue != null) 
                            && (ddlStaus.SelectedValue != "" && ddlStaus.SelectedValue != "0")))
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_STATUS"].Value = ddlStaus.SelectedValue.ToString();
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_STATUS"].Value = System.DBNull.Value;
                }

                if (((ddlMiesiac.SelectedValue != null) 
                            && ddlMiesiac.SelectedValue != ""))
                {
                    // The month value is converted with Convert.ToInt32; non-numeric text ends in
                    // the outer catch.
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_MIESIAC"].Value = Convert.ToInt32(ddlMiesiac.SelectedValue.ToString());
                }
                else
                {
                    cmdUmowyZleceniaRachunkiList.Parameters["@P_MIESIAC"].Value = System.DBNull.Value;
                }

                string ts = "";

                // Data.GetTable fills the typed table. On failure its message comes back in ts and
                // the method returns without rebinding.
                if (!Data.GetTable(cmdUmowyZleceniaRachunkiList, dsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LIST, ref ts))
                {
                    lblError.Text = Wspolne.FormatJQueryError((ts.ToString()));
                    return;
                }

                // The sort must be set before DataBind. During binding, ItemDataBound runs for
                // each row and may replace ZLEC_RACH_ROW with the matching row's current cells.
                dvRachunkiZlecenia.Sort = (SortingCol + (" " + SortingDir));
                dgRachunkiZlecenia.DataBind();
                lblRachunkiZlecenia.Visible = true;
                // The label shows the number of rows returned, for example "Zlecenia rachunki
                // (12)".
                lblRachunkiZlecenia.Text = ("Zlecenia rachunki (" 
                                + (dsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LIST.Rows.Count + ")"));

                //' parametry wyszukiwania do pamieci
                ZleceniaRachunkiParametry zrp = new ZleceniaRachunkiParametry(ddlJednostka.SelectedValue, tbNrKartoteki.Text, tbImie.Text, tbNazwisko.Text, tbPesel.Text, ddlStaus.SelectedValue,
                    tbRok.Text, ddlMiesiac.SelectedValue);

                // The saved search is what Page_Load restores on a later first load, and what
                // UstawPrzyciski and btnKwotaAkceptuj_Click read the year and month from. Filter
                // edits made after the last refresh therefore do not affect an insert.
                Session["ZLEC_RACH_PARAMETRY"] = zrp;

                //' Checking whether the row in Session is present in the refreshed list
                bool isSessionRowPresentInList__1 = false;
                // Checks whether the stored contract is still in the result. It compares the
                // stored ID_UMOWY with each row's ID_UMOWY string converted to a Guid; a row value
                // that is not a GUID throws into the outer catch.
                if (!(Session["ZLEC_RACH_ROW"] == null))
                {
                    ZleceniaRachunkiRow zrr =
                        ((ZleceniaRachunkiRow) (Session["ZLEC_RACH_ROW"]));
                    List<DsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LISTRow> tempDefiningInSwitchDefiningTable = dsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LIST.Where(x => new Guid(x.ID_UMOWY) == zrr.ID_UMOWY).ToList();
                    if (((tempDefiningInSwitchDefiningTable != null) 
                                && (tempDefiningInSwitchDefiningTable.Count > 0)))
                    {
                        isSessionRowPresentInList__1 = true;
                    }
                }

                // If no row is selected or the row from Session is not in the list, the first row gets selected
                if (dsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LIST.Rows.Count > 0)
                {
                    // Selects the first row when the grid has no selected index, nothing is
                    // stored, or the stored contract is no longer listed. For example, after
                    // switching to another unit the old contract disappears and row 0 becomes the
                    // selection. The row object is built from item 0's cells, then the grid is
                    // bound again so ItemDataBound highlights that row and refreshes the hidden
                    // limit fields.
                    if ((dgRachunkiZlecenia.SelectedIndex == -1 
                                || (Session["ZLEC_RACH_ROW"] == null || isSessionRowPresentInList__1 == false)))
                    {
                        dgRachunkiZlecenia.SelectedIndex = 0;
                        Session["ZLEC_RACH_ROW"] = new ZleceniaRachunkiRow(dgRachunkiZlecenia.SelectedItem.Cells);
                        dvRachunkiZlecenia.Sort = (SortingCol + (" " + SortingDir));
                        dgRachunkiZlecenia.DataBind();
                    }
                }

                // With an empty result, both the grid selection and the stored row are cleared, so
                // UstawPrzyciski leaves both buttons disabled.
                if (dsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LIST.Rows.Count <= 0)
                {
                    dgRachunkiZlecenia.SelectedIndex = -1;
                    Session["ZLEC_RACH_ROW"] = null;
                }

                //' Parametry wypłaty
                UstawDateWyplaty();
            }
            catch (Exception ex)
            {
                // The message includes the full exception text, stack trace included.
                lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas odświeżania: " + ex.ToString()));
            }

            // Runs after the catch as well, so the buttons follow the stored row even after a
            // failed refresh. The early returns above skip it.
            UstawPrzyciski();
        }

        // Ustawia stan przycisków w zależności od wybranego wiersza umowy
        private void UstawPrzyciski()
        {
            //' na pocztaku wszystkie nieaktywne
            btnKwota.Disabled = true;
            // Both buttons start disabled. " btn-disabled" is appended only when the class lacks
            // it, so repeated calls do not stack the word.
            if (string.IsNullOrWhiteSpace(btnKwota.Attributes["class"]) || !btnKwota.Attributes["class"].Contains("btn-disabled")) btnKwota.Attributes["class"] += " btn-disabled";
            btnDrukuj.Disabled = true;
            if (string.IsNullOrWhiteSpace(btnDrukuj.Attributes["class"]) || !btnDrukuj.Attributes["class"].Contains("btn-disabled")) btnDrukuj.Attributes["class"] += " btn-disabled";

            // Without a stored row the buttons stay disabled and the popup fields keep their
            // previous values.
            if (!(Session["ZLEC_RACH_ROW"] == null))
            {
                //' wybrany wiersz umowy
                ZleceniaRachunkiRow zrr =
                    ((ZleceniaRachunkiRow) (Session["ZLEC_RACH_ROW"]));
                //     ' jeśli dodanie kwoty dla tej umowy jest możliwe
                if (zrr.DODANIE_KWOTY == true)
                {
                    // Removing " btn-disabled" with its leading space undoes the append above. The
                    // bare word is removed only when it appears without that space.
                    btnKwota.Disabled = false;
                    if (!string.IsNullOrWhiteSpace(btnKwota.Attributes["class"]))
                    {
                        if (btnKwota.Attributes["class"].Contains(" btn-disabled"))
                        {
                            btnKwota.Attributes["class"] = btnKwota.Attributes["class"].Replace(" btn-disabled", "");
                        }
                        else if (btnKwota.Attributes["class"].Contains("btn-disabled"))
                        {
                            btnKwota.Attributes["class"] = btnKwota.Attributes["class"].Replace("btn-disabled", "");
                        }
                    }
                }
                //     ' jeśli rachunek jest utworzony i nie jest anulowany to dostep do wydruku
                if ((zrr.DATA_UTWORZENIA > DateTime.MinValue && zrr.DATA_ANULOWANIA <= DateTime.MinValue))
                {
                    // Printing is enabled only for a bill that has a creation date and no
                    // cancellation date; DateTime.MinValue is compared as the empty date in both
                    // fields.
                    btnDrukuj.Disabled = false;
                    if (!string.IsNullOrWhiteSpace(btnDrukuj.Attributes["class"]))
                    {
                        if (btnDrukuj.Attributes["class"].Contains(" btn-disabled"))
                        {
                            btnDrukuj.Attributes["class"] = btnDrukuj.Attributes["class"].Replace(" btn-disabled", "");
                        }
                        else if (btnDrukuj.Attributes["class"].Contains("btn-disabled"))
                        {
                            btnDrukuj.Attributes["class"] = btnDrukuj.Attributes["class"].Replace("btn-disabled", "");
                        }
                    }
                }

                //' parametry do walidacji
                ZleceniaRachunkiParametry zrp =
                    ((ZleceniaRachunkiParametry) (Session["ZLEC_RACH_PARAMETRY"]));
                
                //' liczba godzin - parametr
                string se = "";
                string ts = "";
                // If the option cannot be read, the method returns after the buttons are set but
                // before the popup is prepared, and the error is shown.
                if (!Data.OdczytajOpcje("ZLECENIA_LICZBA_GODZIN", ref ts, ref se))
                {
                    lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas odczytu parametru ZLECENIA_LICZBA_GODZIN: " + ts));
                    return;
                }

                string msgDokladnoscMinut = "";
                int dokladnoscMinut = 0;
                // DokladnoscMinut writes its own error to lblError. Returning here leaves the
                // popup fields unchanged.
                if (!DokladnoscMinut(ref dokladnoscMinut, ref msgDokladnoscMinut))
                {
                    return;
                }

                // The hours section and minutes picker start hidden and the minutes flag starts at
                // "N". The block below turns them on only when its conditions hold.
                tbMinutyPokaz.Text = "N";
                divGodziny.Visible = false;
                ddlPopUpLiczbaMinut.Visible = false;
                lblPopUpMinuty.Visible = false;

                // divGodziny - wyświetlać tylko dla rachunków od stycznia 2017 (rok * 12 + miesiąc >= 24205)
                if ((se?.ToUpper() == "T" 
                            && ((zrp.ROK != null) 
                            && ((zrp.MIESIAC != null) 
                            && (!string.IsNullOrWhiteSpace(zrp.ROK.ToString()) 
                            && (!string.IsNullOrWhiteSpace(zrp.MIESIAC.ToString()) 
                            && (Convert.ToInt32(zrp.ROK) * 12 + Convert.ToInt32(zrp.MIESIAC) >= 24205)))))))
                {
                    // Requires the hours option "T" plus a year and month from the saved search,
                    // not from the row. For example, year 2017 with month 1 gives 2017*12+1 =
                    // 24205, so the section is shown; year 2016 with month 12 gives 24204, so it
                    // stays hidden. Minutes are offered only for a positive step.
                    OdswiezMinuty(dokladnoscMinut);
                    divGodziny.Visible = true;
                    tbMinutyPokaz.Text = (dokladnoscMinut > 0 ? "T" : "N");
                    ddlPopUpLiczbaMinut.Visible = dokladnoscMinut > 0;
                    lblPopUpMinuty.Visible = dokladnoscMinut > 0;
                }

                // ustaw wartość i możliwość edycji POP-UP
                // przeliczanie kwota * liczba godzin jeśli na godzinę
                if (zrr.NA_GODZINE == true)
                {
                    // Hourly contracts prefill the rate times the maximum hours, for example 25.00
                    // × 160 = 4000.00; other contracts prefill the contract amount. The "0.00"
                    // format uses the current culture's decimal separator.
                    tbPopUpKwota.Text = (zrr.KWOTA_UMOWY * zrr.LICZBA_GODZIN_MAX).ToString("0.00");
                }
                else
                {
                    tbPopUpKwota.Text = zrr.KWOTA_UMOWY.ToString("0.00");
                }

                // Hours start at the contract maximum and minutes at "0".
                tbPopUpLiczbaGodzin.Text = zrr.LICZBA_GODZIN_MAX.ToString();
                ddlPopUpLiczbaMinut.SelectedValue = "0";
                // Amount editing follows EDYCJA_KWOTY, both for the server-side text box and for
                // the flag passed to the page.
                tbEdycja.Text = (zrr.EDYCJA_KWOTY == true ? "" : "disabled");
                tbPopUpKwota.Enabled = zrr.EDYCJA_KWOTY;

                // czy wyświetlać pole liczby godzin
                tbGodzinyPokaz.Text = (se?.ToUpper() == "T" ? "T" : "N");

                // opis: kwota [brutto lub netto]
                lblKwotaBruttoNetto.Text = (zrr.ROZLICZENIE_NETTO == true ? "Kwota netto" : "Kwota brutto");

                // opis: stawka za godzinę
                lblStawkaZaGodzine.Text = ("(Stawka z umowy " 
                                + (zrr.KWOTA_UMOWY.ToString("0.00") + " zł za godzinę)"));
                // The hourly rate note is shown only for hourly contracts, though its text is
                // always set.
                lblStawkaZaGodzine.Visible = zrr.NA_GODZINE;

                // The amount button opens the popup through the client function PoleKwotaShow.
                btnKwota.Attributes.Add("onClick", "javascript:PoleKwotaShow();");
            }
        }

        /// <summary>
        /// Reads option ZLECENIA_LICZBA_GODZIN_DOKLADNOSC as the minute step and returns true on
        /// success. Both outputs are reset first, so any failure leaves a step of 0. A failed read
        /// or non-integer text (for example "abc"; "15" gives 15) writes an error to lblError and
        /// returns false.
        /// </summary>
        private bool DokladnoscMinut(ref int minutyDokladnosc, ref string minutyDokladnoscString)
        {
            minutyDokladnoscString = "";
            minutyDokladnosc = 0;
            string tsError = "";
            if (!Data.OdczytajOpcje("ZLECENIA_LICZBA_GODZIN_DOKLADNOSC", ref tsError, ref minutyDokladnoscString))
            {
                lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas odczytu parametru ZLECENIA_LICZBA_GODZIN_DOKLADNOSC: " + tsError));
                return false;
            }

            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text, and the catch reports it.
                minutyDokladnosc = Convert.ToInt32(minutyDokladnoscString);
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError(("Błąd konwersji dokładności minut: " + e.Message));
                return false;
            }

            return true;
        }

        // Uzupełnienie listy minut
        private void OdswiezMinuty(int minutyDokladnosc)
        {
            // dodajemy tylko gdy dokładność większa od zera
            if ((minutyDokladnosc > 0))
            {
                // Adds minute values from 0 in steps below 60. A step of 15 gives 0, 15, 30, 45; a
                // step of 7 gives 0, 7, …, 56; any step of 60 or more gives only 0. FindByValue
                // prevents duplicates, because the drop-down keeps its items across postbacks and
                // this method runs on each refresh.
                ddlPopUpLiczbaMinut.Visible = true;
                lblPopUpMinuty.Visible = true;

                //' wypełnij dropdown minutami w interwałach
                for (int i = 0; i < 60; i += minutyDokladnosc)
                {
                    // sprawdź czy item już istnieje
                    if (ddlPopUpLiczbaMinut.Items.FindByValue((i).ToString()) == null)
                    {
                        ddlPopUpLiczbaMinut.Items.Add((i).ToString());
                    }
                }
            }
            else
            {
                // A zero or negative step hides the minutes picker and adds nothing.
                ddlPopUpLiczbaMinut.Visible = false;
                lblPopUpMinuty.Visible = false;
            }
        }

        protected void btnOdswiez_Click(object sender, System.EventArgs e)
        {
            // Refreshes the list with the current filters and saves them as the new search.
            Odswiez();
        }

        // Tworzy rachunek
        protected void btnKwotaAkceptuj_Click(object sender, System.EventArgs e)
        {
            // Validates the popup input against the selected row and the saved search, then
            // inserts a bill and refreshes. Each failed check writes to lblError and returns
            // without touching the database.
            if (Wspolne.SprawdzSesje(this, this.ViewState) == false)
            {
                return;
            }

            //' pobierz kwote z okna popup
            string tsKwotaOkno = tbPopUpKwota.Text;

            decimal lcKwotaBrutto = default(decimal);
            try
            {
                // Commas and dots are both turned into the current culture's decimal separator, so
                // "1234,50" and "1234.50" parse the same. Text with both separators, or empty
                // text, fails and stops here.
                lcKwotaBrutto = Convert.ToDecimal(tsKwotaOkno.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError(("Błędny format kwoty " + ex.ToString()));
                return;
            }

            // Adding requires a search saved by Odswiez and a stored row.
            if ((Session["ZLEC_RACH_PARAMETRY"] == null))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów podczas dodawania rachunku.");
                return;
            }

            if ((Session["ZLEC_RACH_ROW"] == null))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wiersza podczas dodawania rachunku.");
                return;
            }

            //' pobierz parametry
            ZleceniaRachunkiParametry zrp =
                ((ZleceniaRachunkiParametry) (Session["ZLEC_RACH_PARAMETRY"]));
            ZleceniaRachunkiRow zrr =
                ((ZleceniaRachunkiRow) (Session["ZLEC_RACH_ROW"]));

            //' prawo do zatwierdzania przekroczeń
            string tsDostep = "";
            bool tbCzyMoze = false;

            // The right to approve exceedances lets entered hours exceed the maximum. Any text
            // left in tsDostep means the read failed. The same variable later carries the insert
            // error.
            tbCzyMoze = Prawa.Odczytaj("KA#RACHUNKI_ZLECENIA#ZATWIERDZANIE_PRZEKROCZEN", Prawa.Rodzaj.PRAWO_WYKONANIE, ref tsDostep);
            if (tsDostep != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas odczytu praw: " + tsDostep));
                return;
            }

            int tsLiczbaGodzin = 0;
            int tsLiczbaMinut = 0;
            string tsLiczbaGodzinString = tbPopUpLiczbaGodzin.Text;

            if (zrr.LICZBA_GODZIN_MAX > 0)
            {
                try
                {
                    // Hours must be a whole number: "8" parses, while "8,5" fails with the hours
                    // format error.
                    tsLiczbaGodzin = int.Parse(tsLiczbaGodzinString);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(("Błędny format liczby godzin " + ex.ToString()));
                    return;
                }

                // dokładność minut
                var msgDokladnoscMinut = "";
                var dokladnoscMinut = 0;
                if (!DokladnoscMinut(ref dokladnoscMinut, ref msgDokladnoscMinut))
                {
                    return;
                }

                // Minutes are read only when a minute step is configured; otherwise they stay 0.
                if (dokladnoscMinut > 0)
                {
                    try
                    {
                        tsLiczbaMinut = int.Parse(ddlPopUpLiczbaMinut.SelectedValue);
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError(("Błędny format liczby minut " + ex.ToString()));
                        return;
                    }
                }

                // Hours plus minutes/60 are compared with the maximum. With a maximum of 10, 9 h
                // 45 min gives 9.75 and passes, while 10 h 15 min gives 10.25 and is rejected
                // unless the user holds the right.
                if (((Convert.ToDecimal(tsLiczbaGodzin) + Convert.ToDecimal(tsLiczbaMinut) / new decimal(60)) 
                            > Convert.ToDecimal(zrr.LICZBA_GODZIN_MAX) && tbCzyMoze == false))
                {
                    lblError.Text = Wspolne.FormatJQueryError(("Maksymalna liczba godzin to " + zrr.LICZBA_GODZIN_MAX));
                    return;
                }
            }

            // wywołaj procedurę UMOWY_ZLECENIA_RACHUNKI_BATCH w trybie INSERT
            SqlCommand lcCommand = new SqlCommand();
            // The insert command is built on each click, on the shared connection, with parameters
            // for amounts, net amount, hours and minutes.
            lcCommand.CommandText = "dbo.UMOWY_ZLECENIA_RACHUNKI_BATCH";
            lcCommand.CommandType = System.Data.CommandType.StoredProcedure;
            lcCommand.Connection = conn;

            lcCommand.Parameters.Add("@P_ID_RACHUNKU", System.Data.SqlDbType.UniqueIdentifier);
            lcCommand.Parameters.Add("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier);
            lcCommand.Parameters.Add("@P_ROK", System.Data.SqlDbType.Int);
            lcCommand.Parameters.Add("@P_MIESIAC", System.Data.SqlDbType.Int);
            lcCommand.Parameters.Add("@P_KWOTA", System.Data.SqlDbType.Money);
            lcCommand.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12);
            lcCommand.Parameters.Add("@P_KWOTA_NETTO", System.Data.SqlDbType.Money, 12);
            lcCommand.Parameters.Add("@P_LICZBA_GODZIN", System.Data.SqlDbType.Int);
            lcCommand.Parameters.Add("@P_LICZBA_MINUT", System.Data.SqlDbType.Int);
            // Hours are sent as DBNull unless the contract has a positive maximum; only then are
            // hours and minutes set from the popup.
            lcCommand.Parameters["@P_LICZBA_GODZIN"].Value = System.DBNull.Value;
            if (zrr.LICZBA_GODZIN_MAX > 0)
            {
                lcCommand.Parameters["@P_LICZBA_GODZIN"].Value = tsLiczbaGodzin;
                lcCommand.Parameters["@P_LICZBA_MINUT"].Value = tsLiczbaMinut;
            }

            int tsRok = 0;
            try
            {
                // Year and month come from the saved search. Text that Convert.ToInt32 rejects is
                // shown in the error, with "null" substituted by Wspolne.IsNull when applicable.
                tsRok = Convert.ToInt32(zrp.ROK);
            }
            catch (Exception exception)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błędny rok " + Wspolne.IsNull(zrp.ROK, "null") + " " + exception);
                return;
            }

            int tsMiesiac = 0;
            try
            {
                tsMiesiac = Convert.ToInt32(zrp.MIESIAC);
            }
            catch (Exception exception)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błędny miesiąc " + Wspolne.IsNull(zrp.MIESIAC, "null") + " " + exception);
                return;
            }

            // A stored row with an empty contract id cannot get a bill.
            if ((zrr.ID_UMOWY == System.Guid.Empty))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak umowy " + Wspolne.IsNull(zrr.ID_UMOWY, "null"));
                return;
            }

            // The new bill's id is generated here, and the operation is INSERT.
            lcCommand.Parameters["@P_ID_RACHUNKU"].Value = Guid.NewGuid();
            lcCommand.Parameters["@P_ID_UMOWY"].Value = zrr.ID_UMOWY;
            lcCommand.Parameters["@P_ROK"].Value = tsRok;
            lcCommand.Parameters["@P_MIESIAC"].Value = tsMiesiac;
            lcCommand.Parameters["@P_OPERACJA"].Value = "INSERT";
            // The settlement type comes from the hidden flag. The gross branch sends the amount as
            // P_KWOTA with a DBNull net amount; the net branch does the reverse.
            if (!(tbRozliczenieNetto.Text == "T"))
            {
                // rozliczenie brutto, bierz pod uwagę kwote brutto
                decimal lcKwotaMin = default(decimal);
                decimal lcKwotaMax = default(decimal);
                string tsKwotaMin = "brak";
                string tsKwotaMax = "brak";

                try
                {
                    // An empty grid cell is rendered as "&nbsp;", so both that and empty text
                    // count as no limit. A missing minimum stays 0 and a missing maximum becomes
                    // the entered amount, and the message shows "brak" for missing bounds. For
                    // example, 1500 with a minimum of 1000 and no maximum passes.
                    if (((tbKwotaBruttoMin.Text != "") && (tbKwotaBruttoMin.Text != "&nbsp;")))
                    {
                        // Convert.ToDecimal uses the current culture. A value it cannot parse ends
                        // in the catch below.
                        lcKwotaMin = Convert.ToDecimal(tbKwotaBruttoMin.Text);
                        tsKwotaMin = lcKwotaMin.ToString();
                    }

                    if (((tbKwotaBruttoMax.Text != "") && (tbKwotaBruttoMax.Text != "&nbsp;")))
                    {
                        lcKwotaMax = Convert.ToDecimal(tbKwotaBruttoMax.Text);
                        tsKwotaMax = lcKwotaMax.ToString();
                    }
                    else
                    {
                        lcKwotaMax = lcKwotaBrutto;
                    }

                    //' porównywanie kwot, rozliczenie brutto na kwocie brutto
                    if ((((lcKwotaBrutto) >= (lcKwotaMin) 
                            && ((lcKwotaBrutto) <= (lcKwotaMax)))))
                    {
                        lcCommand.Parameters["@P_KWOTA"].Value = lcKwotaBrutto;
                        lcCommand.Parameters["@P_KWOTA_NETTO"].Value = System.DBNull.Value;
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError(("Dla tego typu umowy kwota brutto może wynosić min. " 
                                        + (tsKwotaMin + (" - max. " + tsKwotaMax))));
                        return;
                    }

                    //' sprawdź stawkę minimalną na godzinę jeśli umowa dotyczy rozliczenia na godziny i dodatkowo ustawiona jest stawka minimalna
                    if ((zrr.LICZBA_GODZIN_MAX > 0 && zrr.MIN_GODZ > 0 && Convert.ToDecimal(lcKwotaBrutto / tsLiczbaGodzin) < zrr.MIN_GODZ))
                    {
                        // The hourly minimum is checked only in the gross branch and divides by
                        // whole hours, ignoring minutes. For example, 1500 over 100 h is 15.00,
                        // below a MIN_GODZ of 20, so it is rejected. With 0 hours the decimal
                        // division throws and the catch reports it.
                        lblError.Text = Wspolne.FormatJQueryError(("Stawka minimalna za godzinę to " + zrr.MIN_GODZ.ToString("0.00")));
                        return;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas sprawdzania kwoty: " + ex.ToString()));
                    return;
                }
            }
            else
            {
                // rozliczenie netto, bierz pod uwagę kwote netto
                decimal lcKwotaMin = default(decimal);
                decimal lcKwotaMax = default(decimal);
                string tsKwotaMin = "brak";
                string tsKwotaMax = "brak";

                try
                {
                    if (((tbKwotaMin.Text != "") && (tbKwotaMin.Text != "&nbsp;")))
                    {
                        lcKwotaMin = Convert.ToDecimal(tbKwotaMin.Text);
                        tsKwotaMin = lcKwotaMin.ToString();
                    }

                    if (((tbKwotaMax.Text != "") && (tbKwotaMax.Text != "&nbsp;")))
                    {
                        lcKwotaMax = Convert.ToDecimal(tbKwotaMax.Text);
                        tsKwotaMax = lcKwotaMax.ToString();
                    }
                    else
                    {
                        // Net settlement uses the same defaults for missing bounds, with the net
                        // limits from tbKwotaMin and tbKwotaMax.
                        lcKwotaMax = lcKwotaBrutto;
                    }

                    //' porównywanie kwot, rozliczenie netto na kwocie netto
                    if ((((lcKwotaBrutto) >= (lcKwotaMin) 
                                && ((lcKwotaBrutto) <= (lcKwotaMax)))))
                    {
                        lcCommand.Parameters["@P_KWOTA"].Value = System.DBNull.Value;
                        lcCommand.Parameters["@P_KWOTA_NETTO"].Value = lcKwotaBrutto;
                    }
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError(("Dla tego typu umowy kwota netto może wynosić " 
                                        + (tsKwotaMin + (" - " + tsKwotaMax))));
                        return;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas sprawdzania kwoty: " + ex.ToString()));
                    return;
                }
            }

            // tsDostep is empty here because any earlier read error returned. After a successful
            // insert, Odswiez reloads the list so the new bill and its buttons appear.
            Data.WykonajCommand(lcCommand, ref tsDostep);
            if (tsDostep != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas dodawania rachunku: " + tsDostep.ToString()));
                return;
            }

            Odswiez();
        }

        /// <summary>
        /// A command from any data row stores that row as the selection before refreshing. Odswiez
        /// keeps it only while the grid's SelectedIndex is not -1; otherwise it falls back to the
        /// first row.
        /// </summary>
        private void dgRachunkiZlecenia_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) 
                        || ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem) 
                        || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem))))
            {
                Session["ZLEC_RACH_ROW"] = new ZleceniaRachunkiRow(e.Item.Cells);
                Odswiez();
            }
        }

        /// <summary>
        /// Clicking a new column sorts it ascending; clicking the same column again toggles ASC and
        /// DESC. Resetting SelectedIndex to -1 makes Odswiez select and store the first row of the
        /// re-sorted list.
        /// </summary>
        private void dgRachunkiZlecenia_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            // ' dodaj funkcję sortowania do widoku
            if ((e.SortExpression != SortingCol))
            {
                SortingCol = e.SortExpression;
                SortingDir = "ASC";
            }
            else
            {
                if ((SortingDir == "ASC"))
                {
                    SortingDir = "DESC";
                }
                else
                {
                    SortingDir = "ASC";
                }
            }

            dgRachunkiZlecenia.SelectedIndex = -1;
            ZaznaczKolumne();
            Odswiez();
        }

        private void dgRachunkiZlecenia_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // dołączanie javascript
            if (((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem) 
                        || ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) 
                        || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem))))
            {
                // The postback target is the row's UniqueID with ':' replaced by '$' and "$ctl00"
                // appended, so a click anywhere on the row posts back as that child control of the
                // row.
                string ts = e.Item.UniqueID;
                ts = ts.Replace(":", "$");
                ts = (ts + "$ctl00");
                // Cell 2 is compared as text with the stored contract id's Guid string. The
                // matching row is highlighted, and its current cells replace the stored row so
                // later steps use fresh values.
                if (((Session["ZLEC_RACH_ROW"] != null) 
                            && (e.Item.Cells[2].Text == ((ZleceniaRachunkiRow) (Session["ZLEC_RACH_ROW"])).ID_UMOWY.ToString())))
                {
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='Orange'");
                    e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gray'");
                    e.Item.BackColor = System.Drawing.Color.Gray;
                    ZleceniaRachunkiRow zrr = new ZleceniaRachunkiRow(e.Item.Cells);
                    Session["ZLEC_RACH_ROW"] = zrr;

                    // zapisz do pól: rozliczenie netto (27), min(25), max(26), brutto min(28), brutto max(29)
                    tbRozliczenieNetto.Text = e.Item.Cells[27].Text;
                    tbKwotaMin.Text = e.Item.Cells[25].Text;
                    tbKwotaMax.Text = e.Item.Cells[26].Text;
                    tbKwotaBruttoMin.Text = e.Item.Cells[28].Text;
                    tbKwotaBruttoMax.Text = e.Item.Cells[29].Text;
                    // Cell 33 marks hourly contracts. Only for those is the hourly rate copied
                    // from cell 24; otherwise it is "0".
                    if (e.Item.Cells[33].Text == "T")
                    {
                        // na godzinę
                        tbStawkaGodzinowa.Text = e.Item.Cells[24].Text;
                    }
                    else
                    {
                        tbStawkaGodzinowa.Text = "0";
                    }

                    //' liczba godzin max (30) slowo klucz dostep max godzin
                    string lcError = "";
                    bool lcDostep = false;

                    // The right is read for each matching row. On failure the method returns
                    // before the hour fields and the row's onclick are set.
                    lcDostep = Prawa.Odczytaj("KA#RACHUNKI_ZLECENIA#ZATWIERDZANIE_PRZEKROCZEN", Prawa.Rodzaj.PRAWO_WYKONANIE, ref lcError);
                    if (lcError != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(("Błąd podczas odczytu praw: " + lcError));
                        return;
                    }

                    //' jeśli prawo ustawione na true wtedy 528 
                    tbLiczbaGodzinMax.Text = lcDostep ? 528.ToString() : e.Item.Cells[30].Text;
                    // Users with the right get 528 as the maximum hours instead of the value in
                    // cell 30; the minimum hourly rate comes from cell 31.
                    tbMinGodz.Text = e.Item.Cells[31].Text;
                }
                else
                {
                    // Rows that are not selected get a light hover colour, and mouse-out restores
                    // the colour of their item type.
                    e.Item.Attributes.Add("onmouseover", "javascript:style.cursor='hand';style.backgroundColor='LightBlue'");
                    if ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item))
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='WhiteSmoke'");
                    }
                    else
                    {
                        e.Item.Attributes.Add("onmouseout", "javascript:style.backgroundColor='Gainsboro'");
                    }
                }

                // Every data row, selected or not, gets the postback on click.
                e.Item.Attributes.Add("onclick", ("__doPostBack('" + (ts + "','')")));
            }
        }

        /// <summary>
        /// Shades silver the column whose SortExpression matches SortingCol and clears the colour
        /// of all other columns.
        /// </summary>
        private void ZaznaczKolumne()
        {
            for (
            int i = 0
            ; i < dgRachunkiZlecenia.Columns.Count
            ; i = (i + 1))
            {
                if ((dgRachunkiZlecenia.Columns[i].SortExpression == SortingCol))
                {
                    dgRachunkiZlecenia.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Silver;
                }
                else
                {
                    dgRachunkiZlecenia.Columns[i].ItemStyle.BackColor = System.Drawing.Color.Empty;
                }
            }
        }

        /// <summary>
        /// The sort column is kept in ViewState, so it survives postbacks on this page only, and
        /// defaults to "NAZWISKO".
        /// </summary>
        private string SortingCol
        {
            get
            {
                if (!(this.ViewState["SortingCol"] == null))
                {
                    return this.ViewState["SortingCol"].ToString();
                }
                else
                {
                    return "NAZWISKO";
                }
            }
            set
            {
                this.ViewState["SortingCol"] = value;
            }
        }

        /// <summary>
        /// The sort direction is kept in ViewState, defaulting to "ASC", and is toggled by
        /// dgRachunkiZlecenia_SortCommand.
        /// </summary>
        public string SortingDir
        {
            get
            {
                if (!(this.ViewState["SortingDir"] == null))
                {
                    return this.ViewState["SortingDir"].ToString();
                }
                else
                {
                    return "ASC";
                }
            }
            set
            {
                this.ViewState["SortingDir"] = value;
            }
        }

        protected void btnPopUpAnuluj_Click(object sender, System.EventArgs e)
        {
        }

        protected void btnPopUpOk_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Builds print parameters for the selected bill, requests a PDF and streams it as a
        /// download. Without ZENDERIO_URL it returns silently.
        /// </summary>
        protected void btnRachunekDrukuj_Click(object sender, System.EventArgs e)
        {
            // wydruk tylko gdy skonfigurowano adres ZENDERIO_URL
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
            {
                return;
            }

            if ((Session["ZLEC_RACH_ROW"] == null))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak danych rachunku podczas inicjacji wydruku.");
                return;
            }

            System.Nullable<DateTime> lcDataWyplaty = null;
            if (!string.IsNullOrWhiteSpace(tbRachunekDataWyplaty.Text))
            {
                System.Globalization.CultureInfo provider = System.Globalization.CultureInfo.InvariantCulture;
                try
                {
                    // The payment date must match "yyyy-MM-dd" exactly under the invariant
                    // culture; forms such as "dd.MM.yyyy" are rejected. An empty field is reported
                    // separately.
                    lcDataWyplaty = DateTime.ParseExact(tbRachunekDataWyplaty.Text, "yyyy-MM-dd", provider);
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błędny format daty wypłaty: " + err.Message);
                    return;
                }
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie podano daty wypłaty.");
                return;
            }

            ZleceniaRachunkiRow lcKtoraUmowa = (ZleceniaRachunkiRow)Session["ZLEC_RACH_ROW"];
            string lcXmlContent;
            try
            {
                // The parameters request the bill alone, without the contract or hours register,
                // and ask for the bill to be marked as printed. An empty ID_WNIOSKU is sent as
                // null.
                lcXmlContent = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.UmowaZlecenieParametry),
                    new brineBex.UmowaZlecenieParametry()
                    {
                        IdUmowy = lcKtoraUmowa.ID_UMOWY,
                        IdRachunku = lcKtoraUmowa.ID_RACHUNKU,
                        DataWyplaty = lcDataWyplaty,
                        Umowa = false,
                        Rachunek = true,
                        RejestrGodzin = false,
                        PotwierdzenieRealizacjiWynagrodzeniePlatne = true,
                        MinWynInfo = false,
                        IdWniosku = lcKtoraUmowa.ID_WNIOSKU == Guid.Empty ? (Guid?)null : lcKtoraUmowa.ID_WNIOSKU,
                        OznaczJakoWydrukowana = false,
                        OznaczRachunekJakoWydrukowany = true
                    });
            }
            catch (Exception ex) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString()); return; }

            string lcPdfString;
            try
            {
                // The service returns the PDF as base64 text, which is decoded below.
                lcPdfString = brineBex.Pobierz.PobierzPdfWs(lcXmlContent, "UmowaZleceniePdf", "www");
            }
            catch (Exception ex) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString()); return; }

            // The file name joins year.month, surname and first name, for example
            // RachunekDoUmowyZlecenia_2017.1_Surname_Name.pdf.
            string lcFileName = "RachunekDoUmowyZlecenia_" + lcKtoraUmowa.ROK.ToString() + "." + lcKtoraUmowa.MIESIAC.ToString() + "_" + lcKtoraUmowa.NAZWISKO + "_" + lcKtoraUmowa.IMIE;
            // When the service returns null or blank text, nothing is sent and no error is shown.
            if (lcPdfString != null && lcPdfString.Trim() != "")
            {
                try
                {
                    byte[] lcPdfData = Convert.FromBase64String(lcPdfString);
                    Response.ClearContent();
                    Response.ClearHeaders();
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + lcFileName + ".pdf");
                    Response.AppendHeader("Content-Length", lcPdfData.Length.ToString());
                    Response.ContentType = "application/pdf";
                    Response.BinaryWrite(lcPdfData);
                    // Response.End stops the rest of the page after the PDF bytes, so no HTML is
                    // rendered after them.
                    Response.End();
                }
                catch (Exception ex) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString()); return; }
            }
        }

        protected void btnRachunekZamknij_Click(object sender, System.EventArgs e)
        {
        }

        // Ustawia datę wypłaty rachunku
        private void UstawDateWyplaty()
        {
            // Jeżeli wybrano rachunek wyświetlamy datę wypłaty tego rachunku 
            if (Session["ZLEC_RACH_ROW"] != null)
            {
                // A stored row with a payment date sets the field to that date. A row without one
                // leaves the current text, and an empty field is then filled with today's date.
                ZleceniaRachunkiRow wierszUmowy = (ZleceniaRachunkiRow)Session["ZLEC_RACH_ROW"];
                if (wierszUmowy.DATA_WYPLATY != null) tbRachunekDataWyplaty.Text = wierszUmowy.DATA_WYPLATY.Value.ToString("yyyy-MM-dd");
            }

            // Jeżeli nie wybrano rachunku sugerujemy datę dzisiejszą
            if (tbRachunekDataWyplaty.Text == "")
                tbRachunekDataWyplaty.Text = DateTime.Now.ToString("yyyy-MM-dd");
        }

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so conn, the commands, the dataset and
            // the grid event handlers exist before Page_Load and the postback events.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the list and batch commands on the shared connection with their parameter types
        /// and sizes, binds the view to the dataset's list table, and attaches the grid's command,
        /// sort and item-bound handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmdUmowyZleceniaRachunkiList = new System.Data.SqlClient.SqlCommand();
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.dvRachunkiZlecenia = new System.Data.DataView();
            this.dsZleceniaRachunki = new GardaRia.KOLKaP.DsZleceniaRachunki();
            this.cmdUmowyZleceniaRachunkiBatch = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dvRachunkiZlecenia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZleceniaRachunki)).BeginInit();
            // 
            // cmdUmowyZleceniaRachunkiList
            // 
            this.cmdUmowyZleceniaRachunkiList.CommandText = "dbo.[UMOWY_ZLECENIA_RACHUNKI_LIST]";
            this.cmdUmowyZleceniaRachunkiList.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowyZleceniaRachunkiList.Connection = this.conn;
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_IMIE", System.Data.SqlDbType.VarChar, 20));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_NR_KARTOTEKI", System.Data.SqlDbType.VarChar, 50));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PESEL", System.Data.SqlDbType.VarChar, 11));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Int, 5));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Int, 5));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowyZleceniaRachunkiList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STATUS", System.Data.SqlDbType.VarChar, 25));
            // 
            // dvRachunkiZlecenia
            // 
            this.dvRachunkiZlecenia.Table = this.dsZleceniaRachunki.UMOWY_ZLECENIA_RACHUNKI_LIST;
            // 
            // dsZleceniaRachunki
            // 
            this.dsZleceniaRachunki.DataSetName = "DsZleceniaRachunki";
            this.dsZleceniaRachunki.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // cmdUmowyZleceniaRachunkiBatch
            // 
            this.cmdUmowyZleceniaRachunkiBatch.CommandText = "dbo.[UMOWY_ZLECENIA_RACHUNKI_BATCH]";
            this.cmdUmowyZleceniaRachunkiBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdUmowyZleceniaRachunkiBatch.Connection = this.conn;
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_RACHUNKU", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ROK", System.Data.SqlDbType.Int, 4));
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIESIAC", System.Data.SqlDbType.Int, 5));
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Money));
            this.cmdUmowyZleceniaRachunkiBatch.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 6));
            // 
            // Form
            // 
            this.dgRachunkiZlecenia.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgRachunkiZlecenia_ItemCommand);
            this.dgRachunkiZlecenia.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.dgRachunkiZlecenia_SortCommand);
            this.dgRachunkiZlecenia.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgRachunkiZlecenia_ItemDataBound);
            ((System.ComponentModel.ISupportInitialize)(this.dvRachunkiZlecenia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZleceniaRachunki)).EndInit();
        }
    }
}
