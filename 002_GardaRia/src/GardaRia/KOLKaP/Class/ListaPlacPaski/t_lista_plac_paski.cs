using System;
using System.Xml.Serialization;

namespace GardaRia.KOLKaP.Class.ListaPlacPaski {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("lista_plac_paski", Namespace="http://tempuri.org/ListaPlacPaski.xsd", IsNullable=false)]
    public class t_lista_plac_paski {
        
        private string idField;
        
        private string nazwaField;
        
        private t_pasek[] paskiField;
        
        private t_paski_podsumowanie paski_podsumowanieField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string nazwa {
            get {
                return this.nazwaField;
            }
            set {
                this.nazwaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("pasek", IsNullable=false)]
        public t_pasek[] paski {
            get {
                return this.paskiField;
            }
            set {
                this.paskiField = value;
            }
        }
        
        /// <remarks/>
        public t_paski_podsumowanie paski_podsumowanie {
            get {
                return this.paski_podsumowanieField;
            }
            set {
                this.paski_podsumowanieField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_pasek {
        
        private string id_paskaField;
        
        private string id_umowyField;
        
        private string id_pracownikaField;
        
        private t_naglowek naglowekField;
        
        private t_pozycja[] pozycjeField;
        
        private t_wyplata wyplataField;
        
        private t_dane_dodatkowe dane_dodatkoweField;
        
        /// <remarks/>
        public string id_paska {
            get {
                return this.id_paskaField;
            }
            set {
                this.id_paskaField = value;
            }
        }
        
        /// <remarks/>
        public string id_umowy {
            get {
                return this.id_umowyField;
            }
            set {
                this.id_umowyField = value;
            }
        }
        
        /// <remarks/>
        public string id_pracownika {
            get {
                return this.id_pracownikaField;
            }
            set {
                this.id_pracownikaField = value;
            }
        }
        
        /// <remarks/>
        public t_naglowek naglowek {
            get {
                return this.naglowekField;
            }
            set {
                this.naglowekField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("pozycja", IsNullable=false)]
        public t_pozycja[] pozycje {
            get {
                return this.pozycjeField;
            }
            set {
                this.pozycjeField = value;
            }
        }
        
        /// <remarks/>
        public t_wyplata wyplata {
            get {
                return this.wyplataField;
            }
            set {
                this.wyplataField = value;
            }
        }
        
        /// <remarks/>
        public t_dane_dodatkowe dane_dodatkowe {
            get {
                return this.dane_dodatkoweField;
            }
            set {
                this.dane_dodatkoweField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_naglowek {
        
        private string nr_pracField;
        
        private t_pracownik pracownikField;
        
        private string nazwa_jednostkiField;
        
        private decimal placa_zasadniczaField;
        
        private t_rok_miesiac kosztyField;
        
        private t_rok_miesiac zusField;
        
        /// <remarks/>
        public string nr_prac {
            get {
                return this.nr_pracField;
            }
            set {
                this.nr_pracField = value;
            }
        }
        
        /// <remarks/>
        public t_pracownik pracownik {
            get {
                return this.pracownikField;
            }
            set {
                this.pracownikField = value;
            }
        }
        
        /// <remarks/>
        public string nazwa_jednostki {
            get {
                return this.nazwa_jednostkiField;
            }
            set {
                this.nazwa_jednostkiField = value;
            }
        }
        
        /// <remarks/>
        public decimal placa_zasadnicza {
            get {
                return this.placa_zasadniczaField;
            }
            set {
                this.placa_zasadniczaField = value;
            }
        }
        
        /// <remarks/>
        public t_rok_miesiac koszty {
            get {
                return this.kosztyField;
            }
            set {
                this.kosztyField = value;
            }
        }
        
        /// <remarks/>
        public t_rok_miesiac zus {
            get {
                return this.zusField;
            }
            set {
                this.zusField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_pracownik {
        
        public string imie { get; set; }
        public string nazwisko { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_rok_miesiac {
        
        public string rok { get; set; }
        public string miesiac { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_pozycja {
        
        public string nazwa_grupy { get; set; }
        public decimal razem { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("skladnik", IsNullable=false)]
        public t_skladnik[] skladniki { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_skladnik {
        
        public string nazwa_skladnika { get; set; }
        public decimal wartosc_skladnika { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_wyplata {
        
        public string rachunek { get; set; }
        public decimal gotowka { get; set; }
        public decimal przelew { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_dane_dodatkowe {
        
        public decimal podstawa_podatku { get; set; }
        public decimal koszty_uzyskania { get; set; }
        public decimal ulga_w_podatku { get; set; }
        public decimal ulga_klasy_sredniej { get; set; }
        public decimal procent_podatku { get; set; }
        public decimal podstawa_uer { get; set; }
        public decimal podstawa_uc { get; set; }
        public decimal podstawa_uw { get; set; }
        public decimal podstawa_uz { get; set; }
        public decimal platnik_skladka_emerytalna { get; set; }
        public decimal platnik_skladka_rentowa { get; set; }
        public decimal platnik_skladka_wypadkowa { get; set; }
        public decimal platnik_skladka_zdrowotna { get; set; }
        public decimal platnik_fep { get; set; }
        public decimal platnik_ppk_pods { get; set; }
        public decimal platnik_ppk_dod { get; set; }
        public decimal platnik_podstawa_ppk { get; set; }
        public decimal budzet_podstawa_ser { get; set; }
        public decimal budzet_podstawa_sz { get; set; }
        public decimal budzet_skladka_emerytalna { get; set; }
        public decimal budzet_skladka_rentowa { get; set; }
        public decimal budzet_skladka_zdrowotna { get; set; }
        public string platnik_nip { get; set; }
        public string pracownik_pesel { get; set; }
        public string oddzial_nfz { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_paski_podsumowanie {
        
        public t_naglowek_podsumowania naglowek_podsumowania { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("pozycja_podsumowania", IsNullable=false)]
        public t_pozycja_podsumowania[] pozycje_podsumowania { get; set; }
        public t_wyplata_podsumowania wyplata_podsumowania { get; set; }
        public t_dane_dodatkowe_podsumowania dane_dodatkowe_podsumowania { get; set; }
        public string przelew_slownie { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_naglowek_podsumowania {
        
        public t_rok_miesiac naglowek_podsumowania_zus { get; set; }
        public t_rok_miesiac naglowek_podsumowania_podatek { get; set; }
        public t_rok_miesiac naglowek_podsumowania_koszty { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_pozycja_podsumowania {
        
        public string nazwa_grupy_podsumowania { get; set; }
        public decimal razem_podsumowania { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute("skladnik_podsumowania", IsNullable=false)]
        public t_skladnik_podsumowania[] skladniki_podsumowania { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_skladnik_podsumowania {
        
        public string nazwa_skladnika_podsumowania { get; set; }
        public decimal wartosc_skladnika_podsumowania { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_wyplata_podsumowania {
        
        public decimal gotowka { get; set; }
        public decimal przelew { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/ListaPlacPaski.xsd")]
    public class t_dane_dodatkowe_podsumowania {
        
        public decimal podstawa_podatku { get; set; }
        public decimal koszty_uzyskania { get; set; }
        public decimal ulga_w_podatku { get; set; }
        public decimal ulga_klasy_sredniej { get; set; }
        public decimal podstawa_uer { get; set; }
        public decimal podstawa_uer_zmniejszona_o { get; set; }
        public decimal podstawa_uc { get; set; }
        public decimal podstawa_uw { get; set; }
        public decimal podstawa_uz { get; set; }
        public decimal podstawa_fp { get; set; }
        public decimal podstawa_fgsp { get; set; }
        public decimal podstawa_uz_nienaliczona { get; set; }
        public decimal podstawa_uz_obliczona { get; set; }
        public decimal platnik_skladka_emerytalna { get; set; }
        public decimal platnik_skladka_rentowa { get; set; }
        public decimal platnik_skladka_wypadkowa { get; set; }
        public decimal platnik_skladka_fp { get; set; }
        public decimal platnik_skladka_fgsp { get; set; }
        public decimal platnik_skladka_zdrowotna_nie_pomniejszona { get; set; }
        public decimal platnik_skladka_zdrowotna { get; set; }
        public decimal platnik_skladka_fep { get; set; }
        public decimal platnik_skladka_ppk_pods { get; set; }
        public decimal platnik_skladka_ppk_dod { get; set; }
        public decimal platnik_podstawa_skladka_ppk { get; set; }
        public decimal budzet_podstawa_ser { get; set; }
        public decimal budzet_podstawa_sz { get; set; }
        public decimal budzet_skladka_emerytalna { get; set; }
        public decimal budzet_skladka_rentowa { get; set; }
        public decimal budzet_skladka_zdrowotna { get; set; }
    }
}
