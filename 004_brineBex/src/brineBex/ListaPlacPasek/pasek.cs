/*
 * Declares pasek, a payslip record holding three id strings plus nested header, item-array, payout
 * and extra-data objects. Each value is exposed through a public property over a private backing
 * field, with no other logic. XmlSerializer maps each public property to a child element of the
 * same name.
 */
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Web.Services;
using System.Xml;
using System.Xml.Schema;



namespace brineBex.ListaPlacPasek
{
    /// <summary>
    /// Has no behaviour and no validation; every value arrives through its setters.
    /// </summary>
    public class pasek
    {
        private string id_paskaField;

        private string id_umowyField;

        private string id_pracownikaField;

        private naglowek naglowekField;

        /// <summary>
        /// Serialised as a pozycje element that wraps one pozycja element per array entry;
        /// IsNullable = false means null entries are left out rather than written as nil elements.
        /// </summary>
        private pozycja[] pozycjeField;

        private wyplata wyplataField;

        private dane_dodatkowe dane_dodatkoweField;

        /// <remarks/>
        public string id_paska
        {
            get
            {
                return this.id_paskaField;
            }
            set
            {
                this.id_paskaField = value;
            }
        }

        /// <remarks/>
        public string id_umowy
        {
            get
            {
                return this.id_umowyField;
            }
            set
            {
                this.id_umowyField = value;
            }
        }

        /// <remarks/>
        public string id_pracownika
        {
            get
            {
                return this.id_pracownikaField;
            }
            set
            {
                this.id_pracownikaField = value;
            }
        }

        /// <remarks/>
        public naglowek naglowek
        {
            get
            {
                return this.naglowekField;
            }
            set
            {
                this.naglowekField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("pozycja", IsNullable = false)]
        public pozycja[] pozycje
        {
            get
            {
                return this.pozycjeField;
            }
            set
            {
                this.pozycjeField = value;
            }
        }

        /// <remarks/>
        public wyplata wyplata
        {
            get
            {
                return this.wyplataField;
            }
            set
            {
                this.wyplataField = value;
            }
        }

        /// <remarks/>
        public dane_dodatkowe dane_dodatkowe
        {
            get
            {
                return this.dane_dodatkoweField;
            }
            set
            {
                this.dane_dodatkoweField = value;
            }
        }
    }
}
