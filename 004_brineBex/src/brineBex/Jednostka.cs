/*
 * Serializable record for one unit row that Jednostki.Pobierz reads from MPZ_KOSZTY_LIST. Each
 * text field takes one column (ID_MPZ, ID_MPZ_MPZ, NAZWA, KONTO, KOD_FK, KOD_FK_MPK) and is null
 * where that column was NULL. The public parameterless constructor and read-write properties let
 * XmlSerializer create and fill it.
 */
using SYNORIX.Klient.WebService;
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    [Serializable]
    public class Jednostka
    {
        private string idMpz;
        private string idMpzMpz;
        private string nazwa;
        private string konto;
        private string kodFk;
        private string kodFkMpk;
        /// <summary>
        /// The postal data lives in a separate object. A new Jednostka leaves it null, while
        /// Jednostki.Pobierz always assigns a fresh JednostkaAdres before filling it.
        /// </summary>
        private JednostkaAdres adres;
        public Jednostka()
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
        public string IdMpzMpz
        {
            get
            {
                return idMpzMpz;
            }

            set
            {
                idMpzMpz = value;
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
