/*
 * Defines XML-serializable data classes for payslip lists and their summaries, plus a task-list
 * service that returns its result as an XML string. The payslip classes are plain property bags.
 * They nest header, item groups, payout and extra-amount records, and use rok_miesiac as a
 * year/month pair. Zadania.ListaZadanXML passes the SOAP header's user and password to Pobierz.
 * Pobierz gets a list of config keys from FirmyUzytkownika, decrypts the database password, runs
 * one stored procedure per key and folds the rows into companies and their sections while summing
 * task counts. Any failure in Pobierz reaches the caller only as the Komunikaty text, and
 * ListaZadan leaves out Aplikacja when the summed count is zero.
 */
using System;
using System.Collections.Generic;

namespace brineBex.ListaPlacPasek {
    /// <summary>
    /// Employee header for one payslip. koszty and zus are separate year/month periods, so the cost
    /// period and the contribution period can differ.
    /// </summary>
    public class naglowek {
        private string nr_pracField;
        private pracownik pracownikField;
        private string nazwa_jednostkiField;
        private decimal placa_zasadniczaField;
        private rok_miesiac kosztyField;
        private rok_miesiac zusField;
        public string nr_prac {
            get {
                return nr_pracField;
            }
            set {
                nr_pracField = value;
            }
        }
        public pracownik pracownik {
            get {
                return pracownikField;
            }
            set {
                pracownikField = value;
            }
        }
        public string nazwa_jednostki {
            get {
                return nazwa_jednostkiField;
            }
            set {
                nazwa_jednostkiField = value;
            }
        }
        public decimal placa_zasadnicza {
            get {
                return placa_zasadniczaField;
            }
            set {
                placa_zasadniczaField = value;
            }
        }
        public rok_miesiac koszty {
            get {
                return kosztyField;
            }
            set {
                kosztyField = value;
            }
        }
        public rok_miesiac zus {
            get {
                return zusField;
            }
            set {
                zusField = value;
            }
        }
    }

    public class pracownik {
        private string imieField;
        private string nazwiskoField;
        public string imie {
            get {
                return imieField;
            }
            set {
                imieField = value;
            }
        }
        public string nazwisko {
            get {
                return nazwiskoField;
            }
            set {
                nazwiskoField = value;
            }
        }
    }

