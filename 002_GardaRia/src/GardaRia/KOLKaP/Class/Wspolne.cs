/*
 * Shared static helpers for the WebForms pages: a session-token check, HTML snippets for error and
 * info messages, login and mail-address builders driven by options read through
 * Data.OdczytajOpcje, and small parsers for amounts, PESEL numbers, dates and cookie-stored grid
 * page sizes. The methods keep no state of their own; what they read or write lives in ViewState,
 * Session and the request cookies. The login builders and mail formatters all pass their text
 * through UsunLocalneZnaki, and ZwrocError reads back the message that FormatError wrapped, so the
 * markup of those two must stay in step.
 */
#region

using System;
using System.Globalization;
using System.Net.Mail;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

#endregion

namespace GardaRia.KOLKaP.Class
{
    public class Wspolne
    {
        #region Methods

        /// <summary>
        /// Script snippets for writing into a page; window.open with target '_top' replaces the
        /// whole top-level window, which also leaves any frame the page sits in.
        /// </summary>
        public static string wyborFirmy =
            "<script language='javascript'>window.open('Default2.aspx?Operation=WyborFirmy', '_top', '', true);</script>";

        public static string defaultKolkap =
            "<script language='javascript'>window.open('Default2.aspx', '_top', '', true);</script>";

        /// <summary>
        /// Holds the same script as defaultKolkap.
        /// </summary>
        public static string defaultLanrizo = "<script language='javascript'>window.open('Default2.aspx', '_top', '', true);</script>";

        public static string noSession = "<script language='javascript'>window.open('../NoPageFound.aspx', '_top', '', true);</script>";

        public Wspolne()
        {
        }

