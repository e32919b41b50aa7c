/*
 * Builds the filter controls for request lists, one setup per WnioskiWspolpraca kind. The caller
 * picks the kind through OdswiezUstawFiltry. That method fills the status drop-down and preselects
 * a status from the user's roles. It also hides controls that do not apply, binds the unit list,
 * restores earlier filter values from session and writes the current values back. The session key
 * WSP_PARAMETRY is the shared state: ZapiszDoParametrow stores a WspolpracaParametry built from
 * the controls, and UstawFiltr reads it on the first load so filters carry over between pages.
 * Each OdswiezStatus method rebuilds ddlStatus from scratch, sets a default and lets later role
 * checks overwrite earlier ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspFiltry1 : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Holds the kind chosen by the last OdswiezUstawFiltry call. It is a plain field, not view
        /// state, so on each new request it starts at the enum default until that method runs
        /// again.
        /// </summary>
        private WnioskiWspolpraca wniosek;

        /// <summary>
        /// When the session has no connection string, it writes the no-session text and returns
        /// before the Firefox width rule. Response.Write does not end the response, so the page's
        /// controls still render after that text.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // UserAgent is null when the client sends no header, so it is checked before IndexOf.
            // Only user agents containing Firefox get the fixed 200 width on the unit drop-down.
            if (Request.UserAgent != null)
            {
                if (Request.UserAgent.IndexOf("Firefox") > -1)
                {
                    this.ddlJednostka.Style.Add("Width", "200");
                }
            }
        }

        /// <summary>
        /// Configures the panel for one request kind and leaves WSP_PARAMETRY in session updated.
        /// The order matters: status items must exist before UstawFiltr can reselect a saved
        /// status, and units must be bound before a saved ID_MPZ can be matched. A kind that
        /// matches no branch skips status setup, so ddlStatus keeps whatever items it already had.
        /// </summary>
        public void OdswiezUstawFiltry(WnioskiWspolpraca wniosek)
        {
            Wniosek = wniosek;
            if (Wniosek == WnioskiWspolpraca.ZMIANA)
            {
                OdswiezStatusZWZ();
                lblOpis.Text="Wnioski o zmianę warunków zatrudnienia";
            }
            else if (Wniosek== WnioskiWspolpraca.KARA)
            {
                OdswiezStatusKaraNagroda();
                lblOpis.Text="Wnioski o nagrodę";
                // For KARA the date range is hidden, not cleared. ZapiszDoParametrow still parses
                // these text boxes, so any text they already hold still ends up in DATA_OD and
                // DATA_DO.
                tbDataOd.Visible = false;
                tbDataDo.Visible = false;
                lblDataOd.Visible = false;
                lblDataDo.Visible = false;
            }
            else if (Wniosek == WnioskiWspolpraca.ZMIANA_DANYCH)
            {
                // ZMIANA_DANYCH uses the simple list with mode 3, which adds OCZ, and sets no
                // lblOpis text. The unit and current-contract controls are hidden, but their
                // values are still read into the parameters.
                OdswiezStatus(3);
                ddlJednostka.Visible = false;
                lblJednostka.Visible = false;
                cbAktualneUmowy.Visible = false;
            }
            else if (Wniosek == WnioskiWspolpraca.WYPOWIEDZENIE)
            {
                OdswiezStatusWypowiedzenie();
                lblOpis.Text="Wnioski o wypowiedzenie/rozwiązanie umowy o pracę";
            }
            else if (Wniosek == WnioskiWspolpraca.PRZEDLUZENIE)
            {
                OdswiezStatusPU();
                lblOpis.Text="Wnioski o przedłużenie umowy o pracę";
            }
            else if (Wniosek == WnioskiWspolpraca.ZMIANA_CP)
            {
                OdswiezStatusZWZCP();
                lblOpis.Text="Wnioski o zmianę warunków zatrudnienia dla umów CP";
            }
            else if (Wniosek == WnioskiWspolpraca.ROZWIAZANIE_CP)
            {
                OdswiezStatusRCP();
                lblOpis.Text="Wnioski o wypowiedzenie/rozwiązanie umowy CP";
            }
            else if (Wniosek == WnioskiWspolpraca.ROZWIAZANIE_ZL)
            {
                OdswiezStatusRZL();
                lblOpis.Text="Wnioski o wypowiedzenie/rozwiązanie umowy zlecenie";
            }
            else if (Wniosek == WnioskiWspolpraca.ZMIANA_LIMITOW)
            {
                OdswiezStatusZmianyLimitow();
                lblOpis.Text = "Wnioski o zmianę limitów";
            }

            // These three calls run for every kind, even when a status method returned early after
            // writing lblError.
            OdswiezMPZ();
            UstawFiltr();
            ZapiszDoParametrow();
        }

        /// <summary>
        /// Plain accessor over the wniosek field with no checks. Assigning it alone does not
        /// rebuild any control; only OdswiezUstawFiltry does that.
        /// </summary>
        public WnioskiWspolpraca Wniosek
        {
            get
            {
                return wniosek;
            }
            set
            {
                wniosek = value;
            }
        }


        /// <summary>
        /// Each get rebuilds the parameters from the current control values, clears unparsable date
        /// boxes and overwrites WSP_PARAMETRY in session.
        /// </summary>
        public Class.Wspolpraca.WspolpracaParametry Parametry
        {
            get
            {
                return ZapiszDoParametrow();
            }
        }

        /// <summary>
        /// Binds ddlJednostka to the MPZ rows for the company in session ID_FIRMY. The unboxing
        /// cast throws if that session value is missing or not a Guid. When the query fails, the
        /// error goes to lblError and the list keeps its earlier items, so UstawFiltr may not find
        /// a saved unit.
        /// </summary>
        private void OdswiezMPZ()
        {
            string bladName = "";
            SortedList lista = new SortedList();
            lista["P_ID_FIRMY"]=((Guid)Session["ID_FIRMY"]);
            lista["P_WSZYSTKIE"] = 1; //wszystkie MPZ;
            DataTable tablica = new DataTable();
            if (!Data.MpzFunkce(lista, tablica, ref bladName))
            {
                lblError.Text = Wspolne.FormatError(bladName);
                return;
            }
            // Item values are ID_MPZ, which ZapiszDoParametrow passes on as the selected unit and
            // UstawFiltr compares against parametry.ID_MPZ.
            ddlJednostka.DataSource = tablica;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

       


        /// <summary>
        /// Builds a WspolpracaParametry from the controls and stores it under WSP_PARAMETRY before
        /// returning it, so the session copy always matches the last build. Dates stay null when
        /// parsing fails. The status value 0 becomes DBNull.Value so UstawFiltr can tell the
        /// placeholder from a real status code.
        /// </summary>
        public Class.Wspolpraca.WspolpracaParametry ZapiszDoParametrow()
        {
            object dOd = null;
            // Convert.ToDateTime follows the server's current culture and throws FormatException
            // on empty or malformed text. The catch empties the box, so text such as 'abc' leaves
            // dOd null and shows the user a blank field on the next render.
            try
            {
                dOd = Convert.ToDateTime(tbDataOd.Text);
            }
            catch
            {
                tbDataOd.Text = "";
            }
            object dDo = null;
            try
            {
                dDo = Convert.ToDateTime(tbDataDo.Text);
            }
            catch
            {
                tbDataDo.Text = "";
            }
            // Both branches pass the same arguments except the status: 0 becomes DBNull.Value, and
            // any other value, including the OTWARTE item, is passed as the code string. The third
            // argument is always an empty string and the eighth always true.
            if (ddlStatus.SelectedValue == "0")
            {
                Class.Wspolpraca.WspolpracaParametry parametry = new Class.Wspolpraca.WspolpracaParametry(
                    ddlJednostka.SelectedValue, cbAktualneUmowy.Checked, "",
                    tbImie.Text, tbNazwisko.Text, tbPesel.Text, DBNull.Value, true, dOd, dDo);
                Session["WSP_PARAMETRY"] = parametry;
                return parametry;
            }
            else
            {
                Class.Wspolpraca.WspolpracaParametry parametry = new Class.Wspolpraca.WspolpracaParametry(
                    ddlJednostka.SelectedValue, cbAktualneUmowy.Checked, "",
                    tbImie.Text, tbNazwisko.Text, tbPesel.Text, ddlStatus.SelectedValue, true, dOd, dDo);
                Session["WSP_PARAMETRY"] = parametry;
                return parametry;
            }
        }

        /// <summary>
        /// Restores filters from WSP_PARAMETRY only on the first load; on postbacks the controls
        /// keep their posted values. Drop-down values are applied only if they exist in the freshly
        /// filled lists, because setting SelectedValue to a missing value on a populated
        /// DropDownList throws.
        /// </summary>
        private void UstawFiltr()
        {
            if (!IsPostBack)
            {
                if (Session["WSP_PARAMETRY"] != null)
                {
                    Class.Wspolpraca.WspolpracaParametry parametry = (Class.Wspolpraca.WspolpracaParametry)Session["WSP_PARAMETRY"];
                    tbImie.Text = parametry.IMIE;
                    tbNazwisko.Text = parametry.NAZWISKO;
                    tbPesel.Text = parametry.PESEL;
                    cbAktualneUmowy.Checked = parametry.AKTUALNE;
                    // When ID_MPZ_JEST is false, the unit list keeps its first item. The
                    // DdlZawieraWartosc call comes first, so SelectedValue is set only when that
                    // call reports true.
                    if (parametry.ID_MPZ_JEST)
                    {
                        if (Data.DdlZawieraWartosc(ddlJednostka, parametry.ID_MPZ.ToString()))
                        {
                            ddlJednostka.SelectedValue = parametry.ID_MPZ.ToString();
                        }
                    }
                    // A real status is reselected only if the current kind's list has it. For
                    // example, DO_AKC_KJ saved under ZMIANA_CP is not found after switching to
                    // ZMIANA, so the role-based default stays. A null status matches neither
                    // branch and also keeps the default.
                    if (parametry.STATUS != DBNull.Value && parametry.STATUS != null)
                    {
                        if (ddlStatus.Items.FindByValue(parametry.STATUS.ToString()) != null)
                        {
                            ddlStatus.SelectedValue = parametry.STATUS.ToString();
                        }
                    }
                    else if (parametry.STATUS == DBNull.Value)
                    {
                        if (ddlStatus.Items.FindByValue("0") != null)
                        {
                            ddlStatus.SelectedValue = "0";
                        }
                    }

                    // The is DateTime tests skip dates left null by failed parsing. Dates are
                    // written as yyyy-MM-dd, and this text is parsed again by Convert.ToDateTime
                    // on the next ZapiszDoParametrow call.
                    if (parametry.DATA_OD is DateTime)
                    {
                        tbDataOd.Text = ((DateTime)parametry.DATA_OD).ToString("yyyy-MM-dd");
                    }
                    if (parametry.DATA_DO is DateTime)
                    {
                        tbDataDo.Text = ((DateTime)parametry.DATA_DO).ToString("yyyy-MM-dd");
                    }
                }
            }
        }

        /// <summary>
        /// Fills the basic list of four states. Mode 3 adds OCZ between WPR and ZRE; any other mode
        /// leaves it out. No roles are read here, so WPR is always the preselection.
        /// </summary>
        private void OdswiezStatus(int mode)
        {
            ddlStatus.Items.Clear();
            ListItem status1 = new ListItem("-Wybierz status-", "0");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Oczekujący", "OCZ");
            ListItem status4 = new ListItem("Zrealizowany", "ZRE");
            if(mode == 3)
            {
                ddlStatus.Items.Add(status1);                
                ddlStatus.Items.Add(status2);
                ddlStatus.Items.Add(status3);
                ddlStatus.Items.Add(status4);
            }
            else
            {
                ddlStatus.Items.Add(status1);
                ddlStatus.Items.Add(status2);
                ddlStatus.Items.Add(status4);
            }
            ddlStatus.SelectedValue = "WPR";
        }        

        /// <summary>
        /// Status list for PRZEDLUZENIE requests, with OTWARTE directly after the placeholder. Once
        /// the items are in place, the user's role rows choose the default.
        /// </summary>
        private void OdswiezStatusPU()
        {
            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wybierz status-", "0");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do akceptacji kierownika jednostki", "DO_AKC_OST");
            ListItem status4 = new ListItem("Zaakceptowany", "AKC_OST");
            ListItem status6 = new ListItem("Do wydruku", "DOW");
            ListItem status7 = new ListItem("Wydrukowany", "WYD");
            ListItem status8 = new ListItem("Podpisany", "POD");
            ListItem status9 = new ListItem("Anulowany", "ANU");
            ListItem status10 = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");
            ListItem status11 = new ListItem("Do akceptacji zarządu", "DO_ZA");
            ListItem status12 = new ListItem("Odrzucony", "ODR_ZA");           
            
            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status10);
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);     
            ddlStatus.Items.Add(status11);                    
            ddlStatus.Items.Add(status12);            
            ddlStatus.Items.Add(status4);            
            ddlStatus.Items.Add(status6);
            ddlStatus.Items.Add(status7);
            ddlStatus.Items.Add(status8);
            ddlStatus.Items.Add(status9);


            // If reading the user's roles fails, the method returns before any SelectedValue is
            // set. The first item, the placeholder 0, then stays selected while lblError shows the
            // message.
            string bladName = "";
			DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
			if (bladName != "")
			{
				lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
				return;
			}

            // Role checks run in a fixed order, and each match overwrites the previous one, so the
            // last matching KOD wins. A user with rows for both KJ and ZA gets DO_ZA. With no
            // table, no rows or no match, WPR remains; the PAK check sets that same WPR value.
            ddlStatus.SelectedValue = "WPR";
            if (tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PAK'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "WPR";
                        }
                    }
                    dr = tablica.Select("KOD = 'KJ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_OST";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_ZA";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status list for ZMIANA requests. Here 0 is labelled as all statuses rather than a
        /// prompt, and the 'Do akceptacji zarządu' step carries code DO_AKC_OST.
        /// </summary>
        private void OdswiezStatusZWZ()
        {
            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wszystkie-", "0");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do akceptacji kierownika jednostki", "DO_AKC");
            ListItem status4 = new ListItem("Do opinii administratora personalnego", "DO_OPN_AP");
            ListItem status5 = new ListItem("Do opinii przedstawiciela zarządu", "DO_OPN_PZ");
            ListItem status6 = new ListItem("Do akceptacji zarządu", "DO_AKC_OST");            
            ListItem status8 = new ListItem("Zaakceptowany", "AKC_OST");
            ListItem status9 = new ListItem("Odrzucony", "ODRZ_OST");
            ListItem status10 = new ListItem("Do wydruku", "DOW");
            ListItem status11 = new ListItem("Wydrukowany", "WYD");
            ListItem status12 = new ListItem("Podpisany", "POD");
            ListItem status13 = new ListItem("Anulowany", "ANU");
            ListItem status14 = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");



            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status14);
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);
            ddlStatus.Items.Add(status4);
            ddlStatus.Items.Add(status5);
            ddlStatus.Items.Add(status6);

            ddlStatus.Items.Add(status8);
            ddlStatus.Items.Add(status9);
            ddlStatus.Items.Add(status10);
            ddlStatus.Items.Add(status11);
            ddlStatus.Items.Add(status12);
            ddlStatus.Items.Add(status13);

            string bladName = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }

            // The order of precedence is PAK, KJ, AP, PZ, ZA, with ZA checked last. For example,
            // rows for KJ and AP together give DO_OPN_AP, and adding a ZA row gives DO_AKC_OST.
            ddlStatus.SelectedValue = "WPR";

            if(tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PAK'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "WPR";
                        }
                    }
                    dr = tablica.Select("KOD = 'KJ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC";
                        }
                    }                
                    dr = tablica.Select("KOD = 'AP'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_OPN_AP";
                        }
                    }
                    dr = tablica.Select("KOD = 'PZ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_OPN_PZ";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_OST";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status list for WYPOWIEDZENIE requests. It first reads the company option
        /// WERSJA_OBIEGOWKI and treats null or empty as 1.
        /// </summary>
        private void OdswiezStatusWypowiedzenie()
        {
            string wersjaObiegowki = "1";
            string bladName = "";
            // A failed option read returns before Items.Clear, so ddlStatus keeps its previous
            // items and no default is chosen. This error uses FormatJQueryError, while the
            // role-read error below uses FormatError.
            if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref bladName, ref wersjaObiegowki))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + bladName);
                return;
            }
            if (String.IsNullOrEmpty(wersjaObiegowki))
            {
                wersjaObiegowki = "1";
            }

            ddlStatus.Items.Clear();
            
            ListItem status1 = new ListItem("-Wybierz status-", "0");
            ListItem status1bis = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do opinii prawnika", "DO_PRW");
            ListItem status4 = new ListItem("Do akceptacji zarządu", "DO_ZA");
            ListItem status5 = new ListItem("Do wydruku", "DO_WYD");
            ListItem status6 = new ListItem("Wydrukowany", "WYD");
            ListItem status6_1 = new ListItem("Wydrukowana obiegówka", "WYD_OB");
            ListItem status6_2 = new ListItem("Wydrukowany wniosek i obiegówka", "WYD_ALL");
            ListItem status7 = new ListItem("Podpisany", "POD");
            ListItem status7_1 = new ListItem("Zatwierdzona obiegówka", "ZAT");
            ListItem status7_2 = new ListItem("Podpisany i zatwierdzona obiegówka", "POD_ZAT");
            ListItem status8 = new ListItem("Anulowany", "ANU");
            ListItem status9 = new ListItem("Odrzucony", "ODR_ZA");

            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status1bis);
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);
            ddlStatus.Items.Add(status4);
            ddlStatus.Items.Add(status5);
            ddlStatus.Items.Add(status6);
            // Both checks compare against the exact string 1. Value 1 adds WYD_OB and WYD_ALL
            // after WYD, and ZAT and POD_ZAT after POD; any other non-empty value, such as 2,
            // leaves all four out.
            if (wersjaObiegowki == "1")
            {
                ddlStatus.Items.Add(status6_1);
                ddlStatus.Items.Add(status6_2);
            }
            ddlStatus.Items.Add(status7);
            if (wersjaObiegowki == "1")
            {
                ddlStatus.Items.Add(status7_1);
                ddlStatus.Items.Add(status7_2);
            }            
            ddlStatus.Items.Add(status8);
            ddlStatus.Items.Add(status9);





            // bladName is reused from the option read and passed to this call by reference.
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }

            // This kind defaults to DO_WYD rather than WPR. PRW and then ZA override it, so a user
            // with both rows gets DO_ZA.
            ddlStatus.SelectedValue = "DO_WYD";

            if (tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PRW'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_PRW";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_ZA";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status list for KARA requests, with ODR_OST placed directly after AKC_OST and ZRE at the
        /// end.
        /// </summary>
        private void OdswiezStatusKaraNagroda()
        {
            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wszystkie-", "0");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do opinii administratora personalnego", "DO_OPN_AP");
            ListItem status4 = new ListItem("Do opinii przedstawiciela zarządu", "DO_OPN_PZ");
            ListItem status5 = new ListItem("Do akceptacji zarządu", "DO_AKC_OST");
            ListItem status7 = new ListItem("Zaakceptowany(do wydruku)", "AKC_OST");
            ListItem status8 = new ListItem("Wydrukowany", "WYD");
            ListItem status9 = new ListItem("Podpisany", "POD");
            ListItem statusA = new ListItem("Anulowany", "ANU");
            ListItem statusB = new ListItem("Zrealizowany", "ZRE");
            ListItem statusC = new ListItem("Odrzucony", "ODR_OST");
            ListItem status10 = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");


            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status10);
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);
            ddlStatus.Items.Add(status4);
            ddlStatus.Items.Add(status5);
            ddlStatus.Items.Add(status7);
            ddlStatus.Items.Add(statusC);
            ddlStatus.Items.Add(status8);
            ddlStatus.Items.Add(status9);
            ddlStatus.Items.Add(statusA);
            ddlStatus.Items.Add(statusB);


            string bladName = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }
            // Here PAK selects AKC_OST, and KJ, checked next, resets the selection to WPR. A user
            // with PAK and KJ rows gets WPR, and one with PAK alone gets AKC_OST. AP, PZ and ZA
            // follow and override both.
            ddlStatus.SelectedValue = "WPR";
            if (tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PAK'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "AKC_OST";
                        }
                    }
                    dr = tablica.Select("KOD = 'KJ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "WPR";
                        }
                    }                    
                    dr = tablica.Select("KOD = 'AP'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_OPN_AP";
                        }
                    }
                    dr = tablica.Select("KOD = 'PZ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_OPN_PZ";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_OST";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status list for ZMIANA_CP requests. It uses DO_AKC_ codes for each acceptance step and
        /// ZREALIZ for completed requests.
        /// </summary>
        private void OdswiezStatusZWZCP()
        {
            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wszystkie-", "0");
            ListItem status10 = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do akceptacji kierownika jednostki", "DO_AKC_KJ");
            ListItem status4 = new ListItem("Do akceptacji przedstawiciela zarządu", "DO_AKC_PZ");
            ListItem status5 = new ListItem("Do akceptacji zarządu", "DO_AKC_ZA");            
            ListItem status7 = new ListItem("Odrzucony", "ODRZ_ZA");
            ListItem status8 = new ListItem("Do akceptacji administratora personalnego", "DO_AKC_AP");
            ListItem status9 = new ListItem("Do opinii prawnika", "DO_AKC_PRW");
            ListItem status10_1 = new ListItem("Do wydruku", "DOW");
            ListItem status11 = new ListItem("Wydrukowany", "WYD");
            ListItem status12 = new ListItem("Podpisany(do realizacji)", "POD");
            ListItem status13 = new ListItem("Zrealizowany", "ZREALIZ");
            ListItem status14 = new ListItem("Anulowany", "ANU");

            ddlStatus.Items.Add(status1);           
            ddlStatus.Items.Add(status10);           
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);
            ddlStatus.Items.Add(status4);
            ddlStatus.Items.Add(status5);          
            ddlStatus.Items.Add(status7);
            ddlStatus.Items.Add(status8);
            ddlStatus.Items.Add(status9);
            ddlStatus.Items.Add(status10_1);
            ddlStatus.Items.Add(status11);
            ddlStatus.Items.Add(status12);
            ddlStatus.Items.Add(status13);
            ddlStatus.Items.Add(status14);


            string bladName = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }
            // PRW is checked after ZA here, so it has the highest precedence: rows for ZA and PRW
            // give DO_AKC_PRW. A user with only an AP row gets DO_AKC_AP, which sits later in the
            // list than the PZ and ZA steps.
            ddlStatus.SelectedValue = "WPR";
            if (tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PAK'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "WPR";
                        }
                    }
                    dr = tablica.Select("KOD = 'KJ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_KJ";
                        }
                    }
                    dr = tablica.Select("KOD = 'AP'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_AP";
                        }
                    }
                    dr = tablica.Select("KOD = 'PZ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_PZ";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_ZA";
                        }
                    }
                    dr = tablica.Select("KOD = 'PRW'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_PRW";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status list for ROZWIAZANIE_CP requests. As in OdswiezStatusWypowiedzenie,
        /// WERSJA_OBIEGOWKI decides whether four extra states are added, with empty treated as 1. A
        /// failed option read leaves the old list in place.
        /// </summary>
        private void OdswiezStatusRCP()
        {
            string wersjaObiegowki = "1";
            string bladName = "";
            if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref bladName, ref wersjaObiegowki))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + bladName);
                return;
            }
            if (String.IsNullOrEmpty(wersjaObiegowki))
            {
                wersjaObiegowki = "1";
            }

            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wszystkie-", "0");
            ListItem status1_1 = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do akceptacji kierownika jednostki", "DO_AKC_KJ");
            ListItem status5 = new ListItem("Do opinii prawnika", "DO_AKC_PRW");
            ListItem status7 = new ListItem("Do akceptacji zarządu", "DO_ZA");
            ListItem status7_1 = new ListItem("Do wydrukowania", "DO_WYD");
            ListItem status3_4 = new ListItem("Wydrukowany", "WYD");
            ListItem status3_5 = new ListItem("Podpisany(do realizacji)", "POD");
            ListItem status3_6 = new ListItem("Zrealizowany", "ZREALIZ");
            ListItem status3_7 = new ListItem("Anulowany", "ANU");
            ListItem status3_2 = new ListItem("Wydrukowana obiegówka", "WYD_OB");
            ListItem status3_3 = new ListItem("Wydrukowany wniosek i obiegówka", "WYD_ALL");
            ListItem status3_10 = new ListItem("Zatwierdzona obiegówka", "ZAT");
            ListItem status3_11 = new ListItem("Podpisany i zatwierdzona obiegówka", "POD_ZAT");
            ListItem status8 = new ListItem("Odrzucony", "ODR_ZA");

            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status1_1);
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);
            ddlStatus.Items.Add(status5);
            ddlStatus.Items.Add(status7);
            ddlStatus.Items.Add(status7_1);
            ddlStatus.Items.Add(status3_4);
            ddlStatus.Items.Add(status3_5);
            ddlStatus.Items.Add(status3_6);
            ddlStatus.Items.Add(status3_7);
            // With the option at 1, the four states go after ANU instead of next to WYD and POD,
            // and ODR_ZA stays last in either case.
            if (wersjaObiegowki == "1")
            {
                ddlStatus.Items.Add(status3_2);
                ddlStatus.Items.Add(status3_3);
                ddlStatus.Items.Add(status3_10);
                ddlStatus.Items.Add(status3_11);
            }
            ddlStatus.Items.Add(status8);
            
            


            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }
            // WPR is the default, overridden in turn by KJ, PRW and ZA. ZA therefore wins over PRW
            // here, the reverse of the order in OdswiezStatusZWZCP.
            ddlStatus.SelectedValue = "WPR";

            if (tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PAK'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "WPR";
                        }
                    }
                    dr = tablica.Select("KOD = 'KJ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_KJ";
                        }
                    }
                    dr = tablica.Select("KOD = 'PRW'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_AKC_PRW";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_ZA";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Status list for ROZWIAZANIE_ZL requests. With WERSJA_OBIEGOWKI at 1 it adds only WYD_OB
        /// and ZAT, without the combined WYD_ALL and POD_ZAT states of the other two lists.
        /// </summary>
        private void OdswiezStatusRZL()
        {
            string wersjaObiegowki = "1";
            string bladName = "";
            if (!Data.OdczytajOpcje("WERSJA_OBIEGOWKI", ref bladName, ref wersjaObiegowki))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy WERSJA_OBIEGOWKI: " + bladName);
                return;
            }
            if (String.IsNullOrEmpty(wersjaObiegowki))
            {
                wersjaObiegowki = "1";
            }

            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wszystkie-", "0");
            ListItem status1_1 = new ListItem("-Wszystkie(nie zakończone)-", "OTWARTE");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");   
            ListItem status7 = new ListItem("Wydrukowany", "WYD");
            ListItem status8 = new ListItem("Podpisany(do realizacji)", "POD");
            ListItem status9 = new ListItem("Anulowany", "ANU");
            ListItem status10 = new ListItem("Wydrukowana obiegówka", "WYD_OB");
            ListItem status11 = new ListItem("Zatwierdzona obiegówka", "ZAT");
            ListItem status12 = new ListItem("Zrealizowany", "ZREALIZ");

            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status1_1);
            ddlStatus.Items.Add(status2);           
            ddlStatus.Items.Add(status7);
            ddlStatus.Items.Add(status8);
            ddlStatus.Items.Add(status9);
            if(wersjaObiegowki == "1"){
            ddlStatus.Items.Add(status10);
            ddlStatus.Items.Add(status11);
            }
            ddlStatus.Items.Add(status12);



            // The role read here only decides whether to report an error. No KOD checks follow, so
            // the selection is WPR whatever rows the user has.
            Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }
            ddlStatus.SelectedValue = "WPR";           
        }

        /// <summary>
        /// Status list for ZMIANA_LIMITOW requests. It has no OTWARTE item, so a saved OTWARTE
        /// filter is not found by UstawFiltr and the role default stays.
        /// </summary>
        private void OdswiezStatusZmianyLimitow()
        {
            ddlStatus.Items.Clear();

            ListItem status1 = new ListItem("-Wszystkie-", "0");
            ListItem status2 = new ListItem("Wprowadzony", "WPR");
            ListItem status3 = new ListItem("Do akceptacji kierownika jednostki", "DO_KJ");            
            ListItem status7 = new ListItem("Do akceptacji zarządu", "DO_ZA");             
            ListItem status10 = new ListItem("Do wydruku", "DO_WYD");
            ListItem status11 = new ListItem("Wydrukowany", "WYD");
            ListItem status12 = new ListItem("Podpisany", "POD");
            ListItem status13 = new ListItem("Anulowany", "ANU");
            
        

            ddlStatus.Items.Add(status1);
            ddlStatus.Items.Add(status2);
            ddlStatus.Items.Add(status3);                        
            ddlStatus.Items.Add(status7);            
            ddlStatus.Items.Add(status10);
            ddlStatus.Items.Add(status11);
            ddlStatus.Items.Add(status12);
            ddlStatus.Items.Add(status13);

            string bladName = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tablica = Data.OdswiezFunkcjeUzytkownika(ref bladName);
            if (bladName != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu funkcji użytkownika: " + bladName);
                return;
            }

            // WPR is the default; a KJ row changes it to DO_KJ, and a ZA row, checked last,
            // changes it to DO_ZA.
            ddlStatus.SelectedValue = "WPR";
            if (tablica != null)
            {
                if (tablica.Rows.Count > 0)
                {
                    System.Data.DataRow[] dr = tablica.Select("KOD = 'PAK'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "WPR";
                        }
                    }
                    dr = tablica.Select("KOD = 'KJ'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_KJ";
                        }
                    }
                    dr = tablica.Select("KOD = 'ZA'");
                    if (dr != null)
                    {
                        if (dr.Length > 0)
                        {
                            ddlStatus.SelectedValue = "DO_ZA";
                        }
                    }
                }
            }
        }
    }
}
