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
}