    /// <summary>
    /// Summary-level extra amounts. Every member is a decimal with no ShouldSerialize method or
    /// Specified flag, so an amount that is never set is still serialized as 0 rather than left
    /// out.
    /// </summary>
    public class dane_dodatkowe_podsumowania {
        private decimal podstawa_podatkuField;
        private decimal koszty_uzyskaniaField;
        private decimal ulga_w_podatkuField;
        private decimal podstawa_uerField;
        private decimal podstawa_uer_zmniejszona_oField;
        private decimal podstawa_ucField;
        private decimal podstawa_uwField;
        private decimal podstawa_uzField;
        private decimal podstawa_fpField;
        private decimal podstawa_fgspField;
        private decimal podstawa_uz_nienaliczonaField;
        private decimal podstawa_uz_obliczonaField;
        private decimal platnik_skladka_emerytalnaField;
        private decimal platnik_skladka_rentowaField;
        private decimal platnik_skladka_wypadkowaField;
        private decimal platnik_skladka_fpField;
        private decimal platnik_skladka_fgspField;
        private decimal platnik_skladka_zdrowotna_nie_pomniejszonaField;
        private decimal platnik_skladka_zdrowotnaField;
        private decimal platnik_skladka_fepField;
        private decimal budzet_skladka_emerytalnaField;
        private decimal budzet_skladka_rentowaField;
        private decimal budzet_skladka_zdrowotnaField;
        private decimal budzet_podstawa_serField;
        private decimal budzet_podstawa_szField;
        private decimal platnik_skladka_ppk_podsField;
        private decimal platnik_skladka_ppk_dodField;
        private decimal platnik_podstawa_skladka_ppkField;
        private decimal ulga_klasy_sredniejField;
        public decimal podstawa_podatku {
            get {
                return podstawa_podatkuField;
            }
            set {
                podstawa_podatkuField = value;
            }
        }
        public decimal koszty_uzyskania {
            get {
                return koszty_uzyskaniaField;
            }
            set {
                koszty_uzyskaniaField = value;
            }
        }
        public decimal ulga_w_podatku {
            get {
                return ulga_w_podatkuField;
            }
            set {
                ulga_w_podatkuField = value;
            }
        }
        public decimal podstawa_uer {
            get {
                return podstawa_uerField;
            }
            set {
                podstawa_uerField = value;
            }
        }
        public decimal podstawa_uer_zmniejszona_o {
            get {
                return podstawa_uer_zmniejszona_oField;
            }
            set {
                podstawa_uer_zmniejszona_oField = value;
            }
        }
        public decimal podstawa_uc {
            get {
                return podstawa_ucField;
            }
            set {
                podstawa_ucField = value;
            }
        }
        public decimal podstawa_uw {
            get {
                return podstawa_uwField;
            }
            set {
                podstawa_uwField = value;
            }
        }
        public decimal podstawa_uz {
            get {
                return podstawa_uzField;
            }
            set {
                podstawa_uzField = value;
            }
        }
        public decimal podstawa_fp {
            get {
                return podstawa_fpField;
            }
            set {
                podstawa_fpField = value;
            }
        }
        public decimal podstawa_fgsp {
            get {
                return podstawa_fgspField;
            }
            set {
                podstawa_fgspField = value;
            }
        }
        public decimal podstawa_uz_nienaliczona {
            get {
                return podstawa_uz_nienaliczonaField;
            }
            set {
                podstawa_uz_nienaliczonaField = value;
            }
        }
        public decimal podstawa_uz_obliczona {
            get {
                return podstawa_uz_obliczonaField;
            }
            set {
                podstawa_uz_obliczonaField = value;
            }
        }
        public decimal platnik_skladka_emerytalna {
            get {
                return platnik_skladka_emerytalnaField;
            }
            set {
                platnik_skladka_emerytalnaField = value;
            }
        }
        public decimal platnik_skladka_rentowa {
            get {
                return platnik_skladka_rentowaField;
            }
            set {
                platnik_skladka_rentowaField = value;
            }
        }
        public decimal platnik_skladka_wypadkowa {
            get {
                return platnik_skladka_wypadkowaField;
            }
            set {
                platnik_skladka_wypadkowaField = value;
            }
        }
        public decimal platnik_skladka_fp {
            get {
                return platnik_skladka_fpField;
            }
            set {
                platnik_skladka_fpField = value;
            }
        }
        public decimal platnik_skladka_fgsp {
            get {
                return platnik_skladka_fgspField;
            }
            set {
                platnik_skladka_fgspField = value;
            }
        }
        public decimal platnik_skladka_zdrowotna_nie_pomniejszona {
            get {
                return platnik_skladka_zdrowotna_nie_pomniejszonaField;
            }
            set {
                platnik_skladka_zdrowotna_nie_pomniejszonaField = value;
            }
        }
        public decimal platnik_skladka_zdrowotna {
            get {
                return platnik_skladka_zdrowotnaField;
            }
            set {
                platnik_skladka_zdrowotnaField = value;
            }
        }
        public decimal platnik_skladka_fep {
            get {
                return platnik_skladka_fepField;
            }
            set {
                platnik_skladka_fepField = value;
            }
        }
        public decimal platnik_skladka_ppk_pods {
            get {
                return platnik_skladka_ppk_podsField;
            }
            set {
                platnik_skladka_ppk_podsField = value;
            }
        }
        public decimal platnik_skladka_ppk_dod {
            get {
                return platnik_skladka_ppk_dodField;
            }
            set {
                platnik_skladka_ppk_dodField = value;
            }
        }
        public decimal platnik_podstawa_skladka_ppk {
            get {
                return platnik_podstawa_skladka_ppkField;
            }
            set {
                platnik_podstawa_skladka_ppkField = value;
            }
        }
        public decimal ulga_klasy_sredniej {
            get {
                return ulga_klasy_sredniejField;
            }
            set {
                ulga_klasy_sredniejField = value;
            }
        }
        public decimal budzet_skladka_emerytalna {
            get {
                return budzet_skladka_emerytalnaField;
            }
            set {
                budzet_skladka_emerytalnaField = value;
            }
        }
        public decimal budzet_skladka_rentowa {
            get {
                return budzet_skladka_rentowaField;
            }
            set {
                budzet_skladka_rentowaField = value;
            }
        }
        public decimal budzet_skladka_zdrowotna {
            get {
                return budzet_skladka_zdrowotnaField;
            }
            set {
                budzet_skladka_zdrowotnaField = value;
            }
        }
        public decimal budzet_podstawa_ser {
            get {
                return budzet_podstawa_serField;
            }
            set {
                budzet_podstawa_serField = value;
            }
        }
        public decimal budzet_podstawa_sz {
            get {
                return budzet_podstawa_szField;
            }
            set {
                budzet_podstawa_szField = value;
            }
        }
    }

