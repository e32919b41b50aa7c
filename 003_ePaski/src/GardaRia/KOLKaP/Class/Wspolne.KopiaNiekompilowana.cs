/*
 * Shared helpers for the web pages: hex-string digests of text, HTML fragments for error and info
 * messages, small string parsers, amount and login formatting, a DataGrid page size read from a
 * cookie, null fallbacks and a birth date taken from a PESEL number. HashFunkcje.getHash turns
 * text into UTF-16 bytes, hands them to one of its per-algorithm instance methods through a static
 * instance and hex-encodes the result. Wspolne members are static apart from its empty
 * constructor, so calls share nothing but the fixed script strings. ZwrocError reads the message
 * back out of FormatError markup, so the two must change together.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Summary description for HashFunkcje
    /// </summary>
    public class HashFunkcje
    {
        /// <summary>
        /// Picks the algorithm in getHash; the one-argument overload uses MD5.
        /// </summary>
        public enum HashType { MD5, SHA1, SHA256, SHA384, SHA512 };
        public HashFunkcje()
        {
        }
        /// <summary>
        /// Lets the static getHash reach the per-algorithm methods, which are instance methods
        /// holding no state.
        /// </summary>
        static HashFunkcje hashFunk = new HashFunkcje();

        //Zwraca hasło zhashowane
        public static string getHash(string strPlain)
        {
            // MD5 gives 16 bytes for any input, so the result is always 32 hex characters.
            return getHash(strPlain, HashType.MD5);
        }

        //Metoda pomocnicza dostarcza hash wejściowego tekstu
        //używając szyfru podanego jako ht ze składnika "Hashers"
        //Metoda powraca wartość zakodowana jako tablica stringu przy użyciu x2 string formatu
        public static string getHash(string strPlain, HashType ht)
        {

            //Konwertuj jako bajty tablice
            //Użyj falg Unicode, ponieważ nie chcemy wypaść na Ansi-7

            UnicodeEncoding encoding = new UnicodeEncoding();
            // UnicodeEncoding is UTF-16 little-endian, so "a" becomes the two bytes 61 00 and the
            // digest differs from one over UTF-8 bytes; a null strPlain makes GetBytes throw
            // ArgumentNullException.
            byte[] byteArrayData = encoding.GetBytes(strPlain);


            // Stays empty for a HashType value outside the five cases, and getHash then returns
            // "".
            byte[] byteArrayResult = new byte[] { };
            // Result lengths in hex characters: MD5 32, SHA1 40, SHA256 64, SHA384 96, SHA512 128.
            switch (ht)
            {
                case HashType.SHA1:
                    byteArrayResult =
                      hashFunk.getHashSHA(byteArrayData);
                    break;
                case HashType.SHA256:
                    byteArrayResult =
                      hashFunk.getHashSHA256(byteArrayData);
                    break;
                case HashType.SHA384:
                    byteArrayResult =
                      hashFunk.getHashSHA384(byteArrayData);
                    break;
                case HashType.SHA512:
                    byteArrayResult =
                      hashFunk.getHashSHA512(byteArrayData);
                    break;
                case HashType.MD5:
                    byteArrayResult = hashFunk.getHashMD5(byteArrayData);
                    break;
            }

            //Konwertuj na string
            string hashString = "";

            foreach (byte b in byteArrayResult)
            {
                // x2 writes each byte as two lowercase hex digits with a leading zero, e.g. byte
                // 10 becomes 0a.
                hashString += String.Format("{0:x2}", b);
            }

            return hashString;
        }

        //Poniżej dostępne są:
        //- MD5 Hasher
        //- SHA1 Hasher
        //- SHA256 Hasher
        //- SHA384 Hasher
        //- SHA512 Hasher

        //Metoda powraca zhashowane dane jako tablicę bajtów
        //BEZ konwertowania ich do stringu
        public byte[] getHashMD5(byte[] toHash)
        {

            //Tworzenie obiektu MD5 do szyfrowania
            MD5 hashMD5 = new MD5CryptoServiceProvider();

            //Obliczanie hasha
            return hashMD5.ComputeHash(toHash);

        }

        //Metoda powraca zhashowane dane jako tablicę bajtów
        //BEZ konwertowania ich do stringu
        public byte[] getHashSHA(byte[] toHash)
        {

            //Tworzenie obiektu SHA1 do szyfrowania
            SHA1 hashSHA = new SHA1Managed();

            //Obliczanie hasha
            return hashSHA.ComputeHash(toHash);

        }

        //Metoda powraca zhashowane dane jako tablicę bajtów
        //BEZ konwertowania ich do stringu
        public byte[] getHashSHA256(byte[] toHash)
        {

            //Tworzenie obiektu SHA256 do szyfrowania
            SHA256 hashSHA = new SHA256Managed();

            //Obliczanie hasha
            return hashSHA.ComputeHash(toHash);

        }

        //Metoda powraca zhashowane dane jako tablicę bajtów
        //BEZ konwertowania ich do stringu
        public byte[] getHashSHA512(byte[] toHash)
        {

            //Tworzenie obiektu SHA512 do szyfrowania
            SHA512 hashSHA = new SHA512Managed();

            //Obliczanie hasha
            return hashSHA.ComputeHash(toHash);

        }

        //Metoda powraca zhashowane dane jako tablicę bajtów
        //BEZ konwertowania ich do stringu
        public byte[] getHashSHA384(byte[] toHash)
        {

            //Tworzenie obiektu SHA384 do szyfrowania
            SHA384 hashSHA = new SHA384Managed();

            //Obliczanie hasha
            return hashSHA.ComputeHash(toHash);

        }
    }

    public class Wspolne
    {
        /// <summary>
        /// Script snippets to be written into a page; each navigates the top-level window, to
        /// company selection, to Default2.aspx or to ../NoPageFound.aspx.
        /// </summary>
        public static string wyborFirmy = "<script language='javascript'>window.open('Default2.aspx?Operation=WyborFirmy', '_top', '', true);</script>";
        public static string defaultLanrizo = "<script language='javascript'>window.open('Default2.aspx', '_top', '', true);</script>";
        public static string noSession = "<script language='javascript'>window.open('../NoPageFound.aspx', '_top', '', true);</script>";
        /// <summary>
        /// errMsg goes into the cell as-is, so callers may pass their own markup; ZwrocError finds
        /// the message by the end of the red row's style attribute plus the cell opening, and by
        /// the closing cell, row and table tags after it, so this layout must stay exactly as it
        /// is.
        /// </summary>
        public static string FormatError(string errMsg)
        {
            return
                "<table border=0 cellpadding=2 cellspacing=2 width=100% class=Table>" +
                "<tr style='BACKGROUND:red; COLOR:white'>" +
                "<td><strong>BŁĄD</strong></td>" +
                "</tr>" +
                "<tr style='BACKGROUND:white; COLOR:red'>" +
                "<td>" + errMsg + "</td>" +
                "</tr>" +
                "</table>";

        }

        //H1.1 styl dla dialogów komunikatów i błędów w oknie  jquery nie może być pustego kolejny okreslenia stylu 
        public static string FormatJQueryError(string errMsg)
        {
                // Relies on jQuery UI theme classes for its look; errMsg follows the bold label
                // with no space between them.
                return "<div class=\"ui-widget\">" +
                    "<div class=\"ui-state-error ui-corner-all\" style=\"padding: 0 .7em;\">" +
                    "<p><span class=\"ui-icon ui-icon-alert\" style=\"float: left; margin-right: .3em;\"></span>" +
                    "<strong>Błąd:</strong>" + errMsg + "</p>" +
                    "</div>" +
                    "</div>";
        }


        public static string FormatKomunikat(string errMsg)
        {


            // Same table as FormatError in blue; ZwrocError does not match it, because this second
            // row's style ends in blue rather than red.
            return
                @"<table border=0 cellpadding=2 cellspacing=2 width=100% class=Table>" +
                  "<tr style='BACKGROUND:blue; COLOR:white'>" +
                  "<td><strong>Informacja</strong></td>" +
                  "</tr>" +
                  "<tr style='BACKGROUND:white; COLOR:blue'>" +
                  "<td>" + errMsg + "</td>" +
                  "</tr>" +
                  "</table>";

        }

        public static string FormatJQueryKomunikat(string errMsg)
        {

            // jQuery UI counterpart of FormatKomunikat, using the highlight state and the info
            // icon.
            return "<div class=\"ui-widget\">" +
                      "<div class=\"ui-state-highlight ui-corner-all\" style=\"padding: 0 .7em;\">" +
                      "<p><span class=\"ui-icon ui-icon-info\" style=\"float: left; margin-right: .3em;\"></span>" +
                      "<strong>Informacja:</strong>" + errMsg + "</p>" +
                      "</div>" +
                      "</div>";
        }


        public Wspolne()
        {
        }

        public static string ZwrocError(string labelError)
        {

            string error = "";

            // 9 is the length of the searched marker, so iError points at the first character of
            // the message. Example: FormatError("X") yields "X". Missing markers, or an empty
            // message where iError1 equals iError, give ""; a null labelError throws.
            int iStart = labelError.IndexOf("red'><td>");
            int iError = iStart + 9;
            int iError1 = labelError.IndexOf("</td></tr></table>");

            if (iStart != -1 && iError1 != -1 && iError1 > iError)
            {
                error = labelError.Substring(iError, iError1 - iError);
            }

            return error;
        }

        public static string ZwrocWartosc(string zrodlo, string parametr)
        {

            // The value runs from just after the first occurrence of parametr, even inside a
            // longer name, to the next semicolon. Example: "A=1;B=22;" with "B=" gives "22". A
            // missing parametr, an empty value or a value with no semicolon after it all give "".
            int iPozParametr = zrodlo.IndexOf(parametr);
            int iStParametr = iPozParametr + parametr.Length; // pozycja poczatkowa wartosci 
            int iExParametr = zrodlo.IndexOf(";", iStParametr); // pozycja końcowa wartosci 


            if (iPozParametr > -1 && iExParametr > iStParametr)
            {
                return zrodlo.Substring(iStParametr, iExParametr - iStParametr);
            }
            else
            {
                return "";
            }
        }
        //Naprawa modułu ePasek zgodnie z wymaganiami Uwaga 25
        public static string FormatujKwote(object poleKwoty)
        {
            // ToString writes the culture's decimal separator, and the branch below looks for a
            // comma. Example without one: 1234 ends as "1 234 ,00 zł".
            double wartosc = Convert.ToDouble(poleKwoty);

            string cyfra = wartosc.ToString();

            if (cyfra.IndexOf(",") == -1)
            {
                // i counts positions from the right of the original length, and a space goes in
                // before each group of three. For "1234567": i=6 inserts at 1, giving "1 234567",
                // then i=3 inserts at 8-3=5, giving "1 234 567".
                for (int i = cyfra.Length; i > 0; i--)
                {

                    if (i % 3 == 0)
                    {
                        cyfra = cyfra.Insert((cyfra.Length) - i, " ");
                    }
                }

                cyfra += " ,00";

            }
            else
            {
                // dlG is the length from the comma to the end, e.g. 2 for ",5"; spaces go into the
                // integer part right to left, ip counting those already added. Example: 1234,5
                // inserts at 4 ("1234 ,5"), then at 1, giving "1 234 ,5 zł" with the decimals as
                // ToString wrote them.
                int dlG = cyfra.Substring(cyfra.IndexOf(","), cyfra.Length - cyfra.IndexOf(",")).Length;
                int ip = 0;

                for (int i = cyfra.Length - dlG; i > 0; i--)
                {

                    if ((cyfra.Length - i - dlG - ip) % 3 == 0)
                    {
                        cyfra = cyfra.Insert(i, " ");
                        ip++;
                    }
                }


            }

            return cyfra + " zł";
        }

        public static string FormatujLogin(string imie, string nazwisko)
        {
            int ilIter = 9;  // ogranicz wykonanie pętli while - teoretycznie nie powinna zaistnieć taka sytuacja ale co tam

            //Usun spacje
            nazwisko = nazwisko.Replace(" ", "");
            imie = imie.Trim();

            // Keeps the first given name only; the surname has already lost all its spaces, and
            // the loop below cuts it at its first hyphen, e.g. "Anna Maria" and "Nowak-Lis" give
            // "anna.nowak".
            if (imie.IndexOf(" ") > 0)
            {
                imie = imie.Substring(0, imie.IndexOf(" "));
            }
            // The test is > 0, so a hyphen at position 0 stops the loop and stays in the surname.
            while (nazwisko.IndexOf("-") > 0 && ilIter > 0)
            {
                nazwisko = nazwisko.Substring(0, nazwisko.IndexOf("-"));
                ilIter--;
            }
            // After lowercasing, the Polish diacritic letters listed are mapped to plain letters,
            // e.g. "łukasz.żak" becomes "lukasz.zak"; other characters are left as they are.
            return
                   (imie.ToLower() + "." + nazwisko.ToLower()).Replace('Ą', 'A').Replace('ą', 'a').
                                                             Replace('Ć', 'C').Replace('ć', 'c').
                                                             Replace('Ę', 'E').Replace('ę', 'e').
                                                             Replace('Ł', 'L').Replace('ł', 'l').
                                                             Replace('Ń', 'N').Replace('ń', 'n').
                                                             Replace('Ó', 'O').Replace('ó', 'o').
                                                             Replace('Ś', 'S').Replace('ś', 's').
                                                             Replace('Ż', 'Z').Replace('ż', 'z').
                                                             Replace('Ź', 'Z').Replace('ź', 'z').Trim();
        }


        /// <summary>
        /// The page size comes from the LanriZoUstawienia cookie. A missing, empty or non-numeric
        /// value falls back to 10.
        /// </summary>
        public static void PageSize(ref System.Web.UI.WebControls.DataGrid dg)
        {
            string wartosc;
            if ((System.Web.HttpContext.Current.Request.Cookies["LanriZoUstawienia"] == null) ||
                 ((System.Web.HttpContext.Current.Request.Cookies["LanriZoUstawienia"] != null) &&
                  (System.Web.HttpContext.Current.Request.Cookies["LanriZoUstawienia"].Values["GRID_PAGE_SIZE"] == null)))
            {
                wartosc = "10";
            }
            else
            {
                wartosc = System.Web.HttpContext.Current.Request.Cookies["LanriZoUstawienia"].Values["GRID_PAGE_SIZE"].ToString();
                if (wartosc == "")
                {
                    wartosc = "10";
                }
            }
            try
            {
                // Convert.ToInt32 throws for text such as "abc" or a number too big for int, and
                // the catch also covers any exception the DataGrid raises for the value, so each
                // failure ends at 10.
                dg.PageSize = Convert.ToInt32(wartosc);
            }
            catch (Exception)
            {
                dg.PageSize = 10;
            }
        }

        public static object IsNull(object wartosc, object wynik)
        {
            // Both null and DBNull.Value count as missing, so a raw database column value can be
            // passed in; e.g. IsNull(DBNull.Value, 0) returns 0.
            if (wartosc == null || wartosc == DBNull.Value)
            {
                return wynik;
            }
            else
            {
                return wartosc;
            }
        }

        /// <summary>
        /// Chosen when both arguments are strings; only null counts as missing, so "" is returned
        /// unchanged.
        /// </summary>
        public static string IsNull(string wartosc, string wynik)
        {
            if (wartosc == null)
            {
                return wynik;
            }
            else
            {
                return wartosc;
            }
        }

        /// <summary>
        /// Reads the birth date from a PESEL: digits 1-2 are the year within the century, digits
        /// 3-4 the month plus a century offset (0 for the 1900s, 20 for the 2000s, 80 for the
        /// 1800s), digits 5-6 the day. Returns a boxed DateTime, or null for any other length.
        /// </summary>
        public static object DataUrodzeniaZPesel(string pesel)
        {
            object dataUrodzenia = null;

            if (pesel != null && pesel.Length == 11)
            {
                // The third digit alone picks the century; 4 to 7 or a non-digit leave the result
                // null.
                string m = pesel.Substring(2, 1); // miesiąc

                try
                {
                    if (m == "0" || m == "1")
                    {
                        dataUrodzenia = new DateTime(Convert.ToInt16("19" + pesel.Substring(0, 2)), // rok
                                                    Convert.ToInt16(pesel.Substring(2, 2)), // miesiąc
                                                    Convert.ToInt16(pesel.Substring(4, 2))); // dzień
                    }
                    else if (m == "2" || m == "3")
                    {
                        // Subtracting 2 from the tens digit removes the offset of 20. Example: a
                        // PESEL starting 022708 gives year 2002, month (2-2) followed by 7 = 7,
                        // day 8.
                        dataUrodzenia = new DateTime(Convert.ToInt16("20" + pesel.Substring(0, 2)), // rok
                                                    Convert.ToInt16(Convert.ToString(Convert.ToInt16(pesel.Substring(2, 1)) - 2) + pesel.Substring(3, 1)), // miesiąc
                                                    Convert.ToInt16(pesel.Substring(4, 2))); // dzień
                    }
                    else if (m == "8" || m == "9")
                    {
                        dataUrodzenia = new DateTime(Convert.ToInt16("18" + pesel.Substring(0, 2)), // rok
                                                    Convert.ToInt16(Convert.ToString(Convert.ToInt16(pesel.Substring(2, 1)) - 8) + pesel.Substring(3, 1)), // miesiąc
                                                    Convert.ToInt16(pesel.Substring(4, 2))); // dzień
                    }
                }
                catch
                {
                    // An impossible date such as month 13 or 31 April, or non-digit characters,
                    // end here as null instead of an exception.
                    dataUrodzenia = null;
                }
            }

            return dataUrodzenia;
        }
    }
}
