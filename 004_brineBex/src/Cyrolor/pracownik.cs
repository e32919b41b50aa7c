/*
 * Holds one employee record as plain string properties, plus a list of Adres objects and a list of
 * superior identifiers, in a shape that XmlSerializer can read and write. Nothing here validates
 * or converts values: dates, tax numbers and identifiers are stored as given, and every field
 * starts as null. The Przelozeni property writes its strings as one Przelozony element per entry
 * inside a Przelozeni wrapper. Both classes keep public parameterless constructors so the
 * serializer can create them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml.Serialization;

namespace Cyrolor
{
    /// <summary>
    /// Serializable lets the runtime serializers copy the object; XmlSerializer ignores this
    /// attribute and works only from the public read-write properties below.
    /// </summary>
    [Serializable]
    public class Pracownik
    {
        /// <summary>
        /// Both identifiers are raw strings with no format or uniqueness check, so any comparison
        /// or matching is left to the caller.
        /// </summary>
        private string idKthAltFirmy;
        private string idKthAlt;

        private string synorix;
        private string imie;
        private string nazwisko;
        private string login;
        private string email;
        private string stanowisko;
        private string pion;
        private string mpk;
        private string mpz;
        private string kontoKosztowe;
        private string nazwaUmowy;
        /// <summary>
        /// PESEL and NIP stay strings, which keeps the leading zeros a numeric type would drop;
        /// their length and checksum are not checked here.
        /// </summary>
        private string pesel;
        private string nip;
        /// <summary>
        /// The three dates are unparsed strings, so any format the producer writes is stored as is;
        /// an empty or malformed date only fails where some consumer parses it.
        /// </summary>
        private string dataUrodzenia;
        private string dataRozpoczecia;
        private string dataZakonczenia;
        private string plec;
        private string numerDt;

        /// <summary>
        /// Starts as null, not as an empty list, so code that reads Adresy must handle null until
        /// something assigns a list.
        /// </summary>
        private List<Adres> adresy;
        private Przelozeni przelozeni;

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object during
        /// deserialization; it leaves every field null.
        /// </summary>
        public Pracownik()
        {

        }

        public string IdKthAltFirmy
        {
            get
            {
                return this.idKthAltFirmy;
            }
            set
            {
                this.idKthAltFirmy = value;
            }
        }

        public string IdKthAlt
        {
            get
            {
                return this.idKthAlt;
            }
            set
            {
                this.idKthAlt = value;
            }
        }

        public string Synorix
        {
            get
            {
                return this.synorix;
            }
            set
            {
                this.synorix = value;
            }
        }

        public string Imie
        {
            get
            {
                return this.imie;
            }
            set
            {
                this.imie = value;
            }
        }

        public string Nazwisko
        {
            get
            {
                return this.nazwisko;
            }
            set
            {
                this.nazwisko = value;
            }
        }

        public string Login
        {
            get
            {
                return this.login;
            }
            set
            {
                this.login = value;
            }
        }

        public string Email
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }


        public string Stanowisko
        {
            get
            {
                return this.stanowisko;
            }
            set
            {
                this.stanowisko = value;
            }
        }
        public string Pion
        {
            get
            {
                return this.pion;
            }
            set
            {
                this.pion = value;
            }
        }

        public string Mpk
        {
            get
            {
                return this.mpk;
            }
            set
            {
                this.mpk = value;
            }
        }

        public string Mpz
        {
            get
            {
                return this.mpz;
            }
            set
            {
                this.mpz = value;
            }
        }

        public string KontoKosztowe
        {
            get
            {
                return this.kontoKosztowe;
            }
            set
            {
                this.kontoKosztowe = value;
            }
        }

        public string NazwaUmowy
        {
            get
            {
                return this.nazwaUmowy;
            }
            set
            {
                this.nazwaUmowy = value;
            }
        }

        public string Pesel
        {
            get
            {
                return this.pesel;
            }
            set
            {
                this.pesel = value;
            }
        }

        public string Nip
        {
            get
            {
                return this.nip;
            }
            set
            {
                this.nip = value;
            }
        }

        public string DataUrodzenia
        {
            get
            {
                return this.dataUrodzenia;
            }
            set
            {
                this.dataUrodzenia = value;
            }
        }

        public string DataRozpoczecia
        {
            get
            {
                return this.dataRozpoczecia;
            }
            set
            {
                this.dataRozpoczecia = value;
            }
        }

        public string DataZakonczenia
        {
            get
            {
                return this.dataZakonczenia;
            }
            set
            {
                this.dataZakonczenia = value;
            }
        }

        public string Plec
        {
            get
            {
                return this.plec;
            }
            set
            {
                this.plec = value;
            }
        }

        public string NumerDt
        {
            get
            {
                return this.numerDt;
            }
            set
            {
                this.numerDt = value;
            }
        }

        public List<Adres> Adresy
        {
            get
            {
                return this.adresy;
            }
            set
            {
                this.adresy = value;
            }
        }

        /// <summary>
        /// XmlArray names the wrapper element Przelozeni and XmlArrayItem names each entry
        /// Przelozony, so two superiors become one Przelozeni element with two Przelozony children
        /// instead of the default string item elements.
        /// </summary>
        [XmlArray("Przelozeni")]
        [XmlArrayItem("Przelozony")]
        public Przelozeni Przelozeni
        {
            get
            {
                return this.przelozeni;
            }
            set
            {
                this.przelozeni = value;
            }
        }
    }


    /// <summary>
    /// A named subclass of List&lt;string&gt; that adds no members; XmlSerializer handles it as an
    /// ordinary collection of strings.
    /// </summary>
    public class Przelozeni : List<string>
    {
        /// <summary>
        /// Kept for XmlSerializer, which must create the collection before it adds the deserialized
        /// items.
        /// </summary>
        public Przelozeni()
        {

        }
    }
}