    /// <summary>
    /// Summary payout split into a cash amount and a transfer amount. Nothing here relates the two
    /// to any total.
    /// </summary>
    public class wyplata_podsumowania {
        private decimal gotowkaField;
        private decimal przelewField;
        public decimal gotowka {
            get {
                return gotowkaField;
            }
            set {
                gotowkaField = value;
            }
        }
        public decimal przelew {
            get {
                return przelewField;
            }
            set {
                przelewField = value;
            }
        }
    }

    public class skladnik_podsumowania {
        private string nazwa_skladnika_podsumowaniaField;
        private decimal wartosc_skladnika_podsumowaniaField;
        public string nazwa_skladnika_podsumowania {
            get {
                return nazwa_skladnika_podsumowaniaField;
            }
            set {
                nazwa_skladnika_podsumowaniaField = value;
            }
        }
        public decimal wartosc_skladnika_podsumowania {
            get {
                return wartosc_skladnika_podsumowaniaField;
            }
            set {
                wartosc_skladnika_podsumowaniaField = value;
            }
        }
    }

    /// <summary>
    /// One summary group. razem_podsumowania is stored exactly as the caller sets it and is never
    /// computed from the items. With no XmlArrayItem attribute, each item is written under its type
    /// name, skladnik_podsumowania.
    /// </summary>
    public class pozycja_podsumowania {
        private string nazwa_grupy_podsumowaniaField;
        private skladnik_podsumowania[] skladniki_podsumowaniaField;
        private decimal razem_podsumowaniaField;
        public string nazwa_grupy_podsumowania {
            get {
                return nazwa_grupy_podsumowaniaField;
            }
            set {
                nazwa_grupy_podsumowaniaField = value;
            }
        }
        public skladnik_podsumowania[] skladniki_podsumowania {
            get {
                return skladniki_podsumowaniaField;
            }
            set {
                skladniki_podsumowaniaField = value;
            }
        }
        public decimal razem_podsumowania {
            get {
                return razem_podsumowaniaField;
            }
            set {
                razem_podsumowaniaField = value;
            }
        }
    }

    /// <summary>
    /// Three year/month periods heading a summary: contributions, tax and costs. Each one can be
    /// set independently.
    /// </summary>
    public class naglowek_podsumowania {
        private rok_miesiac naglowek_podsumowania_zusField;
        private rok_miesiac naglowek_podsumowania_podatekField;
        private rok_miesiac naglowek_podsumowania_kosztyField;
        public rok_miesiac naglowek_podsumowania_zus {
            get {
                return naglowek_podsumowania_zusField;
            }
            set {
                naglowek_podsumowania_zusField = value;
            }
        }
        public rok_miesiac naglowek_podsumowania_podatek {
            get {
                return naglowek_podsumowania_podatekField;
            }
            set {
                naglowek_podsumowania_podatekField = value;
            }
        }
        public rok_miesiac naglowek_podsumowania_koszty {
            get {
                return naglowek_podsumowania_kosztyField;
            }
            set {
                naglowek_podsumowania_kosztyField = value;
            }
        }
    }

