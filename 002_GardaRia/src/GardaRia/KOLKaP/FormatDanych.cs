/*
 * Turns loosely typed field values (strings, numbers, DateTime, null or DBNull) into fixed-width
 * text fields. Values are upper-cased, right-padded with spaces or left-padded with zeros, then
 * checked with regular expressions, and bad input raises FormatException or ArgumentException.
 * Most field formatters start with SprawdzCzyNiePuste, which turns a missing value into a run of
 * spaces as wide as the field, so a missing value usually gives a blank field of the right width
 * rather than an error. The Punkty class is separate and shares no state: it classifies list-item
 * markers into a kind, a sort rank and a number, and inserts no-break spaces into text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Klasa odpowiedzialna za przekszatlcanie danych w cos sensownego
    /// </summary>
    public class FormatDanych
    {
        /// <summary>
        /// Konstruktor klasy podstawowej.
        /// </summary>
        public FormatDanych()
        {
        }

        #region Przetworzenie danych na odpowiedni dla KEDU format
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="nazwisko">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string Nazwisko(object nazwisko)
        {
            // SprawdzCzyNiePuste overwrites this on every path; the initial value is only there
            // because C# requires a ref argument to be assigned first.
            string wejscie = "";
            if (nazwisko is string)
            {
                // Trailing spaces are stripped before the blank test, so a value made only of
                // spaces becomes "" and yields 31 spaces instead of failing the checks below.
                nazwisko = nazwisko.ToString().TrimEnd(' ');
            }
            // On blank input the 31 spaces produced by SprawdzCzyNiePuste are returned unchanged,
            // with no checks.
            if (SprawdzCzyNiePuste(nazwisko, ref wejscie, 31))
            {
                //Dodanie spacji na koncu sprawia ze wszystko dziala
                wejscie = wejscie.ToUpper();
                // Padding throws ArgumentException rather than FormatException when the trimmed
                // text is longer than 31 characters; "ABC" becomes "ABC" followed by 28 spaces.
                wejscie = UzupelnijSpacjamiZPrawej(wejscie, 31, "Nazwisko(object nazwisko)");
                // [A-Ż] is a code-point range from U+0041 to U+017B, so besides capitals it spans
                // lower-case letters, some punctuation and accented Latin letters. Match is not
                // anchored, so the test passes once one character of that range appears anywhere
                // in the padded text.
                Regex re = new Regex("([A-Ż]+|[A-Ż]+-{0,1}[A-Ż]+) *");
                if ((!re.Match(wejscie).Success) || (wejscie.Length > 31))
                    throw new FormatException("Nieprawidłowy format NAZWISKO: " + wejscie);
            }
            // The result is either the blank from SprawdzCzyNiePuste or the padded value, so it is
            // 31 characters long unless an exception was thrown.
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="imie">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string Imie(object imie)
        {
            string wejscie = "";
            if (imie is string)
            {
                // Same trailing-space trim as in Nazwisko, so a value of only spaces counts as
                // blank and returns 22 spaces.
                imie = imie.ToString().TrimEnd(' ');
            }
            if (SprawdzCzyNiePuste(imie, ref wejscie, 22))
            {
                wejscie = wejscie.ToUpper();
                // "JAN" becomes "JAN" followed by 19 spaces; longer than 22 characters after
                // trimming throws ArgumentException from the padding helper.
                wejscie = UzupelnijSpacjamiZPrawej(wejscie, 22, "Imie(object imie)");
                // Unanchored like the surname check: one character from the U+0041–U+017B range
                // anywhere in the text is enough.
                Regex re = new Regex("[A-Ż]+ *");
                if ((!re.Match(wejscie).Success) || (wejscie.Length > 22))
                    throw new FormatException("Nieprawidłowy format IMIE: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="nazwaSkrocona">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string NazwaSkrocona(object nazwaSkrocona)
        {
            string wejscie = "";
            // There is no trim before the blank test here, but a value of only spaces still ends
            // as 31 spaces, because the padding helper trims trailing white space first.
            if (SprawdzCzyNiePuste(nazwaSkrocona, ref wejscie, 31))
            {
                // Case is kept as given and characters are not checked; only the 31-character
                // width is enforced.
                wejscie = UzupelnijSpacjamiZPrawej(wejscie, 31, "NazwaSkrocona(object nazwaSkrocona)");
                if (wejscie.Length > 31)
                    throw new FormatException("Nieprawidłowy format NAZWA SKROCONA: " + nazwaSkrocona);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="obywatelstwo">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string Obywatelstwo(object obywatelstwo)
        {
            string wejscie = "";
            if (obywatelstwo is string)
            {
                // The trim before the blank test makes a value of only spaces yield 22 spaces.
                obywatelstwo = obywatelstwo.ToString().TrimEnd(' ');
            }
            if (SprawdzCzyNiePuste(obywatelstwo, ref wejscie, 22))
            {
                // The width is tested before padding, so an overlong value raises FormatException
                // carrying the original input.
                if (wejscie.Length > 22)
                    throw new FormatException("Nieprawidłowy format OBYWATELSTWO: " + obywatelstwo);
                else
                    wejscie = UzupelnijSpacjamiZPrawej(wejscie, 22, "Obywatelstwo(object obywatelstwo)");
                // Upper-casing comes after padding here, whereas Nazwisko and Imie upper-case
                // first.
                wejscie = wejscie.ToUpper();
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="nip">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string NIP(object nip)
        {
            string wejscie = "";
            // Blank input returns 10 spaces.
            if (SprawdzCzyNiePuste(nip, ref wejscie, 10))
            {               
                // Hyphens are removed, so "123-456-78-90" becomes "1234567890"; nothing is padded
                // or trimmed afterwards.
                wejscie = wejscie.Replace("-", "");
                // The match is not anchored and its length is not compared, so the check passes
                // whenever ten consecutive digits occur anywhere. The text is returned as it
                // stands after hyphen removal.
                Regex re = new Regex("[0-9]{10}");
                if (!re.Match(wejscie).Success)
                    throw new ArgumentException("Nieprawidłowy format NIP: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="regon">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string REGON(object regon)
        {
            string wejscie = "";
            if (SprawdzCzyNiePuste(regon, ref wejscie, 14))
            {
                // Only raw lengths 9 and 14 are accepted; no trimming happens first, so trailing
                // spaces count toward the length.
                if ((wejscie.Length == 14) || (wejscie.Length == 9))
                {
                    // The repetition count is built from the actual length, so the pattern asks
                    // for exactly 9 or exactly 14 digits.
                    Regex re = new Regex("[0-9]{" + wejscie.Length.ToString() + "}");
                    Match a = re.Match(wejscie);
                    // A match as long as the whole value means every character is a digit.
                    if ((!a.Success) || ((a.Success) && (a.Length != wejscie.Length)))
                        throw new ArgumentException("Nieprawidłowy format REGON: " + regon);
                    // A 9-digit value gets five spaces appended and a 14-digit value is unchanged,
                    // so the output is always 14 characters.
                    wejscie = UzupelnijSpacjamiZPrawej(wejscie, 14, "REGON(object regon)");
                }
                else
                    throw new ArgumentException("Nieprawidłowy format REGON: " + regon);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="pesel">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string PESEL(object pesel)
        {
            string wejscie = "";
            // Blank input returns 11 spaces.
            if (SprawdzCzyNiePuste(pesel, ref wejscie, 11))
            {
                Regex re = new Regex("[0-9]{11}");
                Match a = re.Match(wejscie);
                // The match must span the whole value, so it must be exactly 11 digits; a trailing
                // space makes the length 12 and is rejected.
                if ((!a.Success) || (a.Length != wejscie.Length))
                    throw new ArgumentException("Nieprawidłowy format PESEL: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="seriaINumerDT">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string SeriaINumerDT(object seriaINumerDT)
        {
            string wejscie = "";
            if (seriaINumerDT is string)
            {
                seriaINumerDT = seriaINumerDT.ToString().TrimEnd(' ');
            }
            if (SprawdzCzyNiePuste(seriaINumerDT, ref wejscie, 9))
            {
                // Padding to 9 comes before the pattern test, so the trailing spaces it adds are
                // allowed by the " *" part of the pattern.
                wejscie = UzupelnijSpacjamiZPrawej(wejscie, 9, "SeriaINumerDT(object seriaINumerDT)");
                Regex re = new Regex("[0-9A-Za-z/]+ *");
                Match a = re.Match(wejscie);
                // The leftmost match must cover the whole padded value, so only letters, digits
                // and slashes followed by padding spaces pass. "AB 123" matches only "AB " (3 of 9
                // characters) and throws.
                if ((!a.Success) || (a.Length != wejscie.Length))
                    throw new ArgumentException("Nieprawidłowy format SERII I NUMERU DOWODU: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="kod">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string KodPocztowy(object kod)
        {
            string wejscie = "";
            if (SprawdzCzyNiePuste(kod, ref wejscie, 5))
            {
                // "12-345" becomes "12345"; the value is not padded afterwards.
                wejscie = wejscie.Replace("-", "");
                Regex re = new Regex("[0-9]{5,5}");
                Match a = re.Match(wejscie);
                // After hyphen removal the whole value must be exactly five digits.
                if ((!a.Success) || (a.Length != wejscie.Length))
                    throw new ArgumentException("Nieprawidłowy format KODU POCZTOWEGO: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="podstawowyKodUbezp">Wejsciowa wartosc pola.</param>
        /// <param name="kodPrawaDoEmeryturyRenty">Wejsciowa wartosc pola.</param>
        /// <param name="kodStopniaNiepelnosprawnosci">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string KodUbezpieczenia(object podstawowyKodUbezp, object kodPrawaDoEmeryturyRenty, object kodStopniaNiepelnosprawnosci)
        {
            string wyjscie = "";
            // When the base code is blank the result is 6 spaces, and the other two codes are
            // ignored.
            if (SprawdzCzyNiePuste(podstawowyKodUbezp, ref wyjscie, 6))
            {
                Regex re = new Regex("[0-9]{4,4}");
                Match a = re.Match(wyjscie);
                // The base code must be exactly four digits, with nothing before or after them.
                if ((!a.Success) || (a.Length != wyjscie.Length))
                    throw new ArgumentException("Nieprawidłowy format KODU PODSTAWOWEGO KODU TYTULU UBEZPIECZENIA: " + wyjscie);

                // One variable is reused for both additional codes; SprawdzCzyNiePuste overwrites
                // it on each call.
                string wejscie = "";
                // A missing right-to-pension code adds "0"; a present one must be exactly one
                // digit, so "12" throws.
                if (SprawdzCzyNiePuste(kodPrawaDoEmeryturyRenty, ref wejscie, 1))
                {
                    re = new Regex("[0-9]");
                    a = re.Match(wejscie);
                    if ((!a.Success) || (a.Length != wejscie.Length))
                        throw new ArgumentException("Nieprawidłowy format KODU PRAWA DO RENTY / EMERYTURY: " + wejscie);
                    wyjscie += wejscie;
                }
                else
                {
                    wyjscie += "0";
                }

                // The disability code follows the same rule: "0" when missing, otherwise exactly
                // one digit.
                if (SprawdzCzyNiePuste(kodStopniaNiepelnosprawnosci, ref wejscie, 1))
                {
                    re = new Regex("[0-9]");
                    a = re.Match(wejscie);
                    if ((!a.Success) || (a.Length != wejscie.Length))
                        throw new ArgumentException("Nieprawidłowy format KODU NIEPELNOSPRAWNOSCI: " + wejscie);
                    wyjscie += wejscie;
                }
                else
                {
                    wyjscie += "0";
                }
            }
            // Example: "0110", null and "1" give "0110" + "0" + "1" = "011001", six characters.
            return wyjscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="kwota">Wejsciowa wartosc pola.</param>
        /// <returns></returns>

        public static bool SprawdzKwote(object kwota)
        {
            bool wynik = true;
            // The first alternative is anchored: digits, a comma, then one or two digits, so
            // "12,5" passes and "12," fails. The second alternative only needs the text to end in
            // a digit, so "12.50" also passes.
            Regex re = new Regex(@"(^([0-9]{1,}[,]{1}[0-9]{1,2})$)|[0-9]$");
            // ToString is called on kwota directly, so the caller must not pass null.
            if (re.IsMatch(kwota.ToString(), 0))
                wynik = true;
            else
                wynik = false;
            return wynik;
        }

        public static string Kwota(object kwota, bool obowiazkowe)
        {
            string wejscie = "";

            // A blank value skips the type conversion and goes to the branch that checks whether
            // the field is required.
            if (SprawdzCzyNiePuste(kwota, ref wejscie, 9))
            {
                if (kwota is int)
                {
                    wejscie = ((int)kwota).ToString();
                }
                else if (kwota is double)
                {
                    double tmp = (double)kwota;
                    // Doubles are scaled by 100 before printing, so 12.5 gives "1250". A product
                    // with a fractional part prints with a decimal separator and fails the digit
                    // check below.
                    tmp = ((double)kwota) * 100;
                    wejscie = tmp.ToString();
                }
                else if (kwota is string)
                {
                    // Strings are taken as they are, with no scaling: "1250" gives "000001250",
                    // while "12,50" pads to "000012,50" and is rejected.
                    wejscie = (string)kwota;
                }
                else
                { throw new ArgumentException("Nieprawidłowy typ danych"); }

            }
            else
            {
                // A missing required amount throws; an optional one returns nine spaces at once,
                // without zero padding.
                if (obowiazkowe)
                {
                    throw new ArgumentException("Pole kwoty jest obowiązkowe");
                }
                else
                    return "         ";
            }
            // Zeros are added on the left to a width of 9, so 1250 becomes "000001250"; more than
            // nine characters throws ArgumentException from the helper.
            wejscie = UzupelnijZeramiZLewej(wejscie, 9, "kwota_s");

            Regex re = new Regex("[0-9]{9}");
            Match a = re.Match(wejscie);
            // All nine characters must be digits, so a negative value such as "-5", padded to
            // "0000000-5", is rejected.
            if ((!a.Success) || (a.Length != wejscie.Length))
                throw new ArgumentException("Nieprawidłowy format kwoty: " + wejscie);
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="plec">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string Plec(object plec)
        {
            string wejscie = "";
            // Blank input returns a single space.
            if (SprawdzCzyNiePuste(plec, ref wejscie, 1))
            {
                wejscie = wejscie.ToUpper();
                // A single-space string is not blank to SprawdzCzyNiePuste and is rejected here;
                // lower-case "k" and "m" pass through the upper-casing.
                if (wejscie != "K" && wejscie != "M")
                    throw new ArgumentException("Nieprawidłowy format płci: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="znacznik">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string ZnacznikX(object znacznik)
        {
            string wejscie = "";
            // Blank input returns a single space.
            if (SprawdzCzyNiePuste(znacznik, ref wejscie, 1))
            {
                wejscie = wejscie.ToUpper();
                // Only a space or x/X is accepted, and "x" comes back as "X".
                if (wejscie != " " && wejscie != "X")
                    throw new ArgumentException("Nieprawidłowy format ZNACZNIKA: " + wejscie);
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="licznik">Wejsciowa wartosc pola.</param>
        /// <param name="mianownik">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string WymiarCzasuPracy(object licznik, object mianownik)
        {
            string wyjscie = "";
            string licznik_s = "";
            string mianownik_s = "";
            // When both parts are missing the field is six spaces. When only the numerator or only
            // the denominator is missing, the method throws.
            if ((licznik == null || licznik == DBNull.Value) && ((mianownik == null || mianownik == DBNull.Value)))
            {
                return CiagSpacji(6);
            }
            else if (licznik == null || licznik == DBNull.Value)
                throw new ArgumentException("Nieprawidłowy format wymiaru czasu pracy: " + wyjscie);

            // An empty string is not treated as missing here; it pads to "000".
            if (licznik is string)
                licznik_s = (string)licznik;
            else
                licznik_s = licznik.ToString();

            if (mianownik == null || mianownik == DBNull.Value)
                throw new ArgumentException("Nieprawidłowy format wymiaru czasu pracy: " + wyjscie);

            if (mianownik is string)
                mianownik_s = (string)mianownik;
            else
                mianownik_s = mianownik.ToString();

            // Each part is left-padded to three characters, so 1 and 2 give "001" + "002" =
            // "001002"; a part longer than three throws from the padding helper.
            licznik_s = UzupelnijZeramiZLewej(licznik_s, 3, "licznik_s");
            mianownik_s = UzupelnijZeramiZLewej(mianownik_s, 3, "mianownik_s");
            wyjscie = licznik_s + mianownik_s;

            Regex re = new Regex("[0-9]{6}");
            Match a = re.Match(wyjscie);
            // The whole six-character result must be digits, so negative or decimal parts are
            // rejected.
            if ((!a.Success) || (a.Length != wyjscie.Length))
                throw new ArgumentException("Nieprawidłowy format wymiaru czasu pracy: " + wyjscie);

            return wyjscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="data">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static bool SprawdzDate(object data)
        {
            bool wynik = true;
            // The pattern needs a four-digit year, a hyphen or space, a one- or two-digit month,
            // another separator and a two-digit day. It is not anchored, so surrounding text is
            // allowed, and a one-digit day fails it.
            Regex re = new Regex(@"(?<year>\d{4})(-| )(?<month>\d{1,2})(-| )(?<day>\d{2})");
            // ToString is called on data directly, so the caller must not pass null.
            if (re.IsMatch(data.ToString()))
            {
                Match match = re.Match(data.ToString());
                if (match.Success)
                {
                    // An all-zero year, month or day is rejected before any parsing.
                    if (match.Result("${year}") == "0000")
                       return wynik = false;
                    else if ((match.Result("${month}") == "00") || (match.Result("${month}") == "0"))
                        return wynik = false;
                    else if ((match.Result("${day}") == "00") || (match.Result("${day}") == "0"))
                        return wynik = false;
                }                   

                // The string cast sits inside the try, so a non-string value whose text matches
                // the pattern ends in the catch and returns false.
                try
                {
                    IFormatProvider ifp = new CultureInfo("pl-PL", true);
                    // Parsing uses the pl-PL culture; the parsed value is discarded and only
                    // success or failure decides the result.
                    data = DateTime.Parse((string)data, ifp);
                }
                catch
                {
                    wynik = false;
                }
            }
            else
            {
                wynik = false;
            }
            
            return wynik;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="data">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string DDMMRRRR(object data)
        {
            string wejscie = "";
            // Blank input returns 8 spaces.
            if (SprawdzCzyNiePuste(data, ref wejscie, 8))
            {
                if (data is string)
                {
                    IFormatProvider ifp = null;
                    try
                    {
                        ifp = new CultureInfo("pl-PL", true);
                        // An exact ddMMyyyy reading with the pl-PL culture is tried first.
                        data = DateTime.ParseExact((string)data, "ddMMyyyy", ifp);
                    }
                    catch
                    {
                        try
                        {
                            // The fallback uses the current culture and accepts any form
                            // DateTime.Parse understands.
                            data = DateTime.Parse((string)data);
                        }
                        catch
                        {
                            // When both parses fail, the original text is reported in the
                            // exception.
                            throw new ArgumentException("Nieprawidłowy format DATY: " + data.ToString());
                        }
                    }
                }
                if (data is DateTime)
                {
                    // Both DateTime arguments and parsed strings end here, formatted as eight
                    // digits: day, month, then four-digit year.
                    wejscie = ((DateTime)data).ToString("ddMMyyyy");
                }
                else if (data == null || data == DBNull.Value)
                {
                    wejscie = "        ";
                }
                else if (!(data is string))
                {
                    // Other types such as an int are rejected even when their text looks like a
                    // date.
                    throw new ArgumentException("Nieprawidłowy format DATY: " + data.ToString());
                }
            }
            return wejscie;
        }
        /// <summary>
        /// Propertisy odpowiedzialne za przekszatlcanie danych w odpowiedni format KEDU.
        /// </summary>
        /// <param name="data_od">Wejsciowa wartosc pola.</param>
        /// <param name="data_do">Wejsciowa wartosc pola.</param>
        /// <returns></returns>
        public static string DDMMRRRRDDMMRRRR(object data_od, object data_do)
        {
            // The result is 16 characters; a missing bound leaves 8 spaces in its half, and a bad
            // value in either half throws.
            return DDMMRRRR(data_od) + DDMMRRRR(data_do);
        }

        #endregion
        #region Metody pomocnicze
        /// <summary>
        /// Metoda uzupelnia tekst o odpowiednia ilosc spacji z prawej strony.
        /// </summary>
        /// <param name="param">Uniwersalna zmienna.</param>
        /// <param name="dlugosc">Dlugosc zmiennej.</param>
        /// <param name="pole">Nazwa pola - wykorzystane przy komunikacie o bledzie.</param>
        /// <returns>Tekst z odpowiednia iloscia spacji.</returns>
        public static string UzupelnijSpacjamiZPrawej(object param, int dlugosc, string pole)
        {
            // TrimEnd removes all trailing white space, so an already padded value is padded again
            // rather than rejected. The caller must not pass null, since ToString is called on it.
            string txt = param.ToString().TrimEnd();
            // The width is checked after trimming, and the exception names the field and its
            // width.
            if (txt.Length > dlugosc)
                throw new ArgumentException("Uzupełnianie spacjami z prawej. Wprowadzony tekst jest dłuższy od długości pola: " + pole + "(" + dlugosc.ToString() + ")");
            StringBuilder a = new StringBuilder(txt);
            // Spaces are appended until the length equals dlugosc: "ABC" with width 5 gives "ABC
            // ".
            for (int i = txt.Length; i < dlugosc; i++)
                a.Append(' ');
            return a.ToString();
        }
        /// <summary>
        /// Metoda ktora podaje ciag spacji.
        /// </summary>
        /// <param name="dlugosc">Ilosc spacji.</param>
        /// <returns>Ciag spacji.</returns>
        public static string CiagSpacji(int dlugosc)
        {
            StringBuilder a = new StringBuilder();
            // A zero or negative length returns an empty string.
            for (int i = 0; i < dlugosc; i++)
                a.Append(' ');
            return a.ToString();
        }
        /// <summary>
        /// Metoda ktora wykorzystuje ciag zer.
        /// </summary>
        /// <param name="tekst">Tekst wejsciowy.</param>
        /// <param name="dlugosc">Ilosc znakow wejsciowych.</param>
        /// <param name="pole">Nazwa pola - wykorzystana przy komunikacie o bledzie.</param>
        /// <returns>Tekst.</returns>
        public static string UzupelnijZeramiZLewej(string tekst, int dlugosc, string pole)
        {
            // Only trailing white space is trimmed; leading spaces stay and count toward the
            // width, so " 7" with width 3 gives "0 7", which the callers' digit checks reject.
            tekst = tekst.TrimEnd();
            if (tekst.Length > dlugosc)
                throw new ArgumentException("Uzupełnianie zerami z lewej. Wprowadzony tekst jest dłuższy od długości pola: " + pole + "(" + dlugosc.ToString() + ")");
            StringBuilder a = new StringBuilder();
            // The number of zeros is the width minus the text length: "42" with width 5 gets three
            // zeros and becomes "00042".
            for (int i = 0; i < dlugosc - tekst.Length; i++)
                a.Append('0');
            a.Append(tekst);
            return a.ToString();
        }
        /// <summary>
        /// Odpowiada za sprawdzenie czy pole wejsciowe em jakakolwiek wartosc.
        /// </summary>
        /// <param name="pole">Wejsciowa wartosc pola.</param>
        /// <param name="wpis">Wyjsciowa wartosc pola.</param>
        /// <param name="dlugosc">Dlugosc pola.</param>
        /// <returns>True or false</returns>
        public static bool SprawdzCzyNiePuste(object pole, ref string wpis, int dlugosc)
        {
            // Null and DBNull are both blank. The spaces written to wpis let callers return it
            // directly as an empty field of the right width.
            if (pole == null || pole == DBNull.Value)
            {
                wpis = CiagSpacji(dlugosc);
                return false;
            }
            if (pole is string)
            {
                wpis = (string)pole;
            }
            else
            {
                wpis = pole.ToString();
            }
            // Only the exact empty string counts as blank, including a non-string whose ToString
            // returns "". Strings of spaces count as filled, which is why several callers trim
            // first.
            if (wpis == "")
            {
                wpis = CiagSpacji(dlugosc);
                return false;
            }
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Klasa odpowiedzialna za przekszatlcanie danych w cos sensownego
    /// </summary>
    public class Punkty
    {
        /// <summary>
        /// Ustala numer kolejny podpunktu.
        /// </summary>
        /// <param name="punkt">Numer podpunktu.</param>
        /// <returns></returns>
        public static string ZwrocRodzaj(string punkt)
        {
            // The order of tests matters: a hyphen anywhere wins, so "1-2. x" is classed as "-",
            // then the bullet, then the dot, then the closing parenthesis.
            if (punkt.IndexOf("-") >= 0)
                return "-";
            else if (punkt.IndexOf("•") >= 0)
                return "•";
            else if (punkt.IndexOf(".") >= 0)
            {
                int c = punkt.IndexOf(".");
                // The text before the first dot is tested as an integer; Convert.ToInt32 uses the
                // current culture and allows surrounding white space.
                string x1 = punkt.Substring(0, c);
                bool wynik = true;

                try
                {
                    Convert.ToInt32(x1);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    // The exception only acts as a failure flag: "3. x" gives "1.", while "IV. x"
                    // or ". x" (an empty prefix) gives "I.".
                    wynik = false;
                }

                if (wynik)
                    return "1.";
                else
                    return "I.";
            }
            else if (punkt.IndexOf(")") >= 0)
            {
                int c = punkt.IndexOf(")");
                // The same test applies before the first ')': "2) x" gives "1)", and "b) x" gives
                // "a)".
                string x1 = punkt.Substring(0, c);
                bool wynik = true;

                try
                {
                    Convert.ToInt32(x1);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    wynik = false;
                }

                if (wynik)
                    return "1)";
                else
                    return "a)";
            }
            // Text with none of the four markers has no kind.
            return "";
        }
        /// <summary>
        /// Metoda zwracająca objekt sortowalny.
        /// </summary>
        /// <param name="punkt">string punkt.</param>
        /// <returns></returns>
        public static int ZrocKolejnosc(string punkt)
        {
            // Ranks the kinds returned by ZwrocRodzaj for sorting: Roman dot, Arabic dot, Arabic
            // parenthesis, letter parenthesis, dash, bullet; any other value, including "", gets
            // 10.
            if (punkt == "I.")
                return 1;
            if (punkt == "1.")
                return 2;
            if (punkt == "1)")
                return 3;
            if (punkt == "a)")
                return 4;
            if (punkt == "-")
                return 5;
            if (punkt == "•")
                return 6;
            return 10;
        }
        /// <summary>
        /// Metoda zwracająca objekt sortowalny.
        /// </summary>
        /// <param name="punkt">string punkt.</param>
        /// <returns></returns>
        public static int ZwrocNumer(string punkt)
        {
            // The kind decides how the number is taken from the marker text.
            string rodzaj = ZwrocRodzaj(punkt);
            // Dash and bullet items have no number and give 0.
            if (rodzaj == "-")
            {
                return 0;
            }
            else if (rodzaj == "•")
            {
                return 0;
            }
            else if (rodzaj == "1.")
            {
                int c = punkt.IndexOf(".");
                string x1 = punkt.Substring(0, c);
                bool wynik = true;
                try
                {
                    // "12. x" gives 12; a failed conversion falls through to 0.
                    return Convert.ToInt32(x1);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    wynik = false;
                }
                return 0;
            }
            else if (rodzaj == "I.")
            {
                int c = punkt.IndexOf(".");
                string x1 = punkt.Substring(0, c);

                if (x1.Replace(" ", "") == "I")
                    return 1;
                if (x1.Replace(" ", "") == "II")
                    return 2;
                if (x1.Replace(" ", "") == "III")
                    return 3;
                if (x1.Replace(" ", "") == "IV")
                    return 4;
                if (x1.Replace(" ", "") == "V")
                    return 5;
                if (x1.Replace(" ", "") == "VI")
                    return 6;
                if (x1.Replace(" ", "") == "VII")
                    return 7;
                if (x1.Replace(" ", "") == "VIII")
                    return 8;
                if (x1.Replace(" ", "") == "IX")
                    return 9;
                if (x1.Replace(" ", "") == "X")
                    return 10;
                if (x1.Replace(" ", "") == "XI")
                    return 11;
                if (x1.Replace(" ", "") == "XII")
                    return 12;
                if (x1.Replace(" ", "") == "XIII")
                    return 13;
                return 20;
            }
            else if (punkt.IndexOf(")") >= 0)
            {
                int c = punkt.IndexOf(")");
                string x1 = punkt.Substring(0, c);

                bool wynik = true;
                int numer;
                try
                {
                    // "3) x" gives 3.
                    numer = Convert.ToInt32(x1);
                    return numer;
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    wynik = false;
                }

                if (!wynik)
                {
                    try
                    {
                        if (x1.Replace(" ", "").Length > 0)
                        {
                            // For a letter prefix the character code of the first non-space
                            // character is used. If 98 minus that code is at least 1, the
                            // difference is returned, otherwise the code itself: "a" (97) gives 1,
                            // while "b" (98) gives 0 from the subtraction and so returns 98.
                            numer = x1.Replace(" ", "").ToCharArray()[0];
                            if (98 - numer >= 1)
                                numer = 98 - numer;
                            return numer;
                        }
                        // An empty or all-space prefix gives 0.
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        return 0;
                    }
                }
            }
            // Kinds not handled above reach this point and give 0.
            return 0;

        }
        /// <summary>
        /// Metoda oddzielająca zdania (ciągi znaków oddzielone spacją) twardą spacją - uniemożliwia przenoszenie do nowej linii całego (oddzielonego spacją) ciągu znaków w DevExpress
        /// </summary>
        /// <param name="tresc">Wejściowy element spacji, która ma być zastąpiona twardą spacją.</param>
        /// <returns>Zracany string, z wstawionymi twardymi spacjami.</returns>
        public static string WstawTwardeSpacje(string tresc)
        {
            // Null, empty and all-white-space text is returned as it is.
            if (tresc == null || tresc.Trim() == "") return tresc;

            // indexSpacja walks the ordinary spaces; indexSpacja1 holds the next space after it,
            // or -1 when there is none.
            int indexSpacja = tresc.IndexOf(" ");
            int indexSpacja1 = -1;

            while (indexSpacja > -1)
            {
                if (tresc.Length > indexSpacja + 1)
                {
                    indexSpacja1 = tresc.IndexOf(" ", indexSpacja + 1);
                }
                else
                {
                    indexSpacja1 = -1;
                }
                // An isolated space, or the last space in the text, gets a no-break space inserted
                // in front of it. The ordinary space stays and moves to indexSpacja+1, so "a b"
                // becomes "a", U+00A0, " ", "b".
                if (indexSpacja1 > indexSpacja + 1 || indexSpacja1 < 0)
                {
                    tresc = tresc.Insert(indexSpacja, "\u00A0");
                }
                else if (indexSpacja1 == indexSpacja + 1)
                {
                    //jeżeli po znalezionej spacji jest jeszcze jedna
                    //to wstawiamy twardą i zmieniamy indeksy
                    while (indexSpacja1 == indexSpacja + 1)
                    {
                        // Inside a run, each space is replaced in place by U+00A0, so the text
                        // length and the indices stay valid.
                        tresc = tresc.Remove(indexSpacja, 1);
                        tresc = tresc.Insert(indexSpacja, "\u00A0");

                        // The loop steps along the run and stops at its last space, which stays
                        // ordinary: three spaces become two no-break spaces and one ordinary
                        // space.
                        indexSpacja = indexSpacja1;
                        if (tresc.Length > indexSpacja + 1)
                        {
                            indexSpacja1 = tresc.IndexOf(" ", indexSpacja + 1);
                        }
                        else
                        {
                            indexSpacja1 = -1;
                        }
                    }
                }
                // The search resumes at indexSpacja+2, which skips the ordinary space that now
                // follows an inserted no-break space, or the non-space character after a run.
                if (tresc.Length > indexSpacja + 2)
                {
                    indexSpacja = tresc.IndexOf(" ", indexSpacja + 2);
                }
                else
                {
                    indexSpacja = -1;
                }
            }
            return tresc;
        }
        /// <summary>
        /// Metoda działa tak samo jak pierwsza z tym że nie wstawia spacji między wiele kolejnych spacji.
        /// </summary>
        /// <param name="tresc">Wejściowa wartosc.</param>
        /// <returns>Zracany string, z wstawionymi twardymi spacjami.</returns>
        public static string WstawTwardeSpacjeWCiagSpacji(string tresc)
        {
            // Null, empty and all-white-space text is returned as it is.
            if (tresc == null || tresc.Trim() == "") return tresc;

            int indexSpacja = tresc.IndexOf(" ");
            int indexSpacja1 = -1;

            while (indexSpacja > -1)
            {
                if (tresc.Length > indexSpacja + 1)
                {
                    indexSpacja1 = tresc.IndexOf(" ", indexSpacja + 1);
                }
                else
                {
                    indexSpacja1 = -1;
                }
                // Only runs of two or more spaces are changed; isolated spaces are left alone. "a
                // b" stays as it is, and "a   b" gets two no-break spaces followed by one ordinary
                // space.
                if (indexSpacja1 == indexSpacja + 1)
                {
                    //jeżeli po znalezionej spacji jest jeszcze jedna
                    //to wstawiamy twardą i zmieniamy indeksy
                    while (indexSpacja1 == indexSpacja + 1)
                    {
                        // Replacement in place keeps the length, so the indices found so far stay
                        // valid.
                        tresc = tresc.Remove(indexSpacja, 1);
                        tresc = tresc.Insert(indexSpacja, "\u00A0");

                        indexSpacja = indexSpacja1;
                        if (tresc.Length > indexSpacja + 1)
                        {
                            indexSpacja1 = tresc.IndexOf(" ", indexSpacja + 1);
                        }
                        else
                        {
                            indexSpacja1 = -1;
                        }
                    }
                }
                // The character at indexSpacja+1 is never a space at this point, so starting the
                // search at indexSpacja+2 misses no space.
                if (tresc.Length > indexSpacja + 2)
                {
                    indexSpacja = tresc.IndexOf(" ", indexSpacja + 2);
                }
                else
                {
                    indexSpacja = -1;
                }
            }
            return tresc;
        }
    }
}
