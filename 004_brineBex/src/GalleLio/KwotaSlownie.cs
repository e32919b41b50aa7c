/*
 * Converts a decimal money amount into Polish words for złote and grosze. Konwertuj rounds the
 * amount to two places and splits the whole part into groups of 10^0, 10^3, 10^6 and 10^9. It then
 * picks the grammatical form of each group's scale word and of the currency words, and calls
 * Zamien to spell each group and the grosze. For example, 1234.56 gives " jeden tysiąc dwieście
 * trzydzieści cztery złote  pięćdziesiąt sześć groszy", with a leading space because every word
 * piece starts with one.
 */
using System;

namespace GalleLio {
    public class KwotaSlownie {
        #region Konstruktory i destruktory
        private KwotaSlownie() { }
        #endregion Konstruktory i destruktory

        public static string Konwertuj(decimal Kwota) {
            long lInt;
            string sAll = "";
            string sGrosze = "";
            String sZloty = "";
            String sGr = "";
            String sGrNazwa = "";
            // Scale words by group (row) and by form (column): 0 is the singular, 1 the form used
            // after 2 to 4, and 2 the genitive plural. Row 0 is empty because units need no scale
            // word.
            String[,] sDuze = new string[4, 3];
            sDuze[3, 0] = " miliard";
            sDuze[3, 1] = " miliardy";
            sDuze[3, 2] = " miliardów";
            sDuze[2, 0] = " milion";
            sDuze[2, 1] = " miliony";
            sDuze[2, 2] = " milionów";
            sDuze[1, 0] = " tysiąc";
            sDuze[1, 1] = " tysiące";
            sDuze[1, 2] = " tysięcy";
            sDuze[0, 0] = "";
            sDuze[0, 1] = "";
            sDuze[0, 2] = "";
            // liczbaC holds the twelve digits of the whole part, three per group with the units
            // digit lowest, so each group runs 0 to 999 and the digits cover amounts below 10^12;
            // liczbaI holds the two grosze digits.
            long[] liczbaC = new long[12];
            long[] liczbaI = new long[2];
            long[] czy = new long[4];
            long[] duze = new long[4];
            String[] czyS = new string[4];
            String[] duzeS = new string[4];
            decimal bufor;
            
            // rozbijamy wartosc pieniężną na mniejsze fragmenty
            bufor = decimal.Round(Kwota * 100, 0) / 100;
            // decimal.Round above uses banker's rounding by default, so 0.125 becomes 0.12. Each
            // group is the amount divided by its power of 1000, minus the higher groups: for
            // 1234.56, czy[1] = 1 and czy[0] = 234, giving liczbaC[3] = 1 and liczbaC[2],
            // liczbaC[1], liczbaC[0] = 2, 3, 4.
            czy[3] = (long)(bufor / 1000000000);
            liczbaC[11] = czy[3] / 100;
            liczbaC[10] = czy[3] / 10 - liczbaC[11] * 10;
            liczbaC[9] = czy[3] - liczbaC[11] * 100 - liczbaC[10] * 10;
            czy[2] = (long)(bufor / 1000000 - czy[3] * 1000);
            liczbaC[8] = czy[2] / 100;
            liczbaC[7] = czy[2] / 10 - liczbaC[8] * 10;
            liczbaC[6] = czy[2] - liczbaC[8] * 100 - liczbaC[7] * 10;
            czy[1] = (long)(bufor / 1000 - (czy[3] * 1000000) - (czy[2] * 1000));
            liczbaC[5] = czy[1] / 100;
            liczbaC[4] = czy[1] / 10 - liczbaC[5] * 10;
            liczbaC[3] = czy[1] - liczbaC[5] * 100 - liczbaC[4] * 10;
            czy[0] = (long)(bufor - (czy[3] * 1000000000) - (czy[2] * 1000000) - (czy[1] * 1000));
            liczbaC[2] = czy[0] / 100;
            liczbaC[1] = czy[0] / 10 - liczbaC[2] * 10;
            liczbaC[0] = czy[0] - liczbaC[2] * 100 - liczbaC[1] * 10;

            // i same grosze w osobnej zmiennej
            lInt = (long)((bufor - (czy[3] * 1000000000 + czy[2] * 1000000 + czy[1] * 1000 + czy[0])) * 100); // grosze
            // lInt is the grosze left after the whole part, from 0 to 99 (56 for 1234.56), split
            // here into its tens and units digits.
            liczbaI[0] = lInt / 10;
            liczbaI[1] = lInt - liczbaI[0] * 10;

            // ustalamy odmianę dla każdej grupy
            for (int i = 3; i >= 0; i--) {
                // For group i, liczbaC[(i+1)*3-2] is the tens digit and liczbaC[(i+1)*3-3] the
                // units digit. A group of exactly 1 takes the singular, a tens digit of 1 the
                // genitive plural, a units digit of 2 to 4 the 2-4 form, and anything else the
                // genitive plural: 12000 gives tysięcy, 22000 tysiące and 5000 tysięcy.
                if (czy[i] == 1)
                    duze[i] = 0;
                else if (liczbaC[(i + 1) * 3 - 2] == 1)
                    duze[i] = 2;
                else if (liczbaC[(i + 1) * 3 - 3] >= 2 && liczbaC[(i + 1) * 3 - 3] <= 4)
                    duze[i] = 1;
                else
                    duze[i] = 2;
            }

            // wg powyższego sprawdzenia... zamieniamy na słownie
            for (int i = 3; i >= 0; i--) {
                // Zero groups add nothing, so 1000000 gives " jeden milion złotych zero groszy".
                if (czy[i] > 0) {
                    czyS[i] = Zamien(czy[i]);
                    duzeS[i] = czyS[i] + sDuze[i, duze[i]];
                }
                else
                    duzeS[i] = "";
            }
            if (lInt >= 1) { // czy są jakiekolwiek grosze?
                sGrosze = Zamien(lInt);
                sGr = " " + sGrosze;
            }
            else
                sGr = "";

            // złote
            for (int i = 3; i >= 0; i--) {
                // sZloty is reset on each pass, so the form left after the loop comes from the
                // last pass, i = 0, which reads the units group. A zero whole part gives zero
                // złotych, and a units group of exactly 1 with no higher groups gives złoty. A
                // units digit of 2 to 4 with a tens digit other than 1 gives złote, and anything
                // else gives złotych.
                sZloty = " złotych";
                if ((czy[0] == 0) && (czy[1] == 0) && (czy[2] == 0) && (czy[3] == 0))
                    sZloty = " zero złotych";
                if (liczbaC[(i + 1) * 3 - 2] > 0)
                    sZloty = " złotych";
                if ((liczbaC[(i + 1) * 3 - 2] != 1) && (liczbaC[(i + 1) * 3 - 3] >= 2) && (liczbaC[(i + 1) * 3 - 3] <= 4))
                    sZloty = " złote";
                if ((czy[0] == 1) && (czy[1] == 0) && (czy[2] == 0) && (czy[3] == 0))
                    sZloty = " złoty";
            }
            // grosze
            if (lInt > 1) {
                // Grosze forms: 0 gives zero groszy and 1 gives grosz; 10 to 20 gives groszy; a
                // units digit of 2 to 4 gives grosze, as in 23 grosze; the rest give groszy.
                if (lInt >= 10 && lInt <= 20)
                    sGrNazwa = " groszy";
                else if (liczbaI[1] >= 2 && liczbaI[1] <= 4)
                    sGrNazwa = " grosze";
                else
                    sGrNazwa = " groszy";
            } else if (lInt == 0) {
                sGrNazwa = " zero groszy";
            }else   
                sGrNazwa = " grosz";
            
            // Groups are appended from index 3 down, so the highest group is read first.
            for (int i = 3; i >= 0; i--)
                sAll += duzeS[i];
            
            sAll += sZloty + sGr + sGrNazwa;
            
            return sAll;
        }