    /// <summary>
    /// Year and month are held as strings but typed as xs:nonNegativeInteger in XML terms, so
    /// callers should put plain digit strings here.
    /// </summary>
    public class rok_miesiac {
        private string rokField;
        private string miesiacField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string rok {
            get {
                return rokField;
            }
            set {
                rokField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string miesiac {
            get {
                return miesiacField;
            }
            set {
                miesiacField = value;
            }
        }
    }

    /// <summary>
    /// Root of a payslip summary. It combines periods, item groups, payout, extra amounts and the
    /// transfer amount in words. None of these are cross-checked against each other.
    /// </summary>
    public class paski_podsumowanie {
        private naglowek_podsumowania naglowek_podsumowaniaField;
        private pozycja_podsumowania[] pozycje_podsumowaniaField;
        private wyplata_podsumowania wyplata_podsumowaniaField;
        private dane_dodatkowe_podsumowania dane_dodatkowe_podsumowaniaField;
        private string przelew_slownieField;
        public naglowek_podsumowania naglowek_podsumowania {
            get {
                return naglowek_podsumowaniaField;
            }
            set {
                naglowek_podsumowaniaField = value;
            }
        }

        /// <summary>
        /// Names each array entry pozycja_podsumowania. Because IsNullable is false, null entries
        /// in the array are skipped instead of being written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("pozycja_podsumowania", IsNullable=false)]
        public pozycja_podsumowania[] pozycje_podsumowania {
            get {
                return pozycje_podsumowaniaField;
            }
            set {
                pozycje_podsumowaniaField = value;
            }
        }
        public wyplata_podsumowania wyplata_podsumowania {
            get {
                return wyplata_podsumowaniaField;
            }
            set {
                wyplata_podsumowaniaField = value;
            }
        }
        public dane_dodatkowe_podsumowania dane_dodatkowe_podsumowania {
            get {
                return dane_dodatkowe_podsumowaniaField;
            }
            set {
                dane_dodatkowe_podsumowaniaField = value;
            }
        }
        public string przelew_slownie {
            get {
                return przelew_slownieField;
            }
            set {
                przelew_slownieField = value;
            }
        }
    }

    /// <summary>
    /// Per-payslip extra amounts plus three identifiers. As in the summary class, the decimals
    /// default to 0 and are always written.
    /// </summary>
    public class dane_dodatkowe {
        private decimal podstawa_podatkuField;
        private decimal koszty_uzyskaniaField;
        private decimal ulga_w_podatkuField;
        private decimal procent_podatkuField;
        private decimal podstawa_uerField;
        private decimal podstawa_ucField;
        private decimal podstawa_uwField;
        private decimal podstawa_uzField;
        private decimal platnik_skladka_emerytalnaField;
        private decimal platnik_skladka_rentowaField;
        private decimal platnik_skladka_wypadkowaField;
        private decimal platnik_fepField;
        private decimal budzet_podstawa_serField;
        private decimal budzet_podstawa_szField;
        private decimal budzet_skladka_emerytalnaField;
        private decimal budzet_skladka_rentowaField;
        private decimal budzet_skladka_zdrowotnaField;
        private string platnik_nipField;
        private string pracownik_peselField;
        private string oddzial_nfzField;
        private decimal platnik_skladka_zdrowotnaField;
        private decimal platnik_ppk_podsField;
        private decimal platnik_ppk_dodField;
        private decimal platnik_podstawa_ppkField;
        private decimal ulga_klasy_sredniejField;
        public decimal podstawa_podatku {
            get {
                return podstawa_podatkuField;
            }
            set {
                podstawa_podatkuField = value;
            }
        }
        public decimal koszty_uzyskania {
            get {
                return koszty_uzyskaniaField;
            }
            set {
                koszty_uzyskaniaField = value;
            }
        }
        public decimal ulga_w_podatku {
            get {
                return ulga_w_podatkuField;
            }
            set {
                ulga_w_podatkuField = value;
            }
        }
        public decimal procent_podatku {
            get {
                return procent_podatkuField;
            }
            set {
                procent_podatkuField = value;
            }
        }
        public decimal podstawa_uer {
            get {
                return podstawa_uerField;
            }
            set {
                podstawa_uerField = value;
            }
        }
        public decimal podstawa_uc {
            get {
                return podstawa_ucField;
            }
            set {
                podstawa_ucField = value;
            }
        }
        public decimal podstawa_uw {
            get {
                return podstawa_uwField;
            }
            set {
                podstawa_uwField = value;
            }
        }
        public decimal podstawa_uz {
            get {
                return podstawa_uzField;
            }
            set {
                podstawa_uzField = value;
            }
        }
        public decimal platnik_skladka_emerytalna {
            get {
                return platnik_skladka_emerytalnaField;
            }
            set {
                platnik_skladka_emerytalnaField = value;
            }
        }
        public decimal platnik_skladka_rentowa {
            get {
                return platnik_skladka_rentowaField;
            }
            set {
                platnik_skladka_rentowaField = value;
            }
        }
        public decimal platnik_skladka_wypadkowa {
            get {
                return platnik_skladka_wypadkowaField;
            }
            set {
                platnik_skladka_wypadkowaField = value;
            }
        }
        public decimal platnik_fep {
            get {
                return platnik_fepField;
            }
            set {
                platnik_fepField = value;
            }
        }
        public decimal platnik_ppk_pods {
            get {
                return platnik_ppk_podsField;
            }
            set {
                platnik_ppk_podsField = value;
            }
        }
        public decimal platnik_ppk_dod {
            get {
                return platnik_ppk_dodField;
            }
            set {
                platnik_ppk_dodField = value;
            }
        }
        public decimal platnik_podstawa_ppk {
            get {
                return platnik_podstawa_ppkField;
            }
            set {
                platnik_podstawa_ppkField = value;
            }
        }
        public decimal ulga_klasy_sredniej {
            get {
                return ulga_klasy_sredniejField;
            }
            set {
                ulga_klasy_sredniejField = value;
            }
        }
        public decimal budzet_podstawa_ser {
            get {
                return budzet_podstawa_serField;
            }
            set {
                budzet_podstawa_serField = value;
            }
        }
        public decimal budzet_podstawa_sz {
            get {
                return budzet_podstawa_szField;
            }
            set {
                budzet_podstawa_szField = value;
            }
        }
        public decimal budzet_skladka_emerytalna {
            get {
                return budzet_skladka_emerytalnaField;
            }
            set {
                budzet_skladka_emerytalnaField = value;
            }
        }
        public decimal budzet_skladka_rentowa {
            get {
                return budzet_skladka_rentowaField;
            }
            set {
                budzet_skladka_rentowaField = value;
            }
        }
        public decimal budzet_skladka_zdrowotna {
            get {
                return budzet_skladka_zdrowotnaField;
            }
            set {
                budzet_skladka_zdrowotnaField = value;
            }
        }
        public string platnik_nip {
            get {
                return platnik_nipField;
            }
            set {
                platnik_nipField = value;
            }
        }

        /// <summary>
        /// The identifier is kept as a string, which keeps any leading zeros, while the XML type is
        /// declared as a non-negative integer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string pracownik_pesel {
            get {
                return pracownik_peselField;
            }
            set {
                pracownik_peselField = value;
            }
        }
        public string oddzial_nfz {
            get {
                return oddzial_nfzField;
            }
            set {
                oddzial_nfzField = value;
            }
        }
        public decimal platnik_skladka_zdrowotna {
            get {
                return platnik_skladka_zdrowotnaField;
            }
            set {
                platnik_skladka_zdrowotnaField = value;
            }
        }
    }

