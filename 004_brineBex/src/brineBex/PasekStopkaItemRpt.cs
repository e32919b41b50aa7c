/*
 * Holds one PasekStopkaRpt entry as four string properties; PozyczkiWklady is an auto-property and
 * the other three use explicit backing fields, which behaves the same.
 */
namespace brineBex
{
    public class PasekStopkaItemRpt
    {
        string etat;
        string kodUbezpieczenia;
        string nettoBezPotrDod;
        public string Etat
        {
            get { return etat; }
            set { etat = value; }
        }
        public string KodUbezpieczenia
        {
            get { return kodUbezpieczenia; }
            set { kodUbezpieczenia = value; }
        }
        public string NettoBezPotrDod
        {
            get { return nettoBezPotrDod; }
            set { nettoBezPotrDod = value; }
        }
        public string PozyczkiWklady { get; set; }
    }
}
