/*
 * Serializable record for one row of MPZ_DRZEWO_WS_LIST, collected by JednostkiDrzewo.Pobierz. It
 * differs from Jednostka in carrying IdMpzPrzodka, Kod and Aktywna, and in taking Konto from the
 * KONTO_SYMBOL column. Every property is text, and null where its column was NULL.
 */
using System;
using System.Xml.Serialization;

namespace brineBex
{
    [Serializable]
    public class JednostkaDrzewo
    {
        private string idMpz;
        /// <summary>
        /// Filled from ID_MPZ_PRZODKA. The rows are held flat in JednostkiDrzewo and refer to no
        /// other object, only to this text id.
        /// </summary>
        private string idMpzPrzodka;
        private string nazwa;
        private string kod;
        private string konto;
        private string kodFk;
        private string kodFkMpk;
        /// <summary>
        /// Holds the text of the AKTYWNA column as returned, not a bool, so callers compare
        /// strings.
        /// </summary>
        private string aktywna;
        /// <summary>
        /// Set to a fresh JednostkaAdres for every row that JednostkiDrzewo.Pobierz reads; null on
        /// a newly constructed instance.
        /// </summary>
        private JednostkaAdres adres;

        public JednostkaDrzewo()
        {
           
        }

        public string IdMpz
        {
            get
            {
                return idMpz;
            }

            set
            {
                idMpz = value;
            }
        }

        public string IdMpzPrzodka
        {
            get
            {
                return idMpzPrzodka;
            }

            set
            {
                idMpzPrzodka = value;
            }
        }

        public string Nazwa
        {
            get
            {
                return nazwa;
            }

            set
            {
                nazwa = value;
            }
        }

        public string Kod
        {
            get
            {
                return kod;
            }

            set
            {
                kod = value;
            }
        }

        public string Konto
        {
            get
            {
                return konto;
            }

            set
            {
                konto = value;
            }
        }

        public string KodFk
        {
            get
            {
                return kodFk;
            }

            set
            {
                kodFk = value;
            }
        }

        public string KodFkMpk
        {
            get
            {
                return kodFkMpk;
            }

            set
            {
                kodFkMpk = value;
            }
        }

        public string Aktywna
        {
            get
            {
                return aktywna;
            }

            set
            {
                aktywna = value;
            }
        }

        public JednostkaAdres Adres
        {
            get
            {
                return adres;
            }

            set
            {
                adres = value;
            }
        }
    }
}
