/*
 * Manages the editable list of pay derivatives ("pochodne") for the record held in
 * Session["WSP_ROW"], plus the dialog buttons, a mail-flag check and a printable-template menu.
 * The derivative list is a typed table kept in Session["WSP_POCHODNE"]. The add handler checks the
 * dropdown choice against the dictionary table in Session["S_POCHODNYCH_PLACY"] and appends a row,
 * the row-command handler removes one by its data key, and both call OdswiezPochodnePlacy
 * afterwards. RowDataBound prepares each delete button and enables it only for certain statuses.
 * Errors are reported through lblError or lblPochdnaError, formatted by Wspolne, and the handler
 * then returns.
 */
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using System;
using System.Collections;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ObslugaLDAP;
using System.Security.Principal;
using System.Web.Configuration;
using System.Collections.Generic;
using DevExpress.XtraReports.Web;
using System.Xml;
using DevExpress.XtraReports.UI;
using System.Net.Mail;

namespace GardaRia.KOLKaP
    {
    public partial class AdmWspSzczegoly : System.Web.UI.Page
        {





        /// <summary>
        /// Returns true only when the company option MAIL_O_ZMIANIE_JEDNOSTKI is "T" and ID_MPZ
        /// changed while position, etat, amount and contract period all stayed the same. For
        /// example, with option "T", ID_MPZ A→B and KWOTA 5000→5000, the result is true; with KWOTA
        /// 5000→5200 it is false. If the option cannot be read, the read error is shown in lblError
        /// and the method returns false.
        /// </summary>
        private bool MailOZmianieJednostki(Class.Wspolpraca.WspolpracaRow wr)
            {
            String mailOZmianieJednostki = "N";
            String error2 = "";
            if (!Data.OdczytajOpcje("MAIL_O_ZMIANIE_JEDNOSTKI", ref error2, ref mailOZmianieJednostki))
                {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy MAIL_O_ZMIANIE_JEDNOSTKI: " + error2);
                return false;
                }

            // A blank or whitespace option value is treated as "N", so mail is off unless the
            // option is explicitly "T".
            if (String.IsNullOrWhiteSpace(mailOZmianieJednostki)) mailOZmianieJednostki = "N";

            // Each check below can only clear the flag, so one changed non-unit field, or an
            // unchanged ID_MPZ, is enough to suppress the mail.
            if (mailOZmianieJednostki == "T")
                {
                if (wr.ID_MPZ == wr.ID_MPZ_NEW) mailOZmianieJednostki = "N";
                if (wr.ID_STANOWISKA != wr.ID_STANOWISKA_NEW) mailOZmianieJednostki = "N";
                if (wr.ID_ETATU != wr.ID_ETATU_NEW) mailOZmianieJednostki = "N";
                if (wr.KWOTA != wr.KWOTA_NEW) mailOZmianieJednostki = "N";
                if (wr.ID_OKRESU_UMOWY_OLD != wr.ID_OKRESU_UMOWY_NEW) mailOZmianieJednostki = "N";
                }

            return mailOZmianieJednostki == "T";
            }




        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the connection, commands and dataset
        /// exist before Init handlers attached to the page run.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdStare = new System.Data.SqlClient.SqlCommand();
            this.dsWspolpraca = new DsWspolpraca();
            this.cmdZmianaWarunkowBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).BeginInit();
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=dbserver.example;pers" +
    "ist security info=True;initial catalog=LanriZo_TEST;password=";
            this.conn.FireInfoMessageEventOnUserErrors = false;
            // 
            // cmdStare
            // 
            this.cmdStare.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
            this.cmdStare.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdStare.Connection = this.conn;
            this.cmdStare.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16)});
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsWspolpraca.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // cmdZmianaWarunkowBatch
            // 
            this.cmdZmianaWarunkowBatch.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_BATCH]";
            this.cmdZmianaWarunkowBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdZmianaWarunkowBatch.Connection = this.conn;
            this.cmdZmianaWarunkowBatch.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Money, 4),
            new System.Data.SqlClient.SqlParameter("@P_UZASADNIENIE", System.Data.SqlDbType.NVarChar, -1),
            new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12),
            new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_DATA_ZMIANY", System.Data.SqlDbType.DateTime, 8),
            new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZP", System.Data.SqlDbType.NVarChar, -1),
            new System.Data.SqlClient.SqlParameter("@P_OPINIA_PZ", System.Data.SqlDbType.NVarChar, -1),
            new System.Data.SqlClient.SqlParameter("@P_EMAIL", System.Data.SqlDbType.VarChar, 2000),
            new System.Data.SqlClient.SqlParameter("@P_AP_DO", System.Data.SqlDbType.VarChar, 12),
            new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Xml),
            new System.Data.SqlClient.SqlParameter("@P_ID_ETATU", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.NVarChar, -1),
            new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_TELEFON", System.Data.SqlDbType.Decimal),
            new System.Data.SqlClient.SqlParameter("@P_TELEFON_MODEM", System.Data.SqlDbType.Decimal),
            new System.Data.SqlClient.SqlParameter("@P_KILOMETRY", System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@P_POCHODNE_XML", System.Data.SqlDbType.Xml),
            new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU_UMOWY_NEW", System.Data.SqlDbType.UniqueIdentifier, 16)});
            // 
            // cmdGrupyZaszeregowaniaStanowiskaKwoty
            // 
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.CommandText = "dbo.[GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY]";
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Connection = this.conn;
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_DATA_ZATRUDNIENIA", System.Data.SqlDbType.DateTime, 8),
            new System.Data.SqlClient.SqlParameter("@P_LICZBA_ZATRUDNONYCH", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, 6, 2, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_LICZBA_PRACOWNIKOW", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, 6, 2, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
            new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_OGRANICZENIA", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Output, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_OLD", System.Data.SqlDbType.UniqueIdentifier, 16)});
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpraca)).EndInit();

        }
        #endregion


        /// <summary>
        /// Copies the dialog text into tbOpiniaZA before calling Odrzuc. Only on a true result are
        /// the three WSP_ session keys cleared and the page redirected to the list. Redirect with
        /// endResponse true ends processing of the current request. On false, the page stays so any
        /// error set during the call can be shown.
        /// </summary>
        protected void btnOpiniaOdrzucZapisz_Click(object sender, System.EventArgs e)
            {
            tbOpiniaZA.Text = tbOpiniaOdrzuc.Text;
            if (this.Odrzuc())
                {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
                }
            }

        protected void btnOpiniaOdrzucAnuluj_Click(object sender, System.EventArgs e)
            {
            }

        /// <summary>
        /// Works the same way as the ZA variant, but copies the text into tbOpiniaPZ and calls
        /// OdrzucPZ.
        /// </summary>
        protected void btnOpiniaPZOdrzucZapisz_Click(object sender, System.EventArgs e)
            {
            tbOpiniaPZ.Text = tbOpiniaOdrzuc.Text;
            if (this.OdrzucPZ())
                {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
                }
            }

        /// <summary>
        /// The onLoad attribute is removed so it is not rendered again on this response.
        /// ZapiszDoSesji runs before the redirect. If WSP_AKCJA is null there is no redirect and
        /// the page re-renders.
        /// </summary>
        protected void btnCzyPrawaTak_Click(object sender, EventArgs e)
            {
            body.Attributes.Remove("onLoad");
            this.ZapiszDoSesji();
            if (Session["WSP_AKCJA"] != null)
                {
                Response.Redirect("AdmWspPrawa.aspx?AKCJA=" + Session["WSP_AKCJA"].ToString(), true);
                }
            }

        /// <summary>
        /// Replays the handler whose name was stored in Session["WSP_PRZYCISK_CLICK"]. Any other
        /// stored value, or null, leaves the postback with no action.
        /// </summary>
        protected void btnCzyPrawaNie_Click(object sender, System.EventArgs e)
            {
            body.Attributes.Remove("onLoad");
            if (Session["WSP_PRZYCISK_CLICK"] != null)
                {
                if (Session["WSP_PRZYCISK_CLICK"].ToString() == "btnAkceptuj_Click")
                    {
                    btnAkceptuj_Click(this, System.EventArgs.Empty);
                    }
                else if (Session["WSP_PRZYCISK_CLICK"].ToString() == "btnZapisz_Click")
                    {
                    btnZapisz_Click(this, System.EventArgs.Empty);
                    }
                }
            }




        /// <summary>
        /// Handles grid commands; only "USUN" does anything, and only while Session["WSP_POCHODNE"]
        /// exists. CommandArgument carries the row index that RowDataBound put on the delete
        /// button.
        /// </summary>
        protected void gvPochodnePlacy_RowCommand(object sender, GridViewCommandEventArgs e)
            {
            if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                lblPochdnaError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza z pochodną.");
                return;
                }

            // A missing or non-numeric argument is reported and ends the handler; Convert.ToInt32
            // throws on text such as "abc".
            Int32 rowIndeks = -1;
            try
                {
                rowIndeks = Convert.ToInt32(e.CommandArgument);
                }
            catch (Exception er)
                {
                lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza z pochodną: " + er.Message.ToString());
                return;
                }

            if (Session["WSP_POCHODNE"] != null)
                {
                if (e.CommandName == "USUN")
                    {
#pragma warning disable CS0618 // 'TypedTableBaseExtensions.Where<TRow>(TypedTableBase<TRow>, Func<TRow, bool>)' is obsolete: 'Please use System.Linq instead.'
                    try
                        {
                        DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable pochodne = (DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable)Session["WSP_POCHODNE"];
                        // The key comes from DataKeys at the posted index, so the grid must list
                        // ID_POCHODNEJ in DataKeyNames. An index out of range for the current
                        // DataKeys throws and is reported by the catch below.
                        List<DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow> data = pochodne.Where(x => x.ID_POCHODNEJ == (Guid)((IDictionary)gvPochodnePlacy.DataKeys[rowIndeks].Values)["ID_POCHODNEJ"]).ToList();
                        // Exactly one matching row is required; zero or duplicate matches are
                        // reported and nothing is removed.
                        if (data == null || data.Count != 1)
                            {
                            lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie można określic pochodnej podczas usuwania.");
                            return;
                            }
                        // Rows.Remove takes the row out of the table entirely rather than marking
                        // it deleted. The table is then stored back in session.
                        pochodne.Rows.Remove(data[0]);
                        Session["WSP_POCHODNE"] = pochodne;
                        }
                    catch (Exception er)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania pochodnej: " + er.Message.ToString());
                        return;
                        }
                    OdswiezPochodnePlacy();
#pragma warning restore CS0618 // 'TypedTableBaseExtensions.Where<TRow>(TypedTableBase<TRow>, Func<TRow, bool>)' is obsolete: 'Please use System.Linq instead.'
                    }
                }
            }

        /// <summary>
        /// For each data row this sets up the delete ImageButton: it adds a confirmation prompt
        /// naming KOD_NAZWA and puts the row index into CommandArgument for
        /// gvPochodnePlacy_RowCommand.
        /// </summary>
        protected void gvPochodnePlacy_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
            {
            if (e.Row.RowType == DataControlRowType.DataRow)
                {
                if (e.Row.FindControl("ibUsunPochodna") != null)
                    {
                    try
                        {
                        String nazwaPozycji = ((IDictionary)gvPochodnePlacy.DataKeys[e.Row.RowIndex].Values)["KOD_NAZWA"].ToString();
                        ImageButton imb = (ImageButton)e.Row.FindControl("ibUsunPochodna");
                        imb.Attributes.Add("OnClick", "javascript: return confirm('Usunąć pochodną: " + nazwaPozycji + " ?');");
                        imb.CommandArgument = e.Row.RowIndex.ToString();
                        if (Session["WSP_ROW"] != null)
                            {
                            Class.Wspolpraca.WspolpracaRow zWr = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                            // Delete is allowed for status WPR, or for a DO_ status whose matching
                            // role flag is "T". For example, DO_AP with AP "T" is enabled, while
                            // DO_AP with AP "N" is disabled. With no WSP_ROW in session, delete is
                            // always disabled.
                            if (zWr.STATUS_KOD == "WPR" ||
                                (zWr.STATUS_KOD == "DO_KJ" && zWr.KJ == "T") ||
                                (zWr.STATUS_KOD == "DO_AP" && zWr.AP == "T") ||
                                (zWr.STATUS_KOD == "DO_PZ" && zWr.PZ == "T") ||
                                (zWr.STATUS_KOD == "DO_ZA" && zWr.ZARZAD == "T"))
                                {
                                imb.Enabled = true;
                                imb.ImageUrl = "~/img/usun.png";
                                }
                            else
                                {
                                imb.Enabled = false;
                                imb.ImageUrl = "~/img/usun_disabled.png";
                                }

                            }
                        else
                            {
                            imb.Enabled = false;
                            imb.ImageUrl = "~/img/usun_disabled.png";
                            }
                        }
                    catch (Exception er)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas ustawiania przycisku usun: " + er.Message.ToString());
                        }
                    }
                }
            }

        /// <summary>
        /// Adds a derivative chosen in ddlPochodnePlacy with the value typed in tbPochodneWartosc.
        /// If any of the three session items is missing, the handler does nothing beyond toggling
        /// the buttons.
        /// </summary>
        protected void btnDodajPochodneSzczegoly_Click(object sender, System.EventArgs e)
            {
            try
                {
                // The button visibility is switched first, so it changes even when a later
                // validation fails and returns.
                btnDodajPochodneSzczegoly.Style["display"] = "none";
                btnDodajPochodne.Style["display"] = "block";

                if (Session["WSP_ROW"] != null && Session["WSP_POCHODNE"] != null && Session["S_POCHODNYCH_PLACY"] != null)
                    {
                    Class.Wspolpraca.WspolpracaRow zWr = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                    DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable pochodne = (DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable)Session["WSP_POCHODNE"];
                    if (String.IsNullOrWhiteSpace(ddlPochodnePlacy.SelectedValue))
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie wybrono rodzaju pochodnej.");
                        return;
                        }
#pragma warning disable CS0618 // 'TypedTableBaseExtensions.Where<TRow>(TypedTableBase<TRow>, Func<TRow, bool>)' is obsolete: 'Please use System.Linq instead.'
                    List<DsWspolpraca.S_POCHODNYCH_PLACY_LISTRow> pochodne1 = ((DsWspolpraca.S_POCHODNYCH_PLACY_LISTDataTable)Session["S_POCHODNYCH_PLACY"]).Where(x => x.ID_POCHODNEJ == new Guid(ddlPochodnePlacy.SelectedValue)).ToList();
#pragma warning restore CS0618 // 'TypedTableBaseExtensions.Where<TRow>(TypedTableBase<TRow>, Func<TRow, bool>)' is obsolete: 'Please use System.Linq instead.'
                    // The selected id must match exactly one dictionary row, and an empty GUID is
                    // rejected below.
                    if (pochodne1 == null || pochodne1.Count != 1)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie można określic danych ze słownika pochodnych.");
                        return;
                        }



                    if ((Guid)pochodne1[0]["ID_POCHODNEJ"] == Guid.Empty)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Nie wybrano typu pochodnej.");
                        return;
                        }