    /// <summary>
    /// Per-payslip payout: the account text plus the cash and transfer amounts.
    /// </summary>
    public class wyplata {
        private string rachunekField;
        private decimal gotowkaField;
        private decimal przelewField;
        public string rachunek {
            get {
                return rachunekField;
            }
            set {
                rachunekField = value;
            }
        }
        public decimal gotowka {
            get {
                return gotowkaField;
            }
            set {
                gotowkaField = value;
            }
        }
        public decimal przelew {
            get {
                return przelewField;
            }
            set {
                przelewField = value;
            }
        }
    }

    public class skladnik {
        private string nazwa_skladnikaField;
        private decimal wartosc_skladnikaField;
        public string nazwa_skladnika {
            get {
                return nazwa_skladnikaField;
            }
            set {
                nazwa_skladnikaField = value;
            }
        }
        public decimal wartosc_skladnika {
            get {
                return wartosc_skladnikaField;
            }
            set {
                wartosc_skladnikaField = value;
            }
        }
    }

    /// <summary>
    /// One payslip group. razem is set by the caller, not summed from skladniki here.
    /// </summary>
    public class pozycja {
        private string nazwa_grupyField;
        private skladnik[] skladnikiField;
        private decimal razemField;
        public string nazwa_grupy {
            get {
                return nazwa_grupyField;
            }
            set {
                nazwa_grupyField = value;
            }
        }

