namespace GalleLio.KOLKaP.Kadry.Forms {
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
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tablePRACOWNICY_LIST = ((PRACOWNICY_LISTDataTable)(base.Tables["PRACOWNICY_LIST"]));
            if ((initTable == true)) {
                if ((this.tablePRACOWNICY_LIST != null)) {
                    this.tablePRACOWNICY_LIST.InitVars();
                }
            }
            this.tableANEKSY_LIST = ((ANEKSY_LISTDataTable)(base.Tables["ANEKSY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableANEKSY_LIST != null)) {
                    this.tableANEKSY_LIST.InitVars();
                }
            }
            this.tableUMOWY_LIST = ((UMOWY_LISTDataTable)(base.Tables["UMOWY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_LIST != null)) {
                    this.tableUMOWY_LIST.InitVars();
                }
            }
            this.tableUMOWY_FAKTURY_LIST = ((UMOWY_FAKTURY_LISTDataTable)(base.Tables["UMOWY_FAKTURY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_FAKTURY_LIST != null)) {
                    this.tableUMOWY_FAKTURY_LIST.InitVars();
                }
            }
            this.tableUMOWY_O_PRACE_LIST = ((UMOWY_O_PRACE_LISTDataTable)(base.Tables["UMOWY_O_PRACE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_O_PRACE_LIST != null)) {
                    this.tableUMOWY_O_PRACE_LIST.InitVars();
                }
            }
            this.tableS_OKRESOW_UMOWY_LIST = ((S_OKRESOW_UMOWY_LISTDataTable)(base.Tables["S_OKRESOW_UMOWY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_OKRESOW_UMOWY_LIST != null)) {
                    this.tableS_OKRESOW_UMOWY_LIST.InitVars();
                }
            }
            this.tableS_ROZWIAZAN_UMOWY_LIST = ((S_ROZWIAZAN_UMOWY_LISTDataTable)(base.Tables["S_ROZWIAZAN_UMOWY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_ROZWIAZAN_UMOWY_LIST != null)) {
                    this.tableS_ROZWIAZAN_UMOWY_LIST.InitVars();
                }
            }
            this.tableUMOWA_WARUNKI_LIST = ((UMOWA_WARUNKI_LISTDataTable)(base.Tables["UMOWA_WARUNKI_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWA_WARUNKI_LIST != null)) {
                    this.tableUMOWA_WARUNKI_LIST.InitVars();
                }
            }
            this.tableUMOWY_ZLECENIA_LIST = ((UMOWY_ZLECENIA_LISTDataTable)(base.Tables["UMOWY_ZLECENIA_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ZLECENIA_LIST != null)) {
                    this.tableUMOWY_ZLECENIA_LIST.InitVars();
                }
            }
            this.tableS_UMOW_LIST = ((S_UMOW_LISTDataTable)(base.Tables["S_UMOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_UMOW_LIST != null)) {
                    this.tableS_UMOW_LIST.InitVars();
                }
            }
            this.tableUMOWA_AKCEPTUJACY_LIST = ((UMOWA_AKCEPTUJACY_LISTDataTable)(base.Tables["UMOWA_AKCEPTUJACY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWA_AKCEPTUJACY_LIST != null)) {
                    this.tableUMOWA_AKCEPTUJACY_LIST.InitVars();
                }
            }
            this.tableUMOWA_OCENIAJACY_LIST = ((UMOWA_OCENIAJACY_LISTDataTable)(base.Tables["UMOWA_OCENIAJACY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWA_OCENIAJACY_LIST != null)) {
                    this.tableUMOWA_OCENIAJACY_LIST.InitVars();
                }
            }
            this.tableUMOWY_O_DZIELO_LIST = ((UMOWY_O_DZIELO_LISTDataTable)(base.Tables["UMOWY_O_DZIELO_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_O_DZIELO_LIST != null)) {
                    this.tableUMOWY_O_DZIELO_LIST.InitVars();
                }
            }
            this.tableS_KWOT_WOLNYCH_LIST = ((S_KWOT_WOLNYCH_LISTDataTable)(base.Tables["S_KWOT_WOLNYCH_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_KWOT_WOLNYCH_LIST != null)) {
                    this.tableS_KWOT_WOLNYCH_LIST.InitVars();
                }
            }
            this.tableULGA_PODATKOWA = ((ULGA_PODATKOWADataTable)(base.Tables["ULGA_PODATKOWA"]));
            if ((initTable == true)) {
                if ((this.tableULGA_PODATKOWA != null)) {
                    this.tableULGA_PODATKOWA.InitVars();
                }
            }
            this.tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST = ((UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable)(base.Tables["UMOWY_ROZDZIELNIK_KOSZTOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST != null)) {
                    this.tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST.InitVars();
                }
            }
            this.tableUMOWY_FAKTURY_WARUNKI_LIST = ((UMOWY_FAKTURY_WARUNKI_LISTDataTable)(base.Tables["UMOWY_FAKTURY_WARUNKI_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_FAKTURY_WARUNKI_LIST != null)) {
                    this.tableUMOWY_FAKTURY_WARUNKI_LIST.InitVars();
                }
            }
            this.tableAK_ZATRUDNIENIE_LIST = ((AK_ZATRUDNIENIE_LISTDataTable)(base.Tables["AK_ZATRUDNIENIE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZATRUDNIENIE_LIST != null)) {
                    this.tableAK_ZATRUDNIENIE_LIST.InitVars();
                }
            }
            this.tableMPZ_LIST = ((MPZ_LISTDataTable)(base.Tables["MPZ_LIST"]));
            if ((initTable == true)) {
                if ((this.tableMPZ_LIST != null)) {
                    this.tableMPZ_LIST.InitVars();
                }
            }
            this.tableAK_ZMIANA_WARUNKOW_LIST = ((AK_ZMIANA_WARUNKOW_LISTDataTable)(base.Tables["AK_ZMIANA_WARUNKOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZMIANA_WARUNKOW_LIST != null)) {
                    this.tableAK_ZMIANA_WARUNKOW_LIST.InitVars();
                }
            }
            this.tableRAP_ZMIANA_WARUNKOW_LIST = ((RAP_ZMIANA_WARUNKOW_LISTDataTable)(base.Tables["RAP_ZMIANA_WARUNKOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableRAP_ZMIANA_WARUNKOW_LIST != null)) {
                    this.tableRAP_ZMIANA_WARUNKOW_LIST.InitVars();
                }
            }
            this.tableAK_KARY_NAGRODY_LIST = ((AK_KARY_NAGRODY_LISTDataTable)(base.Tables["AK_KARY_NAGRODY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_KARY_NAGRODY_LIST != null)) {
                    this.tableAK_KARY_NAGRODY_LIST.InitVars();
                }
            }
            this.tableRAP_KARA_NAGRODA_LIST = ((RAP_KARA_NAGRODA_LISTDataTable)(base.Tables["RAP_KARA_NAGRODA_LIST"]));
            if ((initTable == true)) {
                if ((this.tableRAP_KARA_NAGRODA_LIST != null)) {
                    this.tableRAP_KARA_NAGRODA_LIST.InitVars();
                }
            }
            this.tableAK_ROZWIAZANIA_UMOWY_LIST = ((AK_ROZWIAZANIA_UMOWY_LISTDataTable)(base.Tables["AK_ROZWIAZANIA_UMOWY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ROZWIAZANIA_UMOWY_LIST != null)) {
                    this.tableAK_ROZWIAZANIA_UMOWY_LIST.InitVars();
                }
            }
            this.tableRAP_ROZWIAZANIE_UMOWY = ((RAP_ROZWIAZANIE_UMOWYDataTable)(base.Tables["RAP_ROZWIAZANIE_UMOWY"]));
            if ((initTable == true)) {
                if ((this.tableRAP_ROZWIAZANIE_UMOWY != null)) {
                    this.tableRAP_ROZWIAZANIE_UMOWY.InitVars();
                }
            }
            this.tableAK_OKRESY_UMOW_LIST = ((AK_OKRESY_UMOW_LISTDataTable)(base.Tables["AK_OKRESY_UMOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_OKRESY_UMOW_LIST != null)) {
                    this.tableAK_OKRESY_UMOW_LIST.InitVars();
                }
            }
            this.tableS_STANOWISK_LIST = ((S_STANOWISK_LISTDataTable)(base.Tables["S_STANOWISK_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_STANOWISK_LIST != null)) {
                    this.tableS_STANOWISK_LIST.InitVars();
                }
            }
            this.tablePRACOWNICY_ADRESY_LIST = ((PRACOWNICY_ADRESY_LISTDataTable)(base.Tables["PRACOWNICY_ADRESY_LIST"]));
            if ((initTable == true)) {
                if ((this.tablePRACOWNICY_ADRESY_LIST != null)) {
                    this.tablePRACOWNICY_ADRESY_LIST.InitVars();
                }
            }
            this.tableRAP_UMOWA_ZLECENIE = ((RAP_UMOWA_ZLECENIEDataTable)(base.Tables["RAP_UMOWA_ZLECENIE"]));
            if ((initTable == true)) {
                if ((this.tableRAP_UMOWA_ZLECENIE != null)) {
                    this.tableRAP_UMOWA_ZLECENIE.InitVars();
                }
            }
            this.tableRAP_UMOWA_O_DZIELO = ((RAP_UMOWA_O_DZIELODataTable)(base.Tables["RAP_UMOWA_O_DZIELO"]));
            if ((initTable == true)) {
                if ((this.tableRAP_UMOWA_O_DZIELO != null)) {
                    this.tableRAP_UMOWA_O_DZIELO.InitVars();
                }
            }
            this.tableRAP_UMOWA_O_PRACE = ((RAP_UMOWA_O_PRACEDataTable)(base.Tables["RAP_UMOWA_O_PRACE"]));
            if ((initTable == true)) {
                if ((this.tableRAP_UMOWA_O_PRACE != null)) {
                    this.tableRAP_UMOWA_O_PRACE.InitVars();
                }
            }
            this.tableRAP_UMOWA_O_PRACE_WYDRUK = ((RAP_UMOWA_O_PRACE_WYDRUKDataTable)(base.Tables["RAP_UMOWA_O_PRACE_WYDRUK"]));
            if ((initTable == true)) {
                if ((this.tableRAP_UMOWA_O_PRACE_WYDRUK != null)) {
                    this.tableRAP_UMOWA_O_PRACE_WYDRUK.InitVars();
                }
            }
            this.tableS_URZEDOW_SKARBOWYCH_LIST = ((S_URZEDOW_SKARBOWYCH_LISTDataTable)(base.Tables["S_URZEDOW_SKARBOWYCH_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_URZEDOW_SKARBOWYCH_LIST != null)) {
                    this.tableS_URZEDOW_SKARBOWYCH_LIST.InitVars();
                }
            }
            this.tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY = ((GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable)(base.Tables["GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY"]));
            if ((initTable == true)) {
                if ((this.tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY != null)) {
                    this.tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.InitVars();
                }
            }
            this.tableAK_CZASY_UMOW_LIST = ((AK_CZASY_UMOW_LISTDataTable)(base.Tables["AK_CZASY_UMOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_CZASY_UMOW_LIST != null)) {
                    this.tableAK_CZASY_UMOW_LIST.InitVars();
                }
            }
            this.tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST = ((S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable)(base.Tables["S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST != null)) {
                    this.tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST.InitVars();
                }
            }
            this.tableRAP_UMOWA_CP_SEKCJE = ((RAP_UMOWA_CP_SEKCJEDataTable)(base.Tables["RAP_UMOWA_CP_SEKCJE"]));
            if ((initTable == true)) {
                if ((this.tableRAP_UMOWA_CP_SEKCJE != null)) {
                    this.tableRAP_UMOWA_CP_SEKCJE.InitVars();
                }
            }
            this.tableS_WYDRUKOW_UMOW_KONFIG_LIST = ((S_WYDRUKOW_UMOW_KONFIG_LISTDataTable)(base.Tables["S_WYDRUKOW_UMOW_KONFIG_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_WYDRUKOW_UMOW_KONFIG_LIST != null)) {
                    this.tableS_WYDRUKOW_UMOW_KONFIG_LIST.InitVars();
                }
            }
            this.tableRAP_UMOWA_CP = ((RAP_UMOWA_CPDataTable)(base.Tables["RAP_UMOWA_CP"]));
            if ((initTable == true)) {
                if ((this.tableRAP_UMOWA_CP != null)) {
                    this.tableRAP_UMOWA_CP.InitVars();
                }
            }
            this.tableS_DOK_POSWIAD_ODPROW_VAT_LIST = ((S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable)(base.Tables["S_DOK_POSWIAD_ODPROW_VAT_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_DOK_POSWIAD_ODPROW_VAT_LIST != null)) {
                    this.tableS_DOK_POSWIAD_ODPROW_VAT_LIST.InitVars();
                }
            }
            this.tableRAP_OBIEGOWKA = ((RAP_OBIEGOWKADataTable)(base.Tables["RAP_OBIEGOWKA"]));
            if ((initTable == true)) {
                if ((this.tableRAP_OBIEGOWKA != null)) {
                    this.tableRAP_OBIEGOWKA.InitVars();
                }
            }
            this.tableS_POSTANOWIEN_LIST = ((S_POSTANOWIEN_LISTDataTable)(base.Tables["S_POSTANOWIEN_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_POSTANOWIEN_LIST != null)) {
                    this.tableS_POSTANOWIEN_LIST.InitVars();
                }
            }
            this.tableS_WYNAGRODZEN_SLOWNIE_LIST = ((S_WYNAGRODZEN_SLOWNIE_LISTDataTable)(base.Tables["S_WYNAGRODZEN_SLOWNIE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_WYNAGRODZEN_SLOWNIE_LIST != null)) {
                    this.tableS_WYNAGRODZEN_SLOWNIE_LIST.InitVars();
                }
            }
            this.tableAK_ZATRUDNIENIE_APLIKACJE_LIST = ((AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable)(base.Tables["AK_ZATRUDNIENIE_APLIKACJE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZATRUDNIENIE_APLIKACJE_LIST != null)) {
                    this.tableAK_ZATRUDNIENIE_APLIKACJE_LIST.InitVars();
                }
            }
            this.tableAK_ZATRUDNIENIE_MPZ_LIST = ((AK_ZATRUDNIENIE_MPZ_LISTDataTable)(base.Tables["AK_ZATRUDNIENIE_MPZ_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZATRUDNIENIE_MPZ_LIST != null)) {
                    this.tableAK_ZATRUDNIENIE_MPZ_LIST.InitVars();
                }
            }
            this.tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST = ((STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable)(base.Tables["STANOWISKA_SCHEMATY_UPRAWNIEN_LIST"]));
            if ((initTable == true)) {
                if ((this.tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST != null)) {
                    this.tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST.InitVars();
                }
            }
            this.tableSTANOWISKA_APLIKACJE_WYBRANE_LIST = ((STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable)(base.Tables["STANOWISKA_APLIKACJE_WYBRANE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableSTANOWISKA_APLIKACJE_WYBRANE_LIST != null)) {
                    this.tableSTANOWISKA_APLIKACJE_WYBRANE_LIST.InitVars();
                }
            }
            this.tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST = ((S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable)(base.Tables["S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST != null)) {
                    this.tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.InitVars();
                }
            }
            this.tableRAP_OSWIADCZENIE_STAZ = ((RAP_OSWIADCZENIE_STAZDataTable)(base.Tables["RAP_OSWIADCZENIE_STAZ"]));
            if ((initTable == true)) {
                if ((this.tableRAP_OSWIADCZENIE_STAZ != null)) {
                    this.tableRAP_OSWIADCZENIE_STAZ.InitVars();
                }
            }
            this.tableMPZ_NADRZEDNY_DOMYSLNE_LIST = ((MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable)(base.Tables["MPZ_NADRZEDNY_DOMYSLNE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableMPZ_NADRZEDNY_DOMYSLNE_LIST != null)) {
                    this.tableMPZ_NADRZEDNY_DOMYSLNE_LIST.InitVars();
                }
            }
            this.tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST = ((STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable)(base.Tables["STANOWISKA_APLIKACJE_DOMYSLNE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST != null)) {
                    this.tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST.InitVars();
                }
            }
            this.tableS_POCHODNYCH_PLACY_LIST = ((S_POCHODNYCH_PLACY_LISTDataTable)(base.Tables["S_POCHODNYCH_PLACY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_POCHODNYCH_PLACY_LIST != null)) {
                    this.tableS_POCHODNYCH_PLACY_LIST.InitVars();
                }
            }
            this.tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST = ((AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)(base.Tables["AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST != null)) {
                    this.tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST.InitVars();
                }
            }
            this.tableUMOWA_POCHODNE_PLACY_LIST = ((UMOWA_POCHODNE_PLACY_LISTDataTable)(base.Tables["UMOWA_POCHODNE_PLACY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWA_POCHODNE_PLACY_LIST != null)) {
                    this.tableUMOWA_POCHODNE_PLACY_LIST.InitVars();
                }
            }
            this.tableWYDRUKI_LIST = ((WYDRUKI_LISTDataTable)(base.Tables["WYDRUKI_LIST"]));
            if ((initTable == true)) {
                if ((this.tableWYDRUKI_LIST != null)) {
                    this.tableWYDRUKI_LIST.InitVars();
                }
            }
            this.tableAK_S_FUNKCJE_LIST = ((AK_S_FUNKCJE_LISTDataTable)(base.Tables["AK_S_FUNKCJE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_S_FUNKCJE_LIST != null)) {
                    this.tableAK_S_FUNKCJE_LIST.InitVars();
                }
            }
            this.tableAK_FUNKCJE_LIST = ((AK_FUNKCJE_LISTDataTable)(base.Tables["AK_FUNKCJE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_FUNKCJE_LIST != null)) {
                    this.tableAK_FUNKCJE_LIST.InitVars();
                }
            }
            this.tableAK_STANOWISKA_LIST = ((AK_STANOWISKA_LISTDataTable)(base.Tables["AK_STANOWISKA_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_STANOWISKA_LIST != null)) {
                    this.tableAK_STANOWISKA_LIST.InitVars();
                }
            }
            this.tableS_STATUSOW_UMOW_LIST = ((S_STATUSOW_UMOW_LISTDataTable)(base.Tables["S_STATUSOW_UMOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_STATUSOW_UMOW_LIST != null)) {
                    this.tableS_STATUSOW_UMOW_LIST.InitVars();
                }
            }
            this.tableAK_PRZEDLUZENIE_UMOWY_LIST = ((AK_PRZEDLUZENIE_UMOWY_LISTDataTable)(base.Tables["AK_PRZEDLUZENIE_UMOWY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_PRZEDLUZENIE_UMOWY_LIST != null)) {
                    this.tableAK_PRZEDLUZENIE_UMOWY_LIST.InitVars();
                }
            }
            this.tableAK_UZYTK_MAILE_LIST = ((AK_UZYTK_MAILE_LISTDataTable)(base.Tables["AK_UZYTK_MAILE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_UZYTK_MAILE_LIST != null)) {
                    this.tableAK_UZYTK_MAILE_LIST.InitVars();
                }
            }
            this.tableAK_ZMIANA_WARUNKOW_CP_LIST = ((AK_ZMIANA_WARUNKOW_CP_LISTDataTable)(base.Tables["AK_ZMIANA_WARUNKOW_CP_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZMIANA_WARUNKOW_CP_LIST != null)) {
                    this.tableAK_ZMIANA_WARUNKOW_CP_LIST.InitVars();
                }
            }
            this.tableAK_ROZWIAZANIA_UMOWY_CP_LIST = ((AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable)(base.Tables["AK_ROZWIAZANIA_UMOWY_CP_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ROZWIAZANIA_UMOWY_CP_LIST != null)) {
                    this.tableAK_ROZWIAZANIA_UMOWY_CP_LIST.InitVars();
                }
            }
            this.tableAK_ZMIANA_STRUKTURY_LIST = ((AK_ZMIANA_STRUKTURY_LISTDataTable)(base.Tables["AK_ZMIANA_STRUKTURY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ZMIANA_STRUKTURY_LIST != null)) {
                    this.tableAK_ZMIANA_STRUKTURY_LIST.InitVars();
                }
            }
            this.tableKONTRAHENCI_PRZEKIEROWANIE_LIST = ((KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable)(base.Tables["KONTRAHENCI_PRZEKIEROWANIE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableKONTRAHENCI_PRZEKIEROWANIE_LIST != null)) {
                    this.tableKONTRAHENCI_PRZEKIEROWANIE_LIST.InitVars();
                }
            }
            this.tableKONTRAHENCI_AUTOODPOWIEDZ_LIST = ((KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable)(base.Tables["KONTRAHENCI_AUTOODPOWIEDZ_LIST"]));
            if ((initTable == true)) {
                if ((this.tableKONTRAHENCI_AUTOODPOWIEDZ_LIST != null)) {
                    this.tableKONTRAHENCI_AUTOODPOWIEDZ_LIST.InitVars();
                }
            }
            this.tableAK_ALERTY_UZYTKOWNICY_LIST = ((AK_ALERTY_UZYTKOWNICY_LISTDataTable)(base.Tables["AK_ALERTY_UZYTKOWNICY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ALERTY_UZYTKOWNICY_LIST != null)) {
                    this.tableAK_ALERTY_UZYTKOWNICY_LIST.InitVars();
                }
            }
            this.tableRAP_ZAKRES_OBOWIAZKOW = ((RAP_ZAKRES_OBOWIAZKOWDataTable)(base.Tables["RAP_ZAKRES_OBOWIAZKOW"]));
            if ((initTable == true)) {
                if ((this.tableRAP_ZAKRES_OBOWIAZKOW != null)) {
                    this.tableRAP_ZAKRES_OBOWIAZKOW.InitVars();
                }
            }
            this.tableUMOWY_UWAGI_LIST = ((UMOWY_UWAGI_LISTDataTable)(base.Tables["UMOWY_UWAGI_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_UWAGI_LIST != null)) {
                    this.tableUMOWY_UWAGI_LIST.InitVars();
                }
            }
            this.tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST = ((UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable)(base.Tables["UMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST != null)) {
                    this.tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST.InitVars();
                }
            }
            this.tableUMOWY_STAZ_LIST = ((UMOWY_STAZ_LISTDataTable)(base.Tables["UMOWY_STAZ_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_STAZ_LIST != null)) {
                    this.tableUMOWY_STAZ_LIST.InitVars();
                }
            }
            this.tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST = ((AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable)(base.Tables["AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST != null)) {
                    this.tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST.InitVars();
                }
            }
            this.tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST = ((UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable)(base.Tables["UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST != null)) {
                    this.tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST.InitVars();
                }
            }
            this.tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST = ((LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable)(base.Tables["LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST"]));
            if ((initTable == true)) {
                if ((this.tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST != null)) {
                    this.tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST.InitVars();
                }
            }
            this.tableAK_FUNKCJE_APLIKACJE_LIST = ((AK_FUNKCJE_APLIKACJE_LISTDataTable)(base.Tables["AK_FUNKCJE_APLIKACJE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_FUNKCJE_APLIKACJE_LIST != null)) {
                    this.tableAK_FUNKCJE_APLIKACJE_LIST.InitVars();
                }
            }
            this.tableAK_FUNKCJE_NADRZEDNE_LIST = ((AK_FUNKCJE_NADRZEDNE_LISTDataTable)(base.Tables["AK_FUNKCJE_NADRZEDNE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableAK_FUNKCJE_NADRZEDNE_LIST != null)) {
                    this.tableAK_FUNKCJE_NADRZEDNE_LIST.InitVars();
                }
            }
            this.tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST = ((S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable)(base.Tables["S_OKRESOW_ROZLICZ_CZASU_PRACY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST != null)) {
                    this.tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST.InitVars();
                }
            }
            this.tableUMOWY_UCZEN_LATA_NAUKI_LIST = ((UMOWY_UCZEN_LATA_NAUKI_LISTDataTable)(base.Tables["UMOWY_UCZEN_LATA_NAUKI_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_UCZEN_LATA_NAUKI_LIST != null)) {
                    this.tableUMOWY_UCZEN_LATA_NAUKI_LIST.InitVars();
                }
            }
            this.tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST = ((UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable)(base.Tables["UMOWY_ZLECENIA_ZAKRESY_PRAC_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST != null)) {
                    this.tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST.InitVars();
                }
            }
            this.tableFEP_OKRESY = ((FEP_OKRESYDataTable)(base.Tables["FEP_OKRESY"]));
            if ((initTable == true)) {
                if ((this.tableFEP_OKRESY != null)) {
                    this.tableFEP_OKRESY.InitVars();
                }
            }
            this.tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST = ((GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable)(base.Tables["GRUPA_OBECNOSCI_PRACOWNIKA_LIST"]));
            if ((initTable == true)) {
                if ((this.tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST != null)) {
                    this.tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST.InitVars();
                }
            }
            this.tablePRACOWNICY_GRUPY_OBECNOSCI_LIST = ((PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable)(base.Tables["PRACOWNICY_GRUPY_OBECNOSCI_LIST"]));
            if ((initTable == true)) {
                if ((this.tablePRACOWNICY_GRUPY_OBECNOSCI_LIST != null)) {
                    this.tablePRACOWNICY_GRUPY_OBECNOSCI_LIST.InitVars();
                }
            }
            this.tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST = ((NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable)(base.Tables["NOMINALNE_GODZINY_PRACY_ZLECENIE_LIST"]));
            if ((initTable == true)) {
                if ((this.tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST != null)) {
                    this.tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST.InitVars();
                }
            }
            this.tableUMOWY_ODDELEGOWANIA_LIST = ((UMOWY_ODDELEGOWANIA_LISTDataTable)(base.Tables["UMOWY_ODDELEGOWANIA_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ODDELEGOWANIA_LIST != null)) {
                    this.tableUMOWY_ODDELEGOWANIA_LIST.InitVars();
                }
            }
            this.tableUMOWY_ZLECENIA_RACHUNKI_LIST = ((UMOWY_ZLECENIA_RACHUNKI_LISTDataTable)(base.Tables["UMOWY_ZLECENIA_RACHUNKI_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ZLECENIA_RACHUNKI_LIST != null)) {
                    this.tableUMOWY_ZLECENIA_RACHUNKI_LIST.InitVars();
                }
            }
            this.tableUMOWY_PARTNERZY_TABAK_LIST = ((UMOWY_PARTNERZY_TABAK_LISTDataTable)(base.Tables["UMOWY_PARTNERZY_TABAK_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_PARTNERZY_TABAK_LIST != null)) {
                    this.tableUMOWY_PARTNERZY_TABAK_LIST.InitVars();
                }
            }
            this.tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST = ((UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable)(base.Tables["UMOWY_O_DZIELO_ZAKRESY_PRAC_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST != null)) {
                    this.tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST.InitVars();
                }
            }
            this.tableUMOWY_ULGA_WSPOLCZ_LIST = ((UMOWY_ULGA_WSPOLCZ_LISTDataTable)(base.Tables["UMOWY_ULGA_WSPOLCZ_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ULGA_WSPOLCZ_LIST != null)) {
                    this.tableUMOWY_ULGA_WSPOLCZ_LIST.InitVars();
                }
            }
            this.tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA = ((UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable)(base.Tables["UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA != null)) {
                    this.tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.InitVars();
                }
            }
            this.tableUMOWY_PARAMETRY_LIST = ((UMOWY_PARAMETRY_LISTDataTable)(base.Tables["UMOWY_PARAMETRY_LIST"]));
            if ((initTable == true)) {
                if ((this.tableUMOWY_PARAMETRY_LIST != null)) {
                    this.tableUMOWY_PARAMETRY_LIST.InitVars();
                }
            }
            this.tableRAP_ANGAZ = ((RAP_ANGAZDataTable)(base.Tables["RAP_ANGAZ"]));
            if ((initTable == true)) {
                if ((this.tableRAP_ANGAZ != null)) {
                    this.tableRAP_ANGAZ.InitVars();
                }
            }
            this.tableRAP_ANGAZ_POCHODNE = ((RAP_ANGAZ_POCHODNEDataTable)(base.Tables["RAP_ANGAZ_POCHODNE"]));
            if ((initTable == true)) {
                if ((this.tableRAP_ANGAZ_POCHODNE != null)) {
                    this.tableRAP_ANGAZ_POCHODNE.InitVars();
                }
            }
            this.relationUMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA = this.Relations["UMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA"];
        }
    }
}