#pragma warning disable CS0618 // 'TypedTableBaseExtensions.Where<TRow>(TypedTableBase<TRow>, Func<TRow, bool>)' is obsolete: 'Please use System.Linq instead.'
                    // Guards against duplicates by comparing the dictionary GUID as upper-case
                    // text with the dropdown value. The same derivative type cannot be added
                    // twice.
                    if (pochodne.Where(x => x.ID_POCHODNEJ_SLOWNIK.ToString().ToUpper() == ddlPochodnePlacy.SelectedValue.ToUpper()).ToList()?.Count > 0)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Taki typ pochodnej jest już dodany.");
                        return;
                        }
#pragma warning restore CS0618 // 'TypedTableBaseExtensions.Where<TRow>(TypedTableBase<TRow>, Func<TRow, bool>)' is obsolete: 'Please use System.Linq instead.'

                    if (String.IsNullOrWhiteSpace(tbPochodneWartosc.Text))
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Wartość dodatkowego wynagrodzenia / pochodnej nie może być pusta.");
                        return;
                        }

                    Decimal wartosc = default(Decimal);
                    try
                        {
                        // Both ',' and '.' are replaced with the current culture's decimal
                        // separator, so "12,5" and "12.5" both parse as 12.5. A text that still
                        // fails to parse is reported and nothing is added.
                        wartosc = Convert.ToDecimal(tbPochodneWartosc.Text.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator).Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                        }
                    catch (Exception er)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błędna wartość pochodnej: " + er.Message);
                        return;
                        }

                    try
                        {
                        DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow nowaPochodna = pochodne.NewAK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow();
                        // Each new row gets a fresh ID_POCHODNEJ, which is the key RowCommand
                        // later uses for removal. ID_POCHODNEJ_SLOWNIK keeps the dictionary id
                        // used for the duplicate check. For example, KOD "A1" with NAZWA "X" gives
                        // KOD_NAZWA "(A1) X".
                        nowaPochodna.ID_POCHODNEJ = Guid.NewGuid();
                        nowaPochodna.ID_POCHODNEJ_SLOWNIK = new Guid(ddlPochodnePlacy.SelectedValue);
                        nowaPochodna.ID_ZMIANY = zWr.ID_ZMIANY;
                        nowaPochodna.NAZWA = pochodne1[0]["NAZWA"].ToString();
                        nowaPochodna.KOD = pochodne1[0]["KOD"].ToString();
                        nowaPochodna.KOD_NAZWA = "(" + pochodne1[0]["KOD"].ToString() + ") " + pochodne1[0]["NAZWA"].ToString();
                        nowaPochodna.WARTOSC = wartosc;
                        pochodne.Rows.Add(nowaPochodna);
                        Session["WSP_POCHODNE"] = pochodne;
                        OdswiezPochodnePlacy();
                        }
                    catch (Exception er)
                        {
                        lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania pochodnej: " + er.Message);
                        return;
                        }
                    }
                }
            catch (Exception er)
                {
                lblPochdnaError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania pochodnej: " + er.Message.ToString());
                }
            }

        /// <summary>
        /// Restores the same button visibility as the add handler and changes no data.
        /// </summary>
        protected void btnAnulujPochodneSzczegoly_Click(object sender, System.EventArgs e)
            {
            btnDodajPochodneSzczegoly.Style["display"] = "none";
            btnDodajPochodne.Style["display"] = "block";
            }


        /// <summary>
        /// Sets two ref flags. The PZ flag is true when etap.MAILE_PZ is set, or when
        /// AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO is set, the row flag matching KOD_KOLEJNEGO is "T"
        /// and MAILE_PZ_KOLEJNEGO is set. For example, KOD_KOLEJNEGO "ZAT_ZA" with ZARZAD "T" sets
        /// the PZ flag.
        /// </summary>
        private void CzyMailePzZa(Class.Etap etap, Class.Wspolpraca.WspolpracaRow zr, ref Boolean mailePZPokaz, ref Boolean maileZAPokaz)
            {
            mailePZPokaz = etap.MAILE_PZ ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_PZ_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PRW == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW" && etap.MAILE_PZ_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_PZ_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA" && etap.MAILE_PZ_KOLEJNEGO);

            // Follows the same pattern for ZA. This list checks the PZ flag with "ZAT_PZ" in place
            // of the ZARZAD/"ZAT_ZA" pair used for the PZ flag.
            maileZAPokaz = etap.MAILE_ZA ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_ZA_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PRW == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW" && etap.MAILE_ZA_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_ZA_KOLEJNEGO) ||
                (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ" && etap.MAILE_ZA_KOLEJNEGO);
            }







        /// <summary>
        /// Fills tableMenuPraca1 with one LinkButton per document template returned for the company
        /// and code "WUA". Nothing is added unless the record has a non-empty ID_UMOWY and PRACA is
        /// "T".
        /// </summary>
        private void WzoryDokumentowMenu()
            {
            if (Session["CONNECTION_STRING"] == null)
                {
                lblError.Text = Wspolne.FormatError("Błąd odczytu połączenia");
                return;
                }
            try
                {
                // If WSP_ROW is missing, the cast yields null and the next line throws. That
                // exception is caught below and shown in lblError.
                Class.Wspolpraca.WspolpracaRow zWr = (Class.Wspolpraca.WspolpracaRow)(Session["WSP_ROW"]);
                if (zWr.ID_UMOWY != Guid.Empty)
                    {
                    SqlCommand cmd = new SqlCommand
                        {
                        Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                        CommandText = "DBO.[S_WZOROW_DOKUMENTOW_LIST]",
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                        {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                        {"@P_KOD", SqlDbType.VarChar,10}
                        }
                        };

                    cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmd.Parameters["@P_KOD"].Value = "WUA";
                    DataTable dt = new DataTable();
                    String error = "";
                    // GetTable reports failure through the ref string, so any non-empty error
                    // stops the menu build before any rows are added.
                    DataMod.Data.GetTable(cmd, dt, ref error);
                    if (error != "")
                        {
                        lblError.Text = Wspolne.FormatError("Błąd podczas pobierania danych: " + error);
                        return;
                        }
                    for (int i = 0; i < dt.Rows.Count; ++i)
                        {
                        if (zWr.PRACA == "T")
                            {
                            // Button ids are "hl" plus ID_WZORU. Dynamic LinkButtons raise Click
                            // on postback only if they are recreated with the same ids before
                            // events are processed.
                            DodajElementButtonMenu(tableMenuPraca1, "", dt.Rows[i]["NAZWA"].ToString(), "hl" + dt.Rows[i]["ID_WZORU"].ToString());
                            }
                        }

                    }
                }
            catch (Exception er)
                {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania elementów menu drukuj: " + er.Message);
                }
            }

        /// <summary>
        /// Builds a one-cell row holding a small-font HyperLink to the given URL and appends it to
        /// the table.
        /// </summary>
        private void DodajElementMenu(HtmlTable table, String link, String nazwa, String id)
            {
            HyperLink hl = new HyperLink();
            hl.NavigateUrl = link;
            hl.ID = id;
            hl.Text = nazwa;
            hl.Style["font-size"] = "small";
            HtmlTableCell tdL = new HtmlTableCell();
            tdL.Controls.Add(hl);
            HtmlTableRow tr = new HtmlTableRow();
            tr.Cells.Add(tdL);
            table.Rows.Add(tr);
            }



        /// <summary>
        /// Like DodajElementMenu, but adds a small-font LinkButton, so clicking it posts back and
        /// is routed to Lb_Click instead of navigating.
        /// </summary>
        private void DodajElementButtonMenu(HtmlTable table, String link, String nazwa, String id)
            {
            LinkButton lb = new LinkButton();
            lb.ID = id;
            lb.Text = nazwa;
            lb.Style["font-size"] = "small";
            lb.Click += Lb_Click;
            HtmlTableCell tdL = new HtmlTableCell();
            tdL.Controls.Add(lb);
            HtmlTableRow tr = new HtmlTableRow();
            tr.Cells.Add(tdL);
            table.Rows.Add(tr);
            }

        }
    }
