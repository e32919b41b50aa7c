/*
 * Handles postbacks of the employment-details page and holds the checks that run when identity,
 * login and email fields are edited. Most methods read the application row kept in
 * Session["ZATRUDNIENIE_ROW"], query stored procedures through the page's conn, an external
 * employee web service or an LDAP directory, and report back through lblError, lblInfo2 or by
 * showing or hiding controls. Editing the PESEL or NIP triggers a lookup for an existing employee
 * in the same firm and preselects gender from the PESEL. Editing the name derives a login and
 * email when LDAP handling is off. SprawdzLoginEmail searches LDAP for a free login and email pair
 * and writes it into the row. The permission checkbox lists cblPZ and cblZarz are kept mutually
 * exclusive by their change handlers.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService.ObiektyXml;
using System.Web.UI.WebControls;

namespace  GardaRia.KOLKaP
{

    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {

        //NIE ZMIENIAJ
        

        

        protected void ddlOkresy_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the period only re-runs the warning logic; the session row is not touched
            // here.
            Ostrzezenie();
        }


        protected void tbPesel_TextChanged(object sender, EventArgs e)
        {
            // Clears any earlier error first, so a message left from a previous postback does not
            // stay next to the new result.
            lblError.Text = "";
            SprawdzCzyJestPracownik();
        }


        protected void tbNip_TextChanged(object sender, EventArgs e)
        {
            // Same flow as the PESEL handler, because the employee lookup matches on either
            // number.
            lblError.Text = "";
            SprawdzCzyJestPracownik();
        }

        /// <summary>
        /// Looks for an existing employee with the entered PESEL or NIP in the current firm and
        /// shows a notice in lblInfo2 if one is found. Along the way it preselects gender from the
        /// PESEL. It works only when the session holds an application row, and it runs the database
        /// lookup only while that row has no employee id assigned yet.
        /// </summary>
        private void SprawdzCzyJestPracownik()
        {
            string komunikatBledu = "";
            // Cleared up front so that a notice from an earlier lookup disappears when the new
            // numbers match nobody.
            lblInfo2.Text = "";
            // ZapiszDoSesji runs before the row is read from the session, so the checks below see
            // the row as it stands after that call.
            ZapiszDoSesji();

            #region sprawdz czy jest wniosek
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow WN = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                //plec
                if (WN.PESEL != null && WN.PESEL.Replace(" ","") != "" && WN.PESEL.Length > 9)
                {
                    // -1 marks the case where no digit could be read; it is the only value that
                    // leaves the gender list unchanged.
                    int cyfra = -1;
                    try
                    {
                        // The tenth PESEL character (index 9) is the sex digit. A non-digit there
                        // makes Convert throw, the empty catch swallows it, and cyfra stays at -1.
                        cyfra = Convert.ToInt32(WN.PESEL.Substring(9, 1));
                    }
                    catch { };

                    if (cyfra != -1)
                    {
                        // Even means female and odd means male. For example, a digit 4 selects "K"
                        // and a digit 7 selects "M".
                        if (cyfra % 2 == 0)
                        {
                            ddlPlec.SelectedValue = "K";
                        }
                        else
                        {
                            ddlPlec.SelectedValue = "M";
                        }
                    }
                }
                      
                
                // The lookup needs at least one identifier. NIP is checked with spaces and hyphens
                // stripped, PESEL with spaces stripped.
                if ((WN.NIP != null && WN.NIP.Replace(" ","").Replace("-","") != "") 
                    || (WN.PESEL != null  && WN.PESEL.Replace(" ", "") != ""))
                {
                    // Only an application not yet bound to an employee id is checked, so an
                    // already assigned employee never raises the duplicate notice.
                    if (WN.ID_PRACOWNIKA == Guid.Empty)
                    {
                        #region Pobierz pracownika
                        SqlCommand comPrac = new SqlCommand
                        {
                            Connection = conn,
                            CommandType = System.Data.CommandType.StoredProcedure,
                            CommandText = "dbo.[PRACOWNIK_WYSZUKAJ]",
                            Parameters =
                            {
                                {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                                {"@P_PESEL", SqlDbType.VarChar},
                                {"@P_NIP", SqlDbType.VarChar}
                            }
                        };

                        // The search is scoped to the firm held in Session["ID_FIRMY"]. The raw
                        // PESEL and NIP values are passed, including any spaces or hyphens.
                        comPrac.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                        comPrac.Parameters["@P_PESEL"].Value = WN.PESEL;
                        comPrac.Parameters["@P_NIP"].Value = WN.NIP;

                        DataTable tabPrac = new DataTable();
                        string error = "";
                        // GetTable reports failure through its return value and the error text. On
                        // failure no notice is set in lblInfo2.
                        if (!DataMod.Data.GetTable(comPrac, tabPrac, ref error))
                        {
                            if (komunikatBledu != "") komunikatBledu += ",";
                            komunikatBledu += " " + "Błąd podczas sprawdzania pracownika w bazie:" + error;
                        }
                        else
                        {
                            //sprawdz czy znaleźliśmy takiego pracownika o odpowiednich numerach NIP i PESEL
                            //ale o innym identyfikatorze
                            //jeżeli tak to wyświetl ostrzeżenie
                            if (tabPrac.Rows.Count > 0)
                            {
                                // Inside this branch ID_PRACOWNIKA is already empty, so the id
                                // comparison loop is skipped and any returned row leads to the
                                // notice.
                                bool Znalazlem = false;
                                if (WN.ID_PRACOWNIKA != Guid.Empty)
                                {
                                    for (int z = 0; z < tabPrac.Rows.Count; z++)
                                        if (tabPrac.Rows[z]["ID_PRACOWNIKA"].ToString().ToUpper() == WN.ID_PRACOWNIKA.ToString().ToUpper()) Znalazlem = true;
                                }
                                if (!Znalazlem)
                                {
                                    // The name shown is taken from the first returned row only,
                                    // even if the procedure returns several employees.
                                    lblInfo2.Text = Wspolne.FormatJQueryKomunikat("W firmie jest już pracownik z takim numerem NIP lub PESEL o innym identyfikatorze: " 
                                        + tabPrac.Rows[0]["NAZWISKO"].ToString() + " " + tabPrac.Rows[0]["IMIE"].ToString() 
                                        + " Wybierz pracownika używając przycisku Sprawdź.");

                                }
                            }
                        }
                        #endregion Pobierz pracownika
                    }
                }
            }
            #endregion sprawdz czy jest wniosek
        }


        /// <summary>
        /// funkcja sprawdza, czy w firmie istnieje już pracownik o danym emailu lub loginie
        /// wykorzystuje do tego jeden z dwóch serwisów sieciowych, zależnie od punktu serwisu, w którym
        /// pracownik obsługujący pracownika siedzi czyli WSP lub PRAC
        /// </summary>
        /// <returns>true jeżeli nie istnieje taki pracownik o danym emailu lub loginie false 
        /// jeżeli istnieje taki pracownik o danym emailu lub loginie zwraca komunikat jako out!!!</returns>
        private bool SprawdzCzyJestEmail(ref string komunikat)
        {
            // Without an application row in the session the method cannot check anything and
            // returns false with a fixed message.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {

                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow WN = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

                object listaPracownikow = null;
                string typ = "";
                string punkt = "";
                string error3 = "";
                bool zgodne = true;

                // Spaces are removed from the citizenship type before it is sent to the web
                // service.
                typ = WN.TYP_OBYWATELSTWA.Replace(" ", "");

                //W jaki sposób sprawdzam czy obcokrajowiec istnieje w slowniku
                //porownuje numery PESEL,LOGIN,EMAIL do obcokrajowca
                //poszukiwanego

                //zatrudnienie na stanowisko kasy w innym punkcie niż obsługujący należy traktować jako wspólpracę
                if (WN.FAKTURA == "T" && WN.MENADZERSKA != "T" || WN.MENADZERSKA_DZIALALNOSC == "T")
                    punkt = "WSP";
                else
                    punkt = "PRAC";
                // The service returns a list of matching people as object. Its concrete type
                // decides which of the two list classes below is used for indexing.
                listaPracownikow = KOLKaP.Class.SYNORIXMetody.PracownikSprawdzPrzedDodaniem(punkt,
                                            typ, WN.PESEL, WN.NIP, WN.LOGIN, WN.EMAIL, ref zgodne, ref error3);

                //jeżeli wystąpił błąd zwróc to jako out parametr
                if (error3 != "")
                {
                        komunikat = error3;
                        return false;
                }

                //jeżeli istnieją pracownicy o podanym loginie lub/i emailu
                if (listaPracownikow != null && ((SYNORIX.Klient.WebService.ObiektyXml.IPracownicy)listaPracownikow).Count > 0)
                {
                    //badz szukaj czy jest przypisany identyfikator kontrahenta jeżeli jest to nie zwracaj komunikatu
                    bool Znalazlem = false;
                    // A match counts as the same person when its IuPracownika equals the row's
                    // ID_KTH_ALT, compared case-insensitively. One such match clears the whole
                    // list of duplicates.
                    for (int i = 0; i < ((SYNORIX.Klient.WebService.ObiektyXml.IPracownicy)listaPracownikow).Count; i++)
                    {
                        // The list may be either of two service object versions. Each exposes the
                        // same fields but has to be cast separately to be indexed.
                        if (listaPracownikow is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
                        {
                            if (((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[i].IuPracownika.ToUpper()
                                == WN.ID_KTH_ALT.ToString().ToUpper())
                            {
                                Znalazlem = true;
                                break;
                            }
                        }
                        else
                        {
                            if (((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[i].IuPracownika.ToUpper()
                                == WN.ID_KTH_ALT.ToString().ToUpper())
                            {
                                Znalazlem = true;
                                break;
                            }
                        }

                    }
                    if (!Znalazlem)
                    {
                        
                        // The message describes only the first returned entry, whichever list
                        // version was received.
                        if (listaPracownikow is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
                        komunikat = "Istnieje już kontrahent o takich danych: "
                            + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].Imie + " "
                            + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].Nazwisko + " "
                            + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].NazwaSkrocona + " ("
                            + "NIP: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].Nip + " "
                            + "PESEL: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].Pesel + " "
                            + "LOGIN: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].Login + " "
                            + "EMAIL: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)listaPracownikow)[0].Email + ")";
                        else
                            komunikat = "Istnieje już kontrahent o takich danych: "
                            + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].Imie + " "
                            + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].Nazwisko + " "
                            + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].NazwaSkrocona + " ("
                            + "NIP: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].Nip + " "
                            + "PESEL: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].Pesel + " "
                            + "LOGIN: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].Login + " "
                            + "EMAIL: " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)listaPracownikow)[0].Email + ")";


                        return false;
                    }
                }
                // Reached when the service returned no entries or one of them belongs to this
                // application.
                return true; //wszystko git
            }
            else
            {
                komunikat = "Brak wiersza w sesji";
                return false;
            }
        }

        /// <summary>
        /// Shows lblRachunekIstnieje when the known employee already has a bank account on record.
        /// This runs only for an application that carries an account number, has an employee id,
        /// and is neither realised nor cancelled.
        /// </summary>
        private void SprawdzCzyJestRachunek()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {

                KOLKaP.Class.Zatrudnienie.ZatrudnienieRow WN = (KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                // A date at or below DateTime.MinValue is treated as not set, so both date
                // conditions mean the application is still open.
                if (WN.RACHUNEK_BANKOWY != null && WN.RACHUNEK_BANKOWY.Replace(" ", "") != String.Empty  //jest rachunek
                    && WN.ID_PRACOWNIKA != Guid.Empty   //znamy pracownika
                    && WN.DATA_REALIZACJI <= DateTime.MinValue    //nie anulowane
                    && WN.DATA_ANULOWANIA <= DateTime.MinValue)
                {
                    //sprawdz poprawność numeru
                    if (KOLKaP.Class.Identyfikator.Sprawdz(KOLKaP.Class.Identyfikator.Rodzaj.NRB, WN.RACHUNEK_BANKOWY.Replace(" ", "").Replace("-", "")))
                    {
                        //sprawdz czy istnieje już rachunek o takim numerze
                        DataTable tab = new DataTable();
                        SqlCommand comSprRach = new SqlCommand
                        {
                            Connection = conn,
                            CommandText = "dbo.[PRACOWNICY_RACHUNKI_BANKOWE_LIST]",
                            CommandType = CommandType.StoredProcedure,
                            Parameters = 
                            {
                                {"@P_ID_PRACOWNIKA", SqlDbType.UniqueIdentifier}
                            }
                        };
                        comSprRach.Parameters["@P_ID_PRACOWNIKA"].Value = WN.ID_PRACOWNIKA;

                        string error = "";
                        // The boolean result is ignored; failure is detected through the error
                        // text instead.
                        DataMod.Data.GetTable(comSprRach, tab, ref error);
                        if (error != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas sprawdzania istnienia rachunku: " + error);
                            return;
                        }
                        // The procedure is filtered only by employee id, so any existing account,
                        // whatever its number, shows the label. The label is only ever made
                        // visible here, never hidden.
                        if (tab.Rows.Count > 0)
                        {
                            lblRachunekIstnieje.Visible = true;
                        }

                    }
                }

                
            }
        }


        /// <summary>
        /// Selecting anything in cblPZ clears every item in cblZarz. Clearing cblPZ leaves cblZarz
        /// as it is.
        /// </summary>
        protected void cblPZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool zaznaczonePZ = false;
            if (cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    if (cblPZ.Items[i].Selected)
                        zaznaczonePZ = true;
                }
            }
            if (zaznaczonePZ && cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    cblZarz.Items[i].Selected = false;
                }
            }
        }
        
        


        /// <summary>
        /// Mirror of cblPZ_SelectedIndexChanged: any selection in cblZarz clears all items in
        /// cblPZ, so the two lists never both hold selections after a change.
        /// </summary>
        protected void cblZarz_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool Zarzadzanie = false;
            if (cblZarz.Items != null)
            {
                for (int i = 0; i < cblZarz.Items.Count; i++)
                {
                    if (cblZarz.Items[i].Selected)
                        Zarzadzanie = true;
                }
            }
            if (Zarzadzanie && cblPZ.Items != null)
            {
                for (int i = 0; i < cblPZ.Items.Count; i++)
                {
                    cblPZ.Items[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Hides the period dropdown and its label when the contract-period choice equals one fixed
        /// identifier, and shows them for every other choice.
        /// </summary>
        private void UkryjOkresy()
        {
            if (ddlOkresyUmow.SelectedValue != null
               
                && ddlOkresyUmow.SelectedValue.ToString().ToUpper()
                == new Guid("3B365466-5750-45D4-A307-00EBABB85F40").ToString().ToUpper())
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

        /// <summary>
        /// Regenerates the login and email from the first and last name, but only when LDAP
        /// handling is not enabled. With LDAP on, the login is checked and adjusted by
        /// SprawdzLoginEmail instead.
        /// </summary>
        protected void tbImieNazwisko_TextChanged(object sender, EventArgs e)
        {
            
            string error = "";
            string obslugaLDAP = "";

            //sprawdz wartość parametru OBSŁUGA_LDAP
            if (!DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref error, ref obslugaLDAP))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + error);
                return;
            }

            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku.(tbImieNazwisko_TextChanged())");
                return;
            }
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            //jeżeli usługa LDAP nie jest okreslona
            if (obslugaLDAP.ToUpper() != "T")
            {

                //pobierz wartość prefixu
                string loginPrefix = "";
                string loginPostFix = "";
                // Both login options must be readable before the login is built; a failure of
                // either ends the handler with an error.
                if (!DataMod.Data.OdczytajOpcje("LDAP_LOGIN_PREFIX", ref error, ref loginPrefix))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_LOGIN_PREFIX: " + error);
                    return;
                }
                if (!DataMod.Data.OdczytajOpcje("LDAP_LOGIN_POSTFIX", ref error, ref loginPostFix))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_LOGIN_POSTFIX: " + error);
                    return;
                }

                try
                {
                    // The existing row.LOGIN is passed alongside the trimmed names to
                    // Wspolne.FormatujLogin.
                    tbLogin.Text = Wspolne.FormatujLogin(tbImie.Text.Trim(), tbNazwisko.Text.Trim(), row.LOGIN);
                    // The email is the formatted login joined to the domain in Session["DOMENA"]
                    // with "@". A missing domain makes ToString throw, and the catch reports it.
                    tbEmail.Text = Wspolne.FormatMailLogin(tbLogin.Text) + "@" + Session["DOMENA"].ToString();
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas formatowania loginu (tbImieNazwisko_TextChanged): " + ex.ToString());
                }
            }

        }

        protected void tbLogin_TextChanged(object sender, EventArgs e)
        {
        }

        protected void tbEmail_TextChanged(object sender, EventArgs e)
        {
        }

        private string KolejnyLoginEmail(string loginEmail, bool email)
        {
            if (email)
            {
                // An email whose "@" is first, last or absent is returned unchanged, because it
                // has no usable local part or domain to split.
                if (loginEmail.IndexOf("@") <= 0 || loginEmail.IndexOf("@") + 1 == loginEmail.Length)
                    return loginEmail;
            }
            //podziel na login + (dopisek @domena)
            string postfix = "";
            string loginTmp = "";
            if (email)
            {
                postfix = loginEmail.Substring(loginEmail.IndexOf("@") + 1, loginEmail.Length - (loginEmail.IndexOf("@") + 1));
                loginTmp = loginEmail.Substring(0, loginEmail.IndexOf("@"));
            }
            else
                loginTmp = loginEmail;
            
            
            // An empty login, or an email with an empty local part, is returned as given.
            if (loginTmp.Length == 0)
                return loginEmail;

            char[] loginChars = loginTmp.ToCharArray();
            int licznik = loginChars.Length;
            int mnoznik = 1;
            int nowyLicznik = 0;
            // Walks back over trailing digits and builds their value. For "ab12": 2*1, then 1*10,
            // so nowyLicznik is 12 and licznik stops at 2.
            while (licznik > 0 && char.IsDigit(loginChars[licznik - 1]))
            {
                nowyLicznik += Convert.ToInt32(loginChars[licznik - 1].ToString()) * mnoznik;
                licznik--;
                mnoznik = mnoznik * 10;

            }
            nowyLicznik++;
            if (email)
                postfix = "@" + postfix;
            // Length - (Length - licznik) equals licznik, so this keeps the non-digit prefix and
            // appends the incremented number and, for an email, "@" and the domain.
            return loginTmp.Substring(0, loginTmp.Length - (loginTmp.Length - licznik))
                 + nowyLicznik.ToString() + postfix;
        }

        private string ZwrocDomene(string email)
        {
            if (email.IndexOf("@") <= 0 || email.IndexOf("@") + 1 == email.Length)
                return "";

            return email.Substring(email.IndexOf("@") + 1, email.Length - (email.IndexOf("@") + 1));
        }
        


        protected void cbNieZmieniajPraw_CheckedChanged(object sender, EventArgs e)
        {
            

            
        }


        /// <summary>
        /// Shows cbNieZmieniajPraw only when Zatrudnienie.CzyZmieniacPrawa says permissions would
        /// not be changed for the session row.
        /// </summary>
        private void UstawCheckboxZmianyPrawa()
        {
            if (Session["ZATRUDNIENIE_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak wniosku.(UstawCheckboxZmianyPraw())");
                return;
            }
            GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];

            string error = "";

            bool zmieniajPrawa = Class.Zatrudnienie.CzyZmieniacPrawa(row, conn, ref error);
            // On error the checkbox visibility is left as it was.
            if (error != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return;
            }

            cbNieZmieniajPraw.Visible = !zmieniajPrawa;
            return;
        }

        /// <summary>
        /// Loads the functions available to the logged-in user in the current firm. The command
        /// uses its own connection built from Session["CONNECTION_STRING"] rather than the page's
        /// conn.
        /// </summary>
        private DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable OdswiezFunkcjeUzytkownika()
        {
            //odśwież listę dostępnych funkcji użytkownika
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable tab = new DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable();
            SqlCommand com = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "dbo.[AK_FUNKCJE_UZYTKOWNIK_LIST]",
                Parameters = 
                {
                    {"@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier},
                    {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier}
                },
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString())
            };
            com.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
            com.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            string error = "";

            // On failure the error is shown but the table is still returned, so callers get an
            // empty or partly filled table rather than null.
            if (!DataMod.Data.GetTable(com, tab, ref error))
            {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu funkcji użytkownika: " + error);
            }
            return tab;
        }


        /// <summary>
        /// When LDAP handling is enabled, finds a login and email pair not taken by another
        /// contractor and writes the result into the session row and the text boxes. An empty
        /// login, or LDAP handling off, returns true without touching the row. Returns false on any
        /// read, decryption-independent or LDAP error after setting lblError.
        /// </summary>
        private bool SprawdzLoginEmail()
        {
            string error = "";
            string obslugaLDAP = "";

            //jeżeli login = ""  <- nie sprawdzaj tylko takiego loginu
            // jeżeli coś wpisano
            if (tbLogin.Text.Trim() != "")
            {


                //sprawdz wartość parametru OBSŁUGA_LDAP
                if (!DataMod.Data.OdczytajOpcje("OBSLUGA_LDAP", ref error, ref obslugaLDAP))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + error);
                    return false;
                }

                //jeżeli usługa LDAP okreslona
                if (obslugaLDAP != null && obslugaLDAP.ToUpper() == "T")
                {
                    string serwerLDAP = "";
                    string glownyKatalogLDAP = "";
                    string loginUzytkownika = "";
                    string haslo = "";
                    string hasloZaszyfrowane = "";

                    //pobierz wartość parametru serwera LDAP
                    //pobierz login użytkownika LDAP
                    //pobierz hasło użytkownika LDAP
                    if (!DataMod.Data.OdczytajOpcje("LDAP_SERWER", ref error, ref serwerLDAP))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_SERWER: " + error);
                        return false;
                    }

                    if (!DataMod.Data.OdczytajOpcje("LDAP_KATALOG_GLOWNY", ref error, ref glownyKatalogLDAP))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_KATALOG_GLOWNY: " + error);
                        return false;
                    }
                    if (!DataMod.Data.OdczytajOpcje("LDAP_USER", ref error, ref loginUzytkownika))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_USER: " + error);
                        return false;
                    }

                    if (!DataMod.Data.OdczytajOpcje("LDAP_HASLO", ref error, ref hasloZaszyfrowane))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru LDAP_HASLO: " + error);
                        return false;
                    }
                    // The stored password is Base64 of encrypted bytes. A blank value skips
                    // decryption and binds with an empty password.
                    if (hasloZaszyfrowane.Trim() != "")
                    try
                    {
                        haslo = GalleLio.Szyfrowanie.OdszyfrujByteToUnicode(Convert.FromBase64String(hasloZaszyfrowane));
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu hasła LDAP: " + ex.ToString());
                    }

                    if (Session["ZATRUDNIENIE_ROW"] == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak parametru ZATRUDNIENIE_ROW (SprawdzLoginEmail)");
                        return false;
                    }
                    GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow row = (GardaRia.KOLKaP.Class.Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                    //uwtórz obiekt do sprawdzania istnienia loginów
                    LDAP.LDAPMetody metodyLDAP = new LDAP.LDAPMetody();

                    metodyLDAP.LoginZalogowanegoUzytkownika = loginUzytkownika;
                    metodyLDAP.Haslo = haslo;
                    metodyLDAP.Server = serwerLDAP;
                    metodyLDAP.SciezkaKataloguGlownego = glownyKatalogLDAP;

                    string login = tbLogin.Text;
                    // The email is always rebuilt from the login and Session["DOMENA"], which
                    // overwrites whatever was typed in tbEmail.
                    string email = Wspolne.FormatMailLogin(login) + "@" + Session["DOMENA"].ToString();
                    tbEmail.Text = email;
                    string id_kontrahenta = "";

                    // Besides the yes/no result, the call returns in id_kontrahenta the contractor
                    // that owns the login, which decides below whether the login is really taken.
                    bool login_istnieje = metodyLDAP.CzyIstniejeLogin(login, ref id_kontrahenta, ref error);

                    if (error != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error);
                        return false;
                    }
                    else
                    {
                        // Null ids are turned into "" so that the Trim and ToUpper comparisons
                        // below cannot throw.
                        if (id_kontrahenta == null)
                            id_kontrahenta = "";
                    }
                    //jeżeli sie udało sprawdzić login
                    //sprawdź email
                    string id_kontrahenta2 = "";
                    bool email_istnieje = metodyLDAP.CzyIstniejeEmail(email, ref id_kontrahenta2, ref error);
                    if (error != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(error);
                        return false;
                    }
                    else
                    {
                        if (id_kontrahenta2 == null)
                            id_kontrahenta2 = "";
                    }
                    //sprawdź identyfikator pracownika(kontrahenta)
                    string id_kontrahenta3 = row.ID_KONTRAHENTA;
                    if (id_kontrahenta3 == null)
                        id_kontrahenta3 = "";
                    if (login_istnieje)
                    {
                        // An existing login counts as free when it belongs to this contractor, or
                        // when its owner id is empty and this row has a contractor id. Ownership
                        // is judged only when the login exists, so a free login with a taken email
                        // still goes into the search loop.
                        if ((id_kontrahenta3.Trim() != "" && id_kontrahenta3.ToUpper().Trim() == id_kontrahenta.ToUpper().Trim()) 
                            || (id_kontrahenta3.Trim() != "" && id_kontrahenta.ToUpper().Trim() == ""))
                        {
                            login_istnieje = false;
                            if (email_istnieje && id_kontrahenta3.ToUpper().Trim() != id_kontrahenta2.ToUpper().Trim())
                            {
                                // The email is owned by someone else, so the email already stored
                                // in LDAP for this login is used instead of the generated one.
                                LDAP.LDAPPracownik pracTmp2 = metodyLDAP.PobierzPracownika(login, ref error);
                                if (error != "")
                                {
                                    lblError.Text = Wspolne.FormatJQueryError(error);
                                    return false;
                                }
                                else
                                {
                                    email = pracTmp2.Email;
                                    tbEmail.Text = email;
                                }
                            }
                            email_istnieje = false;
                        }
                    }
                    if (login_istnieje || email_istnieje)
                    {
                        //poszukuj loginów z 6 iteracji
                        int k = 0;
                        // At most six numbered candidates are tried. For example, with "jkowalski"
                        // taken the loop tries "jkowalski1" through "jkowalski6". If all are
                        // taken, the text boxes keep their earlier values and the method still
                        // returns true.
                        while ((login_istnieje || email_istnieje) && k < 6)
                        {
                            k++;
                            //formatuj login
                            id_kontrahenta = "";

                            login = KolejnyLoginEmail(login, false);

                            login_istnieje = metodyLDAP.CzyIstniejeLogin(login, ref id_kontrahenta, ref error);

                            if (error != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryError(error);
                                return false;
                            }
                            else
                            {
                                if (id_kontrahenta == null)
                                    id_kontrahenta = "";
                            }
                            //jeżeli sie udało sprawdzić login
                            //sprawdź email
                            //formatuj login
                            email = Wspolne.FormatMailLogin(login) +"@" + Session["DOMENA"].ToString();
                            id_kontrahenta2 = "";
                            email_istnieje = metodyLDAP.CzyIstniejeEmail(email, ref id_kontrahenta2, ref error);
                            if (error != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryError(error);
                                return false;
                            }
                            else
                            {
                                if (id_kontrahenta2 == null)
                                    id_kontrahenta2 = "";
                            }
                            // Same ownership rule as before the loop, applied to the current
                            // candidate.
                            if ((id_kontrahenta3.Trim() != "" && id_kontrahenta3.ToUpper().Trim() == id_kontrahenta.ToUpper().Trim()) 
                                || (id_kontrahenta3.Trim() != "" && id_kontrahenta.ToUpper().Trim() == ""))
                            {
                                login_istnieje = false;
                                if (email_istnieje && id_kontrahenta3.ToUpper().Trim() != id_kontrahenta2.ToUpper().Trim())
                                {
                                    LDAP.LDAPPracownik pracTmp2 = metodyLDAP.PobierzPracownika(login, ref error);
                                    if (error != "")
                                    {
                                        lblError.Text = Wspolne.FormatJQueryError(error);
                                        return false;
                                    }
                                    else
                                    {
                                        // Unlike the first pass, the LDAP email is only kept in
                                        // the local variable here; it reaches tbEmail when the
                                        // loop accepts this candidate.
                                        email = pracTmp2.Email;
                                    }
                                }
                                email_istnieje = false;
                            }
                            // The first candidate with both login and email free is written to the
                            // boxes and ends the search.
                            if (!login_istnieje && !email_istnieje)
                            {
                                //mozna dodawać login
                                tbLogin.Text = login;
                                tbEmail.Text = email;
                                break;
                            }
                        }

                    }
                    // The row in the session is updated from the boxes, which hold either the
                    // accepted candidate or the values set before the loop.
                    row.LOGIN = tbLogin.Text;
                    row.EMAIL = tbEmail.Text;
                }
            }
            return true;
        }

     }

}
