namespace GardaRia.KOLKaP {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DsWspolpraca : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AK_ZMIANA_WARUNKOW_LISTDataTable : global::System.Data.TypedTableBase<AK_ZMIANA_WARUNKOW_LISTRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AK_ZMIANA_WARUNKOW_LISTDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            internal void InitVars() {
                this.columnID_UMOWY = base.Columns["ID_UMOWY"];
                this.columnID_PRACOWNIKA = base.Columns["ID_PRACOWNIKA"];
                this.columnNUMER = base.Columns["NUMER"];
                this.columnDATA_OD = base.Columns["DATA_OD"];
                this.columnDATA_DO = base.Columns["DATA_DO"];
                this.columnDATA_PODPISANIA = base.Columns["DATA_PODPISANIA"];
                this.columnNR_KARTOTEKI = base.Columns["NR_KARTOTEKI"];
                this.columnIMIE = base.Columns["IMIE"];
                this.columnNAZWISKO = base.Columns["NAZWISKO"];
                this.columnPESEL = base.Columns["PESEL"];
                this.columnOLD_JEDNOSTKA = base.Columns["OLD_JEDNOSTKA"];
                this.columnNEW_JEDNOSTKA = base.Columns["NEW_JEDNOSTKA"];
                this.columnOLD_STANOWISKO = base.Columns["OLD_STANOWISKO"];
                this.columnNEW_STANOWISKO = base.Columns["NEW_STANOWISKO"];
                this.columnOLD_KWOTA = base.Columns["OLD_KWOTA"];
                this.columnNEW_KWOTA = base.Columns["NEW_KWOTA"];
                this.columnNAZWA = base.Columns["NAZWA"];
                this.columnUZASADNIENIE = base.Columns["UZASADNIENIE"];
                this.columnID_MPZ = base.Columns["ID_MPZ"];
                this.columnID_STANOWISKA = base.Columns["ID_STANOWISKA"];
                this.columnID_MPZ_NEW = base.Columns["ID_MPZ_NEW"];
                this.columnID_STANOWISKA_NEW = base.Columns["ID_STANOWISKA_NEW"];
                this.columnID_ZMIANY = base.Columns["ID_ZMIANY"];
                this.columnDATA_AKCEPTACJI = base.Columns["DATA_AKCEPTACJI"];
                this.columnDATA_AKCEPTACJI_OSTAT = base.Columns["DATA_AKCEPTACJI_OSTAT"];
                this.columnDATA_ZMIANY = base.Columns["DATA_ZMIANY"];
                this.columnID_PRAWA = base.Columns["ID_PRAWA"];
                this.columnID_OKRESU = base.Columns["ID_OKRESU"];
                this.columnOPINIA_ZP = base.Columns["OPINIA_ZP"];
                this.columnKJ = base.Columns["KJ"];
                this.columnPZ = base.Columns["PZ"];
                this.columnAP = base.Columns["AP"];
                this.columnZARZAD = base.Columns["ZARZAD"];
                this.columnNAZWA_OKRESU = base.Columns["NAZWA_OKRESU"];
                this.columnDATA_WYPELNIENIA = base.Columns["DATA_WYPELNIENIA"];
                this.columnWYPELNIAJACY = base.Columns["WYPELNIAJACY"];
                this.columnDATA_OPINII_AP = base.Columns["DATA_OPINII_AP"];
                this.columnDATA_OPINII_PZ = base.Columns["DATA_OPINII_PZ"];
                this.columnOPINIA_PZ = base.Columns["OPINIA_PZ"];
                this.columnID_UMOWY_NEW = base.Columns["ID_UMOWY_NEW"];
                this.columnDATA_PODPISANIA1 = base.Columns["DATA_PODPISANIA1"];
                this.columnDATA_ANULOWANIA = base.Columns["DATA_ANULOWANIA"];
                this.columnPRACA = base.Columns["PRACA"];
                this.columnZLECENIE = base.Columns["ZLECENIE"];
                this.columnDZIELO = base.Columns["DZIELO"];
                this.columnFAKTURA = base.Columns["FAKTURA"];
                this.columnMENADZERSKA = base.Columns["MENADZERSKA"];
                this.columnDATA_WYDRUKOWANIA = base.Columns["DATA_WYDRUKOWANIA"];
                this.columnDATA_ODRZUCENIA_OSTAT = base.Columns["DATA_ODRZUCENIA_OSTAT"];
                this.columnDATA_WPROWADZENIA = base.Columns["DATA_WPROWADZENIA"];
                this.columnPAK = base.Columns["PAK"];
                this.columnID_UMOWY_SLOWNIK = base.Columns["ID_UMOWY_SLOWNIK"];
                this.columnSTATUS = base.Columns["STATUS"];
                this.columnDO_PZ_ZA = base.Columns["DO_PZ_ZA"];
                this.columnID_ETATU = base.Columns["ID_ETATU"];
                this.columnID_ETATU_NEW = base.Columns["ID_ETATU_NEW"];
                this.columnULAMEK_ETAT_STRING_NEW = base.Columns["ULAMEK_ETAT_STRING_NEW"];
                this.columnULAMEK_ETAT_STRING = base.Columns["ULAMEK_ETAT_STRING"];
                this.columnULAMEK_ETAT_NEW = base.Columns["ULAMEK_ETAT_NEW"];
                this.columnULAMEK_ETAT = base.Columns["ULAMEK_ETAT"];
                this.columnDATA_REALIZACJI = base.Columns["DATA_REALIZACJI"];
                this.columnAKCEPTUJACY = base.Columns["AKCEPTUJACY"];
                this.columnOPINIUJACY_AP = base.Columns["OPINIUJACY_AP"];
                this.columnOPINIUJACY_PZ = base.Columns["OPINIUJACY_PZ"];
                this.columnAKCEPTUJACY_OSTAT = base.Columns["AKCEPTUJACY_OSTAT"];
                this.columnREALIZUJACY = base.Columns["REALIZUJACY"];
                this.columnDO_OPINII_ZARZ_PO_KJ = base.Columns["DO_OPINII_ZARZ_PO_KJ"];
                this.columnAK = base.Columns["AK"];
                this.columnOPINIA_ZA = base.Columns["OPINIA_ZA"];
                this.columnID_SCHEMATU = base.Columns["ID_SCHEMATU"];
                this.columnID_STANOWISKA_APLIKACJI = base.Columns["ID_STANOWISKA_APLIKACJI"];
                this.columnID_KTH_ALT = base.Columns["ID_KTH_ALT"];
                this.columnID_MPZ_PRAW = base.Columns["ID_MPZ_PRAW"];
                this.columnTELEFON = base.Columns["TELEFON"];
                this.columnTELEFON_MODEM = base.Columns["TELEFON_MODEM"];
                this.columnKILOMETRY = base.Columns["KILOMETRY"];
                this.columnTELEFON_OLD = base.Columns["TELEFON_OLD"];
                this.columnTELEFON_MODEM_OLD = base.Columns["TELEFON_MODEM_OLD"];
                this.columnKILOMETRY_OLD = base.Columns["KILOMETRY_OLD"];
                this.columnDATA_USTAWIENIA_PRAW = base.Columns["DATA_USTAWIENIA_PRAW"];
                this.columnSTATUS_KOD = base.Columns["STATUS_KOD"];
                this.columnPODWYZKA = base.Columns["PODWYZKA"];
                this.columnID_ETAPU = base.Columns["ID_ETAPU"];
                this.columnID_OKRESU_UMOWY_NEW = base.Columns["ID_OKRESU_UMOWY_NEW"];
                this.columnOKRES_UMOWY_NEW = base.Columns["OKRES_UMOWY_NEW"];
                this.columnOKRES_UMOWY_OLD = base.Columns["OKRES_UMOWY_OLD"];
            }

            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            private void InitClass() {
                this.columnID_UMOWY = new global::System.Data.DataColumn("ID_UMOWY", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_UMOWY);
                this.columnID_PRACOWNIKA = new global::System.Data.DataColumn("ID_PRACOWNIKA", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_PRACOWNIKA);
                this.columnNUMER = new global::System.Data.DataColumn("NUMER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNUMER);
                this.columnDATA_OD = new global::System.Data.DataColumn("DATA_OD", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_OD);
                this.columnDATA_DO = new global::System.Data.DataColumn("DATA_DO", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_DO);
                this.columnDATA_PODPISANIA = new global::System.Data.DataColumn("DATA_PODPISANIA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_PODPISANIA);
                this.columnNR_KARTOTEKI = new global::System.Data.DataColumn("NR_KARTOTEKI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNR_KARTOTEKI);
                this.columnIMIE = new global::System.Data.DataColumn("IMIE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIMIE);
                this.columnNAZWISKO = new global::System.Data.DataColumn("NAZWISKO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAZWISKO);
                this.columnPESEL = new global::System.Data.DataColumn("PESEL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPESEL);
                this.columnOLD_JEDNOSTKA = new global::System.Data.DataColumn("OLD_JEDNOSTKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOLD_JEDNOSTKA);
                this.columnNEW_JEDNOSTKA = new global::System.Data.DataColumn("NEW_JEDNOSTKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNEW_JEDNOSTKA);
                this.columnOLD_STANOWISKO = new global::System.Data.DataColumn("OLD_STANOWISKO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOLD_STANOWISKO);
                this.columnNEW_STANOWISKO = new global::System.Data.DataColumn("NEW_STANOWISKO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNEW_STANOWISKO);
                this.columnOLD_KWOTA = new global::System.Data.DataColumn("OLD_KWOTA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOLD_KWOTA);
                this.columnNEW_KWOTA = new global::System.Data.DataColumn("NEW_KWOTA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNEW_KWOTA);
                this.columnNAZWA = new global::System.Data.DataColumn("NAZWA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAZWA);
                this.columnUZASADNIENIE = new global::System.Data.DataColumn("UZASADNIENIE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUZASADNIENIE);
                this.columnID_MPZ = new global::System.Data.DataColumn("ID_MPZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_MPZ);
                this.columnID_STANOWISKA = new global::System.Data.DataColumn("ID_STANOWISKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_STANOWISKA);
                this.columnID_MPZ_NEW = new global::System.Data.DataColumn("ID_MPZ_NEW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_MPZ_NEW);
                this.columnID_STANOWISKA_NEW = new global::System.Data.DataColumn("ID_STANOWISKA_NEW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_STANOWISKA_NEW);
                this.columnID_ZMIANY = new global::System.Data.DataColumn("ID_ZMIANY", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_ZMIANY);
                this.columnDATA_AKCEPTACJI = new global::System.Data.DataColumn("DATA_AKCEPTACJI", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_AKCEPTACJI);
                this.columnDATA_AKCEPTACJI_OSTAT = new global::System.Data.DataColumn("DATA_AKCEPTACJI_OSTAT", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_AKCEPTACJI_OSTAT);
                this.columnDATA_ZMIANY = new global::System.Data.DataColumn("DATA_ZMIANY", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_ZMIANY);
                this.columnID_PRAWA = new global::System.Data.DataColumn("ID_PRAWA", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_PRAWA);
                this.columnID_OKRESU = new global::System.Data.DataColumn("ID_OKRESU", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_OKRESU);
                this.columnOPINIA_ZP = new global::System.Data.DataColumn("OPINIA_ZP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPINIA_ZP);
                this.columnKJ = new global::System.Data.DataColumn("KJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKJ);
                this.columnPZ = new global::System.Data.DataColumn("PZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPZ);
                this.columnAP = new global::System.Data.DataColumn("AP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAP);
                this.columnZARZAD = new global::System.Data.DataColumn("ZARZAD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZARZAD);
                this.columnNAZWA_OKRESU = new global::System.Data.DataColumn("NAZWA_OKRESU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNAZWA_OKRESU);
                this.columnDATA_WYPELNIENIA = new global::System.Data.DataColumn("DATA_WYPELNIENIA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_WYPELNIENIA);
                this.columnWYPELNIAJACY = new global::System.Data.DataColumn("WYPELNIAJACY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWYPELNIAJACY);
                this.columnDATA_OPINII_AP = new global::System.Data.DataColumn("DATA_OPINII_AP", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_OPINII_AP);
                this.columnDATA_OPINII_PZ = new global::System.Data.DataColumn("DATA_OPINII_PZ", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_OPINII_PZ);
                this.columnOPINIA_PZ = new global::System.Data.DataColumn("OPINIA_PZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPINIA_PZ);
                this.columnID_UMOWY_NEW = new global::System.Data.DataColumn("ID_UMOWY_NEW", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_UMOWY_NEW);
                this.columnDATA_PODPISANIA1 = new global::System.Data.DataColumn("DATA_PODPISANIA1", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_PODPISANIA1);
                this.columnDATA_ANULOWANIA = new global::System.Data.DataColumn("DATA_ANULOWANIA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_ANULOWANIA);
                this.columnPRACA = new global::System.Data.DataColumn("PRACA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRACA);
                this.columnZLECENIE = new global::System.Data.DataColumn("ZLECENIE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZLECENIE);
                this.columnDZIELO = new global::System.Data.DataColumn("DZIELO", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDZIELO);
                this.columnFAKTURA = new global::System.Data.DataColumn("FAKTURA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAKTURA);
                this.columnMENADZERSKA = new global::System.Data.DataColumn("MENADZERSKA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMENADZERSKA);
                this.columnDATA_WYDRUKOWANIA = new global::System.Data.DataColumn("DATA_WYDRUKOWANIA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_WYDRUKOWANIA);
                this.columnDATA_ODRZUCENIA_OSTAT = new global::System.Data.DataColumn("DATA_ODRZUCENIA_OSTAT", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_ODRZUCENIA_OSTAT);
                this.columnDATA_WPROWADZENIA = new global::System.Data.DataColumn("DATA_WPROWADZENIA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_WPROWADZENIA);
                this.columnPAK = new global::System.Data.DataColumn("PAK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPAK);
                this.columnID_UMOWY_SLOWNIK = new global::System.Data.DataColumn("ID_UMOWY_SLOWNIK", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_UMOWY_SLOWNIK);
                this.columnSTATUS = new global::System.Data.DataColumn("STATUS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTATUS);
                this.columnDO_PZ_ZA = new global::System.Data.DataColumn("DO_PZ_ZA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDO_PZ_ZA);
                this.columnID_ETATU = new global::System.Data.DataColumn("ID_ETATU", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_ETATU);
                this.columnID_ETATU_NEW = new global::System.Data.DataColumn("ID_ETATU_NEW", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_ETATU_NEW);
                this.columnULAMEK_ETAT_STRING_NEW = new global::System.Data.DataColumn("ULAMEK_ETAT_STRING_NEW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnULAMEK_ETAT_STRING_NEW);
                this.columnULAMEK_ETAT_STRING = new global::System.Data.DataColumn("ULAMEK_ETAT_STRING", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnULAMEK_ETAT_STRING);
                this.columnULAMEK_ETAT_NEW = new global::System.Data.DataColumn("ULAMEK_ETAT_NEW", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnULAMEK_ETAT_NEW);
                this.columnULAMEK_ETAT = new global::System.Data.DataColumn("ULAMEK_ETAT", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnULAMEK_ETAT);
                this.columnDATA_REALIZACJI = new global::System.Data.DataColumn("DATA_REALIZACJI", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_REALIZACJI);
                this.columnAKCEPTUJACY = new global::System.Data.DataColumn("AKCEPTUJACY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAKCEPTUJACY);
                this.columnOPINIUJACY_AP = new global::System.Data.DataColumn("OPINIUJACY_AP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPINIUJACY_AP);
                this.columnOPINIUJACY_PZ = new global::System.Data.DataColumn("OPINIUJACY_PZ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPINIUJACY_PZ);
                this.columnAKCEPTUJACY_OSTAT = new global::System.Data.DataColumn("AKCEPTUJACY_OSTAT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAKCEPTUJACY_OSTAT);
                this.columnREALIZUJACY = new global::System.Data.DataColumn("REALIZUJACY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnREALIZUJACY);
                this.columnDO_OPINII_ZARZ_PO_KJ = new global::System.Data.DataColumn("DO_OPINII_ZARZ_PO_KJ", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDO_OPINII_ZARZ_PO_KJ);
                this.columnAK = new global::System.Data.DataColumn("AK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAK);
                this.columnOPINIA_ZA = new global::System.Data.DataColumn("OPINIA_ZA", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPINIA_ZA);
                this.columnID_SCHEMATU = new global::System.Data.DataColumn("ID_SCHEMATU", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_SCHEMATU);
                this.columnID_STANOWISKA_APLIKACJI = new global::System.Data.DataColumn("ID_STANOWISKA_APLIKACJI", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_STANOWISKA_APLIKACJI);
                this.columnID_KTH_ALT = new global::System.Data.DataColumn("ID_KTH_ALT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_KTH_ALT);
                this.columnID_MPZ_PRAW = new global::System.Data.DataColumn("ID_MPZ_PRAW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_MPZ_PRAW);
                this.columnTELEFON = new global::System.Data.DataColumn("TELEFON", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTELEFON);
                this.columnTELEFON_MODEM = new global::System.Data.DataColumn("TELEFON_MODEM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTELEFON_MODEM);
                this.columnKILOMETRY = new global::System.Data.DataColumn("KILOMETRY", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKILOMETRY);
                this.columnTELEFON_OLD = new global::System.Data.DataColumn("TELEFON_OLD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTELEFON_OLD);
                this.columnTELEFON_MODEM_OLD = new global::System.Data.DataColumn("TELEFON_MODEM_OLD", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTELEFON_MODEM_OLD);
                this.columnKILOMETRY_OLD = new global::System.Data.DataColumn("KILOMETRY_OLD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKILOMETRY_OLD);
                this.columnDATA_USTAWIENIA_PRAW = new global::System.Data.DataColumn("DATA_USTAWIENIA_PRAW", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA_USTAWIENIA_PRAW);
                this.columnSTATUS_KOD = new global::System.Data.DataColumn("STATUS_KOD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTATUS_KOD);
                this.columnPODWYZKA = new global::System.Data.DataColumn("PODWYZKA", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPODWYZKA);
                this.columnID_ETAPU = new global::System.Data.DataColumn("ID_ETAPU", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_ETAPU);
                this.columnID_OKRESU_UMOWY_NEW = new global::System.Data.DataColumn("ID_OKRESU_UMOWY_NEW", typeof(global::System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID_OKRESU_UMOWY_NEW);
                this.columnOKRES_UMOWY_NEW = new global::System.Data.DataColumn("OKRES_UMOWY_NEW", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOKRES_UMOWY_NEW);
                this.columnOKRES_UMOWY_OLD = new global::System.Data.DataColumn("OKRES_UMOWY_OLD", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOKRES_UMOWY_OLD);
                this.columnNAZWA_OKRESU.AllowDBNull = false;
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public AK_ZMIANA_WARUNKOW_LISTRow NewAK_ZMIANA_WARUNKOW_LISTRow() {
                return ((AK_ZMIANA_WARUNKOW_LISTRow)(this.NewRow()));
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AK_ZMIANA_WARUNKOW_LISTRow(builder);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AK_ZMIANA_WARUNKOW_LISTRow);
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AK_ZMIANA_WARUNKOW_LISTRowChanged != null)) {
                    this.AK_ZMIANA_WARUNKOW_LISTRowChanged(this, new AK_ZMIANA_WARUNKOW_LISTRowChangeEvent(((AK_ZMIANA_WARUNKOW_LISTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AK_ZMIANA_WARUNKOW_LISTRowChanging != null)) {
                    this.AK_ZMIANA_WARUNKOW_LISTRowChanging(this, new AK_ZMIANA_WARUNKOW_LISTRowChangeEvent(((AK_ZMIANA_WARUNKOW_LISTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AK_ZMIANA_WARUNKOW_LISTRowDeleted != null)) {
                    this.AK_ZMIANA_WARUNKOW_LISTRowDeleted(this, new AK_ZMIANA_WARUNKOW_LISTRowChangeEvent(((AK_ZMIANA_WARUNKOW_LISTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.AK_ZMIANA_WARUNKOW_LISTRowDeleting != null)) {
                    this.AK_ZMIANA_WARUNKOW_LISTRowDeleting(this, new AK_ZMIANA_WARUNKOW_LISTRowChangeEvent(((AK_ZMIANA_WARUNKOW_LISTRow)(e.Row)), e.Action));
                }
            }
            
            [System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
            public void RemoveAK_ZMIANA_WARUNKOW_LISTRow(AK_ZMIANA_WARUNKOW_LISTRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
