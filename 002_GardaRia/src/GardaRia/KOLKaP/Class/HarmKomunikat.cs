/*
 * Holds one schedule message: its date, text and code, all set by the constructor and each
 * replaceable later through its own property.
 */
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
    /// Klasa reprezentująca komunikaty z harmonogramu
    /// </summary>
    public class HarmKomunikat
    {
        /// <summary>
        /// Backing fields for the properties; nothing checks them, so a null text or code and the
        /// default DateTime are kept as given.
        /// </summary>
        private string komunikat;
        private DateTime data;
        private string kod;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="komunikat">komunikat</param>
        /// <param name="kod">kod</param>
        public HarmKomunikat(DateTime data, string komunikat, string kod)
        {
            this.data = data;
            this.komunikat = komunikat;
            this.kod = kod;
        }

        /// <summary>
        /// Data
        /// </summary>
        public DateTime Data
        {
            // Each setter assigns directly, so a caller can change one part of a message without
            // touching the other two.
            set { data = value; }
            get { return this.data; }
        }

        /// <summary>
        /// Komunikat
        /// </summary>
        public string Komunikat
        {
            set { komunikat = value; }
            get { return this.komunikat; }
        }

        /// <summary>
        /// Kod
        /// </summary>
        public string Kod
        {
            set { this.kod = value; }
            get { return this.kod; }
        }
    }
}
