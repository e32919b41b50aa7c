/*
 * Serializable postal address shared by Jednostka and JednostkaDrzewo. The readers fill
 * KodPocztowy from KOD_POCZT, Miejscowosc from MIASTO and Adres1 from ADRES_1, and use null for
 * NULL columns.
 */
using System;

namespace brineBex
{
    [Serializable]
    public class JednostkaAdres
    {
        private string kodPocztowy;
        private string miejscowosc;
        private string adres1;

        /// <summary>
        /// The public parameterless constructor lets XmlSerializer create the nested object.
        /// </summary>
        public JednostkaAdres()
        {

        }

        public string KodPocztowy
        {
            get
            {
                return kodPocztowy;
            }

            set
            {
                kodPocztowy = value;
            }
        }

        public string Miejscowosc
        {
            get
            {
                return miejscowosc;
            }

            set
            {
                miejscowosc = value;
            }
        }

        public string Adres1
        {
            get
            {
                return adres1;
            }

            set
            {
                adres1 = value;
            }
        }
    }
}
