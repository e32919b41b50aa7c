/*
 * Drives one award request (RODZAJ "NAGR") through adding, editing, deleting, viewing and its
 * approval stages, up to printing, signing or cancelling. Shared state lives in Session: KN_AKCJA
 * holds the chosen action, KARA_NAGRODA_ROW the request row, KARA_NAGRODA_ETAP the current stage,
 * and two ArrayLists hold the chosen recipient ids; ViewState keeps the request and contract ids
 * across postbacks. On the first GET, Page_Load records the action, builds or copies the row, and
 * lets UstawPrzyciski unlock only the buttons and panels that match the row's status code, its
 * function flags and the stage. Each button handler copies the form into the session row,
 * validates it, then runs the one shared batch stored procedure with its own @P_OPERACJA value and
 * returns to the list page on success.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using SYNORIX.Klient.WebService;
using brineBex;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Strona edycji/tworzenia/usuwania wniosków o nagrody w dokumentacji kadrowej
    /// </summary>
    public class AdmWspKaryNagrodySzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Both commands run on this connection, so Page_Load must set its connection string from
        /// Session before any handler or helper executes a command.
        /// </summary>
        protected global::System.Data.SqlClient.SqlConnection conn;
        /// <summary>
        /// One command object serves every write on this page. Values assigned by one method stay
        /// on it for the rest of the request, so when a handler calls Zapisz and then Akceptuj or
        /// OdrzucOst, the amount and text parameters set by Zapisz are still attached to the second
        /// call.
        /// </summary>
        protected global::System.Data.SqlClient.SqlCommand cmdKaryNagrodyBatch;
        /// <summary>
        /// Reads the contract's unit, position and function flags for the header. Only
        /// PobierzStanowiskaIJednostkiPracownika uses it, filling
        /// dsWspolpraca.AK_STARE_WARUNKI_LIST.
        /// </summary>
        protected global::System.Data.SqlClient.SqlCommand cmdWarunkiUmowy;
        protected global::GardaRia.KOLKaP.DsWspolpraca dsWspolpraca;
        protected HtmlGenericControl body;
        protected HtmlForm Form1;
        protected Label lblError;
        protected LinkButton btnAkceptuj;
        /// <summary>
        /// UstawPrzyciski shows this link only when the status is DO_ZA and the ZARZAD flag is "T".
        /// The save button on the rejection form is handled by btnOpiniaOdrzucZapisz_Click.
        /// </summary>
        protected HtmlAnchor btnZarzOdrzucPopUp;
        protected LinkButton btnDrukuj;
        protected LinkButton btnWydrukowana;
        protected LinkButton btnPodpisana;
        protected LinkButton btnAnulowana;
        protected LinkButton btnPowrot;
        protected LinkButton btnZapisz;
        protected Label lblAdresaciZA;
        protected Label lblAdresaciPZ;
        /// <summary>
        /// Each item's Value is a user id and its Text is an email wrapped in &lt;small&gt; tags.
        /// AdresaciXml strips those tags again, and the two SelectedIndexChanged handlers stop this
        /// list and cblPZ from both having checked items.
        /// </summary>
        protected CheckBoxList cblZarz;
        protected CheckBoxList cblPZ;
        protected Label lblPracownik;
        protected Label lblStatus;
        protected TextBox tbJednostka;
        protected TextBox tbStanowisko;
        protected TextBox tbKwota;
        protected HtmlGenericControl divUzasadnienie;
        protected Label lblUzasadnienie;
        protected TextBox tbUzasadnienie;
        protected HtmlGenericControl divOpinia;
        protected Label lblOpiniaZP;
        protected TextBox tbOpiniaZP;
        protected HtmlGenericControl divOpiniaPZ;
        protected Label lblOpiniaPZ;
        protected TextBox tbOpiniaPZ;
        protected HtmlGenericControl divOpiniaZA;
        protected Label lblOpiniaZARZ;
        protected TextBox tbOpiniaZARZ;
        /// <summary>
        /// btnOpiniaOdrzucZapisz_Click copies this text into tbOpiniaZARZ, so the rejection reason
        /// is saved as the board opinion.
        /// </summary>
        protected TextBox tbOpiniaOdrzuc;
        protected Button btnOpiniaOdrzucZapisz;
        protected Button btnOpiniaOdrzucAnuluj;

        #region Metody

        #region Metody na ładowaniu strony

        /// <summary>
        /// Ładowanie początkowe strony
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            //sprawdza czy istnieje wskazana sesja
            if (Session["CONNECTION_STRING"] != null)
            {
                // Every command on the page shares conn, so the connection string from the session
                // must be in place before any data access.
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                // With no session connection, only the message is written. No controls are
                // prepared and no action is recorded.
                Response.Write(Wspolne.noSession);
                return;
            }

            // AKCJA is read from the request only on the first GET. After that, handlers rely on
            // Session["KN_AKCJA"], so a postback never changes the operation.
            String Akcja = Request["AKCJA"];
            if (!IsPostBack)
            {
                if (Akcja != "")
                {
                    // Stored so that Zapisz, UstawPrzyciski and the click handlers can still tell
                    // the operation after postbacks, when Request["AKCJA"] is no longer consulted.
                    Session["KN_AKCJA"] = Akcja;

                    #region Przypisywanie wartości początkowych

                    Guid idUmowy;
                    Guid idUmowySlownik;
                    Guid idMpz;
                    KaryNagrodyRow kn;

                    switch (Akcja)
                    {
                        case "DODAJ":
                            #region Odczyt parametrów
                            // Each id is parsed on its own, so the message names the faulty one.
                            // new Guid throws on a missing or malformed value, and the page stops
                            // with the row left untouched.
                            try
                            {
                                idUmowy = new Guid(Request["ID_UMOWY"]);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błędne id_umowy: " + ex.Message);
                                return;
                            }
                            try
                            {
                                idUmowySlownik = new Guid(Request["ID_UMOWY_SLOWNIK"]);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błędne idUmowySlownik: " + ex.Message);
                                return;
                            }
                            try
                            {
                                idMpz = new Guid(Request["ID_MPZ"]);
                            }
                            catch (Exception ex)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błędne idMpz: " + ex.Message);
                                return;
                            }
                            // A new request gets its id now and keeps it in ViewState. Every
                            // postback of this page then saves the same record, because
                            // ZapiszDoSesji reads both ids back from ViewState.
                            ViewState["ID_KARY_NAGRODY"] = Guid.NewGuid();
                            ViewState["ID_UMOWY"] = idUmowy;
                            #endregion
                            // A new row always starts in status WPR. From here on the rest of the
                            // page treats it exactly like an existing row taken from Session.
                            kn = new KaryNagrodyRow();
                            kn.ID_KARY_NAGRODY = (Guid)ViewState["ID_KARY_NAGRODY"];
                            kn.ID_UMOWY = (Guid)ViewState["ID_UMOWY"];
                            kn.ID_UMOWY_SLOWNIK = idUmowySlownik;
                            kn.ID_MPZ = idMpz;
                            kn.STATUS = "Wprowadzanie";
                            kn.STATUS_KOD = "WPR";
                            if (Request["IMIE"] != null)
                            {
                                kn.IMIE = Request["IMIE"];
                            }
                            if (Request["NAZWISKO"] != null)
                            {
                                kn.NAZWISKO = Request["NAZWISKO"];
                            }
                            // Replaces any row already in the session, so the stage lookup, the
                            // header fill and UstawPrzyciski below all work on this new request.
                            Session["KARA_NAGRODA_ROW"] = kn;

                            btnZapisz.Text = "Zapisz";
                            // If the confirm dialog returns false, the postback is cancelled and
                            // btnZapisz_Click does not run.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            break;

                        // EDYTUJ builds nothing here. The row must already be in
                        // Session["KARA_NAGRODA_ROW"], and PrzepiszZSesji below copies it into the
                        // controls.
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany? Wniosek nie zostanie wysłany.');");
                            break;
                        case "USUN":
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            break;
                        // Hides saving and locks the fields. UstawPrzyciski still runs afterwards
                        // and may show opinion panels again.
                        case "PRZEGLADAJ":
                            btnZapisz.Visible = false;
                            UstawDoPrzegladaj();
                            break;
                        default:
                            break;
                    }

                    #endregion
                }

                // For a new request the header comes from the database and the stage is loaded as
                // WPR. For every other action the row and Session["KARA_NAGRODA_ETAP"] are
                // expected to be in the session already.
                if (Request["AKCJA"] == "DODAJ")
                {
                    //dane w nagłówku 
                    PobierzStanowiskaIJednostkiPracownika();

                    if (Session["KARA_NAGRODA_ROW"] != null)
                    {
                        KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                        try
                        {
                            // The stage is looked up from the contract dictionary id, stage code
                            // WPR and "KN". If this throws, only the error is shown and no new
                            // stage is stored.
                            Etap etap = new Etap(kn.ID_UMOWY_SLOWNIK, "WPR", "KN");
                            Session["KARA_NAGRODA_ETAP"] = etap;
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu etapu WPR dla umowy: " + ex.Message);
                        }
                    }
                }
                else
                {
                    // Copies the session row into the controls and restores the two ViewState ids,
                    // which ZapiszDoSesji needs on later postbacks.
                    PrzepiszZSesji();
                }
                // Must run after the row and stage are in place, because it reads both from
                // Session to decide what is enabled.
                UstawPrzyciski();

                btnAkceptuj.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować wniosek?');");
                btnWydrukowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako wydrukowany?');");
                btnPodpisana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako podpisany?');");
                btnAnulowana.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako anulowany?');");
                // When this appSettings key is absent, printing opens the print page in a new
                // browser window. When it is present, no script is added and btnDrukuj_Click
                // builds a PDF on the server instead.
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] == null)
                {
                    btnDrukuj.Attributes.Add("onClick", "window.open('AdmWspNagrodaWydruk.aspx',null,'toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
                }
            }
        }

        /// <summary>
        /// Fills cblPZ with the "PZ" function recipients for the firm, the request and its cost
        /// unit. If Session holds recipients chosen earlier (a non-empty list), exactly those ids
        /// are checked. Otherwise a row is checked when WYBRANY is "T" and the session row's
        /// DO_PZ_ZA is "PZ". Example: no earlier choice, WYBRANY "T", DO_PZ_ZA "ZA" gives an
        /// unchecked item. When there is no session row, WYBRANY alone decides.
        /// </summary>
        protected void OdswiezMailePZ()
        {
            string errText = "";
            bool maileZaznaczone = true;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[AK_KARY_NAGRODY_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;

            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARY_NAGRODY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));

            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                cmd.Parameters["@P_ID_KARY_NAGRODY"].Value = kr.ID_KARY_NAGRODY;
                // An empty MPZ guid is sent as SQL NULL, not as the all-zero guid.
                if (kr.ID_MPZ == Guid.Empty)
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = kr.ID_MPZ;
                }
                if (kr.DO_PZ_ZA == null || kr.DO_PZ_ZA != "PZ")
                {
                    maileZaznaczone = false;
                }
            }
            else
            {
                cmd.Parameters["@P_ID_KARY_NAGRODY"].Value = DBNull.Value;
            }

            DataTable dt = new DataTable();
            // On failure the method returns before the list is cleared, so the items already in
            // cblPZ remain.
            if (!DataMod.Data.GetTable(cmd, dt, ref errText))
            {
                lblError.Text = Wspolne.FormatJQueryError(errText);
                return;
            }

            // ZapiszDoSesji writes this list on every save. An empty list therefore makes the next
            // refresh fall back to the WYBRANY defaults.
            ArrayList adresaci = new ArrayList();
            if (Session["KARA_NAGRODA_ADRESACI_PZ"] != null)
            {
                adresaci = (ArrayList)Session["KARA_NAGRODA_ADRESACI_PZ"];
            }

            cblPZ.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem item = new ListItem("<small>" + dt.Rows[i]["EMAIL"].ToString() + "</small>", dt.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    if (adresaci.Count > 0)
                    {
                        item.Selected = false;
                        for (int j = 0; j < adresaci.Count; j++)
                        {
                            // Ids are compared by upper-casing both sides, so a difference only in
                            // letter case still matches.
                            if (item.Value.ToString().ToUpper() == adresaci[j].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        item.Selected = dt.Rows[i]["WYBRANY"].ToString() == "T" && maileZaznaczone;
                    }
                    cblPZ.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Works the same way as OdswiezMailePZ but for the "ZA" function: it uses the ZA session
        /// list, fills cblZarz, and applies the WYBRANY default only when DO_PZ_ZA is "ZA".
        /// </summary>
        protected void OdswiezMaileZarz()
        {
            string errText = "";
            bool maileZaznaczone = true;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[AK_KARY_NAGRODY_FUNKCJE_MAIL_LIST]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Connection = conn;
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARY_NAGRODY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));

            // The function code is the only parameter that differs from OdswiezMailePZ. It picks
            // which group of users the procedure lists.
            cmd.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];


            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                cmd.Parameters["@P_ID_KARY_NAGRODY"].Value = kr.ID_KARY_NAGRODY;
                if (kr.ID_MPZ == Guid.Empty)
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmd.Parameters["@P_ID_MPZ"].Value = kr.ID_MPZ;
                }
                // The WYBRANY default applies only when the session row's DO_PZ_ZA is "ZA".
                if (kr.DO_PZ_ZA == null || kr.DO_PZ_ZA != "ZA")
                {
                    maileZaznaczone = false;
                }
            }
            else
            {
                cmd.Parameters["@P_ID_KARY_NAGRODY"].Value = DBNull.Value;
            }
            DataTable dt = new DataTable();
            if (!DataMod.Data.GetTable(cmd, dt, ref errText))
            {
                lblError.Text = Wspolne.FormatJQueryError(errText);
                return;
            }

            ArrayList adresaci = new ArrayList();
            if (Session["KARA_NAGRODA_ADRESACI_ZA"] != null)
            {
                adresaci = (ArrayList)Session["KARA_NAGRODA_ADRESACI_ZA"];
            }

            cblZarz.Items.Clear();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ListItem item = new ListItem("<small>" + dt.Rows[i]["EMAIL"].ToString() + "</small>", dt.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    if (adresaci.Count > 0)
                    {
                        item.Selected = false;
                        for (int j = 0; j < adresaci.Count; j++)
                        {
                            if (item.Value.ToString().ToUpper() == adresaci[j].ToString().ToUpper())
                            {
                                item.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        item.Selected = dt.Rows[i]["WYBRANY"].ToString() == "T" && maileZaznaczone;
                    }
                    cblZarz.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Puts the page in read-only mode. It hides Akceptuj and Zapisz, locks every text field
        /// and hides all panels, then reveals only the panels for stages the row has already
        /// passed. A date still at DateTime.MinValue counts as a stage not reached. The print,
        /// printed, signed and cancelled buttons are left as they are.
        /// </summary>
        protected void UstawDoPrzegladaj()
        {
            //wyłączanie wszystkiego
            btnAkceptuj.Visible = false;
            btnZapisz.Visible = false;

            tbKwota.Enabled = false;
            divUzasadnienie.Style["display"] = "none";
            tbUzasadnienie.ReadOnly = true;
            divOpinia.Style["display"] = "none";
            tbOpiniaZP.ReadOnly = true;
            divOpiniaPZ.Style["display"] = "none";
            tbOpiniaPZ.ReadOnly = true;
            divOpiniaZA.Style["display"] = "none";
            tbOpiniaZARZ.ReadOnly = true;

            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];

                // Function flags count as set when they equal "T" in any letter case.
                bool bKj = kr.KJ.ToUpper() == "T";
                bool bAp = kr.AP.ToUpper() == "T";
                bool bPz = kr.PZ.ToUpper() == "T";
                bool bZa = kr.ZARZAD.ToUpper() == "T";

                //na początek są wypełnione uzasadnienia
                divUzasadnienie.Style["display"] = "block";
                tbUzasadnienie.ReadOnly = true;
                //pokazanie tych etapów, które już miały miejsce
                if (kr.DATA_OPINII_AP > DateTime.MinValue)
                {
                    divOpinia.Style["display"] = "block";
                    tbOpiniaZP.ReadOnly = true;
                }
                if (kr.DATA_OPINII_PZ > DateTime.MinValue)
                {
                    divOpiniaPZ.Style["display"] = "block";
                    tbOpiniaPZ.ReadOnly = true;
                }
                // The board panel shows after either a final acceptance or a final rejection,
                // since both record the board's opinion.
                if (kr.DATA_AKCEPTACJI_OSTAT > DateTime.MinValue || kr.DATA_ODRZUCENIA_OSTAT > DateTime.MinValue)
                {
                    divOpiniaZA.Style["display"] = "block";
                    tbOpiniaZARZ.ReadOnly = true;
                }

                divUzasadnienie.Style["display"] = "block";
                tbUzasadnienie.ReadOnly = true;
                // A row holding any of the four function flags also shows every panel whose text
                // is not blank, even if that stage's date is missing.
                if ((bKj || bAp || bPz || bZa))
                {
                    if (!String.IsNullOrWhiteSpace(kr.UZASADNIENIE))
                        divUzasadnienie.Style["display"] = "block";
                    if (!String.IsNullOrWhiteSpace(kr.OPINIA_PZ))
                        divOpiniaPZ.Style["display"] = "block";
                    if (!String.IsNullOrWhiteSpace(kr.OPINIA_ZARZ))
                        divOpiniaZA.Style["display"] = "block";
                    if (!String.IsNullOrWhiteSpace(kr.OPINIA_AP))
                        divOpinia.Style["display"] = "block";
                }
            }
        }
        /// <summary>
        /// Odczytuje stanowisko i jednostkę pracownika oraz jego funkcje w ścieżce wniosku
        /// </summary>
        protected void PobierzStanowiskaIJednostkiPracownika()
        {
            //dane w nagłówku - stanowisko i jednostka pracownika
            if (!(Request["ID_UMOWY"] == null || Request["ID_UMOWY"] == "" || Request["ID_UMOWY"] == "&nbsp;"))
            {
                // The header is skipped when ID_UMOWY is null, empty, or the literal "&nbsp;". In
                // that case unit, position and the function flags stay unset.
                try
                {
                    String errText = "";
                    // new Guid runs inside the try block, so a malformed id ends up in the catch
                    // below and is shown as an error.
                    cmdWarunkiUmowy.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
                    if (!DataMod.Data.GetTable(cmdWarunkiUmowy, dsWspolpraca.AK_STARE_WARUNKI_LIST, ref errText))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(errText);
                        return;
                    }
                    // Only the first returned row is used. With no rows the textboxes stay empty
                    // and the session row gets no flags.
                    if (dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {
                        tbJednostka.Text = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                        tbStanowisko.Text = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();

                        // If there is no session row, this new object is discarded. Only the two
                        // textboxes receive the values.
                        KaryNagrodyRow kn = new KaryNagrodyRow();
                        if (Session["KARA_NAGRODA_ROW"] != null)
                        {
                            kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                            kn.JEDNOSTKA = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                            kn.STANOWISKO = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();

                            // These flags (KJ, PZ, ZARZAD, AP, PAK) drive UstawPrzyciski,
                            // KolejnyEtapAktualizuj and CzyMailePzZa. For a new request they come
                            // only from here.
                            kn.KJ = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
                            kn.PZ = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PZ"].ToString();
                            kn.ZARZAD = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
                            kn.AP = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["AP"].ToString();

                            kn.PAK = dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();

                            // The name and status are HTML-encoded because the labels render their
                            // text as markup.
                            lblPracownik.Text = HttpUtility.HtmlEncode(kn.NAZWISKO.Trim() + " " + kn.IMIE);
                            lblStatus.Text = HttpUtility.HtmlEncode(kn.STATUS);
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(ex.Message);
                }
            }
        }
        /// <summary>
        /// Przepisuje dane ze strony do wiersza w sesji wraz z wybranymi adresatami
        /// </summary>
        protected void ZapiszDoSesji()
        {
            // Runs first in every save, accept and reject handler. PoprawneDane, Zapisz and
            // Akceptuj all read the session row and recipient lists rather than the controls.
            KaryNagrodyRow kr = new KaryNagrodyRow();
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
            }

            // The ids come from ViewState, which Page_Load or PrzepiszZSesji set on the first
            // load. This ties the session row to the request shown on this page.
            kr.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
            kr.ID_KARY_NAGRODY = new Guid(ViewState["ID_KARY_NAGRODY"].ToString());
            // Convert.ToDecimal uses the current culture and throws on empty or malformed text. A
            // failure leaves KWOTA at its previous value, and PoprawneDane reports the bad text
            // separately.
            try
            {
                kr.KWOTA = Convert.ToDecimal(tbKwota.Text);
            }
            catch { }
            // This page only handles awards, so the kind is fixed regardless of the stored row.
            kr.RODZAJ = "NAGR";
            kr.UZASADNIENIE = tbUzasadnienie.Text;
            kr.OPINIA_AP = tbOpiniaZP.Text;
            kr.OPINIA_PZ = tbOpiniaPZ.Text;
            kr.OPINIA_ZARZ = tbOpiniaZARZ.Text;

            //przepisanie adresatów
            ArrayList adresaciZa = new ArrayList();
            if (cblZarz != null && cblZarz.Items != null && cblZarz.Items.Count > 0)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                    {
                        adresaciZa.Add(cblZarz.Items[i].Value);
                    }
                }
            }
            Session["KARA_NAGRODA_ADRESACI_ZA"] = adresaciZa;

            ArrayList adresaciPz = new ArrayList();
            if (cblPZ != null && cblPZ.Items != null && cblPZ.Items.Count > 0)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                    {
                        adresaciPz.Add(cblPZ.Items[i].Value);
                    }
                }
            }
            Session["KARA_NAGRODA_ADRESACI_PZ"] = adresaciPz;
        }

        /// <summary>
        /// Copies the session row into the controls and puts its ids back into ViewState. Without a
        /// session row, nothing is shown and ViewState stays empty.
        /// </summary>
        protected void PrzepiszZSesji()
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kr = new KaryNagrodyRow();
                kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                ViewState["ID_KARY_NAGRODY"] = kr.ID_KARY_NAGRODY;
                ViewState["ID_UMOWY"] = kr.ID_UMOWY;

                lblPracownik.Text = HttpUtility.HtmlEncode(kr.NAZWISKO.Trim() + " " + kr.IMIE);
                lblStatus.Text = HttpUtility.HtmlEncode(kr.STATUS);
                // KWOTA is formatted with the current culture, the same culture ZapiszDoSesji uses
                // to parse it back.
                tbKwota.Text = kr.KWOTA.ToString();

                tbUzasadnienie.Text = kr.UZASADNIENIE;
                tbOpiniaZP.Text = kr.OPINIA_AP;

                tbStanowisko.Text = kr.STANOWISKO;
                tbJednostka.Text = kr.JEDNOSTKA;

                tbOpiniaPZ.Text = kr.OPINIA_PZ;
                tbOpiniaZARZ.Text = kr.OPINIA_ZARZ;
            }
        }

        /// <summary>
        /// Maps the stored action to the procedure operation: DODAJ to INSERT, EDYTUJ to UPDATE,
        /// USUN to DELETE. It then sends the row's amount, kind, texts and ids. It fails when
        /// either session entry is missing.
        /// </summary>
        protected Boolean Zapisz()
        {
            if (!(Session["KN_AKCJA"] == null || Session["KARA_NAGRODA_ROW"] == null))
            {
                cmdKaryNagrodyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];

                //operacja
                if (Session["KN_AKCJA"].ToString() == "DODAJ")
                {
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["KN_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["KN_AKCJA"].ToString() == "USUN")
                {
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }

                try
                {
                    cmdKaryNagrodyBatch.Parameters["@P_ID_KARY_NAGRODY"].Value = kn.ID_KARY_NAGRODY;
                    cmdKaryNagrodyBatch.Parameters["@P_KWOTA"].Value = kn.KWOTA;
                    cmdKaryNagrodyBatch.Parameters["@P_RODZAJ"].Value = kn.RODZAJ;
                    cmdKaryNagrodyBatch.Parameters["@P_UZASADNIENIE"].Value = kn.UZASADNIENIE;
                    cmdKaryNagrodyBatch.Parameters["@P_OPINIA_AP"].Value = kn.OPINIA_AP;
                    cmdKaryNagrodyBatch.Parameters["@P_OPINIA_PZ"].Value = kn.OPINIA_PZ;
                    cmdKaryNagrodyBatch.Parameters["@P_OPINIA_ZARZ"].Value = kn.OPINIA_ZARZ;
                    // A new row built without a contract id sends NULL instead of the empty guid.
                    if (kn.ID_UMOWY != Guid.Empty)
                    {
                        cmdKaryNagrodyBatch.Parameters["@P_ID_UMOWY"].Value = kn.ID_UMOWY;
                    }
                    else
                    {
                        cmdKaryNagrodyBatch.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                String errText = "";
                // WykonajCommand reports failure through its return value and fills errText, which
                // is shown to the user.
                if (!DataMod.Data.WykonajCommand(cmdKaryNagrodyBatch, ref errText))
                {
                    lblError.Text = Wspolne.FormatJQueryError(errText);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
                return false;
            }
        }

        /// <summary>
        /// Sends operation AKC for the current stage. It fills in the stage's own opinion and, when
        /// recipient lists apply, the chosen direction, a semicolon-joined email list and an XML
        /// recipient list. Parameters set by a Zapisz call earlier in the same request remain on
        /// the command.
        /// </summary>
        protected Boolean Akceptuj()
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                if (Session["KARA_NAGRODA_ETAP"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak informacji o etapie ścieżki");
                    return false;
                }

                Etap e = (Etap)Session["KARA_NAGRODA_ETAP"];
                KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                try
                {
                    cmdKaryNagrodyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "AKC";
                    cmdKaryNagrodyBatch.Parameters["@P_ID_KARY_NAGRODY"].Value = kn.ID_KARY_NAGRODY;

                    // Only the board and PZ stages send their opinion with the acceptance. Other
                    // stages rely on the value Zapisz already assigned.
                    if (e.KOD == "ZAT_ZA")
                    {
                        cmdKaryNagrodyBatch.Parameters["@P_OPINIA_ZARZ"].Value = tbOpiniaZARZ.Text;
                    }
                    else if (e.KOD == "ZAT_PZ")
                    {
                        cmdKaryNagrodyBatch.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
                    }

                    try
                    {
                        bool pokazPz = false;
                        bool pokazZa = false;
                        CzyMailePzZa(e, kn, ref pokazPz, ref pokazZa);

                        String emails = "";
                        String mailKierunek = "";
                        String xml = "";
                        // When both lists apply, PZ is checked first. The SelectedIndexChanged
                        // handlers and PoprawneDane keep a selection to one list at a time.
                        if (pokazPz && cblPZ.SelectedItem != null)
                        {
                            mailKierunek = "PZ";
                            xml = AdresaciXml(cblPZ, ref emails);
                        }
                        else if (pokazZa && cblZarz.SelectedItem != null)
                        {
                            mailKierunek = "ZA";
                            xml = AdresaciXml(cblZarz, ref emails);
                        }

                        // Direction, emails and XML are required only when a list is shown for
                        // this stage. Example: lists are shown but nothing is checked, so
                        // mailKierunek stays "" and the method stops.
                        if (pokazPz || pokazZa)
                        {
                            if (mailKierunek != "")
                            {
                                cmdKaryNagrodyBatch.Parameters["@P_AP_DO"].Value = mailKierunek;
                            }
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                                return false;
                            }

                            if (emails != "")
                            {
                                cmdKaryNagrodyBatch.Parameters["@P_EMAIL"].Value = emails;
                            }
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Brak adresów email.");
                                return false;
                            }

                            // "<DS />" is what GetXml gives for the empty DS set, so this also
                            // rejects a selection whose items all had empty values.
                            if (xml != "" && xml != "<DS />")
                            {
                                cmdKaryNagrodyBatch.Parameters["@P_ADRESACI_XML"].Value = xml;
                            }
                            else
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Brak adresów email PZ/ZA (XML).");
                                return false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania adresów PZ/ZA: " + ex.Message);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                String errText = "";
                if (!DataMod.Data.WykonajCommand(cmdKaryNagrodyBatch, ref errText))
                {
                    lblError.Text = Wspolne.FormatJQueryError(errText);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru sesji KARA_NAGRODA_ROW (Akceptuj)");
                return false;
            }

        }

        /// <summary>
        /// XML dla SQLa - nw. formacie
        /// </summary>
        /// <returns></returns>
        protected string AdresaciXml(CheckBoxList cbl, ref String emails)
        {
            // Builds a DataSet named DS with one ADRESACI table, so GetXml yields DS containing
            // one ADRESACI element per checked item, each with ID_UZYTKOWNIKA and EMAIL. emails is
            // appended to, not reset. Example: two checked items with texts A and B turn "" into
            // "A;B;".
            DataTable dt = new DataTable("ADRESACI");
            DataSet ds = new DataSet("DS");
            DataColumn dcIdUzyt = new DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
            DataColumn dcEmail = new DataColumn("EMAIL", typeof(string));

            dt.Columns.AddRange(new DataColumn[] { dcIdUzyt, dcEmail });
            ds.Tables.Add(dt);

            for (int i = 0; i < cbl.Items.Count; i++)
            {
                if (cbl.Items[i].Selected && cbl.Items[i].Value != null && cbl.Items[i].Value != "")
                {
                    emails = emails + cbl.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                    DataRow row = dt.NewRow();
                    // new Guid throws if an item's value is not a guid. Akceptuj catches this and
                    // reports it as a recipient error.
                    row["ID_UZYTKOWNIKA"] = new Guid(cbl.Items[i].Value);
                    // The <small> wrapper added by the Odswiez methods is removed before the email
                    // is stored.
                    row["EMAIL"] = cbl.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                    dt.Rows.Add(row);
                }
            }
            return ds.GetXml();
        }
        /// <summary>
        /// Sends ODRZUC_OST and assigns only the firm and request ids here. It is called after
        /// Zapisz in the same request, so the board opinion copied from the popup is already on the
        /// command.
        /// </summary>
        protected Boolean OdrzucOst()
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                try
                {
                    cmdKaryNagrodyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "ODRZUC_OST";
                    cmdKaryNagrodyBatch.Parameters["@P_ID_KARY_NAGRODY"].Value = kn.ID_KARY_NAGRODY;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                String errText = "";
                if (!DataMod.Data.WykonajCommand(cmdKaryNagrodyBatch, ref errText))
                {
                    lblError.Text = Wspolne.FormatJQueryError(errText);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru sesji KARA_NAGRODA_ROW (AkceptujOst)");
                return false;
            }
        }

        /// <summary>
        /// Sends WYDRUKOWANA. Unlike the accept path, no Zapisz runs before it, so only the firm,
        /// operation and request id are assigned in this request.
        /// </summary>
        protected Boolean Wydrukowana()
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                try
                {
                    cmdKaryNagrodyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
                    cmdKaryNagrodyBatch.Parameters["@P_ID_KARY_NAGRODY"].Value = kn.ID_KARY_NAGRODY;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                String errText = "";
                if (!DataMod.Data.WykonajCommand(cmdKaryNagrodyBatch, ref errText))
                {
                    lblError.Text = Wspolne.FormatJQueryError(errText);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru sesji KARA_NAGRODA_ROW (Wydrukowana)");
                return false;
            }

        }

        /// <summary>
        /// Sends PODPISANA in the same way as Wydrukowana, assigning only the firm, operation and
        /// request id.
        /// </summary>
        protected Boolean Podpisana()
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                try
                {
                    cmdKaryNagrodyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "PODPISANA";
                    cmdKaryNagrodyBatch.Parameters["@P_ID_KARY_NAGRODY"].Value = kn.ID_KARY_NAGRODY;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                String errText = "";
                if (!DataMod.Data.WykonajCommand(cmdKaryNagrodyBatch, ref errText))
                {
                    lblError.Text = Wspolne.FormatJQueryError(errText);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru sesji KARA_NAGRODA_ROW (Podpisana)");
                return false;
            }

        }

        /// <summary>
        /// Sends ANULOWANA, assigning only the firm, operation and request id, like the other two
        /// status calls.
        /// </summary>
        protected Boolean Anulowana()
        {
            if (Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kn = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                try
                {
                    cmdKaryNagrodyBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                    cmdKaryNagrodyBatch.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
                    cmdKaryNagrodyBatch.Parameters["@P_ID_KARY_NAGRODY"].Value = kn.ID_KARY_NAGRODY;
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + ex.Message);
                    return false;
                }
                String errText = "";
                if (!DataMod.Data.WykonajCommand(cmdKaryNagrodyBatch, ref errText))
                {
                    lblError.Text = Wspolne.FormatJQueryError(errText);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru sesji KARA_NAGRODA_ROW (Anulowana)");
                return false;
            }
        }

        /// <summary>
        /// Collects every problem into one comma-joined message and returns false if any was found.
        /// Example: unparseable amount text with a session KWOTA of zero gives " Niepoprawny zapis
        /// kwoty, Niepoprawna kwota". A missing row or stage skips all the other checks.
        /// </summary>
        protected Boolean PoprawneDane()
        {
            bool wynik = true;
            String errText = "";

            if (Session["KARA_NAGRODA_ETAP"] == null)
            {
                if (errText != "") { errText = errText + ","; }
                errText = errText + "Brak parametru KARA_NAGRODA_ETAP zapis nie będzie możliwy";
                wynik = false;
            }
            if (Session["KARA_NAGRODA_ROW"] == null)
            {
                errText = "Brak parametru KARA_NAGRODA_ROW zapis nie będzie możliwy";
                wynik = false;
            }

            if (Session["KARA_NAGRODA_ROW"] != null && Session["KARA_NAGRODA_ETAP"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                Etap e = (Etap)Session["KARA_NAGRODA_ETAP"];

                try
                {
                    // Checks that the textbox text parses, while the next check tests the session
                    // value. ZapiszDoSesji has already copied the textbox into KWOTA whenever it
                    // parsed.
                    Convert.ToDecimal(tbKwota.Text);
                }
                catch (Exception)
                {
                    if (errText != "") { errText = errText + ","; }
                    errText = errText + " Niepoprawny zapis kwoty";
                    wynik = false;
                }
                if (kr.KWOTA == decimal.Zero || kr.KWOTA <= decimal.Zero)
                {
                    if (errText != "") { errText = errText + ","; }
                    errText = errText + " Niepoprawna kwota";
                    wynik = false;
                }

                // Required texts are checked against the raw stage code and against the code after
                // KolejnyEtapAktualizuj. Example: stage WPR whose next stage is ZAT_KJ, with
                // auto-approval and KJ "T", moves czyKj2 to ZAT_KJ, so a justification becomes
                // required.
                string czyKj = e.KOD;
                string czyKj2 = e.KOD;
                string etKolejny = e.KOD_KOLEJNEGO;
                string etKolejny2 = e.KOD_KOLEJNEGO2;

                KolejnyEtapAktualizuj(ref czyKj2, ref etKolejny, ref etKolejny2);

                if (kr.UZASADNIENIE == null || kr.UZASADNIENIE == "")
                {
                    if (czyKj == "ZAT_KJ" || czyKj2 == "ZAT_KJ")
                    {
                        if (errText != "") { errText = errText + ","; }
                        errText = errText + " Brak uzasadnienia";
                        wynik = false;
                    }
                }
                if (kr.OPINIA_AP == null || kr.OPINIA_AP == "")
                {
                    if (czyKj == "ZAT_AP" || czyKj2 == "ZAT_AP")
                    {
                        if (errText != "") { errText = errText + ","; }
                        errText = errText + " Brak opini AP";
                        wynik = false;
                    }
                }
                if (kr.OPINIA_PZ == null || kr.OPINIA_PZ == "")
                {
                    if (czyKj == "ZAT_PZ" || czyKj2 == "ZAT_PZ")
                    {
                        if (errText != "") { errText = errText + ","; }
                        errText = errText + " Brak opini PZ";
                        wynik = false;
                    }
                }
                //czy był zaznaczony adresat?
                bool mailePzPokaz = false;
                bool maileZArPokaz = false;
                CzyMailePzZa(e, kr, ref mailePzPokaz, ref maileZArPokaz);

                if (mailePzPokaz && maileZArPokaz)
                {
                    if (cblPZ.SelectedItem == null && cblZarz.SelectedItem == null)
                    {
                        if (errText != "") { errText = errText + ","; }
                        errText = errText + " Nie wybrano adresata wiadomości";
                        wynik = false;
                    }
                    else if (cblPZ.SelectedItem != null && cblZarz.SelectedItem != null)
                    {
                        if (errText != "") { errText = errText + ","; }
                        errText = errText + " Można wybrać tylko adresatów PZ lub tylko ZA";
                        wynik = false;
                    }
                }
                else
                {
                    if (mailePzPokaz)
                    {
                        if (cblPZ.SelectedItem == null)
                        {
                            if (errText != "") { errText = errText + ","; }
                            errText = errText + " Nie wybrano adresata wiadomości";
                            wynik = false;
                        }
                    }
                    else
                    {
                        if (maileZArPokaz)
                        {
                            if (cblZarz.SelectedItem == null)
                            {
                                if (errText != "") { errText = errText + ","; }
                                errText = errText + " Nie wybrano adresata wiadomości";
                                wynik = false;
                            }
                        }
                    }
                }
            }

            if (errText != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(errText);
            }

            return wynik;
        }

        /// <summary>
        /// Locks everything first, then unlocks according to status code and flags. Example: status
        /// DO_AP with AP "T" enables Akceptuj and Zapisz and opens the AP opinion. Without a
        /// session row and stage, everything stays locked and hidden.
        /// </summary>
        protected void UstawPrzyciski()
        {
            //restrykcyjnie na początek
            btnZapisz.Enabled = false;
            btnAkceptuj.Enabled = false;
            btnAkceptuj.Visible = false;
            btnZarzOdrzucPopUp.Visible = false;
            btnDrukuj.Enabled = false;
            btnDrukuj.Visible = false;
            btnWydrukowana.Enabled = false;
            btnWydrukowana.Visible = false;
            btnPodpisana.Enabled = false;
            btnPodpisana.Visible = false;
            btnAnulowana.Enabled = false;
            btnAnulowana.Visible = false;

            tbKwota.Enabled = false;
            divUzasadnienie.Style["display"] = "none";
            tbUzasadnienie.ReadOnly = true;
            divOpinia.Style["display"] = "none";
            tbOpiniaZP.ReadOnly = true;
            divOpiniaPZ.Style["display"] = "none";
            tbOpiniaPZ.ReadOnly = true;
            divOpiniaZA.Style["display"] = "none";
            tbOpiniaZARZ.ReadOnly = true;
            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;

            if (Session["KARA_NAGRODA_ROW"] != null && Session["KARA_NAGRODA_ETAP"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                Etap e = (Etap)Session["KARA_NAGRODA_ETAP"];
                bool bKj = kr.KJ.ToUpper() == "T";
                bool bAp = kr.AP.ToUpper() == "T";
                bool bPz = kr.PZ.ToUpper() == "T";
                bool bZa = kr.ZARZAD.ToUpper() == "T";
                bool bPak = kr.PAK.ToUpper() == "T";

                string etKod = e.KOD;
                string etKolejny = e.KOD_KOLEJNEGO;
                string etKolejny2 = e.KOD_KOLEJNEGO2;

                // The Akceptuj caption follows the next stage after auto-approval. Example: next
                // stage WYDRUK gives "Akceptuj ostatecznie". A next stage of ZAT_PZ followed by
                // ZAT_ZA gives the combined caption.
                KolejnyEtapAktualizuj(ref etKod, ref etKolejny, ref etKolejny2);

                //podpis przycisków
                if (etKolejny == "ZAT_KJ")
                {
                    btnAkceptuj.Text = "Do akceptacji kierownika jednostki";
                }
                else if (etKolejny == "ZAT_AP")
                {
                    btnAkceptuj.Text = "Do opinii administratora personalnego";
                }
                else if (etKolejny == "ZAT_PZ" && etKolejny2 == "ZAT_ZA")
                {
                    btnAkceptuj.Text = "Do opinii przedstaw. zarządu/zarządu";
                }
                else if (etKolejny == "ZAT_PZ")
                {
                    btnAkceptuj.Text = "Do opinii przedstawiciela zarządu";
                }
                else if (etKolejny == "ZAT_ZA")
                {
                    btnAkceptuj.Text = "Do akceptacji zarządu";
                }
                else if (etKolejny == "WYDRUK")
                {
                    btnAkceptuj.Text = "Akceptuj ostatecznie";
                }
                else
                {
                    btnAkceptuj.Text = "Akceptuj";
                }


                //jeżeli przegladanie to pola w stan ten sam
                bool prz = false;
                bool usun = false;
                // prz and usun only affect whether the justification stays read-only at WPR. The
                // USUN case is handled again at the end.
                if (Session["KN_AKCJA"] != null && Session["KN_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    prz = true;
                }
                else if (Session["KN_AKCJA"] != null && Session["KN_AKCJA"].ToString() == "USUN")
                {
                    usun = true;
                }

                bool mailePzPokaz = false;
                bool maileZArPokaz = false;
                CzyMailePzZa(e, kr, ref mailePzPokaz, ref maileZArPokaz);

                // True when ZAT_KJ appears as the current stage or as any of the next three. This
                // lets a PAK holder work on a new request whose path includes a unit-head stage.
                bool czyKj = false;
                if (e.KOD == "ZAT_KJ" || e.KOD_KOLEJNEGO == "ZAT_KJ" || e.KOD_KOLEJNEGO2 == "ZAT_KJ" || e.KOD_KOLEJNEGO3 == "ZAT_KJ")
                    czyKj = true;

                //przyciski na podstawie statusu i akcji
                if (kr.STATUS_KOD == "WPR" && (bKj || (bPak && czyKj)))
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnZapisz.Enabled = true;

                    tbKwota.Enabled = true;
                    divUzasadnienie.Style["display"] = "block";
                    tbUzasadnienie.ReadOnly = prz | usun;

                    if (mailePzPokaz)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }

                    if (maileZArPokaz)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    // Runs after the lists are filled, so it can count their items.
                    ZaznaczPZZAJesliJeden();
                }
                else if (kr.STATUS_KOD == "DO_KJ" && bKj)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnZapisz.Enabled = true;

                    tbKwota.Enabled = true;
                    divUzasadnienie.Style["display"] = "block";
                    tbUzasadnienie.ReadOnly = false;

                    if (mailePzPokaz)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }

                    if (maileZArPokaz)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();
                }
                else if (kr.STATUS_KOD == "DO_AP" && bAp)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnZapisz.Enabled = true;

                    divOpinia.Style["display"] = "block";
                    tbOpiniaZP.ReadOnly = false;
                    if (mailePzPokaz)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }

                    if (maileZArPokaz)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();
                }
                else if (kr.STATUS_KOD == "DO_PZ" && bPz)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnZapisz.Enabled = true;

                    divOpiniaPZ.Style["display"] = "block";
                    tbOpiniaPZ.ReadOnly = false;

                    if (maileZArPokaz)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();
                    cblZarz.AutoPostBack = false;
                }

                else if (kr.STATUS_KOD == "DO_ZA" && bZa)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnZarzOdrzucPopUp.Visible = true;
                    btnZapisz.Enabled = true;

                    tbKwota.Enabled = true;
                    divOpiniaZA.Style["display"] = "block";
                    tbOpiniaZARZ.ReadOnly = false;
                    if (mailePzPokaz)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    ZaznaczPZZAJesliJeden();
                }
                else if (e.KOD == "WYDRUK")
                {
                    btnDrukuj.Enabled = true;
                    btnDrukuj.Visible = true;
                    btnWydrukowana.Enabled = true;
                    btnWydrukowana.Visible = true;
                }
                else if (e.KOD == "PODPISANIE")
                {
                    btnDrukuj.Enabled = true;
                    btnDrukuj.Visible = true;
                    // Marking as signed or cancelled needs at least one function flag. Printing
                    // alone does not.
                    if (bPak | bKj | bAp | bPz | bZa)
                    {
                        btnPodpisana.Enabled = true;
                        btnPodpisana.Visible = true;
                        btnAnulowana.Enabled = true;
                        btnAnulowana.Visible = true;
                    }
                }
                else
                {
                    // Any other status, or a user without the matching flag, gets the read-only
                    // layout.
                    UstawDoPrzegladaj();
                }

                //na początek są wypełnione uzasadnienia
                divUzasadnienie.Style["display"] = "block";
                // After the branch, flag holders also see every panel that already has text, which
                // can reopen panels the branch left hidden.
                if ((bKj || bAp || bPz || bZa))
                {
                    if (!String.IsNullOrWhiteSpace(kr.UZASADNIENIE))
                        divUzasadnienie.Style["display"] = "block";
                    if (!String.IsNullOrWhiteSpace(kr.OPINIA_PZ))
                        divOpiniaPZ.Style["display"] = "block";
                    if (!String.IsNullOrWhiteSpace(kr.OPINIA_ZARZ))
                        divOpiniaZA.Style["display"] = "block";
                    if (!String.IsNullOrWhiteSpace(kr.OPINIA_AP))
                        divOpinia.Style["display"] = "block";
                }

                // Deleting reuses the read-only layout but keeps btnZapisz visible. Its "Usuń"
                // caption and confirm were set in Page_Load. This must come last because
                // UstawDoPrzegladaj hides the button.
                if (Session["KN_AKCJA"] != null && Session["KN_AKCJA"].ToString().ToUpper() == "USUN")
                {
                    UstawDoPrzegladaj();
                    btnZapisz.Visible = true;
                }
            }
        }

        /// <summary>
        /// Works out the effective current and next stage codes when auto-approval applies. Without
        /// a session row and stage, the caller's values are left unchanged.
        /// </summary>
        protected void KolejnyEtapAktualizuj(ref string etapKod, ref string etapKolejny, ref string etapKolejny2)
        {
            if (Session["KARA_NAGRODA_ROW"] != null && Session["KARA_NAGRODA_ETAP"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];
                Etap e = (Etap)Session["KARA_NAGRODA_ETAP"];

                bool bKj = kr.KJ.ToUpper() == "T";
                bool bAp = kr.AP.ToUpper() == "T";
                bool bPz = kr.PZ.ToUpper() == "T";
                bool bZa = kr.ZARZAD.ToUpper() == "T";
                bool bPak = kr.PAK.ToUpper() == "T";

                etapKod = e.KOD;
                etapKolejny = e.KOD_KOLEJNEGO;
                etapKolejny2 = e.KOD_KOLEJNEGO2;

                if (e.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO)
                {
                    // If the user holds the next stage's function (KJ, AP or PZ only), the window
                    // moves one step. Example: WPR then ZAT_KJ, ZAT_AP, ZAT_PZ with KJ "T" gives
                    // current ZAT_KJ, next ZAT_AP, after that ZAT_PZ.
                    if ((bKj && etapKolejny == "ZAT_KJ") || (bAp && etapKolejny == "ZAT_AP") || (bPz && etapKolejny == "ZAT_PZ"))
                    {
                        etapKod = e.KOD_KOLEJNEGO;
                        etapKolejny = e.KOD_KOLEJNEGO2;
                        etapKolejny2 = e.KOD_KOLEJNEGO3;
                        return;
                    }
                }

                // Otherwise the next stage may be skipped outright. The current code stays and the
                // next two move up by one.
                if (e.AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT)
                {
                    etapKolejny = e.KOD_KOLEJNEGO2;
                    etapKolejny2 = e.KOD_KOLEJNEGO3;
                }
            }
        }
        /// <summary>
        /// Auto-checks the only recipient when just one list has items, that list has exactly one
        /// item, and nothing in it is checked. When both lists have items, nothing is checked
        /// automatically.
        /// </summary>
        protected void ZaznaczPZZAJesliJeden()
        {
            //dany typ pokazany
            bool pz = false;
            bool za = false;

            //brak wybrania jednego adresata z danego typu
            bool brakPz = false;
            bool brakZa = false;

            if (cblPZ != null)
            {
                if (cblPZ.Items != null && cblPZ.Items.Count > 0)
                {
                    pz = true;
                    if (String.IsNullOrWhiteSpace(cblPZ.SelectedValue))
                        brakPz = true;
                }
            }
            if (cblZarz != null)
            {
                if (cblZarz.Items != null && cblZarz.Items.Count > 0)
                {
                    za = true;
                    if (String.IsNullOrWhiteSpace(cblZarz.SelectedValue))
                        brakZa = true;
                }
            }

            if (pz && brakPz && cblPZ.Items.Count == 1)
            {
                if (!za)
                {
                    cblPZ.Items[0].Selected = true;
                }
            }

            if (za && brakZa && cblZarz.Items.Count == 1)
            {
                if (!pz)
                {
                    cblZarz.Items[0].Selected = true;
                }
            }
        }
        #endregion

        #region Obsługa zdarzeń

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Redirect with true ends the request, so no code after it runs.
            Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
        }

        /// <summary>
        /// The order matters: the form is copied into the session, then validated, then saved.
        /// After DODAJ or USUN the action and row are cleared so a later visit does not repeat
        /// them. After EDYTUJ they are kept.
        /// </summary>
        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();

            if (!PoprawneDane())
                return;

            if (Zapisz())
            {
                if (Session["KN_AKCJA"].ToString() == "DODAJ" || Session["KN_AKCJA"].ToString() == "USUN")
                {
                    Session["KN_AKCJA"] = null;
                    Session["KARA_NAGRODA_ROW"] = null;

                }
                Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
            }

        }

        /// <summary>
        /// Saves first (INSERT for a new request) so the record exists with the latest values.
        /// Akceptuj then reuses the same command and only overwrites the operation and
        /// stage-specific fields.
        /// </summary>
        protected void btnAkceptuj_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();

            if (!PoprawneDane())
                return;

            if (!Zapisz())
                return;

            if (Akceptuj())
            {
                Session["KARA_NAGRODA_ROW"] = null;
                Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
            }
        }

        /// <summary>
        /// Only when the print setting exists. It serializes the request id and a "mark as printed"
        /// flag to XML, asks PobierzPdfWs for "NagrodaPobierzPdf", and streams the returned base64
        /// PDF as a download. A null or blank result leaves the page unchanged.
        /// </summary>
        protected void btnDrukuj_Click(object sender, EventArgs e)
        {
            if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null && Session["KARA_NAGRODA_ROW"] != null)
            {
                KaryNagrodyRow kr = (KaryNagrodyRow)Session["KARA_NAGRODA_ROW"];

                string xmlStr, out1;
                try
                {
                    NagrodaParametry np = new NagrodaParametry();
                    np.IdKaryNagrody = kr.ID_KARY_NAGRODY;
                    np.OznaczJakoWydrukowana = true;

                    // An error while building the XML stops the handler before the PDF service is
                    // called.
                    xmlStr = Uzytki.ObiektDoXml(typeof(NagrodaParametry), np);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                    return;
                }
                try
                {
                    out1 = Pobierz.PobierzPdfWs(xmlStr, "NagrodaPobierzPdf", "www");
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + ex.Message.ToString());
                    return;
                }
                if (out1 != null && out1.Trim() != "")
                {
                    try
                    {
                        byte[] bytes = Convert.FromBase64String(out1);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        // The file name is built from the surname and first name, for example
                        // Nagroda_Surname_Name.pdf.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=Nagroda_" + kr.NAZWISKO + "_" + kr.IMIE + ".pdf");
                        Response.AppendHeader("Content-Length", bytes.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(bytes);
                        Response.End();
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + ex.Message.ToString());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// On success the row is dropped and the list page opens. On failure the error label set by
        /// Wydrukowana remains.
        /// </summary>
        protected void btnWydrukowana_Click(object sender, EventArgs e)
        {
            if (Wydrukowana())
            {
                Session["KARA_NAGRODA_ROW"] = null;
                Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
            }
        }

        /// <summary>
        /// Same pattern for signing: the row is cleared only when the PODPISANA call succeeds.
        /// </summary>
        protected void btnPodpisana_Click(object sender, EventArgs e)
        {
            if (Podpisana())
            {
                Session["KARA_NAGRODA_ROW"] = null;
                Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
            }
        }

        /// <summary>
        /// Same pattern for cancelling: the row is cleared only when the ANULOWANA call succeeds.
        /// </summary>
        protected void btnAnulowana_Click(object sender, EventArgs e)
        {
            if (Anulowana())
            {
                Session["KARA_NAGRODA_ROW"] = null;
                Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
            }
        }

        /// <summary>
        /// Keeps the two recipient lists exclusive: any checked board item clears every PZ item. It
        /// runs only when the list posts back.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool wybr = false;
            if (cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                    {
                        wybr = true;
                    }
                }
            }
            if (wybr == true)
            {
                if (cblPZ.Items != null)
                {
                    for (int i = 0; i < cblPZ.Items.Count; i++)
                    {
                        cblPZ.Items[i].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// The mirror of the board handler: any checked PZ item clears the whole board list.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool wybr = false;
            if (cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                    {
                        wybr = true;
                    }
                }
            }
            if (wybr == true)
            {
                if (cblZarz.Items != null)
                {
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                    {
                        cblZarz.Items[i].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Decides which recipient lists apply. A list is shown when the stage enables it directly,
        /// or when auto-approval applies, the row holds the next stage's function and that next
        /// stage enables the list. Flags are compared to exactly "T" here. Example: MAILE_PZ false,
        /// next stage ZAT_AP, AP "T", auto flag and MAILE_PZ_KOLEJNEGO true gives a PZ list.
        /// </summary>
        protected void CzyMailePzZa(Etap etap, KaryNagrodyRow zr, ref bool mailePZPokaz, ref bool maileZAPokaz)
        {
            mailePZPokaz = etap.MAILE_PZ ? true
                                           : (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_PZ_KOLEJNEGO) ? true
                                               : (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_PZ_KOLEJNEGO) ? true
                                                   : (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA" && etap.MAILE_PZ_KOLEJNEGO) ? true
                                                       : false;
            maileZAPokaz = etap.MAILE_ZA ? true
                                          : (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_ZA_KOLEJNEGO) ? true
                                              : (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_ZA_KOLEJNEGO) ? true
                                                  : (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ" && etap.MAILE_ZA_KOLEJNEGO) ? true
                                                      : false;
        }

        /// <summary>
        /// Puts the popup's reason into the board opinion before ZapiszDoSesji, so Zapisz stores
        /// it. A successful ODRZUC_OST then clears the action, row and stage.
        /// </summary>
        protected void btnOpiniaOdrzucZapisz_Click(object sender, EventArgs e)
        {
            //zapisz kwoty i adresatów
            tbOpiniaZARZ.Text = tbOpiniaOdrzuc.Text;
            ZapiszDoSesji();

            if (!PoprawneDane())
                return;

            if (!Zapisz())
                return;

            if (OdrzucOst())
            {
                Session["KN_AKCJA"] = null;
                Session["KARA_NAGRODA_ROW"] = null;
                Session["KARA_NAGRODA_ETAP"] = null;
                Response.Redirect("AdmWspKaryNagrodyLista.aspx", true);
            }
        }

        protected void btnOpiniaOdrzucAnuluj_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #endregion

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
        {
            // The commands and dataset are created before base.OnInit, so they exist before any
            // load or click handler uses them.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Creates the connection, the two stored-procedure commands with their fixed parameter
        /// lists, and the typed dataset. The parameter names must match those Zapisz, Akceptuj and
        /// the other helpers look up by name. The connection string set here is replaced in
        /// Page_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new global::System.Data.SqlClient.SqlConnection();
            this.cmdKaryNagrodyBatch = new global::System.Data.SqlClient.SqlCommand();
            this.cmdWarunkiUmowy = new global::System.Data.SqlClient.SqlCommand();
            this.dsWspolpraca = new global::GardaRia.KOLKaP.DsWspolpraca();
            ((global::System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;persis" +
    "t security info=False;initial catalog=LanriZo_TEST";
            // 
            // cmdKaryNagrodyBatch
            // 
            this.cmdKaryNagrodyBatch.CommandText = "dbo.[AK_KARY_NAGRODY_BATCH]";
            this.cmdKaryNagrodyBatch.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.cmdKaryNagrodyBatch.Connection = this.conn;
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RETURN_VALUE", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", global::System.Data.DataRowVersion.Current, null));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_OPERACJA", global::System.Data.SqlDbType.VarChar, 12));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", global::System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_ID_KARY_NAGRODY", global::System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", global::System.Data.SqlDbType.UniqueIdentifier, 16));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_KWOTA", global::System.Data.SqlDbType.Money, 4));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_RODZAJ", global::System.Data.SqlDbType.VarChar, 4));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_UZASADNIENIE", global::System.Data.SqlDbType.VarChar, 1500));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_OPINIA_AP", global::System.Data.SqlDbType.VarChar, 1000));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_OPINIA_PZ", global::System.Data.SqlDbType.VarChar, 1000));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_OPINIA_ZARZ", global::System.Data.SqlDbType.VarChar, 1000));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_EMAIL", global::System.Data.SqlDbType.VarChar, 2000));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_AP_DO", global::System.Data.SqlDbType.VarChar, 12));
            this.cmdKaryNagrodyBatch.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", global::System.Data.SqlDbType.Xml));
            // 
            // cmdWarunkiUmowy
            // 
            this.cmdWarunkiUmowy.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
            this.cmdWarunkiUmowy.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.cmdWarunkiUmowy.Connection = this.conn;
            this.cmdWarunkiUmowy.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RETURN_VALUE", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", global::System.Data.DataRowVersion.Current, null));
            this.cmdWarunkiUmowy.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", global::System.Data.SqlDbType.UniqueIdentifier, 16));
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");

            ((global::System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();

        }

        #endregion
    }
}
