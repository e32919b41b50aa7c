/*
 * Carries year, month, status and page values through plain read/write properties; a new instance
 * starts with 0 for the numbers and null for the strings until they are set.
 */
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    public class ParametryPrzekierowania
    {
        private int rok;
        private int miesiac;
        private string status;
        private string strona;
    
        public int Rok { get => rok; set => rok = value; }
        public int Miesiac { get => miesiac; set => miesiac = value; }
        public string Status { get => status; set => status = value; }
        public string Strona { get => strona; set => strona = value; }

        public ParametryPrzekierowania()
        {
        }
    }
}
