/*
 * Holds the final checks an employment record must pass before acceptance, plus three helpers for
 * the same details page. PoprawneDanePrzedAkceptuj first calls PoprawneDane. It then reads the
 * employment row, the stage and the address set from session and applies field rules chosen by the
 * contract flags PRACA, FAKTURA, ZLECENIE, DZIELO, STAZ and MENADZERSKA. Only when no message has
 * been collected does it call stored procedures for the earliest allowed start date and for an
 * existing employee with the same PESEL or NIP. OznaczWymagane highlights required inputs using
 * the same flag combinations. PrzejdzNaPrawa schedules the rights dialog at most once per session
 * flag, and LimityVisible shows or hides limit panels for the chosen position.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Zatrudnienie;
using GardaRia.DataMod;
using System.Security.AccessControl;
using System.Security;
using System.Data.OleDb;
using DevExpress.Utils;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true only when every rule passes. Each failing rule appends its text to
        /// komunikatBlad, with a comma first when the string is not empty, and sets porawneDane to
        /// false. Checking then continues, so the user sees all problems at once. For example, a
        /// missing company and a missing contract give " Brak firmy, Brak umowy". The string is
        /// shown through lblError only at the end.
        /// </summary>
        private bool PoprawneDanePrzedAkceptuj(bool poAkceptacji, string akcja)
        {
            string komunikatBlad = "";
            bool porawneDane = true;

            // When PoprawneDane fails, the method returns at once, so the label clearing below
            // does not happen on that path.
            if (!PoprawneDane())
                return false;

            // Labels are reset only after the basic check passes, so text from an earlier postback
            // does not sit beside the new result.
            lblError.Text = "";
            lblInfo2.Text = "";

            // The row and the stage must already be in session. Most rules below read the saved
            // row rather than the form controls. The exceptions are the date textbox, the two
            // recipient lists and ddlOkresyUmow.
            ZatrudnienieRow zatrudnienieRow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            Etap etap = (Etap)Session["ZATRUDNIENIE_ETAP"];

            // Only the raw textbox text is parsed here, and an empty box skips the test.
            // Convert.ToDateTime parses with the current culture, so the accepted formats follow
            // the server culture. The row's DATA_ZATRUDNIENIA is tested separately further down.
            if (this.tbDataZatrudnienia.Text != "")
            {
                //sprawdzam poprawnosc daty
                try
                {
                    // The parsed value is discarded; only a thrown exception matters, and it is
                    // turned into a message by the catch.
                    Convert.ToDateTime(this.tbDataZatrudnienia.Text);
                }
                catch
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Niepoprawny format daty zatrudnienia";
                    porawneDane = false;
                }
            }

            // Guid.Empty marks a dictionary reference that was never chosen. The same test is used
            // for company, organisational unit and contract type.
            if (zatrudnienieRow.ID_FIRMY == Guid.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak firmy";
                porawneDane = false;
            }

            if (zatrudnienieRow.ID_MPZ == Guid.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak jednostki organizacyjnej";
                porawneDane = false;
            }

            if (zatrudnienieRow.ID_UMOWY_SLOWNIK == Guid.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak umowy";
                porawneDane = false;
            }

            // Compared with string.Empty, so only an empty string is reported. A null or
            // whitespace-only value does not match and is not reported here.
            if (zatrudnienieRow.IMIE == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak imienia";
                porawneDane = false;
            }

            // A bank account is optional. When present, spaces and hyphens are removed before the
            // NRB check, so grouped input is validated as one continuous run of characters.
            if (zatrudnienieRow.RACHUNEK_BANKOWY != string.Empty)
            {
                if (!Identyfikator.Sprawdz(Identyfikator.Rodzaj.NRB, zatrudnienieRow.RACHUNEK_BANKOWY.Replace(" ", "").Replace("-", "")))
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Błędny rachunek bankowy";
                    porawneDane = false;
                }
            }

            // An empty PESEL is reported as missing. Only a non-empty one reaches the length and
            // Identyfikator.Sprawdz tests in the else branch.
            if (zatrudnienieRow.PESEL == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak numeru pesel";
                porawneDane = false;
            }
            else
            {
                // Length and the Identyfikator.Sprawdz test are separate ifs rather than else-if.
                // A PESEL of the wrong length can therefore add two messages.
                if (zatrudnienieRow.PESEL.Length != 11)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Nr PESEL ma złą długość";
                    porawneDane = false;
                }


                if (!Identyfikator.Sprawdz(Identyfikator.Rodzaj.PESEL, zatrudnienieRow.PESEL))
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Niepoprawny numer PESEL";
                    porawneDane = false;
                }

            }

            // Because && binds tighter than ||, this reads (FAKTURA is T and MENADZERSKA is not T)
            // or MENADZERSKA_DZIALALNOSC is T. So FAKTURA=T together with MENADZERSKA=T enters
            // only when MENADZERSKA_DZIALALNOSC is also T. The same combination decides the
            // highlighting in OznaczWymagane and the address choice below.
            if (zatrudnienieRow.FAKTURA == "T" && zatrudnienieRow.MENADZERSKA != "T" || zatrudnienieRow.MENADZERSKA_DZIALALNOSC == "T")
            {
                if (zatrudnienieRow.NAZWA_PELNA_1 == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak nazwy pelnej";
                    porawneDane = false;
                }

                if (zatrudnienieRow.NAZWA_SKR == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak nazwy skróconej";
                    porawneDane = false;
                }


                if (zatrudnienieRow.NIP == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak NIPu";
                    porawneDane = false;
                }
                else
                {
                    // The allowed length depends on whether a hyphen appears after the first
                    // character. "123-456-78-90" must be 13 characters long and "1234567890" must
                    // be 10. A hyphen at index 0 gives IndexOf 0, which counts as "no hyphen", so
                    // the 10-character rule applies.
                    if (zatrudnienieRow.NIP.IndexOf("-") > 0 && zatrudnienieRow.NIP.Length != 13 ||
                        zatrudnienieRow.NIP.IndexOf("-") <= 0 && zatrudnienieRow.NIP.Length != 10)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Nr NIP ma złą długość";
                        porawneDane = false;
                    }
                }

                // A notice period is required only for the invoice or managerial-activity case
                // chosen above.
                if (zatrudnienieRow.ID_ROZWIAZANIA == Guid.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak okresu wypowiedzenia";
                    porawneDane = false;
                }
            }
            else
            {
                // Outside that case NIP is optional, but a filled-in value must still meet the
                // same length rule.
                if (zatrudnienieRow.NIP != string.Empty)
                {
                    if (
                        zatrudnienieRow.NIP.IndexOf("-") > 0 &&
                        zatrudnienieRow.NIP.Length != 13 ||
                        zatrudnienieRow.NIP.IndexOf("-") <= 0 && zatrudnienieRow.NIP.Length != 10)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Nr NIP ma złą długość";
                        porawneDane = false;
                    }
                }
            }


            // A message recipient must be chosen only in one state. The record is an invoice or
            // managerial contract, it has a unit acceptance date but neither acceptance date, it
            // is marked for the lawyer's opinion and it is not blocked. In every other state the
            // two lists are ignored.
            if (zatrudnienieRow.FAKTURA == "T" || zatrudnienieRow.MENADZERSKA == "T")
            {
                if (zatrudnienieRow.DATA_AKCEPTACJI_KJ > DateTime.MinValue)
                {
                    if (zatrudnienieRow.DATA_AKCEPTACJI <= DateTime.MinValue &&
                        zatrudnienieRow.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue && zatrudnienieRow.PRAWNIK == "T" &&
                        zatrudnienieRow.DO_OPINII_PRAWNIKA_WWW == "T" &&
                        zatrudnienieRow.BLOKADA == "N")
                    {
                        // SelectedItem is null when nothing is checked in a list. Together with
                        // the next test this requires exactly one of cblPZ and cblZarz to have a
                        // selection: none or both fail.
                        if (cblPZ.SelectedItem == null && cblZarz.SelectedItem == null)
                        {
                            if (komunikatBlad != "")
                                komunikatBlad += ",";
                            komunikatBlad += " Nie wybrano adresata wiadomości";
                            porawneDane = false;
                        }
                        else
                        {
                            if (cblPZ.SelectedItem != null && cblZarz.SelectedItem != null)
                            {
                                if (komunikatBlad != "")
                                    komunikatBlad += ",";
                                komunikatBlad += " Można wybrać tylko adresatów PZ lub tylko ZA";
                                porawneDane = false;
                            }
                        }
                    }
                }
            }

            // These rules apply only to employment contracts (PRACA).
            if (zatrudnienieRow.PRACA == "T")
            {
                // A period is required unless ddlOkresyUmow currently holds the one fixed
                // identifier compared here as an uppercase string; that selection waives
                // ID_OKRESU. The value is read from the control on this postback, not from the
                // row.
                if (ddlOkresyUmow.SelectedValue != null && ddlOkresyUmow.SelectedValue.ToString().ToUpper() != "3B365466-5750-45D4-A307-00EBABB85F40" && zatrudnienieRow.ID_OKRESU == Guid.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak okresu";
                    porawneDane = false;
                }

                if (zatrudnienieRow.ID_ETATU == Guid.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak etatu";
                    porawneDane = false;
                }

                // Employment must start strictly after signing, so equal dates fail. While
                // DATA_PODPISANIA_UMOWA is still DateTime.MinValue, any set employment date
                // passes.
                if (zatrudnienieRow.DATA_ZATRUDNIENIA <= zatrudnienieRow.DATA_PODPISANIA_UMOWA)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Data podpisania musi być wcześniejsza od daty rozpoczęcia umowy (zatrudnienia)";
                    porawneDane = false;
                }
            }

            // Employment and invoice contracts share these required fields. Other contract types
            // fall through to the date-range rules in the else branch.
            if (zatrudnienieRow.PRACA == "T" || zatrudnienieRow.FAKTURA == "T")
            {
                if (zatrudnienieRow.ID_OKRESU_UMOWY == Guid.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak okresu umowy";
                    porawneDane = false;
                }

                // DateTime.MinValue stands for an unset date in the row, here and in the date
                // checks that follow.
                if (zatrudnienieRow.DATA_ZATRUDNIENIA == DateTime.MinValue)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak daty zatrudnienia";
                    porawneDane = false;
                }

                if (zatrudnienieRow.ID_STANOWISKA == Guid.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak stanowiska";
                    porawneDane = false;
                }
            }
            else
            {
                // Mandate (ZLECENIE) and task (DZIELO) contracts use a from/to range instead of an
                // employment date.
                if (zatrudnienieRow.ZLECENIE == "T" || zatrudnienieRow.DZIELO == "T")
                {
                    if (zatrudnienieRow.DATA_OD == DateTime.MinValue)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Brak daty od";
                        porawneDane = false;
                    }

                    if (zatrudnienieRow.DATA_DO == DateTime.MinValue)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Brak daty do";
                        porawneDane = false;
                    }

                    // The ordering test is skipped while DATA_DO is unset. A missing end date
                    // therefore reports only " Brak daty do" and not an ordering error as well.
                    if (zatrudnienieRow.DATA_OD > zatrudnienieRow.DATA_DO && zatrudnienieRow.DATA_DO != DateTime.MinValue)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Data od musi być mniejsza od daty do";
                        porawneDane = false;
                    }

                    // Here a start equal to the signing date passes; only a start before signing
                    // fails. Employment contracts above use a strict rule instead.
                    if (zatrudnienieRow.DATA_OD < zatrudnienieRow.DATA_PODPISANIA_UMOWA)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Data podpisania nie może być późniejsza od daty rozpoczęcia umowy (od)";
                        porawneDane = false;
                    }

                    // Position and scope of work are required only until DATA_AKCEPTACJI_OSTAT is
                    // set. After the last acceptance has a date, these two rules no longer apply.
                    if (zatrudnienieRow.ID_STANOWISKA == Guid.Empty &&
                        zatrudnienieRow.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Brak stanowiska";
                        porawneDane = false;
                    }

                    if (zatrudnienieRow.ZAKRES_PRAC == string.Empty && zatrudnienieRow.DATA_AKCEPTACJI_OSTAT <= DateTime.MinValue)
                    {
                        if (komunikatBlad != "")
                            komunikatBlad += ",";
                        komunikatBlad += " Brak zakresu prac";
                        porawneDane = false;
                    }
                }
                else
                {
                    // Internships (STAZ) get the same date-range rules, but no position or
                    // scope-of-work requirement.
                    if (zatrudnienieRow.STAZ == "T")
                    {
                        if (zatrudnienieRow.DATA_OD == DateTime.MinValue)
                        {
                            if (komunikatBlad != "")
                                komunikatBlad += ",";
                            komunikatBlad += " Brak daty od";
                            porawneDane = false;
                        }

                        if (zatrudnienieRow.DATA_DO == DateTime.MinValue)
                        {
                            if (komunikatBlad != "")
                                komunikatBlad += ",";
                            komunikatBlad += " Brak daty do";
                            porawneDane = false;
                        }

                        if (zatrudnienieRow.DATA_OD > zatrudnienieRow.DATA_DO && zatrudnienieRow.DATA_DO != DateTime.MinValue)
                        {
                            if (komunikatBlad != "")
                                komunikatBlad += ",";
                            komunikatBlad += " Data od musi być mniejsza od daty do";
                            porawneDane = false;
                        }

                        if (zatrudnienieRow.DATA_OD < zatrudnienieRow.DATA_PODPISANIA_UMOWA)
                        {
                            if (komunikatBlad != "")
                                komunikatBlad += ",";
                            komunikatBlad += " Data podpisania nie może być późniejsza od daty rozpoczęcia umowy (od)";
                            porawneDane = false;
                        }
                    }
                }
            }


            // Every non-empty NIP, whatever the contract type, is also checked with
            // Identyfikator.Sprawdz after the length rules. A bad NIP can therefore report both a
            // length message and a validity message.
            if (zatrudnienieRow.NIP != string.Empty)
            {
                if (!Identyfikator.Sprawdz(Identyfikator.Rodzaj.NIP, zatrudnienieRow.NIP))
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Niepoprawny numer NIP";
                    porawneDane = false;
                }
            }

            // Surname, sex and citizenship are required for every contract type.
            if (zatrudnienieRow.NAZWISKO == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak nazwiska";
                porawneDane = false;
            }

            if (zatrudnienieRow.PLEC == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak płci";
                porawneDane = false;
            }

            if (zatrudnienieRow.TYP_OBYWATELSTWA == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak obywatelstwa";
                porawneDane = false;
            }

            // The address set must be in session. Which of its addresses is checked depends on the
            // invoice condition below.
            Adresy adresyRow = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
            AdresyRow adres;
            // This repeats the invoice condition with null guards and ToUpper, so a lowercase t
            // also counts. When any of the three flags is null, the residence address is chosen.
            if (zatrudnienieRow.FAKTURA != null && zatrudnienieRow.MENADZERSKA != null &&
                zatrudnienieRow.MENADZERSKA_DZIALALNOSC != null &&
                (zatrudnienieRow.FAKTURA.ToUpper() == "T" &&
                zatrudnienieRow.MENADZERSKA.ToUpper() != "T" ||
                zatrudnienieRow.MENADZERSKA_DZIALALNOSC.ToUpper() == "T"))
                adres = adresyRow.AdresDrukowanyNaFakturze;
            else
                adres = adresyRow.AdresZamieszkania;

            // The same eight fields are required for the chosen address. The messages name the
            // field but not the address it belongs to.
            if (adres.KOD_POCZTOWY == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Kod pocztowy";
                porawneDane = false;
            }

            if (adres.MIEJSCOWOSC == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Miejscowość";
                porawneDane = false;
            }

            if (adres.NR_DOMU == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Nr domu";
                porawneDane = false;
            }

            if (adres.POWIAT == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Powiat";
                porawneDane = false;
            }

            if (adres.POCZTA == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Poczta";
                porawneDane = false;
            }

            if (adres.WOJEWODZTWO == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Województwo";
                porawneDane = false;
            }

            if (adres.GMINA == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Gmina";
                porawneDane = false;
            }

            if (adres.KRAJ == string.Empty)
            {
                if (komunikatBlad != "")
                    komunikatBlad += ",";
                komunikatBlad += " Brak pola Kraj";
                porawneDane = false;
            }

            // When ADRES_INNY is T, the residence address is checked too, with the same messages
            // as the block above.
            if (zatrudnienieRow.ADRES_INNY != null && zatrudnienieRow.ADRES_INNY == "T")
            {
                AdresyRow ar = adresyRow.AdresZamieszkania;

                if (ar.KOD_POCZTOWY == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Kod pocztowy";
                    porawneDane = false;
                }

                if (ar.MIEJSCOWOSC == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Miejscowość";
                    porawneDane = false;
                }

                if (ar.NR_DOMU == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Nr domu";
                    porawneDane = false;
                }

                if (ar.POWIAT == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Powiat";
                    porawneDane = false;
                }

                if (ar.POCZTA == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Poczta";
                    porawneDane = false;
                }

                if (ar.WOJEWODZTWO == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Województwo";
                    porawneDane = false;
                }

                if (ar.GMINA == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Gmina";
                    porawneDane = false;
                }

                if (ar.KRAJ == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Kraj";
                    porawneDane = false;
                }
            }

            // When ADRES_DO_DORECZEN_INNY is T, the delivery address must also be complete. Its
            // messages carry a suffix so they can be told apart from the other address.
            if (zatrudnienieRow.ADRES_DO_DORECZEN_INNY != null && zatrudnienieRow.ADRES_DO_DORECZEN_INNY == "T")
            {
                AdresyRow ar = adresyRow.AdresDoDoreczen;

                if (ar.KOD_POCZTOWY == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Kod pocztowy (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.MIEJSCOWOSC == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Miejscowość (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.NR_DOMU == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Nr domu (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.POWIAT == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Powiat (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.POCZTA == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Poczta (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.WOJEWODZTWO == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Województwo (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.GMINA == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Gmina (Adres do doręczeń)";
                    porawneDane = false;
                }

                if (ar.KRAJ == string.Empty)
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Brak pola Kraj (Adres do doręczeń)";
                    porawneDane = false;
                }
            }

            // Database checks start only when no message has been collected so far, so the
            // procedures are not called on incomplete data. This check also needs the stage to
            // request a structure check and a contract type to be set.
            if (komunikatBlad == "" && etap.SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA &&
                zatrudnienieRow.ID_UMOWY_SLOWNIK != Guid.Empty)
            {
                SqlCommand command = new SqlCommand();
                command.Connection = conn;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "dbo.AK_ZATRUDNIENIE_DATA_CHECK";
                command.Parameters.Add("@P_ID_UMOWY_SLOWNIK", SqlDbType.UniqueIdentifier);
                command.Parameters.Add("@P_MOZLIWA_DATA_ZATRUDNIENIA", SqlDbType.DateTime);
                // The procedure returns the earliest allowed start date through this output
                // parameter. Only the contract type is sent as input.
                command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Direction = ParameterDirection.Output;
                command.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = zatrudnienieRow.ID_UMOWY_SLOWNIK;
                string komunikat = "";

                // Data.WykonajCommand reports failure through its return value and fills
                // komunikat, which becomes the error text.
                if (!Data.WykonajCommand(command, ref komunikat))
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += komunikat;
                    porawneDane = false;
                }
                else
                {
                    // A NULL from the procedure arrives as DBNull, which fails the DateTime test.
                    // No earliest date therefore means no restriction.
                    if (command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Value != null &&
                        command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Value is DateTime)
                    {
                        // Mandate, task and internship contracts compare DATA_OD; all others
                        // compare DATA_ZATRUDNIENIA. Only the date parts are compared. A returned
                        // 10th at 14:00 against a start on the 10th at 08:00 passes. A start on
                        // the 9th fails, and the message shows the returned date as yyyy-MM-dd.
                        if (zatrudnienieRow.ZLECENIE == "T" || zatrudnienieRow.DZIELO == "T" || zatrudnienieRow.STAZ == "T")
                        {
                            if (zatrudnienieRow.DATA_OD.Date < ((DateTime)command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Value).Date)
                            {
                                if (komunikatBlad != "")
                                    komunikatBlad += ",";
                                komunikatBlad += " Najbliższa możliwa data zatrudnienia (data od) to:" +
                                                 ((DateTime)command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Value).Date.ToString("yyyy-MM-dd");
                                porawneDane = false;
                            }
                        }
                        else
                        {
                            if (zatrudnienieRow.DATA_ZATRUDNIENIA.Date < ((DateTime)command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Value).Date)
                            {
                                if (komunikatBlad != "")
                                    komunikatBlad += ",";
                                komunikatBlad += " Najbliższa możliwa data zatrudnienia to:" +
                                                 ((DateTime)command.Parameters["@P_MOZLIWA_DATA_ZATRUDNIENIA"].Value).Date.ToString("yyyy-MM-dd");
                                porawneDane = false;
                            }
                        }
                    }
                }
            }

            // The duplicate-employee search runs only before the employee has been added, and only
            // when no error has been collected.
            if (komunikatBlad == "" && !etap.PO_DODANIU_PRACOWNIKA)
            {
                SqlCommand cmSprzawdzPracownika = new SqlCommand()
                {
                    Connection = conn,
                    CommandType = CommandType.StoredProcedure,
                    CommandText = "dbo.[PRACOWNIK_WYSZUKAJ]",
                    Parameters =
                        {
                            {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                            {"@P_PESEL", SqlDbType.VarChar},
                            {"@P_NIP", SqlDbType.VarChar}
                        }
                };
                // The company comes from the session ID_FIRMY entry, not from the row's ID_FIRMY.
                // PESEL and NIP are passed exactly as stored in the row.
                cmSprzawdzPracownika.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                cmSprzawdzPracownika.Parameters["@P_PESEL"].Value = zatrudnienieRow.PESEL;
                cmSprzawdzPracownika.Parameters["@P_NIP"].Value = zatrudnienieRow.NIP;

                DataTable dt = new DataTable();
                string komunikat = "";

                // A failed query is reported as an error with the message from Data.GetTable
                // appended.
                if (!Data.GetTable(cmSprzawdzPracownika, dt, ref komunikat))
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += " Błąd podczas sprawdzania pracownika w bazie:" + komunikat;
                    porawneDane = false;
                }
                else
                {
                    // A returned row is a conflict unless one of the rows has the same
                    // ID_PRACOWNIKA as this record. When the record has no employee id yet, any
                    // returned row is a conflict.
                    if (dt.Rows.Count > 0)
                    {
                        bool stejOsparwdzilPracownika = false;
                        if (zatrudnienieRow.ID_PRACOWNIKA != Guid.Empty)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // IDs are compared as uppercase strings, so differences in GUID
                                // text casing do not matter.
                                if (dt.Rows[i]["ID_PRACOWNIKA"].ToString().ToUpper() == zatrudnienieRow.ID_PRACOWNIKA.ToString().ToUpper())
                                    stejOsparwdzilPracownika = true;
                            }
                        }
                        if (!stejOsparwdzilPracownika)
                        {
                            // The warning goes to lblInfo2 and is not added to komunikatBlad. Only
                            // the first returned row's surname and first name are shown, and the
                            // user is pointed to the Sprawdź button.
                            lblInfo2.Text =
                                Wspolne.FormatJQueryKomunikat("W firmie jest już pracownik z takim numerem NIP lub PESEL o innym identyfikatorze: " + dt.Rows[0]["NAZWISKO"].ToString() + " " + dt.Rows[0]["IMIE"].ToString() + " Wybierz pracownika używając przycisku Sprawdź.");
                            porawneDane = false;
                        }
                    }
                }
            }

            // The e-mail check runs whenever the employee has not yet been added, even if earlier
            // rules failed. SprawdzCzyJestEmail returns false and fills komunikatBlad2 with the
            // text to append.
            if(!etap.PO_DODANIU_PRACOWNIKA)
            {
                string komunikatBlad2 = "";
                if (!this.SprawdzCzyJestEmail(ref komunikatBlad2))
                {
                    if (komunikatBlad != "")
                        komunikatBlad += ",";
                    komunikatBlad += komunikatBlad2;
                    porawneDane = false;
                }
            }

                // lblError is set only when there is text to show. A false result caused only by
                // the duplicate-employee warning leaves lblError empty and shows lblInfo2 instead.
                if (!porawneDane && komunikatBlad != "")
                lblError.Text = Wspolne.FormatJQueryError(komunikatBlad);

            return porawneDane;
        }


        // Sprawdzenie, czy otworzyc dialog do zmiany praw.
        private bool PrzejdzNaPrawa()
        {
            // The dialog can be offered only when an action and a row are in session and the
            // question has not been asked yet. The ZATRUDNIENIE_MPZ_PRAWA_PYTANO flag set below
            // makes later calls return false while it stays in session.
            if (Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_ROW"] != null && Session["ZATRUDNIENIE_MPZ_PRAWA_PYTANO"] == null)
            {
                ZatrudnienieRow zatrudnienie = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                // wyświetlam dialog tylko przy dodawaniu // oraz jezeli da sie przejsc na prawa
                if (Session["ZATRUDNIENIE_AKCJA"].ToString() == "DODAJ" && zatrudnienie.NIE_ZMIENIAJ_PRAW == "N" && Session["ZATRUDNIENIE_MPZ_PRAWA"] != null && ZmianaPraw.PrzejdzNaPrawa((ArrayList)Session["ZATRUDNIENIE_MPZ_PRAWA"]))
                {
                    // The script defines a function PytajOPrawa instead of running immediately;
                    // body onLoad calls it once the page has loaded. Moving the dialog back into
                    // the first form keeps its inputs inside the form that is posted.
                    string opis = "";
                    // umieszczanie dialogu w formie
                    opis += " $( \"#dialog-form-prawa\" ).parent().appendTo(jQuery(\"form:first\")); ";

                    // otwarcie okna dialogowego
                    opis += " $( \"#dialog-form-prawa\" ).dialog( \"open\" ); ";

                    // umieszczam skrypt w header
                    opis = "<script type=\"text/javascript\"> function PytajOPrawa() {" + opis + "}</script>";
                    // Registration is skipped when a startup script under the key PytajOPrawa
                    // already exists. The script string carries its own script tags because this
                    // RegisterStartupScript overload does not add them.
                    System.Type cstype = this.GetType();
                    if (!ClientScript.IsStartupScriptRegistered("PytajOPrawa"))
                    {
                        ClientScript.RegisterStartupScript(cstype, "PytajOPrawa", opis);
                    }

                    // wykonuje skrypt w przegladarce
                    body.Attributes.Add("onLoad", "PytajOPrawa();");

                    // The question is recorded before returning, so the dialog is offered only
                    // once even if the user closes it without choosing.
                    Session["ZATRUDNIENIE_MPZ_PRAWA_PYTANO"] = true;

                    // True tells the caller that the dialog has been scheduled. The dialog itself
                    // opens in the browser on body load.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Paints required inputs with one yellow background. The branches follow the same
        /// contract-flag combinations as the acceptance rules, so the highlighted fields match the
        /// checked ones. This method only sets colors and never resets them.
        /// </summary>
        private void OznaczWymagane()
        {
            // FromArgb(255, color) gives the RGB value 255,231,79 full opacity.
            Color background = System.Drawing.Color.FromArgb(255, Color.FromArgb(255, 231, 79));
            tbUmowa.BackColor = background; // rodzaj umowy z firma
            // The row must be in session; the contract flags it carries decide the conditional
            // groups below.
            ZatrudnienieRow zatrudnienieRow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            tbJednoskta.BackColor = background; // jednostka organizacyjna
            tbImie.BackColor = background; // imie
            tbWynagrodzenie.BackColor = background; // wynagrodzenie
            tbPesel.BackColor = background; // pesel
            tbNip.BackColor = background; // NIP
            // Same precedence as in PoprawneDanePrzedAkceptuj: (FAKTURA T and MENADZERSKA not T)
            // or MENADZERSKA_DZIALALNOSC T.
            if (zatrudnienieRow.FAKTURA == "T" && zatrudnienieRow.MENADZERSKA != "T" || zatrudnienieRow.MENADZERSKA_DZIALALNOSC == "T")
            {
                tbNazwaPelna1.BackColor = background; // nazwa firmy
                tbNazwaSkr.BackColor = background; // nazwa firmy skrocona
                tbOkresWypowiedzenia.BackColor = background; // Okres wypowiedzenia
                tbRegon.BackColor = background; // regon
            }
            if (zatrudnienieRow.PRACA == "T")
            {
                ddlOkresy.BackColor = background; // rodzaj umowy o prace
            }
            if (zatrudnienieRow.PRACA == "T" || zatrudnienieRow.FAKTURA == "T")
            {
                ddlOkresyUmow.BackColor = background; // czas trwania umowy
                tbDataZatrudnienia.BackColor = background; // data zatrudnienia
                tbStanowisko.BackColor = background; // stanowisko
                tbEtat.BackColor = background; // etat
            }
            else
            {
                // Mandate and task contracts highlight the date range, position and scope of work.
                // Internships highlight only the date range.
                if (zatrudnienieRow.ZLECENIE == "T" || zatrudnienieRow.DZIELO == "T")
                {
                    tbDataOd.BackColor = background; // data od
                    tbDataDo.BackColor = background; // data do
                    tbStanowisko.BackColor = background; // stanowisko
                    tbZakresPrac.BackColor = background; // zakres prac
                }
                else
                {
                    if (zatrudnienieRow.STAZ == "T")
                    {
                        tbDataOd.BackColor = background; // data od
                        tbDataDo.BackColor = background; // data do
                    }
                }
            }

            // Surname, sex, citizenship and all three address blocks are highlighted for every
            // contract type, whatever the ADRES_INNY and ADRES_DO_DORECZEN_INNY flags say.
            tbNazwisko.BackColor = background; // nazwisko
            ddlPlec.BackColor = background; // plec
            ddlObywatelstwo.BackColor = background; // obywatelstwo

            // adres zamieszkania
            tbKodPocztowy.BackColor = background; // kod pocztowy
            tbMiejscowosc.BackColor = background; // miejscowosc
            tbNrDomu.BackColor = background; // nr domu
            tbPowiat.BackColor = background; // Powiat
            tbPoczta.BackColor = background; // Poczta
            tbWojewodztwo.BackColor = background; // Wojewodztwo
            tbGmina.BackColor = background; // Gmina
            tbKraj.BackColor = background; // Kraj

            // adres do korespondencji
            tbKodPocztowy2.BackColor = background; // kod pocztowy
            tbMiejscowosc2.BackColor = background; // miejscowosc
            tbNrDomu2.BackColor = background; // nr domu
            tbPowiat2.BackColor = background; // Powiat
            tbPoczta2.BackColor = background; // Poczta
            tbWojewodztwo2.BackColor = background; // Wojewodztwo
            tbGmina2.BackColor = background; // Gmina
            tbKraj2.BackColor = background; // Kraj

            // adres do doreczen
            tbKodPocztowyDoDoreczen.BackColor = background; // kod pocztowy
            tbMiejscowoscDoDoreczen.BackColor = background; // miejscowosc
            tbNrDomuDoDoreczen.BackColor = background; // nr domu
            tbPowiatDoDoreczen.BackColor = background; // Powiat
            tbPocztaDoDoreczen.BackColor = background; // Poczta
            tbWojewodztwoDoDoreczen.BackColor = background; // Wojewodztwo
            tbGminaDoDoreczen.BackColor = background; // Gmina
            tbKrajDoDoreczen.BackColor = background; // Kraj
        }

        /// <summary>
        /// Asks STANOWISKA_LIMITY_LIST for the limits of the row's position and shows a panel for
        /// each limit that the first result row defines. When ustawDomyslne is true, the maximum of
        /// each shown limit is copied into its input as a default. When it is false, the inputs
        /// keep what the user entered.
        /// </summary>
        void LimityVisible(bool ustawDomyslne)
        {
            SqlCommand cm = new SqlCommand();
            cm.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cm.CommandType = System.Data.CommandType.StoredProcedure;
            cm.Connection = conn;
            // Return-value parameter declared for the procedure; its value is not read afterwards.
            cm.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", DataRowVersion.Current, null));
            cm.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier, 16));

            // Without a session row the position parameter gets no value. With a row, an unset
            // position is sent as DBNull.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                ZatrudnienieRow zatrudnienieRow = new ZatrudnienieRow();
                zatrudnienieRow = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (zatrudnienieRow.ID_STANOWISKA != Guid.Empty)
                {
                    cm.Parameters["@P_ID_STANOWISKA"].Value = zatrudnienieRow.ID_STANOWISKA;
                }
                else
                {
                    cm.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;
                }
            }

            DataTable d = new DataTable();
            string komunikat = "";


            // On failure the error is shown and the method returns, so the panels keep the display
            // state they already had.
            if (!Data.GetTable(cm, d, ref komunikat))
            {
                lblError.Text = Wspolne.FormatJQueryError(komunikat);
                return;
            }
            else
            {
                // Only the first result row is read; any further rows are ignored.
                if (d.Rows.Count > 0)
                {
                    // Becomes true when at least one limit panel is shown, and then controls the
                    // shared info block.
                    bool KolekaPubliczna = false;
                    // A limit counts as defined when either bound is present. If MIN is set but
                    // MAX is DBNull, the default written to the textbox is an empty string,
                    // because DBNull.ToString() returns "".
                    if (d.Rows[0]["TELEFON_MIN"] != DBNull.Value || d.Rows[0]["TELEFON_MAX"] != DBNull.Value)
                    {
                        divLimitTelefon.Style["display"] = "block";
                        KolekaPubliczna = true;
                        // umieszczam maxa jako domyslna wartosc
                        if (ustawDomyslne)
                            this.tbLimitTelefonNew.Text = d.Rows[0]["TELEFON_MAX"].ToString();

                    }
                    else
                        divLimitTelefon.Style["display"] = "none";

                    if (d.Rows[0]["TELEFON_MODEM_MIN"] != DBNull.Value || d.Rows[0]["TELEFON_MODEM_MAX"] != DBNull.Value)
                    {
                        divLimitTelefonModem.Style["display"] = "block";
                        KolekaPubliczna = true;
                        // umieszczam maxa jako domyslna wartosc
                        if (ustawDomyslne)
                            this.tbLimitTelefonModemNew.Text = d.Rows[0]["TELEFON_MODEM_MAX"].ToString();
                    }
                    else
                        divLimitTelefonModem.Style["display"] = "none";

                    if (d.Rows[0]["KILOMETRY_MIN"] != DBNull.Value || d.Rows[0]["KILOMETRY_MAX"] != DBNull.Value)
                    {
                        divLimitKilometrow.Style["display"] = "block";
                        KolekaPubliczna = true;
                        // umieszczam maxa jako domyslna wartosc
                        if (ustawDomyslne)
                            this.tbLimitKilometrowNew.Text = d.Rows[0]["KILOMETRY_MAX"].ToString();
                    }
                    else
                        divLimitKilometrow.Style["display"] = "none";

                    // divLimityInfo is toggled through visibility rather than display, so it keeps
                    // its place in the layout when hidden.
                    if (KolekaPubliczna)
                        divLimityInfo.Style["visibility"] = "visible";
                    else
                        divLimityInfo.Style["visibility"] = "hidden";
                }
                else
                {

                    // No rows for the position means no limits: all three panels and the info
                    // block are hidden.
                    divLimitTelefon.Style["display"] = "none";
                    divLimitTelefonModem.Style["display"] = "none";
                    divLimitKilometrow.Style["display"] = "none";
                    divLimityInfo.Style["visibility"] = "hidden";
                }
            }
        }

    }
}
