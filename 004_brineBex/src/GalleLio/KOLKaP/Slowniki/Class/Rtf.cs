using System;

namespace GalleLio.KOLKaP.Slowniki.Class
{
    /// <summary>
    /// Klasa obsługująca rtf
    /// </summary>
    public class Rtf
    {
        /// <summary>
        /// Metoda zamieniająca polskie znaki w tekście Rtf
        /// </summary>
        /// <param name="rtf">tekst Rtf z raportu</param>
        /// <returns></returns>
        public static String PolskieZnaki(String rtf)
        {
            //   | ę | \'ea |
            //   | Ę | \'ca |
            //   | ó | \'f3 |
            //   | Ó | \'d3 |
            //   | ą | \'b9 |
            //   | Ą | \'a5 |
            //   | ś | \'9c |
            //   | Ś | \'8c |
            //   | ł | \'b3 |
            //   | Ł | \'a3 |
            //   | ż | \'bf |
            //   | Ż | \'af |
            //   | ź | \'9f |
            //   | Ź | \'8f |
            //   | ć | \'e6 |
            //   | Ć | \'c6 |
            //   | ń | \'f1 |
            //   | Ń | \'d1 |
            //
            return rtf.Replace("ę", @"\'ea").Replace("Ę", @"\'ca").
            Replace("ó", @"\'f3").Replace("Ó", @"\'d3").
            Replace("ą", @"\'b9").Replace("Ą", @"\'a5").
            Replace("ś", @"\'9c").Replace("Ś", @"\'8c").
            Replace("ł", @"\'b3").Replace("Ł", @"\'a3").
            Replace("ż", @"\'bf").Replace("Ż", @"\'af").
            Replace("ź", @"\'9f").Replace("Ź", @"\'8f").
            Replace("ć", @"\'e6").Replace("Ć", @"\'c6").
            Replace("ń", @"\'f1").Replace("Ń", @"\'d1");
        }
    }
}
