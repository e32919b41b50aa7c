/*
 * Decides, from the request row and stage object held in session, which buttons, edit boxes and
 * opinion panels of the request detail page a user sees or may use, and handles that page's button
 * postbacks. UstawPrzyciski reads WSP_CP_ROW and WSP_CP_ETAP, derives the user's function flags,
 * shifts the next-stage codes through KolejnyEtapAktualizuj, asks CzyMailePzZa which recipient
 * lists to show, and then branches on the session action and the row status. Most action handlers
 * copy the controls into session with ZapiszDoSesji, validate, save and run one step. On success
 * they clear the three WSP_CP_* keys and redirect to the list page. WSP_CP_PRZYCISK_CLICK records
 * which handler started a round trip so btnCzyPrawaNie_Click can replay it, and
 * WzoryDokumentowMenu builds the print menu from a stored procedure.
 */
namespace GardaRia.KOLKaP
{
    #region using

    using Class;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    #endregion
    public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Sets the enabled, visible and read-only state of the page controls for the current user
        /// and request status, and labels the accept button with the stage the request goes to
        /// next.
        /// </summary>
        private void UstawPrzyciski()
        {
            // Every control is first switched off, hidden or made read-only; the branches below
            // only switch things on, so anything a branch does not name stays locked for this
            // request.
            btnZapisz.Enabled = false;
            btnZapisz.Visible = false;
            btnAkceptuj.Enabled = false;
            btnOdrzucPZZA.Enabled = false;
            btnDrukuj.Enabled = false;
            btnWydrukowana.Enabled = false;
            btnPodpisana.Enabled = false;
            btnAnulowana.Enabled = false;
            btnZmianaStruktury.Enabled = false;
            btnAkceptuj.Visible = false;
            btnDrukuj.Visible = false;
            btnMailDoPracownika.Visible = false;
            btnWydrukowana.Visible = false;
            btnPodpisana.Visible = false;
            btnAnulowana.Visible = false;
            btnZmianaStruktury.Visible = false;
            btnZarzOdrzucPopUp.Visible = false;
            btnPZOdrzucPopUp.Visible = false;
            btnStanowisko.Visible = false;
            btnJednostka.Visible = false;
            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;
            tbDataZmiany.Enabled = false;
            tbKwotaNew.Enabled = false;
            tbKwotaOld.Enabled = false;
            tbLimitTelefonNew.Enabled = false;
            tbLimitTelefonOld.Enabled = false;
            tbLimitTelefonModemNew.Enabled = false;
            tbLimitTelefonModemOld.Enabled = false;
            tbLimitKilometrowNew.Enabled = false;
            tbLimitKilometrowOld.Enabled = false;
            // Panels are hidden through CSS display rather than Visible, so their markup is still
            // rendered and the later steps can reveal them just by setting display to block.
            divUzasadnienie.Style["display"] = "none";
            divOpiniaPrawnika.Style["display"] = "none";
            divOpniaZarzadu.Style["display"] = "none";
            divOpiniaAP.Style["display"] = "none";
            divOpiniaPZ.Style["display"] = "none";

            tbUzasadnienie.ReadOnly = true;
            tbOpiniaPrawnika.ReadOnly = true;
            tbOpiniaZarzadu.ReadOnly = true;
            tbOpiniaAP.ReadOnly = true;
            tbOpiniaPZ.ReadOnly = true;

            // Wyliczenie ważniejszych flag
            if (Session["WSP_CP_ROW"] != null && Session["WSP_CP_ETAP"] != null)
            {
                // Both session keys must hold the row and stage; if either is missing nothing
                // below runs and the page keeps the fully locked state set above.
                Class.Wspolpraca.WspolpracaCPRow wr = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                Class.Etap etap = (Class.Etap)Session["WSP_CP_ETAP"];
                // Each function flag is true only when its column holds "T" in either letter case;
                // any other text gives false.
                bool KjFunkcja = (wr.KJ.ToUpper() == "T" ? true : false); // Funkcja etapu > KJ - kierownik jednostki
                bool ApFunkcja = (wr.AP.ToUpper() == "T" ? true : false); // Funkcja etapu > AP - administrator personalny
                bool PzFunkcja = (wr.PZ.ToUpper() == "T" ? true : false); // Funkcja etapu > PZ - przedstawiciel zarządu
                bool ZarzadFunkcja = (wr.ZARZAD.ToUpper() == "T" ? true : false); // Funkcja etapu > ZARZAD - zarząd
                bool PakFunkcja = (wr.PAK.ToUpper() == "T" ? true : false); // Funkcja etapu > PAK
                bool PrwFunkcja = (wr.PRW.ToUpper() == "T" ? true : false); // Funkcja etapu > PRW - prawnik
                bool BlokadaWsp = (wr.BLOKADA.Equals("T") ? true : false); // Blokada mozliwosci edytowania wsp.
                bool Akceptuje = (wr.AK.ToUpper() == "T" ? true : false); // Czy jest PAK to mogłem go akceptować w KJ, AP, PZ
                // Wstępne wartości etapu
                string kod = etap.KOD;
                string kod_kolejny = etap.KOD_KOLEJNEGO;
                string kod_kolejny2 = etap.KOD_KOLEJNEGO2;
                // The ref arguments are overwritten from the same session objects, so the
                // next-stage codes used for the label can be one step further on. For example,
                // with KOD_KOLEJNEGO "ZAT_KJ", a user whose KJ is "T" and automatic advance on,
                // kod_kolejny becomes KOD_KOLEJNEGO2.
                KolejnyEtapAktualizuj(ref kod, ref kod_kolejny, ref kod_kolejny2);
                // Opcje etapow
                if (kod_kolejny == "ZAT_KJ")
                    btnAkceptuj.Text = "Do akceptacji kierownika jednostki";
                else if (kod_kolejny == "ZAT_AP")
                    btnAkceptuj.Text = "Do opinii administratora personalnego";
                else if (kod_kolejny == "ZAT_PZ" && kod_kolejny2 == "ZAT_ZA")
                {
                    // This combined label needs both the next and the second next code; it has to
                    // be tested before the plain ZAT_PZ case, which would otherwise catch it.
                    btnAkceptuj.Text = "Do opinii przedstaw. zarządu/zarządu";
                }
                else if (kod_kolejny == "ZAT_PZ")
                    btnAkceptuj.Text = "Do opinii przedstawiciela zarządu";
                else if (kod_kolejny == "ZAT_ZA")
                    btnAkceptuj.Text = "Do akceptacji zarządu";
                else if (kod_kolejny == "WYDRUK")
                    btnAkceptuj.Text = "Akceptuj ostatecznie";
                else
                    btnAkceptuj.Text = "Akceptuj";

                // Sprawdź czy maile podpowiadaj jako adresaci lub w ogole pokazuj adresatów dla:
                // PZ lub ZA w biezacym etapie  (etap.MAILE_PZ lub maila w zaleznosci od kolejnego ETAPU), 
                // PZ jesli KJ ("etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO & wr.KJ="T" & etap = ZAT_KJ )
                bool mailePZPokaz = false;
                bool maileZAPokaz = false;
                // Both flags are assigned on every call. They decide whether the PZ and board
                // recipient labels and lists appear in the editable branches below.
                CzyMailePzZa(etap, wr, ref mailePZPokaz, ref maileZAPokaz);

                // Jesli Przegladac, procedura w ogole wycina btnZapisz i pozostale
                if (Session["WSP_CP_AKCJA"] != null && Session["WSP_CP_AKCJA"].ToString() == "PRZEGLADAJ")
                {
                    // A browse action takes precedence over the status, so even a request waiting
                    // for this user's step opens read-only.
                    UstawDoPrzegladaj();
                }
                else if (Session["WSP_CP_AKCJA"] != null && Session["WSP_CP_AKCJA"].ToString() == "USUN" && (wr.STATUS_KOD == "WPR" || wr.STATUS_KOD == "DO_KJ"))
                {
                    // Delete is offered only while the request is still being entered or waiting
                    // for KJ; a delete action on any other status falls through to the
                    // status-based branches below.
                    UstawDoPrzegladaj();
                    btnUsun.Visible = true;
                    btnUsun.Enabled = true;
                }
                else
                {
                    // Ustaw jakie przyciski pokazac aktualnemu uzytkownikowi
                    if (wr.STATUS_KOD == "WPR")
                    {
                        // Szablon, wszystko na wieszchu
                        btnAkceptuj.Enabled = true;
                        // In the entry status the user may edit the change date, the amount and
                        // all three limits, pick a position and unit, write the justification,
                        // save and send it on.
                        btnAkceptuj.Visible = true;
                        tbDataZmiany.Enabled = true;
                        btnZapisz.Enabled = true;
                        btnZapisz.Visible = true;
                        tbKwotaNew.Enabled = true;
                        tbLimitTelefonNew.Enabled = true;
                        tbLimitTelefonModemNew.Enabled = true;
                        tbLimitKilometrowNew.Enabled = true;
                        btnStanowisko.Visible = true;
                        btnJednostka.Visible = true;
                        divUzasadnienie.Style["display"] = "block";
                        tbUzasadnienie.ReadOnly = false;
                        if (mailePZPokaz)
                        {
                            lblAdresaciPZ.Visible = true;
                            OdswiezMailePZ();
                        }
                        if (maileZAPokaz)
                        {
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else if (wr.STATUS_KOD == "DO_KJ")
                    {
                        // Do akceptacji przez Kierownika jednostki
                        tbDataZmiany.Enabled = true;
                        // Waiting for KJ gives the same rights as entry: all new values, position,
                        // unit, justification, save and accept.
                        tbKwotaNew.Enabled = true;
                        tbLimitTelefonNew.Enabled = true;
                        tbLimitTelefonModemNew.Enabled = true;
                        tbLimitKilometrowNew.Enabled = true;
                        btnStanowisko.Visible = true;
                        btnJednostka.Visible = true;
                        btnAkceptuj.Enabled = true;
                        btnAkceptuj.Visible = true;
                        btnZapisz.Enabled = true;
                        btnZapisz.Visible = true;
                        divUzasadnienie.Style["display"] = "block";
                        tbUzasadnienie.ReadOnly = false;
                        if (mailePZPokaz)
                        {
                            lblAdresaciPZ.Visible = true;
                            OdswiezMailePZ();
                        }
                        if (maileZAPokaz)
                        {
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else if (wr.STATUS_KOD == "DO_PZ")
                    {
                        // Do akceptacji przez Przedstawiciela Zarzadu, stan - tylko przegladaj
                        UstawDoPrzegladaj();
                        // These enables follow UstawDoPrzegladaj, so they are the final state of
                        // these controls for this request. PZ may accept, reject through the PZ
                        // pop-up, save and write the PZ opinion.
                        btnAkceptuj.Enabled = true;
                        btnAkceptuj.Visible = true;
                        btnOdrzucPZZA.Enabled = true;
                        btnPZOdrzucPopUp.Visible = true;
                        btnZapisz.Enabled = true;
                        btnZapisz.Visible = true;
                        // Only the board recipient list can appear at this status, since the
                        // request is already with PZ.
                        divOpiniaPZ.Style["display"] = "block";
                        tbOpiniaPZ.ReadOnly = false;
                        if (maileZAPokaz)
                        {
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else if (wr.STATUS_KOD == "DO_ZA")
                    {
                        // Do akceptacji przez ZARZAD
                        UstawDoPrzegladaj(false);
                        // The board may still change the phone, modem and kilometre limits, but
                        // not the change date or amount; it may also accept, reject through its
                        // own pop-up, save and write the board opinion.
                        tbLimitTelefonNew.Enabled = true;
                        tbLimitTelefonModemNew.Enabled = true;
                        tbLimitKilometrowNew.Enabled = true;
                        btnAkceptuj.Enabled = true;
                        btnAkceptuj.Visible = true;
                        btnOdrzucPZZA.Enabled = true;
                        btnZarzOdrzucPopUp.Visible = true;
                        btnZapisz.Enabled = true;
                        btnZapisz.Visible = true;
                        divOpniaZarzadu.Style["display"] = "block";
                        tbOpiniaZarzadu.ReadOnly = false;
                        // Only the PZ recipient list can appear here, the board list is not
                        // offered at this status.
                        if (mailePZPokaz)
                        {
                            lblAdresaciPZ.Visible = true;
                            OdswiezMailePZ();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else if (wr.STATUS_KOD == "DO_AP")
                    {
                        // Do akceptacji przez admin. pracownika
                        UstawDoPrzegladaj();
                        // The personnel administrator may only accept and write the AP opinion;
                        // there is no save or reject button at this status.
                        btnAkceptuj.Enabled = true;
                        btnAkceptuj.Visible = true;
                        divOpiniaAP.Style["display"] = "block";
                        tbOpiniaAP.ReadOnly = false;
                        if (mailePZPokaz)
                        {
                            lblAdresaciPZ.Visible = true;
                            OdswiezMailePZ();
                        }
                        if (maileZAPokaz)
                        {
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else if (wr.STATUS_KOD == "DO_PRW")
                    {
                        // Do akceptacji przez prawnika, stan - tylko przegladaj
                        UstawDoPrzegladaj();
                        // The lawyer may only accept and write the legal opinion, as in the AP
                        // case, with no save or reject.
                        btnAkceptuj.Enabled = true;
                        btnAkceptuj.Visible = true;
                        divOpiniaPrawnika.Style["display"] = "block";
                        tbOpiniaPrawnika.ReadOnly = false;
                        if (mailePZPokaz)
                        {
                            lblAdresaciPZ.Visible = true;
                            OdswiezMailePZ();
                        }
                        if (maileZAPokaz)
                        {
                            lblAdresaciZA.Visible = true;
                            OdswiezMaileZarz();
                        }
                        ZaznaczPZZAJesliJeden();
                    }
                    else if (wr.STATUS_KOD == "DO_WYD" && (KjFunkcja | PakFunkcja | ZarzadFunkcja | Akceptuje))
                    {
                        // Do wydrukowania, stan - tylko przegladaj oraz wydruk itd
                        UstawDoPrzegladaj();
                        // Reached only when the user holds KJ, PAK or board, or the AK flag;
                        // everyone else falls to the last else and gets a read-only page. The user
                        // may print, mark the request printed, or cancel it.
                        btnDrukuj.Enabled = true;
                        btnDrukuj.Visible = true;

                        // The mail-to-employee button depends on the unit-change check below; it
                        // is only shown, its Enabled state is not touched here.
                        btnMailDoPracownika.Visible = MailOZmianieJednostki(wr);

                        btnWydrukowana.Enabled = true;
                        btnWydrukowana.Visible = true;
                        btnAnulowana.Enabled = true;
                        btnAnulowana.Visible = true;
                    }
                    else if (wr.STATUS_KOD == "WYD" && (KjFunkcja | PakFunkcja | ZarzadFunkcja))
                    {
                        // Wydrukowana, stan - tylko przegladaj oraz wydruk/podpis
                        UstawDoPrzegladaj();
                        // Unlike the print-pending case, the AK flag alone does not grant these
                        // buttons. The next steps are print, mark signed, or cancel.
                        btnDrukuj.Enabled = true;
                        btnDrukuj.Visible = true;
                        btnMailDoPracownika.Visible = MailOZmianieJednostki(wr);

                        btnPodpisana.Enabled = true;
                        btnPodpisana.Visible = true;
                        btnAnulowana.Enabled = true;
                        btnAnulowana.Visible = true;
                    }
                    else
                        UstawDoPrzegladaj();
                }

                // Pokaż wypełnione uzasadnienie i opinie
                if ((KjFunkcja | Akceptuje | ApFunkcja | PzFunkcja | ZarzadFunkcja | PrwFunkcja) == true)
                {
                    // This runs after the branches, so it can only reveal panels, never hide one;
                    // a panel shows for any user with a role flag whenever its text is not blank,
                    // even if the branch left it hidden.
                    if (string.IsNullOrWhiteSpace(wr.UZASADNIENIE) == false)
                    {
                        divUzasadnienie.Style["display"] = "block";
                    }
                    if (string.IsNullOrWhiteSpace(wr.OPINIA_PRW) == false)
                    {
                        divOpiniaPrawnika.Style["display"] = "block";
                    }
                    if (string.IsNullOrWhiteSpace(wr.OPINIA_PZ) == false)
                    {
                        divOpiniaPZ.Style["display"] = "block";
                    }
                    if (string.IsNullOrWhiteSpace(wr.OPINIA_ZA) == false)
                    {
                        divOpniaZarzadu.Style["display"] = "block";
                    }
                    if (string.IsNullOrWhiteSpace(wr.OPINIA_AP) == false)
                    {
                        divOpiniaAP.Style["display"] = "block";
                    }
                }
            }
        }
        /// <summary>
        /// Ustaw kod aktualnego etapu (na podstawie funkcji etapu)
        /// </summary>
        /// <param name="etapKod">Zm. out - kod etapu</param>
        /// <param name="etapKolejny">Zm. out - kod etapu kolejnego</param>
        private void KolejnyEtapAktualizuj(ref string etapKod, ref string etapKolejny, ref string etapKolejny2)
        {
            // Without both session objects the ref arguments keep the values the caller passed in.
            if (Session["WSP_CP_ROW"] != null && Session["WSP_CP_ETAP"] != null)
            {
                Class.Etap etap = (Class.Etap)Session["WSP_CP_ETAP"];
                Class.Wspolpraca.WspolpracaCPRow wr = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

                bool KjFunkcja = (wr.KJ.ToUpper() == "T" ? true : false); // Funkcja etapu > KJ - kierownik jednostki
                bool ApFunkcja = (wr.AP.ToUpper() == "T" ? true : false); // Funkcja etapu > AP - administrator personalny
                bool PzFunkcja = (wr.PZ.ToUpper() == "T" ? true : false); // Funkcja etapu > PZ - przedstawiciel zarządu
                bool ZarzadFunkcja = (wr.ZARZAD.ToUpper() == "T" ? true : false); // Funkcja etapu > ZARZAD - zarząd
                bool PakFunkcja = (wr.PAK.ToUpper() == "T" ? true : false); // Funkcja etapu > PAK
                bool Akceptuje = (wr.AK.ToUpper() == "T" ? true : false); // Czy jest PAK to mogłem go akceptować w KJ, AP, PZ

                // The defaults are the stage's own code and its next two codes.
                etapKod = etap.KOD;
                etapKolejny = etap.KOD_KOLEJNEGO;
                etapKolejny2 = etap.KOD_KOLEJNEGO2;
                if (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO) // automatyczne przejscie do kolejnego etapu
                {
                    // When the stage advances automatically for whoever holds the next function,
                    // and this user holds it (KJ, AP or PZ only), every code shifts one step. For
                    // example, with KOD_KOLEJNEGO "ZAT_AP" and AP "T", etapKod becomes "ZAT_AP",
                    // etapKolejny becomes KOD_KOLEJNEGO2 and etapKolejny2 becomes KOD_KOLEJNEGO3.
                    // The return then skips the rule below.
                    if ((KjFunkcja && etapKolejny == "ZAT_KJ") || (ApFunkcja && etapKolejny == "ZAT_AP") || (PzFunkcja && etapKolejny == "ZAT_PZ"))
                    {
                        etapKod = etap.KOD_KOLEJNEGO;
                        etapKolejny = etap.KOD_KOLEJNEGO2;
                        etapKolejny2 = etap.KOD_KOLEJNEGO3;
                        return;
                    }
                }
                // This rule skips the next stage for the two next codes only; etapKod keeps the
                // stage's own code.
                if (etap.AUTO_ZAT_KOLEJNEGO_ETAPU_ZAT)
                {
                    etapKolejny = etap.KOD_KOLEJNEGO2;
                    etapKolejny2 = etap.KOD_KOLEJNEGO3;
                }
            }
        }
        /// <summary>
        /// Powrót do przegladania
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Passing true ends the response, so nothing after the redirect runs.
            Response.Redirect("AdmWspCPLista.aspx", true);
        }
        /// <summary>
        /// Zakończ edycję
        /// Sprawdź poprawność danych
        /// Zapisz i razem z WSP_CP_AKCJA wyjdź do poprzedniej strony
        /// </summary>
        protected void btnZapisz_Click(System.Object sender, EventArgs e)
        {
            // Stored so that btnCzyPrawaNie_Click can run this handler again after the round trip.
            Session["WSP_CP_PRZYCISK_CLICK"] = "btnZapisz_Click"; // aby wiedziec co nalezy zrobic po klknieciu Nie na ssd1
            // Jesli nie jest usun to zrzuc zawartosc kontrolek do WSP_CP_ROW
            if (Session["WSP_CP_ROW"] != null)
            {
                // For a delete the controls are neither copied into the row nor validated; the
                // stored row is saved as it stands.
                if (Session["WSP_CP_AKCJA"].ToString() != "USUN")
                {
                    ZapiszDoSesji();
                    // Jezeli dane niepoprawne to koniec
                    if (!PoprawneDane("ZAPISZ"))
                        return;
                }

                // Always save, and leave only while the request has no KJ acceptance date; once that date
                // is set, Save stays on this page.
                if (Zapisz() && ((Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"]).DATA_AKCEPTACJI_KJ <= DateTime.MinValue)
                {
                    // Only add and delete clear the stored action, row and stage before leaving;
                    // other actions leave them in session.
                    if (Session["WSP_CP_AKCJA"].ToString() == "DODAJ" || Session["WSP_CP_AKCJA"].ToString() == "USUN")
                    {
                        Session["WSP_CP_AKCJA"] = null;
                        Session["WSP_CP_ROW"] = null;
                        Session["WSP_CP_ETAP"] = null;
                    }
                    Response.Redirect("AdmWspCPLista.aspx", true);
                }
            }

        }
        /// <summary>
        /// Akceptuj 
        /// Zapisz
        /// Jesli nie było z tym problemow i zapis sie udal przejdz do strony startowej
        /// </summary>
        protected void btnAkceptuj_Click(System.Object sender, EventArgs e)
        {
            // Pohranin zdarzenie (flage) wywolana metode by w warunku confirma czy sa prawa wiedziec co wykonac
            Session["WSP_CP_PRZYCISK_CLICK"] = "btnAkceptuj_Click"; // aby wiedziec co nalezy zrobic po klknieciu Nie na ssd1

            // Wiem ze waha sie pomiedzy kontrolkom a SESJA, wiec jeszcze raz bezwg. zrzuc ze kontrolek na sesje    
            ZapiszDoSesji();

            // Sprawdź poprawność danych 
            if (!PoprawneDane("AKCEPTUJ_KJ"))
                return;

            // Najpierw zapisz wszytskie dane
            if (!Zapisz())
                return;

            // Gdy zakcept. przejdź do strony startowej
            if (Akceptuj())
            {
                // Reached only when validation, save and acceptance all succeed; after any failure
                // the handler returns and the page stays with its session state as it was.
                Session["WSP_CP_AKCJA"] = null;
                Session["WSP_CP_ROW"] = null;
                Session["WSP_CP_ETAP"] = null;
                Response.Redirect("AdmWspCPLista.aspx", true);
            }
        }
        protected void btnOdrzucPZZA_Click(object sender, EventArgs e)
        {
            // Rejection does not copy, validate or save the controls first; the row is cleared
            // from session only when OdrzucPZZA reports success.
            if (OdrzucPZZA())
            {
                Session["WSP_CP_AKCJA"] = null;
                Session["WSP_CP_ROW"] = null;
                Session["WSP_CP_ETAP"] = null;
                Response.Redirect("AdmWspCPLista.aspx", true);
            }
        }
        protected void btnWydrukowana_Click(object sender, EventArgs e)
        {
            // Like the signed and cancelled handlers below, this one changes the status without
            // saving edits first. On failure the page stays put.
            if (Wydrukowana())
            {
                Session["WSP_CP_AKCJA"] = null;
                Session["WSP_CP_ROW"] = null;
                Session["WSP_CP_ETAP"] = null;
                Response.Redirect("AdmWspCPLista.aspx", true);
            }
        }
        protected void btnPodpisana_Click(object sender, EventArgs e)
        {
            if (Podpisana())
            {
                Session["WSP_CP_AKCJA"] = null;
                Session["WSP_CP_ROW"] = null;
                Session["WSP_CP_ETAP"] = null;
                Response.Redirect("AdmWspCPLista.aspx", true);
            }
        }
        protected void btnAnulowana_Click(object sender, EventArgs e)
        {
            if (Anulowana())
            {
                Session["WSP_CP_AKCJA"] = null;
                Session["WSP_CP_ROW"] = null;
                Session["WSP_CP_ETAP"] = null;
                Response.Redirect("AdmWspCPLista.aspx", true);
            }
        }

        protected void btnWarunkiUmowy_Click(object sender, EventArgs e)
        {
            // With no action in session the click does nothing.
            if (Session["WSP_CP_AKCJA"] != null)
            {
                if (Session["WSP_CP_AKCJA"].ToString().ToUpper() == "PRZEGLADAJ")
                {
                    // Browsing opens the annex terms read-only without saving, and asks for a
                    // return in browse mode.
                    Response.Redirect("AdmWspCPAneksEdycja.aspx?AKCJA=PRZEGLADAJ&AKCJA_POWROT=PRZEGLADAJ", true);
                }
                else
                {
                    // Najpierw zrzuc z editboxow wszysko na Sesje a potem zapisz w/g sesji wyjdz do okienka dialogowego
                    ZapiszDoSesji();
                    // In every other mode the edits are validated and saved first; if either fails
                    // there is no redirect.
                    if (PoprawneDane("ZAPISZ") && Zapisz())
                    {
                        // The annex page opens read-only when Save is disabled for this user and
                        // editable otherwise; in both cases it returns in edit mode.
                        if (!btnZapisz.Enabled)
                        {
                            if (Session["WSP_CP_AKCJA"].ToString().ToUpper() == "DODAJ")
                                Session["WSP_CP_AKCJA"] = "EDYTUJ"; // Musimy zapsial bo inaczej statyczne wartosci WSP_CP_ROW/ETAP sie straca jak nastepnie Redirect do A edycji
                            Response.Redirect("AdmWspCPAneksEdycja.aspx?AKCJA=PRZEGLADAJ&AKCJA_POWROT=EDYTUJ", true);
                        }
                        else
                        {
                            if (Session["WSP_CP_AKCJA"].ToString().ToUpper() == "DODAJ")
                                Session["WSP_CP_AKCJA"] = "EDYTUJ"; // Musimy zapsial bo inaczej statyczne wartosci WSP_CP_ROW/ETAP sie straca jak nastepnie Redirect do A edycji
                            Response.Redirect("AdmWspCPAneksEdycja.aspx?AKCJA=EDYTUJ&AKCJA_POWROT=EDYTUJ", true);
                        }
                    }
                }
            }
        }
        protected void btnZmianaStruktury_Click(object sender, EventArgs e)
        {
            // Wiem ze waha sie pomiedzy kontrolkom a SESJA, wiec jeszcze raz bezwg. zrzuc ze kontrolek na sesje    
            ZapiszDoSesji();
            // Sprawdź poprawność danych 
            if (!PoprawneDane("AKCEPTUJ_KJ"))
                return;
            // Najpierw zapisz wszytskie dane
            if (!Zapisz())
                return;
            // Gdy zakcept. przejdź do strony startowej

            if (Wyjatek())
            {
                // Follows the same copy, validate and save order as the accept handler, but ends
                // with Wyjatek instead of Akceptuj.
                Session["WSP_CP_AKCJA"] = null;
                Session["WSP_CP_ROW"] = null;
                Session["WSP_CP_ETAP"] = null;
                Response.Redirect("AdmWspCPLista.aspx", true);
            }
        }

        protected void btnJednostka_Click(object sender, EventArgs e)
        {
            // The edits go into session before leaving, so the row kept in session carries them
            // across the trip to the unit picker, which gets this page's name as STRONA.
            ZapiszDoSesji();
            Response.Redirect(@"AdmZatrudnienieJednostki.aspx?STRONA=AdmWspCPSzczegoly.aspx", true);
        }
        protected void btnStanowisko_Click(object sender, EventArgs e)
        {
            ZapiszDoSesji();
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wr = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                // The position picker also gets the row's ID_UMOWY_SLOWNIK; without a row in
                // session the click leaves the user on this page.
                Response.Redirect(@"AdmZatrudnienieStanowiskaNew.aspx?STRONA=AdmWspCPSzczegoly.aspx&ID_UMOWY_SLOWNIK=" + wr.ID_UMOWY_SLOWNIK.ToString(), true);
            }
        }
        protected void btnMailDoPracownika_Click(object sender, EventArgs e)
        {
            MailDoPracownika();
        }
        protected void btnPrawa_Click(object sender, EventArgs e)
        {

            ZapiszDoSesji();
            if (Session["WSP_CP_AKCJA"] != null)
            {
                // The current session action is passed on in the query string.
                Response.Redirect("AdmWspCPPrawa.aspx?AKCJA=" + Session["WSP_CP_AKCJA"].ToString(), true);
            }
        }
        /// <summary>
        /// Czy pokazac przycisk maila do pracownika o zmianie jednostki.
        /// Prawda jezeli wlaczona jest opcja firmy MAIL_O_ZMIANIE_JEDNOSTKI oraz:
        /// -zmienila sie jednostka MPZ
        /// -nie zmienilo sie stanowisko
        /// -zadna z zaznaczonych sekcji nie rozni sie od jednostki z sesji
        /// </summary>
        private bool MailOZmianieJednostki(Class.Wspolpraca.WspolpracaCPRow wr)
        {
            // Result starts as "N", and a blank option value is also treated as "N", so only an
            // option value of exactly "T" can make the method return true.
            string Result = "N";
            string Message = "";
            if (!DataMod.Data.OdczytajOpcje("MAIL_O_ZMIANIE_JEDNOSTKI", ref Message, ref Result))
            {
                // A failed option read is shown in the error label and hides the button.
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas odczytu parametru firmy MAIL_O_ZMIANIE_JEDNOSTKI: " + Message);
                return false;
            }
            if (String.IsNullOrWhiteSpace(Result))
                Result = "N";
            if (Result == "T") // Opcja wlaczona
            {
                // A unit change needs a new MPZ that is set and differs from the current one. For
                // example, equal IDs, or an empty new ID, give "N".
                if (wr.ID_MPZ == wr.ID_MPZ_NEW || wr.ID_MPZ_NEW == Guid.Empty)
                    Result = "N"; // Brak zmiany w MPZ
                // A new position that is set and differs from the current one rules out the mail.
                if ((wr.ID_STANOWISKA != wr.ID_STANOWISKA_NEW && wr.ID_STANOWISKA_NEW != Guid.Empty))
                    Result = "N"; // Zmiana stanowiska
                // Sprawdz czy jakakolwiek z jednostek zaznaczona jest w kontrolce jednostek
                for (int i = 0; i < dlSekcje.Items.Count; i++)
                {
                    // The checkbox is taken as the second control of each item; an item counts
                    // only when that control is a checked CheckBox whose data key differs from the
                    // unit in WSP_CP_JEDNOSTKA, and the first such item ends the loop.
                    if (dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null &&
                            dlSekcje.Items[i] != null && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null &&
                            dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox &&
                            ((CheckBox)dlSekcje.Items[i].Controls[1]).Checked &&
                            dlSekcje.DataKeys[i].ToString() != Convert.ToString(Session["WSP_CP_JEDNOSTKA"]))
                    {
                        Result = "N"; // Są zmiany w ustawieniach jednostek - brak pending
                        break;
                    }
                }
            }
            return (Result == "T" ? true : false);
        }
        /// <summary>
        /// Zaznaczenie przedstawiciela zarządu odznacza członków zarządu
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting any PZ clears every board selection, which keeps the two recipient lists
            // exclusive; if no PZ is selected after the change, the board list is left untouched.
            bool Zaznaczony = false;
            if (cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                        Zaznaczony = true;
                }
            }
            if (Zaznaczony)
            {
                // Odznacz członków zarządu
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
        /// Zaznaczenie członka zarządu odznacza przedstawicieli zarządu
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirror of the PZ handler: any selected board member clears all PZ selections, and
            // nothing changes when none is selected.
            bool Zaznaczony = false;
            if (cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                        Zaznaczony = true;
                }
            }
            if (Zaznaczony)
            {
                // Odznacz przedstawicieli zarządu
                if (cblPZ.Items != null)
                {
                    for (int i = 0; i < cblPZ.Items.Count; i++)
                    {
                        cblPZ.Items[i].Selected = false;
                    }
                }
            }
        }
        // NOTE: The following procedure is required by the ASP.NET Web Form Designer.
        // Do not modify it using the code editor.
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
            // InitializeComponent runs before base.OnInit raises the Init event, so the data sets
            // and connection exist before any Init handler runs.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dsWspolpracaCP = new GardaRia.KOLKaP.DsWspolpracaCP();
            this.dsWspolpraca = new GardaRia.KOLKaP.DsWspolpraca();
            this.conn = new System.Data.SqlClient.SqlConnection();
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).BeginInit();
            // 
            // dsWspolpracaCP
            // 
            this.dsWspolpracaCP.DataSetName = "DsWspolpracaCP";
            this.dsWspolpracaCP.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // dsWspolpraca
            // 
            this.dsWspolpraca.DataSetName = "DsWspolpraca";
            this.dsWspolpraca.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // conn
            // 
            this.conn.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=appuser;data source=\"db-host.example\\sq" + 
    "l2k5\";persist security info=False;initial catalog=KP_EXPO_TEST";
            ((System.ComponentModel.ISupportInitialize)(this.dsWspolpracaCP)).EndInit();
        }

        protected void btnCzyPrawaTak_Click(object sender, EventArgs e)
        {
            // Removing the body onLoad attribute stops its script from being emitted again in this
            // response; then, like the rights button, the edits go into session and the rights
            // page opens.
            body.Attributes.Remove("onLoad");
            ZapiszDoSesji();
            if (Session["WSP_CP_AKCJA"] != null)
            {
                Response.Redirect("AdmWspCPPrawa.aspx?AKCJA=" + Session["WSP_CP_AKCJA"].ToString(), true);
            }
        }
        protected void btnCzyPrawaNie_Click(object sender, EventArgs e)
        {
            // The onLoad attribute is removed here too, and then the handler recorded in
            // WSP_CP_PRZYCISK_CLICK runs again with the current controls; any other or missing
            // value does nothing.
            body.Attributes.Remove("onLoad");
            if (Session["WSP_CP_PRZYCISK_CLICK"] != null)
            {
                if (Session["WSP_CP_PRZYCISK_CLICK"].ToString() == "btnZapisz_Click")
                {
                    btnZapisz_Click(this, EventArgs.Empty);
                }
                else if (Session["WSP_CP_PRZYCISK_CLICK"].ToString() == "btnAkceptuj_Click")
                {
                    btnAkceptuj_Click(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Sprawdź czy maile podpowiadaj jako adresaci lub w ogole pokazuj adresatów dla:
        /// - Funkcja PZ lub ZA w biezacym etapie  (etap.MAILE_PZ lub etap.MAILE_ZA)
        /// - Funkcja PZ jesli KJ ("etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO & wr.KJ="T" & etap = ZAT_KJ )"
        /// - Funkcja ZA jesli AP ("etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO & wr.AP="T" & etap = ZAT_AP )"
        /// </summary>
        private void CzyMailePzZa(Class.Etap etap, Class.Wspolpraca.WspolpracaCPRow zr, ref bool mailePZPokaz, ref bool maileZAPokaz)
        {
            // PZ recipients show when the stage itself has MAILE_PZ set, or when it advances
            // automatically and the user holds the function of the next stage (KJ, PRW, AP or
            // board) and that stage sends PZ mail. For example, MAILE_PZ false, automatic advance
            // on, KJ "T", next "ZAT_KJ" and MAILE_PZ_KOLEJNEGO true give true. These tests match
            // "T" exactly, without the case folding used for the flags in UstawPrzyciski.
            if (etap.MAILE_PZ ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_PZ_KOLEJNEGO) ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PRW == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW" && etap.MAILE_PZ_KOLEJNEGO) ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_PZ_KOLEJNEGO) ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA" && etap.MAILE_PZ_KOLEJNEGO))
                mailePZPokaz = true;
            else
                mailePZPokaz = false;
            // The board list follows the same pattern, except that PZ replaces board among the
            // functions checked against the next stage.
            if (etap.MAILE_ZA ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ" && etap.MAILE_ZA_KOLEJNEGO) ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PRW == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW" && etap.MAILE_ZA_KOLEJNEGO) ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP" && etap.MAILE_ZA_KOLEJNEGO) ||
               (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO && zr.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ" && etap.MAILE_ZA_KOLEJNEGO))
                maileZAPokaz = true;
            else
                maileZAPokaz = false;
        }
        /// <summary>
        /// Dodaj odpowiednie obiekty do tablicy
        /// </summary>
        private void WzoryDokumentowMenu()
        {
            // The connection string must be in session; without it an error is shown and the print
            // button keeps whatever click behaviour it already had.
            if (Session["CONNECTION_STRING"] == null)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd odczytu połączenia");
                return;
            }
            try
            {
                // Sprawdz czy jest wzor umowy
                if (((Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"]).ID_UMOWY != Guid.Empty)
                {
                    SqlCommand cmd = new SqlCommand()
                    {
                        Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                        CommandText = @"DBO.[S_WZOROW_DOKUMENTOW_LIST]",
                        CommandType = CommandType.StoredProcedure,
                        Parameters = { 
                        { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                        { "@P_KOD", SqlDbType.VarChar, 10 }}
                    };
                    // The company ID comes from session, and the template code is a fixed value
                    // sent to the stored procedure.
                    cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmd.Parameters["@P_KOD"].Value = "WUA";
                    System.Data.DataTable dt = new System.Data.DataTable();
                    string Message = "";
                    DataMod.Data.GetTable(cmd, dt, ref Message);
                    // Any non-empty message from GetTable counts as failure and stops menu
                    // building.
                    if (Message != "")
                    {
                        lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania danych: " + Message);
                        return;
                    }

                    if (dt.Rows.Count == 0)
                    {
                        // Jezeli nie ma wzorow na liscie to nie ma potrzeby zadnych menu, po prostu pokazujemy stary popup wydruku
                        this.btnDrukuj.Attributes.Add("onClick", "drukuj = false;window.open('AdmWspCPAneksWydruk2.aspx?WYDRUK=T',null,'toolbar=1,scrollbars=1,location=0,statusbar=1,menubar=1,resizable=1,width=700,height=600,left=0,top=0');");
                    }
                    else
                    {
                        // Dodaj do menu odpowiednie pozycje
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Each template becomes a link button whose ID is "hl" followed by the
                            // template's ID_WZORU, so buttons can be told apart by ID.
                            DodajElementButtonMenu(tableMenu1, "", dt.Rows[i]["NAZWA"].ToString(), "hl" + dt.Rows[i]["ID_WZORU"].ToString());
                        }
                        // With templates, the click only opens the client-side menu; returning
                        // false stops the button from posting back.
                        this.btnDrukuj.Attributes.Add("OnClick", "ItemSelMenu('menu', 'btnDrukuj');return false;");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while building the menu ends up as a message in the error label.
                lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas dodawania elementów menu drukuj: " + ex.Message);
            }
        }

        private void DodajElementMenu(System.Web.UI.HtmlControls.HtmlTable table, string link, string nazwa, string id)
        {
            // Adds one hyperlink with the given URL, ID and text as a new single-cell row at the
            // end of the table.
            System.Web.UI.WebControls.HyperLink x = new System.Web.UI.WebControls.HyperLink();
            x.NavigateUrl = link;
            x.ID = id;
            x.Text = nazwa;
            x.Style["font-size"] = "small";

            System.Web.UI.HtmlControls.HtmlTableCell tc = new System.Web.UI.HtmlControls.HtmlTableCell();
            tc.Controls.Add(x);
            System.Web.UI.HtmlControls.HtmlTableRow tr = new System.Web.UI.HtmlControls.HtmlTableRow();
            tr.Cells.Add(tc);
            table.Rows.Add(tr);
        }
        private void DodajElementButtonMenu(System.Web.UI.HtmlControls.HtmlTable table, string link, string nazwa, string id)
        {
            // The button is created in code and wired to Lb_Click. Under the usual ASP.NET rule,
            // its click only fires on postback if the same button, with the same ID, is created
            // again on that request.
            LinkButton x = new LinkButton();
            x.ID = id;
            x.Text = nazwa;
            x.Style["font-size"] = "small";
            x.Click += new EventHandler(Lb_Click);

            System.Web.UI.HtmlControls.HtmlTableCell tc = new System.Web.UI.HtmlControls.HtmlTableCell();
            tc.Controls.Add(x);
            System.Web.UI.HtmlControls.HtmlTableRow tr = new System.Web.UI.HtmlControls.HtmlTableRow();
            tr.Cells.Add(tc);
            table.Rows.Add(tr);
        }


    }
}
