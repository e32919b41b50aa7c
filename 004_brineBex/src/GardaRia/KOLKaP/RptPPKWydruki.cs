/*
 * Typed report for the PPK forms, whose only logic is picking the print title from the form kind.
 * The title is worked out by a static helper because it has to be ready before the base
 * constructor runs.
 */
using brineBex;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Deklaracja lub wniosek PPK danego rodzaju (wydruk danych zestawu, które wypełnia wywołujący).
    /// </summary>
    public class RptPPKWydruki : RaportDanych
    {
        /// <summary>
        /// Tytul is static, so it can run inside the base constructor call before the instance
        /// exists.
        /// </summary>
        public RptPPKWydruki(PPKWydrukiRodzaj rodzaj) : base(Tytul(rodzaj))
        {
        }

        private static string Tytul(PPKWydrukiRodzaj rodzaj)
        {
            switch (rodzaj)
            {
                case PPKWydrukiRodzaj.RptPPKDeklaracjaRezygnacji: return "Deklaracja o rezygnacji z dokonywania wpłat do PPK";
                case PPKWydrukiRodzaj.RptPPKWniosekOPrzystapienie5570: return "Wniosek o dokonywanie wpłat do PPK (osoba, która ukończyła 55 lat)";
                case PPKWydrukiRodzaj.RptPPKWniosekOPrzystapienie5570PoTerminie: return "Wniosek o dokonywanie wpłat do PPK po terminie (osoba, która ukończyła 55 lat)";
                case PPKWydrukiRodzaj.RptPPKWniosekOWznowienie: return "Wniosek o wznowienie dokonywania wpłat do PPK";
                // Any kind not listed above, including values added to the enum later, gets the
                // generic title.
                default: return "PPK";
            }
        }
    }
}
