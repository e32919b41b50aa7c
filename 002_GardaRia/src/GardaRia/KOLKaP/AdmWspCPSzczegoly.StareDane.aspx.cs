/*
 * Loads the existing terms of a cooperation agreement into the page and into the shared row kept
 * in session under WSP_CP_ROW. The agreement ID from the query string goes to one stored
 * procedure, which fills the row's flags, its unit and position (old and new copies), the amounts,
 * the change date and the page's "Old" text boxes. The position's maximum limits then fill the
 * "New" boxes. The application and unit rights methods, the schema method and the two mail-list
 * methods all read fields of that session row, such as ID_KTH_ALT, DATA_ZMIANY, ID_STANOWISKA_NEW
 * and ID_MPZ, so their results depend on the row being filled first. They publish their results as
 * session lists and as checkbox items.
 */
#region "Using"

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.Mail;

using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;

#endregion

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Formularz edycji szczegółów dla wsp. CP - obejmuje: dane adresata, aplikacje i schematy UP itd.
    /// </summary>
    public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {
        #region "Metody"

        /// <summary>
        /// Odczyt danych na temat starej umowy z atrybutu ID_UMOWY z parametrów zapytania
        /// </summary>
        private void OdswiezStare()
        {
            // The ID is rejected when it is missing, empty or the "&nbsp;" text that stands in for
            // an empty cell, so only real values reach the Guid conversion.
            if (Request["ID_UMOWY"] != null && Request["ID_UMOWY"] != "" && Request["ID_UMOWY"] != "&nbsp;")
            {
                // This try covers only the agreement read. Its catch reports the error but does
                // not return, so the limits read below still runs after a failure here.
                try
                {
                    string strBlad = "";

                    //Odczyt informacji na temat starego stanowiska (prawa i adr. mail)
                    SqlCommand cmdStare = new SqlCommand
                    {
                        CommandText = "dbo.[AK_STARE_WARUNKI_LIST]",
                        CommandType = CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters = { new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16) }
                    };
                    // new Guid throws FormatException when the parameter is not GUID text. The
                    // outer catch then shows only the exception message.
                    cmdStare.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
                    // GetTable returns false and puts its message in strBlad. The return skips the
                    // limits read and KolorujLimity as well.
                    if (!Data.GetTable(cmdStare, dsWspolpracaCP.AK_STARE_WARUNKI_LIST, ref strBlad))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(strBlad);
                        return;
                    }
                    // When the procedure returns no row, the session row and the "Old" boxes are
                    // left unchanged. Only the first row is used when there are several.
                    if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {
                        // Without a session row, none of the agreement values are kept, although
                        // the limits read below still runs.
                        if (Session["WSP_CP_ROW"] != null)
                        {
                            //Ustaw dane na temat bieżących praw aktywnego wsp. CP
                            Class.Wspolpraca.WspolpracaCPRow wsp_cpRow = new Class.Wspolpraca.WspolpracaCPRow();
                            // The instance created on the line above is discarded. The fields
                            // below are written to the object read from session.
                            wsp_cpRow = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

                            //Ustaw informacje na temat funkcji menadzerskiej
                            wsp_cpRow.MENADZERSKA = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["MENADZERSKA"].ToString();

                            //Ustaw informacje na temat wymaganego KJ
                            wsp_cpRow.KJ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();

                            //Ustawienia na temat przedstawiciela zarządu i pełnomocnika ds. środków ochrony informacji - do powiadomienia
                            wsp_cpRow.PZ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["PZ"].ToString();

                            //Zarządowe
                            wsp_cpRow.ZARZAD = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();

                            //Ustawienia na temat akceptacji przez AP
                            wsp_cpRow.AP = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["AP"].ToString();

                            //Ustawienia na temat wymaganego PAK
                            wsp_cpRow.PAK = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();

                            //Ustawienia na temat wymaganego PRW
                            wsp_cpRow.PRW = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["PRW"].ToString();

                            //Ustawienia na temat wymaganego AK
                            wsp_cpRow.AK = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["AK"].ToString();

                            //Ustawienia na temat powiadomień
                            wsp_cpRow.DO_OPINII_ZARZ_PO_KJ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["DO_OPINII_ZARZ_PO_KJ"].ToString();
                            wsp_cpRow.OPINIA_AP_PRZED_ZA_ZWZCP = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["OPINIA_AP_PRZED_ZA_ZWZCP"].ToString();
                            wsp_cpRow.OPINIA_PRAWNIKA_ZWZCP = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["OPINIA_PRAWNIKA_ZWZCP"].ToString();
                            
                            //Ustaw na temat jednostki
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"] != DBNull.Value) wsp_cpRow.ID_UMOWY_SLOWNIK = (System.Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"];
                            // A DBNull unit leaves ID_MPZ, ID_MPZ_NEW, both unit boxes and
                            // ViewState unchanged from before.
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] != DBNull.Value)
                            {
                                // The current and new values start equal, so the unit counts as
                                // changed only after the new copy is replaced somewhere else.
                                wsp_cpRow.ID_MPZ = (System.Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                                //Nowy wskaźnik na jednostkę - początkowo taki sam jak bieżący
                                wsp_cpRow.ID_MPZ_NEW  = (System.Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];

                                wsp_cpRow.MPZ = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                                wsp_cpRow.MPZ_NEW = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                                tbJednostka.Text = wsp_cpRow.MPZ;
                                tbJednostkaNew.Text = wsp_cpRow.MPZ_NEW;

                                // ViewState keeps the new unit ID on this page across postbacks,
                                // separately from the session row.
                                ViewState["ID_MPZ_NEW"] = wsp_cpRow.ID_MPZ_NEW;
                            }

                            //Ustaw na temat stanowiska
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"] != DBNull.Value)
                            {
                                // The old and new position IDs start equal. ID_STANOWISKA_NEW is
                                // the value that UstawSchemat later passes when it reads the
                                // schema group.
                                wsp_cpRow.ID_STANOWISKA = (System.Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                                //Nowy wskaźnik na stanowisko - początkowo taki sam jak bieżący
                                wsp_cpRow.ID_STANOWISKA_NEW = (System.Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];

                                wsp_cpRow.STANOWISKO = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
                                wsp_cpRow.STANOWISKO_NEW = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();
                                tbStanowisko.Text = wsp_cpRow.STANOWISKO;
                                tbStanowiskoNew.Text = wsp_cpRow.STANOWISKO_NEW;

                                // This keeps the new position ID on the page across postbacks, in
                                // the same way as the unit ID above.
                                ViewState["ID_STANOWISKA_NEW"] = wsp_cpRow.ID_STANOWISKA_NEW;
                            }

                            //Ustaw identyfikator uzytkownika
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"] != DBNull.Value)
                                if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"] is Guid)
                                    wsp_cpRow.ID_KTH_ALT = (Guid)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"];

                            //Ustaw na temat kwoty
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"] != DBNull.Value)
                            {
                                // The direct cast expects the column to hold a decimal. The text
                                // uses two decimals, so 1500 shows as "1500.00". In the else
                                // branch a DBNull converts to empty text, and KWOTA_OLD keeps its
                                // earlier value.
                                wsp_cpRow.KWOTA_OLD = (decimal)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"];
                                tbKwotaOld.Text = ((decimal)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"]).ToString("0.00");
                            }
                            else
                                tbKwotaOld.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"].ToString();

                            //Ustaw na temat limitu telefonicznego
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"] != DBNull.Value)
                            {
                                // Here the value goes through text and Convert.ToDecimal under the
                                // current culture. A stored 50 becomes 50 in TELEFON_OLD and
                                // "50.00" in the box.
                                wsp_cpRow.TELEFON_OLD = Convert.ToDecimal(dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString());
                                tbLimitTelefonOld.Text = Convert.ToDecimal(dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString()).ToString("0.00");
                            }
                            else
                                tbLimitTelefonOld.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString();

                            //Ustaw na temat limitu modemowego telefonu
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"] != DBNull.Value)
                            {
                                // Same text-based conversion as the phone limit. A DBNull leaves
                                // TELEFON_MODEM_OLD as it was and empties the box.
                                wsp_cpRow.TELEFON_MODEM_OLD = Convert.ToDecimal(dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString());
                                tbLimitTelefonModemOld.Text = Convert.ToDecimal(dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString()).ToString("0.00");
                            }
                            else
                                tbLimitTelefonModemOld.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString();

                            //Ustaw na temat limitu kilometrów
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"] != DBNull.Value)
                            {
                                // Kilometres are parsed as Int32 for the row, while the box shows
                                // the raw column text with no formatting.
                                wsp_cpRow.KILOMETRY_OLD = Convert.ToInt32(dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString());
                                tbLimitKilometrowOld.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString();
                            }
                            else
                                tbLimitKilometrowOld.Text = dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString();

                            //Ustaw na temat daty zmiany
                            if (dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ANEKS_OD_DATA"] != DBNull.Value)
                            {
                                // This inner catch returns from the whole method, unlike the outer
                                // one. A bad change date therefore also skips the limits read and
                                // KolorujLimity.
                                try
                                {
                                    // DATA_ZMIANY is the reference date that both rights methods
                                    // compare each right's validity window against.
                                    wsp_cpRow.DATA_ZMIANY = (DateTime)dsWspolpracaCP.AK_STARE_WARUNKI_LIST.Rows[0]["ANEKS_OD_DATA"];
                                    // Shown as year-month-day with a four-digit year and two-digit
                                    // month and day.
                                    tbDataZmiany.Text = wsp_cpRow.DATA_ZMIANY.ToString("yyyy-MM-dd");
                                }
                                catch (Exception ex)
                                {
                                    // ex.ToString() puts the full exception text, including the
                                    // stack trace, into the error label.
                                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania liczby dni od których obliczyć dzień aneksu: " + ex.ToString());
                                    return;
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(ex.Message);
                }

                // Odczyt informacji na temat przedziału limitów
                SqlCommand cmdLimity = new SqlCommand
                {
                    CommandText = "dbo.[STANOWISKA_LIMITY_LIST]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn,
                    Parameters =
                    {
                        new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null),
                        new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16)
                    }
                };
                // The limits are looked up for ID_STANOWISKA, the position read above, not the new
                // position copy.
                GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow wsp_cpPrawaRow = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmdLimity.Parameters["@P_ID_STANOWISKA"].Value = wsp_cpPrawaRow.ID_STANOWISKA;
                // A fresh table on each call, so no rows from an earlier read can mix in.
                DataTable dtLimity = new DataTable();
                string strBlad2 = "";
                if (!Data.GetTable(cmdLimity, dtLimity, ref strBlad2))
                {
                    lblError.Text = Wspolne.FormatJQueryError(strBlad2);
                    return;
                }
                //Jeśli zapytanie zwróciło wynik - ustaw maksymalne limity stanowiska
                if (dtLimity.Rows.Count > 0)
                {
                    //Ustaw na temat limitu telefonicznego
                    if (dtLimity.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                    {
                        // The "New" boxes get the position's maximums. A DBNull maximum leaves
                        // whatever text the box already held.
                        tbLimitTelefonNew.Text = Convert.ToDecimal(dtLimity.Rows[0]["TELEFON_MAX"].ToString()).ToString("0.00");
                    }

                    //Ustaw na temat limitu modemowego telefonu
                    if (dtLimity.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                    {
                        tbLimitTelefonModemNew.Text = Convert.ToDecimal(dtLimity.Rows[0]["TELEFON_MODEM_MAX"].ToString()).ToString("0.00");
                    }

                    //Ustaw na temat limitu kilometrów
                    if (dtLimity.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                    {
                        // The "0" format gives whole-number text. For example, a value of 3000
                        // shows as "3000".
                        tbLimitKilometrowNew.Text = Convert.ToInt32(dtLimity.Rows[0]["KILOMETRY_MAX"].ToString()).ToString("0");
                    }
                }

                // Called only after both the old and the new limit boxes have been filled. Returns
                // on the failure paths above skip it.
                KolorujLimity();
            }
        }

        /// <summary>
        /// Odczyt danych na temat starych aplikacji
        /// </summary>
        private void OdswiezStareAplikacje()
        {
            // Without the session row nothing is read, and the session list of application rights
            // keeps its earlier contents.
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wsp_cpRow = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)(Session["WSP_CP_ROW"]);

                SqlCommand cmdAplStare = new SqlCommand
                {
                    CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_APLIKACJE_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn,
                    Parameters =
                    {
                        {"@P_ID_ZMIANY", SqlDbType.UniqueIdentifier},
                        {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier}
                    }
                };
                cmdAplStare.Parameters["@P_ID_ZMIANY"].Value = wsp_cpRow.ID_ZMIANY;
                cmdAplStare.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                string strBlad = "";
                // Fills the typed table of applications. Rows whose right was valid on the change
                // date are then flagged in PRAWO_STARE.
                if (!Data.GetTable(cmdAplStare, dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref strBlad))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji: " + strBlad);
                    return;
                }

                ListaPrawDoAplikacji lpda = new ListaPrawDoAplikacji();
                // Gets the rights list for the person in ID_KTH_ALT. On failure the error is shown
                // and the method returns before the session list is rebuilt.
                if (SYNORIXMetody.AplikacjaPracownikPobierz(ref lpda, wsp_cpRow.ID_KTH_ALT.ToString(), ref strBlad))
                {
                    for (int i = 0; i < lpda.Count; i++)
                    {
                        // DateTime.MinValue marks a missing date, both for an empty field and for
                        // text that StringToDateTime could not parse.
                        DateTime dataOd = DateTime.MinValue;
                        DateTime dataDo = DateTime.MinValue;

                        // A parse error is swallowed, so an unreadable start date counts as no
                        // start date and passes the check below.
                        if (lpda[i].DataOd != "")
                        {
                            try
                            {
                                dataOd = Wspolne.StringToDateTime(lpda[i].DataOd);
                            }
                            catch
                            { }
                        }
                        if (lpda[i].DataDo != "")
                        {
                            try
                            {
                                dataDo = Wspolne.StringToDateTime(lpda[i].DataDo);
                            }
                            catch
                            { }
                        }
                        // A right counts as held when it started on or before the change date. If
                        // the change date is the 15th, a right from the 1st to the 30th qualifies,
                        // and one ending on the 10th does not.
                        if (dataOd <= wsp_cpRow.DATA_ZMIANY)
                        {
                            // This amounts to "no end date, or an end on or after the change
                            // date". An unreadable end date is therefore treated as open-ended.
                            if (((dataDo != DateTime.MinValue) && (dataDo >= wsp_cpRow.DATA_ZMIANY)) || (dataDo == DateTime.MinValue))
                            {
                                //Pobierz stare aplikacje
                                for (int j = 0; j < dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; j++)
                                    if (dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[j]["ID_APLIKACJI"].ToString().ToUpper() == lpda[i].IuAplikacji.ToUpper())
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[j]["PRAWO_STARE"] = 1;
                            }
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(strBlad);
                    return;
                }

                // Every application row gets an entry, held or not, so the session list mirrors
                // the whole table.
                ArrayList apl_prawa = new ArrayList();

                for (int i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; i++)
                {
                    ZmianaPraw.AplikacjePrawaRow apl_prawaRow = new ZmianaPraw.AplikacjePrawaRow();
                    apl_prawaRow.ID_APLIKACJI = (Guid)dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"];
                    apl_prawaRow.NAZWA = dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["NAZWA"].ToString();

                    // The new right starts equal to the old one, so by default the change keeps
                    // exactly the rights held on the change date.
                    if ((bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_STARE"] == true)
                    {
                        apl_prawaRow.PRAWO_NOWE = true;
                        apl_prawaRow.PRAWO_STARE = true;
                    }
                    else
                    {
                        apl_prawaRow.PRAWO_NOWE = false;
                        apl_prawaRow.PRAWO_STARE = false;
                    }

                    apl_prawa.Add(apl_prawaRow);
                }
                // Records which position the application list was built for, next to the list
                // itself.
                wsp_cpRow.ID_STANOWISKA_APLIKACJI = wsp_cpRow.ID_STANOWISKA;

                // Replaces any earlier list. The checkbox state for applications is read from this
                // session key.
                Session["WSP_CP_APLIKACJE_PRAWA"] = apl_prawa;
            }
        }

        /// <summary>
        /// Odczyt danych na temat starych jednostek
        /// </summary>
        private void OdswiezStareJednostki()
        {
            // Same flow as OdswiezStareAplikacje, but for organisational units, with the result
            // stored under WSP_CP_MPZ_PRAWA.
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wsp_cpRow = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)(Session["WSP_CP_ROW"]);

                SqlCommand cmdAplStare = new SqlCommand
                {
                    CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_MPZ_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn,
                    Parameters =
                    {
                        {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                        {"@P_ID_ZMIANY", SqlDbType.UniqueIdentifier},
                        {"@P_AKTYWNE", SqlDbType.Char, 1},
                        {"@P_MPZ", SqlDbType.Char, 1}
                    }
                };
                // Both character flags are fixed to "T" for this read. @P_ID_FIRMY comes straight
                // from session.
                cmdAplStare.Parameters["@P_MPZ"].Value = "T";
                cmdAplStare.Parameters["@P_ID_ZMIANY"].Value = wsp_cpRow.ID_ZMIANY;
                cmdAplStare.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmdAplStare.Parameters["@P_AKTYWNE"].Value = "T";
                string strBlad = "";
                if (!Data.GetTable(cmdAplStare, dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref strBlad))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek: " + strBlad);
                    return;
                }

                ListaPrawMpz lpmpz = new ListaPrawMpz();
                // Gets the unit rights of the person in ID_KTH_ALT. On failure, strBlad holds the
                // message and the method returns.
                if (SYNORIXMetody.MpzPrawaPobierz(ref lpmpz, wsp_cpRow.ID_KTH_ALT.ToString(), ref strBlad))
                {
                    for (int i = 0; i < lpmpz.Count; i++)
                    {
                        DateTime dataOd = DateTime.MinValue;
                        DateTime dataDo = DateTime.MinValue;

                        // Empty or unparseable dates stay at MinValue, with the same meaning as in
                        // the application loop.
                        if (lpmpz[i].DataOd != "")
                        {
                            try
                            {
                                dataOd = Wspolne.StringToDateTime(lpmpz[i].DataOd);
                            }
                            catch
                            { }
                        }
                        if (lpmpz[i].DataDo != "")
                        {
                            try
                            {
                                dataDo = Wspolne.StringToDateTime(lpmpz[i].DataDo);
                            }
                            catch
                            { }
                        }
                        // Same validity window as for applications: started by the change date and
                        // not ended before it.
                        if (dataOd <= wsp_cpRow.DATA_ZMIANY)
                        {
                            if (((dataDo != DateTime.MinValue) && (dataDo >= wsp_cpRow.DATA_ZMIANY)) || (dataDo == DateTime.MinValue))
                            {
                                //Pobierz stare jednostki
                                for (int j = 0; j < dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; j++)
                                    if (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[j]["KOD_UZYJ"].ToString().ToUpper() == lpmpz[i].Mpz.ToUpper())
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[j]["PRAWO_STARE"] = 1;
                            }
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(strBlad);
                    return;
                }

                ArrayList laMpzPrawo = new ArrayList();

                for (int i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; i++)
                {
                    // One entry per unit row, carrying its ID, name and code.
                    ZmianaPraw.JednostkiPrawaRow jw = new ZmianaPraw.JednostkiPrawaRow();
                    jw.ID_MPZ = (Guid)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["ID_MPZ"];
                    jw.NAZWA = dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["NAZWA"].ToString();
                    jw.KOD_MPZ = dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString();

                    // As with applications, the new right starts equal to the old flag.
                    if ((bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_STARE"] == true)
                    {
                        jw.PRAWO_NOWE = true;
                        jw.PRAWO_STARE = true;
                    }
                    else
                    {
                        jw.PRAWO_NOWE = false;
                        jw.PRAWO_STARE = false;
                    }

                    // Copied from the procedure's result unchanged, for each unit row.
                    if ((bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE_ENABLED"] == true)
                    {
                        jw.PRAWO_NOWE_ENABLED = true;
                    }
                    else
                    {
                        jw.PRAWO_NOWE_ENABLED = false;
                    }

                    laMpzPrawo.Add(jw);
                }                
                // Records which unit the rights list was built for.
                wsp_cpRow.ID_MPZ_PRAW = wsp_cpRow.ID_MPZ;

                // Overwrites the previous unit rights list in session.
                Session["WSP_CP_MPZ_PRAWA"] = laMpzPrawo;
            }
        }

        /// <summary>
        /// Odczyt grupy schematów przypisanych do stanowiska
        /// </summary>
        private void UstawSchemat()
        {
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wsp_cpRow = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaCPRow)(Session["WSP_CP_ROW"]);

                // The reset is followed by UstawGrupeUprawnien. It gets the new position, the
                // person ID and the change date, and writes the group ID into ID_SCHEMATU through
                // ref.
                string strBlad = "";

                //Wyzeruj grupę schematu UP przed odczytem
                wsp_cpRow.ID_SCHEMATU = Guid.Empty;

                //Odczytaj schemat uprawnień do aplikacji
                ZmianaPraw.UstawGrupeUprawnien(wsp_cpRow.ID_STANOWISKA_NEW, ref wsp_cpRow.ID_SCHEMATU, wsp_cpRow.ID_KTH_ALT, wsp_cpRow.DATA_ZMIANY, ref strBlad);
                // Failure is detected only by a non-empty strBlad, not by a return value. The page
                // keeps running after the message is shown.
                if (strBlad != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu schematów uprawnień: " + strBlad);
                }
            }
        }

        /// <summary>
        /// Odczytaj maile od PZ
        /// </summary>
        private void OdswiezMailePZ()
        {
            string strBlad = "";
            // Stays true when there is no session row, so WYBRANY alone then decides the default
            // ticks.
            bool isZarzadzajacy = true;

            SqlCommand cmdLista = new SqlCommand();
            cmdLista.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_FUNKCJE_MAIL_LIST]";
            cmdLista.CommandType = CommandType.StoredProcedure;
            cmdLista.Connection = conn;
            cmdLista.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmdLista.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdLista.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
            cmdLista.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
            // Function code "PZ" selects this list. OdswiezMaileZarz calls the same procedure with
            // "ZA".
            cmdLista.Parameters["@P_KOD_FUNKCJI"].Value = "PZ";
            cmdLista.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wsp_cpRow = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmdLista.Parameters["@P_ID_ZMIANY"].Value = wsp_cpRow.ID_ZMIANY;
                // An empty unit ID is sent as SQL NULL rather than as an all-zero GUID.
                if (wsp_cpRow.ID_MPZ == Guid.Empty)
                {
                    cmdLista.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmdLista.Parameters["@P_ID_MPZ"].Value = wsp_cpRow.ID_MPZ;
                }

                // Default ticks apply only when DO_PZ_ZA is exactly "PZ". A null or any other
                // value turns them off.
                if ((wsp_cpRow.DO_PZ_ZA == null) || (wsp_cpRow.DO_PZ_ZA != "PZ"))
                {
                    isZarzadzajacy = false;
                }
            }
            else
                cmdLista.Parameters["@P_ID_ZMIANY"].Value = DBNull.Value;

            DataTable dtLista = new DataTable();
            // On failure the method returns before the list is cleared, so the old items stay
            // visible.
            if (!Data.GetTable(cmdLista, dtLista, ref strBlad))
            {
                lblError.Text = Wspolne.FormatJQueryError(strBlad);
                return;
            }

            ArrayList alWybrane = new ArrayList();
            // An earlier selection saved in session takes priority over the defaults from the
            // database.
            if (Session["WSP_CP_ADRESACI_PZ"] != null)
            {
                alWybrane = (ArrayList)Session["WSP_CP_ADRESACI_PZ"];
            }

            // Clearing first keeps repeated calls from adding the same items twice.
            cblPZ.Items.Clear();
            if (dtLista.Rows.Count > 0)
            {
                for (int i = 0; i < dtLista.Rows.Count; i++)
                {
                    // The item text is the e-mail address inside a small tag, and the item value
                    // is the user ID used for matching.
                    ListItem li = new ListItem("<small>" + dtLista.Rows[i]["EMAIL"].ToString() + "</small>", dtLista.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    //Jeśli nie anulowano zmian i istnieje taki wybór to zaznacz go
                    if (alWybrane.Count > 0)
                    {
                        // With a saved selection, WYBRANY is ignored. A saved list holding one
                        // user ID ticks only that user's item, matched without regard to case.
                        li.Selected = false;
                        for (int j = 0; j < alWybrane.Count; j++)
                        {
                            if (li.Value.ToString().ToUpper() == alWybrane[j].ToString().ToUpper())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                        li.Selected = ((dtLista.Rows[i]["WYBRANY"].ToString() == "T") && (isZarzadzajacy));
                    cblPZ.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Odczytaj maile od Zarządu
        /// </summary>
        private void OdswiezMaileZarz()
        {
            // Mirrors OdswiezMailePZ for the "ZA" function, with its own checkbox list and session
            // key.
            string strBlad = "";
            bool isZarzadzajacy = true;

            SqlCommand cmdLista = new SqlCommand();
            cmdLista.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_FUNKCJE_MAIL_LIST]";
            cmdLista.CommandType = CommandType.StoredProcedure;
            cmdLista.Connection = conn;
            cmdLista.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
            cmdLista.Parameters.Add(new SqlParameter("@P_KOD_FUNKCJI", SqlDbType.VarChar, 3));
            cmdLista.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier, 16));
            cmdLista.Parameters.Add(new SqlParameter("@P_ID_MPZ", SqlDbType.UniqueIdentifier, 16));
            // The "ZA" code selects the recipients for this list instead of "PZ".
            cmdLista.Parameters["@P_KOD_FUNKCJI"].Value = "ZA";
            cmdLista.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wsp_cpRow = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmdLista.Parameters["@P_ID_ZMIANY"].Value = wsp_cpRow.ID_ZMIANY;
                if (wsp_cpRow.ID_MPZ == Guid.Empty)
                {
                    cmdLista.Parameters["@P_ID_MPZ"].Value = DBNull.Value;
                }
                else
                {
                    cmdLista.Parameters["@P_ID_MPZ"].Value = wsp_cpRow.ID_MPZ;
                }

                // Default ticks here require DO_PZ_ZA to be exactly "ZA", so at most one of the
                // two lists uses defaults.
                if ((wsp_cpRow.DO_PZ_ZA == null) || (wsp_cpRow.DO_PZ_ZA != "ZA"))
                {
                    isZarzadzajacy = false;
                }
            }
            else
                cmdLista.Parameters["@P_ID_ZMIANY"].Value = DBNull.Value;

            DataTable dtLista = new DataTable();
            if (!Data.GetTable(cmdLista, dtLista, ref strBlad))
            {
                lblError.Text = Wspolne.FormatJQueryError(strBlad);
                return;
            }

            ArrayList alWybrane = new ArrayList();
            // A saved selection under WSP_CP_ADRESACI_ZA overrides the WYBRANY column.
            if (Session["WSP_CP_ADRESACI_ZA"] != null)
            {
                alWybrane = (ArrayList)Session["WSP_CP_ADRESACI_ZA"];
            }

            // Cleared only after a successful read, so a failed read keeps the earlier items.
            cblZarz.Items.Clear();
            if (dtLista.Rows.Count > 0)
            {
                for (int i = 0; i < dtLista.Rows.Count; i++)
                {
                    ListItem li = new ListItem("<small>" + dtLista.Rows[i]["EMAIL"].ToString() + "</small>", dtLista.Rows[i]["ID_UZYTKOWNIKA"].ToString());
                    //Jeśli nie anulowano zmian i istnieje taki wybór to zaznacz go
                    if (alWybrane.Count > 0)
                    {
                        li.Selected = false;
                        for (int j = 0; j < alWybrane.Count; j++)
                        {
                            if (li.Value.ToString().ToUpper() == alWybrane[j].ToString().ToUpper())
                            {
                                li.Selected = true;
                                break;
                            }
                        }
                    }
                    else
                        li.Selected = ((dtLista.Rows[i]["WYBRANY"].ToString() == "T") && (isZarzadzajacy));
                    cblZarz.Items.Add(li);
                }
            }
        }

        #endregion

        #region "Dodatkowe funkcje"
        /// <summary>
        /// Ticks an item only when the two lists together hold exactly one item and it is not
        /// ticked. For example, an empty PZ list and a one-item ZA list with nothing ticked leads
        /// to that ZA item being selected.
        /// </summary>
        private void ZaznaczPZZAJesliJeden()
        {
            bool isPZ = false;
            bool isZA = false;
            bool foundPZ = false;
            bool foundZA = false;
            // isPZ means the list has items. foundPZ means none of them is ticked, because
            // SelectedValue is empty when no item is selected.
            if (cblPZ != null)
            {
                if (cblPZ.Items?.Count > 0)
                {
                    isPZ = true;
                    if (string.IsNullOrWhiteSpace(cblPZ.SelectedValue))
                    {
                        foundPZ = true;
                    }
                } 
            }
            if (cblZarz != null)
            {
                if (cblZarz.Items?.Count > 0)
                {
                    isZA = true;
                    if (string.IsNullOrWhiteSpace(cblZarz.SelectedValue))
                    {
                        foundZA = true;
                    }
                }
            }

            // When the PZ list has unticked items, the ZA branch is never reached. That is
            // harmless, because the ZA branch needs an empty PZ list anyway.
            if (isPZ && foundPZ)
            {
                // A single PZ item is ticked only when the ZA list is empty. With two lists in
                // play, the choice is left to the user.
                if (cblPZ.Items.Count == 1 && isZA == false)
                {
                    cblPZ.Items[0].Selected = true;
                }
            }
            else
            {
                if (isZA && foundZA)
                {
                    // The mirror rule: the single ZA item is ticked only when the PZ list has no
                    // items.
                    if (cblZarz.Items.Count == 1 && isPZ == false)
                    {
                        cblZarz.Items[0].Selected = true;
                    }
                }
            }  
        }
        #endregion
    }
}
