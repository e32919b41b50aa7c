/*
 * Drives the details page of a contract-extension request through its approval workflow.
 * UstawPrzyciski reads the request row and its workflow stage from Session. It first disables and
 * hides every action control, then turns back on only those that fit the row's STATUS_KOD and the
 * current user's role flags. KolejnyEtapAktualizuj decides which next stage the send button names.
 * Click handlers copy the form into Session with ZapiszDoSesji, validate, save, write rights in a
 * SQL transaction of their own and then run the workflow step; on success they clear the WSP_PU_
 * session keys and return to the list. Navigation buttons save to Session first and pass STRONA so
 * other pages can come back here, and the rights-prompt buttons replay the last save or accept
 * click recorded in Session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Resets every control to its most restrictive state before anything is enabled, so a
        /// control only becomes usable when a branch below turns it on; the resets must come first
        /// for that to hold.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnZapisz.Enabled = false;
            btnAkceptuj.Enabled = false;
            btnAnulowana.Enabled = false;
            btnDrukuj.Enabled = false;
            btnPodpisana.Enabled = false;
            btnWydrukowana.Enabled = false;
            btnZmianaStruktury.Enabled = false;
            btnOdrzuc.Enabled = false;

            btnAkceptuj.Visible = false;
            btnZarzOdrzucPopUp.Visible = false;
            btnPZOdrzucPopUp.Visible = false;
            btnAnulowana.Visible = false;
            btnDrukuj.Visible = false;
            btnPodpisana.Visible = false;
            btnWydrukowana.Visible = false;
            btnZmianaStruktury.Visible = false;

            tbLimitTelefonNew.Enabled = false;
            tbLimitTelefonOld.Enabled = false;
            tbLimitTelefonModemNew.Enabled = false;
            tbLimitTelefonModemOld.Enabled = false;
            tbLimitKilometrowNew.Enabled = false;
            tbLimitKilometrowOld.Enabled = false;

            divOpiniaPrawnika.Style["display"] = "none";
            divOpniaZarzadu.Style["display"] = "none";
            divOpiniaAP.Style["display"] = "none";
            divOpiniaPZ.Style["display"] = "none";

            #region Pola tylko do odczytu.
            tbUzasadnienie.ReadOnly = true;
            tbOpiniaPrawnika.ReadOnly = true;
            tbOpiniaZA.ReadOnly = true;
            tbOpiniaAP.ReadOnly = true;
            tbOpiniaPZ.ReadOnly = true;
            #endregion

            // The derived-items button is hidden by default and set back to block only in the WPR,
            // DO_KJ and DO_ZA branches.
            btnDodajPochodne.Style["display"] = "none";

            #region Jesli dane sa przekazane do strony
            // Both the row and the stage are needed; when either is absent no branch runs and
            // every control keeps the locked state set above.
            if (Session["WSP_PU_ROW"] != null && Session["WSP_PU_ETAP"] != null)
            {
                PrzedluzenieRow obj =  (PrzedluzenieRow)Session["WSP_PU_ROW"];
                Etap etap = (Etap)Session["WSP_PU_ETAP"];

                // Role flags are upper-cased before the test, so "t" and "T" both grant the role,
                // while BLOKADA below uses an exact match, so only "T" counts as locked.
                bool wspl_uzytk_pracownikKJ = obj.KJ.ToUpper() == "T";
                bool wspl_uzytk_pracownikAK = obj.AK.ToUpper() == "T";
                bool wspl_uzytk_pracownikAP = obj.AP.ToUpper() == "T";
                bool wspl_uzytk_pracownikPZ = obj.PZ.ToUpper() == "T";
                bool wspl_uzytk_pracownikZARZAD = obj.ZARZAD.ToUpper() == "T";
                bool wspl_uzytk_pracownikPAK = obj.PAK.ToUpper() == "T";
                bool wspl_blokada = (obj.BLOKADA.Equals("T"));

                string etapKod = etap.KOD;
                string etapKolejny = etap.KOD_KOLEJNEGO;
                string etapKolejny2 = etap.KOD_KOLEJNEGO2;

                // Starts from the stage's own codes and lets KolejnyEtapAktualizuj move them one
                // step forward when the stage is auto-approved for the current user, so the button
                // text names the stage the request will actually go to.
                KolejnyEtapAktualizuj(ref etapKod, ref etapKolejny, ref etapKolejny2);

                #region Ustawienie tekstu przycisku wyslij
                // Order matters: the combined ZAT_PZ plus ZAT_ZA case must be tested before ZAT_PZ
                // alone or it could never be reached. For example, etapKolejny "ZAT_PZ" with
                // etapKolejny2 "ZAT_ZA" gives the PZ/zarząd text, "ZAT_PZ" with anything else
                // gives the PZ-only text, and an unlisted code falls back to plain "Akceptuj".
                if (etapKolejny == "ZAT_KJ")
                {
                    btnAkceptuj.Text = "Do akceptacji kierownika jednostki";
                }
                else if (etapKolejny == "ZAT_AP")
                {
                    btnAkceptuj.Text = "Do opinii administratora personalnego";
                }
                else if (etapKolejny == "ZAT_PZ" && etapKolejny2 == "ZAT_ZA")
                {
                    btnAkceptuj.Text = "Do opinii przedstaw. zarządu/zarządu";
                }
                else if (etapKolejny == "ZAT_PZ" )
                {
                    btnAkceptuj.Text = "Do opinii przedstawiciela zarządu";
                }
                else if (etapKolejny == "ZAT_ZA" )
                {
                    btnAkceptuj.Text = "Do akceptacji zarządu";
                }
                else if (etapKolejny == "WYDRUK")
                {
                    btnAkceptuj.Text = "Akceptuj ostatecznie";
                }
                else
                {
                    btnAkceptuj.Text = "Akceptuj";
                }
                #endregion

                // CzyMailePzZa fills these two flags through ref; below they decide whether the PZ
                // and board recipient lists are shown and refreshed.
                bool czyPZ = false;
                bool czyZa = false;
                CzyMailePzZa(etap, obj, ref czyPZ, ref czyZa);

                // Branches are tried in order and at most one runs. WPR has no BLOKADA check,
                // unlike the DO_ branches, which use the non-short-circuit &, so every operand
                // there is evaluated.
                if (obj.STATUS_KOD == "WPR" &&
                    (wspl_uzytk_pracownikPAK || wspl_uzytk_pracownikKJ))
                {
                    //tylko edytuj
                    btnZapisz.Enabled = true;
                    tbLimitTelefonNew.Enabled = true;
                    tbLimitTelefonModemNew.Enabled = true;
                    tbLimitKilometrowNew.Enabled = true;
                    tbUzasadnienie.ReadOnly = false;
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;

                    if (czyPZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    if (czyZa)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();
                    btnDodajPochodne.Style["display"] = "block";
                }
                else if (obj.STATUS_KOD == "DO_KJ" & wspl_uzytk_pracownikKJ & !wspl_blokada)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnZapisz.Enabled = true;
                    tbLimitTelefonNew.Enabled = true;
                    tbLimitTelefonModemNew.Enabled = true;
                    tbLimitKilometrowNew.Enabled = true;
                    tbUzasadnienie.ReadOnly = false;


                    if (czyPZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }

                    if (czyZa)
                    {

                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();
                    btnDodajPochodne.Style["display"] = "block";
                }
                else if (obj.STATUS_KOD == "DO_PZ" & wspl_uzytk_pracownikPZ & !wspl_blokada)
                {
                    UstawDoPrzegladaj();//blokada pol
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnOdrzuc.Enabled = true;
                    btnPZOdrzucPopUp.Visible = true;
                    btnZapisz.Enabled = true;
                    btnZapisz.Visible = true;
                    divOpiniaPZ.Style["display"] = "block";
                    tbOpiniaPZ.ReadOnly = false;


                    if (czyZa)
                    {

                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();

                }
                else if (obj.STATUS_KOD == "DO_ZA" & wspl_uzytk_pracownikZARZAD & !wspl_blokada)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnOdrzuc.Enabled = true;
                    btnZarzOdrzucPopUp.Visible = true;
                    btnZapisz.Enabled = true;
                    divOpniaZarzadu.Style["display"] = "block";
                    tbOpiniaZA.ReadOnly = false;
                    tbLimitTelefonNew.Enabled = true;
                    tbLimitTelefonModemNew.Enabled = true;
                    tbLimitKilometrowNew.Enabled = true;
                    btnDodajPochodne.Style["display"] = "block";

                    if (czyPZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    ZaznaczPZZAJesliJeden();
                }
                else if (obj.STATUS_KOD == "DO_AP" & wspl_uzytk_pracownikAP & !wspl_blokada)
                {
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    divOpiniaAP.Style["display"] = "block";
                    tbOpiniaAP.ReadOnly = false;
                    if (czyPZ)
                    {
                        lblAdresaciPZ.Visible = true;
                        OdswiezMailePZ();
                    }
                    if (czyZa)
                    {
                        lblAdresaciZA.Visible = true;
                        OdswiezMaileZarz();
                    }
                    ZaznaczPZZAJesliJeden();
                    tbLimitTelefonNew.Enabled = true;//bo admin np moze zmienic
                    tbLimitTelefonModemNew.Enabled = true;
                    tbLimitKilometrowNew.Enabled = true;
                }
                else if (obj.STATUS_KOD == "DO_WYD" && wspl_uzytk_pracownikKJ | wspl_uzytk_pracownikPAK | wspl_uzytk_pracownikAK)
                {
                    UstawDoPrzegladaj();//blokada pol
                    btnDrukuj.Enabled = true;
                    btnDrukuj.Visible = true;
                    btnWydrukowana.Enabled = true;
                    btnWydrukowana.Visible = true;
                    btnAnulowana.Enabled = true;
                    btnAnulowana.Visible = true;

                    // DateTime.MinValue serves as the no-date value, so the board opinion is shown
                    // read-only only once the board has accepted or rejected.
                    if (obj.DATA_AKCEPTACJI_ZA > DateTime.MinValue || obj.DATA_ODRZUCENIA_ZA > DateTime.MinValue)
                    {
                        tbOpiniaZA.ReadOnly = true;
                        tbOpiniaZA.Visible = true;
                        lblOpiniaZA.Visible = true;
                    }

                }
                else if (obj.STATUS_KOD == "WYD" && wspl_uzytk_pracownikKJ | wspl_uzytk_pracownikPAK | wspl_uzytk_pracownikZARZAD)
                {
                    UstawDoPrzegladaj();//blkada pol
                    btnDrukuj.Enabled = true;
                    btnDrukuj.Visible = true;
                    btnPodpisana.Enabled = true;
                    btnPodpisana.Visible = true;
                    btnAnulowana.Enabled = true;
                    btnAnulowana.Visible = true;

                    if (obj.DATA_AKCEPTACJI_ZA > DateTime.MinValue ||
                        obj.DATA_ODRZUCENIA_ZA > DateTime.MinValue)
                    {
                        tbOpiniaZA.ReadOnly = true;
                        tbOpiniaZA.Visible = true;
                        lblOpiniaZA.Visible = true;
                    }
                }
                else
                {
                    UstawDoPrzegladaj();
                }
                #region Wyswietlamy divy jesli nie sa puste.
                // Runs after the branches and can only show, never hide: a user with at least one
                // role flag sees each reason or opinion section whose text is not blank, even
                // where the branch above kept it hidden.
                if ((wspl_uzytk_pracownikPAK | wspl_uzytk_pracownikKJ | wspl_uzytk_pracownikAK | wspl_uzytk_pracownikAP | wspl_uzytk_pracownikPZ |
                    wspl_uzytk_pracownikZARZAD))
                {
                    if (!string.IsNullOrWhiteSpace(obj.UZASADNIENIE))
                    {
                        divUzasadnienie.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(obj.OPINIA_PZ))
                    {
                        divOpiniaPZ.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(obj.OPINIA_ZA))
                    {
                        divOpniaZarzadu.Style["display"] = "block";
                    }
                    if (!string.IsNullOrWhiteSpace(obj.OPINIA_AP))
                    {
                        divOpiniaAP.Style["display"] = "block";
                    }

                }
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Works out the effective current and next two stage codes and returns them through the
        /// ref parameters. When the stage allows auto-approval and the user holds the role the next
        /// stage needs (KJ for ZAT_KJ, AP for ZAT_AP, PZ for ZAT_PZ), all three codes shift one
        /// step. Example: next "ZAT_KJ", next2 "ZAT_AP", next3 "ZAT_ZA" with KJ "T" gives etapKod
        /// "ZAT_KJ", etapKolejny "ZAT_AP", etapKolejny2 "ZAT_ZA".
        /// </summary>
        private void KolejnyEtapAktualizuj (ref string etapKod, ref string etapKolejny, ref string etapKolejny2)
        {
            #region Jesli dane sa przekazane do strony
            // Without both Session values the ref arguments keep whatever the caller passed in.
            if (Session["WSP_PU_ROW"] != null && Session["WSP_PU_ETAP"] != null)
            {
                PrzedluzenieRow obj =  (PrzedluzenieRow)Session["WSP_PU_ROW"];
                Etap etap = (Etap)Session["WSP_PU_ETAP"];

                bool wspl_uzytk_pracownikKJ = obj.KJ.ToUpper() == "T";
                bool wspl_uzytk_pracownikAP = obj.AP.ToUpper() == "T";
                bool wspl_uzytk_pracownikPZ = obj.PZ.ToUpper() == "T";

                etapKod = etap.KOD;
                etapKolejny = etap.KOD_KOLEJNEGO;
                etapKolejny2 = etap.KOD_KOLEJNEGO2;

                //automatyczne aktualizowanie etapow - krok zostal wykonany automatycznie
                if (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO)
                {
                    if (((wspl_uzytk_pracownikKJ && etapKolejny == "ZAT_KJ") ||
                        (wspl_uzytk_pracownikAP && etapKolejny == "ZAT_AP") ||
                        (wspl_uzytk_pracownikPZ && etapKolejny == "ZAT_PZ")))
                    {
                        etapKod = etap.KOD_KOLEJNEGO;
                        etapKolejny = etap.KOD_KOLEJNEGO2;
                        etapKolejny2 = etap.KOD_KOLEJNEGO3;
                        return;
                    }
                }
                // Reached only when the shift above did not return; this one moves just the two
                // next codes and leaves etapKod as the stage's own code. With both flags off, the
                // stage's codes come back unchanged.
                if (etap.AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT)
                {
                    etapKolejny = etap.KOD_KOLEJNEGO2;
                    etapKolejny2 = etap.KOD_KOLEJNEGO3;
                }
            }
            #endregion
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            #region Przejscie do listy
            // Redirect with endResponse true ends the current request, so nothing after it runs.
            Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            #endregion
        }

        protected void btnUmowa_Click(object sender, EventArgs e)
        {
            #region Przejscie do strony umow
            // The form is copied to Session before leaving so its values survive the round trip,
            // and STRONA tells the target page where to return.
            ZapiszDoSesji();
            Response.Redirect("AdmZatrudnienieUmowy.aspx?STRONA=AdmWspPrzedluzenieSzczegoly.aspx", true);
            #endregion
        }

        protected void btnStanowisko_Click(object sender, EventArgs e)
        {
            #region Przejscie do strony stanonisk
            ZapiszDoSesji();
            // Redirects only when a row is in Session, since the link carries that row's
            // ID_UMOWY_SLOWNIK; otherwise the click does nothing.
            if (Session["WSP_PU_ROW"] != null)
            {
                PrzedluzenieRow obj =  (PrzedluzenieRow)Session["WSP_PU_ROW"];
                Response.Redirect("AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmWspPrzedluzenieSzczegoly.aspx&ID_UMOWY_SLOWNIK=" + obj.ID_UMOWY_SLOWNIK.ToString(), true);
            }
            #endregion
        }

        protected void btnJednostka_Click(object sender, EventArgs e)
        {
            #region Przejscie do strony jednostek
            ZapiszDoSesji();
            Response.Redirect("AdmZatrudnienieJednostki.aspx?STRONA=AdmWspPrzedluzenieSzczegoly.aspx", true);
            #endregion
        }

        protected void btnEtat_Click(object sender, EventArgs e)
        {
            #region Przejscie do strony etatow
            ZapiszDoSesji();
            Response.Redirect("AdmZatrudnienieEtaty.aspx?STRONA=AdmWspPrzedluzenieSzczegoly.aspx", true);
            #endregion
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            #region Zapisz zmiany
            // Records which button started the save so btnCzyPrawaNie_Click can replay this same
            // handler later.
            Session["WSP_PU_PRZYCISK_CLICK"] = "btnZapisz_Click";


            ZapiszDoSesji();
            // Validation checks the values just copied into Session; on failure the page simply
            // renders again.
            if (!PoprawneDane()) {return;}

            // Rights are written only after Zapisz succeeds, on a separate connection and in a
            // transaction of their own.
            if (Zapisz())
            {
                //zapis list moze byc osobno, poniewaz operacja Zapisz() jest wykonywana tylko raz;
                SqlConnection conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                SqlTransaction sqlTran = null;

                conn.Open();
                sqlTran = conn.BeginTransaction();

                try
                {
                    // A false result rolls the transaction back and leaves the user on this page;
                    // an exception instead shows its message in lblError and closes the
                    // connection.
                    if (!ZapiszPrawa(conn, sqlTran, ""))
                    {
                        sqlTran.Rollback();
                        conn.Close();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                    conn.Close();
                    return;
                }
                sqlTran.Commit();
                conn.Close();

                // Only DODAJ and USUN clear the WSP_PU_ keys before returning to the list; for any
                // other action the row and stage stay in Session.
                if (Session["WSP_PU_AKCJA"].ToString() == "DODAJ" || Session["WSP_PU_AKCJA"].ToString() == "USUN")
                {
                    Session["WSP_PU_AKCJA"] = null;
                    Session["WSP_PU_ROW"] = null;
                    Session["WSP_PU_ETAP"] = null;
                }
                Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            }
            #endregion
        }

        protected void btnAkceptuj_Click(object sender, EventArgs e)
        {
            #region Akceptuj

            // Same save-then-rights sequence as btnZapisz_Click, but any failure in PoprawneDane,
            // Zapisz or ZapiszPrawa returns before Akceptuj is called.
            Session["WSP_PU_PRZYCISK_CLICK"] = "btnAkceptuj_Click";

            ZapiszDoSesji();
            if (!PoprawneDane()) {return;}

            if (!Zapisz()) {return;}

            SqlConnection conn = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            SqlTransaction sqlTran = null;

            conn.Open();
            sqlTran = conn.BeginTransaction();

            try
            {
                if (!ZapiszPrawa(conn, sqlTran, ""))
                {
                    sqlTran.Rollback();
                    conn.Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                conn.Close();
                return;
            }

            sqlTran.Commit();
            conn.Close();

            // The workflow step runs only after the rights transaction is committed; if Akceptuj
            // returns false the saved data stays and the page renders again without a redirect.
            if (Akceptuj())
                {
                    Session["WSP_PU_AKCJA"] = null;
                    Session["WSP_PU_ROW"] = null;
                    Session["WSP_PU_ETAP"] = null;
                    Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
                }
            #endregion
        }

        protected void btnOdrzuc_Click(object sender, EventArgs e)
        {
            #region Odrzuc
            // Calls Odrzuc directly, without copying the form to Session or validating it; the
            // session is cleared and the list shown only when Odrzuc returns true.
            if (Odrzuc())
            {
                Session["WSP_PU_AKCJA"] = null;
                Session["WSP_PU_ROW"] = null;
                Session["WSP_PU_ETAP"] = null;
                Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            }
            #endregion
        }

        protected void btnZmianaStruktury_Click(object sender, EventArgs e)
        {
            #region ZmianaStrukturyFirmy
            ZapiszDoSesji();
            if (!PoprawneDane()) { return; }

            if (!Zapisz()) { return; }
            // Wyjatek runs only after validation and Zapisz succeed, and no rights transaction is
            // opened on this path.
            if (Wyjatek())
            {
                Session["WSP_PU_AKCJA"] = null;
                Session["WSP_PU_ROW"] = null;
                Session["WSP_PU_ETAP"] = null;
                Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            }
            #endregion
        }

        /// <summary>
        /// The Wydrukowana, Podpisana and Anulowana handlers share one pattern: run the step as the
        /// request stands, and on true clear the three WSP_PU_ keys and go back to the list; on
        /// false the page stays.
        /// </summary>
        protected void btnWydrukowana_Click(object sender, EventArgs e)
        {
            #region Wydrukowana
            if (Wydrukowana())
            {
                Session["WSP_PU_AKCJA"] = null;
                Session["WSP_PU_ROW"] = null;
                Session["WSP_PU_ETAP"] = null;
                Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            }
            #endregion
        }

        protected void btnPodpisana_Click(object sender, EventArgs e)
        {
            #region Podpisana
            if (Podpisana())
            {
                Session["WSP_PU_AKCJA"] = null;
                Session["WSP_PU_ROW"] = null;
                Session["WSP_PU_ETAP"] = null;
                Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            }
            #endregion
        }

        protected void btnAnulowana_Click(object sender, EventArgs e)
        {
            #region Anulowana
            if (Anulowana())
            {
                Session["WSP_PU_AKCJA"] = null;
                Session["WSP_PU_ROW"] = null;
                Session["WSP_PU_ETAP"] = null;
                Response.Redirect("AdmWspPrzedluzenieLista.aspx", true);
            }
            #endregion
        }

        protected void btnPrawa_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();
            // With no action in Session the click has no effect; otherwise the action is passed on
            // as AKCJA to the rights page.
            if (Session["WSP_PU_AKCJA"] != null)
            {
                Response.Redirect("AdmWspPrzedluzeniePrawa.aspx?AKCJA=" + Session["WSP_PU_AKCJA"].ToString(), true);
            }
        }

        /// <summary>
        /// Keeps the PZ and board recipient lists mutually exclusive: if any PZ item is selected
        /// after the change, every board item is unselected. Example: checking one PZ entry while
        /// two board entries are checked clears both board entries, while unchecking the last PZ
        /// entry leaves the board list alone.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool czyMaPZ = false ;
            if (cblPZ.Items != null)
            {
            for (int i = 0; i < cblPZ.Items.Count; i++)
            {
                    if(cblPZ.Items[i].Selected){czyMaPZ = true;}
                }
            }
            if (czyMaPZ)
            {
                if (cblZarz.Items != null)
                {
                    for (int i = 0; i < cblZarz.Items.Count; i++)
                    {
                        cblZarz.Items[i].Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of cblPZ_SelectedIndexChanged: any selected board item clears every PZ selection.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool czyMaZa = false;
            if (cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected) { czyMaZa = true; }
                }
            }
            if (czyMaZa)
            {
                if (cblPZ.Items != null)
                {
                    for (int i = 0; i < cblPZ.Items.Count; i++)
                    {
                        cblPZ.Items[i].Selected = false;
                    }
                }
            }
        }

        protected void ddlOkresyUmow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Visibility is set first, then the period list is rebuilt for the new contract-period
            // choice; the selection reset comes after the rebuild so it applies to the new items.
            UkryjOkresy();
            OdswiezOkresy(false);
            ddlOkresy.SelectedValue = Guid.Empty.ToString();
        }

        private void UkryjOkresy()
        {
            // For one fixed contract-period id, compared after upper-casing so the letter case of
            // the list value does not matter, the period list and its label are hidden; every
            // other value shows them.
            if (ddlOkresyUmow.SelectedValue != null && ddlOkresyUmow.SelectedValue.ToString().ToUpper() == "3B365466-5750-45D4"+ "-A307-00EBABB85F40")
            {
                ddlOkresy.Visible = false;
                lblOkres.Visible = false;
            }
            else
            {
                ddlOkresy.Visible = true;
                lblOkres.Visible = true;
            }
        }
        #region Auto-generated code - Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the connection, commands and
            // datasets exist before the Init event reaches any handler.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.conn = new System.Data.SqlClient.SqlConnection();
            this.cmdStare = new System.Data.SqlClient.SqlCommand();
            this.cmdAkCzasyUmow = new System.Data.SqlClient.SqlCommand();
            this.cmdAkOkresyUmow = new System.Data.SqlClient.SqlCommand();
            this.dsPrzedluzenie = new DsPrzedluzenie();
            this.dsWspolpraca = new DsWspolpraca();
            this.cmdAKPrzedluzenieBatch = new System.Data.SqlClient.SqlCommand();
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzedluzenie)).BeginInit();

            //
            // conn
            //
            this.conn.ConnectionString = "workstation id=WORKSTATION1;packet size=4096;user id=appuser;data source=dbserver.example;pe" +
                "rsist security info=True;initial catalog=LanriZo_TEST;password=";
            this.conn.FireInfoMessageEventOnUserErrors = false;
            //
            // cmdStare
            //
            this.cmdStare.CommandText = "dbo.[AK_STARE_WARUNKI_LIST]";
            this.cmdStare.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdStare.Connection = this.conn;
            this.cmdStare.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                            new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16)});
            //
            // cmdAkCzasyUmow
            //
            this.cmdAkCzasyUmow.CommandText = "dbo.[AK_CZASY_UMOW_LIST]";
            this.cmdAkCzasyUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkCzasyUmow.Connection = this.conn;
            this.cmdAkCzasyUmow.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                  new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                                  new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                  new System.Data.SqlClient.SqlParameter("@P_BEZ_PROBNY", System.Data.SqlDbType.Char, 1)});
            //
            // cmdAkOkresyUmow
            //
            this.cmdAkOkresyUmow.CommandText = "dbo.[AK_OKRESY_UMOW_LIST]";
            this.cmdAkOkresyUmow.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAkOkresyUmow.Connection = this.conn;
            this.cmdAkOkresyUmow.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                  new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                                  new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                  new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1)});

            //
            // dsPrzedluzenie
            //
            this.dsPrzedluzenie.DataSetName = "DsPrzedluzenie";
            this.dsPrzedluzenie.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsPrzedluzenie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // dsWspolpraca
            //
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsWspolpraca.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            //
            // cmdAKPrzedluzenieBatch
            //
            this.cmdAKPrzedluzenieBatch.CommandText = "dbo.[AK_PRZEDLUZENIE_UMOWY_BATCH]";
            this.cmdAKPrzedluzenieBatch.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdAKPrzedluzenieBatch.Connection = this.conn;
            this.cmdAKPrzedluzenieBatch.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                          new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_PRZEDLUZENIA", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_NEW", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_KWOTA", System.Data.SqlDbType.Money, 4),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_DATA_PRZEDLUZENIA", System.Data.SqlDbType.DateTime, 4),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_OKRESU_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_OPERACJA", System.Data.SqlDbType.VarChar, 12),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ADRESACI_XML", System.Data.SqlDbType.Xml),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_OPINIA_ZA", System.Data.SqlDbType.NVarChar, -1),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_ETATU", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_TELEFON", System.Data.SqlDbType.Decimal),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_TELEFON_MODEM", System.Data.SqlDbType.Decimal),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_KILOMETRY", System.Data.SqlDbType.Int),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_UZASADNIENIE", System.Data.SqlDbType.NVarChar, -1),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_POCHODNE_XML", System.Data.SqlDbType.Xml),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_OPINIA_PZ", System.Data.SqlDbType.NVarChar, -1),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_OPINIA_AP", System.Data.SqlDbType.NVarChar, -1),
                                                                                                          new System.Data.SqlClient.SqlParameter("@P_DO_PZ_ZA", System.Data.SqlDbType.VarChar, 2)});
            //
            // cmdGrupyZaszeregowaniaStanowiskaKwoty
            //
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.CommandText = "dbo.[GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY]";
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.CommandType = System.Data.CommandType.StoredProcedure;
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Connection = this.conn;
            this.cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                                        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_SLOWNIK", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_DATA_ZATRUDNIENIA", System.Data.SqlDbType.DateTime, 8),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_LICZBA_ZATRUDNONYCH", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, ((System.Byte)(6)), ((System.Byte)(2)), "", System.Data.DataRowVersion.Current, null),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_LICZBA_PRACOWNIKOW", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Output, false, ((System.Byte)(6)), ((System.Byte)(2)), "", System.Data.DataRowVersion.Current, null),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_ID_MPZ", System.Data.SqlDbType.UniqueIdentifier, 16),
                                                                                                                        new System.Data.SqlClient.SqlParameter("@P_ID_MPZ_OGRANICZENIA", System.Data.SqlDbType.UniqueIdentifier, 16, System.Data.ParameterDirection.Output, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            ((System.ComponentModel.ISupportInitialize)(this.dsPrzedluzenie)).EndInit();
        }
        #endregion

        protected void btnCzyPrawaTak_Click(object sender, EventArgs e)
        {
            // Removing the onLoad attribute keeps the body's load script out of the next render,
            // so it does not run again after this postback.
            body.Attributes.Remove("onLoad");
            // Choosing to set rights saves the form to Session first and opens the rights page for
            // the current action.
            ZapiszDoSesji();
            if (Session["WSP_PU_AKCJA"] != null)
            {
                Response.Redirect("AdmWspPrzedluzeniePrawa.aspx?AKCJA=" + Session["WSP_PU_AKCJA"].ToString(), true);
            }
        }

        protected void btnCzyPrawaNie_Click(object sender, EventArgs e)
        {
            body.Attributes.Remove("onLoad");
            // Replays the handler named in WSP_PU_PRZYCISK_CLICK so the user carries on with the
            // save or accept they started; a missing or other value does nothing, and the replayed
            // handler writes the same name back to Session.
            if (Session["WSP_PU_PRZYCISK_CLICK"] != null)
            {
                if (Session["WSP_PU_PRZYCISK_CLICK"].ToString() == "btnZapisz_Click")
                {
                    btnZapisz_Click(this, EventArgs.Empty);
                }
                else if (Session["WSP_PU_PRZYCISK_CLICK"].ToString() == "btnAkceptuj_Click")
                {
                    btnAkceptuj_Click(this, EventArgs.Empty);
                }
            }
        }
    }
}