        /// <summary>
        /// Each item is written as a skladnik element, and null items are omitted.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("skladnik", IsNullable=false)]
        public skladnik[] skladniki {
            get {
                return skladnikiField;
            }
            set {
                skladnikiField = value;
            }
        }
        public decimal razem {
            get {
                return razemField;
            }
            set {
                razemField = value;
            }
        }
    }
}  // namespace brineBex.ListaPlacPasek

namespace eZadania {
    #region whole app
    /// <summary>
    /// Top-level application record. nazwa and liczbaZadan are XML attributes, and liczbaZadan
    /// holds the total that Pobierz sums across all sections.
    /// </summary>
    [System.Serializable()]
    public class Aplikacja {
        [System.Xml.Serialization.XmlAttribute]
        public string nazwa { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public Int32 liczbaZadan { get; set; }
        /// <summary>
        /// XmlElement on a list property writes each company inline as a repeated Firma element,
        /// with no wrapping Firmy element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Firma")]
        public Firmy Firmy { get; set; }
    }

    /// <summary>
    /// SOAP header carrying the caller's credentials. Only Uzytkownik and Haslo are read by
    /// ListaZadanXML; IP is not used in this code.
    /// </summary>
    public class eZadaniaNaglowek:System.Web.Services.Protocols.SoapHeader{
        public string Uzytkownik;
        public string Haslo;
        public string IP;       
    }
    #endregion

