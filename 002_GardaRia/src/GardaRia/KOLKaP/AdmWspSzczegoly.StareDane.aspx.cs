/*
 * Loads the previous working conditions of the contract named by the ID_UMOWY request value and
 * copies them into the page's old and new text boxes and into the WspolpracaRow kept in
 * Session["WSP_ROW"]. Companion methods build rights lists for applications and organisational
 * units (MPZ). Each list comes from a stored procedure for the change ID and company. SYNORIX data
 * marks which entries the person held on the change date, and the lists go to
 * Session["WSP_APLIKACJE_PRAWA"] and Session["WSP_MPZ_PRAWA"]. Other methods fill position limits,
 * set the permission schema and build the PZ e-mail checkbox list. The helpers read DATA_ZMIANY,
 * ID_KTH_ALT and the position IDs that OdswiezStare writes, so they depend on it having run.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data.SqlClient;
using System.Data;

using GardaRia.KOLKaP;
using GardaRia.KOLKaP.Class;

using SYNORIX.Klient.WebService;
using SYNORIX.Klient.WebService.ObiektyXml;


namespace GardaRia.KOLKaP
{
    public partial class AdmWspSzczegoly : System.Web.UI.Page
    {


        


        private void OdswiezStare()
        {
            // A blank grid cell is rendered as "&nbsp;", so that value is rejected together with
            // null and the empty string. Without an ID_UMOWY the method leaves every field
            // untouched.
            if ((Request["ID_UMOWY"] != null) && (Request["ID_UMOWY"] != "") && (Request["ID_UMOWY"] != "&nbsp;"))
            {
                // Any exception thrown in this block, such as a FormatException from an ID_UMOWY
                // that is not a GUID, lands in the catch at the end and shows only its message.
                try
                {
                    String sErr = "";
                    this.cmdStare.Parameters["@P_ID_UMOWY"].Value = (Guid)(new System.Guid(Request["ID_UMOWY"]));
                    // GetTable fills the typed AK_STARE_WARUNKI_LIST table and reports failure
                    // through its return value and sErr. On failure the method returns before the
                    // limits are refreshed.
                    if (!GardaRia.DataMod.Data.GetTable(this.cmdStare, this.dsWspolpraca.AK_STARE_WARUNKI_LIST, ref sErr))
                    {
                        this.lblError.Text = Wspolne.FormatJQueryError(sErr);
                        return;
                    }

                    // Only the first row is used. When the query returns no rows, every field
                    // keeps its value, but the limit refresh below still runs.
                    if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {
                        try
                        {
                            // The cast to decimal throws for DBNull, and the fallback then shows
                            // the raw value, which is an empty string for DBNull. With "0.00" a
                            // value of 1234.5 becomes "1234.50", using the current culture's
                            // decimal separator.
                            this.tbKwota.Text = ((decimal)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"]).ToString("0.00");
                        }
                        catch {
                            this.tbKwota.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"].ToString();
                        }

                        
                        this.tbJednostka.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                        this.tbStanowisko.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
                        this.tbEtat.Text =  this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT_STRING"].ToString();

                        // The new-value boxes start as copies of the old values, so the user edits
                        // from the current state.
                        this.tbJednostkaNew.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                        this.tbStanowiskoNew.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
                        this.tbEtatNew.Text =  this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT_STRING"].ToString();

                        this.tbOkres.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["OKRES_UMOWY"].ToString();
                        this.tbOkresNew.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["OKRES_UMOWY"].ToString();

                        // Without a session row, only the text boxes above are filled. The IDs,
                        // limits and the change date below are then not loaded.
                        if (Session["WSP_ROW"] != null)
                        {
                            KOLKaP.Class.Wspolpraca.WspolpracaRow WSP_ROW = new KOLKaP.Class.Wspolpraca.WspolpracaRow();

                            WSP_ROW = (KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                            WSP_ROW.PRACA = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PRACA"].ToString();
                            WSP_ROW.ZLECENIE = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ZLECENIE"].ToString();
                            WSP_ROW.DZIELO = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["DZIELO"].ToString();
                            WSP_ROW.FAKTURA = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["FAKTURA"].ToString();
                            WSP_ROW.MENADZERSKA = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["MENADZERSKA"].ToString();
                            WSP_ROW.KJ = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
                            WSP_ROW.PZ = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PZ"].ToString();
                            WSP_ROW.ZARZAD = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
                            WSP_ROW.AP = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["AP"].ToString();
                            WSP_ROW.PAK = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
                            WSP_ROW.AK = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["AK"].ToString();
                            WSP_ROW.DO_OPINII_ZARZ_PO_KJ = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["DO_OPINII_ZARZ_PO_KJ"].ToString();
                            
                            // Each ID is guarded against DBNull because casting DBNull to Guid
                            // throws. A NULL column leaves the matching row field and ViewState
                            // key unchanged.
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] !=System.DBNull.Value)
                            {
                                // ViewState["ID_MPZ_NEW"] is read by OdswiezMailePZ as a fallback
                                // when WSP_ROW.ID_MPZ_NEW is empty.
                                this.ViewState["ID_MPZ_NEW"] = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                                WSP_ROW.ID_MPZ_NEW = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                                WSP_ROW.ID_MPZ = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"] != System.DBNull.Value)
                            {
                                this.ViewState["ID_STANOWISKA_NEW"] = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                                WSP_ROW.ID_STANOWISKA_NEW = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                                WSP_ROW.ID_STANOWISKA = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_ETATU"] != System.DBNull.Value)
                            {
                                this.ViewState["ID_ETATU_NEW"] = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_ETATU"];
                                // Only the _NEW field of the row is written for the position
                                // fraction ID.
                                WSP_ROW.ID_ETATU_NEW = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_ETATU"];
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_OKRESU"] != System.DBNull.Value)
                            {
                                // The period ID is stored in ViewState under a _NEW key but in the
                                // row's ID_OKRESU_UMOWY_OLD field.
                                this.ViewState["ID_OKRESU_UMOWY_NEW"] = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_OKRESU"];
                                WSP_ROW.ID_OKRESU_UMOWY_OLD = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_OKRESU"];
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"] != System.DBNull.Value)
                            {
                                // ID_KTH_ALT is the identifier later passed to SYNORIX by
                                // OdswiezStareAplikacje and OdswiezStareJednostki, and to
                                // ZmianaPraw.UstawGrupeUprawnien by UstawSchemat.
                                WSP_ROW.ID_KTH_ALT = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"];
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"] != System.DBNull.Value)
                            {
                                WSP_ROW.ID_UMOWY_SLOWNIK = (Guid)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"];                                
                            }

                            // A NULL amount clears tbKwotaNew, because DBNull.ToString() gives an
                            // empty string, but it leaves WSP_ROW.KWOTA_NEW at its previous value.
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"] != System.DBNull.Value)
                            {
                                WSP_ROW.KWOTA_NEW = (decimal)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"];
                                this.tbKwotaNew.Text = ((decimal)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"]).ToString("0.00");
                            }
                            else
                            {
                                this.tbKwotaNew.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"].ToString();
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT"] != System.DBNull.Value)
                            {
                                WSP_ROW.ULAMEK_ETAT = (decimal)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT"];
                                WSP_ROW.ULAMEK_ETAT_NEW = (decimal)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT"];
                            }
                         
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"] != System.DBNull.Value)
                            {
                                // The value goes through ToString and Convert.ToDecimal, which
                                // both use the current culture, so the text round-trips whatever
                                // numeric type the column holds. For example, 50 becomes 50m and
                                // is shown as "50.00".
                                WSP_ROW.TELEFON_OLD = System.Convert.ToDecimal(this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString());
                                this.tbLimitTelefonOld.Text = System.Convert.ToDecimal(this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString()).ToString("0.00");
                            }
                            else
                            {
                                this.tbLimitTelefonOld.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString();
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"] != System.DBNull.Value)
                            {
                                WSP_ROW.TELEFON_MODEM_OLD = System.Convert.ToDecimal(this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString());
                                this.tbLimitTelefonModemOld.Text = System.Convert.ToDecimal(this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString()).ToString("0.00");
                            }
                            else
                            {
                                this.tbLimitTelefonModemOld.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString();
                            }
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"] != System.DBNull.Value)
                            {
                                // The kilometre limit is parsed as an integer for the row, but the
                                // text box shows the column's text unformatted.
                                WSP_ROW.KILOMETRY_OLD = Convert.ToInt32(this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString());
                                this.tbLimitKilometrowOld.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString();
                            }
                            else
                            {
                                this.tbLimitKilometrowOld.Text = this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString();
                            }

                            // ANEKS_OD_DATA becomes DATA_ZMIANY, the reference date for the
                            // validity checks in OdswiezStareAplikacje and OdswiezStareJednostki
                            // and the date passed in UstawSchemat.
                            if (this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ANEKS_OD_DATA"] != System.DBNull.Value)
                            {
                                try
                                {
                                    WSP_ROW.DATA_ZMIANY = (DateTime)this.dsWspolpraca.AK_STARE_WARUNKI_LIST.Rows[0]["ANEKS_OD_DATA"];
                                    // The "yyyy-MM-dd" format pads the month and day to two
                                    // digits.
                                    this.tbDataZmiany.Text = WSP_ROW.DATA_ZMIANY.ToString("yyyy-MM-dd");
                                }
                                catch (Exception ex)
                                {
                                    // This return skips OdswiezLimityDlaStanowiska and
                                    // KolorujLimity below, so the new limits stay unrefreshed
                                    // after a bad date.
                                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania liczby dni od których obliczyć dzień aneksu: " + ex.ToString());
                                    return;
                                }
                            }
                        }
                    }

                    // Runs after the session row has its ID_STANOWISKA_NEW from the row above, so
                    // the limits match the current position. KolorujLimity runs only after the new
                    // limits are in place.
                    OdswiezLimityDlaStanowiska();
                    KolorujLimity();
                }
                catch (Exception ex)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError(ex.Message);
                }
            }
        }


        /// <summary>
        /// Rebuilds the application rights list for the change in the session row. The stored
        /// procedure supplies every application for the change and company. SYNORIX supplies the
        /// person's granted applications, and a grant whose validity window covers DATA_ZMIANY
        /// marks the matching row's PRAWO_STARE. Each row then becomes an AplikacjePrawaRow stored
        /// in Session["WSP_APLIKACJE_PRAWA"]. Without a session row, nothing happens.
        /// </summary>
        private void OdswiezStareAplikacje()
        {
            if (Session["WSP_ROW"] != null)
            {
                KOLKaP.Class.Wspolpraca.WspolpracaRow WSP_ROW = (KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                SqlCommand cmdAP = new System.Data.SqlClient.SqlCommand()
                {
                    CommandText = "dbo.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = this.conn,       
                    Parameters = 
                    {
                        {"@P_ID_ZMIANY", SqlDbType.UniqueIdentifier },
                        {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier }
                    }
                };

                // ID_ZMIANY is not set anywhere in this file, so the session row must already
                // carry it.
                cmdAP.Parameters["@P_ID_ZMIANY"].Value = (Guid)WSP_ROW.ID_ZMIANY;
                cmdAP.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    
                String sErr = "";
                // On a query or SYNORIX failure the method returns before
                // Session["WSP_APLIKACJE_PRAWA"] is replaced, so any earlier list remains.
                if (!GardaRia.DataMod.Data.GetTable(cmdAP, this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref sErr))
                {
                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji: " + sErr);
                    return;
                }

                {
                    // odczytanie aplikacji z SYNORIX
                    SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji listaApp = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji();

                    // SYNORIXMetody.AplikacjaPracownikPobierz fills listaApp by reference for the
                    // person's ID_KTH_ALT and reports failure through its return value and sErr.
                    if (SYNORIXMetody.AplikacjaPracownikPobierz(ref listaApp, WSP_ROW.ID_KTH_ALT.ToString(), ref sErr))
                    {
                        // sprawdzenie dat 
                        for (int i = 0; i < listaApp.Count; i++)
                        {
                            // DateTime.MinValue marks an absent date. A date string that
                            // StringToDateTime cannot parse is swallowed by the empty catch and
                            // also stays MinValue, so it is treated as absent.
                            DateTime dtDataOd = DateTime.MinValue;
                            DateTime dtDataDo = DateTime.MinValue;

                            if (listaApp[i].DataOd != "")
                            {   
                                try
                                {
                                    dtDataOd = Wspolne.StringToDateTime(listaApp[i].DataOd);
                                }
                                catch {
                                
                                }
                            }
                            if (listaApp[i].DataDo != "")
                            {   
                                try
                                {
                                    dtDataDo = Wspolne.StringToDateTime(listaApp[i].DataDo);
                                }
                                catch
                                {

                                }
                            }

                            // An absent start (MinValue) is never later than DATA_ZMIANY, so it
                            // counts as open. Both bounds are inclusive: a grant that starts on
                            // the change date counts.
                            if (dtDataOd <= WSP_ROW.DATA_ZMIANY)
                            {
                                // Because && binds tighter than ||, this reads as "end date set
                                // and not before DATA_ZMIANY, or no end date". For example, a
                                // grant ending the day before the change date is excluded, while
                                // one ending on that day is kept.
                                if ((dtDataDo != DateTime.MinValue) && (dtDataDo >= WSP_ROW.DATA_ZMIANY) || (dtDataDo == DateTime.MinValue))
                                {
                                    for (int x = 0; x < this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; x++)
                                    {
                                        // Both IDs are upper-cased before comparing, so a GUID in
                                        // lowercase from the table and one in uppercase from
                                        // SYNORIX still match. Every matching row is marked, not
                                        // just the first.
                                        if (this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[x]["ID_APLIKACJI"].ToString().ToUpper() == listaApp[i].IuAplikacji.ToUpper())
                                        {
                                            // The column is read back as bool at the conversion
                                            // loop below.
                                            this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[x]["PRAWO_STARE"] = 1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        this.lblError.Text = Wspolne.FormatJQueryError(sErr);
                        return;
                    }
                }

                ArrayList aplPrawa = new ArrayList();

                for (int i = 0; i < this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; i++)
                {
                    ZmianaPraw.AplikacjePrawaRow aplikacje = new ZmianaPraw.AplikacjePrawaRow();


                    aplikacje.ID_APLIKACJI = (Guid)this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"];
                    aplikacje.NAZWA = this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["NAZWA"].ToString();
                    // The new right starts equal to the old right, so the list opens showing the
                    // current grants and the user changes them from there.
                    if ((bool)this.dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_STARE"])
                    {
                        aplikacje.PRAWO_NOWE = true;
                        aplikacje.PRAWO_STARE = true;
                    }
                    else
                    {
                        aplikacje.PRAWO_NOWE = false;
                        aplikacje.PRAWO_STARE = false;
                    }

                    aplPrawa.Add(aplikacje);
                }

                // Records the old position ID on the row alongside the list stored next.
                WSP_ROW.ID_STANOWISKA_APLIKACJI = WSP_ROW.ID_STANOWISKA;

                // Overwrites any previous list. The ArrayList holds ZmianaPraw.AplikacjePrawaRow
                // objects.
                Session["WSP_APLIKACJE_PRAWA"] = aplPrawa;
            }
        }


        /// <summary>
        /// Same flow as OdswiezStareAplikacje, but for organisational units. SYNORIX MPZ grants
        /// valid on DATA_ZMIANY mark PRAWO_STARE on rows whose KOD_UZYJ matches. Each row becomes a
        /// JednostkiPrawaRow, and the list goes to Session["WSP_MPZ_PRAWA"]. A failure of the query
        /// or of the SYNORIX call returns before the session list is replaced.
        /// </summary>
        private void OdswiezStareJednostki()
        {
            if (Session["WSP_ROW"] != null)
            {
                KOLKaP.Class.Wspolpraca.WspolpracaRow WSP_ROW = (KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                SqlCommand cmdJednostki = new System.Data.SqlClient.SqlCommand()
                {
                    CommandText = "dbo.AK_ZMIANA_WARUNKOW_MPZ_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = this.conn,
                    Parameters = 
                    {
                        {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                        {"@P_ID_ZMIANY", SqlDbType.UniqueIdentifier },
                        {"@P_AKTYWNE", SqlDbType.Char, 1 },
                        {"@P_MPZ", SqlDbType.Char, 1 }
                    }
                };

                // Both @P_MPZ and @P_AKTYWNE are passed as the one-character flag "T".
                cmdJednostki.Parameters["@P_MPZ"].Value = "T";
                cmdJednostki.Parameters["@P_ID_ZMIANY"].Value = (Guid)WSP_ROW.ID_ZMIANY;
                cmdJednostki.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmdJednostki.Parameters["@P_AKTYWNE"].Value = "T";

                String sErr = "";
                if (!GardaRia.DataMod.Data.GetTable(cmdJednostki, this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref sErr))
                {
                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek: " + sErr);
                    return;
                }

                {
                    // odczytanie MPZ z SYNORIX
                    SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz listaMpz = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz();

                    if (SYNORIXMetody.MpzPrawaPobierz(ref listaMpz, WSP_ROW.ID_KTH_ALT.ToString(), ref sErr))
                    {
                        // sprawdzenie dat 
                        for (int i = 0; i < listaMpz.Count; i++)
                        {
                            DateTime dtDataOd = DateTime.MinValue;
                            DateTime dtDataDo = DateTime.MinValue;

                            if (listaMpz[i].DataOd != "")
                            {
                                try
                                {
                                    // As with applications, an empty or unparseable date stays
                                    // DateTime.MinValue and counts as an open bound in the window
                                    // test below.
                                    dtDataOd = Wspolne.StringToDateTime(listaMpz[i].DataOd);
                                }
                                catch
                                {

                                }
                            }
                            if (listaMpz[i].DataDo != "")
                            {
                                try
                                {
                                    dtDataDo = Wspolne.StringToDateTime(listaMpz[i].DataDo);
                                }
                                catch
                                {

                                }
                            }

                            if (dtDataOd <= WSP_ROW.DATA_ZMIANY)
                            {
                                if ((dtDataDo != DateTime.MinValue) && (dtDataDo >= WSP_ROW.DATA_ZMIANY) || (dtDataDo == DateTime.MinValue))
                                {
                                    for (int x = 0; x < this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; x++)
                                    {
                                        // Units are matched by code text, KOD_UZYJ against the
                                        // SYNORIX Mpz value, case-insensitively, not by ID_MPZ.
                                        if (this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[x]["KOD_UZYJ"].ToString().ToUpper() == listaMpz[i].Mpz.ToUpper())
                                        {
                                            this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[x]["PRAWO_STARE"] = 1;
                                        }
                                    }
                                }
                            }

                            
                        }
                    }
                    else
                    {
                        this.lblError.Text = Wspolne.FormatJQueryError(sErr);
                        return;
                    }
                }

                ArrayList mpzPrawa = new ArrayList();

                for (int i = 0; i < this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; i++)
                {
                    ZmianaPraw.JednostkiPrawaRow jednostki = new ZmianaPraw.JednostkiPrawaRow();


                    jednostki.ID_MPZ = (Guid)this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["ID_MPZ"];
                    jednostki.NAZWA = this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["NAZWA"].ToString();
                    jednostki.KOD_MPZ = this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString();
                    if ((bool)this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_STARE"])
                    {
                        jednostki.PRAWO_NOWE = true;
                        jednostki.PRAWO_STARE = true;
                    }
                    else
                    {
                        jednostki.PRAWO_NOWE = false;
                        jednostki.PRAWO_STARE = false;
                    }
                    // PRAWO_NOWE_ENABLED comes straight from the stored procedure, and the SYNORIX
                    // data has no effect on it.
                    if ((bool)this.dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE_ENABLED"])
                    {
                        jednostki.PRAWO_NOWE_ENABLED = true;
                    }
                    else
                    {
                        jednostki.PRAWO_NOWE_ENABLED = false;
                    }
                        
                    mpzPrawa.Add(jednostki);
                }

                // Records the old unit ID on the row alongside the list stored next.
                WSP_ROW.ID_MPZ_PRAW = WSP_ROW.ID_MPZ;

                Session["WSP_MPZ_PRAWA"] = mpzPrawa;
            }
        }

        /// <summary>
        /// Sets the row's permission schema for the new position, the person and the change date
        /// through ZmianaPraw.UstawGrupeUprawnien, which receives ID_SCHEMATU by reference.
        /// </summary>
        private void UstawSchemat()
        {
            if (Session["WSP_ROW"] != null)
            {
                KOLKaP.Class.Wspolpraca.WspolpracaRow WSP_ROW = (KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                String sErr = "";
                
                // Resetting to Guid.Empty first means that if the call assigns nothing, no schema
                // from an earlier run survives.
                WSP_ROW.ID_SCHEMATU = Guid.Empty;

                ZmianaPraw.UstawGrupeUprawnien(WSP_ROW.ID_STANOWISKA_NEW, ref WSP_ROW.ID_SCHEMATU, WSP_ROW.ID_KTH_ALT, WSP_ROW.DATA_ZMIANY, ref sErr);
                // Failure is detected only by a non-empty sErr, since the call's result is not
                // checked. The message is shown, but the method continues normally.
                if (sErr != "")
                {
                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu schematów uprawnień: " + sErr);
                }
            }
        }

        /// <summary>
        /// Fills the new phone, phone-modem and kilometre limits from the limits defined for the
        /// position. Each value goes into both a text box and the matching _NEW field of the
        /// session row.
        /// </summary>
        private void OdswiezLimityDlaStanowiska()
        {
            if (Session["WSP_ROW"] != null)
            {
                KOLKaP.Class.Wspolpraca.WspolpracaRow WSP_ROW = (KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                System.Data.SqlClient.SqlCommand cmdCST = new System.Data.SqlClient.SqlCommand();
                cmdCST.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
                cmdCST.CommandType = System.Data.CommandType.StoredProcedure;
                cmdCST.Connection = this.conn;
                cmdCST.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
                cmdCST.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));

                // The new position is preferred, then the old one, then NULL. For example, if
                // ID_STANOWISKA_NEW is empty but ID_STANOWISKA is set, the old position's limits
                // are loaded.
                if (WSP_ROW.ID_STANOWISKA_NEW != System.Guid.Empty)
                    cmdCST.Parameters["@P_ID_STANOWISKA"].Value = WSP_ROW.ID_STANOWISKA_NEW;
                else if (WSP_ROW.ID_STANOWISKA != System.Guid.Empty)
                    cmdCST.Parameters["@P_ID_STANOWISKA"].Value = WSP_ROW.ID_STANOWISKA;
                else
                    cmdCST.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;

                System.Data.DataTable dtGetResult = new System.Data.DataTable();
                String sErr = "";
                if (!GardaRia.DataMod.Data.GetTable(cmdCST, dtGetResult, ref sErr))
                {
                    this.lblError.Text = Wspolne.FormatJQueryError(sErr);
                    return;
                }

                // Only the first row is read. A NULL column, or an empty result, leaves the text
                // box and row field at their earlier values.
                if (dtGetResult.Rows.Count > 0)
                {
                    if (dtGetResult.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                    {
                        this.tbLimitTelefonNew.Text = (System.Convert.ToDecimal(dtGetResult.Rows[0]["TELEFON_MAX"].ToString())).ToString("0.00");
                        WSP_ROW.TELEFON_NEW = System.Convert.ToDecimal(dtGetResult.Rows[0]["TELEFON_MAX"].ToString());
                    }
                    if (dtGetResult.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                    {
                        this.tbLimitTelefonModemNew.Text = (System.Convert.ToDecimal(dtGetResult.Rows[0]["TELEFON_MODEM_MAX"].ToString())).ToString("0.00");
                        WSP_ROW.TELEFON_MODEM_NEW = System.Convert.ToDecimal(dtGetResult.Rows[0]["TELEFON_MODEM_MAX"].ToString());
                    }
                    if (dtGetResult.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                    {
                        // Kilometres are shown with the "0" format, so a limit of 1500 displays as
                        // "1500".
                        this.tbLimitKilometrowNew.Text = System.Convert.ToInt32((dtGetResult.Rows[0]["KILOMETRY_MAX"].ToString())).ToString("0");
                        WSP_ROW.KILOMETRY_NEW = System.Convert.ToInt32(dtGetResult.Rows[0]["KILOMETRY_MAX"].ToString());
                    }
                }

            }
        }

        /// <summary>
        /// Rebuilds cblPZ, the checkbox list of e-mail recipients returned for function code "PZ",
        /// the company, the change and the unit. Each item's value is the user ID. Recipients
        /// already chosen in Session["WSP_ADRESACI_PZ"] decide which boxes are ticked. Without such
        /// a list, the procedure's WYBRANY flag decides, but only when the row's DO_PZ_ZA is "PZ".
        /// </summary>
        private void OdswiezMailePZ()
        {
            String sErr = "";

            // Stays true when there is no session row, so the WYBRANY defaults then apply
            // unconditionally.
            bool bLiczPZ = true;

            SqlCommand cmdPZ = new System.Data.SqlClient.SqlCommand();

            cmdPZ.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_FUNKCJE_MAIL_LIST]";
            cmdPZ.CommandType = System.Data.CommandType.StoredProcedure;
            cmdPZ.Connection = this.conn;

            cmdPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_KOD_FUNKCJI", System.Data.SqlDbType.VarChar, 3));
            cmdPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16));
            cmdPZ.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16));

            cmdPZ.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";

            cmdPZ.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            System.Data.DataTable dtGetResult;

            if (Session["WSP_ROW"] != null)
            {
                KOLKaP.Class.Wspolpraca.WspolpracaRow WSP_ROW = (KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                cmdPZ.Parameters["@P_ID_ZMIANY"].Value = WSP_ROW.ID_ZMIANY;

                // The unit comes from the row's ID_MPZ_NEW, or else from the Guid that
                // OdswiezStare put in ViewState. When both are empty, @P_ID_MPZ is left
                // unassigned.
                if (WSP_ROW.ID_MPZ_NEW != System.Guid.Empty)
                    cmdPZ.Parameters["@P_ID_MPZ"].Value = WSP_ROW.ID_MPZ_NEW;
                else if (this.ViewState["ID_MPZ_NEW"] != null)
                    cmdPZ.Parameters["@P_ID_MPZ"].Value = new System.Guid(this.ViewState["ID_MPZ_NEW"].ToString());

                // DO_PZ_ZA must equal "PZ" exactly, case included. A null value or any other text
                // turns the default selection off.
                if ((WSP_ROW.DO_PZ_ZA == null) || (WSP_ROW.DO_PZ_ZA != "PZ"))
                    bLiczPZ = false;
            }
            else
                cmdPZ.Parameters["@P_ID_ZMIANY"].Value = System.DBNull.Value;

            dtGetResult = new System.Data.DataTable();
            // On failure the method returns before the list is cleared, so the previous items stay
            // on the page.
            if (!GardaRia.DataMod.Data.GetTable(cmdPZ, dtGetResult, ref sErr))
            {
                this.lblError.Text = Wspolne.FormatJQueryError(sErr);
                return;
            }


            ArrayList wybranePZ = new ArrayList();

            // An empty stored list counts the same as no list, because the selection below checks
            // Count.
            if (Session["WSP_ADRESACI_PZ"] != null)
                wybranePZ = (ArrayList)Session["WSP_ADRESACI_PZ"];

            // Clearing first keeps repeated calls from adding duplicate recipients.
            this.cblPZ.Items.Clear();

            if (dtGetResult.Rows.Count > 0)
            {
                for (int i = 0; i < dtGetResult.Rows.Count; i++)
                {
                    ListItem lit = new ListItem("<small>" + dtGetResult.Rows[i]["EMAIL"].ToString() + "</small>", dtGetResult.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    
                    if (wybranePZ.Count > 0)
                    {   
                        lit.Selected = false;
                        for (int x = 0; x < wybranePZ.Count; x++)
                        {
                            // User IDs are compared in uppercase, so differences in GUID letter
                            // case do not prevent a match.
                            if (lit.Value.ToString().ToUpper() == wybranePZ[x].ToString().ToUpper())
                            {
                                lit.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                        lit.Selected = ((dtGetResult.Rows[i]["WYBRANY"].ToString() == "T") && bLiczPZ);
                    
                    this.cblPZ.Items.Add(lit);
                }
            }
        }
    }
}
