/*
 * Holds Wynik and Komunikat together with password rule values: a minimum length, four int counts
 * and two strings of characters. It has no validation logic of its own, and the ints default to 0.
 */
namespace brineBex
{
    public class ParametryHasla
    {
        public ParametryHasla() { }

        public bool Wynik { get; set; }
        public string Komunikat { get; set; }
        public int HasloMinDlugosc { get; set; }
        public int HasloLiczbaCyfr { get; set; }
        public int HasloLiczbaDuzychLiter { get; set; }
        public int HasloLiczbaMalychLiter { get; set; }
        public int HasloLiczbaZnakowSpecjalnych { get; set; }
        public string HasloZnakiSpecjalne { get; set; }
        public string HasloZnakiZabronione { get; set; }
    }
}