    #region firma
    [Serializable()]
    public class Firma {
        [System.Xml.Serialization.XmlAttribute]
        public string idSynorix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string nip { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string nazwaSkrocona { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string nazwaPelna { get; set; }

        /// <summary>
        /// Without XmlElement, the sections are written inside a Sekcje wrapper element, with one
        /// Sekcja child for each entry.
        /// </summary>
        public Sekcje Sekcje { get; set; }
    }
    /// <summary>
    /// Inheriting List&lt;Firma&gt; lets XmlSerializer treat the type as a collection of Firma
    /// items.
    /// </summary>
    [Serializable()]
    public class Firmy : List<Firma> {
    }
    #endregion

    #region sekcja

    [Serializable()]
    public class Sekcja {
        [System.Xml.Serialization.XmlAttribute]
        public string nazwa { get; set; }

        [System.Xml.Serialization.XmlAttribute]
        public Int32 liczbaZadan { get; set; }

        /// <summary>
        /// Holds the URL that Pobierz builds from a database column and the Base64-encoded LINK
        /// value.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string link { get; set; }
    }

    [Serializable()]
    public class Sekcje : List<Sekcja> {
    }

    #endregion

    /// <summary>
    /// Response root, serialized as the eZadania element. It carries either the application data or
    /// the error text in Komunikaty, or both when the count is zero.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlRoot(ElementName = "eZadania", IsNullable = false)]
    public class ListaZadan {
        private Aplikacja _Aplikacja;

        public String Komunikaty { get; set; }

        public Aplikacja Aplikacja {
            get { return _Aplikacja; }
            set { _Aplikacja = value; }
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeAplikacja by naming convention. For example, if two
        /// sections both have 0 tasks, liczbaZadan is 0, so the Aplikacja element is dropped and
        /// only Komunikaty can appear.
        /// </summary>
        public bool ShouldSerializeAplikacja() {
            return (_Aplikacja != null && _Aplikacja.liczbaZadan > 0);
        }

    }

    public class Zadania {
        /// <summary>
        /// Never lets an exception from Pobierz escape. A null header also fails inside the try
        /// block, and its message ends up in Komunikaty. On failure Aplikacja stays null, so the
        /// XML holds only the message.
        /// </summary>
        public static string ListaZadanXML(eZadaniaNaglowek naglowek) {

            string komunikaty = null;
            Aplikacja __aplikacja=null;

            try {
                __aplikacja = Pobierz(naglowek.Uzytkownik, naglowek.Haslo, true);
            }
            catch (Exception ex) {
                // Only the message is kept, so the inner exception and stack trace are not passed
                // to the caller.
                komunikaty = ex.Message;
            }


            ListaZadan ret = new ListaZadan {
                Aplikacja = __aplikacja,
                Komunikaty = komunikaty
            };
            // Serializes the response with UTF-8 encoding and returns the resulting string as the
            // call's result.
            return SYNORIX.Klient.WebService.Uzytki.ObiektDoXmlWithEncoding(typeof(ListaZadan), ret, System.Text.Encoding.UTF8);
        }
        /// <summary>
        /// Throws on any authorization, password or database error. Callers other than
        /// ListaZadanXML must handle that themselves. The result merges rows from every database
        /// into one Aplikacja.
        /// </summary>
        public static Aplikacja Pobierz(string userLogin, string userPasswd, bool sprawdzacDateWaznosci) {
            // Each element's ToString() is later used as an AppSettings key for that database's
            // connection-string prefix.
            System.Collections.ArrayList firmy =brineBex.FirmyUzytkownika.AutoryzujWLDAP(userLogin,userPasswd, sprawdzacDateWaznosci);
            //uwaga odczytane hasło powinno ulec dekryptacji
            string haslo_do_bazy = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];
            string haslo_do_bazyJawne = "";
            // A decryption failure is rethrown with the full ex.ToString() text, so the original
            // type and stack end up in the message, and from there in Komunikaty.
            try {
                haslo_do_bazyJawne = SzyfrowanieHasel.DeszyfrujHaslo(haslo_do_bazy);
            } catch (Exception ex) {
                throw new Exception("Błąd podczas odczytu hasła bazy: " + ex.ToString());
            }

            // One command object is reused for every database. Its single parameter is bound once,
            // and only Connection changes on each pass of the loop.
            System.Data.SqlClient.SqlCommand cmdA = new System.Data.SqlClient.SqlCommand();
            cmdA.CommandText = "dbo.EZADANIA_ZADANIA_LIST";
            cmdA.CommandType = System.Data.CommandType.StoredProcedure;
            cmdA.Parameters.Add("@P_LOGIN", System.Data.SqlDbType.VarChar, 256);
            cmdA.Parameters["@P_LOGIN"].Value = userLogin;
            
            // The count starts at 0 and only grows as rows are read. With an empty key list, the
            // result has no companies and a count of 0.
            Aplikacja aplikacja = new Aplikacja {
                nazwa = "Kadry i Płace",
                liczbaZadan = 0,
                Firmy = new Firmy()
            };

            // Shared across all databases, so the same company ID returned by two databases
            // becomes one Firma that collects the sections from both.
            Dictionary<string, Firma> ___id_firm = new Dictionary<string, Firma>();

            for (int n = 0; n < firmy.Count; n++) {
                // The login is appended directly after the configured text, so that setting must
                // end where a value is expected. A missing key gives null, which concatenates as
                // an empty string.
                cmdA.Connection = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.AppSettings[firmy[n].ToString()] + WartoscPolaczenia(userLogin) + ";packet size=4096;persist security info=True;password=" + haslo_do_bazyJawne);
                
                // Tracks whether this pass opened the connection, so that only a connection it
                // opened is closed in finally. A newly created connection starts closed, so here
                // it is opened on every pass.
                bool otwor = false;
                try {
                    if (cmdA.Connection.State != System.Data.ConnectionState.Open) {
                        cmdA.Connection.Open();
                        otwor = true;
                    }
                    System.Data.SqlClient.SqlDataReader rdrA = cmdA.ExecuteReader();
                    Firma f = new Firma();
                    while (rdrA.Read()) {

                        // IDs are upper-cased before lookup, so "ab" and "AB" from different rows
                        // or databases merge into one company.
                        string idFirmy = rdrA["ID_FIRMY"].ToString().ToUpper();
                        if (!___id_firm.ContainsKey(idFirmy)) {
                            f = new Firma();
                            // The company's attributes come only from the first row seen for that
                            // ID. Later rows for the same ID only add sections.
                            f.idSynorix = rdrA["FIRMA_SYNORIX"] == DBNull.Value ? null : rdrA["FIRMA_SYNORIX"].ToString();
                            f.nazwaPelna = rdrA["FIRMA_NAZWA_PELNA"] == DBNull.Value ? null : rdrA["FIRMA_NAZWA_PELNA"].ToString();
                            f.nazwaSkrocona = rdrA["FIRMA_NAZWA_SKR"] == DBNull.Value ? null : rdrA["FIRMA_NAZWA_SKR"].ToString();
                            f.nip = rdrA["FIRMA_NIP"] == DBNull.Value ? null : rdrA["FIRMA_NIP"].ToString();
                            f.Sekcje = new Sekcje();

                            ___id_firm.Add(idFirmy, f);
                            aplikacja.Firmy.Add(f);
                        } else {
                            f = ___id_firm[idFirmy];
                        }

                        Sekcja s = new Sekcja();
                        // A NULL count counts as 0 tasks, both for the section and for the total.
                        s.liczbaZadan = rdrA["LICZBA_WNIOSKOW"] == DBNull.Value ? 0 : Convert.ToInt32(rdrA["LICZBA_WNIOSKOW"]);
                        // LINK is UTF-8 encoded, converted to Base64 and then URL-encoded, because
                        // Base64 can contain '+', '/' and '='. For example, "a" becomes "YQ==",
                        // which becomes "YQ%3d%3d" in the PARAMETRY value.
                        s.link = rdrA["ADRES_STRONY_ZENDERIO"].ToString() + "?PARAMETRY=" + System.Web.HttpUtility.UrlEncode(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(rdrA["LINK"].ToString())));
                        s.nazwa = rdrA["NAZWA"] == DBNull.Value ? null : rdrA["NAZWA"].ToString();
                        f.Sekcje.Add(s);

                        // Every section adds its count, so the total equals the sum over all
                        // sections in all databases.
                        aplikacja.liczbaZadan += s.liczbaZadan;
                    }
                } catch (Exception ex) {
                    // Adds the database name to the message, or "brak" when it is null, and keeps
                    // the original as the inner exception. The throw stops the loop, so later
                    // databases are not queried.
                    throw new Exception(ex.Message + " (Baza:" + (cmdA.Connection.Database ?? "brak") + ")", ex);
                }
                finally {
                    // Runs on both success and failure. The reader is not closed separately, so
                    // closing the connection is what ends it.
                    if (otwor) {
                        cmdA.Connection.Close();
                    }
                }
            }
            return aplikacja;
        }

        /// <summary>
        /// Prepares a value for insertion into a connection string. It returns the value unchanged
        /// when it is null, contains none of ; " ' = { }, and has no leading or trailing
        /// whitespace. Otherwise it wraps the value in double quotes and doubles any inner double
        /// quotes, so "jan;x" becomes "\"jan;x\"" and a"b becomes "\"a\"\"b\"".
        /// </summary>
        private static string WartoscPolaczenia(string wartosc) {
            if (wartosc == null || (wartosc.IndexOfAny(new[] { ';', '"', '\'', '=', '{', '}' }) < 0 && wartosc.Trim() == wartosc)) {
                return wartosc;
            }
            return "\"" + wartosc.Replace("\"", "\"\"") + "\"";
        }
    }
}
