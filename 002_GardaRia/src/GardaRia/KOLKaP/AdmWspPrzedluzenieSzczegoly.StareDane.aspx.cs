/*
 * Loads the current terms of the agreement being extended and seeds the extension's "new" fields
 * with the same values, so the user starts from a copy of the old terms. OdswiezStare reads the
 * old conditions through cmdStare for the request's ID_UMOWY. It fills paired old and new text
 * boxes and ViewState, copies ids, flags, dates and limits into the PrzedluzenieRow found in
 * Session["WSP_PU_ROW"], and then looks up the position's limits. OdswiezStareAplikacje and
 * OdswiezStareJednostki read ID_KTH_ALT, DATA_PRZEDLUZENIA, ID_STANOWISKA and ID_MPZ from that
 * row, which OdswiezStare sets. From these they build rights lists in session that mark what the
 * person held on the extension date. OdswiezSOkresyUmow fills the period drop-down from the row's
 * ID_UMOWY_SLOWNIK and selects the stored period.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using System.DirectoryServices.AccountManagement;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {
        #region OdswiezStare
        /// <summary>
        /// Works only from the first row of AK_STARE_WARUNKI_LIST. Each value is written twice,
        /// once to a read-only "old" control and once to its "New" counterpart, and ids also go to
        /// ViewState and, when present, to the session row. Errors from the query or from any
        /// conversion end up in lblError rather than escaping.
        /// </summary>
        private void OdswiezStare()
        {
            // Empty input and "&nbsp;" are both treated as no agreement. A value that is not a
            // valid Guid throws inside the try and is shown as an error.
            if (Request["ID_UMOWY"] != null && Request["ID_UMOWY"] != "" && Request["ID_UMOWY"] != "&nbsp;")
            {
                // One try covers every step below, including the session-row casts and the limits
                // lookup. A failed cast on any column stops the method part way, and controls
                // already filled keep their new text.
                try
                {
                    string err = "";
                    // The Guid is set on the shared cmdStare parameter each call, replacing
                    // whatever value a previous call left there.
                    cmdStare.Parameters["@P_ID_UMOWY"].Value = new Guid(Request["ID_UMOWY"]);
                    // GetTable fills the typed table and reports failure by returning false with
                    // the message in err. Returning here skips both the old-terms block and the
                    // limits lookup.
                    if (!DataMod.Data.GetTable(cmdStare, dsPrzedluzenie.AK_STARE_WARUNKI_LIST, ref err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(err);
                        return;
                    }
                    // With zero rows every control and the session row keep their previous values,
                    // but the limits section further down still runs.
                    if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows.Count > 0)
                    {
                        // The cast succeeds only when KWOTA is a boxed decimal. For 1234.5 it
                        // shows "1234.50", with the decimal separator of the current culture.
                        try
                        {
                            tbKwota.Text = ((decimal)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"]).ToString("0.00");
                        }
                        catch
                        {
                            // Reached for DBNull or a non-decimal type: DBNull prints as an empty
                            // string, and other types print in their default form.
                            tbKwota.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"].ToString();
                        }

                        // JEDNOSTKA and STANOWISKO are shown as text; the ids behind them are
                        // stored separately below.
                        tbJednostka.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                        tbStanowisko.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();

                        // The New boxes start equal to the old ones, so an untouched form proposes
                        // unchanged terms.
                        tbJednostkaNew.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["JEDNOSTKA"].ToString();
                        tbEtat.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT_STRING"].ToString();
                        tbEtatNew.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT_STRING"].ToString();

                        tbUmowa.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["UMOWA"].ToString();
                        tbUmowaNew.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["UMOWA"].ToString();

                        // Each ViewState id is written only when the column is not null. A null
                        // column leaves any value stored by an earlier postback in place.
                        if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] != DBNull.Value)
                        {
                            // A non-null value of any type other than Guid throws here and lands
                            // in the outer catch.
                            ViewState["ID_MPZ_NEW"] = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                        }
                        if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"] != DBNull.Value)
                        {
                            ViewState["ID_STANOWISKA_NEW"] = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                        }
                        if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"] != DBNull.Value)
                        {
                            ViewState["ID_UMOWY_SLOWNIK_NEW"] = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"];
                        }

                        // Same formatting and fallback as tbKwota, so both amount boxes show
                        // identical text.
                        try
                        {
                            tbKwotaNew.Text = ((decimal)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"]).ToString("0.00");
                        }
                        catch
                        {
                            tbKwotaNew.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"].ToString();
                        }

                        tbStanowiskoNew.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["STANOWISKO"].ToString();

                        // The extension starts the day after the old end date, for example the
                        // last day of a month gives the first day of the next. ToShortDateString
                        // uses the current culture's format, and a null end date leaves
                        // tbDataRozpoczecia unchanged.
                        if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["DATA_ZAKONCZENIA"] is DateTime)
                        {
                            tbDataRozpoczecia.Text = ((DateTime)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["DATA_ZAKONCZENIA"]).AddDays(1).ToShortDateString();
                        }

                        // Without a session row only the controls and ViewState are filled, and
                        // the limit boxes for old values stay untouched.
                        if (Session["WSP_PU_ROW"] != null)
                        {
                            // The later rights methods read DATA_PRZEDLUZENIA, ID_KTH_ALT and the
                            // ids set on this row.
                            PrzedluzenieRow wupuRow = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                            // Same day-after rule as the start-date box. OdswiezStareAplikacje and
                            // OdswiezStareJednostki use this date as the day on which existing
                            // rights must be active.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["DATA_ZAKONCZENIA"] is DateTime)
                            {
                                wupuRow.DATA_PRZEDLUZENIA = ((DateTime)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["DATA_ZAKONCZENIA"]).AddDays(1);
                            }

                            // The type tests leave NEW_KWOTA and the id pairs untouched when the
                            // column is DBNull, so earlier values on the row survive.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"] is decimal)
                            {
                                wupuRow.NEW_KWOTA = (decimal)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KWOTA"];
                            }
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"] is Guid)
                            {
                                // Old and new ids get the same value; they differ only if
                                // something changes the New field later.
                                wupuRow.ID_MPZ = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                                wupuRow.ID_MPZ_NEW = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_MPZ"];
                            }
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"] is Guid)
                            {
                                wupuRow.ID_STANOWISKA = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                                wupuRow.ID_STANOWISKA_NEW = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_STANOWISKA"];
                            }
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"] is Guid)
                            {
                                wupuRow.ID_UMOWY_SLOWNIK = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"];
                                wupuRow.ID_UMOWY_SLOWNIK_NEW = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_UMOWY_SLOWNIK"];
                            }
                            // These flag columns are copied as text, so DBNull becomes an empty
                            // string rather than leaving the field unchanged.
                            wupuRow.PRACA = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["PRACA"].ToString();
                            wupuRow.ZLECENIE = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ZLECENIE"].ToString();
                            wupuRow.DZIELO = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["DZIELO"].ToString();
                            wupuRow.FAKTURA = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["FAKTURA"].ToString();
                            wupuRow.MENADZERSKA = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["MENADZERSKA"].ToString();
                            wupuRow.KJ = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KJ"].ToString();
                            wupuRow.PZ = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["PZ"].ToString();
                            wupuRow.ZARZAD = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ZARZAD"].ToString();
                            wupuRow.AP = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["AP"].ToString();
                            wupuRow.PAK = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["PAK"].ToString();
                            wupuRow.AK = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["AK"].ToString();
                            wupuRow.DO_OPINII_ZARZ_PO_KJ = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["DO_OPINII_ZARZ_PO_KJ"].ToString();

                            // Parsing through ToString accepts either a Guid column or
                            // Guid-formatted text. Other text throws and is reported by the outer
                            // catch.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"] != DBNull.Value)
                            {
                                wupuRow.ID_KTH_ALT = new Guid(dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"].ToString());
                            }

                            // The etat fraction is copied only when ID_KTH_ALT is also present. A
                            // row with ULAMEK_ETAT but no ID_KTH_ALT leaves both fraction fields
                            // as they were.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_KTH_ALT"] != DBNull.Value && dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT"] != DBNull.Value)
                            {
                                wupuRow.ULAMEK_ETAT = (decimal)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT"];
                                wupuRow.ULAMEK_ETAT_NEW = (decimal)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ULAMEK_ETAT"];
                            }

                            // ID_ETATU goes both to ViewState and to the session row, unlike the
                            // other ids, which go to one or the other in separate blocks.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_ETATU"] != DBNull.Value)
                            {
                                ViewState["ID_ETATU_NEW"] = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_ETATU"];
                                wupuRow.ID_ETATU_NEW = (Guid)dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["ID_ETATU"];
                            }

                            // The value is converted through its text with the current culture in
                            // both directions. A TELEFON of 50 becomes 50 on the row and "50.00"
                            // in the box.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"] != System.DBNull.Value)
                            {
                                wupuRow.TELEFON_OLD = Convert.ToDecimal(dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString());
                                tbLimitTelefonOld.Text = Convert.ToDecimal(dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString()).ToString("0.00");
                            }
                            else
                            {
                                // DBNull shows as an empty box and leaves TELEFON_OLD unchanged.
                                tbLimitTelefonOld.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON"].ToString();
                            }
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"] != System.DBNull.Value)
                            {
                                wupuRow.TELEFON_MODEM_OLD = Convert.ToDecimal(dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString());
                                tbLimitTelefonModemOld.Text = Convert.ToDecimal(dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString()).ToString("0.00");
                            }
                            else
                            {
                                tbLimitTelefonModemOld.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["TELEFON_MODEM"].ToString();
                            }
                            // Convert.ToInt32 needs the column text to be a whole number,
                            // otherwise it throws FormatException into the outer catch. Both
                            // branches display the raw text.
                            if (dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"] != System.DBNull.Value)
                            {
                                wupuRow.KILOMETRY_OLD = Convert.ToInt32(dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString());
                                tbLimitKilometrowOld.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString();
                            }
                            else
                            {
                                tbLimitKilometrowOld.Text = dsPrzedluzenie.AK_STARE_WARUNKI_LIST.Rows[0]["KILOMETRY"].ToString();
                            }
                        }
                    }

                    /** Odswiezenie nowych limitow **/
                    if (Session["WSP_PU_ROW"] != null)
                    {
                        // Runs whether or not the old-terms query returned rows, so an empty
                        // result still refreshes limits from ids already held on the session row.
                        PrzedluzenieRow wupuRow = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                        // A new command is built on each call over the page's conn, so its
                        // parameters start empty every time.
                        SqlCommand cmdAkStanowiskaLimity = new SqlCommand();
                        cmdAkStanowiskaLimity.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
                        cmdAkStanowiskaLimity.CommandType = System.Data.CommandType.StoredProcedure;
                        cmdAkStanowiskaLimity.Connection = conn;
                        cmdAkStanowiskaLimity.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                        cmdAkStanowiskaLimity.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));
                        // Picks the position id in order New, then old, then database null. For
                        // example, an empty ID_STANOWISKA_NEW with a set ID_STANOWISKA queries the
                        // old position.
                        if (wupuRow.ID_STANOWISKA_NEW != Guid.Empty)
                        {
                            cmdAkStanowiskaLimity.Parameters["@P_ID_STANOWISKA"].Value = wupuRow.ID_STANOWISKA_NEW;
                        }
                        else if (wupuRow.ID_STANOWISKA != Guid.Empty)
                        {
                            cmdAkStanowiskaLimity.Parameters["@P_ID_STANOWISKA"].Value = wupuRow.ID_STANOWISKA;
                        }
                        else
                        {
                            cmdAkStanowiskaLimity.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                        }

                        // A fresh table per call means limits from an earlier position are never
                        // mixed in.
                        DataTable dt = new DataTable();
                        string mlerr = "";

                        if (!DataMod.Data.GetTable(cmdAkStanowiskaLimity, dt, ref mlerr))
                        {
                            lblError.Text = Wspolne.FormatJQueryError(mlerr);
                            return;
                        }

                        // Only the first row is used. A null limit column leaves the matching New
                        // box with its previous text.
                        if (dt.Rows.Count > 0)
                        {
                            if (dt.Rows[0]["TELEFON_MAX"] != System.DBNull.Value)
                            {
                                tbLimitTelefonNew.Text = Convert.ToDecimal(dt.Rows[0]["TELEFON_MAX"].ToString()).ToString("0.00");
                            }
                            if (dt.Rows[0]["TELEFON_MODEM_MAX"] != System.DBNull.Value)
                            {
                                tbLimitTelefonModemNew.Text = Convert.ToDecimal(dt.Rows[0]["TELEFON_MODEM_MAX"].ToString()).ToString("0.00");
                            }
                            if (dt.Rows[0]["KILOMETRY_MAX"] != System.DBNull.Value)
                            {
                                // KILOMETRY_MAX is shown as a whole number with "0", so 1500
                                // prints as "1500".
                                tbLimitKilometrowNew.Text = Convert.ToInt32(dt.Rows[0]["KILOMETRY_MAX"].ToString()).ToString("0");
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception from the steps above is reduced to its message and shown in
                    // lblError.
                    lblError.Text = Wspolne.FormatJQueryError(ex.Message);
                }
            }

        }
        #endregion

        #region OdswiezStareAplikacje
        /// <summary>
        /// Builds the list of applications available for the extension and marks those the person
        /// held on DATA_PRZEDLUZENIA. Each right starts as kept, and the list is stored in
        /// Session["WSP_PU_APLIKACJE_PRAWA"]. Nothing happens without a session row.
        /// </summary>
        private void OdswiezStareAplikacje()
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow wupuRow = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                // The collection initializer calls Parameters.Add(name, type) for each pair, so
                // both parameters exist before their values are set below.
                SqlCommand cmdUmOAp = new SqlCommand()
                {
                    CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_APLIKACJE_LIST",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = conn,
                    Parameters = {
                            { "@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier },
                            { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier }
                        }
                };

                cmdUmOAp.Parameters["@P_ID_PRZEDLUZENIA"].Value = wupuRow.ID_PRZEDLUZENIA;
                cmdUmOAp.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

                string cult_err = "";
                // The result goes into AK_ZMIANA_WARUNKOW_APLIKACJE_LIST. A failure shows the
                // prefixed message and leaves the session list untouched.
                if (!DataMod.Data.GetTable(cmdUmOAp, dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref cult_err))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji: " + cult_err);
                    return;
                }

                SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji listPrawDoAplik = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji();
                // The current application rights come from the SYNORIX service keyed by ID_KTH_ALT. A
                // Guid.Empty id is sent as its text form like any other id.
                if (SYNORIXMetody.AplikacjaPracownikPobierz(ref listPrawDoAplik, wupuRow.ID_KTH_ALT.ToString(), ref cult_err))
                {
                    // An empty or unparsable date stays DateTime.MinValue, which the checks below
                    // treat as an open start or an open end.
                    for (int i = 0; i < listPrawDoAplik.Count; i++)
                    {
                        DateTime dateOd = DateTime.MinValue;
                        DateTime dateDo = DateTime.MinValue;
                        if (listPrawDoAplik[i].DataOd != "")
                        {
                            try
                            {
                                dateOd = Wspolne.StringToDateTime(listPrawDoAplik[i].DataOd);
                            }
                            catch
                            {

                            }
                        }
                        if (listPrawDoAplik[i].DataDo != "")
                        {
                            try
                            {
                                dateDo = Wspolne.StringToDateTime(listPrawDoAplik[i].DataDo);
                            }
                            catch
                            {

                            }
                        }
                        // A right counts when it began on or before the extension date. A missing
                        // DataOd is MinValue and always passes.
                        if (dateOd <= wupuRow.DATA_PRZEDLUZENIA)
                        {
                            // It must also end on or after that date, or have no end. With
                            // extension date D, a right ending on D is kept (the end is inclusive)
                            // and one ending the day before is skipped.
                            if ((dateDo != DateTime.MinValue && dateDo >= wupuRow.DATA_PRZEDLUZENIA) || dateDo == DateTime.MinValue)
                            {
                                // Ids are compared as upper-cased text, so letter case differs
                                // harmlessly. Every row whose ID_APLIKACJI matches is flagged.
                                for (int j = 0; j < dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; j++)
                                {
                                    if (dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[j]["ID_APLIKACJI"].ToString().ToUpper() == listPrawDoAplik[i].IuAplikacji.ToUpper())
                                    {
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[j]["PRAWO_STARE"] = 1;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // If the rights lookup fails, the table filled above stays as it is and the
                    // session list is not rebuilt.
                    lblError.Text = Wspolne.FormatJQueryError(cult_err);
                    return;
                }

                // Every table row becomes one entry, flagged or not. There is no try here, so an
                // exception reaches the caller.
                System.Collections.ArrayList nowePrawaAplikacje = new System.Collections.ArrayList();
                for (int i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; i++)
                {
                    Class.ZmianaPraw.AplikacjePrawaRow nP_Row = new Class.ZmianaPraw.AplikacjePrawaRow();
                    nP_Row.ID_APLIKACJI = (Guid)dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"];
                    nP_Row.NAZWA = dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["NAZWA"].ToString();

                    // The cast requires PRAWO_STARE to hold a bool on every row, including rows
                    // never flagged above. DBNull throws InvalidCastException.
                    if ((bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_STARE"])
                    {
                        // PRAWO_NOWE copies PRAWO_STARE, so by default the extension keeps exactly
                        // the current rights.
                        nP_Row.PRAWO_NOWE = true;
                        nP_Row.PRAWO_STARE = true;
                    }
                    else
                    {
                        nP_Row.PRAWO_NOWE = false;
                        nP_Row.PRAWO_STARE = false;
                    }

                    nowePrawaAplikacje.Add(nP_Row);
                }

                // Records the ID_STANOWISKA current at build time next to the list stored in
                // session.
                wupuRow.ID_STANOWISKA_APLIKACJI = wupuRow.ID_STANOWISKA;
                Session["WSP_PU_APLIKACJE_PRAWA"] = nowePrawaAplikacje;
            }
        }

        #endregion

        #region OdswiezStareJednostki
        /// <summary>
        /// Same pattern as OdswiezStareAplikacje, applied to MPZ units. Current rights are matched
        /// by unit code instead of id, and each entry also carries PRAWO_NOWE_ENABLED from the
        /// table. The list is stored in Session["WSP_PU_MPZ_PRAWA"].
        /// </summary>
        private void OdswiezStareJednostki()
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow wupuRow = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                SqlCommand cmdUmOJ = new SqlCommand()
                {
                    CommandText = "dbo.AK_PRZEDLUZENIE_UMOWY_MPZ_LIST",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = conn,
                    Parameters = {
                            { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                            { "@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier },
                            { "@P_AKTYWNE", System.Data.SqlDbType.Char, 1 },
                            { "@P_MPZ", System.Data.SqlDbType.Char, 1 }
                        }
                };
                // Both char flags are sent as "T"; their meaning is decided by the stored
                // procedure.
                cmdUmOJ.Parameters["@P_MPZ"].Value = "T";

                cmdUmOJ.Parameters["@P_ID_PRZEDLUZENIA"].Value = wupuRow.ID_PRZEDLUZENIA;
                cmdUmOJ.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmdUmOJ.Parameters["@P_AKTYWNE"].Value = "T";

                string cult_err = "";
                // Results go into AK_ZMIANA_WARUNKOW_MPZ_LIST. On failure the session list is not
                // rebuilt.
                if (!DataMod.Data.GetTable(cmdUmOJ, dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref cult_err))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek: " + cult_err);
                    return;
                }


                SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz listPrawaMpz = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz();
                // Rights for units are looked up by the same ID_KTH_ALT text as the application
                // rights.
                if (SYNORIXMetody.MpzPrawaPobierz(ref listPrawaMpz, wupuRow.ID_KTH_ALT.ToString(), ref cult_err))
                {
                    for (int i = 0; i < listPrawaMpz.Count; i++)
                    {
                        DateTime dateOd = DateTime.MinValue;
                        DateTime dateDo = DateTime.MinValue;
                        if (listPrawaMpz[i].DataOd != "")
                        {
                            try
                            {
                                dateOd = Wspolne.StringToDateTime(listPrawaMpz[i].DataOd);
                            }
                            catch
                            {

                            }
                        }
                        if (listPrawaMpz[i].DataDo != "")
                        {
                            try
                            {
                                dateDo = Wspolne.StringToDateTime(listPrawaMpz[i].DataDo);
                            }
                            catch
                            {

                            }
                        }
                        // Same date window as the application rights: started by the extension
                        // date, with an open or inclusive end.
                        if (dateOd <= wupuRow.DATA_PRZEDLUZENIA)
                        {
                            if ((dateDo != DateTime.MinValue && dateDo >= wupuRow.DATA_PRZEDLUZENIA) || dateDo == DateTime.MinValue)
                            {
                                for (int j = 0; j < dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; j++)
                                {
                                    // Matches on the KOD_UZYJ code text against Mpz, ignoring
                                    // case, so a unit is found by its code and not by ID_MPZ.
                                    if (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[j]["KOD_UZYJ"].ToString().ToUpper() == listPrawaMpz[i].Mpz.ToUpper())
                                    {
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[j]["PRAWO_STARE"] = 1;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError(cult_err);
                    return;
                }

                System.Collections.ArrayList nowePrawaMpz = new System.Collections.ArrayList();
                for (int i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; i++)
                {
                    Class.ZmianaPraw.JednostkiPrawaRow nP_Row = new Class.ZmianaPraw.JednostkiPrawaRow();
                    nP_Row.ID_MPZ = (Guid)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["ID_MPZ"];
                    nP_Row.NAZWA = dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["NAZWA"].ToString();
                    nP_Row.KOD_MPZ = dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString();

                    // Like the application list, PRAWO_NOWE starts equal to PRAWO_STARE, and a
                    // DBNull in either bool column throws on the cast.
                    if ((bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_STARE"])
                    {
                        nP_Row.PRAWO_NOWE = true;
                        nP_Row.PRAWO_STARE = true;
                    }
                    else
                    {
                        nP_Row.PRAWO_NOWE = false;
                        nP_Row.PRAWO_STARE = false;
                    }

                    // PRAWO_NOWE_ENABLED is passed through unchanged from the table, independent
                    // of the old right.
                    if ((bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE_ENABLED"])
                    {
                        nP_Row.PRAWO_NOWE_ENABLED = true;
                    }
                    else
                    {
                        nP_Row.PRAWO_NOWE_ENABLED = false;
                    }

                    nowePrawaMpz.Add(nP_Row);
                }

                // Records the ID_MPZ current at build time next to the list stored in session.
                wupuRow.ID_MPZ_PRAW = wupuRow.ID_MPZ;
                Session["WSP_PU_MPZ_PRAWA"] = nowePrawaMpz;
            }
        }
        #endregion

        #region OdswiezSOkresyUmow
        /// <summary>
        /// Fills ddlOkresyUmow with the periods for the session row's ID_UMOWY_SLOWNIK, adds a
        /// placeholder keyed by Guid.Empty, and selects the row's ID_OKRESU_UMOWY. UkryjOkresy runs
        /// at the end, except when the periods query fails.
        /// </summary>
        private void OdswiezSOkresyUmow()
        {
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow wupuRow = (PrzedluzenieRow)Session["WSP_PU_ROW"];

                // With an empty ID_UMOWY_SLOWNIK no query runs, and the table keeps whatever rows
                // it already holds before the placeholder is added.
                if (wupuRow.ID_UMOWY_SLOWNIK != Guid.Empty)
                {
                    cmdAkCzasyUmow.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = wupuRow.ID_UMOWY_SLOWNIK;
                    cmdAkCzasyUmow.Parameters["@P_BEZ_PROBNY"].Value = "T";

                    string aku_err = "";
                    // A failed query returns at once and skips UkryjOkresy at the end.
                    if (!DataMod.Data.GetTable(cmdAkCzasyUmow, dsPrzedluzenie.AK_CZASY_UMOW_LIST, ref aku_err))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(aku_err);
                        return;
                    }
                }

                // The placeholder's Guid.Empty value is what gets selected when no period has been
                // chosen yet.
                DsPrzedluzenie.AK_CZASY_UMOW_LISTRow nAku_Row = dsPrzedluzenie.AK_CZASY_UMOW_LIST.NewAK_CZASY_UMOW_LISTRow();
                nAku_Row["ID_OKRESU_UMOWY"] = Guid.Empty;
                nAku_Row["NAZWA"] = "-Wybierz okres-";
                nAku_Row["KOD"] = "";
                dsPrzedluzenie.AK_CZASY_UMOW_LIST.AddAK_CZASY_UMOW_LISTRow(nAku_Row);

                // The rebind makes the added placeholder row an item of the list.
                ddlOkresyUmow.DataBind();

                if (Session["WSP_PU_ROW"] != null)
                {
                    // DdlZawieraWartosc checks whether the stored period id is among the items;
                    // Guid.Empty matches the placeholder.
                    if (DataMod.Data.DdlZawieraWartosc(ddlOkresyUmow, wupuRow.ID_OKRESU_UMOWY))
                    {
                        ddlOkresyUmow.SelectedValue = wupuRow.ID_OKRESU_UMOWY.ToString();
                    }
                    else
                    {
                        // The stored period is not offered for this agreement type. A row with
                        // that id is added and the list rebound so the saved value stays
                        // selectable and visible instead of being lost.
                        DsPrzedluzenie.AK_CZASY_UMOW_LISTRow nAku_Row2 = dsPrzedluzenie.AK_CZASY_UMOW_LIST.NewAK_CZASY_UMOW_LISTRow();
                        nAku_Row2["ID_OKRESU_UMOWY"] = wupuRow.ID_OKRESU_UMOWY;
                        nAku_Row2["NAZWA"] = "Brak dla tej umowy";
                        nAku_Row2["KOD"] = "";
                        dsPrzedluzenie.AK_CZASY_UMOW_LIST.AddAK_CZASY_UMOW_LISTRow(nAku_Row2);

                        ddlOkresyUmow.DataBind();
                        // Setting SelectedValue to a value with no matching item throws in a
                        // DropDownList, which is why the extra row is bound first.
                        ddlOkresyUmow.SelectedValue = wupuRow.ID_OKRESU_UMOWY.ToString();
                    }
                }
                else
                {
                    ddlOkresyUmow.SelectedValue = Guid.Empty.ToString();
                }

            }
            // Runs after the list is filled, and also when there is no session row.
            UkryjOkresy();
        }
        #endregion
    }
}