        #region prywatne
        /// <summary>
        /// Spells a number from 0 to 999 in words, each word with a leading space; 0 gives an empty
        /// string.
        /// </summary>
        private static String Zamien(long liczba) {
            int[] tripleDigit = new int[3];
            string[] Slowa = new string[3];
            int i;
            String retVal = "";
            string[] bezSetek = new string[10], setki = new string[9], Slownie = new string[9], dziesiatki = new string[9];

            setki[0] = " jeden";
            setki[1] = " dwa";
            setki[2] = " trzy";
            setki[3] = " cztery";
            setki[4] = " pięć";
            setki[5] = " sześć";
            setki[6] = " siedem";
            setki[7] = " osiem";
            setki[8] = " dziewięć";
            bezSetek[0] = " dziesięć";
            bezSetek[1] = " jedenaście";
            bezSetek[2] = " dwanaście";
            bezSetek[3] = " trzynaście";
            bezSetek[4] = " czternaście";
            bezSetek[5] = " piętnaście";
            bezSetek[6] = " szesnaście";
            bezSetek[7] = " siedemnaście";
            bezSetek[8] = " osiemnaście";
            bezSetek[9] = " dziewiętnaście";
            dziesiatki[0] = "";
            dziesiatki[1] = " dwadzieścia";
            dziesiatki[2] = " trzydzieści";
            dziesiatki[3] = " czterdzieści";
            dziesiatki[4] = " pięćdziesiąt";
            dziesiatki[5] = " sześćdziesiąt";
            dziesiatki[6] = " siedemdziesiąt";
            dziesiatki[7] = " osiemdziesiąt";
            dziesiatki[8] = " dziewięćdziesiąt";
            Slownie[0] = " sto";
            Slownie[1] = " dwieście";
            Slownie[2] = " trzysta";
            Slownie[3] = " czterysta";
            Slownie[4] = " pięćset";
            Slownie[5] = " sześćset";
            Slownie[6] = " siedemset";
            Slownie[7] = " osiemset";
            Slownie[8] = " dziewięćset";

            // Runs from hundreds down to units, so the tens digit is already known when the units
            // word is chosen.
            for (i = 2; i >= 0; i--) {
                switch (i) {
                    case 2:
                        tripleDigit[i] = (int)(liczba / 100);
                        if (tripleDigit[i] > 0)
                            Slowa[i] = Slownie[tripleDigit[i] - 1];
                        else
                            Slowa[i] = "";
                        break;
                    case 1:
                        tripleDigit[i] = (int)((liczba - (tripleDigit[2] * 100))) / 10;
                        // A tens digit of 1 produces no word here, because the teen word comes
                        // from the units step; the index tripleDigit - 1 maps 2 to dwadzieścia.
                        if (tripleDigit[i] > 1)
                            Slowa[i] = dziesiatki[tripleDigit[i] - 1];
                        else
                            Slowa[i] = "";
                        break;
                    case 0:
                        tripleDigit[i] = (int)(liczba - (tripleDigit[2] * 100) - (tripleDigit[1] * 10));
                        // With a tens digit of 1, the units digit indexes the teens table, so 10
                        // gives dziesięć and 15 gives piętnaście; otherwise a zero units digit
                        // adds nothing.
                        if ((tripleDigit[i] > 0) || (tripleDigit[1] == 1)) {
                            if (tripleDigit[1] == 1)
                                Slowa[i] = bezSetek[tripleDigit[i]];
                            else
                                Slowa[i] = setki[tripleDigit[i] - 1];
                        }
                        else
                            Slowa[i] = "";
                        break;
                }
                retVal += Slowa[i];
            }
            return retVal;
        }
        #endregion
    } 
 }
