/*
 * Runs the password change page for a logged-in user. On the first GET it fills the login from the
 * session and calls UstawObjasnienie, which reads the password rules from the database, stores
 * them in Session["PARAMETRY_HASLA"] and shows them as help text. On a button click,
 * SprawdzPoprawnoscDanych checks the entered passwords against those stored rules.
 * WEB_LOGIN_KOMUNIKAT then verifies the old password, and W_UZYTK_EDYCJA with the ZMIENHASLO
 * operation writes the new one. After that the page registers an alert script and clears the
 * temporary-password flag in the session. Validation depends on UstawObjasnienie having run
 * successfully first, because otherwise the rules are not in the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using System.Data;
using System.Linq;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Page code-behind; the protected control fields are bound to the markup controls with the
    /// same IDs.
    /// </summary>
    public class ZmianaHasla : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Label lblLogin;
        protected TextBox tbLogin;
        protected Label lblHaslo;
        protected TextBox tbHaslo;
        protected Label lblNoweHaslo;
        protected TextBox tbNoweHaslo;
        protected Label lblPowtorzHaslo;
        protected TextBox tbPowtorzHaslo;
        protected Label Label1;
        protected LinkButton btnZmienHaslo;
        protected Label lblInfoTop;
        protected Label lblInfo;
        /// <summary>
        /// Receives every validation message and database error; each failing step sets it and
        /// stops.
        /// </summary>
        protected Label lblError;
        /// <summary>
        /// Shows the plain success text after the new password has been written.
        /// </summary>
        protected Label lblKomunikat;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the session is treated as gone, and none of the page
            // setup below runs.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            if (!IsPostBack)
            {
                // Both a null and an empty login count as missing; the error is shown, but loading
                // continues so the rules still appear.
                if (Session["LOGIN"] != null && Session["LOGIN"].ToString() != "")
                {
                    tbLogin.Text = Session["LOGIN"].ToString();
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak loginu");
                }

                // INFO=ZMIEN marks a forced change of a temporary password; DodajJavaKomunikat
                // checks the same request value to swap the parent menu after success.
                if (Request["INFO"]?.ToString() == "ZMIEN")
                {
                    lblInfoTop.Text = Wspolne.FormatJQueryKomunikat("Aby korzystać ze strony, należy zmienić hasło tymczasowe na własne");
                }

                // Runs only on the first load; postbacks rely on the rules already held in
                // Session["PARAMETRY_HASLA"].
                UstawObjasnienie();
            }
            // Focus goes to the old-password box on every request, postbacks included.
            SetFocus(tbHaslo);
        }
        
        protected void btnZmienHaslo_Click(object sender, EventArgs e)
        {
            if (SprawdzPoprawnoscDanych())
            {
                var formatAutoryzacji = "";
                // The setting is upper-cased and trimmed, so " zenderio " becomes "ZENDERIO"; when
                // it is missing the value stays empty and the default casing is used.
                if(System.Configuration.ConfigurationManager.AppSettings != null && System.Configuration.ConfigurationManager.AppSettings["AUTORYZACJA"] != null)
                {
                    formatAutoryzacji = System.Configuration.ConfigurationManager.AppSettings["AUTORYZACJA"].ToUpper().Trim();
                }
                // sprawdź stare hasło
                SqlCommand comNoweHaslo = new SqlCommand();
                comNoweHaslo.CommandType = CommandType.StoredProcedure;
                comNoweHaslo.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                comNoweHaslo.CommandText = "WEB_LOGIN_KOMUNIKAT";
                comNoweHaslo.Parameters.Add("@P_HASLO", SqlDbType.VarChar, 30);
                comNoweHaslo.Parameters.Add("@P_ADRES_IP", SqlDbType.VarChar, 40);
                comNoweHaslo.Parameters.Add("@P_KOMUNIKAT", SqlDbType.VarChar, 256);
                comNoweHaslo.Parameters["@P_KOMUNIKAT"].Direction = ParameterDirection.Output;
                comNoweHaslo.Parameters.Add("@RETURN_VALUE", SqlDbType.Int, 4);
                comNoweHaslo.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

                // The hash of the text as typed is set first and then overwritten under ZENDERIO,
                // so exactly one casing rule reaches the procedure.
                comNoweHaslo.Parameters["@P_HASLO"].Value = HashFunkcje.getHash(tbHaslo.Text);
                // przy autoryzacji ZENDERIO hasło jest haszowane po zamianie na wielkie litery
                if (formatAutoryzacji == "ZENDERIO") 
                {
                    comNoweHaslo.Parameters["@P_HASLO"].Value = HashFunkcje.getHash(tbHaslo.Text.ToUpper());
                }
                // The procedure receives the client address along with the old password's hash.
                comNoweHaslo.Parameters["@P_ADRES_IP"].Value = HttpContext.Current.Request.UserHostAddress;

                
                
                string blad = "";
                // Failures are reported through blad and checked below; a non-empty value stops
                // the change before anything is written.
                DataMod.Data.WykonajCommand(comNoweHaslo, ref blad);

                if (blad != "")
                {
                    lblError.Text = "Błąd podczas sprawdzania starego hasła: " + blad;
                    return;
                }

                // A positive return value means the old password was not accepted, and the write
                // is skipped. Zero or a negative value lets the change proceed.
                int retVal = (int)comNoweHaslo.Parameters["@RETURN_VALUE"].Value;
                if (retVal > 0)
                {
                    // The procedure's own message is preferred, so retVal 2 with message "X" shows
                    // "(2): X"; an empty or whitespace message falls back to a fixed text.
                    if (comNoweHaslo.Parameters["@P_KOMUNIKAT"].Value != null && comNoweHaslo.Parameters["@P_KOMUNIKAT"].Value.ToString().Trim() != "")
                    {
                        
                        lblError.Text = "Błąd podczas sprawdzania starego hasła (" + retVal.ToString() + "): " + comNoweHaslo.Parameters["@P_KOMUNIKAT"].Value.ToString();
                    }
                    else
                    {
                        lblError.Text = "Błąd podczas sprawdzania starego hasła (" + retVal.ToString() + "): brak komunikatu z procedury";
                    }
                    return;
                }

                // wykonaj zmiane hasła
                string noweHaslo = HashFunkcje.getHash(tbNoweHaslo.Text);
                // The new password must be hashed with the same casing rule as the check of the
                // old one; otherwise the next login under ZENDERIO would not match.
                if (formatAutoryzacji == "ZENDERIO")
                {
                    noweHaslo = HashFunkcje.getHash(tbNoweHaslo.Text.ToUpper());
                }
                
                // The user-edit procedure is reused; @P_OPERACJA selects the password-only branch,
                // and every field it does not need is sent as DBNull.
                SqlCommand comNoweHaslo2 = new SqlCommand
                {
                    CommandText = "dbo.[W_UZYTK_EDYCJA]",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters =
                        {
                            new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, string.Empty, DataRowVersion.Current, null),
                            new SqlParameter("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_LOGIN", SqlDbType.VarChar, 30),
                            new SqlParameter("@P_HASLO", SqlDbType.VarChar, 30),
                            new SqlParameter("@P_ID_DRZEWA", SqlDbType.UniqueIdentifier, 16),
                            new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier,16),
                            new SqlParameter("@P_AKTYWNY", SqlDbType.VarChar, 1),
                            new SqlParameter("@P_NAZWISKO", SqlDbType.VarChar, 30),
                            new SqlParameter("@P_IMIE", SqlDbType.VarChar, 20),
                            new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10)

                        }
                };

                comNoweHaslo2.Parameters["@P_OPERACJA"].Value = "ZMIENHASLO";
                // The user is identified by the ID stored in the session, not by the login shown
                // in tbLogin.
                comNoweHaslo2.Parameters["@P_ID_UZYTKOWNIKA"].Value = Session["ID_UZYTKOWNIKA"];
                comNoweHaslo2.Parameters["@P_HASLO"].Value = noweHaslo;
                comNoweHaslo2.Parameters["@P_IMIE"].Value = DBNull.Value;
                comNoweHaslo2.Parameters["@P_NAZWISKO"].Value = DBNull.Value;
                comNoweHaslo2.Parameters["@P_LOGIN"].Value = DBNull.Value;
                comNoweHaslo2.Parameters["@P_ID_DRZEWA"].Value = DBNull.Value;
                comNoweHaslo2.Parameters["@P_ID_FIRMY"].Value = DBNull.Value;
                comNoweHaslo2.Parameters["@P_AKTYWNY"].Value = DBNull.Value;

                string komunikat = "";
                
                // blad is known to be empty here, because any earlier error has already returned,
                // so a non-empty value can only come from this write.
                DataMod.Data.WykonajCommand(comNoweHaslo2, ref blad);

                if (blad != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu hasła: " + blad);
                    return;
                }

                // The alert text has <br/> turned into \n and single quotes turned into double
                // quotes, so it fits inside the '...' literal built by DodajJavaKomunikat.
                komunikat = "Hasło zmienione.";
                // js zaalertuje po załadowaniu strony
                DodajJavaKomunikat(komunikat.Replace("<br/>", "\\n").Replace("'", "\""));
                lblKomunikat.Text = komunikat;
                // Clears the temporary-password flag in the session once the new password is
                // saved.
                Session["HASLO_TYMCZASOWE"] = false;
            }
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure sets lblError and returns false. For
        /// example, with rules 8/1/1/1, "Abcdefg1" passes with length 8, one digit, six lowercase
        /// letters and one uppercase letter.
        /// </summary>
        private bool SprawdzPoprawnoscDanych()
        {
            // The rules exist only if UstawObjasnienie completed on the first load; any error
            // there leaves this key unset, and the change is refused here.
            if(Session["PARAMETRY_HASLA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametrów hasła.");
                return false;
            }
            var parametryHasla = (brineBex.ParametryHasla)Session["PARAMETRY_HASLA"];

            // A whitespace-only old password is rejected, but the untrimmed text is what gets sent
            // later.
            if (tbHaslo.Text == null || tbHaslo.Text.Trim() == "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie podano strego hasła.");
                return false;
            }

            if (tbNoweHaslo.Text == null || tbNoweHaslo.Text.Trim() == "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Nowe hasło nie może być puste.");
                return false;
            }

            // The two entries are compared exactly and case-sensitively, with no trimming.
            if (tbNoweHaslo.Text != tbPowtorzHaslo.Text)
            {
                lblError.Text = Wspolne.FormatJQueryError("Powtórzone hasło różni się od nowega hasła.");
                return false;
            }

            // The length includes any spaces, because the new password is never trimmed.
            if (tbNoweHaslo.Text.Length < parametryHasla.HasloMinDlugosc)
            {
                lblError.Text = Wspolne.FormatJQueryError("Hasło musi mieć co najmniej " + parametryHasla.HasloMinDlugosc.ToString() + " znaków.");
                return false;
            }

            // Counts use char.IsDigit, IsLower and IsUpper, which follow Unicode categories, so
            // letters such as "Ł" count as uppercase.
            if (tbNoweHaslo.Text.Where(x => char.IsDigit(x)).Count() < parametryHasla.HasloLiczbaCyfr)
            {
                lblError.Text = Wspolne.FormatJQueryError("Hasło musi zawierać " + parametryHasla.HasloLiczbaCyfr.ToString() + (parametryHasla.HasloLiczbaCyfr > 1 ? " cyfry." : " cyfrę."));
                return false;
            }

            if (tbNoweHaslo.Text.Where(x => char.IsLower(x)).Count() < parametryHasla.HasloLiczbaMalychLiter)
            {
                lblError.Text = Wspolne.FormatJQueryError("Hasło musi zawierać " + parametryHasla.HasloLiczbaMalychLiter.ToString() + (parametryHasla.HasloLiczbaMalychLiter > 1 ? " małe litery." : " małą literę."));
                return false;
            }

            if (tbNoweHaslo.Text.Where(x => char.IsUpper(x)).Count() < parametryHasla.HasloLiczbaDuzychLiter)
            {
                lblError.Text = Wspolne.FormatJQueryError("Hasło musi zawierać " + parametryHasla.HasloLiczbaDuzychLiter.ToString() + (parametryHasla.HasloLiczbaDuzychLiter > 1 ? " duże litery." : " dużą literę."));
                return false;
            }

            // A single occurrence of any character from the forbidden set fails the password, and
            // the message lists the whole set.
            if (!string.IsNullOrWhiteSpace(parametryHasla.HasloZnakiZabronione))
            {
                for (int i = 0; i < tbNoweHaslo.Text.Length; i++)
                {
                    for (int j = 0; j < parametryHasla.HasloZnakiZabronione.Length; j++)
                    {
                        if (tbNoweHaslo.Text[i] == parametryHasla.HasloZnakiZabronione[j])
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Hasło zawiera znaki zabronione. " + parametryHasla.HasloZnakiZabronione);
                            return false;
                        }
                    }
                }
            }

            // Runs only when a nonzero count and a non-blank set are both configured. Each match
            // between a password character and a set character counts once, so a character listed
            // twice in the set counts twice.
            if (parametryHasla.HasloLiczbaZnakowSpecjalnych > 0 && !string.IsNullOrWhiteSpace(parametryHasla.HasloZnakiSpecjalne))
            {
                var sprawdzHaslo = 0;
                for (int i = 0; i < tbNoweHaslo.Text.Length; i++)
                {
                    for (int j = 0; j < parametryHasla.HasloZnakiSpecjalne.Length; j++)
                    {
                        if (tbNoweHaslo.Text[i] == parametryHasla.HasloZnakiSpecjalne[j])
                        {
                            sprawdzHaslo++;
                        }
                    }
                }

                if (sprawdzHaslo < parametryHasla.HasloLiczbaZnakowSpecjalnych)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak wymaganej liczby znaków specjalnych " + parametryHasla.HasloLiczbaZnakowSpecjalnych.ToString() + " " + parametryHasla.HasloZnakiSpecjalne);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds an alert call and, for a forced change, also points the parent frame's 'Menu'
        /// element at Menu2.aspx. Both run on the client once the response loads.
        /// </summary>
        private void DodajJavaKomunikat(string komunikat)
        {
            string script = "";
            script = "alert('" + komunikat + "');";

            if (Request["INFO"]?.ToString() == "ZMIEN")
            {
                script += "parent.document.getElementById('Menu').src = 'Menu2.aspx';";
            }

            Type cstype = this.GetType();
            // The last argument tells ScriptManager to wrap the code in script tags;
            // "HasloZmienione" together with the page type is the registration key.
            ScriptManager.RegisterStartupScript(this, cstype, "HasloZmienione", script, true);
        }

        /// <summary>
        /// Starts from default rules (8 characters, one digit, one uppercase letter, one lowercase
        /// letter, no special characters) and overrides them with rows from
        /// KONFIGURACJA_PERSONEL_LIST whose NAZWA starts with "HASLO_". It saves the rules to the
        /// session only if nothing failed.
        /// </summary>
        private void UstawObjasnienie()
        {
            var sessionParams = new brineBex.ParametryHasla();
            string infoText;

            try
            {
                sessionParams.HasloMinDlugosc = 8;
                sessionParams.HasloLiczbaCyfr = 1;
                sessionParams.HasloLiczbaDuzychLiter = 1;
                sessionParams.HasloLiczbaMalychLiter = 1;
                sessionParams.HasloLiczbaZnakowSpecjalnych = 0;

                SqlCommand comConf = new SqlCommand()
                {
                    CommandText = "dbo.KONFIGURACJA_PERSONEL_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),

                    Parameters = { { "@P_WERSJE", SqlDbType.Char, 1 } }
                };

                // "N" is passed to @P_WERSJE.
                comConf.Parameters["@P_WERSJE"].Value = "N";
                DsUzytkownicy.KONFIGURACJA_PERSONEL_LISTDataTable konfiguracja = new DsUzytkownicy.KONFIGURACJA_PERSONEL_LISTDataTable();
                string blad = "";

                GardaRia.DataMod.Data.GetTable(comConf, konfiguracja, ref blad);

                // On an error, an empty result or no HASLO_ rows, the method returns before the
                // session write, so validation will later report missing parameters.
                if (!string.IsNullOrWhiteSpace(blad))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametrów hasła: " + blad);
                    return;
                }

                if (konfiguracja.Rows.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak konfiguracji");
                    return;
                }
                List<DsUzytkownicy.KONFIGURACJA_PERSONEL_LISTRow> param = konfiguracja.Where(x => x.NAZWA.StartsWith("HASLO_")).ToList();

                if (param == null || param.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak konfiguracji hasła");
                    return;
                }

                foreach (DsUzytkownicy.KONFIGURACJA_PERSONEL_LISTRow r in param)
                {
                    // Numeric rules apply only when WARTOSC_NUMERIC holds a decimal, so a DBNull
                    // value keeps the default. Convert.ToInt32 rounds to even, so 8.5 gives 8. If
                    // a name appears twice, the last row wins.
                    if (r["NAZWA"].ToString() == "HASLO_MIN_DLUGOSC" && r["WARTOSC_NUMERIC"] is decimal)
                    {
                        sessionParams.HasloMinDlugosc = Convert.ToInt32(r["WARTOSC_NUMERIC"]);
                    }

                    if (r["NAZWA"].ToString() == "HASLO_LICZBA_CYFR" && r["WARTOSC_NUMERIC"] is decimal)
                    {
                        sessionParams.HasloLiczbaCyfr = Convert.ToInt32(r["WARTOSC_NUMERIC"]);
                    }

                    if (r["NAZWA"].ToString() == "HASLO_LICZBA_DUZYCH_LITER" && r["WARTOSC_NUMERIC"] is decimal)
                    {
                        sessionParams.HasloLiczbaDuzychLiter = Convert.ToInt32(r["WARTOSC_NUMERIC"]);
                    }

                    if (r["NAZWA"].ToString() == "HASLO_LICZBA_MALYCH_LITER" && r["WARTOSC_NUMERIC"] is decimal)
                    {
                        sessionParams.HasloLiczbaMalychLiter = Convert.ToInt32(r["WARTOSC_NUMERIC"]);
                    }

                    if (r["NAZWA"].ToString() == "HASLO_LICZBA_ZNAKOW_SPEC" && r["WARTOSC_NUMERIC"] is decimal)
                    {
                        sessionParams.HasloLiczbaZnakowSpecjalnych = Convert.ToInt32(r["WARTOSC_NUMERIC"]);
                    }

                    if (r["NAZWA"].ToString() == "HASLO_ZNAKI_SPEC")
                    {
                        // A DBNull text value becomes an empty string through ToString, which
                        // disables that character rule.
                        sessionParams.HasloZnakiSpecjalne = r["WARTOSC_VARCHAR"].ToString();
                    }

                    if (r["NAZWA"].ToString() == "HASLO_ZNAKI_ZABRONIONE")
                    {
                        sessionParams.HasloZnakiZabronione = r["WARTOSC_VARCHAR"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametrów hasła: " + ex.Message.ToString());
                return;
            }

            Session["PARAMETRY_HASLA"] = sessionParams;
            // The help text uses the plural wording when a value is above 1, so 8 gives "8 znaków"
            // and 1 gives "1 znaku"; <br /> tags break it into lines in the label.
            infoText = "Hasło musi składać się z co najmniej " + sessionParams.HasloMinDlugosc.ToString() + (sessionParams.HasloMinDlugosc > 1 ? " znaków" : " znaku");
            infoText += ", <br />zawierających przynajmniej " + sessionParams.HasloLiczbaCyfr.ToString() + (sessionParams.HasloLiczbaCyfr > 1 ? " cyfry" : " cyfrę");
            infoText += ", <br />" + sessionParams.HasloLiczbaDuzychLiter.ToString() + (sessionParams.HasloLiczbaDuzychLiter > 1 ? " duże litery" : " dużą literę");
            infoText += ", <br />" + sessionParams.HasloLiczbaMalychLiter.ToString() + (sessionParams.HasloLiczbaMalychLiter > 1 ? " małe litery" : " małą literę");

            if (sessionParams.HasloLiczbaZnakowSpecjalnych > 0)
            { 
                // The special characters shown here are a fixed literal, while validation checks
                // against HasloZnakiSpecjalne from the configuration.
                infoText += " <br />oraz " + sessionParams.HasloLiczbaZnakowSpecjalnych.ToString() + (sessionParams.HasloLiczbaZnakowSpecjalnych > 1 ? " znaki specjalne" : " znak specjalny") + " (!@$^()_ +-=\\|[]{ }; ':&quot;,./?`~).";
            }
            else
            {
                infoText += ".";
            }

            if (!string.IsNullOrWhiteSpace(sessionParams.HasloZnakiZabronione) && sessionParams.HasloZnakiZabronione.Length > 0)
            {
                // Lists the configured forbidden characters only when that setting is non-blank.
                infoText += " <br />Nie można stosować znaków (" + sessionParams.HasloZnakiZabronione.ToString() + ").";
            }

            lblInfo.Text = infoText;
        }
    }
}
