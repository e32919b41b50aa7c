/*
 * Keeps the detail form for one change record in step with the session. PrzepiszZSesji copies the
 * Session["WSP_ROW"] row into ViewState and the text boxes. ZapiszDoSesji reads them back,
 * together with the checked entries of cblZarz and cblPZ, which it stores as Session lists.
 * OdswiezMaileZarz rebuilds cblZarz and restores its checks from those lists, while the two
 * SelectedIndexChanged handlers stop cblZarz and cblPZ from both holding checks. The
 * pay-derivative code loads a dictionary and a per-change table, caches both in Session and emits
 * a client script that fills a value box from the dropdown; the limit code reads per-position
 * minimum and maximum values, toggles info panels and marks out-of-range limit boxes red.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;
using System.Data;
using System.Data.SqlClient;

using ObslugaLDAP;

using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspSzczegoly : System.Web.UI.Page
    {        
        /// <summary>
        /// Checking any item in cblPZ unchecks every item in cblZarz, so after a postback from this
        /// list at most one of the two lists holds checks. Unchecking items here leaves cblZarz
        /// alone.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool wybrany = false;
            if (cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected == true)
                        wybrany = true;
                }
            }
            if (wybrany)
            {
                if (cblZarz.Items != null)
                {
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                        cblZarz.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Mirror of cblPZ_SelectedIndexChanged: any check in cblZarz clears every check in cblPZ,
        /// and a postback with nothing checked changes nothing.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool wybrany = false;
            if (cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected == true)
                        wybrany = true;
                }
            }
            if (wybrany)
            {
                if (cblPZ.Items != null)
                {
                    for (int i = 0; i < cblPZ.Items.Count; i++)
                        cblPZ.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Fills the form from Session["WSP_ROW"] and does nothing when the session holds no row.
        /// The five IDs go to ViewState so that ZapiszDoSesji can rebuild the row from them on a
        /// later postback.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow rekordWsp = new Class.Wspolpraca.WspolpracaRow();
                rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                ViewState["ID_STANOWISKA_NEW"] = rekordWsp.ID_STANOWISKA_NEW;
                ViewState["ID_MPZ_NEW"] = rekordWsp.ID_MPZ_NEW;
                ViewState["ID_ZMIANY"] = rekordWsp.ID_ZMIANY;
                ViewState["ID_UMOWY"] = rekordWsp.ID_UMOWY;
                ViewState["ID_OKRESU_UMOWY_NEW"] = rekordWsp.ID_OKRESU_UMOWY_NEW;
                tbJednostka.Text = rekordWsp.OLD_JEDNOSTKA;
                // Amounts are formatted with two decimals in the current culture, the same culture
                // ZapiszDoSesji uses to parse them back.
                tbKwota.Text = rekordWsp.KWOTA.ToString("0.00");
                // Decimal.MinValue marks a missing new amount and is shown as an empty box;
                // ZapiszDoSesji maps an empty box back to Decimal.MinValue, so the sentinel
                // survives a round trip.
                tbKwotaNew.Text = rekordWsp.KWOTA_NEW > Decimal.MinValue ? rekordWsp.KWOTA_NEW.ToString("0.00") : "";
                tbStanowisko.Text = rekordWsp.OLD_STANOWISKO;
                tbStanowiskoNew.Text = rekordWsp.NEW_STANOWISKO;
                tbJednostkaNew.Text = rekordWsp.NEW_JEDNOSTKA;
                tbEtat.Text = rekordWsp.ULAMEK_ETAT_STRING;
                tbEtatNew.Text = rekordWsp.ULAMEK_ETAT_STRING_NEW;
                tbOkres.Text = rekordWsp.OKRES_UMOWY_OLD;
                tbOkresNew.Text = rekordWsp.OKRES_UMOWY_NEW;
                tbOpiniaZA.Text = rekordWsp.OPINIA_ZA;
                tbUzasadnienie.Text = rekordWsp.UZASADNIENIE;
                // DateTime.MinValue is the no-date sentinel and shows as an empty box; any other
                // date is written as yyyy-MM-dd.
                if (rekordWsp.DATA_ZMIANY > DateTime.MinValue)
                    tbDataZmiany.Text = rekordWsp.DATA_ZMIANY.ToString("yyyy-MM-dd");
                else
                    tbDataZmiany.Text = "";                
                tbOpinia.Text = rekordWsp.OPINIA_ZP;
                tbOpiniaPZ.Text = rekordWsp.OPINIA_PZ;
                // The name is trimmed and HTML-encoded before it goes into the label.
                lblPracownik.Text = HttpUtility.HtmlEncode(rekordWsp.NAZWISKO.Trim() + " " + rekordWsp.IMIE.Trim());
                lblStatus.Text = rekordWsp.STATUS;
                // Each limit follows the same sentinel rule: Decimal.MinValue or Int32.MinValue
                // becomes an empty box, any other value is shown, decimals with two places and
                // kilometres as a plain integer.
                if (rekordWsp.TELEFON_NEW > Decimal.MinValue)
                    tbLimitTelefonNew.Text = rekordWsp.TELEFON_NEW.ToString("0.00");
                else
                    tbLimitTelefonNew.Text = "";
                if (rekordWsp.TELEFON_OLD > Decimal.MinValue)
                    tbLimitTelefonOld.Text = rekordWsp.TELEFON_OLD.ToString("0.00");
                else
                    tbLimitTelefonOld.Text = "";
                if (rekordWsp.TELEFON_MODEM_NEW > Decimal.MinValue)
                    tbLimitTelefonModemNew.Text = rekordWsp.TELEFON_MODEM_NEW.ToString("0.00");
                else
                    tbLimitTelefonModemNew.Text = "";
                if (rekordWsp.TELEFON_MODEM_OLD > Decimal.MinValue)
                    tbLimitTelefonModemOld.Text = rekordWsp.TELEFON_MODEM_OLD.ToString("0.00");
                else
                    tbLimitTelefonModemOld.Text = "";
                if (rekordWsp.KILOMETRY_NEW > Int32.MinValue)
                    tbLimitKilometrowNew.Text = rekordWsp.KILOMETRY_NEW.ToString();
                else
                    tbLimitKilometrowNew.Text = "";
                if (rekordWsp.KILOMETRY_OLD > Int32.MinValue)
                    tbLimitKilometrowOld.Text = rekordWsp.KILOMETRY_OLD.ToString();
                else
                    tbLimitKilometrowOld.Text = "";
            }
        }

        /// <summary>
        /// Copies the form back into the row held in Session["WSP_ROW"], or into a fresh row when
        /// none is stored. It also stores the checked values of both lists as
        /// Session["WSP_ADRESACI_ZA"] and Session["WSP_ADRESACI_PZ"]; only those two lists are
        /// written to Session here.
        /// </summary>
        private void ZapiszDoSesji()
        {
            Class.Wspolpraca.WspolpracaRow rekordWsp = new Class.Wspolpraca.WspolpracaRow();
            if (Session["WSP_ROW"] != null)
                rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

            // Optional IDs are restored only when ViewState has them; otherwise the row keeps its
            // current value.
            if (ViewState["ID_MPZ_NEW"] != null)
                rekordWsp.ID_MPZ_NEW = new Guid(ViewState["ID_MPZ_NEW"].ToString());

            if (ViewState["ID_STANOWISKA_NEW"] != null)
                rekordWsp.ID_STANOWISKA_NEW = new Guid(ViewState["ID_STANOWISKA_NEW"].ToString());

            if (ViewState["ID_OKRESU_UMOWY_NEW"] != null)
                rekordWsp.ID_OKRESU_UMOWY_NEW = new Guid(ViewState["ID_OKRESU_UMOWY_NEW"].ToString());

            // ID_UMOWY and ID_ZMIANY have no null check, so ViewState must already hold them, as
            // PrzepiszZSesji arranges; a missing entry makes ToString throw.
            rekordWsp.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
            rekordWsp.ID_ZMIANY = new Guid(ViewState["ID_ZMIANY"].ToString());
            rekordWsp.OPINIA_ZA = tbOpiniaZA.Text;

            // Parse failures are swallowed, so text that doesn't parse leaves the row's previous
            // KWOTA in place rather than clearing it.
            try
            { rekordWsp.KWOTA = Convert.ToDecimal(tbKwota.Text); }
            catch
            { }

            // An empty box means no new amount and is stored as Decimal.MinValue; non-empty text
            // that doesn't parse keeps the old value.
            if (tbKwotaNew.Text != "")
            {
                try
                { rekordWsp.KWOTA_NEW = Decimal.Parse(tbKwotaNew.Text); }
                catch
                { }
            }
            else
                rekordWsp.KWOTA_NEW = Decimal.MinValue;

            rekordWsp.NEW_JEDNOSTKA = tbJednostkaNew.Text;
            rekordWsp.NEW_STANOWISKO = tbStanowiskoNew.Text;
            rekordWsp.OLD_JEDNOSTKA = tbJednostka.Text;
            rekordWsp.OLD_STANOWISKO = tbStanowisko.Text;
            rekordWsp.ULAMEK_ETAT_STRING = tbEtat.Text;
            rekordWsp.ULAMEK_ETAT_STRING_NEW = tbEtatNew.Text;
            rekordWsp.OKRES_UMOWY_NEW = tbOkresNew.Text;
            rekordWsp.OKRES_UMOWY_OLD = tbOkres.Text;
            rekordWsp.UZASADNIENIE = tbUzasadnienie.Text;

            // Same rule for the date: empty becomes DateTime.MinValue, and text that doesn't parse
            // keeps the stored date.
            if (tbDataZmiany.Text != "")
            {
                try
                { rekordWsp.DATA_ZMIANY = Convert.ToDateTime(tbDataZmiany.Text); }
                catch
                { }
            }
            else
                rekordWsp.DATA_ZMIANY = DateTime.MinValue;

            rekordWsp.OPINIA_ZP = tbOpinia.Text;
            rekordWsp.OPINIA_PZ = tbOpiniaPZ.Text;

            // Each new limit follows the empty-to-MinValue rule. The old limit boxes are filled by
            // PrzepiszZSesji but are not read back here.
            if (tbLimitTelefonNew.Text != "")
            {
                try
                { rekordWsp.TELEFON_NEW = Decimal.Parse(tbLimitTelefonNew.Text); }
                catch
                { }
            }
            else
                rekordWsp.TELEFON_NEW = Decimal.MinValue;

            if (tbLimitTelefonModemNew.Text != "")
            {
                try
                { rekordWsp.TELEFON_MODEM_NEW = Decimal.Parse(tbLimitTelefonModemNew.Text); }
                catch
                { }
            }
            else
                rekordWsp.TELEFON_MODEM_NEW = Decimal.MinValue;

            if (tbLimitKilometrowNew.Text != "")
            {
                try
                { rekordWsp.KILOMETRY_NEW = Int32.Parse(tbLimitKilometrowNew.Text); }
                catch
                { }
            }
            else
                rekordWsp.KILOMETRY_NEW = Int32.MinValue;

            // Collects the values of the checked cblZarz items, which OdswiezMaileZarz fills with
            // ID_UZYTKOWNIKA. When nothing is checked an empty list is stored, and
            // OdswiezMaileZarz then treats it as no saved choice.
            ArrayList adresaciZA = new ArrayList();
            if (cblZarz != null)
            {
                if (cblZarz.Items != null)
                {
                    if (cblZarz.Items.Count > 0)
                    {
                        for (int i = 0; i < cblZarz.Items.Count; i++)
                        {
                            if(cblZarz.Items[i].Selected == true)
                                adresaciZA.Add(cblZarz.Items[i].Value);
                        }
                    }
                }
            }
            Session["WSP_ADRESACI_ZA"] = adresaciZA;

            ArrayList adresaciPZ = new ArrayList();
            if (cblPZ != null)
            {
                if (cblPZ.Items != null)
                {
                    if (cblPZ.Items.Count > 0)
                    {
                        for (int i = 0; i < cblPZ.Items.Count; i++)
                        {
                            if (cblPZ.Items[i].Selected == true)
                                adresaciPZ.Add(cblPZ.Items[i].Value);
                        }
                    }
                }
            }
            Session["WSP_ADRESACI_PZ"] = adresaciPZ;
        }

        /// <summary>
        /// Rebuilds cblZarz from AK_ZMIANA_WARUNKOW_FUNKCJE_MAIL_LIST, called with function code
        /// "ZA", the company from Session["ID_FIRMY"] and the change and MPZ IDs of the session
        /// row. On a query error it shows the message and returns before clearing the list, so the
        /// old items stay.
        /// </summary>
        private void OdswiezMaileZarz()
        {
            string errMsg = "";
            // Default checks from the database apply only while this stays true; it turns false
            // when a session row exists and its DO_PZ_ZA is null or anything other than "ZA".
            bool wartoscZA = true;

            SqlCommand cGetMaileZarzadu = new SqlCommand();
            cGetMaileZarzadu.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_FUNKCJE_MAIL_LIST]";
            cGetMaileZarzadu.CommandType = CommandType.StoredProcedure;
            cGetMaileZarzadu.Connection = conn;

            cGetMaileZarzadu.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cGetMaileZarzadu.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));            
            cGetMaileZarzadu.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cGetMaileZarzadu.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
            cGetMaileZarzadu.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
            cGetMaileZarzadu.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cGetMaileZarzadu.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                cGetMaileZarzadu.Parameters["@P_ID_ZMIANY"].Value = rekordWsp.ID_ZMIANY;                
                // Prefers the row's ID_MPZ_NEW and falls back to the ViewState copy when the row
                // holds Guid.Empty; if both are absent, @P_ID_MPZ is left without a value.
                if (rekordWsp.ID_MPZ_NEW == Guid.Empty)
                {
                    if (ViewState["ID_MPZ_NEW"] != null)
                        cGetMaileZarzadu.Parameters["@P_ID_MPZ"].Value = new Guid(ViewState["ID_MPZ_NEW"].ToString());
                }
                else
                    cGetMaileZarzadu.Parameters["@P_ID_MPZ"].Value = rekordWsp.ID_MPZ_NEW;

                if (rekordWsp.DO_PZ_ZA == null || rekordWsp.DO_PZ_ZA != "ZA")
                    wartoscZA = false;
            }
            else
                cGetMaileZarzadu.Parameters["@P_ID_ZMIANY"].Value = DBNull.Value;

            DataTable mailZarzadu = new DataTable();
            if (!DataMod.Data.GetTable(cGetMaileZarzadu, mailZarzadu, ref errMsg))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(errMsg);
                return;
            }

            ArrayList adresaciZA = new ArrayList();
            if (Session["WSP_ADRESACI_ZA"] != null)
                adresaciZA = (ArrayList)Session["WSP_ADRESACI_ZA"];

            // The list is cleared only after a successful query; with zero result rows it stays
            // empty.
            cblZarz.Items.Clear();            
            if (mailZarzadu.Rows.Count > 0)
            {
                for (int i = 0; i < mailZarzadu.Rows.Count; i++)
                {
                    // Item text is the email wrapped in small tags and the item value is the user
                    // ID; that value is what ZapiszDoSesji stores and what the match below
                    // compares.
                    ListItem itemAdd = new ListItem("<small>" + mailZarzadu.Rows[i]["EMAIL"].ToString() + "</small>", mailZarzadu.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    // A non-empty saved list overrides the database defaults: an item is checked
                    // only if its value equals a saved ID, ignoring case, so a GUID saved in lower
                    // case still matches its upper-case form. With no saved IDs, an item is
                    // checked when its WYBRANY column is "T" and wartoscZA holds.
                    if (adresaciZA.Count > 0)
                    {
                        itemAdd.Selected = false;
                        for (int j = 0; j < adresaciZA.Count; j++)
                        {
                            if (itemAdd.Value.ToString().ToUpper() == adresaciZA[j].ToString().ToUpper())
                            {
                                itemAdd.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                        itemAdd.Selected = mailZarzadu.Rows[i]["WYBRANY"].ToString() == "T" && wartoscZA;                         
                    cblZarz.Items.Add(itemAdd);
                }                
            }
        }

        /// <summary>
        /// Checks a single item automatically. This happens only when exactly one of the two lists
        /// has items, that list has exactly one item and none of its items is selected. If both
        /// lists have items, or the only list has several, nothing changes.
        /// </summary>
        private void ZaznaczPZZAJesliJeden()
        { 
            //jesli jest jeden czlonek zarzadu lub jeden przedstawiciel ZP to zaznaczamy jego na formatce  
            bool czyJestPZ = false;
            bool czyJestZA = false;
            bool czyWybranoPZ = false;
            bool czyWybranoZA = false;
            if (cblPZ != null)
            {
                if (cblPZ.Items?.Count > 0)
                {
                    czyJestPZ = true;
                    // The flag becomes true when SelectedValue is blank, that is when no item of
                    // cblPZ is checked yet; the cblZarz flag below works the same way.
                    if (String.IsNullOrWhiteSpace(cblPZ.SelectedValue))
                        czyWybranoPZ = true;
                }
            }
            if (cblZarz != null)
            {
                if (cblZarz.Items?.Count > 0)
                {
                    czyJestZA = true;
                    if (String.IsNullOrWhiteSpace(cblZarz.SelectedValue))
                        czyWybranoZA = true;
                }
            }

            // Example: cblPZ with one unchecked item and cblZarz empty or null gets that item
            // checked. cblPZ with one item and cblZarz with two items gets nothing checked.
            if (czyJestPZ && czyWybranoPZ && cblPZ.Items.Count == 1 && !czyJestZA)
                cblPZ.Items[0].Selected = true;
            else if (czyJestZA && czyWybranoZA && cblZarz.Items.Count == 1 && !czyJestPZ)
                cblZarz.Items[0].Selected = true;
        }

        #region pochodne płacy

        private void OdswiezPochodnePlacySlownik()
        {
            //odswiezenie slowniaka pochodnychplacy zapisanych w formularzu
            if (Session["CONNECTION_STRING"] != null)
            {
                try
                {
                    SqlCommand cGetSPoPl = new SqlCommand();
                    cGetSPoPl.CommandText = "dbo.S_POCHODNYCH_PLACY_LIST";
                    cGetSPoPl.CommandType = CommandType.StoredProcedure;
                    // Uses a connection built from the session connection string, not the page's
                    // conn field used by the mail and limit queries.
                    cGetSPoPl.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    cGetSPoPl.Parameters.Add("@P_POKAZ_WWW", SqlDbType.Char, 1);
                    cGetSPoPl.Parameters["@P_POKAZ_WWW"].Value = 'T';

                    string errMsg = "";
                    if (!DataMod.Data.GetTable(cGetSPoPl, dsWspolpraca.S_POCHODNYCH_PLACY_LIST, ref errMsg))
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError(errMsg);
                        return;
                    }
                    // The placeholder and cache are set up only when the dictionary has rows. An
                    // empty result shows an error and leaves Session["S_POCHODNYCH_PLACY"] as it
                    // was, so DodajPochodnePlacyChangedScript then uses an earlier table or skips
                    // its script.
                    if (dsWspolpraca.S_POCHODNYCH_PLACY_LIST.Rows.Count > 0)
                    {
                        //dodac na start - wybierz
                        DsWspolpraca.S_POCHODNYCH_PLACY_LISTRow wyborRow = dsWspolpraca.S_POCHODNYCH_PLACY_LIST.NewS_POCHODNYCH_PLACY_LISTRow();
                        // The placeholder has Guid.Empty as its ID and 0 as its value, so picking
                        // it in the dropdown sets the value box to 0 through the client script.
                        wyborRow.ID_POCHODNEJ = Guid.Empty;
                        wyborRow.KOD = "";
                        wyborRow.NAZWA = " - wybierz -";
                        wyborRow.WARTOSC = 0;
                        // Rows.Add appends the placeholder to the end of the table; it is selected
                        // below by its Guid.Empty value, not by position.
                        dsWspolpraca.S_POCHODNYCH_PLACY_LIST.Rows.Add(wyborRow);

                        Session["S_POCHODNYCH_PLACY"] = dsWspolpraca.S_POCHODNYCH_PLACY_LIST;
                        ddlPochodnePlacy.DataBind();
                        // Selects the placeholder only if the bound dropdown actually contains
                        // Guid.Empty as a value.
                        if (DataMod.Data.DdlZawieraWartosc(ddlPochodnePlacy, Guid.Empty))
                            ddlPochodnePlacy.SelectedValue = Guid.Empty.ToString();
                    }
                    else
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Nie znaleziono w słowniku pochodnych płacy");
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odświeżania słownika pochodnych: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Builds a client function, PochodnePlacyChanged, with one if per cached dictionary row;
        /// each if maps a dropdown value (ID_POCHODNEJ) to the WARTOSC written into the value box.
        /// It reads Session["S_POCHODNYCH_PLACY"], so it must run after OdswiezPochodnePlacySlownik
        /// has cached the table.
        /// </summary>
        private void DodajPochodnePlacyChangedScript()
        {
            //dodanie skryptu dla pochodnych - zmiany totalnej
            if (Session["S_POCHODNYCH_PLACY"] != null)
            {
                try
                {
                    DsWspolpraca.S_POCHODNYCH_PLACY_LISTDataTable pochodne = (DsWspolpraca.S_POCHODNYCH_PLACY_LISTDataTable)Session["S_POCHODNYCH_PLACY"];
                    StringBuilder strScript = new StringBuilder("<script language = JavaScript > function PochodnePlacyChanged() {");
                    foreach (DsWspolpraca.S_POCHODNYCH_PLACY_LISTRow p in pochodne)
                    {
                        // The selectors use the literal IDs ddlPochodnePlacy and
                        // tbPochodneWartosc, which must match the rendered client IDs. Commas
                        // become dots so JavaScript reads the number: a WARTOSC printed as 12,5 is
                        // emitted as 12.5.
                        strScript.AppendLine("if ($(\"#ddlPochodnePlacy\").val() == '" + p.ID_POCHODNEJ.ToString() + "') $(\"#tbPochodneWartosc\").val(" + p.WARTOSC.ToString().Replace(",", ".") + "); ");
                    }

                    strScript.AppendLine("}");
                    strScript.AppendLine("</script>");

                    // The key registers the script at most once per page, even if this method runs
                    // more than once in a request.
                    if (!ClientScript.IsStartupScriptRegistered("PochodnePlacyChanged"))
                    {
                        ClientScript.RegisterStartupScript(GetType(), "PochodnePlacyChanged", strScript.ToString());
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas dodwania skryptu pochodnych: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Binds gvPochodnePlacy from Session["WSP_POCHODNE"]. On first use it loads the table from
        /// AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST and caches it, so later postbacks show the
        /// session copy, with any changes made to it, instead of querying again. It needs both the
        /// connection string and the session row.
        /// </summary>
        private void OdswiezPochodnePlacy()
        {
            //odswiezenie listy pochodnych
            if (Session["CONNECTION_STRING"] != null && Session["WSP_ROW"] != null)
            {
                try
                {
                    Class.Wspolpraca.WspolpracaRow rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                    if (Session["WSP_POCHODNE"] == null)
                    {
                        //w nowej zmianie tabela nie istnieje - to pokazujemy pierwotna tabele
                        SqlCommand cGetWspPochodne = new SqlCommand();
                        cGetWspPochodne.CommandText = "dbo.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST";
                        cGetWspPochodne.CommandType = CommandType.StoredProcedure;
                        cGetWspPochodne.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                        cGetWspPochodne.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                        cGetWspPochodne.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
                        cGetWspPochodne.Parameters["@P_ID_ZMIANY"].Value = rekordWsp.ID_ZMIANY;
                        // The contract ID is passed only when the request has AKCJA=DODAJ; in
                        // every other case @P_ID_UMOWY is NULL and only the change ID identifies
                        // the rows.
                        if (Request["AKCJA"] != null && Request["AKCJA"] == "DODAJ")
                            cGetWspPochodne.Parameters["@P_ID_UMOWY"].Value = rekordWsp.ID_UMOWY;
                        else
                            cGetWspPochodne.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                        string errMsg = "";
                        if (!DataMod.Data.GetTable(cGetWspPochodne, dsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST, ref errMsg))
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError(errMsg);
                            return;
                        }
                        Session["WSP_POCHODNE"] = dsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST;
                        // The first load binds through the dataset with DataMember naming the
                        // table. The cached branch binds the table directly and clears DataMember,
                        // which this branch may have set on an earlier call.
                        gvPochodnePlacy.DataSource = dsWspolpraca;
                        gvPochodnePlacy.DataMember = "AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LIST";                        
                        gvPochodnePlacy.DataBind();                         
                    }
                    else
                    {
                        DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable targetTable = (DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable)Session["WSP_POCHODNE"];
                        gvPochodnePlacy.DataSource = targetTable;
                        gvPochodnePlacy.DataMember = "";                        
                        gvPochodnePlacy.DataBind();
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odświeżania pochodnych: " + ex.Message);
                }
            }
        }

        #endregion pochodne płacy

        #region limity telefony internetowe

        /// <summary>
        /// Colors each new-limit box red when LimityWidelki finds it outside its range, and black
        /// otherwise. When LimityWidelki returns false, the colors are left as they were.
        /// </summary>
        private void KolorujLimity()
        {
            //kolorowanie textboxów w zale¿noœci od tego czy mieszcz¹ siê, czy te¿ nie w okreœlonych widelkach
            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                bool telefonMiesciSie = true;
                bool telefonModemMiesciSie = true;
                bool kilometryMiesciSie = true;
                // The flags start true because LimityWidelki only ever sets them to false.
                if (LimityWidelki(ref telefonMiesciSie, ref telefonModemMiesciSie, ref kilometryMiesciSie))
                {
                    if (!telefonMiesciSie)
                        tbLimitTelefonNew.ForeColor = System.Drawing.Color.Red;
                    else
                        tbLimitTelefonNew.ForeColor = System.Drawing.Color.Black;

                    if (!telefonModemMiesciSie)
                        tbLimitTelefonModemNew.ForeColor = System.Drawing.Color.Red;
                    else
                        tbLimitTelefonModemNew.ForeColor = System.Drawing.Color.Black;

                    if (!kilometryMiesciSie)
                        tbLimitKilometrowNew.ForeColor = System.Drawing.Color.Red;
                    else
                        tbLimitKilometrowNew.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// Shows or hides the limit info panels for the session row's position, using
        /// STANOWISKA_LIMITY_LIST; only the first result row is read.
        /// </summary>
        private void LimityVisible()
        {
            //wyswietlanie panelu z informacja o widelkach limitów, jesli takie w ogóle istniej¹
            string errMsg = "";

            SqlCommand cLimity = new SqlCommand();
            cLimity.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cLimity.CommandType = CommandType.StoredProcedure;
            cLimity.Connection = conn;
            cLimity.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cLimity.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16));
            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                // The new position takes priority, and the current one is used when the new ID is
                // Guid.Empty; NULL is sent when both are empty. Without a session row the
                // parameter gets no value.
                if (rekordWsp.ID_STANOWISKA_NEW != Guid.Empty)
                    cLimity.Parameters["@P_ID_STANOWISKA"].Value = rekordWsp.ID_STANOWISKA_NEW;
                else
                {
                    if (rekordWsp.ID_STANOWISKA != Guid.Empty)
                        cLimity.Parameters["@P_ID_STANOWISKA"].Value = rekordWsp.ID_STANOWISKA;
                    else
                        cLimity.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                }
            }

            DataTable wynik = new DataTable();
            if (!DataMod.Data.GetTable(cLimity, wynik, ref errMsg))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(errMsg);
                return;
            }

            // Each panel is shown when its minimum or its maximum is non-null, so a one-sided
            // range still shows. divLimityInfo is shown when at least one of the three is shown,
            // and an empty result hides all four.
            if (wynik.Rows.Count > 0)
            {
                bool czyTelefon = true;
                bool czyTelefonModem = true;
                bool czyKilometry = true;
                if (wynik.Rows[0]["TELEFON_MIN"] != DBNull.Value || wynik.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                    divLimityTelefon.Style["display"] = "block";
                else
                {
                    divLimityTelefon.Style["display"] = "none";
                    czyTelefon = false;
                }

                if (wynik.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value || wynik.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                    divLimityTelefonModem.Style["display"] = "block";
                else
                {
                    divLimityTelefonModem.Style["display"] = "none";
                    czyTelefonModem = false;
                }

                if (wynik.Rows[0]["KILOMETRY_MIN"] != DBNull.Value || wynik.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                    divLimityKilometry.Style["display"] = "block";
                else
                {
                    divLimityKilometry.Style["display"] = "none";
                    czyKilometry = false;
                }

                if (czyTelefon == false && czyTelefonModem == false && czyKilometry == false)
                    divLimityInfo.Style["display"] = "none";
                else
                    divLimityInfo.Style["display"] = "block";
            }
            else
            {
                divLimityTelefon.Style["display"] = "none";
                divLimityTelefonModem.Style["display"] = "none";
                divLimityKilometry.Style["display"] = "none";
                divLimityInfo.Style["display"] = "none";
            }
        }

        /// <summary>
        /// Checks the new-limit boxes against the first row of STANOWISKA_LIMITY_LIST, choosing the
        /// position the same way as LimityVisible. It only clears the ref flags and never sets them
        /// true. It returns false on a query or parse error, leaving the later checks undone.
        /// </summary>
        private bool LimityWidelki(ref bool telefonMiesciSie, ref bool telefonModemMiesciSie,ref bool kilometryMiesciSie)
        {
            //pytanie czy limity miesci¹ siê, czy te¿ nie w okreœlonych widelkach
            string errMsg = "";

            SqlCommand cLimity = new SqlCommand();
            cLimity.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cLimity.CommandType = CommandType.StoredProcedure;
            cLimity.Connection = conn;
            cLimity.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cLimity.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16));
            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow rekordWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                if (rekordWsp.ID_STANOWISKA_NEW != Guid.Empty)
                    cLimity.Parameters["@P_ID_STANOWISKA"].Value = rekordWsp.ID_STANOWISKA_NEW;
                else
                {
                    if (rekordWsp.ID_STANOWISKA != Guid.Empty)
                        cLimity.Parameters["@P_ID_STANOWISKA"].Value = rekordWsp.ID_STANOWISKA;
                    else
                        cLimity.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                }
            }

            DataTable wynik = new DataTable();
            if (!DataMod.Data.GetTable(cLimity, wynik, ref errMsg))
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(errMsg);
                return false;
            }

            // With no limits row every flag keeps its incoming value and the method returns true.
            if (wynik.Rows.Count > 0)
            {
                // Each bound is checked on its own and skipped when null. Example: TELEFON_MIN 50
                // with a box holding 40 sets telefonMiesciSie to false, while a box holding 60
                // with TELEFON_MAX null passes. Empty text or the literal &nbsp; counts as no
                // value.
                if (wynik.Rows[0]["TELEFON_MIN"] != DBNull.Value)
                {
                    try
                    {
                        // The bound is converted through its string form and the box text in the
                        // current culture. Text that doesn't parse is caught, reported with the
                        // full exception text, and ends the whole check with false.
                        decimal min = Convert.ToDecimal(wynik.Rows[0]["TELEFON_MIN"].ToString());
                        if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonNew.Text) < min)
                            telefonMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (wynik.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                {
                    try
                    {
                        decimal max = Convert.ToDecimal(wynik.Rows[0]["TELEFON_MAX"].ToString());
                        if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonNew.Text) > max)
                            telefonMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (wynik.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value)
                {
                    try
                    {
                        decimal min = Convert.ToDecimal(wynik.Rows[0]["TELEFON_MODEM_MIN"].ToString());
                        if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonModemNew.Text) < min)
                            telefonModemMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (wynik.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                {
                    try
                    {
                        decimal max = Convert.ToDecimal(wynik.Rows[0]["TELEFON_MODEM_MAX"].ToString());
                        if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonModemNew.Text) > max)
                            telefonModemMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                        return false;
                    }
                }
                // Kilometre bounds and text are parsed as Int32, so an entry such as 10.5 fails
                // conversion and the method returns false.
                if (wynik.Rows[0]["KILOMETRY_MIN"] != DBNull.Value)
                {
                    try
                    {
                        Int32 min = Convert.ToInt32(wynik.Rows[0]["KILOMETRY_MIN"].ToString());
                        if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;" && Convert.ToInt32(tbLimitKilometrowNew.Text) < min)
                            kilometryMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (wynik.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                {
                    try
                    {
                        Int32 max = Convert.ToInt32(wynik.Rows[0]["KILOMETRY_MAX"].ToString());
                        if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;" && Convert.ToInt32(tbLimitKilometrowNew.Text) > max)
                            kilometryMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                        return false;
                    }
                }
            }
            // Returning true means every present bound was checked, so the flags now hold the
            // result.
            return true;
        }

        #endregion limity telefony internetowe        
    }
}
