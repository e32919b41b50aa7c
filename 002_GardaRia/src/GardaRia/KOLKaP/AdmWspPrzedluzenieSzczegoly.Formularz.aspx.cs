/*
 * Edits one contract extension that is kept in session as a PrzedluzenieRow under "WSP_PU_ROW";
 * most methods here read that row and several change it. The refresh methods fill the period
 * dropdown, the two recipient checkbox lists (function codes "PZ" and "ZA"), the wage-derivative
 * dictionary and grid, and work out the permission schema and the next contract period.
 * PrzepiszZSesji pushes the row's values into controls and its key ids into ViewState, and
 * ZapiszDoSesji reads both back, so it depends on what the former stored. Ticked recipients and
 * loaded tables are kept under other session keys, so later postbacks rebuild from them instead of
 * the database. Load and lookup failures are shown in lblError through Wspolne.FormatJQueryError
 * rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.DirectoryServices;

using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using GardaRia.DataMod;
using GardaRia.ObslugaLDAP;

using DevExpress.Web;
using DevExpress.Data;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {
        #region odswiezanie_danych
        /// <summary>
        /// Rebuilds ddlOkresy from AK_OKRESY_UMOW_LIST and selects the row's ID_OKRESU. The table
        /// is reloaded from the database only when a real contract period is chosen in
        /// ddlOkresyUmow. When the placeholder (Guid.Empty) is chosen, the rows dsPrzedluzenie
        /// already holds are reused. When dodajBrakujacy is true and the row's period is not among
        /// the loaded ones, that period is appended using the row's own id and name, so the stored
        /// choice still shows. Nothing happens without a session row.
        /// </summary>
        private void OdswiezOkresy(Boolean dodajBrakujacy)
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                String errorMsg = "";
                GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow prow = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                String id_okresu_umowy = ddlOkresyUmow.SelectedValue.ToString();
                if (id_okresu_umowy != Guid.Empty.ToString())
                {
                    // najpierw wszystkie okresy powiazane z okresem umowy
                    cmdAkOkresyUmow.Parameters["@P_ID_OKRESU_UMOWY"].Value = new Guid(ddlOkresyUmow.SelectedValue.ToString());
                    cmdAkOkresyUmow.Parameters["@P_AKTYWNE"].Value = "T";
                    // On a load failure the method stops before the warnings and the dropdown are
                    // touched, so ddlOkresy keeps its previous items.
                    if (!Data.GetTable(cmdAkOkresyUmow, dsPrzedluzenie.AK_OKRESY_UMOW_LIST, ref errorMsg))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(errorMsg);
                        return;
                    }
                }

                // The warnings map ID_OKRESU strings to OSTRZEZENIE text for rows whose warning is
                // not blank, and they are rebuilt from scratch on each call. SortedList.Add throws
                // on a duplicate key, so two loaded rows with the same ID_OKRESU that both carry a
                // warning raise an ArgumentException here.
                Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] = null;
                System.Collections.SortedList SSOstrzezenia = new System.Collections.SortedList();
                for (int i = 0; i < dsPrzedluzenie.AK_OKRESY_UMOW_LIST.Rows.Count; i++)
                {
                    if (dsPrzedluzenie.AK_OKRESY_UMOW_LIST.Rows[i]["OSTRZEZENIE"].ToString().Trim() != "")
                    {
                        SSOstrzezenia.Add(dsPrzedluzenie.AK_OKRESY_UMOW_LIST.Rows[i]["ID_OKRESU"].ToString(), dsPrzedluzenie.AK_OKRESY_UMOW_LIST.Rows[i]["OSTRZEZENIE"].ToString());
                    }
                }
                Session["ZATRUDNIENIE_OKRESY_OSTRZEZENIA"] = SSOstrzezenia;

                // The placeholder row is added after the warning loop, so it never enters the
                // warnings. Its Guid.Empty value is what ZapiszDoSesji turns back into an empty
                // ID_OKRESU.
                DsPrzedluzenie.AK_OKRESY_UMOW_LISTRow okres_umowy_row = dsPrzedluzenie.AK_OKRESY_UMOW_LIST.NewAK_OKRESY_UMOW_LISTRow();
                okres_umowy_row["ID_OKRESU"] = Guid.Empty;
                okres_umowy_row["NAZWA"] = "-Wybierz okres-";
                dsPrzedluzenie.AK_OKRESY_UMOW_LIST.AddAK_OKRESY_UMOW_LISTRow(okres_umowy_row);

                ddlOkresy.DataSource = dsPrzedluzenie;
                ddlOkresy.DataMember = "AK_OKRESY_UMOW_LIST";
                // Selecting the placeholder before DataBind gives the list a default, which the
                // branch below replaces when the row's period is found.
                ddlOkresy.SelectedValue = Guid.Empty.ToString();
                ddlOkresy.DataBind();

                if (Session["WSP_PU_ROW"] != null)
                {
                    // A period is selected only if it is among the bound items. Otherwise the
                    // placeholder stays selected, unless dodajBrakujacy appends the missing
                    // period.
                    if (Data.DdlZawieraWartosc(ddlOkresy, prow.ID_OKRESU))
                    {
                        ddlOkresy.SelectedValue = prow.ID_OKRESU.ToString();
                    }
                    else
                    {
                        // jesli nie znalazlo od brakujacego to dodac i zaznaczyc
                        if (dodajBrakujacy)
                        {
                            DsPrzedluzenie.AK_OKRESY_UMOW_LISTRow brakujacy_row = dsPrzedluzenie.AK_OKRESY_UMOW_LIST.NewAK_OKRESY_UMOW_LISTRow();
                            brakujacy_row["ID_OKRESU"] = prow.ID_OKRESU;
                            brakujacy_row["NAZWA"] = prow.NAZWA_OKRESU;
                            dsPrzedluzenie.AK_OKRESY_UMOW_LIST.AddAK_OKRESY_UMOW_LISTRow(brakujacy_row);
                            // Rebinding after the row is added makes the appended period an item
                            // of ddlOkresy before it is selected.
                            ddlOkresy.DataBind();
                            ddlOkresy.SelectedValue = prow.ID_OKRESU.ToString();
                        }
                    }
                }
                else
                {
                    ddlOkresy.SelectedValue = Guid.Empty.ToString();
                }
            }
        }

        /// <summary>
        /// Fills cblPZ with the e-mail recipients that AK_PRZEDLUZENIE_UMOWY_FUNKCJE_MAIL_LIST
        /// returns for function code "PZ", the company in Session["ID_FIRMY"] and the current
        /// extension. Each item shows the address inside a small tag and carries ID_UZYTKOWNIKA as
        /// its value. Ticks come from the ids ZapiszDoSesji saved in Session["WSP_PU_ADRESACI_PZ"]
        /// when that list has entries, and otherwise from the WYBRANY column, where "T" means
        /// ticked.
        /// </summary>
        private void OdswiezMailePZ()
        {
            String errorMsg = "";
            SqlCommand cmdm = new SqlCommand();
            cmdm.CommandText = "dbo.[AK_PRZEDLUZENIE_UMOWY_FUNKCJE_MAIL_LIST]";
            cmdm.CommandType = CommandType.StoredProcedure;
            cmdm.Connection = conn;
            cmdm.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier));
            cmdm.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdm.Parameters.Add(new SqlParameter("@P_ID_PRZEDLUZENIA", SqlDbType.UniqueIdentifier));
            cmdm.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier));
            cmdm.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";
            cmdm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["WSP_PU_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow prow = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                cmdm.Parameters["@P_ID_PRZEDLUZENIA"].Value = prow.ID_PRZEDLUZENIA;
                // The MPZ id comes from the session row. When the row holds Guid.Empty, the copy
                // PrzepiszZSesji put in ViewState is used instead. If neither is set, or there is
                // no session row, @P_ID_MPZ is given no value.
                if (prow.ID_MPZ_NEW != Guid.Empty)
                {
                    cmdm.Parameters["@P_ID_MPZ"].Value = prow.ID_MPZ_NEW;
                }
                else
                {
                    if (ViewState["ID_MPZ_NEW"] != null)
                    {
                        cmdm.Parameters["@P_ID_MPZ"].Value = new Guid(ViewState["ID_MPZ_NEW"].ToString());
                    }
                }
            }
            else
            {
                cmdm.Parameters["@P_ID_PRZEDLUZENIA"].Value = DBNull.Value;
            }
            DataTable dtm = new DataTable();
            // If the query fails, the list keeps its old items, because the return comes before
            // Items.Clear.
            if (!Data.GetTable(cmdm, dtm, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatJQueryError(errorMsg);
                return;
            }

            ArrayList SSsaved = new ArrayList();
            if (Session["WSP_PU_ADRESACI_PZ"] != null)
            {
                SSsaved = (ArrayList)Session["WSP_PU_ADRESACI_PZ"];
            }

            cblPZ.Items.Clear();
            if (dtm.Rows.Count > 0)
            {
                for (int n = 0; n < dtm.Rows.Count; n++)
                {
                    ListItem li = new ListItem("<small>" + dtm.Rows[n]["EMAIL"].ToString() + "</small>", dtm.Rows[n]["ID_UZYTKOWNIKA"].ToString());
                    // A non-empty saved list fully overrides the database flags, and the match
                    // ignores case because both sides are upper-cased. An empty saved list falls
                    // back to WYBRANY, and ZapiszDoSesji stores exactly that when the user unticks
                    // everything.
                    if (SSsaved.Count > 0)
                    {
                        li.Selected = false;
                        for (int k = 0; k < SSsaved.Count; k++)
                        {
                            if (li.Value.ToString().ToUpper() == SSsaved[k].ToString().ToUpper())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        li.Selected = dtm.Rows[n]["WYBRANY"].ToString() == "T" ? true : false;
                    }
                    cblPZ.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Same logic as OdswiezMailePZ, but for function code "ZA": it fills cblZarz and restores
        /// ticks from Session["WSP_PU_ADRESACI_ZA"]. A change to the recipient logic has to be made
        /// in both methods.
        /// </summary>
        private void OdswiezMaileZarz()
        {
            String errorMsg = "";
            SqlCommand cmdm = new SqlCommand();
            cmdm.CommandText = "dbo.[AK_PRZEDLUZENIE_UMOWY_FUNKCJE_MAIL_LIST]";
            cmdm.CommandType = CommandType.StoredProcedure;
            cmdm.Connection = conn;
            cmdm.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier));
            cmdm.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdm.Parameters.Add(new SqlParameter("@P_ID_PRZEDLUZENIA", SqlDbType.UniqueIdentifier));
            cmdm.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier));
            cmdm.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmdm.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            if (Session["WSP_PU_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow prow = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                cmdm.Parameters["@P_ID_PRZEDLUZENIA"].Value = prow.ID_PRZEDLUZENIA;
                if (prow.ID_MPZ_NEW != Guid.Empty)
                {
                    cmdm.Parameters["@P_ID_MPZ"].Value = prow.ID_MPZ_NEW;
                }
                else
                {
                    if (ViewState["ID_MPZ_NEW"] != null)
                    {
                        cmdm.Parameters["@P_ID_MPZ"].Value = new Guid(ViewState["ID_MPZ_NEW"].ToString());
                    }
                }
            }
            else
            {
                cmdm.Parameters["@P_ID_PRZEDLUZENIA"].Value = DBNull.Value;
            }
            DataTable dtm = new DataTable();
            if (!Data.GetTable(cmdm, dtm, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatJQueryError(errorMsg);
                return;
            }

            ArrayList SSsaved = new ArrayList();
            if (Session["WSP_PU_ADRESACI_ZA"] != null)
            {
                SSsaved = (ArrayList)Session["WSP_PU_ADRESACI_ZA"];
            }

            cblZarz.Items.Clear();
            if (dtm.Rows.Count > 0)
            {
                for (int n = 0; n < dtm.Rows.Count; n++)
                {
                    ListItem li = new ListItem("<small>" + dtm.Rows[n]["EMAIL"].ToString() + "</small>", dtm.Rows[n]["ID_UZYTKOWNIKA"].ToString());
                    if (SSsaved.Count > 0)
                    {
                        li.Selected = false;
                        for (int k = 0; k < SSsaved.Count; k++)
                        {
                            if (li.Value.ToString().ToUpper() == SSsaved[k].ToString().ToUpper())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        li.Selected = dtm.Rows[n]["WYBRANY"].ToString() == "T" ? true : false;
                    }
                    cblZarz.Items.Add(li);
                }
            }
        }
        /// <summary>
        /// Ticks the only recipient when just one of the two lists has items and that list holds
        /// exactly one unticked entry. Examples: cblPZ with 1 unticked item and an empty cblZarz
        /// ticks the PZ item; cblPZ with 1 item and cblZarz with 3 items changes nothing; cblPZ
        /// with 2 unticked items and an empty cblZarz changes nothing. It looks at the current
        /// items, so it belongs after both lists are refreshed.
        /// </summary>
        private void ZaznaczPZZAJesliJeden()
        {
            Boolean PZJester = false;
            Boolean ZAJester = false;
            Boolean PZBrakZnaku = false;
            Boolean ZABrakZnaku = false;
            if (cblPZ != null)
            {
                if (cblPZ.Items?.Count > 0)
                {
                    PZJester = true;
                    // CheckBoxList.SelectedValue is the value of the first ticked item, or an
                    // empty string when none is ticked.
                    if (string.IsNullOrWhiteSpace(cblPZ.SelectedValue))
                    {
                        PZBrakZnaku = true;
                    }
                }
            }
            if (cblZarz != null)
            {
                if (cblZarz.Items?.Count > 0)
                {
                    ZAJester = true;
                    if (string.IsNullOrWhiteSpace(cblZarz.SelectedValue))
                    {
                        ZABrakZnaku = true;
                    }
                }
            }
            if (PZJester && PZBrakZnaku && cblPZ.Items.Count == 1 && !ZAJester)
            {
                cblPZ.Items[0].Selected = true;
                return;
            }
            if (ZAJester && ZABrakZnaku && cblZarz.Items.Count == 1 && !PZJester)
            {
                cblZarz.Items[0].Selected = true;
                return;
            }
        }
        /// <summary>
        /// Loads the wage-derivative dictionary (P_POKAZ_WWW = 'T') into
        /// dsPrzedluzenie.S_POCHODNYCH_PLACY_LIST, appends a Guid.Empty placeholder, binds
        /// ddlPochodnePlacy and selects the placeholder. The table, placeholder included, is stored
        /// in Session["S_POCHODNYCH_PLACY"], where DodajPochodnePlacyChangedScript reads it, so
        /// this method must run first. An empty dictionary is reported as an error, and nothing is
        /// then stored or bound. Without Session["CONNECTION_STRING"] the method does nothing.
        /// </summary>
        private void OdswiezPochodnePlacySlownik()
        {
            // dodatkowe pochodne płacy
            if (Session["CONNECTION_STRING"] != null)
            {
                try
                {
                    SqlCommand cmd = new SqlCommand()
                    {
                        CommandText = "dbo.S_POCHODNYCH_PLACY_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                        Parameters =
                        {
                            { "@P_POKAZ_WWW", SqlDbType.Char, 1 },
                        }
                    };
                    cmd.Parameters["@P_POKAZ_WWW"].Value = 'T';
                    String errorMsg = "";
                    if (!Data.GetTable(cmd, dsPrzedluzenie.S_POCHODNYCH_PLACY_LIST, ref errorMsg))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(errorMsg);
                        return;
                    }
                    if (dsPrzedluzenie.S_POCHODNYCH_PLACY_LIST.Rows.Count <= 0)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie znaleziono w słowniku pochodnych płacy");
                        return;
                    }
                    // UWAGA: ten kod nie działa jeśli wykonany w sekwencji FormLoad -> Page_Load dodaje ręcznie dodatkowy rekord do tabeli i tu taki rekord istnieje a kod dodaje drugi rekord;
                    DsPrzedluzenie.S_POCHODNYCH_PLACY_LISTRow sp_row = dsPrzedluzenie.S_POCHODNYCH_PLACY_LIST.NewS_POCHODNYCH_PLACY_LISTRow();
                    // The placeholder carries WARTOSC 0, so choosing " - wybierz -" makes the
                    // generated script set the value box to 0.
                    sp_row.ID_POCHODNEJ = Guid.Empty;
                    sp_row.KOD = "";
                    sp_row.NAZWA = " - wybierz -";
                    sp_row.WARTOSC = 0M;
                    dsPrzedluzenie.S_POCHODNYCH_PLACY_LIST.Rows.Add(sp_row);

                    Session["S_POCHODNYCH_PLACY"] = dsPrzedluzenie.S_POCHODNYCH_PLACY_LIST;
                    ddlPochodnePlacy.DataBind();

                    if (Data.DdlZawieraWartosc(ddlPochodnePlacy, Guid.Empty))
                    {
                        ddlPochodnePlacy.SelectedValue = Guid.Empty.ToString();
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odświeżania słownika pochodnych: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Builds a JavaScript function PochodnePlacyChanged with one if-statement per dictionary
        /// row. When #ddlPochodnePlacy holds that row's ID_POCHODNEJ, #tbPochodneWartosc receives
        /// its WARTOSC. The script relies on those exact client ids. It is registered as a startup
        /// script under the key "PochodnePlacyChanged", so a second call for the same page adds
        /// nothing.
        /// </summary>
        private void DodajPochodnePlacyChangedScript()
        {
            // dodaj skrypt aktualizujący to co jest w kontrolkach na ekranie
            if (Session["S_POCHODNYCH_PLACY"] != null)
            {
                try
                {
                    DsPrzedluzenie.S_POCHODNYCH_PLACY_LISTDataTable t = (DsPrzedluzenie.S_POCHODNYCH_PLACY_LISTDataTable)Session["S_POCHODNYCH_PLACY"];
                    StringBuilder ps = new StringBuilder();
                    ps.Append("<script language = JavaScript > function PochodnePlacyChanged() {");
                    foreach (DsPrzedluzenie.S_POCHODNYCH_PLACY_LISTRow rX in t)
                    {
                        // Commas become dots so that a decimal printed with a comma separator is a
                        // valid JavaScript number literal. For example, a WARTOSC printed as
                        // "12,50" is emitted as val(12.50).
                        ps.AppendLine("if ($(\"#ddlPochodnePlacy\").val() == '" + rX.ID_POCHODNEJ.ToString() + "') " + "$(\"#tbPochodneWartosc\").val(" + rX.WARTOSC.ToString().Replace(",", ".") + "); ");
                    }
                    ps.AppendLine("}");
                    ps.AppendLine("</script>");
                    if (!ClientScript.IsStartupScriptRegistered("PochodnePlacyChanged"))
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "PochodnePlacyChanged", ps.ToString());
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas dodwania skryptu pochodnych: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Binds gvPochodnePlacy to the wage derivatives of the extension in the session row. The
        /// first call loads them from AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST and caches the
        /// table in Session["WSP_PU_POCHODNE"]. Later calls bind the cached table, so changes held
        /// in it survive postbacks, and only clearing that key forces a reload. The method needs
        /// both the connection string and the session row.
        /// </summary>
        private void OdswiezPochodnePlacy()
        {
            // pochodne płacy dla przedłużanej umowy
            if (Session["CONNECTION_STRING"] != null && Session["WSP_PU_ROW"] != null)
            {
                try
                {

                    GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow row = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                    if (Session["WSP_PU_POCHODNE"] == null)
                    {
                        // nie ma odczytanych danych - przepisac ze slownika
                        // pobrac z bazy i umiescic w sekcji sesji - pochodne płacy właściwe
                        SqlCommand cmd = new SqlCommand();
                        cmd.CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                        cmd.Parameters.Add("@P_ID_PRZEDLUZENIA", SqlDbType.UniqueIdentifier);
                        cmd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier);
                        cmd.Parameters["@P_ID_PRZEDLUZENIA"].Value = row.ID_PRZEDLUZENIA;
                        // The contract id is sent only when the request value AKCJA equals
                        // "DODAJ". In every other case it goes as SQL NULL, leaving the extension
                        // id as the only key.
                        if (Request["AKCJA"] != null && Request["AKCJA"] == "DODAJ")
                        {
                            cmd.Parameters["@P_ID_UMOWY"].Value = row.ID_UMOWY;
                        }
                        else
                        {
                            cmd.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                        }
                        String errorMsg = "";
                        if (!Data.GetTable(cmd, dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST, ref errorMsg))
                        {
                            lblError.Text = Wspolne.FormatJQueryError(errorMsg);
                            return;
                        }
                        Session["WSP_PU_POCHODNE"] = dsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST;
                        gvPochodnePlacy.DataSource = dsPrzedluzenie;
                        gvPochodnePlacy.DataMember = "AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LIST";
                        gvPochodnePlacy.DataBind();
                    }
                    else
                    {
                        // jest sesja
                        DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable t = (DsPrzedluzenie.AK_PRZEDLUZENIE_UMOWY_POCHODNE_PLACY_LISTDataTable)Session["WSP_PU_POCHODNE"];
                        gvPochodnePlacy.DataSource = t;
                        // DataMember is cleared because the cached source is the table itself, not
                        // the dataset used in the first branch.
                        gvPochodnePlacy.DataMember = "";
                        gvPochodnePlacy.DataBind();
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odświeżania pochodnych: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// Recomputes the row's permission schema. ID_SCHEMATU is reset to Guid.Empty and passed by
        /// ref to ZmianaPraw.UstawGrupeUprawnien, together with the new position, ID_KTH_ALT and
        /// the extension date. If the call does not set it, it stays Guid.Empty. A non-empty
        /// errorMsg is shown, but the row keeps whatever value the call produced. Those inputs must
        /// already be in the row when this runs.
        /// </summary>
        private void UstawSchemat()
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow prow = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                String errorMsg = "";
                prow.ID_SCHEMATU = Guid.Empty;
                GardaRia.KOLKaP.Class.ZmianaPraw.UstawGrupeUprawnien(prow.ID_STANOWISKA_NEW, ref prow.ID_SCHEMATU, prow.ID_KTH_ALT, prow.DATA_PRZEDLUZENIA, ref errorMsg);
                if (errorMsg != "") {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu schematów uprawnień: " + errorMsg); 
                }
            }
        }
        /// <summary>
        /// Sets the row's ID_OKRESU and NAZWA_OKRESU to the period after the contract's current
        /// one, that is, the AK_OKRESY_UMOW entry whose SEKWENCJA is one higher. Example: if the
        /// current period has SEKWENCJA 2, the period with SEKWENCJA 3 is taken. The row is left
        /// unchanged when no period has the next number. It is also unchanged when the contract has
        /// no period, because the subquery yields NULL and NULL+1 matches nothing. If several
        /// periods share the next number, the first row returned wins.
        /// </summary>
        private void UstawAktualnyOkres()
        {
            String errorMsg = "";
            if (Session["WSP_PU_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania aktualnego okresu: brak wiersza");
                return;
            }

            GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow prow = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

            SqlCommand cmd = new SqlCommand()
            {
                Connection = new SqlConnection(System.Web.HttpContext.Current.Session["CONNECTION_STRING"].ToString()),
                CommandType = CommandType.Text,
                CommandText = " SELECT ID_OKRESU, NAZWA "
            };
            cmd.CommandText += " FROM AK_OKRESY_UMOW OU ";
            cmd.CommandText += " WHERE OU.SEKWENCJA =  ";
            cmd.CommandText += " (SELECT AOK.SEKWENCJA FROM UMOWY U ";
            cmd.CommandText += " JOIN AK_OKRESY_UMOW AOK ";
            cmd.CommandText += " ON AOK.ID_OKRESU = U.ID_OKRESU_AK ";
            cmd.CommandText += " WHERE U.ID_UMOWY = @P_ID_UMOWY)+1";
            cmd.Parameters.Add("@P_ID_UMOWY", SqlDbType.UniqueIdentifier).Value = prow.ID_UMOWY;

            DataTable dt = new DataTable();
            if (!Data.GetTable(cmd, dt, ref errorMsg))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania aktualnego okresu: " + errorMsg);
                return;
            }

            if (dt.Rows.Count > 0)
            {
                try
                {
                    prow.ID_OKRESU = new Guid(dt.Rows[0]["ID_OKRESU"].ToString());
                    prow.NAZWA_OKRESU = dt.Rows[0]["NAZWA"].ToString();
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania aktualnego okresu: " + ex.Message);
                }
            }
        }
        #endregion odswiezanie_danych

        #region przepisywanie_danych
        /// <summary>
        /// Copies the session row into the form. Key ids go into ViewState so ZapiszDoSesji can
        /// rebuild them on postback, and the displayable fields go into text boxes, the dropdowns
        /// and labels. DateTime.MinValue, Decimal.MinValue and Int32.MinValue mark a missing value
        /// and show as empty boxes. Amounts are written with two decimals in the current culture,
        /// and dates as yyyy-MM-dd.
        /// </summary>
        private void PrzepiszZSesji()
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow row = new GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow();
                row = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                ViewState["ID_STANOWISKA_NEW"] = row.ID_STANOWISKA_NEW;
                ViewState["ID_MPZ_NEW"] = row.ID_MPZ_NEW;
                ViewState["ID_PRZEDLUZENIA"] = row.ID_PRZEDLUZENIA;
                ViewState["ID_UMOWY"] = row.ID_UMOWY;
                ViewState["ID_UMOWY_SLOWNIK_NEW"] = row.ID_UMOWY_SLOWNIK_NEW;

                tbJednostka.Text = row.OLD_JEDNOSTKA;
                tbKwota.Text = row.OLD_KWOTA.ToString("0.00");
                tbKwotaNew.Text = row.NEW_KWOTA.ToString("0.00");

                tbStanowisko.Text = row.OLD_STANOWISKO;
                tbStanowiskoNew.Text = row.NEW_STANOWISKO;
                tbJednostkaNew.Text = row.NEW_JEDNOSTKA;
                tbUmowa.Text = row.NAZWA;
                tbUmowaNew.Text = row.NAZWA_NEW;
                if (row.DATA_PRZEDLUZENIA > DateTime.MinValue)
                {
                    tbDataRozpoczecia.Text = row.DATA_PRZEDLUZENIA.ToString("yyyy-MM-dd");
                }
                else
                {
                    tbDataRozpoczecia.Text = "";
                }

                // Unlike ddlOkresyUmow below, this value is assigned without first checking it
                // against the list's items.
                ddlOkresy.SelectedValue = row.ID_OKRESU.ToString();
                if (Data.DdlZawieraWartosc(ddlOkresyUmow, row.ID_OKRESU_UMOWY))
                {
                    ddlOkresyUmow.SelectedValue = row.ID_OKRESU_UMOWY.ToString();
                }
                UkryjOkresy();

                // The name is HTML-encoded because a Label writes its Text into the page as raw
                // markup.
                lblPracownik.Text = HttpUtility.HtmlEncode(row.NAZWISKO.Trim() + " " + row.IMIE.Trim());
                lblStatus.Text = row.STATUS;
                tbOpiniaZA.Text = row.OPINIA_ZA;
                tbOpiniaPZ.Text = row.OPINIA_PZ;
                tbOpiniaAP.Text = row.OPINIA_AP;

                tbEtat.Text = row.ULAMEK_ETAT_STRING;
                tbEtatNew.Text = row.ULAMEK_ETAT_STRING_NEW;

                if (row.TELEFON_NEW > Decimal.MinValue)
                {
                    tbLimitTelefonNew.Text = row.TELEFON_NEW.ToString("0.00");
                }
                else
                {
                    tbLimitTelefonNew.Text = "";
                }

                if (row.TELEFON_OLD > Decimal.MinValue)
                {
                    tbLimitTelefonOld.Text = row.TELEFON_OLD.ToString("0.00");
                }
                else
                {
                    tbLimitTelefonOld.Text = "";
                }

                if (row.TELEFON_MODEM_NEW > Decimal.MinValue)
                {
                    tbLimitTelefonModemNew.Text = row.TELEFON_MODEM_NEW.ToString("0.00");
                }
                else
                {
                    tbLimitTelefonModemNew.Text = "";
                }

                if (row.TELEFON_MODEM_OLD > Decimal.MinValue)
                {
                    tbLimitTelefonModemOld.Text = row.TELEFON_MODEM_OLD.ToString("0.00");
                }
                else
                {
                    tbLimitTelefonModemOld.Text = "";
                }

                if (row.KILOMETRY_NEW > Int32.MinValue)
                {
                    tbLimitKilometrowNew.Text = row.KILOMETRY_NEW.ToString();
                }
                else
                {
                    tbLimitKilometrowNew.Text = "";
                }

                if (row.KILOMETRY_OLD > Int32.MinValue)
                {
                    tbLimitKilometrowOld.Text = row.KILOMETRY_OLD.ToString();
                }
                else
                {
                    tbLimitKilometrowOld.Text = "";
                }
                tbUzasadnienie.Text = row.UZASADNIENIE;
            }
        }

        /// <summary>
        /// Reads the form back into the session's extension row, or into a fresh row when the
        /// session has none. The ids PrzepiszZSesji kept in ViewState are copied back when present.
        /// Each text conversion sits in an empty catch, so a box that fails to parse leaves the
        /// previous value in place. The ticked recipients of both lists are stored as ArrayLists of
        /// user ids, and the two mail refresh methods use them to restore the ticks.
        /// </summary>
        private void ZapiszDoSesji()
        {
            // zapis do sesji lub tworzenie od zera
            GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow row = new GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow();
            if (Session["WSP_PU_ROW"] != null)
            {
                row = (GardaRia.KOLKaP.Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
            }
            // zachowanie parametrów bez zmian
            if (ViewState["ID_UMOWY_SLOWNIK_NEW"] != null)
            {
                row.ID_UMOWY_SLOWNIK_NEW = new Guid(ViewState["ID_UMOWY_SLOWNIK_NEW"].ToString());
            }
            if (ViewState["ID_MPZ_NEW"] != null)
            {
                row.ID_MPZ_NEW = new Guid(ViewState["ID_MPZ_NEW"].ToString());
            }
            if (ViewState["ID_STANOWISKA_NEW"] != null)
            {
                row.ID_STANOWISKA_NEW = new Guid(ViewState["ID_STANOWISKA_NEW"].ToString());
            }
            // These two ids are read without a null check, so PrzepiszZSesji must have put them in
            // ViewState earlier in the page's life. Otherwise ToString on null throws.
            row.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
            row.ID_PRZEDLUZENIA = new Guid(ViewState["ID_PRZEDLUZENIA"].ToString());

            // wartości z kontrolek (formianki na ekranie)
            try {
                // Convert.ToDecimal parses with the current culture, so the decimal separator the
                // server expects decides how "12,50" is read. A blank or invalid amount leaves
                // OLD_KWOTA unchanged.
                row.OLD_KWOTA = Convert.ToDecimal(tbKwota.Text);
            } catch { }
            try {
                row.NEW_KWOTA = Convert.ToDecimal(tbKwotaNew.Text);
            } catch { }

            row.NAZWA_NEW = tbUmowaNew.Text;
            row.NAZWA = tbUmowa.Text;
            row.NEW_JEDNOSTKA = tbJednostkaNew.Text;
            row.NEW_STANOWISKO = tbStanowiskoNew.Text;
            row.OLD_JEDNOSTKA = tbJednostka.Text;
            row.OLD_STANOWISKO = tbStanowisko.Text;
            try
            {
                row.DATA_PRZEDLUZENIA = Convert.ToDateTime(tbDataRozpoczecia.Text);
            }
            catch { }

            // The placeholder value maps to Guid.Empty, and an empty selection leaves ID_OKRESU as
            // it was. Any other value must be a GUID string, or new Guid throws.
            String pt = ddlOkresy.SelectedValue;
            if (pt == Guid.Empty.ToString())
            {
                row.ID_OKRESU = Guid.Empty;
            }
            else
            if (ddlOkresy.SelectedValue != "")
            {
                row.ID_OKRESU = new Guid(ddlOkresy.SelectedValue);
            }
            if (ddlOkresy.SelectedItem != null)
            {
                // The period name follows the displayed text, so choosing the placeholder stores
                // "-Wybierz okres-" as NAZWA_OKRESU.
                row.NAZWA_OKRESU = ddlOkresy.SelectedItem.Text;
            }
            pt = ddlOkresyUmow.SelectedValue;
            // Only a real contract period overwrites ID_OKRESU_UMOWY; choosing the placeholder
            // keeps the previous id.
            if (pt != Guid.Empty.ToString() && ddlOkresyUmow.SelectedValue != "")
            {
                row.ID_OKRESU_UMOWY = new Guid(ddlOkresyUmow.SelectedValue);
            }
            row.OPINIA_ZA = tbOpiniaZA.Text;
            row.OPINIA_PZ = tbOpiniaPZ.Text;
            row.OPINIA_AP = tbOpiniaAP.Text;
            row.ULAMEK_ETAT_STRING = tbEtat.Text;
            row.ULAMEK_ETAT_STRING_NEW = tbEtatNew.Text;
            row.UZASADNIENIE = tbUzasadnienie.Text;
            // An empty limit box stores the MinValue marker that PrzepiszZSesji shows as empty,
            // while unparsable text keeps the previous value. For example, "" gives
            // Decimal.MinValue, and "abc" leaves TELEFON_NEW as it was.
            if (tbLimitTelefonNew.Text != "")
            {
                try
                {
                    row.TELEFON_NEW = Decimal.Parse(tbLimitTelefonNew.Text);
                }
                catch { }
            }
            else
            {
                row.TELEFON_NEW = Decimal.MinValue;
            }
            if (tbLimitTelefonModemNew.Text != "")
            {
                try
                {
                    row.TELEFON_MODEM_NEW = Decimal.Parse(tbLimitTelefonModemNew.Text);
                }
                catch { }
            }
            else
            {
                row.TELEFON_MODEM_NEW = Decimal.MinValue;
            }

            if (tbLimitKilometrowNew.Text != "")
            {
                try
                {
                    row.KILOMETRY_NEW = Int32.Parse(tbLimitKilometrowNew.Text);
                }
                catch { }
            }
            else
            {
                row.KILOMETRY_NEW = Int32.MinValue;
            }

            // The list is stored even when empty. An empty list makes OdswiezMaileZarz fall back
            // to the WYBRANY flags rather than showing every item unticked.
            ArrayList ZA = new ArrayList();
            if (cblZarz != null)
            {
                if (cblZarz.Items != null && cblZarz.Items.Count > 0)
                {
                    for (int n = 0; n < cblZarz.Items.Count; n++)
                    {
                        if (cblZarz.Items[n].Selected)
                        {
                            ZA.Add(cblZarz.Items[n].Value);
                        }
                    }
                }
            }
            Session["WSP_PU_ADRESACI_ZA"] = ZA;

            ArrayList PZ = new ArrayList();
            if (cblPZ != null)
            {
                if (cblPZ.Items != null && cblPZ.Items.Count > 0)
                {
                    for (int n = 0; n < cblPZ.Items.Count; n++)
                    {
                        if (cblPZ.Items[n].Selected)
                        {
                            PZ.Add(cblPZ.Items[n].Value);
                        }
                    }
                }
            }
            Session["WSP_PU_ADRESACI_PZ"] = PZ;
        }
        #endregion przepisywanie_danych
    }
}
