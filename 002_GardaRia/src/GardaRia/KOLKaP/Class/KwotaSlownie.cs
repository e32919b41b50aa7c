/*
 * Converts a decimal money amount into Polish words with złoty and grosz endings. Konwertuj rounds
 * the amount to grosze and splits the whole part into four three-digit triads (billions, millions,
 * thousands, units) and their digits. It passes each non-zero triad to Zamien, which spells a
 * number from 0 to 999. From the same digits it picks the form of each scale word and of the
 * currency words, then joins the pieces from the largest triad down.
 */
using System;
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Metody do zamiany kwoty na zapis słowny
    /// </summary>
    public class KwotaSlownie
    {
        /// <summary>
        /// The constructor is private and every member is static, so the class is used only through
        /// Konwertuj.
        /// </summary>
        private KwotaSlownie()
        {
        }

        /// <summary>
        /// Zamienia kwotę na zapis słowny
        /// </summary>
        /// <param name="Kwota">Kwota do zamiany</param>
        /// <returns>String z kwotą</returns>
        public static string Konwertuj(decimal Kwota)
        {
            long i;
            string sKwota = "";
            string gr = "";
            int j;
            string zlote = "";
            string grosze = "";
            string koncowka = "";
            string[,] duze = new string[4, 3];
            long[] cyfra = new long[12];
            long[] cyfragr = new long[2];
            long[] triada = new long[4];
            long[] odmiana = new long[4];
            string[] strona = new string[4];
            string[] strtriada = new string[4];

            duze[3, 0] = " miliard"; duze[3, 1] = " miliardy"; duze[3, 2] = " miliardów";
            duze[2, 0] = " milion"; duze[2, 1] = " miliony"; duze[2, 2] = " milionów";
            duze[1, 0] = " tysiąc"; duze[1, 1] = " tysiące"; duze[1, 2] = " tysięcy";
            duze[0, 0] = ""; duze[0, 1] = ""; duze[0, 2] = "";

            // Multiplying by 100 before rounding to zero places keeps two decimals; Math.Round on
            // decimal rounds a midpoint to the even neighbour by default, so 0.125 becomes 0.12.
            Kwota = (decimal)Math.Round(Kwota * 100, 0) / 100;   /* zaokrąglenie liczby do dwóch cyfr po przecinku */
            // For 1234567.89 the triads come out as triada[3] = 0, triada[2] = 1, triada[1] = 234
            // and triada[0] = 567.
            triada[3] = (long)(Kwota / 1000000000);  /* miliardy */

            // cyfra holds three digits per triad: index 3j is the units digit, 3j+1 the tens and
            // 3j+2 the hundreds of triada[j].
            cyfra[11] = triada[3] / 100;
            cyfra[10] = triada[3] / 10 - cyfra[11] * 10;
            cyfra[9] = triada[3] - cyfra[11] * 100 - cyfra[10] * 10;

            triada[2] = (long)(Kwota / 1000000 - (triada[3] * 1000));  /* miliony */

            cyfra[8] = triada[2] / 100;
            cyfra[7] = triada[2] / 10 - cyfra[8] * 10;
            cyfra[6] = triada[2] - cyfra[8] * 100 - cyfra[7] * 10;

            triada[1] = (long)(Kwota / 1000 - (triada[3] * 1000000) - (triada[2] * 1000));    /* tysiące */

            cyfra[5] = triada[1] / 100;
            cyfra[4] = triada[1] / 10 - cyfra[5] * 10;
            cyfra[3] = triada[1] - cyfra[5] * 100 - cyfra[4] * 10;

            triada[0] = (long)(Kwota - (triada[3] * 1000000000) - (triada[2] * 1000000) - (triada[1] * 1000)); /* reszta */

            cyfra[2] = triada[0] / 100;
            cyfra[1] = triada[0] / 10 - cyfra[2] * 10;
            cyfra[0] = triada[0] - cyfra[2] * 100 - cyfra[1] * 10;

            /* końcówka */

            i = (long)((Kwota - (triada[3] * 1000000000 + triada[2] * 1000000 + triada[1] * 1000 + triada[0])) * 100);

            // i holds the grosze count 0..99, the fraction left after removing the triads, e.g.
            // 0.89 gives 89, split here into tens digit 8 and units digit 9.
            cyfragr[0] = i / 10;
            cyfragr[1] = i - cyfragr[0] * 10;

            /* odmiana słowa tysiące */

            for (j = 3; j >= 0; j--)
            {
                // The index picks a column of duze: 0 for exactly one (tysiąc), 1 when the units
                // digit is 2..4 and the tens digit is not 1 (23 tysiące), 2 otherwise (12, 15 or
                // 101 tysięcy).
                if (triada[j] == 1)
                {
                    odmiana[j] = 0;
                }
                else if (cyfra[(j + 1) * 3 - 2] == 1)
                {
                    odmiana[j] = 2;
                }
                else
                {
                    if (cyfra[(j + 1) * 3 - 3] >= 2 && cyfra[(j + 1) * 3 - 3] <= 4)
                        odmiana[j] = 1;
                    else
                        odmiana[j] = 2;
                }
            }
            for (j = 3; j >= 0; j--)
            {
                // A zero triad contributes nothing, and row 0 of duze is empty, so the units triad
                // gets no scale word.
                if (triada[j] > 0)
                {
                    strona[j] = Zamien(triada[j]);
                    strtriada[j] = strona[j] + duze[j, odmiana[j]];
                }
                else
                {
                    strtriada[j] = "";
                }
            }

            if (i >= 1)   /* końcówka */
            {
                zlote = Zamien(i);
                sKwota = " " + zlote;
            }
            else
                sKwota = "";

            // Every pass resets koncowka, so only the last pass, j = 0, counts and the units triad
            // decides the ending: 22 gives " złote", 12 stays " złotych", exactly 1 gives " złoty"
            // and a zero whole part gives " zero złotych".
            for (j = 3; j >= 0; j--)
            {
                koncowka = " złotych";
                if (triada[0] == 0 && triada[1] == 0 && triada[2] == 0 && triada[3] == 0)
                    koncowka = " zero złotych";
                if (cyfra[(j + 1) * 3 - 2] > 0)
                    koncowka = " złotych";

                if (cyfra[(j + 1) * 3 - 2] != 1)
                    if (cyfra[(j + 1) * 3 - 3] >= 2 && cyfra[(j + 1) * 3 - 3] <= 4)
                        koncowka = " złote";

                if (triada[0] == 1 && triada[1] == 0 && triada[2] == 0 && triada[3] == 0) koncowka = " złoty";

            }

            // 1 gives " grosz" and 0 gives " zero groszy"; 10 to 20 always give " groszy", so 12
            // to 14 do too, while other counts with units digit 2..4 give " grosze" (23).
            if (i > 1)
            {
                if (i >= 10 && i <= 20)
                    gr = " groszy";
                else if (cyfragr[1] >= 2 && cyfragr[1] <= 4)
                    gr = " grosze";
                else
                    gr = " groszy";
            }
            else if (i == 0)
                gr = " zero groszy";
            else gr = " grosz";

            // Triads are joined from billions down; 1234.56 yields jeden tysiąc dwieście
            // trzydzieści cztery złote, then pięćdziesiąt sześć groszy, each word preceded by a
            // space.
            for (j = 3; j >= 0; j--)
            {
                grosze = grosze + strtriada[j];
            }

            grosze = grosze + koncowka + sKwota + gr;    /* cały zbiór */

            return grosze;
        }

        /// <summary>
        /// Zamienia pojedynczy 3-cyfrowy komponent kwoty.
        /// </summary>
        /// <param name="liczba">Liczba do zamiany</param>
        /// <returns>String z liczbą słownie</returns>
        static string Zamien(long liczba)
        {
            // setka holds the digits of liczba (index 2 hundreds, 1 tens, 0 units) and strona the
            // word for each position.
            int[] setka = new int[3];
            string[] strona = new string[3];
            int i;
            string liczbastr = "";  /* cały zbiór */

            string[] jednostki = new string[10];
            string[] dziesiatki = new string[9];
            string[] dwadziescia = new string[9];
            string[] setki = new string[9];

            // dziesiatki holds words for 1..9, jednostki for 10..19, dwadziescia for 20..90 at
            // index tens minus 1, and setki for 100..900.
            dziesiatki[0] = " jeden";
            dziesiatki[1] = " dwa";
            dziesiatki[2] = " trzy";
            dziesiatki[3] = " cztery";
            dziesiatki[4] = " pięć";
            dziesiatki[5] = " sześć";
            dziesiatki[6] = " siedem";
            dziesiatki[7] = " osiem";
            dziesiatki[8] = " dziewięć";

            jednostki[0] = " dziesięć";
            jednostki[1] = " jedenaście";
            jednostki[2] = " dwanaście";
            jednostki[3] = " trzynaście";
            jednostki[4] = " czternaście";
            jednostki[5] = " piętnaście";
            jednostki[6] = " szesnaście";
            jednostki[7] = " siedemnaście";
            jednostki[8] = " osiemnaście";
            jednostki[9] = " dziewiętnaście";

            dwadziescia[0] = "";
            dwadziescia[1] = " dwadzieścia";
            dwadziescia[2] = " trzydzieści";
            dwadziescia[3] = " czterdzieści";
            dwadziescia[4] = " pięćdziesiąt";
            dwadziescia[5] = " sześćdziesiąt";
            dwadziescia[6] = " siedemdziesiąt";
            dwadziescia[7] = " osiemdziesiąt";
            dwadziescia[8] = " dziewięćdziesiąt";

            setki[0] = " sto";
            setki[1] = " dwieście";
            setki[2] = " trzysta";
            setki[3] = " czterysta";
            setki[4] = " pięćset";
            setki[5] = " sześćset";
            setki[6] = " siedemset";
            setki[7] = " osiemset";
            setki[8] = " dziewięćset";

            // The loop runs from hundreds down because the later cases reuse setka[2] and
            // setka[1], and liczbastr is built in spoken order.
            for (i = 2; i >= 0; i--)
            {
                /* wydzielanie poszczególnych liczb */

                switch (i)
                {
                    case 2:   /* setki */
                        setka[i] = (int)(liczba / 100);
                        if (setka[i] > 0)
                        {
                            strona[i] = setki[setka[i] - 1];
                        }
                        else
                        {
                            strona[i] = "";
                        }

                        break;

                    case 1:    /* dziesiątki */
                        // The cast happens before dividing, so this is integer division; a tens
                        // digit of 1 gets no word here because the teen word comes from the units
                        // case.
                        setka[i] = (int)(liczba - setka[2] * 100) / 10;
                        if (setka[i] > 1)
                        {
                            strona[i] = dwadziescia[setka[i] - 1];
                        }
                        else
                        {
                            strona[i] = "";
                        }
                        break;

                    case 0:
                        setka[i] = (int)(liczba - setka[2] * 100 - setka[1] * 10);   /* jednostki */

                        // With tens digit 1 the units digit indexes the teen words even when it is
                        // 0, so 215 gives dwieście piętnaście and 110 sto dziesięć; 0 yields an
                        // empty string.
                        if (setka[i] > 0 || setka[1] == 1)
                        {
                            if (setka[1] == 1)
                                strona[i] = jednostki[setka[i]];
                            else
                                strona[i] = dziesiatki[setka[i] - 1];
                        }
                        else
                        {
                            strona[i] = "";
                        }
                        break;
                }
                liczbastr = liczbastr + strona[i];
            }
            return liczbastr;
        }

    }
}
