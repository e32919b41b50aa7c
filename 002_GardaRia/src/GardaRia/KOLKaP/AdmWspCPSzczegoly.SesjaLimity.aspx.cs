/*
 * Moves one contract-change request between the session and this page's controls, and checks its
 * new limits and amount against ranges read through stored procedures. PrzepiszZSesji copies the
 * WspolpracaCPRow kept in Session["WSP_CP_ROW"] into ViewState and text boxes, then colours the
 * limit boxes through KolorujLimity and LimityWidelki. ZapiszDoSesji goes the other way and
 * depends on the four IDs that PrzepiszZSesji left in ViewState. It also calls
 * ZapiszDoSesjiWymaganeLimity and stores the ticked addressees, the ticked sections and the
 * sections that demand phone, modem or kilometre limits under further session keys. Empty values
 * travel as sentinels: -1 for amounts, int.MinValue for kilometres and DateTime.MinValue for the
 * change date, and every database call uses the page's conn through Data.GetTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using DevExpress.XtraReports.Web;
using GardaRia.DataMod;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;


namespace GardaRia.KOLKaP
{
public partial class AdmWspCPSzczegoly : System.Web.UI.Page
{
    /// <summary>
    /// Fills the form from the session row; when Session["WSP_CP_ROW"] is null nothing is touched,
    /// not even the colouring. The IDs go to ViewState rather than to controls so that
    /// ZapiszDoSesji can rebuild them on a later postback.
    /// </summary>
    private void PrzepiszZSesji()
    {
        if (Session["WSP_CP_ROW"] != null)
        {
            WspolpracaCPRow r = new WspolpracaCPRow();
            r = (WspolpracaCPRow)Session["WSP_CP_ROW"];
            ViewState["ID_ZMIANY"] = r.ID_ZMIANY;
            ViewState["ID_UMOWY"] = r.ID_UMOWY;
            ViewState["ID_STANOWISKA_NEW"] = r.ID_STANOWISKA_NEW;
            ViewState["ID_MPZ_NEW"] = r.ID_MPZ_NEW;
            // Any amount above -1, zero included, is shown with two decimals in the current
            // culture, so 1234.5 becomes "1234.50". The -1 empty sentinel written by
            // ZapiszDoSesji, and anything below it, leaves the box empty.
            if (r.KWOTA_NEW > -1)
            {
                tbKwotaNew.Text = r.KWOTA_NEW.ToString("0.00");
            }
            else
            {
                tbKwotaNew.Text = "";
            }
            if (r.KWOTA_OLD > -1)
            {
                tbKwotaOld.Text = r.KWOTA_OLD.ToString("0.00");
            }
            else
            {
                tbKwotaOld.Text = "";
            }
            tbUzasadnienie.Text = r.UZASADNIENIE;
            // DateTime.MinValue marks no date; any other date is written as yyyy-MM-dd, the text
            // that ZapiszDoSesji later reads back with Convert.ToDateTime.
            if (r.DATA_ZMIANY > DateTime.MinValue)
            {
                tbDataZmiany.Text = r.DATA_ZMIANY.ToString("yyyy-MM-dd");
            }
            else
            {
                tbDataZmiany.Text = "";
            }
            tbOpiniaZarzadu.Text = r.OPINIA_ZA;
            tbOpiniaPZ.Text = r.OPINIA_PZ;
            tbOpiniaPrawnika.Text = r.OPINIA_PRW;
            tbOpiniaAP.Text = r.OPINIA_AP;
            // Trim is called on both parts, so NAZWISKO and IMIE must be non-null here.
            lblPracownik.Text = r.NAZWISKO.Trim() + " " + r.IMIE.Trim();
            lblStatus.Text = r.STATUS;
            if (r.TELEFON_NEW > -1)
            {
                tbLimitTelefonNew.Text = r.TELEFON_NEW.ToString("0.00");
            }
            else
            {
                tbLimitTelefonNew.Text = "";
            }
            if (r.TELEFON_OLD > -1)
            {
                tbLimitTelefonOld.Text = r.TELEFON_OLD.ToString("0.00");
            }
            else
            {
                tbLimitTelefonOld.Text = "";
            }
            if (r.TELEFON_MODEM_NEW > -1)
            {
                tbLimitTelefonModemNew.Text = r.TELEFON_MODEM_NEW.ToString("0.00");
            }
            else
            {
                tbLimitTelefonModemNew.Text = "";
            }
            if (r.TELEFON_MODEM_OLD > -1)
            {
                tbLimitTelefonModemOld.Text = r.TELEFON_MODEM_OLD.ToString("0.00");
            }
            else
            {
                tbLimitTelefonModemOld.Text = "";
            }
            // Kilometres are whole numbers and use int.MinValue as the empty sentinel, so a limit
            // of 0 or a negative one is still shown.
            if (r.KILOMETRY_NEW > int.MinValue)
            {
                tbLimitKilometrowNew.Text = r.KILOMETRY_NEW.ToString();
            }
            else
            {
                tbLimitKilometrowNew.Text = "";
            }
            if (r.KILOMETRY_OLD > int.MinValue)
            {
                tbLimitKilometrowOld.Text = r.KILOMETRY_OLD.ToString();
            }
            else
            {
                tbLimitKilometrowOld.Text = "";
            }
            tbJednostkaNew.Text = r.MPZ_NEW;
            tbStanowiskoNew.Text = r.STANOWISKO_NEW;
            tbJednostka.Text = r.MPZ;
            tbStanowisko.Text = r.STANOWISKO;
            
            // Colouring runs only after every limit box is filled, because LimityWidelki reads the
            // text boxes, not the row.
            KolorujLimity();
        }
    }

    /// <summary>
    /// Records in the session which ticked sections require a phone, phone-modem or kilometre
    /// limit. The section flags come from AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST, loaded into
    /// dsWspolpracaCP for the request's change and contract IDs. The three keys are reset before
    /// the scan, so a section unticked since the last save no longer counts.
    /// </summary>
    private void ZapiszDoSesjiWymaganeLimity()
    {
        if (Session["WSP_CP_ROW"] != null)
        {
            WspolpracaCPRow ws = (WspolpracaCPRow)Session["WSP_CP_ROW"];
            // Both GUID parameters are typed UniqueIdentifier and take the row's IDs directly;
            // Data.GetTable fills the typed table in dsWspolpracaCP, which the loop below filters
            // with Select.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand()
            {
                Connection = conn
                ,
                CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST]"
                ,
                CommandType = System.Data.CommandType.StoredProcedure
                ,
                Parameters =
                {
                    { "@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier }
                    , { "@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier }
                }
            };
            cmd.Parameters["@P_ID_ZMIANY"].Value = ws.ID_ZMIANY;
            cmd.Parameters["@P_ID_UMOWY"].Value = ws.ID_UMOWY;
            string strError = "";
            // On a load failure the method returns here, before the reset, so the three limit keys
            // keep whatever they held from the previous save.
            if (!Data.GetTable(cmd, dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST, ref strError))
            {
                lblError.Text = Wspolne.FormatJQueryError(strError);
                return;
            }

            // An empty result only shows a notice; the scan below still runs, matches no section,
            // and all three keys end up null.
            if (dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST.Rows.Count <= 0)
            {
                lblKomunikat.Text = Wspolne.FormatJQueryKomunikat("Nie odnaleziono wzoru aneksu, sprawdź czy umowa ma przypisane stanowisko oraz czy jest przypisany wzór aneksu.");
            }
        }
        //ogólne limity
        Session["WSP_CP_LTEL"] = null;
        Session["WSP_CP_LTEMMOD"] = null;
        Session["WSP_CP_LKM"] = null;
        //stara wersja limitów sekcji - wykorzystywana tylko do wymaganych
        for (int i = 0; i < dlSekcje.Items.Count; i++)
        {
            // An item counts only when its data key, upper-cased for the filter, matches an
            // ID_SEKCJI row and its second child control is a ticked CheckBox. Items are scanned
            // in order and each match overwrites the key, so when two ticked sections both require
            // a phone limit, the later one in the list is stored.
            if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null)
            {
                //wybrana sekcja
                System.Data.DataRow[] rows = dsWspolpracaCP.AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST.Select("ID_SEKCJI='" + dlSekcje.DataKeys[i].ToString().ToUpper() + "'");
                //wybrane sekcje spełniające wymagania (SA to nie wpływa)
                if (rows != null && rows.Length > 0 && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox && ((System.Web.UI.WebControls.CheckBox)dlSekcje.Items[i].Controls[1]).Checked)
                {
                    //zapisanie wymaganych limitów w sesji
                    //telefon
                    if (rows[0]["TELEFON"].ToString() == "T")
                    {
                        // The data key object itself is stored, not the upper-cased string used in
                        // the filter.
                        Session["WSP_CP_LTEL"] = dlSekcje.DataKeys[i];
                    }
                    //telefon modem
                    if (rows[0]["TELEFON_MODEM"].ToString() == "T")
                    {
                        Session["WSP_CP_LTEMMOD"] = dlSekcje.DataKeys[i];
                    }
                    //kilometry
                    if (rows[0]["KILOMETRY"].ToString() == "T")
                    {
                        Session["WSP_CP_LKM"] = dlSekcje.DataKeys[i];
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reads the form back into the session row and stores the selections in the session. ViewState
    /// must already hold ID_UMOWY, ID_ZMIANY, ID_STANOWISKA_NEW and ID_MPZ_NEW as Guid text, as
    /// PrzepiszZSesji supplies; without them ToString or the Guid constructor throws.
    /// </summary>
    private void ZapiszDoSesji()
    {
        WspolpracaCPRow ws = new WspolpracaCPRow();
        if (Session["WSP_CP_ROW"] != null)
        {
            ws = (WspolpracaCPRow)Session["WSP_CP_ROW"];
        }
        ws.ID_UMOWY = new Guid(ViewState["ID_UMOWY"].ToString());
        ws.ID_ZMIANY = new Guid(ViewState["ID_ZMIANY"].ToString());
        ws.ID_STANOWISKA_NEW = new Guid(ViewState["ID_STANOWISKA_NEW"].ToString());
        ws.ID_MPZ_NEW = new Guid(ViewState["ID_MPZ_NEW"].ToString());
        // Non-empty text is parsed with decimal.Parse in the current culture; if parsing fails the
        // exception is swallowed and KWOTA_NEW keeps its previous value. Empty text stores the -1
        // sentinel that PrzepiszZSesji turns back into an empty box.
        if (tbKwotaNew.Text != "")
        {
            try
            {
                ws.KWOTA_NEW = decimal.Parse(tbKwotaNew.Text);
            }
            catch { }
        }
        else
        {
            ws.KWOTA_NEW = -1;
        }
        ws.OPINIA_PRW = tbOpiniaPrawnika.Text;
        ws.OPINIA_ZA = tbOpiniaZarzadu.Text;
        ws.OPINIA_PZ = tbOpiniaPZ.Text;
        ws.UZASADNIENIE = tbUzasadnienie.Text;
        ws.OPINIA_AP = tbOpiniaAP.Text;
        // Same pattern for the date: unparsable text leaves DATA_ZMIANY unchanged, and empty text
        // stores DateTime.MinValue, which WarunkiZatrudnienia sends to the database as NULL.
        if (tbDataZmiany.Text != "")
        {
            try
            {
                ws.DATA_ZMIANY = Convert.ToDateTime(tbDataZmiany.Text);
            }
            catch { }
        }
        else
        {
            ws.DATA_ZMIANY = DateTime.MinValue;
        }
        // Each new limit follows the amount's rules; only the new values are written back, and the
        // old limits stay as loaded.
        if (tbLimitTelefonNew.Text != "")
        {
            try
            {
                ws.TELEFON_NEW = decimal.Parse(tbLimitTelefonNew.Text);
            }
            catch { }
        }
        else
        {
            ws.TELEFON_NEW = -1;
        }
        if (tbLimitTelefonModemNew.Text != "")
        {
            try
            {
                ws.TELEFON_MODEM_NEW = decimal.Parse(tbLimitTelefonModemNew.Text);
            }
            catch { }
        }
        else
        {
            ws.TELEFON_MODEM_NEW = -1;
        }
        // Kilometres go through int.Parse, so text such as "1500.5" fails to parse and the earlier
        // value stays; empty text stores int.MinValue.
        if (tbLimitKilometrowNew.Text != "")
        {
            try
            {
                ws.KILOMETRY_NEW = int.Parse(tbLimitKilometrowNew.Text);
            }
            catch { }
        }
        else
        {
            ws.KILOMETRY_NEW = int.MinValue;
        }
        ws.MPZ_NEW = tbJednostkaNew.Text;
        ws.STANOWISKO_NEW = tbStanowiskoNew.Text;
        // Runs before the lists below; it reloads the section flags by the session row's change
        // and contract IDs and rewrites WSP_CP_LTEL, WSP_CP_LTEMMOD and WSP_CP_LKM.
        ZapiszDoSesjiWymaganeLimity();
        //adresaci za
        System.Collections.ArrayList arAdresaciZarzad = new System.Collections.ArrayList();
        // Values of the ticked management addressees are collected in list order; when none is
        // ticked an empty ArrayList, never null, is stored.
        if (cblZarz != null && cblZarz.Items != null && cblZarz.Items.Count > 0)
        {
            for (int i = 0; i < cblZarz.Items.Count; i++)
            {
                if (cblZarz.Items[i].Selected)
                {
                    arAdresaciZarzad.Add(cblZarz.Items[i].Value);
                }
            }
        }
        Session["WSP_CP_ADRESACI_ZA"] = arAdresaciZarzad;
        //adresaci pz
        System.Collections.ArrayList arAdresaciPZ = new System.Collections.ArrayList();
        // Same collection for the PZ addressees, stored under WSP_CP_ADRESACI_PZ.
        if (cblPZ != null && cblPZ.Items != null && cblPZ.Items.Count > 0)
        {
            for (int i = 0; i < cblPZ.Items.Count; i++)
            {
                if (cblPZ.Items[i].Selected)
                {
                    arAdresaciPZ.Add(cblPZ.Items[i].Value);
                }
            }
        }
        Session["WSP_CP_ADRESACI_PZ"] = arAdresaciPZ;
        //sekcje
        System.Collections.ArrayList arSekcje = new System.Collections.ArrayList();
        if (dlSekcje != null && dlSekcje.Items != null)
        {
            for (int i = 0; i < dlSekcje.Items.Count; i++)
            {
                // Uses the same ticked-CheckBox test as ZapiszDoSesjiWymaganeLimity, but keeps
                // every ticked section, upper-cased, whether or not it appears in the loaded flag
                // table.
                if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox && ((System.Web.UI.WebControls.CheckBox)dlSekcje.Items[i].Controls[1]).Checked)
                {
                    arSekcje.Add(dlSekcje.DataKeys[i].ToString().ToUpper());
                }
            }
        }
        Session["WSP_CP_SEKCJE"] = arSekcje;
    }

    /// <summary>
    /// Marks each new limit box red when its value lies outside the position's range and black
    /// otherwise. The flags start true and only LimityWidelki can clear them; if it fails, colours
    /// and the accept button stay as they were and only lblError changes.
    /// </summary>
    private void KolorujLimity()
    {
        if (Session["WSP_CP_ROW"] != null)
        {
            WspolpracaCPRow r = (WspolpracaCPRow)Session["WSP_CP_ROW"];
            bool telefonMiesciSie = true;
            bool telefonModemMiesciSie = true;
            bool kilometryMiesciSie = true;
            if (LimityWidelki(ref telefonMiesciSie, ref telefonModemMiesciSie, ref kilometryMiesciSie))
            {
                if (!telefonMiesciSie)
                {
                    tbLimitTelefonNew.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    tbLimitTelefonNew.ForeColor = System.Drawing.Color.Black;
                }
                if (!telefonModemMiesciSie)
                {
                    tbLimitTelefonModemNew.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    tbLimitTelefonModemNew.ForeColor = System.Drawing.Color.Black;
                }
                if (!kilometryMiesciSie)
                {
                    tbLimitKilometrowNew.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    tbLimitKilometrowNew.ForeColor = System.Drawing.Color.Black;
                }
                // When any limit is out of range, the accept button asks for two confirmations,
                // and the postback goes ahead only if both are answered OK.
                if (!telefonMiesciSie || !telefonModemMiesciSie || !kilometryMiesciSie)
                {
                    btnAkceptuj.Attributes.Add("OnClick", "javascript: return( confirm('Zaakceptować wniosek?') && confirm('Czy na pewno chcesz zaakceptować przekroczone limity?'));");
                }
            }
        }
    }

    /// <summary>
    /// Reads the position's limit range with STANOWISKA_LIMITY_LIST and clears a flag when the
    /// matching text box holds a value below the minimum or above the maximum; the caller's flags
    /// are only ever set to false. Returns false, after writing lblError, when the query fails or
    /// any bound or box text fails to convert, and flags cleared before that point stay cleared.
    /// Only the first row is used, a NULL bound skips its check, and no row at all returns true
    /// with the flags unchanged.
    /// </summary>
    private bool LimityWidelki(ref bool telefonMiesciSie, ref bool telefonModemMiesciSie, ref bool kilometryMiesciSie)
    {
        SqlCommand cmd = new SqlCommand()
        {
            CommandText = "dbo.[STANOWISKA_LIMITY_LIST]"
            ,
            CommandType = System.Data.CommandType.StoredProcedure
            ,
            Connection = conn
            ,
            Parameters =
                {
                    new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null)
                    , new SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16)
                }
        };
        WspolpracaCPRow ws = (WspolpracaCPRow)Session["WSP_CP_ROW"];
        // The range belongs to the row's ID_STANOWISKA, not to ID_STANOWISKA_NEW.
        cmd.Parameters["@P_ID_STANOWISKA"].Value = ws.ID_STANOWISKA;
        DataTable dt = new DataTable();
        string strError = "";
        if (!Data.GetTable(cmd, dt, ref strError))
        {
            lblError.Text = Wspolne.FormatJQueryError(strError);
            return false;
        }
        if (dt.Rows.Count > 0)
        {
            if (dt.Rows[0]["TELEFON_MIN"] != DBNull.Value)
            {
                try
                {
                    decimal tmin = Convert.ToDecimal(dt.Rows[0]["TELEFON_MIN"].ToString());
                    // Empty text and "&nbsp;" both count as no value and are never out of range.
                    // With a minimum of 50.00, a box reading 40 clears the phone flag; a box
                    // reading 50 does not.
                    if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonNew.Text) < tmin)
                    {
                        telefonMiesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                    return false;
                }
            }
            // With a maximum of 300.00, a box reading 300 passes and 300.01 clears the phone flag.
            // Text is converted in the current culture, so a separator that culture rejects ends
            // the check with false.
            if (dt.Rows[0]["TELEFON_MAX"] != DBNull.Value)
            {
                try
                {
                    decimal tmax = Convert.ToDecimal(dt.Rows[0]["TELEFON_MAX"].ToString());
                    if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonNew.Text) > tmax)
                    {
                        telefonMiesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                    return false;
                }
            }
            if (dt.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value)
            {
                try
                {
                    decimal tmodemmin = Convert.ToDecimal(dt.Rows[0]["TELEFON_MODEM_MIN"].ToString());
                    if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonModemNew.Text) < tmodemmin)
                    {
                        telefonModemMiesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                    return false;
                }
            }
            if (dt.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
            {
                try
                {
                    decimal tmodemmax = Convert.ToDecimal(dt.Rows[0]["TELEFON_MODEM_MAX"].ToString());
                    if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonModemNew.Text) > tmodemmax)
                    {
                        telefonModemMiesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                    return false;
                }
            }
            if (dt.Rows[0]["KILOMETRY_MIN"] != DBNull.Value)
            {
                try
                {
                    // Kilometre bounds and text use Convert.ToInt32, so a box reading "1200.5"
                    // throws, shows the error and returns false instead of clearing the flag.
                    int kmmin = Convert.ToInt32(dt.Rows[0]["KILOMETRY_MIN"].ToString());
                    if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;" && Convert.ToInt32(tbLimitKilometrowNew.Text) < kmmin)
                    {
                        kilometryMiesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                    return false;
                }
            }
            if (dt.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
            {
                try
                {
                    int kmmax = Convert.ToInt32(dt.Rows[0]["KILOMETRY_MAX"].ToString());
                    if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;" && Convert.ToInt32(tbLimitKilometrowNew.Text) > kmmax)
                    {
                        kilometryMiesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Checks the requested amount KWOTA_NEW from the session row, not from the text box, against
    /// KWOTA_MIN and KWOTA_MAX in the first row returned by GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY,
    /// clearing miesciSie when it falls outside. Returns false with the error in lblError when the
    /// query or a conversion fails. The session row must be present, as it is cast and used without
    /// a null check.
    /// </summary>
    private bool WarunkiZatrudnienia(ref bool miesciSie, ref bool niePrzekraczLiczby)
    {
        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
        cmd.CommandText = "dbo.[GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY]";
        cmd.CommandType = System.Data.CommandType.StoredProcedure;
        cmd.Connection = conn;
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_DATA_ZATRUDNIENIA", System.Data.SqlDbType.DateTime, 8));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_ZATRUDNONYCH", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, ((byte)(6)), ((byte)(2)), "", System.Data.DataRowVersion.Current, null));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_LICZBA_PRACOWNIKOW", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, ((byte)(6)), ((byte)(2)), "", System.Data.DataRowVersion.Current, null));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_OGRANICZENIA", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
        cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_OLD", System.Data.SqlDbType.UniqueIdentifier, 16));
        WspolpracaCPRow r = (WspolpracaCPRow)Session["WSP_CP_ROW"];
        // An empty contract ID is sent as NULL; position, dictionary contract and MPZ are always
        // sent as NULL from here.
        if (r.ID_UMOWY != Guid.Empty)
        {
            cmd.Parameters["@P_ID_UMOWY_OLD"].Value = r.ID_UMOWY;
        }
        else
        {
            cmd.Parameters["@P_ID_UMOWY_OLD"].Value = DBNull.Value;
        }
        cmd.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
        cmd.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = DBNull.Value;
        cmd.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
        // new DateTime() equals DateTime.MinValue, the no-date sentinel set by ZapiszDoSesji, so
        // an unset change date goes as NULL.
        if (r.DATA_ZMIANY != new DateTime())
        {
            cmd.Parameters["@P_DATA_ZATRUDNIENIA"].Value = r.DATA_ZMIANY;
        }
        else
        {
            cmd.Parameters["@P_DATA_ZATRUDNIENIA"].Value = DBNull.Value;
        }
        string strError = "";
        DsPrzedluzenie ds = new DsPrzedluzenie();
        if (!Data.GetTable(cmd, ds.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY, ref strError))
        {
            lblError.Text = Wspolne.FormatJQueryError(strError);
            return false;
        }
        if (ds.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows.Count > 0)
        {
            if (ds.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"] != DBNull.Value)
            {
                try
                {
                    decimal tmin = Convert.ToDecimal(ds.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"].ToString());
                    // The -1 empty-amount sentinel is compared like any number: against a minimum
                    // of 2000.00 it clears miesciSie.
                    if (r.KWOTA_NEW < tmin)
                    {
                        miesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej: " + ex.ToString());
                    return false;
                }
            }
            if (ds.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"] != DBNull.Value)
            {
                try
                {
                    decimal tmax = Convert.ToDecimal(ds.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"].ToString());
                    if (r.KWOTA_NEW > tmax)
                    {
                        miesciSie = false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej: " + ex.ToString());
                    return false;
                }
            }
        }
        // Reaching here returns true even when no row came back, leaving miesciSie as the caller
        // set it.
        return true;
    }
}
}
