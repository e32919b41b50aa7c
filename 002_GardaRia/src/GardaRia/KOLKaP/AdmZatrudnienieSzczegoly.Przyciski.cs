/*
 * Decides which buttons of the employment request page are active or visible, and handles their
 * clicks. UstawPrzyciski first switches the action buttons off. It then reads the request row,
 * path stage and action from session and turns back on only the buttons that fit the request
 * status and the row's flags. The save, accept and contract-terms handlers store their name in
 * session and copy the form into session before running their checks and writes. Each successful
 * action ends in WyczyscSesjeIWroc, which drops the session entries and redirects to the list
 * page. Any early return leaves both the session and the page as they are.
 */
using System;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Przyciski wniosku o zatrudnienie: ich widoczność wg statusu wniosku, etapu ścieżki i funkcji
    /// użytkownika oraz obsługa kliknięć (zapisz, wyślij/akceptuj, odrzuć, wydrukowana, podpisana,
    /// anulowana, warunki umowy). Kliknięcie zapisu, akceptacji i warunków umowy jest zapamiętywane
    /// w sesji, żeby po pytaniu o prawa (btnCzyPrawaNie) wykonać je ponownie.
    /// </summary>
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        private void UstawPrzyciski()
        {
            // Everything starts off, so each branch below only has to switch on what its case
            // allows. btnZapisz is only disabled here, not hidden.
            btnZapisz.Enabled = false;
            btnAkceptuj.Enabled = false;
            btnAkceptuj.Visible = false;
            btnOdrzucOstatecznie.Enabled = false;
            btnZarzOdrzucPopUp.Visible = false;
            btnDrukuj.Visible = false;
            btnWydrukowana.Visible = false;
            btnPodpisana.Visible = false;
            btnAnulowana.Visible = false;
            btnUsun.Visible = false;

            // If any of the three session entries is missing, the method returns with all of the
            // buttons above still off.
            if (Session["ZATRUDNIENIE_ROW"] == null || Session["ZATRUDNIENIE_ETAP"] == null || Session["ZATRUDNIENIE_AKCJA"] == null)
                return;

            Zatrudnienie.ZatrudnienieRow row = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            Etap etap = (Etap)Session["ZATRUDNIENIE_ETAP"];
            string akcja = Session["ZATRUDNIENIE_AKCJA"].ToString();

            // Wniosek zaakceptowany ma swoje przyciski (wydruk, podpis) także wtedy, gdy lista otwiera go do przeglądania.
            if (akcja == "PRZEGLADAJ" && row.STATUS_KOD != "ZA")
            {
                UstawDoPrzegladaj();
                return;
            }

            // The button label depends on the code of the next stage. For example, a stage whose
            // KOD_KOLEJNEGO is ZAT_AP gets the personnel-administrator text, and any value not
            // listed falls back to plain Akceptuj.
            if (etap.KOD_KOLEJNEGO == "ZAT_KJ")
                btnAkceptuj.Text = "Do akceptacji kierownika jednostki";
            else if (etap.KOD_KOLEJNEGO == "ZAT_AP")
                btnAkceptuj.Text = "Do akceptacji administratora personalnego";
            else if (etap.KOD_KOLEJNEGO == "ZAT_PZ")
                btnAkceptuj.Text = "Do akceptacji pełnomocnika zarządu";
            else if (etap.KOD_KOLEJNEGO == "ZAT_ZA")
                btnAkceptuj.Text = "Do akceptacji zarządu";
            else if (etap.KOD_KOLEJNEGO == "REALIZACJA")
                btnAkceptuj.Text = "Akceptuj ostatecznie";
            else
                btnAkceptuj.Text = "Akceptuj";

            // A null status becomes empty, so the checks below handle a missing status the same
            // way as WPR.
            string status = row.STATUS_KOD ?? "";

            // The action is checked before the status. In USUN mode an accepted (ZA) request
            // therefore gets only the read-only view, and its delete button stays hidden.
            if (akcja == "USUN")
            {
                // Usunąć można tylko wniosek, który nie wyszedł poza wprowadzenie.
                UstawDoPrzegladaj();
                btnUsun.Visible = status == "WPR" || status == "";
            }
            else if (status == "ZA")
            {
                // Wniosek zaakceptowany: wydruk umowy, potwierdzenie wydruku, podpisu lub anulowanie.
                UstawDoPrzegladaj();
                btnDrukuj.Visible = true;
                // A date at or below DateTime.MinValue counts as not set. Wydrukowana shows until
                // there is a print date. Podpisana shows only after printing and before signing.
                // Anulowana shows while the request is neither signed nor cancelled. For example,
                // a request that is printed, unsigned and not cancelled shows Podpisana and
                // Anulowana but not Wydrukowana.
                btnWydrukowana.Visible = row.DATA_WYDRUKOWANIA <= DateTime.MinValue;
                btnPodpisana.Visible = row.DATA_WYDRUKOWANIA > DateTime.MinValue && row.DATA_PODPISANIA <= DateTime.MinValue;
                btnAnulowana.Visible = row.DATA_PODPISANIA <= DateTime.MinValue && row.DATA_ANULOWANIA <= DateTime.MinValue;
            }
            else if (status == "ODR")
            {
                UstawDoPrzegladaj();
            }
            else if (status == "WPR" || status == "" || akcja == "DODAJ")
            {
                // This branch runs for WPR or empty status. It also runs for DODAJ with any status
                // other than ZA or ODR, because those two branches are tested first.
                btnZapisz.Enabled = true;
                btnAkceptuj.Enabled = true;
                btnAkceptuj.Visible = true;
            }
            else
            {
                // Wniosek na etapie akceptacji: akceptuje go (lub odrzuca) osoba z funkcją etapu.
                bool akceptujacy = (status == "DO_KJ" && row.KJ == "T")
                    || (status == "DO_AP" && row.AP == "T")
                    || (status == "DO_PRW" && row.PRAWNIK == "T")
                    || (status == "DO_PZ" && row.PZ == "T")
                    || (status == "DO_ZA" && row.ZARZAD == "T");

                // Access needs the row's flag for the current status to be "T"; for example,
                // status DO_PRW checks PRAWNIK. A status outside the five listed pairs, or a flag
                // with any other value, leaves the request view-only.
                if (akceptujacy)
                {
                    // The argument is true only for DO_PZ and DO_ZA. Save, accept and reject are
                    // then opened on top of the view.
                    UstawDoPrzegladaj(status == "DO_PZ" || status == "DO_ZA");
                    btnZapisz.Visible = true;
                    btnZapisz.Enabled = true;
                    btnAkceptuj.Enabled = true;
                    btnAkceptuj.Visible = true;
                    btnOdrzucOstatecznie.Enabled = true;
                    btnZarzOdrzucPopUp.Visible = true;
                }
                else
                {
                    UstawDoPrzegladaj();
                }
            }

            // Adresaci (PZ lub zarząd), do których wniosek idzie po akceptacji etapu, do wyboru.
            if (btnAkceptuj.Enabled)
            {
                // This runs after either editable branch. CzyMailePzZa sets both flags from the
                // stage and row. Each list is refreshed only when its label is shown, and
                // ZaznaczPZZAJesliJeden runs after both refreshes.
                bool mailePZ = false, maileZA = false;
                CzyMailePzZa(etap, row, ref mailePZ, ref maileZA);
                lblAdresaciPZ.Visible = mailePZ;
                lblAdresaciZA.Visible = maileZA;
                if (mailePZ) OdswiezMailePZ();
                if (maileZA) OdswiezMaileZarz();
                ZaznaczPZZAJesliJeden();
            }
        }

        /// <summary>
        /// Clears the four session entries this page works from. It then ends the response with a
        /// redirect, so code after a call to it does not run.
        /// </summary>
        private void WyczyscSesjeIWroc()
        {
            Session["ZATRUDNIENIE_AKCJA"] = null;
            Session["ZATRUDNIENIE_ROW"] = null;
            Session["ZATRUDNIENIE_ETAP"] = null;
            Session["ZATRUDNIENIE_ADRESY_ROW"] = null;
            Response.Redirect("AdmZatrudnienieLista.aspx", true);
        }

        protected void btnZapisz_Click(object sender, EventArgs e)
        {
            Session["ZATRUDNIENIE_PRZYCISK_CLICK"] = "btnZapisz_Click";

            // The form is copied to session before any check, so the session copy matches the form
            // even when a check below stops the save.
            ZapiszDoSesji();

            // Walidacja pomijana tylko przy usuwaniu, które korzysta z tej samej obsługi.
            if (sender != btnUsun)
            {
                if (!PoprawneDane())
                    return;

                // A true result from PrzejdzNaPrawa ends the handler before anything is written.
                if (PrzejdzNaPrawa())
                    return;
            }

            // When deleting, this is the only write: the address and the rights are both skipped.
            if (!ZapiszPracownika())
                return;

            // Adres zapisywany jak przy wysłaniu wniosku dalej (ZapiszAdresPracownikaPrawa).
            if (sender != btnUsun && !ZapiszAdres())
                return;

            // Rights are written in one transaction, and only when the row's NIE_ZMIENIAJ_PRAW is
            // "N". If ZapiszPrawa returns false, the transaction is rolled back and the page
            // stays. If it throws, the message is shown in lblError and the page also stays. Only
            // a commit goes on to the redirect.
            if (sender != btnUsun && Session["ZATRUDNIENIE_ROW"] != null && ((Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).NIE_ZMIENIAJ_PRAW == "N")
            {
                SqlConnection tconn = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                tconn.Open();
                SqlTransaction trans = tconn.BeginTransaction();
                try
                {
                    if (!ZapiszPrawa(tconn, trans))
                    {
                        trans.Rollback();
                        tconn.Close();
                        return;
                    }
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw: " + ex.Message);
                    tconn.Close();
                    return;
                }
                tconn.Close();
            }

            WyczyscSesjeIWroc();
        }

        protected void btnUsun_Click(object sender, EventArgs e)
        {
            // Passing btnUsun as the sender is what makes btnZapisz_Click skip validation, the
            // rights question, the address and the rights write.
            btnZapisz_Click(btnUsun, e);
        }

        protected void btnAkceptuj_Click(object sender, EventArgs e)
        {
            Session["ZATRUDNIENIE_PRZYCISK_CLICK"] = "btnAkceptuj_Click";

            ZapiszDoSesji();

            // Unlike save, no PoprawneDane check runs before accepting.
            if (PrzejdzNaPrawa())
                return;

            bool przekieruj = false;
            // On success the user returns to the list. On failure with przekieruj set, the user
            // goes to the employee selection page. Otherwise the page stays.
            if (AkceptujNew(ref przekieruj))
            {
                WyczyscSesjeIWroc();
            }
            else if (przekieruj)
            {
                // SYNORIX ma pasujące osoby, ale żadna nie ma ID_KTH_ALT wniosku: wybór pracownika.
                Response.Redirect("AdmZatrudnieniePracownicy.aspx", true);
            }
        }

        protected void btnWarunkiUmowy_Click(object sender, EventArgs e)
        {
            Session["ZATRUDNIENIE_PRZYCISK_CLICK"] = "btnWarunkiUmowy_Click";

            ZapiszDoSesji();

            bool miesciSie = true;
            bool niePrzekraczaLiczby = true;
            // A false return leaves lblInfo unchanged. Otherwise each flag, starting from true,
            // picks one sentence. For example, a salary in range that is over the limit gives the
            // in-range sentence followed by the limit-exceeded one.
            if (!WarunkiZatrudnienia(ref miesciSie, ref niePrzekraczaLiczby))
                return;

            lblInfo.Text = (miesciSie ? "Wynagrodzenie mieści się w widełkach stanowiska." : "Wynagrodzenie nie mieści się w widełkach stanowiska.")
                + " " + (niePrzekraczaLiczby ? "Liczba zatrudnionych na stanowisku nie przekracza limitu." : "Liczba zatrudnionych na stanowisku przekracza limit.");
        }

        protected void btnOdrzucOstatecznie_Click(object sender, EventArgs e)
        {
            // The reject, printed, signed and cancelled handlers all return to the list only when
            // their action returns true.
            if (OdrzucOstatecznie())
                WyczyscSesjeIWroc();
        }

        protected void btnWydrukowana_Click(object sender, EventArgs e)
        {
            if (Wydrukowana())
                WyczyscSesjeIWroc();
        }

        protected void btnPodpisana_Click(object sender, EventArgs e)
        {
            if (Podpisana())
                WyczyscSesjeIWroc();
        }

        protected void btnAnulowana_Click(object sender, EventArgs e)
        {
            if (Anulowana())
                WyczyscSesjeIWroc();
        }

        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            // Leaves without saving, dropping the session entries in the same way as after a
            // successful action.
            WyczyscSesjeIWroc();
        }
    }
}
