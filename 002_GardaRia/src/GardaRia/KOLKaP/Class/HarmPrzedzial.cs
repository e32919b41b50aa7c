using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Klasa reprezentuje przedział od do
    /// </summary>
    public class HarmPrzedzial
    {
        // Pola
        private DateTime dataOd; // Poczatkowa data
        /// <summary>
        /// No ordering between the two dates is enforced, so dataDo may come before dataOd.
        /// </summary>
        private DateTime dataDo; // Koncowa data

        // Konstruktor
        public HarmPrzedzial(DateTime dod, DateTime ddo)
        {
            this.dataDo = ddo;
            this.dataOd = dod;
        }

        /// <summary>
        /// Pobiera i ustawia początkową datę przedziału
        /// </summary>    
        public DateTime DataOd
        {
            set { dataOd = value; }
            get { return this.dataOd; }
        }

        /// <summary>
        /// Pobiera i ustawia końcową datę przedziału
        /// </summary>      
        public DateTime DataDo
        {
            set { dataDo = value; }
            get { return this.dataDo; }
        }

        /// <summary>
        /// Pobiera liczbe dni przedziału
        /// </summary>   
        public int LiczbaDni
        {
            get
            {
                // This is an inclusive count of calendar days with the time of day ignored; for
                // example, 1 to 3 March gives 3. A reversed range gives zero or a negative number.
                return Convert.ToInt32(dataDo.Date.ToOADate()) - Convert.ToInt32(dataOd.Date.ToOADate()) + 1;
            }
        }
    }
}
