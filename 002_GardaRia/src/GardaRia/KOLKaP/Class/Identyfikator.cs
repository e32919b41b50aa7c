using System;
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Umożliwia sprawdzenie czy dla danego ciągu cyfr identyfikator jest poprwany
    /// </summary>
    public class Identyfikator
    {
        /// <summary>
        /// Rodzaj identyfikatora
        /// </summary>
        public enum Rodzaj
        {
            PESEL,
            NIP,
            REGON,
            NRB
        }

        /// <summary>
        /// Metoda sprawdza czy podany ciagł znaków jest poprawnym identyfikatorem wybranego typu
        /// </summary>
        /// <param name="rodzaj">Rodzaj idetyfikatora</param>
        /// <param name="identyfikator">Ciąg znaków do sprawdzenia</param>
        /// <returns>true - prawidłowy identyfikator</returns>
        public static bool Sprawdz(Rodzaj rodzaj, string identyfikator)
        {
            // Returns false for an identifier of the wrong length. Non-digit characters throw
            // FormatException, and a null identifier throws NullReferenceException.
            string wagi = "";
            int suma = 0;

            switch (rodzaj)
            {
                case Rodzaj.PESEL:
                    wagi = "1379137913";
                    if (identyfikator.Length != 11)
                        return false;

                    // PESEL check: the first ten digits are multiplied by the weights 1,3,7,9 in
                    // turn and summed. The check digit is (10 − sum mod 10) mod 10. For example, a
                    // sum of 101 gives 1 and then 9.
                    for (int i = 0; i < wagi.Length; i++)
                        suma += Convert.ToInt32(wagi[i].ToString()) * Convert.ToInt32(identyfikator[i].ToString());
                    suma %= 10;
                    suma = Math.Abs(10 - suma);
                    if (suma >= 10)
                        suma -= 10;

                    if (suma == Convert.ToInt32(identyfikator[(identyfikator.Length - 1)].ToString()))
                        return true;
                    return false;

                case Rodzaj.NIP:
                    wagi = "657234567";
                    // Dashes are stripped before the length check, so "123-456-78-90" is checked
                    // as ten digits.
                    identyfikator = identyfikator.Replace("-", "");
                    if (identyfikator.Length != 10)
                        return false;

                    break;

                case Rodzaj.REGON:
                    wagi = "89234567";
                    if (identyfikator.Length != 9)
                        return false;

                    break;

                case Rodzaj.NRB:
                    // Usunięcie zbędnych znaków formatujących.
                    identyfikator = identyfikator.Trim().Replace(" ", "");

                    // Weryfikacja poprawności wejścia oraz wyliczenie sumy kontrolnej.
                    return identyfikator.Length == 26  && SprawdzLiczbeKontrolnaNRB(identyfikator);
            }


            // NIP and REGON share this step: a weighted sum, then mod 11 and mod 10, is compared
            // with the last digit. A remainder of 10 therefore counts as 0.
            for (int i = 0; i < wagi.Length; i++)
                suma += int.Parse(wagi[i].ToString()) * int.Parse(identyfikator[i].ToString());
            if (suma%11%10 == int.Parse(identyfikator[identyfikator.Length - 1].ToString()))
                 return true;
            return false;
        }


        /// <summary>
        /// Weryfikuje punktacje numeru konta NRB
        /// </summary>
        private static bool SprawdzLiczbeKontrolnaNRB(string konto)
        {
           

            // Zminewannie miejsc = 2521 i 2 pierwsze cyfry konta 
            string nowy = konto.Substring(2, konto.Length - 2) + "2521" + konto.Substring(0, 2);

            // Obliczenie reszty z dzielenia.
            string opiarwszy = nowy.Substring(0, 15);
            // The 30-digit number cannot fit in an Int64, so it is reduced by mod 97 in two parts:
            // the first 15 digits, then the remainder prefixed to the other 15 digits. The number
            // is valid when the final remainder is 1.
            string opdrugi = nowy.Substring(15, nowy.Length - 15);
            opdrugi = Convert.ToString(Convert.ToInt64(opiarwszy) % 97) + opdrugi;

            if (Convert.ToInt64(opdrugi) % 97 != 1)
            {
                return false;
            }

            return true;
        }
    }
}