        /// <summary>
        /// Guards a page against postbacks that do not belong to the current session, and against a
        /// session with no connection string; returns true only when both checks pass, otherwise it
        /// redirects.
        /// </summary>
        public static bool SprawdzSesje(Page page, StateBag viewState)
        {
            // On a first GET a fresh upper-case GUID goes into both ViewState (sent to the browser
            // with the form) and Session (kept on the server), so later postbacks must carry back
            // the same token.
            if (!page.IsPostBack) // Sprawdzanie sesji
            {
                string pom = System.Guid.NewGuid().ToString().ToUpper();
                viewState["ID_SESJI_VS"] = pom;
                HttpContext.Current.Session["ID_SESJI_VS"] = pom;
            }
            // A missing token on either side or any difference fails. For example, opening the
            // same page in a second tab runs a new GET that overwrites the Session token, so a
            // postback from the first tab then mismatches and is sent to AccessDenied.
            if ((viewState["ID_SESJI_VS"] == null) || (HttpContext.Current.Session["ID_SESJI_VS"] == null) ||
                (viewState["ID_SESJI_VS"].ToString() != HttpContext.Current.Session["ID_SESJI_VS"].ToString()))
            {
                page.Response.Redirect("../AccessDenied.aspx?BLAD=BLAD_SESJI");
                return false;
            }
            // Checked after the token so a token failure reports BLAD_SESJI rather than
            // NoPageFound.
            if (HttpContext.Current.Session["CONNECTION_STRING"] == null)
            {
                page.Response.Redirect("../NoPageFound.aspx");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a two-row table: a red heading row and a red-on-white message row. ZwrocError
        /// finds the message by the "COLOR:red'&gt;&lt;td&gt;" marker of the second row, so
        /// changing these styles or tags breaks that lookup.
        /// </summary>
        public static string FormatError(string errMsg)
        {
            return "<table border=0 cellpadding=2 cellspacing=2 width=100% class=Table><tr style='BACKGROUND:red; COLOR:white'><td><strong>BŁĄD</strong></td></tr>" +
                   "<tr style='BACKGROUND:white; COLOR:red'><td>" + errMsg + "</td></tr></table>";
        }

        /// <summary>
        /// Same message as a jQuery UI error box, using the ui-state-error and ui-icon-alert
        /// classes instead of inline colours.
        /// </summary>
        public static string FormatJQueryError(string errMsg)
        {
            return "<div class=\"ui-widget\">" +
                        "<div class=\"ui-state-error ui-corner-all\" style=\"padding: 0 .7em;\">" +
                        "<p><span class=\"ui-icon ui-icon-alert\" style=\"float: left; margin-right: .3em;\"></span><strong>Błąd:</strong>" + errMsg + "</p>" +
                        "</div>" +
                    "</div>";
        }

        /// <summary>
        /// Info counterpart of FormatError in blue; since its rows carry no "red'&gt;&lt;td&gt;"
        /// marker, ZwrocError returns "" for this markup.
        /// </summary>
        public static string FormatKomunikat(string errMsg)
        {
            return
                "<table border=0 cellpadding=2 cellspacing=2 width=100% class=Table><tr style='BACKGROUND:blue; COLOR:white'><td><strong>Informacja</strong></td></tr>" +
                "<tr style='BACKGROUND:white; COLOR:blue'><td>" + errMsg + "</td></tr></table>";
        }

        /// <summary>
        /// jQuery UI info box, the ui-state-highlight counterpart of FormatJQueryError.
        /// </summary>
        public static string FormatJQueryKomunikat(string errMsg)
        {
            return "<div class=\"ui-widget\">" +
                    "<div class=\"ui-state-highlight ui-corner-all\" style=\"padding: 0 .7em;\"> " +
                    "<p><span class=\"ui-icon ui-icon-info\" style=\"float: left; margin-right: .3em;\"></span>" +
                    "<strong>Informacja:</strong>" + errMsg + "</p>" +
                    "</div>" +
                    "</div>";
        }

        /// <summary>
        /// Extracts the message text from markup made by FormatError, or "" when the markers are
        /// absent or out of order.
        /// </summary>
        public static string ZwrocError(string labelError)
        {
            string s = "";

            int znacznik = labelError.IndexOf("red\'><td>");
            // 9 is the length of the marker "red'><td>", so od points at the first character of
            // the message. Only the heading row of FormatError has "red;" followed by more style
            // text, so the first match is the message row.
            int od = znacznik + 9;
            int lenght = labelError.IndexOf("</td></tr></table>");
            if (znacznik != -1 && lenght != -1 && lenght > od)
            {
                s = labelError.Substring(od, lenght - od);
            }
            return s;
        }

        /// <summary>
        /// Reads a value from a "key...;" list: the text between the first occurrence of parametr
        /// and the next semicolon. For zrodlo "A=1;B=22;" and parametr "B=", pozycja is 4, od is 6,
        /// the semicolon is at 8, and "22" is returned.
        /// </summary>
        public static string ZwrocWartosc(string zrodlo, string parametr)
        {
            int pozycja = zrodlo.IndexOf(parametr);
            if (pozycja == -1)
                return "";
            int od = pozycja + parametr.Length;
            // Without a closing semicolon IndexOf gives -1, and with an empty value it equals od;
            // both fall to the "" branch.
            int lenght = zrodlo.IndexOf(";", od);
            if (od > -1 && lenght > od)
            {
                return zrodlo.Substring(od, lenght - od);
            }
            else
                return "";
        }

        /// <summary>
        /// Formats an amount with spaces between thousands and a trailing " zł". Both the
        /// conversion and ToString use the current culture, and the code looks for "," as the
        /// decimal separator, so the grouping only works where the decimal mark is a comma.
        /// </summary>
        public static string FormatujKwote(Object poleKwoty)
        {
            double kw = Convert.ToDouble(poleKwoty);
            string s = kw.ToString();


            // Whole number: i counts the digits remaining from the left edge, and a space goes in
            // before every group of three. For "1234567", i=6 inserts at 7-6=1 giving "1 234567",
            // then i=3 inserts at 8-3=5 giving "1 234 567", and the result is "1 234 567 ,00 zł".
            if (s.IndexOf(",") == -1)
            {
                for (int i = s.Length; i > 0; i--)
                {
                    if ((i)%3 == 0) //jezeli brak kropki i liczb mozna dodac spacje
                        s = s.Insert(s.Length - i, " ");
                }
                s += " ,00";
            }

            else //jesli jest kropka, zastanowic sie czy rozdzielac
            {
                // lenghtX is the length of the fraction including the comma. For "1234567,5" it is
                // 2; the loop counts digits left of the comma, add tracks spaces already inserted,
                // and spaces go in at 7, 4 and 1, giving "1 234 567 ,5 zł". The fraction is not
                // padded to two places.
                int lenghtX = (s.Substring(s.IndexOf(","), s.Length - s.IndexOf(","))).Length;
                int add = 0;
                for (int i = s.Length - lenghtX; i > 0; i--)
                {
                    if (((s.Length - i - lenghtX - add)%3 == 0)) //jezeli brak kropki i liczb mozna dodac spacje
                    {
                        s = s.Insert(i, " ");
                        add++;
                    }
                }
            }
            return s + " zł";
        }

        /// <summary>
        /// Builds an LDAP login "first.last" from the first word of the first name and the surname
        /// part before any hyphen, wrapped in the configured prefix and postfix. Throws when either
        /// option cannot be read.
        /// </summary>
        public static string FormatujLogin(string imie, string nazwisko, string aktualnyLogin)
        {
            string login = "";
            int max = 9;
            string prefix = "";
            string postfix = "";
            string message = "";
            if (!Data.OdczytajOpcje("LDAP_LOGIN_PREFIX", ref message, ref prefix))
                throw new Exception("Błąd podczas odczytu parametru LDAP_LOGIN_PREFIX: " + message);
            if (!Data.OdczytajOpcje("LDAP_LOGIN_POSTFIX", ref message, ref postfix))
                throw new Exception("Błąd podczas odczytu parametru LDAP_LOGIN_POSTFIX: " + message);
            
            nazwisko = nazwisko.Replace(" ", "");
            imie = imie.Trim();

            // After Trim, a space can only sit past index 0, so this keeps the first given name
            // only: " Jan Maria " becomes "Jan".
            if(imie.IndexOf(" ") > 0) imie = imie.Substring(0, imie.IndexOf(" "));
            // Cutting at the first hyphen leaves a string without hyphens, so the loop runs at
            // most once; a hyphen at index 0 is not cut, because the test is > 0. "Nowak-Kowalska"
            // becomes "Nowak".
            while((nazwisko.IndexOf("-") > 0) && (max > 0))
            {
                max--;
                nazwisko = nazwisko.Substring(0, nazwisko.IndexOf("-"));
            }

            login = imie.ToLower() + "." + nazwisko.ToLower();

            login = UsunLocalneZnaki(login);

            if (!string.IsNullOrWhiteSpace(prefix))
                login = prefix + login;
            if (!string.IsNullOrWhiteSpace(postfix))
                login = login + postfix;

            // An existing login that extends the built one is kept, so a current "jan.nowak2"
            // survives when the built login is "jan.nowak".
            if (!string.IsNullOrWhiteSpace(aktualnyLogin) && aktualnyLogin.StartsWith(login))
                login = aktualnyLogin;

            return login;
        }

        public static string FormatMailLogin(string str)
        {
            string prefixLO = "", postfixLO = "", prefixSU = "", postfixSU = "", message = "";

            if (!Data.OdczytajOpcje("LDAP_LOGIN_PREFIX", ref message, ref prefixLO))
                throw new Exception("Błąd podczas odczytu parametru LDAP_LOGIN_PREFIX: " + message);
            if (!Data.OdczytajOpcje("LDAP_LOGIN_POSTFIX", ref message, ref postfixLO))
                throw new Exception("Błąd podczas odczytu parametru LDAP_LOGIN_POSTFIX: " + message);
            if (!Data.OdczytajOpcje("LDAP_MAIL_PREFIX", ref message, ref prefixSU))
                throw new Exception("Błąd podczas odczytu parametru LDAP_MAIL_PREFIX: " + message);
            if (!Data.OdczytajOpcje("LDAP_MAIL_POSTFIX", ref message, ref postfixSU))
                throw new Exception("Błąd podczas odczytu parametru LDAP_MAIL_POSTFIX: " + message);

            //zamiana polskich liter na ich zachodni odpowiedniki
            str = UsunLocalneZnaki(str);

            //usuniecie przedrostka
            if (!string.IsNullOrWhiteSpace(prefixLO) && str.StartsWith(prefixLO))
                str = str.Substring(prefixLO.Length);
            //usuniecie przyrostka
            if (!string.IsNullOrWhiteSpace(postfixLO) && str.EndsWith(postfixLO))
                str = str.Substring(0, str.Length - postfixLO.Length);

            //dodanie przedrostka
            if (!str.StartsWith(prefixSU))
                str = prefixSU + str;
            //dodanie przyrostka
            if (!str.EndsWith(postfixSU))
                str = str + postfixSU;

            return str;
        }

        /// <summary>
        /// Same steps as FormatujLogin, but it reads only LDAP_AP_LOGIN_POSTFIX, so the result gets
        /// that postfix and no prefix.
        /// </summary>
        public static string FormatujLoginAP(string imie, string nazwisko, string aktualnyLogin)
        {
            string login = "";
            int max = 9;
            string prefix = "";
            string postfix = "";
            string message = "";
            
            if (!Data.OdczytajOpcje("LDAP_AP_LOGIN_POSTFIX", ref message, ref postfix))
                throw new Exception("Błąd podczas odczytu parametru LDAP_AP_LOGIN_POSTFIX: " + message);

            nazwisko = nazwisko.Replace(" ", "");
            imie = imie.Trim();

            if (imie.IndexOf(" ") > 0) imie = imie.Substring(0, imie.IndexOf(" "));
            while ((nazwisko.IndexOf("-") > 0) && (max > 0))
            {
                max--;
                nazwisko = nazwisko.Substring(0, nazwisko.IndexOf("-"));
            }

            login = imie.ToLower() + "." + nazwisko.ToLower();

            login = UsunLocalneZnaki(login);

            if (!string.IsNullOrWhiteSpace(prefix))
                login = prefix + login;

            if (!string.IsNullOrWhiteSpace(postfix))
                login = login + postfix;

            if (!string.IsNullOrWhiteSpace(aktualnyLogin) && aktualnyLogin.StartsWith(login))
                login = aktualnyLogin;

            return login;
        }

        /// <summary>
        /// Mail counterpart of FormatujLoginAP: strips the AP login postfix and appends the AP mail
        /// postfix. Both prefixes stay empty, so the prefix steps change nothing.
        /// </summary>
        public static string FormatMailLoginAP(string str)
        {
            string prefixLO = "", postfixLO = "", prefixSU = "", postfixSU = "", message = "";

            if (!Data.OdczytajOpcje("LDAP_AP_LOGIN_POSTFIX", ref message, ref postfixLO))
                throw new Exception("Błąd podczas odczytu parametru LDAP_AP_LOGIN_POSTFIX: " + message);
            if (!Data.OdczytajOpcje("LDAP_AP_MAIL_POSTFIX", ref message, ref postfixSU))
                throw new Exception("Błąd podczas odczytu parametru LDAP_AP_MAIL_POSTFIX: " + message);

            //zamiana polskich liter na ich zachodni odpowiedniki
            str = UsunLocalneZnaki(str);

            //usuniecie przedrostka
            if (!string.IsNullOrWhiteSpace(prefixLO) && str.StartsWith(prefixLO))
                str = str.Substring(prefixLO.Length);
            //usuniecie przyrostka
            if (!string.IsNullOrWhiteSpace(postfixLO) && str.EndsWith(postfixLO))
                str = str.Substring(0, str.Length - postfixLO.Length);

            //dodanie przedrostka
            if (!str.StartsWith(prefixSU))
                str = prefixSU + str;
            //dodanie przyrostka
            if (!str.EndsWith(postfixSU))
                str = str + postfixSU;

            return str;
        }
        
        /// <summary>
        /// Normalises text for logins: removes spaces, cuts at the first hyphen past index 0, maps
        /// the listed accented Latin letters to ASCII and lowercases. Letters not in the list pass
        /// through unchanged, and an empty input returns "".
        /// </summary>
        public static string UsunLocalneZnaki(string str)
        {
            int max = 9;

            str = str.Replace(" ", "");
            // The same hyphen cut as in the login builders, so text passed to the mail formatters
            // is also cut at a hyphen; "a.b-c@d" becomes "a.b".
            while ((str.IndexOf("-") > 0) && (max > 0))
            {
                max--;
                str = str.Substring(0, str.IndexOf("-"));
            }

            if (str.Length > 0)
            {
                //zamiana polskich liter na ich zachodni odpowiedniki
                str = str.Replace('Ą', 'A').Replace('Á', 'A').Replace('À', 'A').Replace('Â', 'A').Replace('Ä', 'A')
                         .Replace('Ã', 'A').Replace('Å', 'A').Replace('ą', 'a').Replace('á', 'a').Replace('à', 'a')
                         .Replace('â', 'a').Replace('ä', 'a').Replace('ã', 'a').Replace('å', 'a')
                         .Replace('Ć', 'C').Replace('Ç', 'C').Replace('ć', 'c').Replace('ç', 'c')
                         .Replace('Ę', 'E').Replace('É', 'E').Replace('Ê', 'E').Replace('È', 'E').Replace('Ë', 'E')
                         .Replace('ę', 'e').Replace('é', 'e').Replace('ê', 'e').Replace('è', 'e').Replace('ë', 'e')
                         .Replace('Í', 'I').Replace('Î', 'I').Replace('Ì', 'I').Replace('Ï', 'I')
                         .Replace('í', 'i').Replace('î', 'i').Replace('ì', 'i').Replace('ï', 'i')
                         .Replace('Ł', 'L').Replace('ł', 'l')
                         .Replace('Ń', 'N').Replace('Ñ', 'N').Replace('ń', 'n').Replace('ñ', 'n')
                         .Replace('Ó', 'O').Replace('Ö', 'O').Replace('Ô', 'O').Replace('Ø', 'O').Replace('Õ', 'O')
                         .Replace('ó', 'o').Replace('ö', 'o').Replace('ô', 'o').Replace('ø', 'o').Replace('õ', 'o')
                         .Replace('Ś', 'S').Replace('ś', 's').Replace('ß', 's')
                         .Replace('Ú', 'U').Replace('Ù', 'U').Replace('Û', 'U').Replace('Ü', 'U')
                         .Replace('ú', 'u').Replace('ù', 'u').Replace('û', 'u').Replace('ü', 'u')
                         .Replace('Ý', 'Y').Replace('ý', 'y').Replace('ÿ', 'y')
                         .Replace('Ż', 'Z').Replace('ż', 'z').Replace('Ź', 'Z').Replace('ź', 'z').Replace(" ", "");
                // Lowercasing comes after the mapping, so upper-case letters are mapped to
                // upper-case ASCII first and then lowered.
                str = str.ToLower();
                str = str.Trim();
            }
            str = str.Replace(" ", "");

            return str;
        }

        /// <summary>
        /// True when System.Net.Mail.MailAddress can parse the string, so any form that class
        /// accepts counts as valid.
        /// </summary>
        public static bool PoprawnyEmail(string emailaddress)
        {
            // Null or blank input is rejected here because MailAddress throws
            // ArgumentNullException or ArgumentException for it, and the catch below handles
            // FormatException only.
            if (string.IsNullOrWhiteSpace(emailaddress))
                return false;

            try
            {
                MailAddress m = new MailAddress(emailaddress);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Page size from the "KOLKaPUstawienia" cookie value GRID_PAGE_SIZE; a missing cookie,
        /// missing value, empty value or non-integer text gives 10, so "25" gives 25 and "abc"
        /// gives 10.
        /// </summary>
        public static int PageSize()
        {
            string tempPageSize;
            if (
                HttpContext.Current.Request.Cookies["KOLKaPUstawienia"] == null ||
                (HttpContext.Current.Request.Cookies["KOLKaPUstawienia"] != null &&
                 HttpContext.Current.Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"] == null))
            {
                tempPageSize = "10";
            }
            else
            {
                tempPageSize = HttpContext.Current.Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"].ToString();
                if (tempPageSize == "")
                    tempPageSize = "10";
            }
            try
            {
                return Convert.ToInt32(tempPageSize);
            }
            catch (Exception)
            {
                return 10;
            }
        }

        /// <summary>
        /// Same cookie lookup, applied straight to a DataGrid. The catch also returns the grid to
        /// 10 when the setter throws, as DataGrid does for sizes below 1.
        /// </summary>
        public static void PageSize(ref DataGrid dg)
        {
            string tempPageSize;
            if (
                HttpContext.Current.Request.Cookies["KOLKaPUstawienia"] == null ||
                (HttpContext.Current.Request.Cookies["KOLKaPUstawienia"] != null &&
                 HttpContext.Current.Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"] == null))
            {
                tempPageSize = "10";
            }
            else
            {
                tempPageSize = HttpContext.Current.Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"].ToString();
                if (tempPageSize == "")
                    tempPageSize = "10";
            }
            try
            {
                dg.PageSize = Convert.ToInt32(tempPageSize);
            }
            catch (Exception)
            {
                dg.PageSize = 10;
            }
        }

        /// <summary>
        /// GridView version of the overload above, with the same default of 10 and the same
        /// fallback when the setter rejects a size below 1.
        /// </summary>
        public static void PageSize(ref GridView dg)
        {
            string tempPageSize;
            if (
                HttpContext.Current.Request.Cookies["KOLKaPUstawienia"] == null ||
                (HttpContext.Current.Request.Cookies["KOLKaPUstawienia"] != null &&
                 HttpContext.Current.Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"] == null))
            {
                tempPageSize = "10";
            }
            else
            {
                tempPageSize = HttpContext.Current.Request.Cookies["KOLKaPUstawienia"].Values["GRID_PAGE_SIZE"].ToString();
                if (tempPageSize == "")
                    tempPageSize = "10";
            }
            try
            {
                dg.PageSize = Convert.ToInt32(tempPageSize);
            }
            catch (Exception)
            {
                dg.PageSize = 10;
            }
        }

        /// <summary>
        /// Returns wynik for null or DBNull.Value, so database fields can be read with a default in
        /// one call.
        /// </summary>
        public static object IsNull(object wartosc, object wynik)
        {
            return (wartosc == null || wartosc == DBNull.Value) ? wynik : wartosc;
        }

        /// <summary>
        /// String overload: only null counts as missing, and "" is returned as is.
        /// </summary>
        public static string IsNull(string wartosc, string wynik)
        {
            return (wartosc == null) ? wynik : wartosc;
        }

        /// <summary>
        /// Reads the birth date from an 11-character PESEL, returning a boxed DateTime or null.
        /// Digits 0-1 are the year within the century, digits 2-3 the month plus a century offset,
        /// and digits 4-5 the day.
        /// </summary>
        public static object DataUrodzeniaZPesel(string pesel)
        {
            object data = null;
            if ((pesel != null) && (pesel.Length == 11))
            {
                // The tens digit of the month picks the century: 0-1 for the 1900s, 2-3 for the
                // 2000s (month + 20), 8-9 for the 1800s (month + 80). Any other digit leaves data
                // null.
                string miesiac = pesel.Substring(2, 1);
                try
                {
                    if ((miesiac == "0") || (miesiac == "1"))
                    {
                        data = new DateTime(
                            Convert.ToInt16("19" + pesel.Substring(0, 2)),
                            (Int16) Convert.ToInt16(pesel.Substring(2, 2)),
                            (Int16) Convert.ToInt16(pesel.Substring(4, 2)));
                    }
                    else if ((miesiac == "2") || (miesiac == "3"))
                    {
                        // The tens digit minus 2 is joined with the units digit: year digits 02
                        // with month digits 27 give "0"+"7", so year 2002 and month 7.
                        data = new DateTime(
                            Convert.ToInt16("20" + pesel.Substring(0, 2)),
                            (Int16)
                            (Convert.ToInt16(Convert.ToString(Convert.ToInt16(pesel.Substring(2, 1))-2) + pesel.Substring(3, 1))),
                            (Int16) Convert.ToInt16(pesel.Substring(4, 2)));
                    }
                    else if ((miesiac == "8") || (miesiac == "9"))
                    {
                        data = new DateTime(
                            Convert.ToInt16("18" + pesel.Substring(0, 2)),
                            (Int16)
                            (Convert.ToInt16(Convert.ToString(Convert.ToInt16(pesel.Substring(2, 1))-8) + pesel.Substring(3, 1))),
                            (Int16) Convert.ToInt16(pesel.Substring(4, 2)));
                    }
                }
                catch
                {
                    // Non-digit characters throw FormatException, and an impossible month or day
                    // throws ArgumentOutOfRangeException; both give null.
                    data = null;
                }
            }
            return data;
        }

        /// <summary>
        /// Makes a DataGrid read-only by disabling checkboxes in the data rows. It only works after
        /// the grid is bound, when Items is filled.
        /// </summary>
        public static void UstawGridDoPrzegladaj(DataGrid dg)
        {
            //blokuje wszystkie checkboxy w wierszach danych
            for (int i = 0; i < dg.Items.Count; i++)
            {
                // Header, footer, pager, separator and edit rows are left alone.
                if (dg.Items[i].ItemType == ListItemType.Item ||
                    dg.Items[i].ItemType == ListItemType.AlternatingItem ||
                    dg.Items[i].ItemType == ListItemType.SelectedItem)
                {
                    for (int j = 0; j < dg.Items[i].Controls.Count; j++)
                    {
                        try
                        {
                            // Only each cell's second child control is examined; a cell with fewer
                            // children throws, and the empty catch skips it. The exact type-name
                            // match excludes subclasses of CheckBox such as RadioButton.
                            if ((dg.Items[i].Controls[j].Controls[1] != null) &&
                                (dg.Items[i].Controls[j].Controls[1].GetType().ToString() ==
                                 "System.Web.UI.WebControls.CheckBox"))
                            {
                                ((CheckBox) dg.Items[i].Controls[j].Controls[1]).Enabled = false;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        public static DateTime StringToDateTime(string tekst)
        {
            // Given a date string to convert, perhaps from user input in a TextBox
            //   With this method, the expected date format does not change based on the user's locale (e.g. "dd/MM/yyyy" vs "MM/dd/yyyy")
            // Returns a DateTime, DateTime.MinValue on error.

            CultureInfo culture = CultureInfo.InvariantCulture;
            // MinValue is the failure result, so callers must test for it. The exact pattern needs
            // a 24-hour time with seconds, so a date-only string or one with slashes fails.
            DateTime resultDT = DateTime.MinValue;
            try
            {
                resultDT = DateTime.ParseExact(tekst, "yyyy-MM-dd HH:mm:ss", culture); 
            }
            catch{ }
            return resultDT;
        }
        #endregion
    }
}
