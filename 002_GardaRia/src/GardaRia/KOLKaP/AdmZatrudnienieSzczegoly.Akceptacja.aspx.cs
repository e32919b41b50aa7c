/*
 * Handles the accept, final-reject and exception actions of the employment request page, and
 * switches the page into read-only viewing. Each action reads the request row from Session, fills
 * parameters of the shared cmdZatrudnienieBatch command and runs it through
 * DataMod.Data.WykonajCommand with an operation code: "AKC", "ODR" or "WYJATEK". Before its batch,
 * acceptance checks the SYNORIX register, the salary and headcount limits and the PZ/ZA mail
 * recipients, and it may add the employee to SYNORIX. After the batch it may create a contract.
 * Failures in the shown steps are reported through lblError and a false result. UstawDoPrzegladaj
 * disables the editing controls and shows only those opinion panels whose decision dates are set.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using System.Data;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true only when every step succeeds. When the SYNORIX lookup finds people and
        /// none of them matches ID_KTH_ALT, przekieruj is set to true, the found list is left in
        /// Session["ZATRUDNIENIE_PRACOWNICY"], and false is returned without any error text. Steps
        /// run in a fixed order: session checks, validation, parameter filling, register checks,
        /// limit checks, mail recipients, SYNORIX add, the "AKC" batch and then the contract.
        /// </summary>
        private bool AkceptujNew(ref bool przekieruj)
        {
            #region Za³adowanie danych

            string ErrorMsg = "";
            string ErrorSYNORIXMsg = "";

            // All four session keys must be present. Each missing key stops the method with its
            // own message before anything is saved or validated.
            if (Session["ZATRUDNIENIE_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak akcji");
                return false;
            }
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku");
                return false;
            }
            if (Session["ZATRUDNIENIE_ADRESY_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak adresu");
                return false;
            }
            if (Session["ZATRUDNIENIE_ETAP"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak informacji o etapie ścieżki");
                return false;
            }

            #endregion

            ZapiszDoSesji();

            if (!PoprawneDanePrzedAkceptuj(false, ""))
            {
                return false;
            }
            if (!ZapiszAdresPracownikaPrawa())
            {
                return false;
            }

            // The action becomes "EDYTUJ" as soon as validation and the rights address save pass.
            // It stays "EDYTUJ" even if a later step fails and returns false.
            Session["ZATRUDNIENIE_AKCJA"] = "EDYTUJ";

            try
            {
                #region Przygot

                Class.Zatrudnienie.ZatrudnienieRow wniosek = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            
                // cmdZatrudnienieBatch is shared with OdrzucOstatecznie and Wyjatek. Its
                // parameters are set step by step here and sent only at the batch step, so an
                // early return leaves values assigned but never executed.
                cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = wniosek.ID_WNIOSKU;
                
                Class.Etap etap = (Class.Etap)Session["ZATRUDNIENIE_ETAP"];

                #endregion

                #region Opinia w wniosku
                // Only the opinion box of the current stage is written. A stage code other than
                // these four leaves every opinion parameter as it was.
                if (etap.KOD == "ZAT_ZA")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA_ZA"].Value = tbOpiniaZA.Text;
                }
                else if (etap.KOD == "ZAT_PRW")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA"].Value = tbOpinia.Text;
                }
                else if (etap.KOD == "ZAT_PZ")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
                }
                else if (etap.KOD == "ZAT_AP")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA_AP"].Value = tbOpiniaAP.Text;
                }

                #endregion

                #region Auto przejscie

                // nextEtap stays null unless automatic passing is enabled and the request's flag
                // for the following stage is "T". For example, KOD_KOLEJNEGO "ZAT_PZ" with
                // wniosek.PZ == "T" loads that stage. A loaded nextEtap lets its own flags trigger
                // the structure check, the SYNORIX add and the contract step below.
                Class.Etap nextEtap = null;
                if (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO)
                {
                    if ((wniosek.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ")
                        || (wniosek.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ")
                        || (wniosek.PRAWNIK == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW") 
                        || (wniosek.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP") 
                        || (wniosek.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA"))
                    {
                        try
                        {
                            nextEtap = new Class.Etap(wniosek.ID_UMOWY_SLOWNIK, etap.ID_ETAPU_SLOWNIK_KOLEJNEGO, "WOZ");
                        }
                        catch (Exception exx)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu kolejnego etapu dla automatycznej akceptacji: " + exx.Message);
                            return false;
                        }
                        // A loaded stage whose ID_ETAPU is Guid.Empty is treated as not found, and
                        // acceptance stops.
                        if (nextEtap.ID_ETAPU == Guid.Empty)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono kolejnego etapu dla automatycznej akceptacji");
                            return false;
                        }
                    }
                }

                #endregion

                #region Sprawdzenie SYNORIX

                // The SYNORIX duplicate lookup runs only at the "WPR" stage. At every other stage
                // this whole block is skipped.
                if (etap.KOD == "WPR")
                {
                    bool blad = true;
                    object prac = null;
                    string typ = "";
                    string katPrac = "";

                    #region Odczyt danych

                    // Spaces are removed from the citizenship type before it is passed to the
                    // lookup.
                    typ = wniosek.TYP_OBYWATELSTWA.Replace(" ", "");
            
                    // katPrac is "WSP" when FAKTURA is "T" and MENADZERSKA is not "T", or when
                    // MENADZERSKA_DZIALALNOSC is "T". For example, FAKTURA "T", MENADZERSKA "T"
                    // and MENADZERSKA_DZIALALNOSC "N" give "PRAC".
                    if ((wniosek.FAKTURA == "T" && wniosek.MENADZERSKA != "T") || wniosek.MENADZERSKA_DZIALALNOSC == "T")
                        katPrac = "WSP";
                    else
                        katPrac = "PRAC";
                
                    #endregion

                    prac = Class.SYNORIXMetody.PracownikSprawdzPrzedDodaniem(katPrac, typ, wniosek.PESEL, wniosek.NIP, wniosek.LOGIN, wniosek.EMAIL, ref blad, ref ErrorSYNORIXMsg);
                    // Any non-empty error text aborts, whatever value blad was given.
                    if (ErrorSYNORIXMsg != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania w SYNORIX: " + ErrorSYNORIXMsg);
                        return false;
                    }
                    // The result is read through IPracownicy for its Count. A null result or an
                    // empty list lets acceptance continue.
                    if (prac != null && ((SYNORIX.Klient.WebService.ObiektyXml.IPracownicy)prac).Count > 0)
                    {
                        bool pracOk = false;
                        // With ID_KTH_ALT empty, pracOk stays false, so any found person forces
                        // the redirect. Otherwise one entry whose IuPracownika parses to the same
                        // Guid is enough. An IuPracownika that is not a Guid string throws and
                        // ends in the outer catch.
                        if (wniosek.ID_KTH_ALT != Guid.Empty)
                        {
                            for (int p = 0; p < ((SYNORIX.Klient.WebService.ObiektyXml.IPracownicy)prac).Count; p++)
                            {
                                // Entries are read through the Prac_v2 or the Prac list type,
                                // chosen by the runtime type of the result.
                                if (prac is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
                                {
                                    if (wniosek.ID_KTH_ALT == new Guid(((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)prac)[p].IuPracownika))
                                        pracOk = true;
                                }
                                else
                                {
                                    if (wniosek.ID_KTH_ALT == new Guid(((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)prac)[p].IuPracownika))
                                        pracOk = true;
                                }
                            }
                        }
                        if (!pracOk)//przekierowac do weryfikacji/detekcji ponowoej
                        {
                            // The caller learns of this outcome only through przekieruj, since
                            // lblError is left untouched here.
                            Session["ZATRUDNIENIE_PRACOWNICY"] = prac;
                            przekieruj = true;
                            return false;
                        }
                    }
                }

                #endregion

                #region Weryfikacja

                bool wynagrodzenieOk = true;
                bool zatrudnionyOk = true;

                // The check runs when either the current stage or the automatic next stage
                // requires it. A false result from WarunkiZatrudnienia aborts, while exceeded
                // limits come back through the two ref flags.
                if (etap.SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA || (nextEtap != null && nextEtap.SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA))
                {
                    if (!WarunkiZatrudnienia(ref wynagrodzenieOk, ref zatrudnionyOk))
                    {
                        return false;
                    }

                    if (!wynagrodzenieOk || !zatrudnionyOk)
                    {
                        // When a limit is exceeded, the structure-change button is shown and the
                        // message names what exceeded. For example, with only zatrudnionyOk false
                        // the message starts with "Liczba zatrudnionych".
                        btnZmianaStruktury.Visible = true;
                        btnZmianaStruktury.Enabled = true;
                        string warunekBlad = "";
                        if (!wynagrodzenieOk && !zatrudnionyOk)
                            warunekBlad += "Wynagrodzenie oraz liczba zatrudnionych";
                        else if (!wynagrodzenieOk)
                            warunekBlad = "Wynagrodzenie";
                        else if (!zatrudnionyOk)
                            warunekBlad = "Liczba zatrudnionych";

                        lblError.Text = Wspolne.FormatJQueryKomunikat(warunekBlad + " przekracza strukturę, należy wnioskować o zmianę struktury");
                        return false;
                    }
                }

                #endregion

                #region Xml mail PZ/ZA
                try
                {
                    bool mailPZ = false, mailZA = false;
                    // CzyMailePzZa sets which recipients are required. PZ is used when it is
                    // required and something is checked in cblPZ. Otherwise ZA is used when it is
                    // required and something is checked in cblZarz.
                    CzyMailePzZa(etap, wniosek, ref mailPZ, ref mailZA);

                    string mailTo = "";
                    string mailXml = "";

                    if (mailPZ && cblPZ.SelectedItem != null)
                    {
                        mailTo = "PZ";
                        mailXml = AdresaciXml(cblPZ);
                    }
                    else if (mailZA && cblZarz.SelectedItem != null)
                    {
                        mailTo = "ZA";
                        mailXml = AdresaciXml(cblZarz);
                    }
                    // When either group is required, both the recipient code and a non-empty
                    // recipient XML must be present. "<DS />" is the XML of the data set when it
                    // holds no rows.
                    if(mailPZ || mailZA)
                    {                    
                        if (mailTo != "")
                        {
                            cmdZatrudnienieBatch.Parameters["@P_DO_PZ_ZA"].Value = mailTo;
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                            return false;
                        }
                        if (mailXml != "" && mailXml != "<DS />")
                        {
                            cmdZatrudnienieBatch.Parameters["@P_ADRESACI_XML"].Value = mailXml;
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak adresów email PZ/ZA (XML).");
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania adresów PZ/ZA: " + ex.Message);
                    return false;
                }
            #endregion

                #region SYNORIX
                if (wynagrodzenieOk && zatrudnionyOk)
                {
                    if (etap.DODANIE_PRACOWNIKA || (nextEtap != null && nextEtap.DODANIE_PRACOWNIKA))
                    {
                        // DodajPracownikaDoSYNORIX may also set przekieruj. Rights are updated in the
                        // register only after the person was added.
                        if (DodajPracownikaDoSYNORIX(ref przekieruj))
                        {
                            if (!UpdatePrawaSYNORIX())
                                return false;
                        }
                        else
                            return false;
                    }
                }

                #endregion

                #region Batch wykonanie

                // Session["ID_FIRMY"] is unboxed directly, so it must hold a Guid. A null or any
                // other type throws into the outer catch.
                cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "AKC";

                // The "AKC" batch runs only after every check and the SYNORIX steps have passed.
                // An error reported by WykonajCommand comes back through ErrorMsg.
                if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref ErrorMsg))
                {
                    lblError.Text = Wspolne.FormatJQueryError(ErrorMsg);
                    return false;
                }

                #endregion

                #region Umowa

                // The contract is created by its own stored procedure call, on a new connection
                // built from Session["CONNECTION_STRING"], after the batch has already run. A
                // fresh Guid is passed as the new contract id.
                if (etap.DODANIE_UMOWY || (nextEtap != null && nextEtap.DODANIE_UMOWY))
                {
                    Guid idUmowaNew = Guid.NewGuid();
                
                    SqlCommand umowaCmd = new SqlCommand();
                    umowaCmd.Connection = new System.Data.SqlClient.SqlConnection(Session["CONNECTION_STRING"].ToString());
                    umowaCmd.CommandText = "USLUGA_AK_ZATRUDNIENIE_UMOWA_BATCH";
                    umowaCmd.CommandType = CommandType.StoredProcedure;
                    umowaCmd.Parameters.Add("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier);
                    umowaCmd.Parameters.Add("@P_ID_UMOWY_NEW", SqlDbType.UniqueIdentifier);
                    umowaCmd.Parameters.Add("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier);
                
                    umowaCmd.Parameters["@P_ID_WNIOSKU"].Value = wniosek.ID_WNIOSKU;
                    umowaCmd.Parameters["@P_ID_UMOWY_NEW"].Value = idUmowaNew;
                    // The substitute user id in ID_UZYTKOWNIKA_ZAST takes precedence over
                    // ID_UZYTKOWNIKA when present. Both are parsed from their string form, so a
                    // non-Guid value throws into the outer catch.
                    if (Session["ID_UZYTKOWNIKA_ZAST"] != null)
                        umowaCmd.Parameters["@P_ID_UZYTKOWNIKA"].Value = new Guid(Session["ID_UZYTKOWNIKA_ZAST"].ToString());
                    else
                        umowaCmd.Parameters["@P_ID_UZYTKOWNIKA"].Value = new Guid(Session["ID_UZYTKOWNIKA"].ToString());
                    
                    if (!DataMod.Data.WykonajCommand(umowaCmd, ref ErrorMsg))
                    {
                        lblError.Text = Wspolne.FormatJQueryError(ErrorMsg);
                        return false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas akceptacji: " + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a DS data set with an ADRESACI table holding one row per checked item that has a
        /// non-empty Value. The Value becomes the Guid user id, and the item text, with
        /// &lt;small&gt; tags removed and trimmed, becomes EMAIL. For example, text
        /// "x&lt;small&gt;y&lt;/small&gt;" gives "xy". Returns the data set's XML; a Value that is
        /// not a Guid throws.
        /// </summary>
        private string AdresaciXml(CheckBoxList cbl)
        {
            System.Data.DataTable dt = new DataTable("ADRESACI");
            DataSet ds = new DataSet("DS");

            DataColumn col1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
            DataColumn col2 = new DataColumn("EMAIL", typeof(string));

            dt.Columns.AddRange(new DataColumn[] { col1, col2 });
            ds.Tables.Add(dt);

            for (int i = 0; i < cbl.Items.Count; i++)
            {
                if (cbl.Items[i].Selected && cbl.Items[i].Value != null && cbl.Items[i].Value != "")
                {
                    DataRow ro = dt.NewRow();
                    ro["ID_UZYTKOWNIKA"] = new Guid(cbl.Items[i].Value);
                    ro["EMAIL"] = cbl.Items[i].Text.Replace("<small>","").Replace("</small>","").Trim();
                    dt.Rows.Add(ro);
                }
            }

            return ds.GetXml();
        }

        /// <summary>
        /// Runs the shared batch with operation "ODR". Only the ZAT_ZA and ZAT_PZ stages pass an
        /// opinion. A missing stage in Session makes etap.KOD throw inside the try, and that is
        /// reported as a parameter assignment error.
        /// </summary>
        private bool OdrzucOstatecznie()
        {
            string ErrorMsg = "";

            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku w OdrzucOstatecznie()");
                return false;
            }

            try
            {
                Class.Zatrudnienie.ZatrudnienieRow wniosek = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                Class.Etap etap = (Class.Etap)Session["ZATRUDNIENIE_ETAP"];

                cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = wniosek.ID_WNIOSKU;                
                cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "ODR";
                if (etap.KOD == "ZAT_ZA")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA_ZA"].Value = tbOpiniaZA.Text;
                }
                else if (etap.KOD == "ZAT_PZ")
                {
                    cmdZatrudnienieBatch.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Odrzuć PZ/ZA): " + ex.Message);
                return false;
            }

            // Errors from the command itself are returned through ErrorMsg and shown in lblError.
            if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref ErrorMsg))
            {
                lblError.Text = Wspolne.FormatJQueryError(ErrorMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the shared batch with operation "WYJATEK". It neither checks Session nor catches
        /// exceptions, so the caller must make sure ZATRUDNIENIE_ROW and ID_FIRMY are set.
        /// </summary>
        private bool Wyjatek()
        {
            #region Pobranie danych wniosku

            string ErrorMsg = "";
            Class.Zatrudnienie.ZatrudnienieRow wniosek = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            #endregion

            #region Update wniosku

            cmdZatrudnienieBatch.Parameters["@P_ID_WNIOSKU"].Value = wniosek.ID_WNIOSKU;
            cmdZatrudnienieBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
            cmdZatrudnienieBatch.Parameters["@P_OPERACJA"].Value = "WYJATEK";

            if (!DataMod.Data.WykonajCommand(cmdZatrudnienieBatch, ref ErrorMsg))
            {
                lblError.Text = Wspolne.FormatJQueryError(ErrorMsg);
                return false;
            }

            #endregion

            return true;
        }
        
        /// <summary>
        /// Hides the period controls, reloads the periods and then selects the Guid.Empty entry of
        /// ddlOkresy. The reloaded list must contain that value, or setting SelectedValue throws.
        /// </summary>
        protected void ddlOkresyUmow_SelectedIndexChanged(object sender, EventArgs e)
        {
            UkryjOkresy();

            OdswiezOkresy(false);
            ddlOkresy.SelectedValue = Guid.Empty.ToString();
        }


        /// <summary>
        /// Read-only mode with the financial terms locked as well.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            UstawDoPrzegladaj(false);
        }

        /// <summary>
        /// With akceptacjaZA true, the financial terms stay editable: position, scope, salary,
        /// contract periods, notice and print amount. Personal data, addresses, the opinion boxes
        /// and the other action buttons are locked in either case.
        /// </summary>
        private void UstawDoPrzegladaj(bool akceptacjaZA)
        {
            btnZmianaStruktury.Visible = false;
            btnZapisz.Visible = false;
            btnUsun.Visible = false;
            btnUmowa.Visible = false;
            btnUrzadSkarbowy.Visible = false;
            btnSprawdzSYNORIX.Visible = false;
            btnPesel.Visible = false;
            btnNip.Visible = false;
            tbDataZatrudnienia.Enabled = false;
            btnPoczta.Visible = false;
            btnWojewodztwo.Visible = false;
            btnMiejscowosc.Visible = false;
            btnKodPocztowy.Visible = false;
            btnUlica.Visible = false;
            btnPoczta2.Visible = false;
            btnWojewodztwo2.Visible = false;
            btnMiejscowosc2.Visible = false;
            btnKodPocztowy2.Visible = false;
            btnUlica2.Visible = false;
            btnPocztaDoDoreczen.Visible = false;
            btnWojewodztwoDoDoreczen.Visible = false;
            btnMiejscowoscDoDoreczen.Visible = false;
            btnKodPocztowyDoDoreczen.Visible = false;
            btnUlicaDoDoreczen.Visible = false;
            cbAdresInny.Enabled = false;
            cbAdresDoDoreczenInny .Enabled = false;
            cbNieZmieniajPraw.Enabled = false;
            //warunki finansowe // jezeli akceptacja w ZA to zostawiam zeby PZ/ZA moglo wyedytowac kwote wynagrodzenia pewnie i stanowisko pracownika
            if (!akceptacjaZA)
            {
                btnStanowisko.Visible = false;
                btnZakresPrac.Visible = false;
                btnInnePostanowienia.Visible = false;
                btnKwotaWydruk.Visible = false;
                btnJednostka .Visible = false;
                btnMiejscePrzechow.Visible = false;
                btnEtat.Visible = false;
                btnOkresWypowiedzenia.Visible = false;
                tbStanowisko .Enabled = false;
                tbJednoskta .Enabled = false;
                tbWynagrodzenie .Enabled = false;
                tbMiejscePrzechow .Enabled = false;
                tbZakresPrac .ReadOnly = true;
                tbInnePostanowienia .ReadOnly = true;
                ddlOkresyUmow .Enabled = false;
                ddlOkresy .Enabled = false;
                tbKwotaWydruk .ReadOnly = true;
                tbDataPodpisania  .Enabled = false;
                tbEtat .Enabled = false;
                tbOkresWypowiedzenia .Enabled = false;
            }
            tbEmail .Enabled = false;
            tbImie .Enabled = false;
            tbLogin .Enabled = false;
            tbNazwaPelna1 .Enabled = false;
            tbNazwaPelna2 .Enabled = false;
            tbNazwaSkr .Enabled = false;
            tbNazwisko .Enabled = false;
            tbNip .Enabled = false;
            tbPesel .Enabled = false;
            tbRegon .Enabled = false;
            tbUmowa .Enabled = false;
            ddlObywatelstwo .Enabled = false;
            ddlPlec .Enabled = false;
            ddlNazwaDokOdprVat .Enabled = false;
            tbDataZaswiadczeniaNip .Enabled = false;
            tbDataRozpoczeciaDzialanosci .Enabled = false;
            tbUrzadSkarbowy .Enabled = false;
            tbDataOd .Enabled = false;
            tbDataDo .Enabled = false;
            tbRachunek .Enabled = false;
            tbUzasadnienie .ReadOnly = true;
            // All four opinion panels start hidden and read-only. The block at the end shows again
            // each panel whose decision date is set.
            tbOpiniaZA.ReadOnly = true;
            
            divOpiniaZA.Visible = false;
            tbOpinia.ReadOnly = true;

            divOpiniaPRW.Visible = false;
            tbOpiniaPZ.ReadOnly = true;

            divOpiniaPZ.Visible = false;
            tbOpiniaAP.ReadOnly = true;
            divOpiniaAP.Visible = false;

            tbUlica .Enabled = false;
            tbNrDomu .Enabled = false;
            tbNrLokalu .Enabled = false;
            tbMiejscowosc.Enabled = false;
            tbPoczta .Enabled = false;
            tbPowiat .Enabled = false;
            tbGmina .Enabled = false;
            tbWojewodztwo .Enabled = false;
            tbKodPocztowy .Enabled = false;
            tbSkrytkaPocztowa .Enabled = false;
            tbKraj .Enabled = false;
            tbFax .Enabled = false;
            tbTelefon .Enabled = false;
            tbUlica2 .Enabled = false;
            tbNrDomu2 .Enabled = false;
            tbNrLokalu2 .Enabled = false;
            tbMiejscowosc2.Enabled = false;
            tbPoczta2 .Enabled = false;
            tbPowiat2 .Enabled = false;
            tbGmina2 .Enabled = false;
            tbWojewodztwo2 .Enabled = false;
            tbKodPocztowy2 .Enabled = false;
            tbSkrytkaPocztowa2 .Enabled = false;
            tbKraj2 .Enabled = false;
            tbFax2 .Enabled = false;
            tbTelefon2 .Enabled = false;
            tbUlicaDoDoreczen .Enabled = false;
            tbNrDomuDoDoreczen .Enabled = false;
            tbNrLokaluDoDoreczen .Enabled = false;
            tbMiejscowoscDoDoreczen.Enabled = false;
            tbPocztaDoDoreczen .Enabled = false;
            tbPowiatDoDoreczen .Enabled = false;
            tbGminaDoDoreczen .Enabled = false;
            tbWojewodztwoDoDoreczen .Enabled = false;
            tbKodPocztowyDoDoreczen .Enabled = false;
            tbSkrytkaPocztowaDoDoreczen .Enabled = false;
            tbKrajDoDoreczen .Enabled = false;
            tbFaxDoDoreczen .Enabled = false;
            tbTelefonDoDoreczen .Enabled = false;
            cbOcenaOd.Enabled = false;
            ddlOcenaMiesiacOd.Enabled = false;
            tbOcenaRokOd.Enabled = false;
            // A date later than DateTime.MinValue means the decision was made. For example, a set
            // DATA_ODRZUCENIA_PZ alone is enough to show the PZ opinion. Without a request in
            // Session, all four panels stay hidden.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Class.Zatrudnienie.ZatrudnienieRow wniosek = (Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                //opinia AP
                if (wniosek.DATA_AKCEPTACJI_AP > DateTime.MinValue)
                {
                    divOpiniaAP.Visible = true;
                    tbOpiniaAP.ReadOnly = true;
                }

                //opinia prawnik
                if (wniosek.DATA_AKCEPTACJI > DateTime.MinValue)
                {
                    divOpiniaPRW.Visible = true;
                    tbOpinia.ReadOnly = true;
                }

                //opinia PZ
                if (wniosek.DATA_AKCEPTACJI_PZ > DateTime.MinValue || wniosek.DATA_ODRZUCENIA_PZ > DateTime.MinValue)
                {
                    divOpiniaPZ.Visible = true;
                    tbOpiniaPZ.ReadOnly = true;
                }

                //opinia ZA
                if (wniosek.DATA_AKCEPTACJI_OSTAT > DateTime.MinValue || wniosek.DATA_ODRZUCENIA_OSTAT > DateTime.MinValue)
                {
                    divOpiniaZA.Visible = true;
                    tbOpiniaZA.ReadOnly = true;
                }
            }
        }
    }
}
