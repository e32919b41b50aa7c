using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.DirectoryServices.AccountManagement;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class AdmZmianaLimitowSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// obsługa strony
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every query below goes through conn, so without a stored connection string the rest
            // of Page_Load is skipped and only the no-session text is written.
            if(Session["CONNECTION_STRING"] != null)
                conn.ConnectionString = Session["CONNECTION_STRING"].ToString();
            else
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // parametr ANEKS_DO_LIMITU
            string parValue = "";
            string parBlokada = "";
            // The option read fills both strings by ref. On failure parValue carries the error
            // text shown in lblError; on success parBlokada is compared with "T" below to decide
            // whether the section list is loaded.
            if (!DataMod.Data.OdczytajOpcje("ANEKS_DO_LIMITU", ref parValue, ref parBlokada))
            {
                lblError.Text = Wspolne.FormatError(parValue);
                return;
            }

            
            
            // Controls are set up only on the first request; postbacks keep their state through
            // view state and only re-run Sprawdz and LimityVisible.
            if (!IsPostBack)
            {
                Master.OdswiezUstawFiltry(WnioskiWspolpraca.ZMIANA_LIMITOW);

                // When AKCJA is absent, Request returns null, so null != "" passes and the switch
                // falls to its default case. A request without AKCJA therefore leaves the session
                // action unchanged and goes on to use whatever row is already in the session.
                string wykonaj = Request["AKCJA"];
                if (Request["AKCJA"] != "")
                {
                    switch (Request["AKCJA"])
                    {
                        // DODAJ starts a new request for the contract given in ID_UMOWY and
                        // replaces any row already in the session.
                        case "DODAJ":
                            Guid idUmowy;
                            
                            try
                            {
                                // The Guid constructor throws on a malformed or missing id; the
                                // catch shows the message and stops page setup before any session
                                // state is changed.
                                idUmowy = new Guid(Request["ID_UMOWY"]);
                            }
                            catch (Exception err)
                            {
                                lblError.Text = Wspolne.FormatError("Błędne id_umowy: " + err.Message);
                                return;
                            }
                            // The new request id and the contract id go into ViewState because
                            // ZapiszDoSesji rebuilds the row ids from there on every postback; the
                            // session row gets the same values.
                            ViewState["ID_WNIOSKU"] = Guid.NewGuid();
                            ViewState["ID_UMOWY"] = idUmowy;
                            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow zmianaLimitowRow = new ZmianaLimitow.ZmianaLimitowRow();
                            zmianaLimitowRow.ID_WNIOSKU = (Guid)ViewState["ID_WNIOSKU"];
                            zmianaLimitowRow.ID_UMOWY = (Guid)ViewState["ID_UMOWY"];
                            Session["ZMIANA_LIMITOW_ROW"] = zmianaLimitowRow;
                            btnZapisz.Text = "Zapisz";
                            // The browser's confirm returns false when the user cancels, and
                            // returning false from the click handler stops the postback.
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ZMIANA_LIMITOW_AKCJA"] = wykonaj;
                            // This call must come after the new row is put into the session,
                            // because it writes the contract's current terms into that same row
                            // object.
                            PobierzStanowiskaIJednostkiPracownika();
                            break;
                        case "EDYTUJ":
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            Session["ZMIANA_LIMITOW_AKCJA"] = wykonaj;
                            // EDYTUJ relies on the session row having been placed there before the
                            // redirect; Sprawdz then may show the check messages and recipient
                            // list straight away.
                            PrzepiszZSesji();
                            Sprawdz();
                            break;
                        case "USUN":
                            // USUN reuses the save button as the delete trigger, and
                            // btnZapisz_Click branches on the stored action to send DELETE.
                            btnZapisz.Text = "Usuń";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Usunąć wniosek?');");
                            Session["ZMIANA_LIMITOW_AKCJA"] = wykonaj;
                            PrzepiszZSesji();
                            break;
                        case "PRZEGLADAJ":
                            // PRZEGLADAJ locks the form here, and UstawPrzyciski locks it again
                            // later because it runs after this switch.
                            UstawDoPrzegladaj();
                            Session["ZMIANA_LIMITOW_AKCJA"] = wykonaj;
                            PrzepiszZSesji();
                            break;
                        case "ODSWIEZ":
                            // ODSWIEZ leaves ZMIANA_LIMITOW_AKCJA untouched, so the action from
                            // the earlier visit still decides how the save behaves.
                            PrzepiszZSesji();
                            btnZapisz.Text = "Zapisz";
                            btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                            break;
                        default:
                            break;
                    }
                }
                if (Session["ZMIANA_LIMITOW_ROW"] != null)
                {
                    // The section list is shown only when the row's FAKTURA is not "N" and the
                    // option's parBlokada is "T". For example, FAKTURA "T" with parBlokada "N"
                    // hides the label. CSS visibility is used, so the label keeps its layout
                    // space.
                    if (((KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"]).FAKTURA != "N" && parBlokada == "T")
                    {
                        OdswiezWybrane();
                    }
                    else
                    {
                        lblSekcje.Style["visibility"] = "hidden";
                    }
                }
                // Button state is derived from the session row and the session action, so it must
                // run after the switch above has stored both.
                UstawPrzyciski();
                btnDoAkceptacjiKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Kierownika Jednostki?');");
                btnAkceptujKJ.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować zniosek?');");
                // The print button opens a separate window on the print page, passing WYDRUK=T and
                // STRONA=ZMIANA_LIMITOW in the query string.
                btnWydruk.Attributes.Add("onClick", "window.open('AdmWspCPAneksWydruk2.aspx?WYDRUK=T&STRONA=ZMIANA_LIMITOW',null,'" +
                    "toolbar=0,scrollbars=1,location=0,statusbar=0,menubar=0,resizable=1,width=800,height=600,left=0,top=0');");
                btnPodpisano.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako podpisany?');");
                btnAnulowano.Attributes.Add("OnClick", "javascript: return confirm('Oznaczyć wniosek jako anulowany?');");
                
                
                
                
                // AttributeCollection.Add replaces an existing key, so these lines reset the
                // prompts. For USUN the block is skipped, which keeps the delete prompt set
                // earlier on the save button.
                if (Request["AKCJA"] != "USUN" && Session["ZMIANA_LIMITOW_ROW"] != null)
                {
                    KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                        zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                    btnZapisz.Attributes.Add("OnClick", "javascript: return confirm('Zapisać zmiany?');");
                    btnDoAkceptacjiKJ.Attributes.Add("OnClick", "javascript: return confirm('Wysłać wniosek do akceptacji Kierownika Jednostki?');");
                    btnAkceptujKJ.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować zniosek?');");

                }
            }
            else
            {
                // On postback only the check runs here, so its messages and the recipient list are
                // rebuilt before any click handler executes.
                Sprawdz();
            }
            // Runs on every request because Zapisz and PoprawneDane read the display style of the
            // three limit panels, and Page_Load comes before postback events in the page
            // lifecycle.
            LimityVisible();
            tbTelefon.Style["text-align"] = "right";
            tbTelefonOld.Style["text-align"] = "right";
            tbTelefonModem.Style["text-align"] = "right";
            tbTelefonModemOld.Style["text-align"] = "right";
            tbKilometry.Style["text-align"] = "right";
            tbKilometryOld.Style["text-align"] = "right";


            // A handler added in code is not kept between requests, so it is attached to the
            // master page's button on every load, postbacks included, for its click to reach
            // btnOdswiez_Click.
            if (Master.FindControl("btnOdswiez") != null)
            {
                LinkButton btnOdswiez = (LinkButton)Master.FindControl("btnOdswiez");
                btnOdswiez.Click += new EventHandler(this.btnOdswiez_Click);
            }
        }

        /// <summary>
        /// zachowuje dane w sesji i przechodzi na listę
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Saves the master page's filter choices before leaving, so the list page opens with
            // the same filters.
            Master.ZapiszDoParametrow();
            Response.Redirect("AdmZmianaLimitowLista.aspx");
        }

        /// <summary>
        /// zapisuje do sesji i sprawdza stan wniosku, w przypadku gdy jest do akceptacji KJ i ma wybranego adresata to znika komunikat 
        /// </summary>
        private void Sprawdz()
        {
            // The check is skipped for DODAJ and when no action is stored. The comparison is
            // upper-cased, so a lower-case action also counts.
            if (Session["ZMIANA_LIMITOW_AKCJA"] != null && Session["ZMIANA_LIMITOW_AKCJA"].ToString().ToUpper() != "DODAJ")
            {
                if (Session["ZMIANA_LIMITOW_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatError("Brak wiersza przy wysyłaniu do KJ. ");
                }
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

                // All three cases need KJ "T": status DO_KJ, status WPR, or a row never saved,
                // which is marked by a DATA_WPROWADZENIA at or below DateTime.MinValue.
                if ((zmianaLimitowRow.STATUS == "DO_KJ" && zmianaLimitowRow.KJ == "T") ||
                    (zmianaLimitowRow.DATA_WPROWADZENIA <= DateTime.MinValue && zmianaLimitowRow.KJ == "T") ||
                    (zmianaLimitowRow.STATUS == "WPR" && zmianaLimitowRow.KJ == "T"))
                {
                    // Once any recipient is ticked, the check is not run, so the message from an
                    // earlier request is not shown again.
                    if (cblZarz == null || cblZarz.SelectedItem == null)
                    {
                        // AK_LIMITY_SPRAWDZ returns one row per problem, and each row's KOMUNIKAT
                        // is added to the message.
                        cmdAKLimitySprawdz.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                        DataTable dtSprawdzenie = new DataTable();
                        string error = "";
                        if (!DataMod.Data.GetTable(cmdAKLimitySprawdz, dtSprawdzenie, ref error))
                        {
                            lblError.Text = Wspolne.FormatError(error);
                        }
                        string listaBledow = "";
                        if (dtSprawdzenie.Rows.Count > 0)
                        {
                            // Messages are joined with "<br> " between them. Two rows "A" and "B"
                            // give "A<br> B", with no separator before the first.
                            for (int i = 0; i < dtSprawdzenie.Rows.Count; i++)
                            {
                                if (i != 0)
                                {
                                    listaBledow += "<br> ";
                                }
                                listaBledow += dtSprawdzenie.Rows[i]["KOMUNIKAT"].ToString();
                            }
                        }
                        // The recipient list is filled only when the check returned messages, so
                        // the recipient choice appears only when the request needs further
                        // acceptance.
                        if (listaBledow != "")
                        {
                            lblError.Text = Wspolne.FormatKomunikat(listaBledow);
                            OdswiezMaileZarz();
                        }
                    }

                }
            }
        }

        /// <summary>
        /// wypełnia datalist z bazy
        /// </summary>
        private void OdswiezWybrane()
        {
            // Without a session row no query runs, but the section keys are still cleared and the
            // list is still bound below.
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow zmianaLimitowRow = 
                    (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                // The command is built locally with its own connection and both ids. Its rows fill
                // the typed table that the flag lookup below reads.
                SqlCommand cmdListWybraneOdswiez = new SqlCommand()
                {
                    Connection = conn,
                    CommandText = "dbo.[AK_LIMITY_SEKCJE_WYBRANE_LIST]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters = {
                                    { "@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier },
                                    { "@P_ID_UMOWY", SqlDbType.UniqueIdentifier }
                                }
                };
                cmdListWybraneOdswiez.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdListWybraneOdswiez.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
                string error = "";

                if (!DataMod.Data.GetTable(cmdListWybraneOdswiez, this.dsZmianaLimitow.AK_LIMITY_SEKCJE_WYBRANE_LIST, ref error))
                {
                    lblError.Text = Wspolne.FormatError(error);
                    return;
                }
                // Zero rows only sets a notice; binding and the flag scan still run and find
                // nothing.
                if (this.dsZmianaLimitow.AK_LIMITY_SEKCJE_WYBRANE_LIST.Rows.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatKomunikat("Nie odnaleziono wzoru aneksu, " +
                        "sprawdź czy umowa ma przypisane stanowisko oraz czy jest przypisany wzór aneksu.");
                }
            }
            // The three required-limit keys are cleared first so that a section unchecked since
            // the last run no longer counts.
            Session["ZL_CP_LTEL"] = null;
            Session["ZL_CP_LTEMMOD"] = null;
            Session["ZL_CP_LKM"] = null;

            dlSekcje.DataBind();
            // Each item's key is looked up in the freshly loaded table to read its TELEFON,
            // TELEFON_MODEM and KILOMETRY flags. Only items whose checkbox at Controls[1] is
            // ticked are considered.
            for (int i = 0; i < dlSekcje.Items.Count; ++i)
            {
                if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null)
                {
                    // The filter string uses the item's key in upper case, and the dataset's
                    // default case-insensitive comparison lets it match a key stored in either
                    // case.
                    DataRow[] rows = this.dsZmianaLimitow.AK_LIMITY_SEKCJE_WYBRANE_LIST.Select("ID_SEKCJI='" + dlSekcje.DataKeys[i].ToString().ToUpper() + "'");
                    if (rows != null && 
                        rows.Length != 0 && 
                        dlSekcje.Items[i].Controls != null && 
                        dlSekcje.Items[i].Controls[1] != null &&
                        dlSekcje.Items[i].Controls[1] is CheckBox && 
                        (dlSekcje.Items[i].Controls[1] as CheckBox).Checked)
                    {
                        // Each match overwrites the key, so when several ticked sections carry
                        // "T", the last one in list order is stored. For example, if sections A
                        // and B both have TELEFON "T", ZL_CP_LTEL ends as B's key.
                        if (rows[0]["TELEFON"].ToString() == "T")
                        {
                            Session["ZL_CP_LTEL"] = dlSekcje.DataKeys[i];
                        }
                        if (rows[0]["TELEFON_MODEM"].ToString() == "T")
                        {
                            Session["ZL_CP_LTEMMOD"] = dlSekcje.DataKeys[i];
                        }
                        if (rows[0]["KILOMETRY"].ToString() == "T")
                        {
                            Session["ZL_CP_LKM"] = dlSekcje.DataKeys[i];
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// pobiera imię, nazwisko oraz stanowisko pracownika
        /// </summary>
        private void PobierzStanowiskaIJednostkiPracownika()
        {
            // Name and surname come from the query string, not from the database.
            tbImie.Text = Request["IMIE"];
            tbNazwisko.Text = Request["NAZWISKO"];
            lblStatus.Text = "Wprowadzanie";

            // "&nbsp;" is rejected along with empty, because the id can come from a grid cell that
            // renders a blank as that entity.
            if (Request["ID_UMOWY"] != null && Request["ID_UMOWY"] != "" && Request["ID_UMOWY"] != "&nbsp;")
            {
                string error = "";
                try
                {
                    // warunki umowy
                    cmdWarunkiUmowy.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
                    if (!DataMod.Data.GetTable(cmdWarunkiUmowy, this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST, ref error))
                    {
                        lblError.Text = Wspolne.FormatError(error);
                        return;
                    }

                    if (this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {
                        // Only the first row of the contract's current terms is used.
                        tbStanowisko.Text = this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
                        // A new request defaults its change date to today, in the same yyyy-MM-dd
                        // form that PrzepiszZSesji writes.
                        tbDataZmiany.Text = DateTime.Now.Date.ToString("yyyy-MM-dd");
                        KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                            zmianaLimitowRow = new Class.ZmianaLimitow.ZmianaLimitowRow();

                        // The terms are copied into the session row only when one exists. On the
                        // DODAJ path it was stored just before this method was called.
                        if (Session["ZMIANA_LIMITOW_ROW"] != null)
                        {
                            zmianaLimitowRow =
                                (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                            zmianaLimitowRow.STANOWISKO = tbStanowisko.Text;
                            zmianaLimitowRow.KJ = this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
                            zmianaLimitowRow.PAK = this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
                            zmianaLimitowRow.ZA = this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
                            zmianaLimitowRow.FAKTURA =
                                this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["FAKTURA"].ToString();
                            try
                            {
                                // A NULL column turns into an empty string, which
                                // Convert.ToDecimal rejects. The empty catch then leaves
                                // TELEFON_OLD at its default and the old-value box blank.
                                decimal dec =
                                    Convert.ToDecimal(
                                        this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString());
                                // decimal.MinValue marks "no value" throughout this page, which is
                                // why ZapiszDoSesji stores it for an empty box and Zapisz sends
                                // DBNull for it.
                                if (dec != decimal.MinValue)
                                {
                                    zmianaLimitowRow.TELEFON_OLD = dec;
                                    tbTelefonOld.Text = dec.ToString("0.00");
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                decimal dec =
                                    Convert.ToDecimal(
                                        this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString());
                                if (dec != decimal.MinValue)
                                {
                                    zmianaLimitowRow.TELEFON_MODEM_OLD = dec;
                                    tbTelefonModemOld.Text = dec.ToString("0.00");
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                // Kilometres are whole numbers and use int.MinValue as their "no
                                // value" marker, formatted with "0", so 1200 shows as "1200".
                                int i =
                                    Convert.ToInt32(
                                        this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString());
                                if (i != int.MinValue)
                                {
                                    zmianaLimitowRow.KILOMETRY_OLD = i;
                                    tbKilometryOld.Text = i.ToString("0");
                                }
                            }
                            catch
                            {
                            }
                            // Without a position id, save is disabled and an error shown.
                            // UstawPrzyciski also enables save only when ID_STANOWISKA is set, and
                            // STANOWISKA_LIMITY_LIST receives DBNull.
                            if (this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"] != DBNull.Value)
                            {
                                zmianaLimitowRow.ID_STANOWISKA = new Guid(this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"].ToString());
                            }
                            else
                            {
                                lblError.Text =
                                    Wspolne.FormatError("Brak ID_STANOWISKA, zapis nie będzie możliwy.");
                                btnZapisz.Enabled = false;
                            }

                            // ID_MPZ is optional. Left as Guid.Empty, it is sent as DBNull by
                            // OdswiezMaileZarz.
                            if (this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] != DBNull.Value)
                            {
                                zmianaLimitowRow.ID_MPZ = new Guid(this.dsZmianaLimitow.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"].ToString());
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatError(err.Message);
                }
                // limity stanowiska
                SqlCommand cmdLimity = new SqlCommand();
                cmdLimity.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
                cmdLimity.CommandType = CommandType.StoredProcedure;
                cmdLimity.Connection = conn;
                cmdLimity.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue,
                    false, 0, 0, "", DataRowVersion.Current, null));
                cmdLimity.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16));
                if (Session["ZMIANA_LIMITOW_ROW"] != null)
                {
                    KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                        zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                    // An empty position id is sent as DBNull rather than as an all-zero Guid.
                    if (zmianaLimitowRow.ID_STANOWISKA != Guid.Empty)
                    {
                        cmdLimity.Parameters["@P_ID_STANOWISKA"].Value = zmianaLimitowRow.ID_STANOWISKA;
                    }
                    else
                    {
                        cmdLimity.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                    }
                }
                DataTable dtLimity = new DataTable();
                string error1 = "";

                if (!DataMod.Data.GetTable(cmdLimity, dtLimity, ref error1))
                {
                    lblError.Text = Wspolne.FormatError(error1);
                    return;
                }
                // The new-limit boxes are pre-filled with the position's maximums, and only for
                // non-NULL columns. A TELEFON_MAX of 150 shows as "150.00", using the current
                // culture's decimal separator.
                if (dtLimity.Rows.Count > 0)
                {
                    if (dtLimity.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                    {
                        tbTelefon.Text = Convert.ToDecimal(dtLimity.Rows[0]["TELEFON_MAX"].ToString()).ToString("0.00");
                    }
                    if (dtLimity.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                    {
                        tbTelefonModem.Text = Convert.ToDecimal(dtLimity.Rows[0]["TELEFON_MODEM_MAX"].ToString()).ToString("0.00");
                    }
                    if (dtLimity.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                    {
                        tbKilometry.Text = Convert.ToInt32(dtLimity.Rows[0]["KILOMETRY_MAX"].ToString()).ToString("0");
                    }
                }
            }
        }

        /// <summary>
        /// odświeżanie maili zarządu
        /// </summary>
        private void OdswiezMaileZarz()
        {
            // The recipient label is shown whenever the list is rebuilt, even when the query
            // returns no rows.
            lblAdresaciZA.Visible = true;
            string error = "";

            // zaznaczaj is always true here, so each item's initial tick depends only on the row's
            // WYBRANY being "T".
            bool zaznaczaj = true;
            // mail zarządu
            SqlCommand cmdGetMail = new SqlCommand();
            cmdGetMail.CommandText = "dbo.[AK_LIMITY_ADRESACI_LIST]";
            cmdGetMail.CommandType = CommandType.StoredProcedure;
            cmdGetMail.Connection = conn;
            cmdGetMail.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmdGetMail.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdGetMail.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));
            cmdGetMail.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
            // Recipients are requested for function code "ZA" within the company stored in the
            // session, and further narrowed by the request and its ID_MPZ when a session row
            // exists.
            cmdGetMail.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmdGetMail.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                cmdGetMail.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                if (zmianaLimitowRow.ID_MPZ == Guid.Empty)
                {
                    cmdGetMail.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmdGetMail.Parameters["@P_ID_MPZ"].Value = zmianaLimitowRow.ID_MPZ;
                }
            }
            else
            {
                cmdGetMail.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
            }
            
            DataTable dtList = new DataTable();

            if (!DataMod.Data.GetTable(cmdGetMail, dtList, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return;
            }
            // Items are cleared before filling so that repeated calls in one request, from Sprawdz
            // and AkceptacjaKJ, do not duplicate entries.
            cblZarz.Items.Clear();
            if (dtList.Rows.Count > 0)
            {
                for (int i = 0; i < dtList.Rows.Count; i++)
                {
                    // The display text wraps the address in <small> tags and the value is the user
                    // id. Zapisz strips these tags again to recover the bare address.
                    ListItem listItem = new ListItem("<small>" + dtList.Rows[i]["EMAIL"].ToString() + "</small>",
                        dtList.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    listItem.Selected = dtList.Rows[i]["WYBRANY"].ToString() == "T" && zaznaczaj;
                    cblZarz.Items.Add(listItem);
                }
            }
            // sesja
            if (cblZarz.Visible && Session["ZMIANA_LIMITOW_ZARZ"] != null)
            {
                SortedList sesZarz = Session["ZMIANA_LIMITOW_ZARZ"] as SortedList;
                for (int i = 0; i < cblZarz.Items.Count; ++i)
                {
                    for (int k = 0; k < sesZarz.Count; ++k)
                    {
                        if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "" &&
                            new Guid(cblZarz.Items[i].Value) == new Guid(sesZarz.GetKey(k).ToString()))
                        {
                            cblZarz.Items[i].Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ustawia widoczność pól w zależności od parametrów stanowisk
        /// </summary>
        private void LimityVisible()
        {
            // limity stanowiska
            SqlCommand cmdLimity = new SqlCommand();
            // Runs the same position-limits query as PobierzStanowiskaIJednostkiPracownika, but
            // here only the NULL-ness of the MIN and MAX columns matters.
            cmdLimity.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cmdLimity.CommandType = CommandType.StoredProcedure;
            cmdLimity.Connection = conn;
            cmdLimity.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue,
                false, 0, 0, "", DataRowVersion.Current, null));
            cmdLimity.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16));
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                if (zmianaLimitowRow.ID_STANOWISKA != Guid.Empty)
                {
                    cmdLimity.Parameters["@P_ID_STANOWISKA"].Value = zmianaLimitowRow.ID_STANOWISKA;
                }
                else
                {
                    cmdLimity.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                }
            }
            DataTable dtLimity = new DataTable();
            string error1 = "";

            if (!DataMod.Data.GetTable(cmdLimity, dtLimity, ref error1))
            {
                lblError.Text = Wspolne.FormatError(error1);
                return;
            }
            if (dtLimity.Rows.Count > 0)
            {
                bool visibly = true;
                bool visiblyModem = true;
                bool visiblyKM = true;

                // A panel is shown when either bound is set. For example, TELEFON_MIN NULL with
                // TELEFON_MAX 100 shows the telephone panel.
                if (dtLimity.Rows[0]["TELEFON_MIN"] != DBNull.Value ||
                    dtLimity.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                {
                    divLimityTelefon.Style["display"] = "block";
                }
                else
                {
                    divLimityTelefon.Style["display"] = "none";
                    visibly = false;
                }
                if (dtLimity.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value ||
                    dtLimity.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                {
                    divLimityTelefonModem.Style["display"] = "block";
                }
                else
                {
                    divLimityTelefonModem.Style["display"] = "none";
                    visiblyModem = false;
                }
                if (dtLimity.Rows[0]["KILOMETRY_MIN"] != DBNull.Value ||
                    dtLimity.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                {
                    divLimityKilometry.Style["display"] = "block";
                }
                else
                {
                    divLimityKilometry.Style["display"] = "none";
                    visiblyKM = false;
                }
                // The info block is hidden only when all three panels are hidden.
                if (!visibly && !visiblyModem && !visiblyKM)
                {
                    divLimityInfo.Style["display"] = "none";
                }
                else
                {
                    divLimityInfo.Style["display"] = "block";
                }
            }
            else
            {
                // With no limits row, every panel is hidden, and Zapisz then sends DBNull for all
                // three limits whatever the boxes contain.
                divLimityTelefon.Style["display"] = "none";
                divLimityTelefonModem.Style["display"] = "none";
                divLimityKilometry.Style["display"] = "none";
                divLimityInfo.Style["display"] = "none";
            }
        }

        /// <summary>
        /// wypełnia pola danymi z sesji
        /// </summary>
        private void PrzepiszZSesji()
        {
            // dane podstawowe
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                // Copies the session row into the form and puts its ids in ViewState, so later
                // postbacks can rebuild the row through ZapiszDoSesji.
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = new KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow();
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                ViewState["ID_WNIOSKU"] = zmianaLimitowRow.ID_WNIOSKU;
                ViewState["ID_UMOWY"] = zmianaLimitowRow.ID_UMOWY;

                lblStatus.Text = zmianaLimitowRow.STATUS_NAZWA;
                tbImie.Text = zmianaLimitowRow.IMIE;
                tbNazwisko.Text = zmianaLimitowRow.NAZWISKO;
                tbStanowisko.Text = zmianaLimitowRow.STANOWISKO;
                zmianaLimitowRow.DATA_ZMIANY.ToString();
                // A DATA_ZMIANY at DateTime.MinValue means no date and gives an empty box;
                // otherwise the date is written as yyyy-MM-dd.
                if (zmianaLimitowRow.DATA_ZMIANY > DateTime.MinValue)
                {
                    tbDataZmiany.Text = zmianaLimitowRow.DATA_ZMIANY.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataZmiany.Text = "";
                }

                // Each value still at its MinValue marker leaves its box untouched instead of
                // showing a huge negative number.
                if (zmianaLimitowRow.TELEFON_OLD != decimal.MinValue)
                {
                    tbTelefonOld.Text = zmianaLimitowRow.TELEFON_OLD.ToString("0.00");
                }
                if (zmianaLimitowRow.TELEFON != decimal.MinValue)
                {
                    tbTelefon.Text = zmianaLimitowRow.TELEFON.ToString("0.00");
                }
                if (zmianaLimitowRow.TELEFON_MODEM_OLD != decimal.MinValue)
                {
                    tbTelefonModemOld.Text = zmianaLimitowRow.TELEFON_MODEM_OLD.ToString("0.00");
                }
                if (zmianaLimitowRow.TELEFON_MODEM != decimal.MinValue)
                {
                    tbTelefonModem.Text = zmianaLimitowRow.TELEFON_MODEM.ToString("0.00");
                }
                if (zmianaLimitowRow.KILOMETRY_OLD != int.MinValue)
                {
                    tbKilometryOld.Text = zmianaLimitowRow.KILOMETRY_OLD.ToString("0");
                }
                if (zmianaLimitowRow.KILOMETRY != int.MinValue)
                {
                    tbKilometry.Text = zmianaLimitowRow.KILOMETRY.ToString("0");
                }
                tbUzasadnienie.Text = zmianaLimitowRow.UZASADNIENIE;
            }
            // sesja
            if (cblZarz.Visible && Session["ZMIANA_LIMITOW_ZARZ"] != null)
            {
                SortedList sesZarz = Session["ZMIANA_LIMITOW_ZARZ"] as SortedList;
                for (int i = 0; i < cblZarz.Items.Count; ++i)
                {
                    for (int k = 0; k < sesZarz.Count; ++k)
                    {
                        if (cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "" &&
                            new Guid(cblZarz.Items[i].Value) == new Guid(sesZarz.GetKey(k).ToString()))
                        {
                            cblZarz.Items[i].Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zapisuje do sesji wymagane limity po wyborze check boxów (do walidacji potem)
        /// </summary>
        private void ZapiszDoSesjiWymaganeLimity()
        {
            //pobierz parametr
            string parValue = "";
            string parBlokada = "";
            // The option is read again because this runs in click handlers, where the local values
            // from Page_Load are gone.
            if (!DataMod.Data.OdczytajOpcje("ANEKS_DO_LIMITU", ref parValue, ref parBlokada))
            {
                lblError.Text = Wspolne.FormatError(parValue);
                return;
            }

            // normalne
            if (Session["ZMIANA_LIMITOW_ROW"] != null &&
                ((KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"]).FAKTURA != "N" &&
                parBlokada == "T")
            {
                Session["ZL_CP_LTEL"] = null;
                Session["ZL_CP_LTEMMOD"] = null;
                Session["ZL_CP_LKM"] = null;

                for (int i = 0; i < dlSekcje.Items.Count; ++i)
                {
                    if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null &&
                        dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null &&
                        dlSekcje.Items[i].Controls[1] is CheckBox && (dlSekcje.Items[i].Controls[1] as CheckBox).Checked)
                    {
                        // On postback InitializeComponent has created a new, empty dataset, so the
                        // flags are read from the item's labels. Controls[5], [7] and [9] hold the
                        // TELEFON, TELEFON_MODEM and KILOMETRY flags, and as in OdswiezWybrane the
                        // last ticked match wins.
                        if ((dlSekcje.Items[i].Controls[5] as Label).Text == "T")
                        {
                            Session["ZL_CP_LTEL"] = dlSekcje.DataKeys[i];
                        }
                        if ((dlSekcje.Items[i].Controls[7] as Label).Text == "T")
                        {
                            Session["ZL_CP_LTEMMOD"] = dlSekcje.DataKeys[i];
                        }
                        if ((dlSekcje.Items[i].Controls[9] as Label).Text == "T")
                        {
                            Session["ZL_CP_LKM"] = dlSekcje.DataKeys[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// zapisuje dopata na liście do sesji
        /// </summary>
        private void ZapiszDoSesji()
        {         
            // wiersz
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow zmianaLimitowRow =
                new KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow();
            // Reuses the session row when present, so fields not set here, such as the KJ, PAK, ZA
            // and FAKTURA flags and the old limits, keep their values.
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                zmianaLimitowRow =
                    (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
            }

            // The ids come from ViewState, where DODAJ or PrzepiszZSesji put them, and not from
            // the form.
            zmianaLimitowRow.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
            zmianaLimitowRow.ID_WNIOSKU = new Guid(ViewState["ID_WNIOSKU"].ToString());

            zmianaLimitowRow.STATUS_NAZWA = lblStatus.Text;
            zmianaLimitowRow.IMIE = tbImie.Text;
            zmianaLimitowRow.NAZWISKO = tbNazwisko.Text;
            zmianaLimitowRow.STANOWISKO = tbStanowisko.Text;
            try
            {
                // An unparsable date becomes DateTime.MinValue, which PrzepiszZSesji later shows
                // as an empty box.
                zmianaLimitowRow.DATA_ZMIANY = Convert.ToDateTime(tbDataZmiany.Text);
            }
            catch
            {
                zmianaLimitowRow.DATA_ZMIANY = DateTime.MinValue;
            }

            // An empty box stores the MinValue marker. A non-empty box that fails to parse keeps
            // the row's previous value, but the handlers run PoprawneDane first, which rejects
            // such text.
            if (tbTelefon.Text != "")
            {
                try
                {
                    zmianaLimitowRow.TELEFON = Convert.ToDecimal(tbTelefon.Text);
                }
                catch
                {
                }
            }
            else
            {
                zmianaLimitowRow.TELEFON = decimal.MinValue;
            }
            if (tbTelefonModem.Text != "")
            {
                try
                {
                    zmianaLimitowRow.TELEFON_MODEM = Convert.ToDecimal(tbTelefonModem.Text);
                }
                catch
                {
                }
            }
            else
            {
                zmianaLimitowRow.TELEFON_MODEM = decimal.MinValue;
            }
            if (tbKilometry.Text != "")
            {
                try
                {
                    zmianaLimitowRow.KILOMETRY = Convert.ToInt32(tbKilometry.Text);
                }
                catch
                {
                }
            }
            else
            {
                zmianaLimitowRow.KILOMETRY = Int32.MinValue;
            }
            zmianaLimitowRow.UZASADNIENIE = tbUzasadnienie.Text;
            
            // Recipient ids are saved only while the list is shown, as SortedList keys with empty
            // values. OdswiezMaileZarz and PrzepiszZSesji read them back to restore the ticks.
            if (cblZarz.Visible)
            {
                SortedList listaZarz = new SortedList();
                if (cblZarz.SelectedItem != null)
                {
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                    {
                        if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                        {
                            listaZarz.Add(new Guid(cblZarz.Items[i].Value), "");
                        }
                    }
                }
                if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                    Session["ZMIANA_LIMITOW_ZARZ"] = listaZarz;
                else
                    Session.Add("ZMIANA_LIMITOW_ZARZ", listaZarz);
            }
        }

        /// <summary>
        /// sprawdzenie poprawności danych
        /// </summary>
        /// <returns></returns>
        private bool PoprawneDane(bool akceptacja)
        {
            // Messages are collected in komunikat, each starting with a space and joined by ",".
            // Two failures give " first, second". bpop stays true only when no check failed.
            bool bpop = true;
            string komunikat = "";

            // dane podstawowe
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                komunikat = "Brak parametru ZMIANA_LIMITOW_ROW zapis nie będzie możliwy";
                bpop = false;
            }
            else
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

                // data zmiany
                if (tbDataZmiany.Text != "")
                {
                    try
                    {
                        Convert.ToDateTime(tbDataZmiany.Text);
                    }
                    catch
                    {
                        if (komunikat != "")
                        {
                            komunikat += ",";
                        }
                        komunikat += " Niepoprawna data zmiany limitów";
                        bpop = false;
                    }

                }
                else
                {
                    if (komunikat != "")
                    {
                        komunikat += ",";
                    }
                    komunikat += " Brak daty zmiany limitów";
                    bpop = false;
                }
                // A valid limit is also written into the session row here, before ZapiszDoSesji
                // runs. An empty box is neither checked nor written.
                if (tbTelefon.Text != "")
                {
                    try
                    {
                        zmianaLimitowRow.TELEFON = Convert.ToDecimal(tbTelefon.Text);
                    }
                    catch
                    {
                        if (komunikat != "")
                        {
                            komunikat += ",";
                        }
                        komunikat += " Niepoprawy format limitu rozmów telefonicznych";
                        bpop = false;
                    }

                }
                if (tbTelefonModem.Text != "")
                {
                    try
                    {
                        zmianaLimitowRow.TELEFON_MODEM = Convert.ToDecimal(tbTelefonModem.Text);
                    }
                    catch
                    {
                        if (komunikat != "")
                        {
                            komunikat += ",";
                        }
                        komunikat += " Niepoprawy format limitu rozmów telefonicznych + modem";
                        bpop = false;
                    }

                }
                if (tbKilometry.Text != "")
                {
                    try
                    {
                        zmianaLimitowRow.KILOMETRY = Convert.ToInt32(tbKilometry.Text);
                    }
                    catch
                    {
                        if (komunikat != "")
                        {
                            komunikat += ",";
                        }
                        komunikat += " Niepoprawy format limitu kilometrów";
                        bpop = false;
                    }

                }
            }
            
            string error = "";
            // parametr ANEKS_DO_LIMITU
            string parBlokada = "";
            // The option read returns its text through 'error', so the validation messages built
            // above are kept, and on failure the option's error text is appended to them.
            if (!DataMod.Data.OdczytajOpcje("ANEKS_DO_LIMITU", ref error, ref parBlokada))
            {
                if (komunikat != "")
                {
                    komunikat += ",";
                }
                komunikat += error;
                bpop = false;
            }

            // normalne
            if (Session["ZMIANA_LIMITOW_ROW"] != null &&
                ((KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"]).FAKTURA != "N" &&
                parBlokada == "T")
            {
                // Required-limit checks use the same FAKTURA and parBlokada gate, and they compare
                // each ticked section with the keys stored by ZapiszDoSesjiWymaganeLimity just
                // before.
                for (int i = 0; i < dlSekcje.Items.Count; ++i)
                {
                    if (dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null &&
                        dlSekcje.Items[i].Controls[1] is CheckBox &&
                        ((CheckBox)dlSekcje.Items[i].Controls[1]).Checked &&
                        dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null)
                    {
                        // A limit is required only when its panel is visible and the checked
                        // section is the one stored as requiring that limit. "&nbsp;" is treated
                        // as empty because that is how a blank grid cell can reach the field.
                        if (divLimityTelefon.Style["display"] != "none" && Session["ZL_CP_LTEL"] != null &&
                            dlSekcje.DataKeys[i].ToString().ToUpper() == Session["ZL_CP_LTEL"].ToString().ToUpper())
                        {
                            if (tbTelefon.Text == "" || tbTelefon.Text == "&nbsp;")
                            {
                                if (komunikat != "")
                                {
                                    komunikat += ",";
                                }
                                komunikat += " Limit na rozmowy telefoniczne nie może być pusty";
                                bpop = false;
                            }
                        }
                        if (divLimityTelefonModem.Style["display"] != "none" && Session["ZL_CP_LTEMMOD"] != null &&
                            dlSekcje.DataKeys[i].ToString().ToUpper() == Session["ZL_CP_LTEMMOD"].ToString().ToUpper())
                        {
                            if (tbTelefonModem.Text == "" || tbTelefonModem.Text == "&nbsp;")
                            {
                                if (komunikat != "")
                                {
                                    komunikat += ",";
                                }
                                komunikat += " Limit na rozmowy telefoniczne + moden nie może być pusty";
                                bpop = false;
                            }
                        }
                        if (divLimityKilometry.Style["display"] != "none" && Session["ZL_CP_LKM"] != null &&
                            dlSekcje.DataKeys[i].ToString().ToUpper() == Session["ZL_CP_LKM"].ToString().ToUpper())
                        {
                            if (tbKilometry.Text == "" || tbKilometry.Text == "&nbsp;")
                            {
                                if (komunikat != "")
                                {
                                    komunikat += ",";
                                }
                                komunikat += " Limit kilometrów nie może być pusty";
                                bpop = false;
                            }
                        }
                    }
                }
            }

            // lblError is written only when something failed, so an earlier message stays visible
            // on success.
            if (komunikat != "")
            {
                lblError.Text = Wspolne.FormatError(komunikat);
            }
            return bpop;
        }

        /// <summary>
        /// zapisuje wybrane, usuwa poprzednie
        /// </summary>
        /// <returns></returns>
        private bool ZapiszWybrane()
        {
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak ZMIANA_LIMITOW_ROW podczas zapisu wybranych sekcji");
                return false;
            }
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            // Deleting needs no section update, so USUN reports success without touching the
            // sections.
            if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "USUN")
            {
                return true;
            }
            // XML
            cmdAkLimitySekcjeWybraneBatch.Connection = conn;
            // The ticked section ids go to the procedure as XML from a DataSet named Ds with table
            // SEKCJE and column ID_SEKCJI, giving a shape such as
            // <Ds><SEKCJE><ID_SEKCJI>…</ID_SEKCJI></SEKCJE></Ds>. With nothing ticked the XML
            // carries no rows.
            DataSet dsXML = new System.Data.DataSet("Ds");
            DataTable dtXML = new DataTable("SEKCJE");
            DataColumn dcZID_SEKCJI =
                new DataColumn("ID_SEKCJI", typeof(System.Guid));
            dsXML.Tables.Add(dtXML);
            dtXML.Columns.Add(dcZID_SEKCJI);
            try
            {
                for (int i = 0; i < dlSekcje.Items.Count; ++i)
                {
                    if (dlSekcje.DataKeys[i] != null && dlSekcje.Items[i].Controls != null &&
                        dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] is CheckBox &&
                        (dlSekcje.Items[i].Controls[1] as CheckBox).Checked)
                    {
                        DataRow newrow = dtXML.NewRow();
                        // The data key is cast straight to Guid. A key of any other type throws
                        // here, and the catch reports it.
                        newrow["ID_SEKCJI"] = (Guid)dlSekcje.DataKeys[i];
                        dtXML.Rows.Add(newrow);
                    }
                }
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas zbierania wybranych:" + err.Message);
                return false;
            }
            // wykonaj batch
            try
            {
                cmdAkLimitySekcjeWybraneBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdAkLimitySekcjeWybraneBatch.Parameters["@P_SEKCJE_XML"].Value = dsXML.GetXml();
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd inicjacji parametrów podczas zapisu wybranych sekcji:" + err.Message);
                return false;
            }
            
            string error = "";

            // Success is judged by the error text, not by the method's return value; any non-empty
            // text fails the save.
            DataMod.Data.WykonajCommand(cmdAkLimitySekcjeWybraneBatch, ref error);
            if (error != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd zapisu wybranych sekcji: " + error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// zapisanie zmiany limitów
        /// </summary>
        private bool Zapisz()
        {
            if (Session["ZMIANA_LIMITOW_ROW"] != null && Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                string error = "";

                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

                // operacja batch
                if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "DODAJ")
                {
                    cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "USUN")
                {
                    cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }
                try
                {
                    cmdAkLimityBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                    cmdAkLimityBatch.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
                    cmdAkLimityBatch.Parameters["@P_DATA_ZMIANY"].Value = zmianaLimitowRow.DATA_ZMIANY;
                    
                    // A hidden panel always sends DBNull, and a visible one sends DBNull for the
                    // MinValue marker. For example, with the kilometre panel hidden and "500"
                    // typed, @P_KILOMETRY is still NULL.
                    if (divLimityTelefon.Style["display"] != "none")
                    {
                        if (zmianaLimitowRow.TELEFON != decimal.MinValue)
                        {
                            cmdAkLimityBatch.Parameters["@P_TELEFON"].Value = zmianaLimitowRow.TELEFON;
                        }
                        else
                        {
                            cmdAkLimityBatch.Parameters["@P_TELEFON"].Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        cmdAkLimityBatch.Parameters["@P_TELEFON"].Value = DBNull.Value;
                    }
                    if (divLimityTelefonModem.Style["display"] != "none")
                    {
                        if (zmianaLimitowRow.TELEFON_MODEM != decimal.MinValue)
                        {
                            cmdAkLimityBatch.Parameters["@P_TELEFON_MODEM"].Value = zmianaLimitowRow.TELEFON_MODEM;
                        }
                        else
                        {
                            cmdAkLimityBatch.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        cmdAkLimityBatch.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value;
                    }
                    if (divLimityKilometry.Style["display"] != "none")
                    {
                        if (zmianaLimitowRow.KILOMETRY != Int32.MinValue)
                        {
                            cmdAkLimityBatch.Parameters["@P_KILOMETRY"].Value = zmianaLimitowRow.KILOMETRY;
                        }
                        else
                        {
                            cmdAkLimityBatch.Parameters["@P_KILOMETRY"].Value = DBNull.Value;
                        }
                    }
                    else
                    {
                        cmdAkLimityBatch.Parameters["@P_KILOMETRY"].Value = DBNull.Value;
                    }
                    cmdAkLimityBatch.Parameters["@P_UZASADNIENIE"].Value = zmianaLimitowRow.UZASADNIENIE;
                    
                    // Recipients are sent only when at least one is ticked; otherwise
                    // @P_ADRESACI_XML gets no value from this code.
                    if (cblZarz != null && cblZarz.SelectedItem != null)
                    {
                        string strListaMaili = "";
                        string strParametrXML = "";
                        DataTable dtAdresaci = new DataTable("ADRESACI");
                        DataSet dsAdresaciXML = new DataSet("DS");
                        DataColumn dcUzytkownik =
                            new DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
                        DataColumn dcEmail =
                            new DataColumn("EMAIL", typeof(System.String));
                        dtAdresaci.Columns.AddRange(new DataColumn[] { dcUzytkownik, dcEmail });
                        dsAdresaciXML.Tables.Add(dtAdresaci);
                        if (cblZarz.SelectedItem != null)
                        {
                            for (int i = 0; i < cblZarz.Items.Count; i++)
                            {
                                if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                                {
                                    strListaMaili += cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                                    DataRow newrow = dtAdresaci.NewRow();
                                    newrow["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                    // The <small> tags added in OdswiezMaileZarz are stripped to
                                    // leave the bare address, stored beside the user id in table
                                    // ADRESACI of DataSet DS.
                                    newrow["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    dtAdresaci.Rows.Add(newrow);
                                }
                            }
                        }
                        strParametrXML = dsAdresaciXML.GetXml();
                        // A DataSet named DS with no rows serialises as "<DS />", so that string
                        // or an empty one means no usable recipient and the save stops before the
                        // batch runs.
                        if (strParametrXML != "" && strParametrXML != "<DS />")
                        {
                            cmdAkLimityBatch.Parameters["@P_ADRESACI_XML"].Value = strParametrXML;
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatError("Brak adresów email(XML).");
                            return false;
                        }
                    }
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + err.Message);
                    return false;
                }
                // Every parameter is set before this single execution, and any failure in the
                // setup above returns before it.
                if (!DataMod.Data.WykonajCommand(cmdAkLimityBatch, ref error))
                {
                    lblError.Text = Wspolne.FormatError(error);
                    return false;
                }
                // aktualcja sesji
                if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "DODAJ")
                {
                    Session["ZMIANA_LIMITOW_AKCJA"] = "EDYTUJ";
                }
                // checkboxy
                if (!ZapiszWybrane())
                {
                    return false;
                }
                return true;
            }
            lblError.Text = Wspolne.FormatError("Brak parametru AKCJA ");
            return false;
        }

        /// <summary>
        /// ukrywa działające przyciski dla trybu przeglądania
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            // View mode hides save and regenerate and locks the inputs; the justification box is
            // made read-only rather than disabled.
            btnZapisz.Visible = false;
            tbDataZmiany.Enabled = false;
            tbTelefon.Enabled = false;
            tbTelefonModem.Enabled = false;
            tbKilometry.Enabled = false;
            tbUzasadnienie.ReadOnly = true;
            btnGneruj.Visible = false;
            btnGneruj.Enabled = false;
            dlSekcje.Enabled = false;
        }

        protected void tbDataZmiany_TextChanged(object sender, EventArgs e)
        {
            if (tbDataZmiany.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbDataZmiany.Text);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// zarządza widocznoscią i działaniem przycisków
        /// </summary>
        private void UstawPrzyciski()
        {
            
            // Every workflow button starts hidden and disabled, and the status branches below turn
            // on only the ones their state allows. The inputs and the save button are not reset
            // here, so each branch sets them itself.
            btnPodpisano.Enabled = false;
            this.btnPodpisano.Visible = false;

            this.btnAnulowano.Enabled = false;
            this.btnAnulowano.Visible = false;

            this.btnDoAkceptacjiKJ.Visible = false;
            this.btnDoAkceptacjiKJ.Enabled = false;

            this.btnAkceptujKJ.Visible = false;
            this.btnAkceptujKJ.Enabled = false;

            this.btnZarzadAkceptuj.Visible = false;
            this.btnZarzadAkceptuj.Enabled = false;

            this.btnWydruk.Visible = false;
            this.btnWydruk.Enabled = false;

            this.btnGneruj.Visible = false;
            this.btnGneruj.Enabled = false;

            this.dlSekcje.Enabled = false;


            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow zmianaLimitowRow =
                    (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                
                //tworzenie wniosku
                if (zmianaLimitowRow.DATA_WPROWADZENIA <= DateTime.MinValue && (zmianaLimitowRow.PAK == "T" || zmianaLimitowRow.KJ == "T"))
                {
                    //status = utworzenie
                    tbDataZmiany.Enabled = true;
                    tbTelefon.Enabled = true;
                    tbTelefonModem.Enabled = true;
                    tbKilometry.Enabled = true;
                    tbUzasadnienie.ReadOnly = false;
                    this.dlSekcje.Enabled = true;
                    if (zmianaLimitowRow.ID_STANOWISKA != Guid.Empty)
                    {
                        btnZapisz.Enabled = true;
                        // A PAK user without KJ can only send the request on for KJ acceptance,
                        // while a KJ user gets the accept button directly; both need a position
                        // id.
                        if (zmianaLimitowRow.PAK == "T" && zmianaLimitowRow.KJ != "T")
                        {
                            this.btnDoAkceptacjiKJ.Enabled = true;
                            this.btnDoAkceptacjiKJ.Visible = true;
                        }
                        if (zmianaLimitowRow.KJ == "T")
                        {
                            this.btnAkceptujKJ.Enabled = true;
                            this.btnAkceptujKJ.Visible = true;
                        }
                        this.btnAnulowano.Enabled = true;
                        this.btnAnulowano.Visible = true;
                    }
                }
                // wprowadzanie zmian
                else if (zmianaLimitowRow.STATUS == "WPR" && (zmianaLimitowRow.PAK == "T" || zmianaLimitowRow.KJ == "T"))
                {
                    //status = wprowadzanie
                    tbDataZmiany.Enabled = true;
                    tbTelefon.Enabled = true;
                    tbTelefonModem.Enabled = true;
                    tbKilometry.Enabled = true;
                    tbUzasadnienie.ReadOnly = false;
                    this.dlSekcje.Enabled = true;
                    if (zmianaLimitowRow.ID_STANOWISKA != Guid.Empty)
                    {
                        btnZapisz.Enabled = true;
                        if (zmianaLimitowRow.PAK == "T" && zmianaLimitowRow.KJ != "T")
                        {
                            this.btnDoAkceptacjiKJ.Enabled = true;
                            this.btnDoAkceptacjiKJ.Visible = true;
                        }
                        if (zmianaLimitowRow.KJ == "T")
                        {
                            this.btnAkceptujKJ.Enabled = true;
                            this.btnAkceptujKJ.Visible = true;
                        }
                        this.btnAnulowano.Enabled = true;
                        this.btnAnulowano.Visible = true;
                    }
                }
                // do kj
                else if (zmianaLimitowRow.STATUS == "DO_KJ" && zmianaLimitowRow.KJ == "T")
                {
                    tbDataZmiany.Enabled = true;
                    tbTelefon.Enabled = true;
                    tbTelefonModem.Enabled = true;
                    tbKilometry.Enabled = true;
                    tbUzasadnienie.ReadOnly = false;
                    this.dlSekcje.Enabled = true;
                    if (zmianaLimitowRow.ID_STANOWISKA != Guid.Empty)
                    {
                        btnZapisz.Enabled = true;
                        this.btnAkceptujKJ.Enabled = true;
                        this.btnAkceptujKJ.Visible = true;
                        this.btnAnulowano.Enabled = true;
                        this.btnAnulowano.Visible = true;
                    }
                }
                // do zarządu
                else if (zmianaLimitowRow.STATUS == "DO_ZA" && zmianaLimitowRow.ZA == "T")
                {
                    // At DO_ZA the date is locked but the limits stay editable, and save and the
                    // ZA accept button do not depend on a position id. The justification box is
                    // not changed here.
                    tbDataZmiany.Enabled = false;
                    tbTelefon.Enabled = true;
                    tbTelefonModem.Enabled = true;
                    tbKilometry.Enabled = true;
                    this.dlSekcje.Enabled = true;
                    btnZapisz.Enabled = true;
                    this.btnZarzadAkceptuj.Enabled = true;
                    this.btnZarzadAkceptuj.Visible = true;
                    this.btnAnulowano.Enabled = true;
                    this.btnAnulowano.Visible = true;
                }
                // do wydrukowania
                else if (zmianaLimitowRow.STATUS == "DO_WYD" && (zmianaLimitowRow.PAK == "T" || zmianaLimitowRow.KJ == "T"))
                {
                    tbDataZmiany.Enabled = false;
                    tbTelefon.Enabled = false;
                    tbTelefonModem.Enabled = false;
                    tbKilometry.Enabled = false;
                    dlSekcje.Enabled = false;
                    btnZapisz.Enabled = false;
                    this.btnWydruk.Enabled = true;
                    this.btnWydruk.Visible = true;
                    // Regenerating the document is offered only when GRUPA_ADMIN is "S", and only
                    // at status DO_WYD.
                    if (Session["GRUPA_ADMIN"] != null && Session["GRUPA_ADMIN"].ToString() == "S")
                    {
                        this.btnGneruj.Visible = true;
                        this.btnGneruj.Enabled = true;
                    }
                }
                // wydrukowany i do podpisania
                else if (zmianaLimitowRow.STATUS == "WYD" && (zmianaLimitowRow.PAK == "T" || zmianaLimitowRow.KJ == "T"))
                {
                    tbDataZmiany.Enabled = false;
                    tbTelefon.Enabled = false;
                    tbTelefonModem.Enabled = false;
                    tbKilometry.Enabled = false;
                    dlSekcje.Enabled = false;
                    btnZapisz.Enabled = false;
                    this.btnPodpisano.Enabled = true;
                    this.btnPodpisano.Visible = true;
                }
                // inny status
                else
                {
                    tbDataZmiany.Enabled = false;
                    tbTelefon.Enabled = false;
                    tbTelefonModem.Enabled = false;
                    tbKilometry.Enabled = false;
                    dlSekcje.Enabled = false;
                    btnZapisz.Enabled = false;
                }
                
                // View mode is applied last so that it overrides whatever the status branch
                // enabled.
                if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    UstawDoPrzegladaj();
                }
            }
        }
        

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Passing true ends the response, so nothing after the redirect runs.
            Response.Redirect("AdmZmianaLimitowLista.aspx", true);
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            // Non-delete saves first store the required-limit keys, since PoprawneDane compares
            // ticked sections against them, and then copy the form into the row before Zapisz
            // reads it.
            if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() != "USUN")
            {
                ZapiszDoSesjiWymaganeLimity();
                if (!PoprawneDane(false))
                {
                    return;
                }
                ZapiszDoSesji();
                if (Zapisz())
                {
                    if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "DODAJ")
                    {
                        Session["ZMIANA_LIMITOW_AKCJA"] = null;
                        Session["ZMIANA_LIMITOW_ROW"] = null;
                        if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                            Session["ZMIANA_LIMITOW_ZARZ"] = null;
                    }
                    Response.Redirect("AdmZmianaLimitowLista.aspx", true);
                }
            }
            else
            {
                // Delete skips validation and form copying; Zapisz sends DELETE and ZapiszWybrane
                // returns at once for USUN.
                if (Zapisz())
                {
                    if (Session["ZMIANA_LIMITOW_AKCJA"].ToString() == "USUN")
                    {
                        Session["ZMIANA_LIMITOW_AKCJA"] = null;
                        Session["ZMIANA_LIMITOW_ROW"] = null;
                        if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                            Session["ZMIANA_LIMITOW_ZARZ"] = null;
                    }
                    Response.Redirect("AdmZmianaLimitowLista.aspx", true);
                }
            }
        }

        protected void btnPodpisano_Click(object sender, EventArgs e)
        {
            // On success the three session keys are cleared so that the next visit cannot reuse
            // this request, and the page returns to the list.
            if (Podpisano())
            {
                Session["ZMIANA_LIMITOW_AKCJA"] = null;
                Session["ZMIANA_LIMITOW_ROW"] = null;
                if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                    Session["ZMIANA_LIMITOW_ZARZ"] = null;
                Response.Redirect("AdmZmianaLimitowLista.aspx", true);
            }
        }

        private bool Podpisano()
        {
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wiersza oznaczaniu wniosku jako podpisany. ");
                return false;
            }
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            // Marking as signed sends only the operation POD and the two ids; the other batch
            // parameters get no value from this method.
            cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "POD";
            try
            {
                cmdAkLimityBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdAkLimityBatch.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + err.Message);
                return false;
            }

            string error = "";
            if (!DataMod.Data.WykonajCommand(cmdAkLimityBatch, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return false;
            }
            return true;
        }

        protected void btnAnulowano_Click(object sender, EventArgs e)
        {
            if (Anulowano())
            {
                Session["ZMIANA_LIMITOW_AKCJA"] = null;
                Session["ZMIANA_LIMITOW_ROW"] = null;
                if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                    Session["ZMIANA_LIMITOW_ZARZ"] = null;
                Response.Redirect("AdmZmianaLimitowLista.aspx", true);
            }
        }

        private bool Anulowano()
        {
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wiersza oznaczaniu wniosku jako anulowany. ");
                return false;
            }
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            // Cancelling uses the same batch command with operation ANU and only the two ids.
            cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "ANU";
            try
            {
                cmdAkLimityBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdAkLimityBatch.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + err.Message);
                return false;
            }

            string error = "";
            if (!DataMod.Data.WykonajCommand(cmdAkLimityBatch, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return false;
            }
            return true;
        }

        protected void btnDoAkceptacjiKJ_Click(object sender, EventArgs e)
        {
            // Sending to KJ first saves the current form with the full sequence, and only then
            // changes status with DO_KJ. A failed save stops before the status change.
            ZapiszDoSesjiWymaganeLimity();
            if (!PoprawneDane(false))
            {
                return;
            }

            ZapiszDoSesji();
            if (Zapisz())
            {
                if (DoAkceptacjiKJ())
                {
                    Session["ZMIANA_LIMITOW_AKCJA"] = null;
                    Session["ZMIANA_LIMITOW_ROW"] = null;
                    if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                        Session["ZMIANA_LIMITOW_ZARZ"] = null;
                    Response.Redirect("AdmZmianaLimitowLista.aspx", true);
                }
            }
        }

        private bool DoAkceptacjiKJ()
        {
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wiersza przy akceptacji KJ. ");
                return false;
            }
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            // DO_KJ is executed as a separate call after Zapisz, on the same command object, so
            // only @P_OPERACJA and the two ids are set again here.
            cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "DO_KJ";
            try
            {
                cmdAkLimityBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdAkLimityBatch.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + err.Message);
                return false;
            }

            string error = "";
            if (!DataMod.Data.WykonajCommand(cmdAkLimityBatch, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return false;
            }
            return true;
        }

        protected void btnAkceptujKJ_Click(object sender, EventArgs e)
        {
            // KJ acceptance saves the form first, so recipients ticked in cblZarz are already sent
            // with that save before AkceptacjaKJ decides the next status.
            ZapiszDoSesjiWymaganeLimity();
            if (!PoprawneDane(false))
            {
                return;
            }

            ZapiszDoSesji();
            if (Zapisz())
            {
                if (AkceptacjaKJ())
                {
                    Session["ZMIANA_LIMITOW_AKCJA"] = null;
                    Session["ZMIANA_LIMITOW_ROW"] = null;
                    if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                        Session["ZMIANA_LIMITOW_ZARZ"] = null;
                    Response.Redirect("AdmZmianaLimitowLista.aspx", true);
                }
            }
        }

        private bool AkceptacjaKJ()
        {
            string komunikat = "";
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wiersza przy wysyłaniu do KJ. ");
                return false;
            }
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            string listaBledow = "";
            // If the check returns any rows, the request must go to ZA and uses operation DO_ZA;
            // no rows means KJ acceptance finishes with AKC_KJ.
            cmdAKLimitySprawdz.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
            DataTable dtSprawdzenie = new DataTable();
            if (!DataMod.Data.GetTable(cmdAKLimitySprawdz, dtSprawdzenie, ref komunikat))
            {
                lblError.Text = Wspolne.FormatError(komunikat);
                return false;
            }
            if (dtSprawdzenie.Rows.Count > 0)
            {
                // Without a ticked recipient the method builds the message and returns false,
                // after the save already happened. For example, two check rows and no tick give
                // "Nie wybrano adresata. <br>", then row one, "<br> ", row two and the closing
                // sentence; a second click with a recipient ticked runs DO_ZA.
                if (cblZarz == null || cblZarz.SelectedItem == null)
                {
                    listaBledow += "Nie wybrano adresata. <br>";
                }
                if (listaBledow != "")
                {
                    for (int i = 0; i < dtSprawdzenie.Rows.Count; i++)
                    {
                        if (i != 0)
                        {
                            listaBledow += "<br> ";
                        }
                        listaBledow += dtSprawdzenie.Rows[i]["KOMUNIKAT"].ToString();
                    }
                }
                cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "DO_ZA";
            }
            else
            {
                cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "AKC_KJ";
            }
            if (listaBledow != "")
            {
                listaBledow += "<br> Wniosek zostanie wysłany do akceptacji Zarządu.";
                lblError.Text = Wspolne.FormatKomunikat(listaBledow);
                // The recipient list is rebuilt so that the user can tick a recipient and click
                // accept again.
                OdswiezMaileZarz();
                return false;
            }
            try
            {
                cmdAkLimityBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdAkLimityBatch.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + err.Message);
                return false;
            }

            if (!DataMod.Data.WykonajCommand(cmdAkLimityBatch, ref komunikat))
            {
                lblError.Text = Wspolne.FormatError(komunikat);
                return false;
            }
            return true;
        }

        protected void btnZarzadAkceptuj_Click(object sender, EventArgs e)
        {
            ZapiszDoSesjiWymaganeLimity();
            if (!PoprawneDane(false))
            {
                return;
            }

            ZapiszDoSesji();
            if (Zapisz())
            {
                // ZA acceptance also saves first, then sends AKC_ZA; the session keys are cleared
                // only when both steps succeed.
                if (ZaakceptowanoZARZ())
                {
                    Session["ZMIANA_LIMITOW_AKCJA"] = null;
                    Session["ZMIANA_LIMITOW_ROW"] = null;
                    if (Session["ZMIANA_LIMITOW_ZARZ"] != null)
                        Session["ZMIANA_LIMITOW_ZARZ"] = null;
                    Response.Redirect("AdmZmianaLimitowLista.aspx", true);
                }
            }
        }
        private bool ZaakceptowanoZARZ()
        {
            if (Session["ZMIANA_LIMITOW_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatError("Brak wiersza przy akceptacji ZA. ");
                return false;
            }
            KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

            cmdAkLimityBatch.Parameters["@P_OPERACJA"].Value = "AKC_ZA";
            try
            {
                cmdAkLimityBatch.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                cmdAkLimityBatch.Parameters["@P_ID_UMOWY"].Value = zmianaLimitowRow.ID_UMOWY;
            }
            catch (Exception err)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas przypisywania parametrów: " + err.Message);
                return false;
            }

            string error = "";
            if (!DataMod.Data.WykonajCommand(cmdAkLimityBatch, ref error))
            {
                lblError.Text = Wspolne.FormatError(error);
                return false;
            }
            return true;
        }

        protected void btnWydruk_Click(object sender, EventArgs e)
        {
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];
                // The print time is set only on the session row object, with no database call
                // here, and the buttons are recomputed from that row.
                zmianaLimitowRow.DATA_WYDRUKOWANIA = DateTime.Now;
                UstawPrzyciski();
            }
        }

        protected void btnGneruj_Click(object sender, EventArgs e)
        {
            if (Session["ZMIANA_LIMITOW_ROW"] != null)
            {
                KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow
                    zmianaLimitowRow = (KOLKaP.Class.ZmianaLimitow.ZmianaLimitowRow)Session["ZMIANA_LIMITOW_ROW"];

                // Each regeneration gets a fresh print id, and @P_SILENT gets no value from this
                // code.
                cmdAkLimityWydrukiAneksowGeneruj.Parameters["@P_ID_WYDRUKU"].Value = Guid.NewGuid();
                cmdAkLimityWydrukiAneksowGeneruj.Parameters["@P_ID_WNIOSKU"].Value = zmianaLimitowRow.ID_WNIOSKU;
                string error = "";
                if (!DataMod.Data.WykonajCommand(cmdAkLimityWydrukiAneksowGeneruj, ref error))
                {
                    lblError.Text = Wspolne.FormatError(error);
                    return;
                }
                lblError.Text = Wspolne.FormatKomunikat("Dokument został ponownie wygenerowany.");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent runs before base.OnInit, so the connection, commands and dataset
            // exist, fresh for each request, before any load or event code uses them.
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Builds the connection, whose string is set later in Page_Load, the typed dataset with an
        /// en-US locale, and the stored procedure commands with their parameter lists. The section
        /// list and section batch commands get no connection here; ZapiszWybrane sets one on the
        /// batch command before use.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new SqlConnection();
            this.cmdAkLimityBatch = new SqlCommand();
            this.dsZmianaLimitow = new DsZmianaLimitow();
            this.cmdWarunkiUmowy = new SqlCommand();
            this.cmdAKLimitySprawdz = new SqlCommand();
            this.cmdAkLimityWydrukiAneksowGeneruj = new SqlCommand();
            this.cmdAkLimitySekcjeWybraneList = new SqlCommand();
            this.cmdAkLimitySekcjeWybraneBatch = new SqlCommand();
            this.dsZmianaLimitow.BeginInit();

            this.conn.FireInfoMessageEventOnUserErrors = false;

            this.cmdAkLimityBatch.CommandText = "dbo.[AK_LIMITY_BATCH]";
            this.cmdAkLimityBatch.CommandType = CommandType.StoredProcedure;
            this.cmdAkLimityBatch.Connection = this.conn;
            this.cmdAkLimityBatch.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_DATA_ZMIANY", SqlDbType.DateTime),
                new SqlParameter("@P_TELEFON", SqlDbType.Money),
                new SqlParameter("@P_TELEFON_MODEM", SqlDbType.Money),
                new SqlParameter("@P_KILOMETRY", SqlDbType.Int),
                new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 6),
                new SqlParameter("@P_ADRESACI_XML", SqlDbType.Text),
                new SqlParameter("@P_UZASADNIENIE", SqlDbType.VarChar, 3000)});

            this.dsZmianaLimitow.DataSetName = "DsZmianaLimitow";
            this.dsZmianaLimitow.Locale = new System.Globalization.CultureInfo("en-US");

            this.cmdWarunkiUmowy.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
            this.cmdWarunkiUmowy.CommandType = CommandType.StoredProcedure;
            this.cmdWarunkiUmowy.Connection = this.conn;
            this.cmdWarunkiUmowy.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16)});

            this.cmdAKLimitySprawdz.CommandText = "dbo.[AK_LIMITY_SPRAWDZ]";
            this.cmdAKLimitySprawdz.CommandType = CommandType.StoredProcedure;
            this.cmdAKLimitySprawdz.Connection = this.conn;
            this.cmdAKLimitySprawdz.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16)});

            this.cmdAkLimityWydrukiAneksowGeneruj.CommandText = "dbo.[AK_LIMITY_WYDRUKI_ANEKSOW_GENERUJ]";
            this.cmdAkLimityWydrukiAneksowGeneruj.CommandType = CommandType.StoredProcedure;
            this.cmdAkLimityWydrukiAneksowGeneruj.Connection = this.conn;
            this.cmdAkLimityWydrukiAneksowGeneruj.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_WYDRUKU", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_SILENT", SqlDbType.VarChar, 1)});

            this.cmdAkLimitySekcjeWybraneList.CommandText = "dbo.[AK_LIMITY_SEKCJE_WYBRANE_LIST]";
            this.cmdAkLimitySekcjeWybraneList.CommandType = CommandType.StoredProcedure;
            this.cmdAkLimitySekcjeWybraneList.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16)});

            this.cmdAkLimitySekcjeWybraneBatch.CommandText = "dbo.[AK_LIMITY_SEKCJE_WYBRANE_BATCH]";
            this.cmdAkLimitySekcjeWybraneBatch.CommandType = CommandType.StoredProcedure;
            this.cmdAkLimitySekcjeWybraneBatch.Parameters.AddRange(new SqlParameter[] {
                new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16),
                new SqlParameter("@P_SEKCJE_XML", SqlDbType.Text)});

            this.dsZmianaLimitow.EndInit();
        }
    }
}
