/*
 * Turns the grouped entries of ListaPlacPasek positions into report rows of four slots each. The
 * constructor walks every position in order and skips groups named "pomocnicze" in any letter
 * case. It starts a new PasekSkladnikRpt at each position and after every fourth entry, writing
 * each entry's name and two-decimal value into the next slot. Each row is added to the list as
 * soon as it is created and is then filled through the same reference.
 */
using System;
using System.Collections.Generic;

namespace brineBex
{
    public class PasekSkladnikiRpt : List<PasekSkladnikRpt>
    {
        public PasekSkladnikiRpt()
        {
        }

        public PasekSkladnikiRpt(ListaPlacPasek.pozycja[] pozycje)
        {
            string nazwaGrupy = "";
            int licznikSkladnikow = 0;
            int licznikRazem = 0;
            PasekSkladnikRpt w = new PasekSkladnikRpt();

            foreach (var p in pozycje)
            {
                // Both counters restart for each position, so its first entry always lands in slot
                // 1 and opens a new row, even when two positions share a group name.
                licznikSkladnikow = 0;
                licznikRazem = 0;

                foreach (var s in p.skladniki)
                {
                    if (p.nazwa_grupy.ToLower() != "pomocnicze")
                    {
                        licznikSkladnikow++;
                        licznikRazem++;
                        if (licznikSkladnikow > 4)
                        {
                            licznikSkladnikow = 1;
                        }

                        if ((nazwaGrupy != p.nazwa_grupy) || (licznikSkladnikow == 1))
                        {
                            w = new PasekSkladnikRpt();
                            if (licznikRazem == 1)
                            {
                                w.NazwaGrupy = p.nazwa_grupy;
                            }
                            // Puts the total on the group's last row. With 6 entries, (6-1)/4 is
                            // 1: entries 1 to 4 give row index 0 and entries 5 and 6 give index 1,
                            // so the second row gets the total. A group of 4 has one row carrying
                            // both name and total.
                            if ((licznikRazem - 1) / 4 == (p.skladniki.Length - 1) / 4)
                            {
                                w.NazwaSumy = "Razem:";
                                w.WartoscSumy = p.razem.ToString("0.00");
                            }
                            base.Add(w);
                        }

                        switch (licznikSkladnikow)
                        {
                            case 1:
                                w.NazwaSkladnika1 = s.nazwa_skladnika;
                                w.WartoscSkladnika1 = s.wartosc_skladnika.ToString("0.00");
                                break;
                            case 2:
                                w.NazwaSkladnika2 = s.nazwa_skladnika;
                                w.WartoscSkladnika2 = s.wartosc_skladnika.ToString("0.00");
                                break;
                            case 3:
                                w.NazwaSkladnika3 = s.nazwa_skladnika;
                                w.WartoscSkladnika3 = s.wartosc_skladnika.ToString("0.00");
                                break;
                            case 4:
                                w.NazwaSkladnika4 = s.nazwa_skladnika;
                                w.WartoscSkladnika4 = s.wartosc_skladnika.ToString("0.00");
                                break;
                        }
                        nazwaGrupy = p.nazwa_grupy;
                    }
                }
            }
        }
    }
}
