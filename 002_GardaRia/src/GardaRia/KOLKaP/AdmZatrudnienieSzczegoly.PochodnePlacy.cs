/*
 * Handles several parts of the employment-details page. It uploads an application's attachments to
 * SYNORIX and saves the returned file ids, and fills the signing date when the employment date
 * changes. It reads a pay parameter and edits the list of pay derivatives (pochodne), and it works
 * out two mail flags for a stage. Methods share state through Session: ZATRUDNIENIE_ROW holds the
 * current application and CONNECTION_STRING gives each command its own connection. The derivative
 * list lives only in the session DataTable AK_ZATRUDNIENIE_POCHODNE, checked against the
 * dictionary in S_POCHODNYCH_PLACY. Each add or remove edits that table, stores it back and then
 * calls OdswiezPochodnePlacy. Errors are shown through Wspolne.FormatJQueryError in lblError or
 * lblPochdnaError instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Data.SqlClient;

using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        // Dodaje załączniki do strony historii w SYNORIX
        // Zwraca true jeżeli ok lub false i wpisuje odpowiedni tekst do lblError.Text
        private bool DodajZalacznikiDoSynorix(string iuHistorii)
        {
            // With no history id there is nothing to attach to, so this counts as success and no
            // database call is made.
            if (string.IsNullOrEmpty(iuHistorii))
            {
                return true;
            }

            // The session row supplies ID_WNIOSKU, which selects the attachments; without it the
            // method reports an error and returns false.
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku w DodajZalacznikiDoSynorix()");
                return false;
            }

            var ZATRUDNIENIE_ROW = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            SqlCommand cmdZALACZNIKI_LIST = new SqlCommand
            {
                CommandText = "dbo.AK_ZATRUDNIENIE_ZALACZNIKI_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters =
                {
                    {"@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier},
                    {"@P_BEZ_ZALACZNIKA", SqlDbType.Char, 1}
                }
            };

            cmdZALACZNIKI_LIST.Parameters["@P_ID_WNIOSKU"].Value = ZATRUDNIENIE_ROW.ID_WNIOSKU;
            cmdZALACZNIKI_LIST.Parameters["@P_BEZ_ZALACZNIKA"].Value = "N";

            // The update command is built once and reused for every row. Only the two id
            // parameters change per iteration, and @P_OPERACJA stays "UPDATE".
            SqlCommand cmdZALACZNIKI_BATCH = new SqlCommand();
            cmdZALACZNIKI_BATCH.CommandText = "dbo.AK_ZATRUDNIENIE_ZALACZNIKI_BATCH";
            cmdZALACZNIKI_BATCH.CommandType = CommandType.StoredProcedure;
            cmdZALACZNIKI_BATCH.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            cmdZALACZNIKI_BATCH.Parameters.Add("@P_ID_ZALACZNIKA", SqlDbType.UniqueIdentifier);
            cmdZALACZNIKI_BATCH.Parameters.Add("@P_ID_PLIKU_SYNORIX", SqlDbType.UniqueIdentifier);
            cmdZALACZNIKI_BATCH.Parameters.Add("@P_OPERACJA", SqlDbType.Char, 6);
            cmdZALACZNIKI_BATCH.Parameters["@P_OPERACJA"].Value = "UPDATE";

            // The columns are declared before filling so that ID_PLIKU_SYNORIX and ZALACZNIK come back
            // as Guid and byte[]. ID_PLIKU_SYNORIX is empty or DBNull for files not yet in SYNORIX.
            DataTable zalaczniki = new DataTable();
            DataColumn ID_ZALACZNIKA = new DataColumn("ID_ZALACZNIKA", typeof(Guid));
            DataColumn ID_PLIKU_SYNORIX = new DataColumn("ID_PLIKU_SYNORIX", typeof(Guid));
            DataColumn ZALACZNIK = new DataColumn("ZALACZNIK", typeof(Byte[]));
            DataColumn ZALACZNIK_NAZWA = new DataColumn("ZALACZNIK_NAZWA", typeof(String));
            zalaczniki.Columns.Add(ID_ZALACZNIKA);
            zalaczniki.Columns.Add(ID_PLIKU_SYNORIX);
            zalaczniki.Columns.Add(ZALACZNIK);
            zalaczniki.Columns.Add(ZALACZNIK_NAZWA);

            // blad is shared by the list read, the SYNORIX upload and the id save. Every non-empty
            // value returns at once, so it is empty whenever the next call starts.
            string blad = "";
            DataMod.Data.GetTable(cmdZALACZNIKI_LIST, zalaczniki, ref blad);

            if (blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu załaczników: " + blad);
                return false;
            }

            // An application with no attachments succeeds without calling SYNORIX.
            if (zalaczniki.Rows.Count <= 0)
            {
                return true;
            }

            // The loop stops at the first failure. Rows handled before it keep their stored SYNORIX
            // id, so a later call uploads only what is still missing.
            for (int i = 0; i < zalaczniki.Rows.Count; i++)
            {
                // A row that already has a SYNORIX file id is skipped. DBNull.ToString() gives an
                // empty string, so a null id takes the upload path.
                if (zalaczniki.Rows[i]["ID_PLIKU_SYNORIX"].ToString().Trim() != string.Empty)
                {
                    continue;
                }

                string crc = "";
                try
                {
                    // The byte[] cast throws if ZALACZNIK is DBNull. That case is caught here and
                    // reported with the full exception text, ending the method.
                    crc = Crc32.Compute((byte[])zalaczniki.Rows[i]["ZALACZNIK"]).ToString();
                }
                catch (Exception e)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas oblicznia crc zalacznika: " + e.ToString());
                    return false;
                }

                // The file is sent to SYNORIX before its id is saved. If the save at the end of this
                // iteration fails, the file stays in SYNORIX without a stored id, and the next call
                // uploads it again.
                string idPlikuSynorix = SYNORIXMetody.KontrahentPotwierdzModyfikacje(
                    iuHistorii, zalaczniki.Rows[i]["ZALACZNIK_NAZWA"].ToString(), crc, (byte[])zalaczniki.Rows[i]["ZALACZNIK"], ref blad);

                // Both an error text and an empty returned id stop the loop, so no id is saved for
                // a file whose upload result is unknown.
                if (blad != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu pliku do SYNORIX: " + blad);
                    return false;
                }

                if (string.IsNullOrEmpty(idPlikuSynorix))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu pliku do SYNORIX, brak idPlikuSynorix.");
                    return false;
                }

                cmdZALACZNIKI_BATCH.Parameters["@P_ID_ZALACZNIKA"].Value = zalaczniki.Rows[i]["ID_ZALACZNIKA"];
                // The returned id must be in GUID format for new Guid; other text throws out of
                // this method instead of being written to lblError.
                cmdZALACZNIKI_BATCH.Parameters["@P_ID_PLIKU_SYNORIX"].Value = new Guid(idPlikuSynorix);
                // blad is cleared before the save so that only a failure of this command is
                // reported below.
                blad = "";
                DataMod.Data.WykonajCommand(cmdZALACZNIKI_BATCH, ref blad);

                if (blad != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu idPlikuSynorix: " + blad);
                    return false;
                }
            }
            return true;
        }

        protected void tbDataZatrudnienia_TextChanged(object sender, EventArgs e)
        {
            // An empty date leaves the signing date as it is.
            if (tbDataZatrudnienia.Text != "")
            {
                DateTime dataZatrudnienia;
                try
                {
                    // The text is parsed with the current culture. Text that does not parse ends
                    // the handler silently, with no error shown.
                    dataZatrudnienia = Convert.ToDateTime(tbDataZatrudnienia.Text);
                }
                catch
                {
                    return;
                }

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.POPRZEDNI_DZIEN_ROBOCZY";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
                cmd.Parameters.Add("@P_DATA", SqlDbType.DateTime);
                // @P_DZIEN_ROBOCZY is an output parameter; the date the procedure returns for this
                // company and date is read from it after execution.
                cmd.Parameters.Add("@P_DZIEN_ROBOCZY", SqlDbType.DateTime);
                cmd.Parameters["@P_DZIEN_ROBOCZY"].Direction = ParameterDirection.Output;
                cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmd.Parameters["@P_DATA"].Value = dataZatrudnienia;

                string blad = "";
                if (!DataMod.Data.WykonajCommand(cmd, ref blad))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania daty podpisania: " + blad);
                    return;
                }
                
                // A null, DBNull or non-date output leaves tbDataPodpisania unchanged. Otherwise
                // it gets the returned date as yyyy-MM-dd.
                if (cmd.Parameters["@P_DZIEN_ROBOCZY"].Value != null &&
                    cmd.Parameters["@P_DZIEN_ROBOCZY"].Value != DBNull.Value &&
                    cmd.Parameters["@P_DZIEN_ROBOCZY"].Value is DateTime)
                {
                    tbDataPodpisania.Text = ((DateTime)cmd.Parameters["@P_DZIEN_ROBOCZY"].Value).ToString("yyyy-MM-dd");
                }
            }
        }

        private string OdczytajParametrPlacowy(string nazwa, string grupa, DateTime data)
        {
            DataTable PARAMETRY = new DataTable();

            SqlCommand cmdPARAMETRY_PLACOWE = new SqlCommand()
            {
                Connection = conn,
                CommandText = "dbo.[PARAMETRY_PLACOWE_LIST]",
                CommandType = CommandType.StoredProcedure,
                Parameters =
                {
                    {"@P_ID_PARAMETRU_SLOWNIK",SqlDbType.UniqueIdentifier},
                    {"@P_NAZWA",SqlDbType.VarChar,100},
                    {"@P_GRUPA",SqlDbType.VarChar,100},
                    {"@P_DATA",SqlDbType.DateTime}
                }
            };

            // DBNull for the dictionary id means the lookup goes by name, group and date only.
            cmdPARAMETRY_PLACOWE.Parameters["@P_ID_PARAMETRU_SLOWNIK"].Value = DBNull.Value;
            cmdPARAMETRY_PLACOWE.Parameters["@P_NAZWA"].Value = nazwa;
            cmdPARAMETRY_PLACOWE.Parameters["@P_GRUPA"].Value = grupa;
            cmdPARAMETRY_PLACOWE.Parameters["@P_DATA"].Value = data;

            string blad = "";
            DataMod.Data.GetTable(cmdPARAMETRY_PLACOWE, PARAMETRY, ref blad);

            // On a read error, lblError is set and an empty string is returned. Callers see the
            // same "" as when no parameter row exists, so only lblError tells the two cases apart.
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania parametru płacowego: " + blad);
                return "";
            }

            // When several rows come back, only the first row's WARTOSC is used, turned into a
            // string.
            if (PARAMETRY.Rows.Count > 0)
            {
                return PARAMETRY.Rows[0]["WARTOSC"].ToString();
            }

            return "";
        }

        protected void gvPochodnePlacy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The argument is the row index that gvPochodnePlacy_RowDataBound writes into the
            // delete button. A missing or non-numeric value is reported and nothing is removed.
            if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "") { lblPochdnaError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z pochodną."); return; }
            int rowIndeks = -1;
            try { rowIndeks = Convert.ToInt32(e.CommandArgument); }
            catch (Exception ex) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z pochodną: " + ex.Message.ToString()); return; }

            // Only the "USUN" command is handled, and only while the session list exists; any
            // other command does nothing.
            if (Session["AK_ZATRUDNIENIE_POCHODNE"] != null && e.CommandName == "USUN")
            {
                try
                {
                    GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable dataSource = (GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)Session["AK_ZATRUDNIENIE_POCHODNE"];
                    // The grid row's ID_POCHODNEJ data key selects the session row. An index
                    // outside DataKeys throws and is reported by the catch below.
                    List<GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow> wiersz = dataSource.Where(x => x.ID_POCHODNEJ == (Guid)gvPochodnePlacy.DataKeys[rowIndeks].Values["ID_POCHODNEJ"]).ToList();
                    // Exactly one match is required, so zero or several rows with that id cancel
                    // the removal.
                    if (wiersz == null || wiersz.Count != 1) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie można określic pochodnej podczas usuwania."); return; }
                    dataSource.Rows.Remove(wiersz[0]);
                    Session["AK_ZATRUDNIENIE_POCHODNE"] = dataSource;
                }
                catch (Exception ex) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania pochodnej: " + ex.Message.ToString()); return; }

                // The refresh runs only after a successful removal; every failure path returns
                // first.
                OdswiezPochodnePlacy();
            }
        }

        protected void gvPochodnePlacy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and rows without the delete button are left alone.
            if (e.Row.RowType == DataControlRowType.DataRow && e.Row.FindControl("ibUsunPochodna") != null)
            {
                try
                {
                    string kodNazwa = gvPochodnePlacy.DataKeys[e.Row.RowIndex].Values["KOD_NAZWA"].ToString();
                    ImageButton ImgButtonDraftUsun = (ImageButton)e.Row.FindControl("ibUsunPochodna");
                    // The confirm text shows KOD_NAZWA. Returning the confirm result lets a
                    // cancelled dialog stop the click.
                    ImgButtonDraftUsun.Attributes.Add("OnClick", "javascript: return confirm('Usunąć pochodną: " + kodNazwa + " ?');");
                    // The row index stored here is what gvPochodnePlacy_RowCommand converts back
                    // to find the row.
                    ImgButtonDraftUsun.CommandArgument = e.Row.RowIndex.ToString();

                    if (Session["ZATRUDNIENIE_ROW"] != null)
                    {
                        GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow ZATRUDNIENIE_ROW = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                        // Deletion is enabled only for status "WPR", or for "DO_KJ" when BLOKADA
                        // is "N" and KJ is "T". Every other status, and a missing session row,
                        // gets a disabled button with the grey image.
                        if (ZATRUDNIENIE_ROW.STATUS_KOD == "WPR" ||
                            (ZATRUDNIENIE_ROW.STATUS_KOD == "DO_KJ" && ZATRUDNIENIE_ROW.BLOKADA == "N" && ZATRUDNIENIE_ROW.KJ == "T"))
                        {
                            ImgButtonDraftUsun.Enabled = true;
                            ImgButtonDraftUsun.ImageUrl = "~/img/usun.png";
                        }
                        else
                        {
                            ImgButtonDraftUsun.Enabled = false;
                            ImgButtonDraftUsun.ImageUrl = "~/img/usun_disabled.png";
                        }
                    }
                    else
                    {
                        ImgButtonDraftUsun.Enabled = false;
                        ImgButtonDraftUsun.ImageUrl = "~/img/usun_disabled.png";
                    }
                }
                catch (Exception ex) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania przycisku usun: " + ex.Message.ToString()); }
            }
        }

        protected void btnDodajPochodneSzczegoly_Click(object sender, EventArgs e)
        {
            try
            {
                // The buttons are switched before validation, so they are switched even when the
                // add later fails.
                btnDodajPochodneSzczegoly.Style["display"] = "none";
                btnDodajPochodne.Style["display"] = "block";

                // If any of the three session entries is missing, the click does nothing and shows
                // no message.
                if (Session["ZATRUDNIENIE_ROW"] != null && Session["AK_ZATRUDNIENIE_POCHODNE"] != null && Session["S_POCHODNYCH_PLACY"] != null)
                {
                    var ZATRUDNIENIE_ROW = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                    GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable dataSource = (GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)Session["AK_ZATRUDNIENIE_POCHODNE"];
                    if (string.IsNullOrWhiteSpace(ddlPochodnePlacy.SelectedValue)) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie wybrono rodzaju pochodnej."); return; }
                    // The selected value is parsed with new Guid. Non-GUID text throws, and the
                    // outer catch reports it.
                    List<GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.S_POCHODNYCH_PLACY_LISTRow> pochodna = ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.S_POCHODNYCH_PLACY_LISTDataTable)Session["S_POCHODNYCH_PLACY"]).Where(x => x.ID_POCHODNEJ == new Guid(ddlPochodnePlacy.SelectedValue)).ToList();
                    if (pochodna == null || pochodna.Count != 1) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie można określic danych ze słownika pochodnych."); return; }
                    if ((Guid)pochodna[0]["ID_POCHODNEJ"] == Guid.Empty) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie wybrano typu pochodnej."); return; }
                    // A derivative type can appear only once per application. The check compares
                    // the stored dictionary id with the selected value as upper-case strings.
                    if (dataSource.Where(x => x.ID_POCHODNEJ_SLOWNIK.ToString().ToUpper() == ddlPochodnePlacy.SelectedValue.ToUpper())?.Count() > 0) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Taki typ pochodnej jest już dodany."); return; }
                    if (string.IsNullOrWhiteSpace(tbPochodneWartosc.Text)) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Wartość dodatkowego wynagrodzenia / pochodnej nie może być pusta."); return; }
                    decimal wartosc = 0;
                    // Both comma and dot become the current culture's decimal separator before
                    // conversion. With a comma separator, "12.50" becomes "12,50" and gives 12.5;
                    // "1.234,5" ends up with two separators, fails and is reported.
                    try { wartosc = Convert.ToDecimal(tbPochodneWartosc.Text.Replace(",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)); }
                    catch (Exception ex) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Błędna wartość pochodnej: " + ex.Message); return; }
                    
                    try
                    {
                        GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow nowaPochodna = dataSource.NewAK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow();
                        // Each new row gets a fresh ID_POCHODNEJ, the key
                        // gvPochodnePlacy_RowCommand uses to find the row for deletion.
                        nowaPochodna.ID_POCHODNEJ = Guid.NewGuid();
                        nowaPochodna.ID_POCHODNEJ_SLOWNIK = new Guid(ddlPochodnePlacy.SelectedValue);
                        nowaPochodna.ID_WNIOSKU = ZATRUDNIENIE_ROW.ID_WNIOSKU;
                        nowaPochodna.NAZWA = pochodna[0]["NAZWA"].ToString();
                        nowaPochodna.KOD = pochodna[0]["KOD"].ToString();
                        // Combines code and name for display and for the delete confirm: KOD "A1"
                        // with NAZWA "Premia" gives "(A1) Premia".
                        nowaPochodna.KOD_NAZWA = "(" + pochodna[0]["KOD"].ToString() + ") " + pochodna[0]["NAZWA"].ToString();
                        nowaPochodna.WARTOSC = wartosc;
                        dataSource.Rows.Add(nowaPochodna);
                        // Only the session table changes here; nothing is written to the database
                        // by this handler.
                        Session["AK_ZATRUDNIENIE_POCHODNE"] = dataSource;
                        OdswiezPochodnePlacy();
                    }
                    catch (Exception ex) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania pochodnej: " + ex.Message); return; }
                }
            }
            catch (Exception ex) { lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania pochodnej: " + ex.Message.ToString()); }
        }

        protected void btnAnulujPochodneSzczegoly_Click(object sender, EventArgs e)
        {
            // Cancel switches the same two buttons as a completed add and changes no data.
            btnDodajPochodneSzczegoly.Style["display"] = "none";
            btnDodajPochodne.Style["display"] = "block";
        }

        /// <summary>
        /// Sprawdza czy są pizma "P" i "Z-A" dodać.
        /// </summary>
        /// <param name="etap">Aktualny etap z wniosku.</param>
        /// <param name="zr">Dane szczegułowe wniosku.</param>
        /// <param name="mailePZPokaz">Wyjściowe: Czy dodać pismo do "przygotowania do podpisu".</param>
        /// <param name="maileZAPokaz">Wyjściowe: Czy dodać pismo "zatrudnienie do archiwum".</param>
        private void CzyMailePzZa(GardaRia.KOLKaP.Class.Etap etap, GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow zr, ref bool mailePZPokaz, ref bool maileZAPokaz)
        {
            // The flag is set by the stage's own MAILE_PZ, or when
            // AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO is on and the next stage has
            // MAILE_PZ_KOLEJNEGO. That next stage must also be ZAT_KJ, ZAT_PRW, ZAT_AP or ZAT_ZA,
            // with the matching KJ, PRAWNIK, AP or ZARZAD flag equal to "T". For example, MAILE_PZ
            // false, auto on, KJ "T", next code "ZAT_KJ" and MAILE_PZ_KOLEJNEGO true gives true.
            // The incoming values of both ref parameters are ignored and overwritten.
            mailePZPokaz = etap.MAILE_PZ ||

            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_PZ_KOLEJNEGO) ||
            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PRAWNIK == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW" && etap.MAILE_PZ_KOLEJNEGO) ||
            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_PZ_KOLEJNEGO) ||
            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA" && etap.MAILE_PZ_KOLEJNEGO);

            // Same pattern with MAILE_ZA and MAILE_ZA_KOLEJNEGO. Here the fourth case checks PZ
            // "T" with next code "ZAT_PZ" instead of ZARZAD with "ZAT_ZA".
            maileZAPokaz = etap.MAILE_ZA ||

            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_ZA_KOLEJNEGO) ||
            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PRAWNIK == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW" && etap.MAILE_ZA_KOLEJNEGO) ||
            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_ZA_KOLEJNEGO) ||
            (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ" && etap.MAILE_ZA_KOLEJNEGO);
        }
    }
}
