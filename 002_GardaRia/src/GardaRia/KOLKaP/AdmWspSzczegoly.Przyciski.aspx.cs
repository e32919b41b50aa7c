/*
 * Sets up the action buttons and editable fields of the details page for one record, and handles
 * the page's button clicks. The record is kept in Session["WSP_ROW"] and its stage object in
 * Session["WSP_ETAP"]. UstawPrzyciski first hides or disables every action control, then turns
 * some back on depending on Session["WSP_AKCJA"], the row's STATUS_KOD, the stage KOD and the
 * row's "T" role flags. Along the way it calls UstawDoPrzegladaj to lock fields and
 * KolejnyEtapAktualizuj to pick the accept button's caption. WarunkiZatrudnienia checks the new
 * amount and headcount against limits returned by a query. Most click handlers copy the form into
 * session with ZapiszDoSesji, validate, save, write rights inside a SQL transaction, then clear
 * the session keys and redirect to the list page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspSzczegoly : System.Web.UI.Page
    {
        #region Private functions

        /// <summary>
        /// Checks the session row against the amount range and headcount limit returned by
        /// cmdGrupyZaszeregowaniaStanowiskaKwoty. It returns false only when the query or a
        /// conversion fails, and then lblError holds the message. A true result with miesciSie or
        /// niePrzekraczLiczby cleared means a limit was crossed. This method only ever sets the ref
        /// flags to false, so callers must pass them in as true. Session["WSP_ROW"] must be set
        /// before the call, because the row is read straight away.
        /// </summary>
        private bool WarunkiZatrudnienia(ref bool miesciSie, ref bool niePrzekraczLiczby)
        {
            Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

            // Guid.Empty and DateTime.MinValue mark unset values on the row. Each one is sent as
            // DBNull, so the query receives SQL NULL instead of an empty GUID or a year-1 date.
            if (wsp.ID_STANOWISKA_NEW != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_STANOWISKA"].Value = wsp.ID_STANOWISKA_NEW;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;

            if (wsp.ID_UMOWY_SLOWNIK != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = wsp.ID_UMOWY_SLOWNIK;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = DBNull.Value;

            if (wsp.DATA_ZMIANY != DateTime.MinValue)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = wsp.DATA_ZMIANY;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = DBNull.Value;

            if (wsp.ID_MPZ_NEW != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_MPZ"].Value = wsp.ID_MPZ_NEW;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_MPZ"].Value = DBNull.Value;

            if (wsp.ID_UMOWY != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_OLD"].Value = wsp.ID_UMOWY;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_OLD"].Value = DBNull.Value;

            // The work-time fraction scales both the amount limits and the headcount. A value of 0
            // on the row means unset and falls back to a full 1. For example, ULAMEK_ETAT_NEW 0.5
            // with KWOTA_MIN 4000 gives a floor of 2000.
            decimal etat = 1;
            if (wsp.ULAMEK_ETAT_NEW != 0)
                etat = wsp.ULAMEK_ETAT_NEW;

            string blad = "";
            // GetTable fills the typed table in dsWspolpraca. On failure, blad carries the text
            // that is shown in lblError.
            if (!Data.GetTable(cmdGrupyZaszeregowaniaStanowiskaKwoty, dsWspolpraca.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY, ref blad))
            {
                this.lblError.Text = Wspolne.FormatJQueryError(blad);
                return false;
            }
            else
            {
                // When the query returns no rows, the amount check is skipped and miesciSie keeps
                // its incoming value. Only the first row is consulted.
                if (dsWspolpraca.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows.Count > 0)
                {
                    //czy miesci sie w widelkach wynagrodzenia
                    if (dsWspolpraca.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"] != DBNull.Value)
                    {
                        // The cell is converted through its string form, and Convert.ToDecimal
                        // parses a string with the current culture. A value that does not parse
                        // lands in the catch, which aborts the whole check with false.
                        try
                        {
                            decimal kwota_min = Convert.ToDecimal(dsWspolpraca.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"].ToString());
                            // Worked case: KWOTA_NEW 1900, KWOTA_MIN 4000 and etat 0.5 give 1900 <
                            // 2000, so miesciSie becomes false. An amount exactly equal to the
                            // floor still fits.
                            if (wsp.KWOTA_NEW < (kwota_min * etat))
                            {
                                miesciSie = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej: " + ex.ToString());
                            return false;
                        }
                    }
                    if (dsWspolpraca.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"] != DBNull.Value)
                    {
                        try
                        {
                            decimal kwota_max = Convert.ToDecimal(dsWspolpraca.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"].ToString());
                            // The upper bound is inclusive in the same way. With KWOTA_MAX 6000
                            // and etat 0.5, an amount of 3000 fits and 3001 does not.
                            if (wsp.KWOTA_NEW > (kwota_max * etat))
                            {
                                miesciSie = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej: " + ex.ToString());
                            return false;
                        }
                    }

                }

                // The headcount values are read from the command's own parameter collection, not
                // from the result rows, so this block relies on what those parameters hold after
                // GetTable ran the command. DBNull in @P_LICZBA_PRACOWNIKOW means there is no
                // limit, and niePrzekraczLiczby stays untouched.
                if (cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_PRACOWNIKOW"].Value != DBNull.Value)
                {
                    try
                    {
                        // A missing employed count is treated as zero, so only the new fraction is
                        // compared with the limit.
                        decimal liczbaZatr = 0;
                        decimal liczba = Convert.ToDecimal(cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_PRACOWNIKOW"].Value.ToString());
                        if (cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_ZATRUDNONYCH"].Value != DBNull.Value)
                        {
                            // The inner catch returns its own message before the outer catch can
                            // run, so the error text tells which of the two parameters failed to
                            // convert.
                            try
                            {
                                liczbaZatr = Convert.ToDecimal(cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_ZATRUDNONYCH"].Value.ToString());
                            }
                            catch (Exception ex)
                            {
                                this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania liczby zatrudnionych: " + ex.ToString());
                                return false;
                            }
                        }
                        // The new fraction is added to those already employed. Example: limit 3,
                        // employed 2.5 and etat 1 give 3.5 > 3, so the flag is cleared. With etat
                        // 0.5 the total is exactly 3 and passes.
                        if (liczbaZatr + etat > liczba)
                        {
                            niePrzekraczLiczby = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania liczby pracowników: " + ex.ToString());
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The parameterless form locks everything, including the three new-limit fields.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            UstawDoPrzegladaj(true);
        }

        /// <summary>
        /// Puts the page into read-only mode: it hides the action and picker buttons, disables the
        /// data fields, and hides the opinion panels and recipient labels. It never enables a
        /// button or field, so callers must turn on whatever they need after this call, as
        /// UstawPrzyciski does. With limityTez false, the new-limit fields keep their current
        /// Enabled state, so a caller can leave them editable.
        /// </summary>
        private void UstawDoPrzegladaj(bool limityTez)
        {
            this.btnAkceptuj.Visible = false;

            this.btnWydrukowana.Visible = false;
            this.btnPodpisana.Visible = false;
            this.btnAnulowana.Visible = false;

            this.btnZapisz.Visible = false;

            this.btnStanowisko.Visible = false;
            this.btnJednostka.Visible = false;
            this.btnEtat.Visible = false;
            this.btnOkres.Visible = false;

            tbJednostkaNew.Enabled = false;
            tbJednostka.Enabled = false;
            tbStanowisko.Enabled = false;
            tbStanowiskoNew.Enabled = false;
            tbEtat.Enabled = false;
            tbEtatNew.Enabled = false;
            tbOkres.Enabled = false;
            tbOkresNew.Enabled = false;
            tbKwota.Enabled = false;
            tbKwotaNew.Enabled = false;
            tbUzasadnienie.ReadOnly = true;
            tbDataZmiany.Enabled = false;

            divOpinia.Style["display"] = "none";
            tbOpinia.ReadOnly = true;

            divOpiniaPZ.Style["display"] = "none";
            tbOpiniaPZ.ReadOnly = true;

            divOpiniaZA.Style["display"] = "none";
            tbOpiniaZA.ReadOnly = true;

            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;

            tbLimitTelefonOld.Enabled = false;
            tbLimitTelefonModemOld.Enabled = false;
            tbLimitKilometrowOld.Enabled = false;
            if (limityTez)
            {
                tbLimitTelefonNew.Enabled = false;
                tbLimitTelefonModemNew.Enabled = false;
                tbLimitKilometrowNew.Enabled = false;
            }

            // The panels are only restored when both session keys are present. Otherwise every
            // opinion panel stays hidden.
            if (Session["WSP_ROW"] != null && Session["WSP_ETAP"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Class.Etap etap = (Class.Etap)Session["WSP_ETAP"];

                bool jestKJ = wsp.KJ.ToUpper() == "T";
                bool jestAP = wsp.AP.ToUpper() == "T";
                bool jestPZ = wsp.PZ.ToUpper() == "T";
                bool jestZARZ = wsp.ZARZAD.ToUpper() == "T";
                bool jestAK = wsp.AK.ToUpper() == "T";

                // Statuses WPR and DO_KJ, and a set acceptance date, each show the justification
                // panel read-only.
                if (wsp.STATUS_KOD == "WPR")
                {
                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = true;
                }
                else if (wsp.STATUS_KOD == "DO_KJ")
                {
                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = true;
                }

                if (wsp.DATA_AKCEPTACJI > DateTime.MinValue)
                {
                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = true;
                }
                // An opinion panel is shown once its related date is later than MinValue, that is,
                // once it has been set. For PZ and ZA either the acceptance date or the rejection
                // date is enough.
                if (wsp.DATA_OPINII_AP > DateTime.MinValue)
                {
                    this.divOpinia.Style["display"] = "block";
                    this.tbOpinia.ReadOnly = true;
                }
                if (wsp.DATA_OPINII_PZ > DateTime.MinValue || wsp.DATA_ODRZUCENIA_PZ > DateTime.MinValue)
                {
                    this.divOpiniaPZ.Style["display"] = "block";
                    this.tbOpiniaPZ.ReadOnly = true;
                }
                if (wsp.DATA_AKCEPTACJI_OSTAT > DateTime.MinValue || wsp.DATA_ODRZUCENIA_OSTAT > DateTime.MinValue)
                {
                    this.divOpiniaZA.Style["display"] = "block";
                    this.tbOpiniaZA.ReadOnly = true;
                }

                // The justification panel is shown unconditionally here, so whenever the row is in
                // session it ends up visible regardless of the checks above.
                divUzasadnienie.Style["display"] = "block";
                tbUzasadnienie.ReadOnly = true;

                // Role flags count as set when ToUpper gives "T", so "t" also counts. A holder of
                // any of the five roles also sees any panel whose stored text is non-blank, even
                // when the related date is unset.
                if (jestKJ || jestAK || jestAP || jestPZ || jestZARZ)
                {
                    if (!string.IsNullOrWhiteSpace(wsp.UZASADNIENIE))
                    {
                        this.divUzasadnienie.Style["display"] = "block";
                    }

                    if (!string.IsNullOrWhiteSpace(wsp.OPINIA_PZ))
                    {
                        this.divOpiniaPZ.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(wsp.OPINIA_ZA))
                    {
                        this.divOpiniaZA.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(wsp.OPINIA_ZP))
                    {
                        this.divOpinia.Style["display"] = "block";
                    }
                }

            }
        }

        /// <summary>
        /// Sets button and field state from the session row, the stage and the current action.
        /// First it disables or hides every action control, then the first matching branch below
        /// re-enables a set. Branches that call UstawDoPrzegladaj must re-enable and re-show their
        /// buttons afterwards, because that call hides btnZapisz and btnAkceptuj. Some branches
        /// reset a control more than once, and the last assignment wins.
        /// </summary>
        private void UstawPrzyciski()
        {
            this.btnZapisz.Enabled = false;
            this.btnAkceptuj.Enabled = false;
            this.btnOdrzucOstat.Enabled = false;
            this.btnDrukuj.Enabled = false;
            this.btnDrukujUZ.Enabled = false;
            this.btnDrukujUOD.Enabled = false;
            this.btnWydrukowana.Enabled = false;
            this.btnPodpisana.Enabled = false;
            this.btnAnulowana.Enabled = false;

            this.btnUsun.Visible = false;
            this.btnAkceptuj.Visible = false;
            this.btnDrukuj.Visible = false;
            this.btnDrukujUZ.Visible = false;
            this.btnDrukujUOD.Visible = false;
            this.btnWydrukowana.Visible = false;
            this.btnPodpisana.Visible = false;
            this.btnAnulowana.Visible = false;
            this.btnZarzOdrzucPopUp.Visible = false;
            this.btnOdrzucPZ.Enabled = false;
            this.btnOdrzucPZPopUp.Visible = false;
            this.btnMailDoPracownika.Visible = false;

            divUzasadnienie.Style["display"] = "none";
            this.tbUzasadnienie.ReadOnly = true;

            // The company option decides whether the change date is editable. Only an exact "T"
            // enables it. A blank value becomes "N". If the read fails, the error is shown but the
            // page keeps going with whatever value the variable then holds. Any later
            // UstawDoPrzegladaj call disables the field again.
            string akcjaPracujUita = "N";

            string blad = "";
            if (!Data.OdczytajOpcje("AK_ZMIANA_WARUNKOW_EDYCJA_DATY", ref blad, ref akcjaPracujUita))
            {
                this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy AK_ZMIANA_WARUNKOW_EDYCJA_DATY: " + blad);
            }

            if (string.IsNullOrWhiteSpace(akcjaPracujUita))
            {
                akcjaPracujUita = "N";
            }

            this.tbDataZmiany.Enabled = akcjaPracujUita == "T";

            divOpinia.Style["display"] = "none";
            this.tbOpinia.ReadOnly = true;

            divOpiniaPZ.Style["display"] = "none";
            this.tbOpiniaPZ.ReadOnly = true;

            divOpiniaZA.Style["display"] = "none";
            this.tbOpiniaZA.ReadOnly = true;

            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;

            this.tbLimitTelefonNew.Enabled = false;
            this.tbLimitTelefonOld.Enabled = false;
            this.tbLimitTelefonModemNew.Enabled = false;
            this.tbLimitTelefonModemOld.Enabled = false;
            this.tbLimitKilometrowNew.Enabled = false;
            this.tbLimitKilometrowOld.Enabled = false;

            // The button is hidden with CSS display rather than Visible, so it is still rendered
            // into the page and the branches below only change its style.
            this.btnDodajPochodne.Style["display"] = "none";

            if (Session["WSP_ROW"] != null && Session["WSP_ETAP"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Class.Etap etap = (Class.Etap)Session["WSP_ETAP"];

                bool jestKJ = wsp.KJ.ToUpper() == "T";
                bool jestAP = wsp.AP.ToUpper() == "T";
                bool jestPZ = wsp.PZ.ToUpper() == "T";
                bool jestZARZ = wsp.ZARZAD.ToUpper() == "T";
                bool jestAK = wsp.AK.ToUpper() == "T";

                // USUN mode applies only while neither acceptance date is set. Otherwise the row
                // falls through to the normal status branches, which all check !usuwaj.
                bool przegladaj = false;
                bool usuwaj = false;
                if (Session["WSP_AKCJA"] != null && Session["WSP_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    UstawDoPrzegladaj();
                    przegladaj = true;
                }
                else if (Session["WSP_AKCJA"] != null && Session["WSP_AKCJA"].ToString() == "USUN" && wsp.DATA_AKCEPTACJI <= DateTime.MinValue &&
                    wsp.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue)
                {
                    UstawDoPrzegladaj();
                    lblDataZmiany.Text = "Przewidywana data zmiany";
                    usuwaj = true;
                }

                // The stage codes are copied into locals because KolejnyEtapAktualizuj may shift
                // them. Only the two next-stage codes are used for the caption. The branches below
                // test etap.KOD directly, not the shifted kod.
                string kod = etap.KOD;
                string etapKolejny = etap.KOD_KOLEJNEGO;
                string etapKolejny2 = etap.KOD_KOLEJNEGO2;

                KolejnyEtapAktualizuj(ref kod, ref etapKolejny, ref etapKolejny2);

                // The order of this chain matters. ZAT_PZ followed by ZAT_ZA must be tested before
                // plain ZAT_PZ, otherwise the combined caption would never be chosen. Any unlisted
                // code gets the plain caption.
                if (etapKolejny == "ZAT_KJ")
                    btnAkceptuj.Text = "Do akceptacji kierownika jednostki";
                else if (etapKolejny == "ZAT_AP")
                    btnAkceptuj.Text = "Do opinii administratora personalnego";
                else if (etapKolejny == "ZAT_PZ" && etapKolejny2 == "ZAT_ZA")
                    btnAkceptuj.Text = "Do opinii przedstaw. zarządu/zarządu";
                else if (etapKolejny == "ZAT_PZ")
                    btnAkceptuj.Text = "Do opinii przedstawiciela zarządu";
                else if (etapKolejny == "ZAT_ZA")
                    btnAkceptuj.Text = "Do akceptacji zarządu";
                else if (etapKolejny == "REALIZACJA")
                    btnAkceptuj.Text = "Akceptuj ostatecznie";
                else btnAkceptuj.Text = "Akceptuj";

                // CzyMailePzZa sets PZ and AR. In the branches below they decide whether the PZ
                // and board recipient labels are shown and their lists refreshed.
                bool PZ = false;
                bool AR = false;
                CzyMailePzZa(etap, wsp, ref PZ, ref AR);

                // A row with status WPR is editable here for any user unless the page is in delete
                // mode. In PRZEGLADAJ mode this branch still re-enables save and accept after the
                // earlier UstawDoPrzegladaj call. Only the justification stays read-only, because
                // usuwaj is false here and the expression reduces to przegladaj.
                if (wsp.STATUS_KOD == "WPR" && !usuwaj)
                {
                    this.btnZapisz.Enabled = true;
                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = przegladaj || usuwaj;
                    this.btnDodajPochodne.Style["display"] = "block";

                    this.btnAkceptuj.Enabled = true;
                    this.btnAkceptuj.Visible = true;

                    // A KJ role holder can also edit the new limits and the justification, even in
                    // PRZEGLADAJ mode.
                    if (jestKJ)
                    {
                        tbLimitTelefonNew.Enabled = true;
                        tbLimitTelefonModemNew.Enabled = true;
                        tbLimitKilometrowNew.Enabled = true;

                        this.divUzasadnienie.Style["display"] = "block";
                        this.tbUzasadnienie.ReadOnly = false;

                        this.btnDodajPochodne.Style["display"] = "block";
                    }

                    if (PZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    if (AR)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }

                    ZaznaczPZZAJesliJeden();
                }
                else if (etap.KOD == "ZAT_KJ" && !usuwaj && jestKJ)
                {
                    this.btnAkceptuj.Enabled = true;
                    this.btnAkceptuj.Visible = true;

                    this.btnZapisz.Enabled = true;

                    tbLimitTelefonNew.Enabled = true;
                    tbLimitTelefonModemNew.Enabled = true;
                    tbLimitKilometrowNew.Enabled = true;

                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = false;

                    if (PZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    if (AR)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }

                    ZaznaczPZZAJesliJeden();

                    lblDataZmiany.Text = "Przewidywana data zmiany";
                    this.btnDodajPochodne.Style["display"] = "block";
                }
                else if (etap.KOD == "ZAT_AP" && !usuwaj && jestAP)
                {
                    UstawDoPrzegladaj();

                    this.btnAkceptuj.Enabled = true;
                    this.btnAkceptuj.Visible = true;

                    this.btnZapisz.Enabled = true;
                    this.btnZapisz.Visible = true;

                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = true;

                    this.divOpinia.Style["display"] = "block";
                    this.tbOpinia.ReadOnly = false;

                    if (PZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    if (AR)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }

                    ZaznaczPZZAJesliJeden();

                    lblDataZmiany.Text = "Przewidywana data zmiany";
                    this.btnDodajPochodne.Style["display"] = "block";
                }
                else if (etap.KOD == "ZAT_PZ" && !usuwaj && jestPZ)
                {
                    UstawDoPrzegladaj();

                    this.btnAkceptuj.Enabled = true;
                    this.btnAkceptuj.Visible = true;

                    this.btnZapisz.Enabled = true;
                    this.btnZapisz.Visible = true;

                    this.btnOdrzucPZ.Enabled = true;
                    this.btnOdrzucPZPopUp.Visible = true;

                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = true;

                    this.divOpiniaPZ.Style["display"] = "block";
                    this.tbOpiniaPZ.ReadOnly = false;

                    if (AR)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }

                    ZaznaczPZZAJesliJeden();

                    cblZarz.AutoPostBack = false;

                    lblDataZmiany.Text = "Przewidywana data zmiany";
                }
                else if (wsp.STATUS_KOD == "DO_ZA" && !usuwaj && jestZARZ)
                {
                    this.btnAkceptuj.Enabled = true;
                    this.btnAkceptuj.Visible = true;

                    this.btnOdrzucOstat.Enabled = true;
                    this.btnZarzOdrzucPopUp.Visible = true;

                    this.btnZapisz.Enabled = true;
                    this.btnZapisz.Visible = true;

                    tbLimitTelefonNew.Enabled = true;
                    tbLimitTelefonModemNew.Enabled = true;
                    tbLimitKilometrowNew.Enabled = true;

                    this.divUzasadnienie.Style["display"] = "block";
                    this.tbUzasadnienie.ReadOnly = true;

                    if (wsp.DATA_OPINII_AP > DateTime.MinValue)
                    {
                        this.divOpinia.Style["display"] = "block";
                        this.tbOpinia.ReadOnly = true;
                    }

                    if (PZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }

                    ZaznaczPZZAJesliJeden();

                    this.divOpiniaZA.Style["display"] = "block";
                    this.tbOpiniaZA.ReadOnly = false;

                    lblDataZmiany.Text = "Przewidywana data zmiany";
                    this.btnDodajPochodne.Style["display"] = "block";
                }
                else if (wsp.STATUS_KOD == "DO_WYD" && wsp.ID_UMOWY_NEW != Guid.Empty && !usuwaj)
                {
                    UstawDoPrzegladaj();
                    if (wsp.PRACA.ToUpper() == "T")
                    {
                        this.btnDrukuj.Enabled = true;
                        this.btnDrukuj.Visible = true;

                        this.btnMailDoPracownika.Visible = MailOZmianieJednostki(wsp);
                    }

                    this.btnWydrukowana.Enabled = true;
                    this.btnWydrukowana.Visible = true;

                    this.btnAnulowana.Enabled = true;
                    this.btnAnulowana.Visible = true;

                    lblDataZmiany.Text = "Data zmiany";
                }
                else if (wsp.STATUS_KOD == "WYD" && wsp.ID_UMOWY_NEW != Guid.Empty && !usuwaj)
                {
                    UstawDoPrzegladaj();

                    if (wsp.PRACA.ToUpper() == "T")
                    {
                        this.btnDrukuj.Enabled = true;
                        this.btnDrukuj.Visible = true;

                        this.btnMailDoPracownika.Visible = MailOZmianieJednostki(wsp);
                    }

                    this.btnPodpisana.Enabled = true;
                    this.btnPodpisana.Visible = true;

                    this.btnAnulowana.Enabled = true;
                    this.btnAnulowana.Visible = true;

                    lblDataZmiany.Text = "Data zmiany";
                }
                else
                {
                    UstawDoPrzegladaj();

                    if (usuwaj)
                    {
                        this.btnUsun.Visible = true;
                        this.btnUsun.Enabled = true;
                    }
                }

                // The panel restore is repeated here because the branches above, through
                // UstawDoPrzegladaj, may have hidden panels that already hold text.
                divUzasadnienie.Style["display"] = "block";

                if (jestKJ || jestAK || jestAP || jestPZ || jestZARZ)
                {
                    if (!string.IsNullOrWhiteSpace(wsp.UZASADNIENIE))
                    {
                        this.divUzasadnienie.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(wsp.OPINIA_PZ))
                    {
                        this.divOpiniaPZ.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(wsp.OPINIA_ZA))
                    {
                        this.divOpiniaZA.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(wsp.OPINIA_ZP))
                    {
                        this.divOpinia.Style["display"] = "block";
                    }
                }
            }
        }

        /// <summary>
        /// Works out the effective current and next stage codes from the session stage. If either
        /// session key is missing, the ref values are left exactly as the caller passed them. Rule
        /// 1a shifts everything one step when the user already holds the role of the next stage.
        /// Rule 1b skips the next stage but keeps the current code. 1a returns early, so the two
        /// rules never both apply.
        /// </summary>
        private void KolejnyEtapAktualizuj(ref string etapKod, ref string etapKolejny, ref string etapKolejny2)
        {
            if (Session["WSP_ROW"] != null && Session["WSP_ETAP"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Class.Etap etap = (Class.Etap)Session["WSP_ETAP"];

                bool jestKJ = wsp.KJ.ToUpper() == "T";
                bool jestAP = wsp.AP.ToUpper() == "T";
                bool jestPZ = wsp.PZ.ToUpper() == "T";
                bool jestZARZ = wsp.ZARZAD.ToUpper() == "T";
                bool isPAK = wsp.PAK.ToUpper() == "T";
                bool jestAK = wsp.AK.ToUpper() == "T";
                bool jestDOOPINIIZARZPOKJ = wsp.DO_OPINII_ZARZ_PO_KJ.ToUpper() == "T";

                etapKod = etap.KOD;
                etapKolejny = etap.KOD_KOLEJNEGO;
                etapKolejny2 = etap.KOD_KOLEJNEGO2;

                //1a
                if (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO)
                {
                    // Only the KJ, AP and PZ roles trigger the shift. Example: KOD_KOLEJNEGO
                    // ZAT_AP, user is AP, KOD_KOLEJNEGO2 ZAT_PZ. The result is current ZAT_AP,
                    // next ZAT_PZ, and second-next KOD_KOLEJNEGO3. A board user facing ZAT_ZA gets
                    // no shift here.
                    if ((jestKJ && etapKolejny == "ZAT_KJ") || (jestAP && etapKolejny == "ZAT_AP") || (jestPZ && etapKolejny == "ZAT_PZ"))
                    {
                        etapKod = etap.KOD_KOLEJNEGO;
                        etapKolejny = etap.KOD_KOLEJNEGO2;
                        etapKolejny2 = etap.KOD_KOLEJNEGO3;
                        return;
                    }
                }
                //1b
                if (etap.AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT)
                {
                    // The skip applies whenever the stage flag is set, whatever the user's roles,
                    // and etapKod keeps the stage's own code.
                    etapKolejny = etap.KOD_KOLEJNEGO2;
                    etapKolejny2 = etap.KOD_KOLEJNEGO3;
                }
            }
        }

        #endregion

        #region Przyciski funkcyjne

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Passing true ends the response, so nothing after the redirect runs in this request.
            Response.Redirect("AdmWspLista.aspx", true);
        }

        /// <summary>
        /// The form is copied into session before leaving, so the edits survive the trip to the
        /// picker page. The query string names this page in STRONA and passes the row's
        /// ID_UMOWY_SLOWNIK.
        /// </summary>
        protected void btnStanowisko_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();

            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Response.Redirect("AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmWspSzczegoly.aspx&ID_UMOWY_SLOWNIK=" + wsp.ID_UMOWY_SLOWNIK.ToString(), true);
            }
        }

        protected void btnEtat_Click(object sender, EventArgs e)
        {
            // The redirect happens only when the row is in session. Otherwise the click just saves
            // the form into session and the page reloads.
            ZapiszDoSesji();

            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Response.Redirect("AdmZatrudnienieEtaty.aspx?STRONA=AdmWspSzczegoly.aspx", true);
            }
        }

        protected void btnOkres_Click(object sender, EventArgs e)
        {
            // Same pattern as btnStanowisko_Click, with the row's ID_UMOWY_SLOWNIK passed as ID.
            ZapiszDoSesji();

            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Response.Redirect("AdmZatrudnienieOkresy.aspx?STRONA=AdmWspSzczegoly.aspx&ID=" + wsp.ID_UMOWY_SLOWNIK.ToString(), true);
            }
        }

        protected void btnJednostka_Click(object sender, EventArgs e)
        {
            // This picker is opened even when no row is in session.
            ZapiszDoSesji();
            Response.Redirect("AdmZatrudnienieJednostki.aspx?STRONA=AdmWspSzczegoly.aspx", true);
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            // The name of the handled button is stored in session for code elsewhere that reads
            // WSP_PRZYCISK_CLICK.
            Session["WSP_PRZYCISK_CLICK"] = "btnZapisz_Click";

            ZapiszDoSesji();

            // Validation is skipped when the call comes from btnUsun, so the same handler serves
            // deletion without the ZAPISZ checks.
            if (sender != this.btnUsun)
            {
                if (!PoprawneDane("ZAPISZ"))
                {
                    return;
                }
            }

            if (Zapisz())
            {
                // The connection string comes from the session, and the rights are written in
                // their own transaction after Zapisz has run. If ZapiszPrawa returns false, the
                // transaction is rolled back and the page stays. If it throws, the message is
                // shown and the method returns without committing.
                SqlConnection conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                SqlTransaction trans = null;
                conn.Open();
                trans = conn.BeginTransaction();
                try
                {
                    if (!ZapiszPrawa(conn, trans, ""))
                    {
                        trans.Rollback();
                        conn.Close();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                    return;
                }

                trans.Commit();
                conn.Close();

                // Session state is cleared only after DODAJ or USUN. For other actions the keys
                // stay set when the list page opens. This line assumes WSP_AKCJA is not null.
                if (Session["WSP_AKCJA"].ToString() == "DODAJ" || Session["WSP_AKCJA"].ToString() == "USUN")
                {
                    Session["WSP_AKCJA"] = null;
                    Session["WSP_ROW"] = null;
                    Session["WSP_ETAP"] = null;
                }
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        /// <summary>
        /// The order is: copy the form to session, validate for AKCEPTACJA, save, commit the
        /// rights, then call Akceptuj. Because the data is committed before Akceptuj runs, a
        /// failing Akceptuj leaves the saved changes in place and keeps the user on this page.
        /// </summary>
        protected void btnAkceptuj_Click(object sender, EventArgs e)
        {
            Session["WSP_PRZYCISK_CLICK"] = "btnAkceptuj_Click";

            ZapiszDoSesji();

            if (!PoprawneDane("AKCEPTACJA"))
            {
                return;
            }

            if (!Zapisz())
                return;

            SqlConnection conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            SqlTransaction trans = null;
            conn.Open();
            trans = conn.BeginTransaction();
            try
            {
                if (!ZapiszPrawa(conn, trans, ""))
                {
                    trans.Rollback();
                    conn.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                this.lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                return;
            }

            trans.Commit();
            conn.Close();

            if (Akceptuj())
            {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        /// <summary>
        /// The record is rejected without ZapiszDoSesji or validation, so unsaved form edits are
        /// not copied into session first. On success the session keys are cleared and the list page
        /// opens.
        /// </summary>
        protected void btnOdrzucOstat_Click(object sender, EventArgs e)
        {
            Session["WSP_PRZYCISK_CLICK"] = "btnOdrzucOstat_Click";

            if (Odrzuc())
            {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        /// <summary>
        /// The status change is delegated to Wydrukowana. Session is cleared and the page redirects
        /// only when it succeeds, otherwise any error stays visible here.
        /// </summary>
        protected void btnWydrukowana_Click(object sender, EventArgs e)
        {
            if (Wydrukowana())
            {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        /// <summary>
        /// Same pattern as btnWydrukowana_Click, using Podpisana.
        /// </summary>
        protected void btnPodpisana_Click(object sender, EventArgs e)
        {
            if (Podpisana())
            {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        /// <summary>
        /// Same pattern, using Anulowana. It is offered at both DO_WYD and WYD.
        /// </summary>
        protected void btnAnulowana_Click(object sender, EventArgs e)
        {
            if (Anulowana())
            {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        /// <summary>
        /// The form is saved and the current action is passed on to the rights page. Nothing
        /// happens when no action is in session.
        /// </summary>
        protected void btnPrawa_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();

            if (Session["WSP_AKCJA"] != null)
            {
                Response.Redirect("AdmWspPrawa.aspx?AKCJA=" + Session["WSP_AKCJA"].ToString(), true);
            }
        }

        protected void btnMailDoPracownika_Click(object sender, EventArgs e)
        {
            // Sends the mail without leaving the page or changing session state.
            MailDoPracownika();
        }

        protected void btnOdrzucPZ_Click(object sender, EventArgs e)
        {
            // Rejection at the PZ stage follows the same pattern as btnOdrzucOstat_Click and
            // records its own click marker.
            Session["WSP_PRZYCISK_CLICK"] = "btnOdrzucPZ_Click";

            if (OdrzucPZ())
            {
                Session["WSP_AKCJA"] = null;
                Session["WSP_ROW"] = null;
                Session["WSP_ETAP"] = null;
                Response.Redirect("AdmWspLista.aspx", true);
            }
        }

        #endregion


    }
}
