namespace GardaRia.KOLKaP {
    using System;

    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DsZatrudnienie")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DsZatrudnienie : global::System.Data.DataSet {
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AK_ZATRUDNIENIE_LISTDataTable : global::System.Data.TypedTableBase<AK_ZATRUDNIENIE_LISTRow> {
            private global::System.Data.DataColumn columnID_WNIOSKU;
            
            private global::System.Data.DataColumn columnNAZWA_SKR;
            
            private global::System.Data.DataColumn columnNAZWA_PELNA_1;
            
            private global::System.Data.DataColumn columnNAZWA_PELNA_2;
            
            private global::System.Data.DataColumn columnIMIE;
            
            private global::System.Data.DataColumn columnNAZWISKO;
            
            private global::System.Data.DataColumn columnNIP;
            
            private global::System.Data.DataColumn columnREGON;
            
            private global::System.Data.DataColumn columnPESEL;
            
            private global::System.Data.DataColumn columnLOGIN;
            
            private global::System.Data.DataColumn columnEMAIL;
            
            private global::System.Data.DataColumn columnDATA_ZATRUDNIENIA;
            
            private global::System.Data.DataColumn columnDATA_WYPELNIENIA;
            
            private global::System.Data.DataColumn columnID_WYPELNIAJACEGO;
            
            private global::System.Data.DataColumn columnDATA_AKCEPTACJI;
            
            private global::System.Data.DataColumn columnID_AKCEPTUJACEGO;
            
            private global::System.Data.DataColumn columnDATA_AKCEPTACJI_OSTAT;
            
            private global::System.Data.DataColumn columnID_AKCEPTUJACEGO_OSTAT;
            
            private global::System.Data.DataColumn columnID_OKRESU;
            
            private global::System.Data.DataColumn columnID_STANOWISKA;
            
            private global::System.Data.DataColumn columnID_FIRMY;
            
            private global::System.Data.DataColumn columnID_MPZ;
            
            private global::System.Data.DataColumn columnNAZWA_OKRESU;
            
            private global::System.Data.DataColumn columnWYPELNIAJACY;
            
            private global::System.Data.DataColumn columnAKCEPTUJACY;
            
            private global::System.Data.DataColumn columnAKCEPTUJACY_OSTAT;
            
            private global::System.Data.DataColumn columnID_UMOWY_SLOWNIK;
            
            private global::System.Data.DataColumn columnNAZWA_UMOWY;
            
            private global::System.Data.DataColumn columnFAKTURA;
            
            private global::System.Data.DataColumn columnNAZWA_STANOWISKA;
            
            private global::System.Data.DataColumn columnID_ADRESU;
            
            private global::System.Data.DataColumn columnPLEC;
            
            private global::System.Data.DataColumn columnOBYWATELSTWO;
            
            private global::System.Data.DataColumn columnTYP_OBYWATELSTWA;
            
            private global::System.Data.DataColumn columnID_PRAWA;
            
            private global::System.Data.DataColumn columnID_UMOWY;
            
            private global::System.Data.DataColumn columnID_OKRESU_UMOWY;
            
            private global::System.Data.DataColumn columnID_DOKUMENTU_VAT;
            
            private global::System.Data.DataColumn columnNR_ZASWIADCZENIA_NIP;
            
            private global::System.Data.DataColumn columnDATA_ZASWIADCZENIA_NIP;
            
            private global::System.Data.DataColumn columnWYNAGRODZENIE;
            
            private global::System.Data.DataColumn columnID_URZEDU_SKARBOWEGO;
            
            private global::System.Data.DataColumn columnNAZWA_URZEDU_SKARBOWEGO;
            
            private global::System.Data.DataColumn columnNR_ZASW_DZIAL_GOSP;
            
            private global::System.Data.DataColumn columnWYDAJACY_ZASW_DZIAL_GOSP;
            
            private global::System.Data.DataColumn columnDATA_DODANIA_PRACOWNIKA;
            
            private global::System.Data.DataColumn columnDATA_PODPISANIA;
            
            private global::System.Data.DataColumn columnDATA_ANULOWANIA;
            
            private global::System.Data.DataColumn columnID_MIEJSCA_PRZECHOW;
            
            private global::System.Data.DataColumn columnNAZWA_MIEJSCA_PRZECHOW;
            
            private global::System.Data.DataColumn columnDODAJ_AUTOMATYCZNIE_WWW;
            
            private global::System.Data.DataColumn columnDATA_WYDRUKOWANIA;
            
            private global::System.Data.DataColumn columnDATA_WPROWADZENIA;
            
            private global::System.Data.DataColumn columnWPROWADZAJACY;
            
            private global::System.Data.DataColumn columnDATA_OD_UMOWY;
            
            private global::System.Data.DataColumn columnDRUKUJ_ZAKRES_OBOW_WWW;
            
            private global::System.Data.DataColumn columnKJ;
            
            private global::System.Data.DataColumn columnPRAWNIK;
            
            private global::System.Data.DataColumn columnPZ;
            
            private global::System.Data.DataColumn columnZARZAD;
            
            private global::System.Data.DataColumn columnDO_OPINII_PRAWNIKA_WWW;
            
            private global::System.Data.DataColumn columnID_KTH_ALT;
            
            private global::System.Data.DataColumn columnPRACA;
            
            private global::System.Data.DataColumn columnZLECENIE;
            
            private global::System.Data.DataColumn columnDATA_REALIZACJI;
            
            private global::System.Data.DataColumn columnREALIZUJACY;
            
            private global::System.Data.DataColumn columnID_PRACOWNIKA;
            
            private global::System.Data.DataColumn columnDZIELO;
            
            private global::System.Data.DataColumn columnPIT11_8B;
            
            private global::System.Data.DataColumn columnZAKRES_PRAC;
            
            private global::System.Data.DataColumn columnINNE_POSTANOWIENIA;
            
            private global::System.Data.DataColumn columnID_UMOWY_POPRZEDNIEJ;
            
            private global::System.Data.DataColumn columnSTATUS;
            
            private global::System.Data.DataColumn columnDATA_ROZPOCZECIA_DZIALALNOSCI;
            
            private global::System.Data.DataColumn columnDATA_PODPISANIA_UMOWA;
            
            private global::System.Data.DataColumn columnID_ETATU;
            
            private global::System.Data.DataColumn columnNAZWA_ETATU;
            
            private global::System.Data.DataColumn columnPAK;
            
            private global::System.Data.DataColumn columnDATA_AKCEPTACJI_KJ_WYSWIETL;
            
            private global::System.Data.DataColumn columnAKCEPTUJACY_KJ_WYSWIETL;
            
            private global::System.Data.DataColumn columnDATA_AKCEPTACJI_PZ_ZA_WYSWIETL;
            
            private global::System.Data.DataColumn columnAKCEPTUJACY_PZ_ZA_WYSWIETL;
            
            private global::System.Data.DataColumn columnID_KONTRAHENTA;
            
            private global::System.Data.DataColumn columnDATA_WYDRUKOWANIA_RACHUNKU;
            
            private global::System.Data.DataColumn columnDATA_ROZLICZENIA;
            
            private global::System.Data.DataColumn columnKWOTA_WYDRUK;
            
            private global::System.Data.DataColumn columnDATA_ZMIANY_KWOTY;
            
            private global::System.Data.DataColumn columnID_SCHEMATU;
            
            private global::System.Data.DataColumn columnID_STANOWISKA_APLIKACJI;
            
            private global::System.Data.DataColumn columnID_MPZ_PRAW;
            
            private global::System.Data.DataColumn columnADRES_INNY;
            
            private global::System.Data.DataColumn columnKONTYNUACJA;
            
            private global::System.Data.DataColumn columnTELEFON;
            
            private global::System.Data.DataColumn columnTELEFON_MODEM;
            
            private global::System.Data.DataColumn columnKILOMETRY;
            
            private global::System.Data.DataColumn columnADRES_DO_DORECZEN_INNY;
            
            private global::System.Data.DataColumn columnINNE_POSTANOWIENIA_OBOWIAZKOWE;
            
            private global::System.Data.DataColumn columnDATA_OCENY_OD;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnID_WNIOSKU = base.Columns["ID_WNIOSKU"];
                this.columnNAZWA_SKR = base.Columns["NAZWA_SKR"];
                this.columnNAZWA_PELNA_1 = base.Columns["NAZWA_PELNA_1"];
                this.columnNAZWA_PELNA_2 = base.Columns["NAZWA_PELNA_2"];
                this.columnIMIE = base.Columns["IMIE"];
                this.columnNAZWISKO = base.Columns["NAZWISKO"];
                this.columnNIP = base.Columns["NIP"];
                this.columnREGON = base.Columns["REGON"];
                this.columnPESEL = base.Columns["PESEL"];
                this.columnLOGIN = base.Columns["LOGIN"];
                this.columnEMAIL = base.Columns["EMAIL"];
                this.columnDATA_ZATRUDNIENIA = base.Columns["DATA_ZATRUDNIENIA"];
                this.columnDATA_WYPELNIENIA = base.Columns["DATA_WYPELNIENIA"];
                this.columnID_WYPELNIAJACEGO = base.Columns["ID_WYPELNIAJACEGO"];
                this.columnDATA_AKCEPTACJI = base.Columns["DATA_AKCEPTACJI"];
                this.columnID_AKCEPTUJACEGO = base.Columns["ID_AKCEPTUJACEGO"];
                this.columnDATA_AKCEPTACJI_OSTAT = base.Columns["DATA_AKCEPTACJI_OSTAT"];
                this.columnID_AKCEPTUJACEGO_OSTAT = base.Columns["ID_AKCEPTUJACEGO_OSTAT"];
                this.columnID_OKRESU = base.Columns["ID_OKRESU"];
                this.columnID_STANOWISKA = base.Columns["ID_STANOWISKA"];
                this.columnID_FIRMY = base.Columns["ID_FIRMY"];
                this.columnID_MPZ = base.Columns["ID_MPZ"];
                this.columnNAZWA_OKRESU = base.Columns["NAZWA_OKRESU"];
                this.columnWYPELNIAJACY = base.Columns["WYPELNIAJACY"];
                this.columnAKCEPTUJACY = base.Columns["AKCEPTUJACY"];
                this.columnAKCEPTUJACY_OSTAT = base.Columns["AKCEPTUJACY_OSTAT"];
                this.columnID_UMOWY_SLOWNIK = base.Columns["ID_UMOWY_SLOWNIK"];
                this.columnNAZWA_UMOWY = base.Columns["NAZWA_UMOWY"];
                this.columnFAKTURA = base.Columns["FAKTURA"];
                this.columnNAZWA_STANOWISKA = base.Columns["NAZWA_STANOWISKA"];
                this.columnID_ADRESU = base.Columns["ID_ADRESU"];
                this.columnPLEC = base.Columns["PLEC"];
                this.columnOBYWATELSTWO = base.Columns["OBYWATELSTWO"];
                this.columnTYP_OBYWATELSTWA = base.Columns["TYP_OBYWATELSTWA"];
                this.columnID_PRAWA = base.Columns["ID_PRAWA"];
                this.columnID_UMOWY = base.Columns["ID_UMOWY"];
                this.columnID_OKRESU_UMOWY = base.Columns["ID_OKRESU_UMOWY"];
                this.columnID_DOKUMENTU_VAT = base.Columns["ID_DOKUMENTU_VAT"];
                this.columnNR_ZASWIADCZENIA_NIP = base.Columns["NR_ZASWIADCZENIA_NIP"];
                this.columnDATA_ZASWIADCZENIA_NIP = base.Columns["DATA_ZASWIADCZENIA_NIP"];
                this.columnWYNAGRODZENIE = base.Columns["WYNAGRODZENIE"];
                this.columnID_URZEDU_SKARBOWEGO = base.Columns["ID_URZEDU_SKARBOWEGO"];
                this.columnNAZWA_URZEDU_SKARBOWEGO = base.Columns["NAZWA_URZEDU_SKARBOWEGO"];
                this.columnNR_ZASW_DZIAL_GOSP = base.Columns["NR_ZASW_DZIAL_GOSP"];
                this.columnWYDAJACY_ZASW_DZIAL_GOSP = base.Columns["WYDAJACY_ZASW_DZIAL_GOSP"];
                this.columnDATA_DODANIA_PRACOWNIKA = base.Columns["DATA_DODANIA_PRACOWNIKA"];
                this.columnDATA_PODPISANIA = base.Columns["DATA_PODPISANIA"];
                this.columnDATA_ANULOWANIA = base.Columns["DATA_ANULOWANIA"];
                this.columnID_MIEJSCA_PRZECHOW = base.Columns["ID_MIEJSCA_PRZECHOW"];
                this.columnNAZWA_MIEJSCA_PRZECHOW = base.Columns["NAZWA_MIEJSCA_PRZECHOW"];
                this.columnDODAJ_AUTOMATYCZNIE_WWW = base.Columns["DODAJ_AUTOMATYCZNIE_WWW"];
                this.columnDATA_WYDRUKOWANIA = base.Columns["DATA_WYDRUKOWANIA"];
                this.columnDATA_WPROWADZENIA = base.Columns["DATA_WPROWADZENIA"];
                this.columnWPROWADZAJACY = base.Columns["WPROWADZAJACY"];
                this.columnDATA_OD_UMOWY = base.Columns["DATA_OD_UMOWY"];
                this.columnDRUKUJ_ZAKRES_OBOW_WWW = base.Columns["DRUKUJ_ZAKRES_OBOW_WWW"];
                this.columnKJ = base.Columns["KJ"];
                this.columnPRAWNIK = base.Columns["PRAWNIK"];
                this.columnPZ = base.Columns["PZ"];
                this.columnZARZAD = base.Columns["ZARZAD"];
                this.columnDO_OPINII_PRAWNIKA_WWW = base.Columns["DO_OPINII_PRAWNIKA_WWW"];
                this.columnID_KTH_ALT = base.Columns["ID_KTH_ALT"];
                this.columnPRACA = base.Columns["PRACA"];
                this.columnZLECENIE = base.Columns["ZLECENIE"];
                this.columnDATA_REALIZACJI = base.Columns["DATA_REALIZACJI"];
                this.columnREALIZUJACY = base.Columns["REALIZUJACY"];
                this.columnID_PRACOWNIKA = base.Columns["ID_PRACOWNIKA"];
                this.columnDZIELO = base.Columns["DZIELO"];
                this.columnPIT11_8B = base.Columns["PIT11_8B"];
                this.columnZAKRES_PRAC = base.Columns["ZAKRES_PRAC"];
                this.columnINNE_POSTANOWIENIA = base.Columns["INNE_POSTANOWIENIA"];
                this.columnID_UMOWY_POPRZEDNIEJ = base.Columns["ID_UMOWY_POPRZEDNIEJ"];
                this.columnSTATUS = base.Columns["STATUS"];
                this.columnDATA_ROZPOCZECIA_DZIALALNOSCI = base.Columns["DATA_ROZPOCZECIA_DZIALALNOSCI"];
                this.columnDATA_PODPISANIA_UMOWA = base.Columns["DATA_PODPISANIA_UMOWA"];
                this.columnID_ETATU = base.Columns["ID_ETATU"];
                this.columnNAZWA_ETATU = base.Columns["NAZWA_ETATU"];
                this.columnPAK = base.Columns["PAK"];
                this.columnDATA_AKCEPTACJI_KJ_WYSWIETL = base.Columns["DATA_AKCEPTACJI_KJ_WYSWIETL"];
                this.columnAKCEPTUJACY_KJ_WYSWIETL = base.Columns["AKCEPTUJACY_KJ_WYSWIETL"];
                this.columnDATA_AKCEPTACJI_PZ_ZA_WYSWIETL = base.Columns["DATA_AKCEPTACJI_PZ_ZA_WYSWIETL"];
                this.columnAKCEPTUJACY_PZ_ZA_WYSWIETL = base.Columns["AKCEPTUJACY_PZ_ZA_WYSWIETL"];
                this.columnID_KONTRAHENTA = base.Columns["ID_KONTRAHENTA"];
                this.columnDATA_WYDRUKOWANIA_RACHUNKU = base.Columns["DATA_WYDRUKOWANIA_RACHUNKU"];
                this.columnDATA_ROZLICZENIA = base.Columns["DATA_ROZLICZENIA"];
                this.columnKWOTA_WYDRUK = base.Columns["KWOTA_WYDRUK"];
                this.columnDATA_ZMIANY_KWOTY = base.Columns["DATA_ZMIANY_KWOTY"];
                this.columnID_SCHEMATU = base.Columns["ID_SCHEMATU"];
                this.columnID_STANOWISKA_APLIKACJI = base.Columns["ID_STANOWISKA_APLIKACJI"];
                this.columnID_MPZ_PRAW = base.Columns["ID_MPZ_PRAW"];
                this.columnADRES_INNY = base.Columns["ADRES_INNY"];
                this.columnKONTYNUACJA = base.Columns["KONTYNUACJA"];
                this.columnTELEFON = base.Columns["TELEFON"];
                this.columnTELEFON_MODEM = base.Columns["TELEFON_MODEM"];
                this.columnKILOMETRY = base.Columns["KILOMETRY"];
                this.columnADRES_DO_DORECZEN_INNY = base.Columns["ADRES_DO_DORECZEN_INNY"];
                this.columnINNE_POSTANOWIENIA_OBOWIAZKOWE = base.Columns["INNE_POSTANOWIENIA_OBOWIAZKOWE"];
                this.columnDATA_OCENY_OD = base.Columns["DATA_OCENY_OD"];
            }
        }
    }
}

#pragma warning restore 1591
