/*
 * Typed DataSet of ninety-two tables covering employees, contracts of several kinds, their
 * conditions, printouts and lookup lists. The constructor adds every table in a fixed order, links
 * UMOWY_ULGA_WSPOLCZ_LIST to UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA through ID_ULGI and then calls
 * InitVars(true). Most table classes declare no columns and only give typed rows with counting,
 * indexing, adding, removing and cloning. Some declare the Guid, string, bool, decimal or int
 * columns that callers read by name. Only RAP_OBIEGOWKA and the two ULGA_WSPOLCZ tables keep
 * column fields and getters that throw StrongTypingException.
 */
namespace GalleLio.KOLKaP.Kadry.Forms
{
    /// <summary>
    /// Zatrudnienie: pracownicy, umowy (o pracę, zlecenia, o dzieło) z ich warunkami, aneksami i rozwiązaniami, słowniki kadrowe
    /// i dane wydruków (RAP_*). Kolumny tabel przychodzą z procedur, które je wypełniają; tu stoją te, których wywołujący używają z nazwy.
    /// </summary>
    public partial class DsZatrudnienie : System.Data.DataSet
    {
        /// <summary>
        /// One private field per table, in the same order as the Tables.Add calls in the
        /// constructor. The public properties return these fields.
        /// </summary>
        private PRACOWNICY_LISTDataTable tablePRACOWNICY_LIST;
        private ANEKSY_LISTDataTable tableANEKSY_LIST;
        private UMOWY_LISTDataTable tableUMOWY_LIST;
        private UMOWY_FAKTURY_LISTDataTable tableUMOWY_FAKTURY_LIST;
        private UMOWY_O_PRACE_LISTDataTable tableUMOWY_O_PRACE_LIST;
        private S_OKRESOW_UMOWY_LISTDataTable tableS_OKRESOW_UMOWY_LIST;
        private S_ROZWIAZAN_UMOWY_LISTDataTable tableS_ROZWIAZAN_UMOWY_LIST;
        private UMOWA_WARUNKI_LISTDataTable tableUMOWA_WARUNKI_LIST;
        private UMOWY_ZLECENIA_LISTDataTable tableUMOWY_ZLECENIA_LIST;
        private S_UMOW_LISTDataTable tableS_UMOW_LIST;
        private UMOWA_AKCEPTUJACY_LISTDataTable tableUMOWA_AKCEPTUJACY_LIST;
        private UMOWA_OCENIAJACY_LISTDataTable tableUMOWA_OCENIAJACY_LIST;
        private UMOWY_O_DZIELO_LISTDataTable tableUMOWY_O_DZIELO_LIST;
        private S_KWOT_WOLNYCH_LISTDataTable tableS_KWOT_WOLNYCH_LIST;
        private ULGA_PODATKOWADataTable tableULGA_PODATKOWA;
        private UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST;
        private UMOWY_FAKTURY_WARUNKI_LISTDataTable tableUMOWY_FAKTURY_WARUNKI_LIST;
        private AK_ZATRUDNIENIE_LISTDataTable tableAK_ZATRUDNIENIE_LIST;
        private MPZ_LISTDataTable tableMPZ_LIST;
        private AK_ZMIANA_WARUNKOW_LISTDataTable tableAK_ZMIANA_WARUNKOW_LIST;
        private RAP_ZMIANA_WARUNKOW_LISTDataTable tableRAP_ZMIANA_WARUNKOW_LIST;
        private AK_KARY_NAGRODY_LISTDataTable tableAK_KARY_NAGRODY_LIST;
        private RAP_KARA_NAGRODA_LISTDataTable tableRAP_KARA_NAGRODA_LIST;
        private AK_ROZWIAZANIA_UMOWY_LISTDataTable tableAK_ROZWIAZANIA_UMOWY_LIST;
        private RAP_ROZWIAZANIE_UMOWYDataTable tableRAP_ROZWIAZANIE_UMOWY;
        private AK_OKRESY_UMOW_LISTDataTable tableAK_OKRESY_UMOW_LIST;
        private S_STANOWISK_LISTDataTable tableS_STANOWISK_LIST;
        private PRACOWNICY_ADRESY_LISTDataTable tablePRACOWNICY_ADRESY_LIST;
        private RAP_UMOWA_ZLECENIEDataTable tableRAP_UMOWA_ZLECENIE;
        private RAP_UMOWA_O_DZIELODataTable tableRAP_UMOWA_O_DZIELO;
        private RAP_UMOWA_O_PRACEDataTable tableRAP_UMOWA_O_PRACE;
        private RAP_UMOWA_O_PRACE_WYDRUKDataTable tableRAP_UMOWA_O_PRACE_WYDRUK;
        private S_URZEDOW_SKARBOWYCH_LISTDataTable tableS_URZEDOW_SKARBOWYCH_LIST;
        private GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY;
        private AK_CZASY_UMOW_LISTDataTable tableAK_CZASY_UMOW_LIST;
        private S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST;
        private RAP_UMOWA_CP_SEKCJEDataTable tableRAP_UMOWA_CP_SEKCJE;
        private S_WYDRUKOW_UMOW_KONFIG_LISTDataTable tableS_WYDRUKOW_UMOW_KONFIG_LIST;
        private RAP_UMOWA_CPDataTable tableRAP_UMOWA_CP;
        private S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable tableS_DOK_POSWIAD_ODPROW_VAT_LIST;
        private RAP_OBIEGOWKADataTable tableRAP_OBIEGOWKA;
        private S_POSTANOWIEN_LISTDataTable tableS_POSTANOWIEN_LIST;
        private S_WYNAGRODZEN_SLOWNIE_LISTDataTable tableS_WYNAGRODZEN_SLOWNIE_LIST;
        private AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable tableAK_ZATRUDNIENIE_APLIKACJE_LIST;
        private AK_ZATRUDNIENIE_MPZ_LISTDataTable tableAK_ZATRUDNIENIE_MPZ_LIST;
        private STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST;
        private STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable tableSTANOWISKA_APLIKACJE_WYBRANE_LIST;
        private S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST;
        private RAP_OSWIADCZENIE_STAZDataTable tableRAP_OSWIADCZENIE_STAZ;
        private MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable tableMPZ_NADRZEDNY_DOMYSLNE_LIST;
        private STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST;
        private S_POCHODNYCH_PLACY_LISTDataTable tableS_POCHODNYCH_PLACY_LIST;
        private AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST;
        private UMOWA_POCHODNE_PLACY_LISTDataTable tableUMOWA_POCHODNE_PLACY_LIST;
        private WYDRUKI_LISTDataTable tableWYDRUKI_LIST;
        private AK_S_FUNKCJE_LISTDataTable tableAK_S_FUNKCJE_LIST;
        private AK_FUNKCJE_LISTDataTable tableAK_FUNKCJE_LIST;
        private AK_STANOWISKA_LISTDataTable tableAK_STANOWISKA_LIST;
        private S_STATUSOW_UMOW_LISTDataTable tableS_STATUSOW_UMOW_LIST;
        private AK_PRZEDLUZENIE_UMOWY_LISTDataTable tableAK_PRZEDLUZENIE_UMOWY_LIST;
        private AK_UZYTK_MAILE_LISTDataTable tableAK_UZYTK_MAILE_LIST;
        private AK_ZMIANA_WARUNKOW_CP_LISTDataTable tableAK_ZMIANA_WARUNKOW_CP_LIST;
        private AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable tableAK_ROZWIAZANIA_UMOWY_CP_LIST;
        private AK_ZMIANA_STRUKTURY_LISTDataTable tableAK_ZMIANA_STRUKTURY_LIST;
        private KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable tableKONTRAHENCI_PRZEKIEROWANIE_LIST;
        private KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable tableKONTRAHENCI_AUTOODPOWIEDZ_LIST;
        private AK_ALERTY_UZYTKOWNICY_LISTDataTable tableAK_ALERTY_UZYTKOWNICY_LIST;
        private RAP_ZAKRES_OBOWIAZKOWDataTable tableRAP_ZAKRES_OBOWIAZKOW;
        private UMOWY_UWAGI_LISTDataTable tableUMOWY_UWAGI_LIST;
        private UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST;
        private UMOWY_STAZ_LISTDataTable tableUMOWY_STAZ_LIST;
        private AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST;
        private UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST;
        private LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST;
        private AK_FUNKCJE_APLIKACJE_LISTDataTable tableAK_FUNKCJE_APLIKACJE_LIST;
        private AK_FUNKCJE_NADRZEDNE_LISTDataTable tableAK_FUNKCJE_NADRZEDNE_LIST;
        private S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST;
        private UMOWY_UCZEN_LATA_NAUKI_LISTDataTable tableUMOWY_UCZEN_LATA_NAUKI_LIST;
        private UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST;
        private FEP_OKRESYDataTable tableFEP_OKRESY;
        private GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST;
        private PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable tablePRACOWNICY_GRUPY_OBECNOSCI_LIST;
        private NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST;
        private UMOWY_ODDELEGOWANIA_LISTDataTable tableUMOWY_ODDELEGOWANIA_LIST;
        private UMOWY_ZLECENIA_RACHUNKI_LISTDataTable tableUMOWY_ZLECENIA_RACHUNKI_LIST;
        private UMOWY_PARTNERZY_TABAK_LISTDataTable tableUMOWY_PARTNERZY_TABAK_LIST;
        private UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST;
        private UMOWY_ULGA_WSPOLCZ_LISTDataTable tableUMOWY_ULGA_WSPOLCZ_LIST;
        private UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA;
        private UMOWY_PARAMETRY_LISTDataTable tableUMOWY_PARAMETRY_LIST;
        private RAP_ANGAZDataTable tableRAP_ANGAZ;
        private RAP_ANGAZ_POCHODNEDataTable tableRAP_ANGAZ_POCHODNE;
        /// <summary>
        /// Holds the relation object for the ULGA_WSPOLCZ pair. The row accessors find the relation
        /// in Relations by its name, not through this field.
        /// </summary>
        private System.Data.DataRelation relationUMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA;

        public DsZatrudnienie()
        {
            // DataSetName names the set, for example as the root element when it is written to
            // XML; it plays no part in finding tables.
            DataSetName = "DsZatrudnienie";
            // The order of these calls is each table's index in Tables: PRACOWNICY_LIST is
            // Tables[0] and RAP_ANGAZ_POCHODNE is Tables[91]. Inserting a call shifts every later
            // index by one.
            Tables.Add(new PRACOWNICY_LISTDataTable());
            Tables.Add(new ANEKSY_LISTDataTable());
            Tables.Add(new UMOWY_LISTDataTable());
            Tables.Add(new UMOWY_FAKTURY_LISTDataTable());
            Tables.Add(new UMOWY_O_PRACE_LISTDataTable());
            Tables.Add(new S_OKRESOW_UMOWY_LISTDataTable());
            Tables.Add(new S_ROZWIAZAN_UMOWY_LISTDataTable());
            Tables.Add(new UMOWA_WARUNKI_LISTDataTable());
            Tables.Add(new UMOWY_ZLECENIA_LISTDataTable());
            Tables.Add(new S_UMOW_LISTDataTable());
            Tables.Add(new UMOWA_AKCEPTUJACY_LISTDataTable());
            Tables.Add(new UMOWA_OCENIAJACY_LISTDataTable());
            Tables.Add(new UMOWY_O_DZIELO_LISTDataTable());
            Tables.Add(new S_KWOT_WOLNYCH_LISTDataTable());
            Tables.Add(new ULGA_PODATKOWADataTable());
            Tables.Add(new UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable());
            Tables.Add(new UMOWY_FAKTURY_WARUNKI_LISTDataTable());
            Tables.Add(new AK_ZATRUDNIENIE_LISTDataTable());
            Tables.Add(new MPZ_LISTDataTable());
            Tables.Add(new AK_ZMIANA_WARUNKOW_LISTDataTable());
            Tables.Add(new RAP_ZMIANA_WARUNKOW_LISTDataTable());
            Tables.Add(new AK_KARY_NAGRODY_LISTDataTable());
            Tables.Add(new RAP_KARA_NAGRODA_LISTDataTable());
            Tables.Add(new AK_ROZWIAZANIA_UMOWY_LISTDataTable());
            Tables.Add(new RAP_ROZWIAZANIE_UMOWYDataTable());
            Tables.Add(new AK_OKRESY_UMOW_LISTDataTable());
            Tables.Add(new S_STANOWISK_LISTDataTable());
            Tables.Add(new PRACOWNICY_ADRESY_LISTDataTable());
            Tables.Add(new RAP_UMOWA_ZLECENIEDataTable());
            Tables.Add(new RAP_UMOWA_O_DZIELODataTable());
            Tables.Add(new RAP_UMOWA_O_PRACEDataTable());
            Tables.Add(new RAP_UMOWA_O_PRACE_WYDRUKDataTable());
            Tables.Add(new S_URZEDOW_SKARBOWYCH_LISTDataTable());
            Tables.Add(new GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable());
            Tables.Add(new AK_CZASY_UMOW_LISTDataTable());
            Tables.Add(new S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable());
            Tables.Add(new RAP_UMOWA_CP_SEKCJEDataTable());
            Tables.Add(new S_WYDRUKOW_UMOW_KONFIG_LISTDataTable());
            Tables.Add(new RAP_UMOWA_CPDataTable());
            Tables.Add(new S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable());
            Tables.Add(new RAP_OBIEGOWKADataTable());
            Tables.Add(new S_POSTANOWIEN_LISTDataTable());
            Tables.Add(new S_WYNAGRODZEN_SLOWNIE_LISTDataTable());
            Tables.Add(new AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable());
            Tables.Add(new AK_ZATRUDNIENIE_MPZ_LISTDataTable());
            Tables.Add(new STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable());
            Tables.Add(new STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable());
            Tables.Add(new S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable());
            Tables.Add(new RAP_OSWIADCZENIE_STAZDataTable());
            Tables.Add(new MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable());
            Tables.Add(new STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable());
            Tables.Add(new S_POCHODNYCH_PLACY_LISTDataTable());
            Tables.Add(new AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable());
            Tables.Add(new UMOWA_POCHODNE_PLACY_LISTDataTable());
            Tables.Add(new WYDRUKI_LISTDataTable());
            Tables.Add(new AK_S_FUNKCJE_LISTDataTable());
            Tables.Add(new AK_FUNKCJE_LISTDataTable());
            Tables.Add(new AK_STANOWISKA_LISTDataTable());
            Tables.Add(new S_STATUSOW_UMOW_LISTDataTable());
            Tables.Add(new AK_PRZEDLUZENIE_UMOWY_LISTDataTable());
            Tables.Add(new AK_UZYTK_MAILE_LISTDataTable());
            Tables.Add(new AK_ZMIANA_WARUNKOW_CP_LISTDataTable());
            Tables.Add(new AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable());
            Tables.Add(new AK_ZMIANA_STRUKTURY_LISTDataTable());
            Tables.Add(new KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable());
            Tables.Add(new KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable());
            Tables.Add(new AK_ALERTY_UZYTKOWNICY_LISTDataTable());
            Tables.Add(new RAP_ZAKRES_OBOWIAZKOWDataTable());
            Tables.Add(new UMOWY_UWAGI_LISTDataTable());
            Tables.Add(new UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable());
            Tables.Add(new UMOWY_STAZ_LISTDataTable());
            Tables.Add(new AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable());
            Tables.Add(new UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable());
            Tables.Add(new LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable());
            Tables.Add(new AK_FUNKCJE_APLIKACJE_LISTDataTable());
            Tables.Add(new AK_FUNKCJE_NADRZEDNE_LISTDataTable());
            Tables.Add(new S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable());
            Tables.Add(new UMOWY_UCZEN_LATA_NAUKI_LISTDataTable());
            Tables.Add(new UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable());
            Tables.Add(new FEP_OKRESYDataTable());
            Tables.Add(new GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable());
            Tables.Add(new PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable());
            Tables.Add(new NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable());
            Tables.Add(new UMOWY_ODDELEGOWANIA_LISTDataTable());
            Tables.Add(new UMOWY_ZLECENIA_RACHUNKI_LISTDataTable());
            Tables.Add(new UMOWY_PARTNERZY_TABAK_LISTDataTable());
            Tables.Add(new UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable());
            // Both tables of the relation must be added before the Relations.Add below. That call
            // finds them and their ID_ULGI columns by name, and a missing table would give null.
            Tables.Add(new UMOWY_ULGA_WSPOLCZ_LISTDataTable());
            Tables.Add(new UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable());
            Tables.Add(new UMOWY_PARAMETRY_LISTDataTable());
            Tables.Add(new RAP_ANGAZDataTable());
            Tables.Add(new RAP_ANGAZ_POCHODNEDataTable());
            // The parent column is UMOWY_ULGA_WSPOLCZ_LIST.ID_ULGI and the child column is
            // UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ID_ULGI, both Guid. Because createConstraints is
            // false, the parent gets no unique key and the child no foreign key. Duplicate parent
            // ids and monthly rows without a parent are therefore both accepted; the relation only
            // serves navigation between rows.
            Relations.Add(new System.Data.DataRelation("UMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA", new System.Data.DataColumn[] { Tables["UMOWY_ULGA_WSPOLCZ_LIST"].Columns["ID_ULGI"] }, new System.Data.DataColumn[] { Tables["UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA"].Columns["ID_ULGI"] }, false));
            // Runs last, after all ninety-two tables and the relation exist, so everything it
            // reads by name from Tables or Relations is already there.
            InitVars(true);
        }

        /// <summary>
        /// Each property returns its field as it stands and does no lookup in Tables of its own.
        /// </summary>
        public PRACOWNICY_LISTDataTable PRACOWNICY_LIST { get { return tablePRACOWNICY_LIST; } }
        public ANEKSY_LISTDataTable ANEKSY_LIST { get { return tableANEKSY_LIST; } }
        public UMOWY_LISTDataTable UMOWY_LIST { get { return tableUMOWY_LIST; } }
        public UMOWY_FAKTURY_LISTDataTable UMOWY_FAKTURY_LIST { get { return tableUMOWY_FAKTURY_LIST; } }
        public UMOWY_O_PRACE_LISTDataTable UMOWY_O_PRACE_LIST { get { return tableUMOWY_O_PRACE_LIST; } }
        public S_OKRESOW_UMOWY_LISTDataTable S_OKRESOW_UMOWY_LIST { get { return tableS_OKRESOW_UMOWY_LIST; } }
        public S_ROZWIAZAN_UMOWY_LISTDataTable S_ROZWIAZAN_UMOWY_LIST { get { return tableS_ROZWIAZAN_UMOWY_LIST; } }
        public UMOWA_WARUNKI_LISTDataTable UMOWA_WARUNKI_LIST { get { return tableUMOWA_WARUNKI_LIST; } }
        public UMOWY_ZLECENIA_LISTDataTable UMOWY_ZLECENIA_LIST { get { return tableUMOWY_ZLECENIA_LIST; } }
        public S_UMOW_LISTDataTable S_UMOW_LIST { get { return tableS_UMOW_LIST; } }
        public UMOWA_AKCEPTUJACY_LISTDataTable UMOWA_AKCEPTUJACY_LIST { get { return tableUMOWA_AKCEPTUJACY_LIST; } }
        public UMOWA_OCENIAJACY_LISTDataTable UMOWA_OCENIAJACY_LIST { get { return tableUMOWA_OCENIAJACY_LIST; } }
        public UMOWY_O_DZIELO_LISTDataTable UMOWY_O_DZIELO_LIST { get { return tableUMOWY_O_DZIELO_LIST; } }
        public S_KWOT_WOLNYCH_LISTDataTable S_KWOT_WOLNYCH_LIST { get { return tableS_KWOT_WOLNYCH_LIST; } }
        /// <summary>
        /// ULGA_PODATKOWA and UMOWY_ULGA_WSPOLCZ_LIST are separate tables; only the latter takes
        /// part in the set's relation.
        /// </summary>
        public ULGA_PODATKOWADataTable ULGA_PODATKOWA { get { return tableULGA_PODATKOWA; } }
        public UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable UMOWY_ROZDZIELNIK_KOSZTOW_LIST { get { return tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST; } }
        public UMOWY_FAKTURY_WARUNKI_LISTDataTable UMOWY_FAKTURY_WARUNKI_LIST { get { return tableUMOWY_FAKTURY_WARUNKI_LIST; } }
        public AK_ZATRUDNIENIE_LISTDataTable AK_ZATRUDNIENIE_LIST { get { return tableAK_ZATRUDNIENIE_LIST; } }
        public MPZ_LISTDataTable MPZ_LIST { get { return tableMPZ_LIST; } }
        public AK_ZMIANA_WARUNKOW_LISTDataTable AK_ZMIANA_WARUNKOW_LIST { get { return tableAK_ZMIANA_WARUNKOW_LIST; } }
        public RAP_ZMIANA_WARUNKOW_LISTDataTable RAP_ZMIANA_WARUNKOW_LIST { get { return tableRAP_ZMIANA_WARUNKOW_LIST; } }
        public AK_KARY_NAGRODY_LISTDataTable AK_KARY_NAGRODY_LIST { get { return tableAK_KARY_NAGRODY_LIST; } }
        public RAP_KARA_NAGRODA_LISTDataTable RAP_KARA_NAGRODA_LIST { get { return tableRAP_KARA_NAGRODA_LIST; } }
        public AK_ROZWIAZANIA_UMOWY_LISTDataTable AK_ROZWIAZANIA_UMOWY_LIST { get { return tableAK_ROZWIAZANIA_UMOWY_LIST; } }
        public RAP_ROZWIAZANIE_UMOWYDataTable RAP_ROZWIAZANIE_UMOWY { get { return tableRAP_ROZWIAZANIE_UMOWY; } }
        public AK_OKRESY_UMOW_LISTDataTable AK_OKRESY_UMOW_LIST { get { return tableAK_OKRESY_UMOW_LIST; } }
        public S_STANOWISK_LISTDataTable S_STANOWISK_LIST { get { return tableS_STANOWISK_LIST; } }
        public PRACOWNICY_ADRESY_LISTDataTable PRACOWNICY_ADRESY_LIST { get { return tablePRACOWNICY_ADRESY_LIST; } }
        public RAP_UMOWA_ZLECENIEDataTable RAP_UMOWA_ZLECENIE { get { return tableRAP_UMOWA_ZLECENIE; } }
        /// <summary>
        /// This table has the same name as the one in DsRapUmowaODzielo but is a different nested
        /// class that declares no columns, so rows of one cannot be cast to the other's row type.
        /// </summary>
        public RAP_UMOWA_O_DZIELODataTable RAP_UMOWA_O_DZIELO { get { return tableRAP_UMOWA_O_DZIELO; } }
        public RAP_UMOWA_O_PRACEDataTable RAP_UMOWA_O_PRACE { get { return tableRAP_UMOWA_O_PRACE; } }
        public RAP_UMOWA_O_PRACE_WYDRUKDataTable RAP_UMOWA_O_PRACE_WYDRUK { get { return tableRAP_UMOWA_O_PRACE_WYDRUK; } }
        public S_URZEDOW_SKARBOWYCH_LISTDataTable S_URZEDOW_SKARBOWYCH_LIST { get { return tableS_URZEDOW_SKARBOWYCH_LIST; } }
        public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY { get { return tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY; } }
        public AK_CZASY_UMOW_LISTDataTable AK_CZASY_UMOW_LIST { get { return tableAK_CZASY_UMOW_LIST; } }
        public S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST { get { return tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST; } }
        public RAP_UMOWA_CP_SEKCJEDataTable RAP_UMOWA_CP_SEKCJE { get { return tableRAP_UMOWA_CP_SEKCJE; } }
        public S_WYDRUKOW_UMOW_KONFIG_LISTDataTable S_WYDRUKOW_UMOW_KONFIG_LIST { get { return tableS_WYDRUKOW_UMOW_KONFIG_LIST; } }
        public RAP_UMOWA_CPDataTable RAP_UMOWA_CP { get { return tableRAP_UMOWA_CP; } }
        public S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable S_DOK_POSWIAD_ODPROW_VAT_LIST { get { return tableS_DOK_POSWIAD_ODPROW_VAT_LIST; } }
        public RAP_OBIEGOWKADataTable RAP_OBIEGOWKA { get { return tableRAP_OBIEGOWKA; } }
        public S_POSTANOWIEN_LISTDataTable S_POSTANOWIEN_LIST { get { return tableS_POSTANOWIEN_LIST; } }
        public S_WYNAGRODZEN_SLOWNIE_LISTDataTable S_WYNAGRODZEN_SLOWNIE_LIST { get { return tableS_WYNAGRODZEN_SLOWNIE_LIST; } }
        public AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable AK_ZATRUDNIENIE_APLIKACJE_LIST { get { return tableAK_ZATRUDNIENIE_APLIKACJE_LIST; } }
        public AK_ZATRUDNIENIE_MPZ_LISTDataTable AK_ZATRUDNIENIE_MPZ_LIST { get { return tableAK_ZATRUDNIENIE_MPZ_LIST; } }
        public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable STANOWISKA_SCHEMATY_UPRAWNIEN_LIST { get { return tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST; } }
        public STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable STANOWISKA_APLIKACJE_WYBRANE_LIST { get { return tableSTANOWISKA_APLIKACJE_WYBRANE_LIST; } }
        public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST { get { return tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST; } }
        public RAP_OSWIADCZENIE_STAZDataTable RAP_OSWIADCZENIE_STAZ { get { return tableRAP_OSWIADCZENIE_STAZ; } }
        public MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable MPZ_NADRZEDNY_DOMYSLNE_LIST { get { return tableMPZ_NADRZEDNY_DOMYSLNE_LIST; } }
        public STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable STANOWISKA_APLIKACJE_DOMYSLNE_LIST { get { return tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST; } }
        public S_POCHODNYCH_PLACY_LISTDataTable S_POCHODNYCH_PLACY_LIST { get { return tableS_POCHODNYCH_PLACY_LIST; } }
        public AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST { get { return tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST; } }
        public UMOWA_POCHODNE_PLACY_LISTDataTable UMOWA_POCHODNE_PLACY_LIST { get { return tableUMOWA_POCHODNE_PLACY_LIST; } }
        public WYDRUKI_LISTDataTable WYDRUKI_LIST { get { return tableWYDRUKI_LIST; } }
        public AK_S_FUNKCJE_LISTDataTable AK_S_FUNKCJE_LIST { get { return tableAK_S_FUNKCJE_LIST; } }
        public AK_FUNKCJE_LISTDataTable AK_FUNKCJE_LIST { get { return tableAK_FUNKCJE_LIST; } }
        public AK_STANOWISKA_LISTDataTable AK_STANOWISKA_LIST { get { return tableAK_STANOWISKA_LIST; } }
        public S_STATUSOW_UMOW_LISTDataTable S_STATUSOW_UMOW_LIST { get { return tableS_STATUSOW_UMOW_LIST; } }
        public AK_PRZEDLUZENIE_UMOWY_LISTDataTable AK_PRZEDLUZENIE_UMOWY_LIST { get { return tableAK_PRZEDLUZENIE_UMOWY_LIST; } }
        public AK_UZYTK_MAILE_LISTDataTable AK_UZYTK_MAILE_LIST { get { return tableAK_UZYTK_MAILE_LIST; } }
        public AK_ZMIANA_WARUNKOW_CP_LISTDataTable AK_ZMIANA_WARUNKOW_CP_LIST { get { return tableAK_ZMIANA_WARUNKOW_CP_LIST; } }
        public AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable AK_ROZWIAZANIA_UMOWY_CP_LIST { get { return tableAK_ROZWIAZANIA_UMOWY_CP_LIST; } }
        public AK_ZMIANA_STRUKTURY_LISTDataTable AK_ZMIANA_STRUKTURY_LIST { get { return tableAK_ZMIANA_STRUKTURY_LIST; } }
        public KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable KONTRAHENCI_PRZEKIEROWANIE_LIST { get { return tableKONTRAHENCI_PRZEKIEROWANIE_LIST; } }
        public KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable KONTRAHENCI_AUTOODPOWIEDZ_LIST { get { return tableKONTRAHENCI_AUTOODPOWIEDZ_LIST; } }
        public AK_ALERTY_UZYTKOWNICY_LISTDataTable AK_ALERTY_UZYTKOWNICY_LIST { get { return tableAK_ALERTY_UZYTKOWNICY_LIST; } }
        public RAP_ZAKRES_OBOWIAZKOWDataTable RAP_ZAKRES_OBOWIAZKOW { get { return tableRAP_ZAKRES_OBOWIAZKOW; } }
        public UMOWY_UWAGI_LISTDataTable UMOWY_UWAGI_LIST { get { return tableUMOWY_UWAGI_LIST; } }
        public UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable UMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST { get { return tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST; } }
        public UMOWY_STAZ_LISTDataTable UMOWY_STAZ_LIST { get { return tableUMOWY_STAZ_LIST; } }
        public AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST { get { return tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST; } }
        public UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST { get { return tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST; } }
        public LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST { get { return tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST; } }
        public AK_FUNKCJE_APLIKACJE_LISTDataTable AK_FUNKCJE_APLIKACJE_LIST { get { return tableAK_FUNKCJE_APLIKACJE_LIST; } }
        public AK_FUNKCJE_NADRZEDNE_LISTDataTable AK_FUNKCJE_NADRZEDNE_LIST { get { return tableAK_FUNKCJE_NADRZEDNE_LIST; } }
        public S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable S_OKRESOW_ROZLICZ_CZASU_PRACY_LIST { get { return tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST; } }
        public UMOWY_UCZEN_LATA_NAUKI_LISTDataTable UMOWY_UCZEN_LATA_NAUKI_LIST { get { return tableUMOWY_UCZEN_LATA_NAUKI_LIST; } }
        public UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable UMOWY_ZLECENIA_ZAKRESY_PRAC_LIST { get { return tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST; } }
        public FEP_OKRESYDataTable FEP_OKRESY { get { return tableFEP_OKRESY; } }
        public GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable GRUPA_OBECNOSCI_PRACOWNIKA_LIST { get { return tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST; } }
        public PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable PRACOWNICY_GRUPY_OBECNOSCI_LIST { get { return tablePRACOWNICY_GRUPY_OBECNOSCI_LIST; } }
        public NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable NOMINALNE_GODZINY_PRACY_ZLECENIE_LIST { get { return tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST; } }
        public UMOWY_ODDELEGOWANIA_LISTDataTable UMOWY_ODDELEGOWANIA_LIST { get { return tableUMOWY_ODDELEGOWANIA_LIST; } }
        public UMOWY_ZLECENIA_RACHUNKI_LISTDataTable UMOWY_ZLECENIA_RACHUNKI_LIST { get { return tableUMOWY_ZLECENIA_RACHUNKI_LIST; } }
        public UMOWY_PARTNERZY_TABAK_LISTDataTable UMOWY_PARTNERZY_TABAK_LIST { get { return tableUMOWY_PARTNERZY_TABAK_LIST; } }
        public UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable UMOWY_O_DZIELO_ZAKRESY_PRAC_LIST { get { return tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST; } }
        /// <summary>
        /// Parent side of the set's only relation; its rows reach their monthly rows through
        /// GetUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARows.
        /// </summary>
        public UMOWY_ULGA_WSPOLCZ_LISTDataTable UMOWY_ULGA_WSPOLCZ_LIST { get { return tableUMOWY_ULGA_WSPOLCZ_LIST; } }
        /// <summary>
        /// Child side of that relation; each of its rows finds its parent through the
        /// UMOWY_ULGA_WSPOLCZ_LISTRow property.
        /// </summary>
        public UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA { get { return tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA; } }
        public UMOWY_PARAMETRY_LISTDataTable UMOWY_PARAMETRY_LIST { get { return tableUMOWY_PARAMETRY_LIST; } }
        public RAP_ANGAZDataTable RAP_ANGAZ { get { return tableRAP_ANGAZ; } }
        public RAP_ANGAZ_POCHODNEDataTable RAP_ANGAZ_POCHODNE { get { return tableRAP_ANGAZ_POCHODNE; } }

        public override System.Data.DataSet Clone()
        {
            // DataSet.Clone creates the copy through this type's constructor, clears the schema
            // that constructor built, and copies tables and the relation without rows. The copy's
            // table fields must then be refreshed from its own Tables, which is why InitVars(true)
            // follows.
            DsZatrudnienie cln = (DsZatrudnienie)base.Clone();
            cln.InitVars(true);
            return cln;
        }

        public partial class PRACOWNICY_LISTDataTable : System.Data.TypedTableBase<PRACOWNICY_LISTRow>
        {

            /// <summary>
            /// Tables[0]. The class declares no columns, so the result that fills it brings all of
            /// them and rows are read by column name.
            /// </summary>
            public PRACOWNICY_LISTDataTable()
            {
                // TableName is the key that Tables["PRACOWNICY_LIST"] finds. Changing the string
                // breaks every lookup by name and any fill aimed at this name.
                TableName = "PRACOWNICY_LIST";
                InitVars();
            }

            /// <summary>
            /// Empty because there are no column fields to bind. It is kept so that callers can
            /// invoke InitVars on every table the same way.
            /// </summary>
            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public PRACOWNICY_LISTRow this[int index] { get { return (PRACOWNICY_LISTRow)Rows[index]; } }

            public PRACOWNICY_LISTRow NewPRACOWNICY_LISTRow() { return (PRACOWNICY_LISTRow)NewRow(); }

            public void AddPRACOWNICY_LISTRow(PRACOWNICY_LISTRow row) { Rows.Add(row); }

            public void RemovePRACOWNICY_LISTRow(PRACOWNICY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // DataTable.Clone creates the copy through CreateInstance and copies this table's
                // schema without any rows. The cast holds because CreateInstance returns this
                // class.
                PRACOWNICY_LISTDataTable cln = (PRACOWNICY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new PRACOWNICY_LISTDataTable(); }

            /// <summary>
            /// Every row that NewRow or a fill creates comes through here. That is why the casts in
            /// the indexer and in NewPRACOWNICY_LISTRow cannot fail for rows of this table.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new PRACOWNICY_LISTRow(builder); }

            /// <summary>
            /// DataTable builds its row arrays with this type, so arrays it returns, such as the
            /// results of Select, can be cast to PRACOWNICY_LISTRow[].
            /// </summary>
            protected override System.Type GetRowType() { return typeof(PRACOWNICY_LISTRow); }
        }

        public partial class PRACOWNICY_LISTRow : System.Data.DataRow
        {
            private PRACOWNICY_LISTDataTable tablePRACOWNICY_LIST;

            internal PRACOWNICY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                // The builder has already set Table while the row is still detached, so the typed
                // reference is valid from construction on.
                tablePRACOWNICY_LIST = (PRACOWNICY_LISTDataTable)Table;
            }
        }

        public partial class ANEKSY_LISTDataTable : System.Data.TypedTableBase<ANEKSY_LISTRow>
        {

            /// <summary>
            /// Tables[1]. No relation ties it to PRACOWNICY_LIST, so matching their rows is up to
            /// whoever reads them.
            /// </summary>
            public ANEKSY_LISTDataTable()
            {
                TableName = "ANEKSY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Counts every entry in Rows, including rows marked Deleted that have not been
            /// accepted yet, so it is not the number of live rows.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public ANEKSY_LISTRow this[int index] { get { return (ANEKSY_LISTRow)Rows[index]; } }

            public ANEKSY_LISTRow NewANEKSY_LISTRow() { return (ANEKSY_LISTRow)NewRow(); }

            /// <summary>
            /// Rows.Add sets the row's state to Added and throws ArgumentException if the row
            /// already belongs to this table or another one.
            /// </summary>
            public void AddANEKSY_LISTRow(ANEKSY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove takes the row out at once instead of marking it Deleted, so no change
            /// record remains afterwards.
            /// </summary>
            public void RemoveANEKSY_LISTRow(ANEKSY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                ANEKSY_LISTDataTable cln = (ANEKSY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new ANEKSY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new ANEKSY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(ANEKSY_LISTRow); }
        }

        public partial class ANEKSY_LISTRow : System.Data.DataRow
        {
            private ANEKSY_LISTDataTable tableANEKSY_LIST;

            internal ANEKSY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableANEKSY_LIST = (ANEKSY_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_LISTDataTable : System.Data.TypedTableBase<UMOWY_LISTRow>
        {

            /// <summary>
            /// Tables[2]. No columns are declared and the typed row exposes none, so callers index
            /// UMOWY_LIST rows by column name, where a null value comes back as DBNull.Value rather
            /// than as an exception.
            /// </summary>
            public UMOWY_LISTDataTable()
            {
                TableName = "UMOWY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The position in Rows, from 0 to Count minus 1. With Count 3, index 3 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public UMOWY_LISTRow this[int index] { get { return (UMOWY_LISTRow)Rows[index]; } }

            /// <summary>
            /// Returns a detached row with every column at its default, which is DBNull unless a
            /// DefaultValue is set. The row is not in Rows until AddUMOWY_LISTRow.
            /// </summary>
            public UMOWY_LISTRow NewUMOWY_LISTRow() { return (UMOWY_LISTRow)NewRow(); }

            public void AddUMOWY_LISTRow(UMOWY_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_LISTRow(UMOWY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_LISTDataTable cln = (UMOWY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_LISTRow); }
        }

        public partial class UMOWY_LISTRow : System.Data.DataRow
        {
            private UMOWY_LISTDataTable tableUMOWY_LIST;

            internal UMOWY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_LIST = (UMOWY_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_FAKTURY_LISTDataTable : System.Data.TypedTableBase<UMOWY_FAKTURY_LISTRow>
        {

            /// <summary>
            /// Tables[3]. The row type adds no properties, so UMOWY_FAKTURY_LIST values are read
            /// through the row's indexer by name or position.
            /// </summary>
            public UMOWY_FAKTURY_LISTDataTable()
            {
                TableName = "UMOWY_FAKTURY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_FAKTURY_LISTRow this[int index] { get { return (UMOWY_FAKTURY_LISTRow)Rows[index]; } }

            public UMOWY_FAKTURY_LISTRow NewUMOWY_FAKTURY_LISTRow() { return (UMOWY_FAKTURY_LISTRow)NewRow(); }

            public void AddUMOWY_FAKTURY_LISTRow(UMOWY_FAKTURY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// A row that is not in this table's Rows cannot be removed from it; the call has
            /// nothing to take out.
            /// </summary>
            public void RemoveUMOWY_FAKTURY_LISTRow(UMOWY_FAKTURY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_FAKTURY_LISTDataTable cln = (UMOWY_FAKTURY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// DataTable.Clone and Copy make their new table through this, so a copy keeps the
            /// typed class and its typed rows.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new UMOWY_FAKTURY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_FAKTURY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_FAKTURY_LISTRow); }
        }

        public partial class UMOWY_FAKTURY_LISTRow : System.Data.DataRow
        {
            private UMOWY_FAKTURY_LISTDataTable tableUMOWY_FAKTURY_LIST;

            internal UMOWY_FAKTURY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_FAKTURY_LIST = (UMOWY_FAKTURY_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_O_PRACE_LISTDataTable : System.Data.TypedTableBase<UMOWY_O_PRACE_LISTRow>
        {

            /// <summary>
            /// Tables[4]. Like UMOWY_LIST it has no declared columns; the two tables share no
            /// relation in this set.
            /// </summary>
            public UMOWY_O_PRACE_LISTDataTable()
            {
                TableName = "UMOWY_O_PRACE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Rows.Count, which counts deleted-but-unaccepted rows; to count only live rows, check
            /// each row's RowState.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public UMOWY_O_PRACE_LISTRow this[int index] { get { return (UMOWY_O_PRACE_LISTRow)Rows[index]; } }

            public UMOWY_O_PRACE_LISTRow NewUMOWY_O_PRACE_LISTRow() { return (UMOWY_O_PRACE_LISTRow)NewRow(); }

            public void AddUMOWY_O_PRACE_LISTRow(UMOWY_O_PRACE_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_O_PRACE_LISTRow(UMOWY_O_PRACE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_O_PRACE_LISTDataTable cln = (UMOWY_O_PRACE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_O_PRACE_LISTDataTable(); }

            /// <summary>
            /// Rows loaded by a fill are also created here, so every row in UMOWY_O_PRACE_LIST is
            /// an UMOWY_O_PRACE_LISTRow.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_O_PRACE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_O_PRACE_LISTRow); }
        }

        public partial class UMOWY_O_PRACE_LISTRow : System.Data.DataRow
        {
            private UMOWY_O_PRACE_LISTDataTable tableUMOWY_O_PRACE_LIST;

            internal UMOWY_O_PRACE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_O_PRACE_LIST = (UMOWY_O_PRACE_LISTDataTable)Table;
            }
        }

        public partial class S_OKRESOW_UMOWY_LISTDataTable : System.Data.TypedTableBase<S_OKRESOW_UMOWY_LISTRow>
        {

            /// <summary>
            /// Tables[5]. It declares no columns, so it is empty of schema until a fill or caller
            /// adds columns.
            /// </summary>
            public S_OKRESOW_UMOWY_LISTDataTable()
            {
                TableName = "S_OKRESOW_UMOWY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_OKRESOW_UMOWY_LISTRow this[int index] { get { return (S_OKRESOW_UMOWY_LISTRow)Rows[index]; } }

            public S_OKRESOW_UMOWY_LISTRow NewS_OKRESOW_UMOWY_LISTRow() { return (S_OKRESOW_UMOWY_LISTRow)NewRow(); }

            public void AddS_OKRESOW_UMOWY_LISTRow(S_OKRESOW_UMOWY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Removal by reference. Row values are not compared, so an equal-looking row from
            /// another table is not matched.
            /// </summary>
            public void RemoveS_OKRESOW_UMOWY_LISTRow(S_OKRESOW_UMOWY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The copy has the same columns and no rows. To also copy rows, DataTable.Copy
                // goes through the same CreateInstance.
                S_OKRESOW_UMOWY_LISTDataTable cln = (S_OKRESOW_UMOWY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_OKRESOW_UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_OKRESOW_UMOWY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_OKRESOW_UMOWY_LISTRow); }
        }

        public partial class S_OKRESOW_UMOWY_LISTRow : System.Data.DataRow
        {
            private S_OKRESOW_UMOWY_LISTDataTable tableS_OKRESOW_UMOWY_LIST;

            internal S_OKRESOW_UMOWY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_OKRESOW_UMOWY_LIST = (S_OKRESOW_UMOWY_LISTDataTable)Table;
            }
        }

        public partial class S_ROZWIAZAN_UMOWY_LISTDataTable : System.Data.TypedTableBase<S_ROZWIAZAN_UMOWY_LISTRow>
        {

            /// <summary>
            /// Tables[6]. It has no declared columns and no relation; it is found by the name set
            /// below or through S_ROZWIAZAN_UMOWY_LIST.
            /// </summary>
            public S_ROZWIAZAN_UMOWY_LISTDataTable()
            {
                TableName = "S_ROZWIAZAN_UMOWY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds for every row in Rows because NewRowFromBuilder is the only way rows
            /// of this table are made.
            /// </summary>
            public S_ROZWIAZAN_UMOWY_LISTRow this[int index] { get { return (S_ROZWIAZAN_UMOWY_LISTRow)Rows[index]; } }

            public S_ROZWIAZAN_UMOWY_LISTRow NewS_ROZWIAZAN_UMOWY_LISTRow() { return (S_ROZWIAZAN_UMOWY_LISTRow)NewRow(); }

            public void AddS_ROZWIAZAN_UMOWY_LISTRow(S_ROZWIAZAN_UMOWY_LISTRow row) { Rows.Add(row); }

            public void RemoveS_ROZWIAZAN_UMOWY_LISTRow(S_ROZWIAZAN_UMOWY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_ROZWIAZAN_UMOWY_LISTDataTable cln = (S_ROZWIAZAN_UMOWY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_ROZWIAZAN_UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_ROZWIAZAN_UMOWY_LISTRow(builder); }

            /// <summary>
            /// DataTable uses this type when it builds arrays of this table's rows, so such arrays
            /// cast to S_ROZWIAZAN_UMOWY_LISTRow[].
            /// </summary>
            protected override System.Type GetRowType() { return typeof(S_ROZWIAZAN_UMOWY_LISTRow); }
        }

        public partial class S_ROZWIAZAN_UMOWY_LISTRow : System.Data.DataRow
        {
            private S_ROZWIAZAN_UMOWY_LISTDataTable tableS_ROZWIAZAN_UMOWY_LIST;

            internal S_ROZWIAZAN_UMOWY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_ROZWIAZAN_UMOWY_LIST = (S_ROZWIAZAN_UMOWY_LISTDataTable)Table;
            }
        }

        public partial class UMOWA_WARUNKI_LISTDataTable : System.Data.TypedTableBase<UMOWA_WARUNKI_LISTRow>
        {

            /// <summary>
            /// Tables[7]. No columns are declared; conditions read from it come only from what was
            /// filled in.
            /// </summary>
            public UMOWA_WARUNKI_LISTDataTable()
            {
                TableName = "UMOWA_WARUNKI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWA_WARUNKI_LISTRow this[int index] { get { return (UMOWA_WARUNKI_LISTRow)Rows[index]; } }

            /// <summary>
            /// The new row is detached. Setting values on it does not change the table until
            /// AddUMOWY_WARUNKI_LISTRow adds it.
            /// </summary>
            public UMOWA_WARUNKI_LISTRow NewUMOWA_WARUNKI_LISTRow() { return (UMOWA_WARUNKI_LISTRow)NewRow(); }

            /// <summary>
            /// Adding the same row twice throws ArgumentException, because the row already belongs
            /// to this table.
            /// </summary>
            public void AddUMOWA_WARUNKI_LISTRow(UMOWA_WARUNKI_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWA_WARUNKI_LISTRow(UMOWA_WARUNKI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWA_WARUNKI_LISTDataTable cln = (UMOWA_WARUNKI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWA_WARUNKI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWA_WARUNKI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWA_WARUNKI_LISTRow); }
        }

        public partial class UMOWA_WARUNKI_LISTRow : System.Data.DataRow
        {
            private UMOWA_WARUNKI_LISTDataTable tableUMOWA_WARUNKI_LIST;

            internal UMOWA_WARUNKI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWA_WARUNKI_LIST = (UMOWA_WARUNKI_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ZLECENIA_LISTDataTable : System.Data.TypedTableBase<UMOWY_ZLECENIA_LISTRow>
        {

            /// <summary>
            /// Tables[8]. It has no declared columns and no typed accessors, so rows are read by
            /// column name.
            /// </summary>
            public UMOWY_ZLECENIA_LISTDataTable()
            {
                TableName = "UMOWY_ZLECENIA_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Returns the row at that position even if it is marked Deleted; reading a value of
            /// such a row throws DeletedRowInaccessibleException.
            /// </summary>
            public UMOWY_ZLECENIA_LISTRow this[int index] { get { return (UMOWY_ZLECENIA_LISTRow)Rows[index]; } }

            public UMOWY_ZLECENIA_LISTRow NewUMOWY_ZLECENIA_LISTRow() { return (UMOWY_ZLECENIA_LISTRow)NewRow(); }

            public void AddUMOWY_ZLECENIA_LISTRow(UMOWY_ZLECENIA_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_ZLECENIA_LISTRow(UMOWY_ZLECENIA_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ZLECENIA_LISTDataTable cln = (UMOWY_ZLECENIA_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ZLECENIA_LISTDataTable(); }

            /// <summary>
            /// Typed rows for UMOWY_ZLECENIA_LIST come only from here, whether made by NewRow or
            /// during a fill.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ZLECENIA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ZLECENIA_LISTRow); }
        }

        public partial class UMOWY_ZLECENIA_LISTRow : System.Data.DataRow
        {
            private UMOWY_ZLECENIA_LISTDataTable tableUMOWY_ZLECENIA_LIST;

            internal UMOWY_ZLECENIA_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ZLECENIA_LIST = (UMOWY_ZLECENIA_LISTDataTable)Table;
            }
        }

        public partial class S_UMOW_LISTDataTable : System.Data.TypedTableBase<S_UMOW_LISTRow>
        {

            /// <summary>
            /// Tables[9]. This lookup table declares no columns of its own.
            /// </summary>
            public S_UMOW_LISTDataTable()
            {
                TableName = "S_UMOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// The same number as Rows.Count. On a freshly constructed set it is 0, because the
            /// constructor adds no rows.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public S_UMOW_LISTRow this[int index] { get { return (S_UMOW_LISTRow)Rows[index]; } }

            public S_UMOW_LISTRow NewS_UMOW_LISTRow() { return (S_UMOW_LISTRow)NewRow(); }

            public void AddS_UMOW_LISTRow(S_UMOW_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove is immediate and cannot be undone with RejectChanges, unlike a Delete
            /// that has not yet been accepted.
            /// </summary>
            public void RemoveS_UMOW_LISTRow(S_UMOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_UMOW_LISTDataTable cln = (S_UMOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_UMOW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_UMOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_UMOW_LISTRow); }
        }

        public partial class S_UMOW_LISTRow : System.Data.DataRow
        {
            private S_UMOW_LISTDataTable tableS_UMOW_LIST;

            internal S_UMOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_UMOW_LIST = (S_UMOW_LISTDataTable)Table;
            }
        }

        public partial class UMOWA_AKCEPTUJACY_LISTDataTable : System.Data.TypedTableBase<UMOWA_AKCEPTUJACY_LISTRow>
        {

            /// <summary>
            /// Tables[10]. It declares no columns, so what it holds depends only on the fill.
            /// </summary>
            public UMOWA_AKCEPTUJACY_LISTDataTable()
            {
                TableName = "UMOWA_AKCEPTUJACY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWA_AKCEPTUJACY_LISTRow this[int index] { get { return (UMOWA_AKCEPTUJACY_LISTRow)Rows[index]; } }

            /// <summary>
            /// All columns start at their default, DBNull with no DefaultValue. A required column
            /// left that way can fail when the row is added.
            /// </summary>
            public UMOWA_AKCEPTUJACY_LISTRow NewUMOWA_AKCEPTUJACY_LISTRow() { return (UMOWA_AKCEPTUJACY_LISTRow)NewRow(); }

            public void AddUMOWA_AKCEPTUJACY_LISTRow(UMOWA_AKCEPTUJACY_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWA_AKCEPTUJACY_LISTRow(UMOWA_AKCEPTUJACY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The cloned UMOWA_AKCEPTUJACY_LIST is not in any DataSet, so nothing that looks
                // it up through the set finds it.
                UMOWA_AKCEPTUJACY_LISTDataTable cln = (UMOWA_AKCEPTUJACY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWA_AKCEPTUJACY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWA_AKCEPTUJACY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWA_AKCEPTUJACY_LISTRow); }
        }

        public partial class UMOWA_AKCEPTUJACY_LISTRow : System.Data.DataRow
        {
            private UMOWA_AKCEPTUJACY_LISTDataTable tableUMOWA_AKCEPTUJACY_LIST;

            internal UMOWA_AKCEPTUJACY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWA_AKCEPTUJACY_LIST = (UMOWA_AKCEPTUJACY_LISTDataTable)Table;
            }
        }

        public partial class UMOWA_OCENIAJACY_LISTDataTable : System.Data.TypedTableBase<UMOWA_OCENIAJACY_LISTRow>
        {

            /// <summary>
            /// Tables[11]. It declares no columns and has no relation to UMOWA_AKCEPTUJACY_LIST in
            /// this set.
            /// </summary>
            public UMOWA_OCENIAJACY_LISTDataTable()
            {
                TableName = "UMOWA_OCENIAJACY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWA_OCENIAJACY_LISTRow this[int index] { get { return (UMOWA_OCENIAJACY_LISTRow)Rows[index]; } }

            public UMOWA_OCENIAJACY_LISTRow NewUMOWA_OCENIAJACY_LISTRow() { return (UMOWA_OCENIAJACY_LISTRow)NewRow(); }

            /// <summary>
            /// The row's state becomes Added; AcceptChanges on the table or set turns it into
            /// Unchanged.
            /// </summary>
            public void AddUMOWA_OCENIAJACY_LISTRow(UMOWA_OCENIAJACY_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWA_OCENIAJACY_LISTRow(UMOWA_OCENIAJACY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWA_OCENIAJACY_LISTDataTable cln = (UMOWA_OCENIAJACY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used when DataTable makes a new instance of this table, for example in Clone. The
            /// constructor here sets the name, so the copy is also called UMOWA_OCENIAJACY_LIST.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new UMOWA_OCENIAJACY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWA_OCENIAJACY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWA_OCENIAJACY_LISTRow); }
        }

        public partial class UMOWA_OCENIAJACY_LISTRow : System.Data.DataRow
        {
            private UMOWA_OCENIAJACY_LISTDataTable tableUMOWA_OCENIAJACY_LIST;

            internal UMOWA_OCENIAJACY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWA_OCENIAJACY_LIST = (UMOWA_OCENIAJACY_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_O_DZIELO_LISTDataTable : System.Data.TypedTableBase<UMOWY_O_DZIELO_LISTRow>
        {

            /// <summary>
            /// Tables[12]. It declares no columns; the print data for the same kind of contract
            /// sits in RAP_UMOWA_O_DZIELO, Tables[29].
            /// </summary>
            public UMOWY_O_DZIELO_LISTDataTable()
            {
                TableName = "UMOWY_O_DZIELO_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// IndexOutOfRangeException when index is negative or not less than Count, for example
            /// -1 or Count.
            /// </summary>
            public UMOWY_O_DZIELO_LISTRow this[int index] { get { return (UMOWY_O_DZIELO_LISTRow)Rows[index]; } }

            public UMOWY_O_DZIELO_LISTRow NewUMOWY_O_DZIELO_LISTRow() { return (UMOWY_O_DZIELO_LISTRow)NewRow(); }

            public void AddUMOWY_O_DZIELO_LISTRow(UMOWY_O_DZIELO_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Once removed, the row is detached. It can be added again with
            /// AddUMOWY_O_DZIELO_LISTRow, because it no longer belongs to any table.
            /// </summary>
            public void RemoveUMOWY_O_DZIELO_LISTRow(UMOWY_O_DZIELO_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_O_DZIELO_LISTDataTable cln = (UMOWY_O_DZIELO_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_O_DZIELO_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_O_DZIELO_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_O_DZIELO_LISTRow); }
        }

        public partial class UMOWY_O_DZIELO_LISTRow : System.Data.DataRow
        {
            private UMOWY_O_DZIELO_LISTDataTable tableUMOWY_O_DZIELO_LIST;

            internal UMOWY_O_DZIELO_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_O_DZIELO_LIST = (UMOWY_O_DZIELO_LISTDataTable)Table;
            }
        }

        public partial class S_KWOT_WOLNYCH_LISTDataTable : System.Data.TypedTableBase<S_KWOT_WOLNYCH_LISTRow>
        {

            /// <summary>
            /// Tables[13]. A lookup table with no declared columns.
            /// </summary>
            public S_KWOT_WOLNYCH_LISTDataTable()
            {
                TableName = "S_KWOT_WOLNYCH_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// For a set whose tables were just filled, this is the number of result rows loaded
            /// into S_KWOT_WOLNYCH_LIST, since filling adds rows without marking any as Deleted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public S_KWOT_WOLNYCH_LISTRow this[int index] { get { return (S_KWOT_WOLNYCH_LISTRow)Rows[index]; } }

            public S_KWOT_WOLNYCH_LISTRow NewS_KWOT_WOLNYCH_LISTRow() { return (S_KWOT_WOLNYCH_LISTRow)NewRow(); }

            public void AddS_KWOT_WOLNYCH_LISTRow(S_KWOT_WOLNYCH_LISTRow row) { Rows.Add(row); }

            public void RemoveS_KWOT_WOLNYCH_LISTRow(S_KWOT_WOLNYCH_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_KWOT_WOLNYCH_LISTDataTable cln = (S_KWOT_WOLNYCH_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_KWOT_WOLNYCH_LISTDataTable(); }

            /// <summary>
            /// Builds the typed row around the builder; the row's constructor then takes its table
            /// from Table.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_KWOT_WOLNYCH_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_KWOT_WOLNYCH_LISTRow); }
        }

        public partial class S_KWOT_WOLNYCH_LISTRow : System.Data.DataRow
        {
            private S_KWOT_WOLNYCH_LISTDataTable tableS_KWOT_WOLNYCH_LIST;

            internal S_KWOT_WOLNYCH_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_KWOT_WOLNYCH_LIST = (S_KWOT_WOLNYCH_LISTDataTable)Table;
            }
        }

        public partial class ULGA_PODATKOWADataTable : System.Data.TypedTableBase<ULGA_PODATKOWARow>
        {

            /// <summary>
            /// Tables[14]. It declares no columns and is not part of the set's relation despite its
            /// related name.
            /// </summary>
            public ULGA_PODATKOWADataTable()
            {
                TableName = "ULGA_PODATKOWA";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Indexes by position only; finding a row by a key value needs Rows.Find with a
            /// primary key or a Select, since no key is declared here.
            /// </summary>
            public ULGA_PODATKOWARow this[int index] { get { return (ULGA_PODATKOWARow)Rows[index]; } }

            public ULGA_PODATKOWARow NewULGA_PODATKOWARow() { return (ULGA_PODATKOWARow)NewRow(); }

            public void AddULGA_PODATKOWARow(ULGA_PODATKOWARow row) { Rows.Add(row); }

            /// <summary>
            /// Removes the row itself; a row from another table is not in these Rows, so there is
            /// nothing to take out.
            /// </summary>
            public void RemoveULGA_PODATKOWARow(ULGA_PODATKOWARow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                ULGA_PODATKOWADataTable cln = (ULGA_PODATKOWADataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new ULGA_PODATKOWADataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new ULGA_PODATKOWARow(builder); }

            protected override System.Type GetRowType() { return typeof(ULGA_PODATKOWARow); }
        }

        public partial class ULGA_PODATKOWARow : System.Data.DataRow
        {
            private ULGA_PODATKOWADataTable tableULGA_PODATKOWA;

            internal ULGA_PODATKOWARow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableULGA_PODATKOWA = (ULGA_PODATKOWADataTable)Table;
            }
        }

        public partial class UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable : System.Data.TypedTableBase<UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow>
        {

            /// <summary>
            /// Tables[15]. It declares no columns; the per-period breakdown is a separate table,
            /// UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST, Tables[72], with no relation between them.
            /// </summary>
            public UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable()
            {
                TableName = "UMOWY_ROZDZIELNIK_KOSZTOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow this[int index] { get { return (UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow)Rows[index]; } }

            public UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow NewUMOWY_ROZDZIELNIK_KOSZTOW_LISTRow() { return (UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow)NewRow(); }

            public void AddUMOWY_ROZDZIELNIK_KOSZTOW_LISTRow(UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_ROZDZIELNIK_KOSZTOW_LISTRow(UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // DataTable.Clone clears the columns made by the CreateInstance constructor before
                // copying the schema. Here that constructor makes none, so only the copied schema
                // remains.
                UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable cln = (UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable(); }

            /// <summary>
            /// Every row of UMOWY_ROZDZIELNIK_KOSZTOW_LIST is typed through this, including rows
            /// loaded by a fill.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow); }
        }

        public partial class UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow : System.Data.DataRow
        {
            private UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST;

            internal UMOWY_ROZDZIELNIK_KOSZTOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ROZDZIELNIK_KOSZTOW_LIST = (UMOWY_ROZDZIELNIK_KOSZTOW_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_FAKTURY_WARUNKI_LISTDataTable : System.Data.TypedTableBase<UMOWY_FAKTURY_WARUNKI_LISTRow>
        {

            /// <summary>
            /// Tables[16]. It declares no columns and has no relation to UMOWY_FAKTURY_LIST,
            /// Tables[3].
            /// </summary>
            public UMOWY_FAKTURY_WARUNKI_LISTDataTable()
            {
                TableName = "UMOWY_FAKTURY_WARUNKI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast cannot fail, because every row in these Rows was created by
            /// NewRowFromBuilder.
            /// </summary>
            public UMOWY_FAKTURY_WARUNKI_LISTRow this[int index] { get { return (UMOWY_FAKTURY_WARUNKI_LISTRow)Rows[index]; } }

            /// <summary>
            /// A detached row; values set on it are kept in the row until it is added with
            /// AddUMOWY_FAKTURY_WARUNKI_LISTRow.
            /// </summary>
            public UMOWY_FAKTURY_WARUNKI_LISTRow NewUMOWY_FAKTURY_WARUNKI_LISTRow() { return (UMOWY_FAKTURY_WARUNKI_LISTRow)NewRow(); }

            public void AddUMOWY_FAKTURY_WARUNKI_LISTRow(UMOWY_FAKTURY_WARUNKI_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_FAKTURY_WARUNKI_LISTRow(UMOWY_FAKTURY_WARUNKI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_FAKTURY_WARUNKI_LISTDataTable cln = (UMOWY_FAKTURY_WARUNKI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_FAKTURY_WARUNKI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_FAKTURY_WARUNKI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_FAKTURY_WARUNKI_LISTRow); }
        }

        public partial class UMOWY_FAKTURY_WARUNKI_LISTRow : System.Data.DataRow
        {
            private UMOWY_FAKTURY_WARUNKI_LISTDataTable tableUMOWY_FAKTURY_WARUNKI_LIST;

            internal UMOWY_FAKTURY_WARUNKI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_FAKTURY_WARUNKI_LIST = (UMOWY_FAKTURY_WARUNKI_LISTDataTable)Table;
            }
        }

        public partial class AK_ZATRUDNIENIE_LISTDataTable : System.Data.TypedTableBase<AK_ZATRUDNIENIE_LISTRow>
        {

            /// <summary>
            /// Tables[17]. ID_WNIOSKU is the only declared column and is added first, so it stays
            /// at index 0; any columns a fill adds come after it.
            /// </summary>
            public AK_ZATRUDNIENIE_LISTDataTable()
            {
                TableName = "AK_ZATRUDNIENIE_LIST";
                // the key of the list's passwords (ZatrudnienieRow looks them up by a Guid)
                Columns.Add(new System.Data.DataColumn("ID_WNIOSKU", typeof(System.Guid)));
                // Called after the column is added, though it binds nothing; ID_WNIOSKU is reached
                // by name.
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ZATRUDNIENIE_LISTRow this[int index] { get { return (AK_ZATRUDNIENIE_LISTRow)Rows[index]; } }

            public AK_ZATRUDNIENIE_LISTRow NewAK_ZATRUDNIENIE_LISTRow() { return (AK_ZATRUDNIENIE_LISTRow)NewRow(); }

            /// <summary>
            /// Rows.Add checks the row's values against the columns, so a non-Guid value in
            /// ID_WNIOSKU has already failed when it was set on the row.
            /// </summary>
            public void AddAK_ZATRUDNIENIE_LISTRow(AK_ZATRUDNIENIE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZATRUDNIENIE_LISTRow(AK_ZATRUDNIENIE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZATRUDNIENIE_LISTDataTable cln = (AK_ZATRUDNIENIE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ZATRUDNIENIE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZATRUDNIENIE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZATRUDNIENIE_LISTRow); }
        }

        public partial class AK_ZATRUDNIENIE_LISTRow : System.Data.DataRow
        {
            private AK_ZATRUDNIENIE_LISTDataTable tableAK_ZATRUDNIENIE_LIST;

            internal AK_ZATRUDNIENIE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZATRUDNIENIE_LIST = (AK_ZATRUDNIENIE_LISTDataTable)Table;
            }
        }

        public partial class MPZ_LISTDataTable : System.Data.TypedTableBase<MPZ_LISTRow>
        {

            /// <summary>
            /// Tables[18]. It declares no columns, whereas AK_ZATRUDNIENIE_MPZ_LIST, Tables[44],
            /// declares its ID_MPZ as Guid.
            /// </summary>
            public MPZ_LISTDataTable()
            {
                TableName = "MPZ_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public MPZ_LISTRow this[int index] { get { return (MPZ_LISTRow)Rows[index]; } }

            public MPZ_LISTRow NewMPZ_LISTRow() { return (MPZ_LISTRow)NewRow(); }

            /// <summary>
            /// Adding a row that belongs to another table, even to a different MPZ table in this
            /// set, throws ArgumentException; rows must be created by NewMPZ_LISTRow.
            /// </summary>
            public void AddMPZ_LISTRow(MPZ_LISTRow row) { Rows.Add(row); }

            public void RemoveMPZ_LISTRow(MPZ_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                MPZ_LISTDataTable cln = (MPZ_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new MPZ_LISTDataTable(); }

            /// <summary>
            /// Rows of MPZ_LIST are made only here, so the typed cast in the indexer always holds.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new MPZ_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(MPZ_LISTRow); }
        }

        public partial class MPZ_LISTRow : System.Data.DataRow
        {
            private MPZ_LISTDataTable tableMPZ_LIST;

            internal MPZ_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableMPZ_LIST = (MPZ_LISTDataTable)Table;
            }
        }

        public partial class AK_ZMIANA_WARUNKOW_LISTDataTable : System.Data.TypedTableBase<AK_ZMIANA_WARUNKOW_LISTRow>
        {

            /// <summary>
            /// Tables[19]. It declares no columns; the contract-kind variant
            /// AK_ZMIANA_WARUNKOW_CP_LIST is Tables[61].
            /// </summary>
            public AK_ZMIANA_WARUNKOW_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Positional access into Rows; the order is the order in which rows were added or
            /// filled, not a sorted order.
            /// </summary>
            public AK_ZMIANA_WARUNKOW_LISTRow this[int index] { get { return (AK_ZMIANA_WARUNKOW_LISTRow)Rows[index]; } }

            public AK_ZMIANA_WARUNKOW_LISTRow NewAK_ZMIANA_WARUNKOW_LISTRow() { return (AK_ZMIANA_WARUNKOW_LISTRow)NewRow(); }

            public void AddAK_ZMIANA_WARUNKOW_LISTRow(AK_ZMIANA_WARUNKOW_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZMIANA_WARUNKOW_LISTRow(AK_ZMIANA_WARUNKOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZMIANA_WARUNKOW_LISTDataTable cln = (AK_ZMIANA_WARUNKOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_LISTDataTable(); }

            /// <summary>
            /// NewRow and loading both route through this, so any row of AK_ZMIANA_WARUNKOW_LIST is
            /// typed.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZMIANA_WARUNKOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZMIANA_WARUNKOW_LISTRow); }
        }

        public partial class AK_ZMIANA_WARUNKOW_LISTRow : System.Data.DataRow
        {
            private AK_ZMIANA_WARUNKOW_LISTDataTable tableAK_ZMIANA_WARUNKOW_LIST;

            internal AK_ZMIANA_WARUNKOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZMIANA_WARUNKOW_LIST = (AK_ZMIANA_WARUNKOW_LISTDataTable)Table;
            }
        }

        public partial class RAP_ZMIANA_WARUNKOW_LISTDataTable : System.Data.TypedTableBase<RAP_ZMIANA_WARUNKOW_LISTRow>
        {

            /// <summary>
            /// Tables[20]. A print table with no declared columns; values are read by name.
            /// </summary>
            public RAP_ZMIANA_WARUNKOW_LISTDataTable()
            {
                TableName = "RAP_ZMIANA_WARUNKOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_ZMIANA_WARUNKOW_LISTRow this[int index] { get { return (RAP_ZMIANA_WARUNKOW_LISTRow)Rows[index]; } }

            public RAP_ZMIANA_WARUNKOW_LISTRow NewRAP_ZMIANA_WARUNKOW_LISTRow() { return (RAP_ZMIANA_WARUNKOW_LISTRow)NewRow(); }

            /// <summary>
            /// The row's state becomes Added, so a DataTable.GetChanges call would include it.
            /// </summary>
            public void AddRAP_ZMIANA_WARUNKOW_LISTRow(RAP_ZMIANA_WARUNKOW_LISTRow row) { Rows.Add(row); }

            public void RemoveRAP_ZMIANA_WARUNKOW_LISTRow(RAP_ZMIANA_WARUNKOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The cloned RAP_ZMIANA_WARUNKOW_LIST has the schema and no rows, and is not
                // attached to any set.
                RAP_ZMIANA_WARUNKOW_LISTDataTable cln = (RAP_ZMIANA_WARUNKOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ZMIANA_WARUNKOW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ZMIANA_WARUNKOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_ZMIANA_WARUNKOW_LISTRow); }
        }

        public partial class RAP_ZMIANA_WARUNKOW_LISTRow : System.Data.DataRow
        {
            private RAP_ZMIANA_WARUNKOW_LISTDataTable tableRAP_ZMIANA_WARUNKOW_LIST;

            internal RAP_ZMIANA_WARUNKOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_ZMIANA_WARUNKOW_LIST = (RAP_ZMIANA_WARUNKOW_LISTDataTable)Table;
            }
        }

        public partial class AK_KARY_NAGRODY_LISTDataTable : System.Data.TypedTableBase<AK_KARY_NAGRODY_LISTRow>
        {

            /// <summary>
            /// Tables[21]. It declares no columns of its own.
            /// </summary>
            public AK_KARY_NAGRODY_LISTDataTable()
            {
                TableName = "AK_KARY_NAGRODY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Includes rows marked Deleted; after AcceptChanges those rows are gone and the count
            /// falls.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public AK_KARY_NAGRODY_LISTRow this[int index] { get { return (AK_KARY_NAGRODY_LISTRow)Rows[index]; } }

            public AK_KARY_NAGRODY_LISTRow NewAK_KARY_NAGRODY_LISTRow() { return (AK_KARY_NAGRODY_LISTRow)NewRow(); }

            public void AddAK_KARY_NAGRODY_LISTRow(AK_KARY_NAGRODY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove does not check row state, so a row added a moment ago or one marked
            /// Deleted is removed the same way.
            /// </summary>
            public void RemoveAK_KARY_NAGRODY_LISTRow(AK_KARY_NAGRODY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_KARY_NAGRODY_LISTDataTable cln = (AK_KARY_NAGRODY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_KARY_NAGRODY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_KARY_NAGRODY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_KARY_NAGRODY_LISTRow); }
        }

        public partial class AK_KARY_NAGRODY_LISTRow : System.Data.DataRow
        {
            private AK_KARY_NAGRODY_LISTDataTable tableAK_KARY_NAGRODY_LIST;

            internal AK_KARY_NAGRODY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_KARY_NAGRODY_LIST = (AK_KARY_NAGRODY_LISTDataTable)Table;
            }
        }

        public partial class RAP_KARA_NAGRODA_LISTDataTable : System.Data.TypedTableBase<RAP_KARA_NAGRODA_LISTRow>
        {

            /// <summary>
            /// Tables[22]. A print table with no declared columns.
            /// </summary>
            public RAP_KARA_NAGRODA_LISTDataTable()
            {
                TableName = "RAP_KARA_NAGRODA_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_KARA_NAGRODA_LISTRow this[int index] { get { return (RAP_KARA_NAGRODA_LISTRow)Rows[index]; } }

            /// <summary>
            /// The row's Table is already RAP_KARA_NAGRODA_LIST while it is detached, but it is not
            /// counted until added.
            /// </summary>
            public RAP_KARA_NAGRODA_LISTRow NewRAP_KARA_NAGRODA_LISTRow() { return (RAP_KARA_NAGRODA_LISTRow)NewRow(); }

            public void AddRAP_KARA_NAGRODA_LISTRow(RAP_KARA_NAGRODA_LISTRow row) { Rows.Add(row); }

            public void RemoveRAP_KARA_NAGRODA_LISTRow(RAP_KARA_NAGRODA_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_KARA_NAGRODA_LISTDataTable cln = (RAP_KARA_NAGRODA_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// A new instance through the constructor, which gives it the name
            /// RAP_KARA_NAGRODA_LIST; Clone relies on that.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_KARA_NAGRODA_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_KARA_NAGRODA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_KARA_NAGRODA_LISTRow); }
        }

        public partial class RAP_KARA_NAGRODA_LISTRow : System.Data.DataRow
        {
            private RAP_KARA_NAGRODA_LISTDataTable tableRAP_KARA_NAGRODA_LIST;

            internal RAP_KARA_NAGRODA_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_KARA_NAGRODA_LIST = (RAP_KARA_NAGRODA_LISTDataTable)Table;
            }
        }

        public partial class AK_ROZWIAZANIA_UMOWY_LISTDataTable : System.Data.TypedTableBase<AK_ROZWIAZANIA_UMOWY_LISTRow>
        {

            /// <summary>
            /// Tables[23]. It declares no columns; the contract-kind variants are Tables[62] and
            /// Tables[71].
            /// </summary>
            public AK_ROZWIAZANIA_UMOWY_LISTDataTable()
            {
                TableName = "AK_ROZWIAZANIA_UMOWY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// A negative index or one at or past Count throws IndexOutOfRangeException.
            /// </summary>
            public AK_ROZWIAZANIA_UMOWY_LISTRow this[int index] { get { return (AK_ROZWIAZANIA_UMOWY_LISTRow)Rows[index]; } }

            public AK_ROZWIAZANIA_UMOWY_LISTRow NewAK_ROZWIAZANIA_UMOWY_LISTRow() { return (AK_ROZWIAZANIA_UMOWY_LISTRow)NewRow(); }

            public void AddAK_ROZWIAZANIA_UMOWY_LISTRow(AK_ROZWIAZANIA_UMOWY_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ROZWIAZANIA_UMOWY_LISTRow(AK_ROZWIAZANIA_UMOWY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ROZWIAZANIA_UMOWY_LISTDataTable cln = (AK_ROZWIAZANIA_UMOWY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ROZWIAZANIA_UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ROZWIAZANIA_UMOWY_LISTRow(builder); }

            /// <summary>
            /// DataTable creates its arrays of rows of this table with this type, so casting such
            /// an array to AK_ROZWIAZANIA_UMOWY_LISTRow[] holds.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(AK_ROZWIAZANIA_UMOWY_LISTRow); }
        }

        public partial class AK_ROZWIAZANIA_UMOWY_LISTRow : System.Data.DataRow
        {
            private AK_ROZWIAZANIA_UMOWY_LISTDataTable tableAK_ROZWIAZANIA_UMOWY_LIST;

            internal AK_ROZWIAZANIA_UMOWY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ROZWIAZANIA_UMOWY_LIST = (AK_ROZWIAZANIA_UMOWY_LISTDataTable)Table;
            }
        }

        public partial class RAP_ROZWIAZANIE_UMOWYDataTable : System.Data.TypedTableBase<RAP_ROZWIAZANIE_UMOWYRow>
        {

            /// <summary>
            /// Tables[24]. A print table with no declared columns.
            /// </summary>
            public RAP_ROZWIAZANIE_UMOWYDataTable()
            {
                TableName = "RAP_ROZWIAZANIE_UMOWY";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_ROZWIAZANIE_UMOWYRow this[int index] { get { return (RAP_ROZWIAZANIE_UMOWYRow)Rows[index]; } }

            public RAP_ROZWIAZANIE_UMOWYRow NewRAP_ROZWIAZANIE_UMOWYRow() { return (RAP_ROZWIAZANIE_UMOWYRow)NewRow(); }

            /// <summary>
            /// Adding a row twice throws ArgumentException instead of making a duplicate.
            /// </summary>
            public void AddRAP_ROZWIAZANIE_UMOWYRow(RAP_ROZWIAZANIE_UMOWYRow row) { Rows.Add(row); }

            public void RemoveRAP_ROZWIAZANIE_UMOWYRow(RAP_ROZWIAZANIE_UMOWYRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_ROZWIAZANIE_UMOWYDataTable cln = (RAP_ROZWIAZANIE_UMOWYDataTable)base.Clone();
                // Nothing is bound, but calling InitVars keeps this Clone the same as in tables
                // that do bind columns.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ROZWIAZANIE_UMOWYDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ROZWIAZANIE_UMOWYRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_ROZWIAZANIE_UMOWYRow); }
        }

        public partial class RAP_ROZWIAZANIE_UMOWYRow : System.Data.DataRow
        {
            private RAP_ROZWIAZANIE_UMOWYDataTable tableRAP_ROZWIAZANIE_UMOWY;

            internal RAP_ROZWIAZANIE_UMOWYRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_ROZWIAZANIE_UMOWY = (RAP_ROZWIAZANIE_UMOWYDataTable)Table;
            }
        }

        public partial class AK_OKRESY_UMOW_LISTDataTable : System.Data.TypedTableBase<AK_OKRESY_UMOW_LISTRow>
        {

            /// <summary>
            /// Tables[25]. Three columns are declared, in this order: ID_OKRESU as Guid, then NAZWA
            /// and OSTRZEZENIE as strings, at ItemArray positions 0, 1 and 2.
            /// </summary>
            public AK_OKRESY_UMOW_LISTDataTable()
            {
                TableName = "AK_OKRESY_UMOW_LIST";
                Columns.Add(new System.Data.DataColumn("ID_OKRESU", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("OSTRZEZENIE", typeof(string)));
                // The columns are only reached by name; the row class has no properties for them.
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Values of these columns come back as object: a Guid, a string or DBNull.Value, with
            /// no conversion or exception on null.
            /// </summary>
            public AK_OKRESY_UMOW_LISTRow this[int index] { get { return (AK_OKRESY_UMOW_LISTRow)Rows[index]; } }

            public AK_OKRESY_UMOW_LISTRow NewAK_OKRESY_UMOW_LISTRow() { return (AK_OKRESY_UMOW_LISTRow)NewRow(); }

            public void AddAK_OKRESY_UMOW_LISTRow(AK_OKRESY_UMOW_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_OKRESY_UMOW_LISTRow(AK_OKRESY_UMOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The copy keeps the three declared columns and any columns a fill added, because
                // Clone copies the whole schema.
                AK_OKRESY_UMOW_LISTDataTable cln = (AK_OKRESY_UMOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_OKRESY_UMOW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_OKRESY_UMOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_OKRESY_UMOW_LISTRow); }
        }

        public partial class AK_OKRESY_UMOW_LISTRow : System.Data.DataRow
        {
            private AK_OKRESY_UMOW_LISTDataTable tableAK_OKRESY_UMOW_LIST;

            internal AK_OKRESY_UMOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_OKRESY_UMOW_LIST = (AK_OKRESY_UMOW_LISTDataTable)Table;
            }
        }

        public partial class S_STANOWISK_LISTDataTable : System.Data.TypedTableBase<S_STANOWISK_LISTRow>
        {

            /// <summary>
            /// Tables[26]. It declares no columns and is separate from AK_STANOWISKA_LIST,
            /// Tables[57].
            /// </summary>
            public S_STANOWISK_LISTDataTable()
            {
                TableName = "S_STANOWISK_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_STANOWISK_LISTRow this[int index] { get { return (S_STANOWISK_LISTRow)Rows[index]; } }

            public S_STANOWISK_LISTRow NewS_STANOWISK_LISTRow() { return (S_STANOWISK_LISTRow)NewRow(); }

            /// <summary>
            /// The row enters as Added; values it needs must be set before this call or changed
            /// afterwards in place.
            /// </summary>
            public void AddS_STANOWISK_LISTRow(S_STANOWISK_LISTRow row) { Rows.Add(row); }

            public void RemoveS_STANOWISK_LISTRow(S_STANOWISK_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_STANOWISK_LISTDataTable cln = (S_STANOWISK_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_STANOWISK_LISTDataTable(); }

            /// <summary>
            /// Rows of S_STANOWISK_LIST, filled or new, are typed here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_STANOWISK_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_STANOWISK_LISTRow); }
        }

        public partial class S_STANOWISK_LISTRow : System.Data.DataRow
        {
            private S_STANOWISK_LISTDataTable tableS_STANOWISK_LIST;

            internal S_STANOWISK_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_STANOWISK_LIST = (S_STANOWISK_LISTDataTable)Table;
            }
        }

        public partial class PRACOWNICY_ADRESY_LISTDataTable : System.Data.TypedTableBase<PRACOWNICY_ADRESY_LISTRow>
        {

            /// <summary>
            /// Tables[27]. Four Guid columns are declared ahead of whatever a fill adds.
            /// </summary>
            public PRACOWNICY_ADRESY_LISTDataTable()
            {
                TableName = "PRACOWNICY_ADRESY_LIST";
                // the ids AdresyRow(DataRow) takes as Guids
                Columns.Add(new System.Data.DataColumn("ID_ADRESU", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_TYPU_ADRESU_PERSONEL", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_KTH_ALT", typeof(System.Guid)));
                // ID_WNIOSKU has the same name and type as in AK_ZATRUDNIENIE_LIST and
                // AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST, but no relation in the set links them.
                Columns.Add(new System.Data.DataColumn("ID_WNIOSKU", typeof(System.Guid)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public PRACOWNICY_ADRESY_LISTRow this[int index] { get { return (PRACOWNICY_ADRESY_LISTRow)Rows[index]; } }

            public PRACOWNICY_ADRESY_LISTRow NewPRACOWNICY_ADRESY_LISTRow() { return (PRACOWNICY_ADRESY_LISTRow)NewRow(); }

            /// <summary>
            /// Setting a non-Guid value on any of the four id columns throws before the row ever
            /// reaches this Add.
            /// </summary>
            public void AddPRACOWNICY_ADRESY_LISTRow(PRACOWNICY_ADRESY_LISTRow row) { Rows.Add(row); }

            public void RemovePRACOWNICY_ADRESY_LISTRow(PRACOWNICY_ADRESY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                PRACOWNICY_ADRESY_LISTDataTable cln = (PRACOWNICY_ADRESY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new PRACOWNICY_ADRESY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new PRACOWNICY_ADRESY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(PRACOWNICY_ADRESY_LISTRow); }
        }

        public partial class PRACOWNICY_ADRESY_LISTRow : System.Data.DataRow
        {
            private PRACOWNICY_ADRESY_LISTDataTable tablePRACOWNICY_ADRESY_LIST;

            internal PRACOWNICY_ADRESY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tablePRACOWNICY_ADRESY_LIST = (PRACOWNICY_ADRESY_LISTDataTable)Table;
            }
        }

        public partial class RAP_UMOWA_ZLECENIEDataTable : System.Data.TypedTableBase<RAP_UMOWA_ZLECENIERow>
        {

            /// <summary>
            /// Tables[28]. A print table with no declared columns.
            /// </summary>
            public RAP_UMOWA_ZLECENIEDataTable()
            {
                TableName = "RAP_UMOWA_ZLECENIE";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Reading values of a row marked Deleted through this row throws
            /// DeletedRowInaccessibleException.
            /// </summary>
            public RAP_UMOWA_ZLECENIERow this[int index] { get { return (RAP_UMOWA_ZLECENIERow)Rows[index]; } }

            public RAP_UMOWA_ZLECENIERow NewRAP_UMOWA_ZLECENIERow() { return (RAP_UMOWA_ZLECENIERow)NewRow(); }

            public void AddRAP_UMOWA_ZLECENIERow(RAP_UMOWA_ZLECENIERow row) { Rows.Add(row); }

            public void RemoveRAP_UMOWA_ZLECENIERow(RAP_UMOWA_ZLECENIERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_UMOWA_ZLECENIEDataTable cln = (RAP_UMOWA_ZLECENIEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by Clone and Copy, so their results are RAP_UMOWA_ZLECENIEDataTable as well.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_ZLECENIEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_ZLECENIERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_ZLECENIERow); }
        }

        public partial class RAP_UMOWA_ZLECENIERow : System.Data.DataRow
        {
            private RAP_UMOWA_ZLECENIEDataTable tableRAP_UMOWA_ZLECENIE;

            internal RAP_UMOWA_ZLECENIERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_ZLECENIE = (RAP_UMOWA_ZLECENIEDataTable)Table;
            }
        }

        public partial class RAP_UMOWA_O_DZIELODataTable : System.Data.TypedTableBase<RAP_UMOWA_O_DZIELORow>
        {

            /// <summary>
            /// Tables[29]. Although it carries the same name as the table in DsRapUmowaODzielo,
            /// this class declares none of that table's four columns.
            /// </summary>
            public RAP_UMOWA_O_DZIELODataTable()
            {
                TableName = "RAP_UMOWA_O_DZIELO";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_UMOWA_O_DZIELORow this[int index] { get { return (RAP_UMOWA_O_DZIELORow)Rows[index]; } }

            public RAP_UMOWA_O_DZIELORow NewRAP_UMOWA_O_DZIELORow() { return (RAP_UMOWA_O_DZIELORow)NewRow(); }

            /// <summary>
            /// Only rows made by NewRAP_UMOWA_O_DZIELORow of this table can be added; a row from
            /// the other set's table of the same name belongs elsewhere and throws.
            /// </summary>
            public void AddRAP_UMOWA_O_DZIELORow(RAP_UMOWA_O_DZIELORow row) { Rows.Add(row); }

            public void RemoveRAP_UMOWA_O_DZIELORow(RAP_UMOWA_O_DZIELORow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The copy has the same name and no rows.
                RAP_UMOWA_O_DZIELODataTable cln = (RAP_UMOWA_O_DZIELODataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_O_DZIELODataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_O_DZIELORow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_O_DZIELORow); }
        }

        public partial class RAP_UMOWA_O_DZIELORow : System.Data.DataRow
        {
            private RAP_UMOWA_O_DZIELODataTable tableRAP_UMOWA_O_DZIELO;

            internal RAP_UMOWA_O_DZIELORow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_O_DZIELO = (RAP_UMOWA_O_DZIELODataTable)Table;
            }
        }

        public partial class RAP_UMOWA_O_PRACEDataTable : System.Data.TypedTableBase<RAP_UMOWA_O_PRACERow>
        {

            /// <summary>
            /// Tables[30]. A print table with no declared columns; its printout companion is
            /// RAP_UMOWA_O_PRACE_WYDRUK, Tables[31].
            /// </summary>
            public RAP_UMOWA_O_PRACEDataTable()
            {
                TableName = "RAP_UMOWA_O_PRACE";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Position in Rows, from 0 to Count minus 1.
            /// </summary>
            public RAP_UMOWA_O_PRACERow this[int index] { get { return (RAP_UMOWA_O_PRACERow)Rows[index]; } }

            public RAP_UMOWA_O_PRACERow NewRAP_UMOWA_O_PRACERow() { return (RAP_UMOWA_O_PRACERow)NewRow(); }

            public void AddRAP_UMOWA_O_PRACERow(RAP_UMOWA_O_PRACERow row) { Rows.Add(row); }

            public void RemoveRAP_UMOWA_O_PRACERow(RAP_UMOWA_O_PRACERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_UMOWA_O_PRACEDataTable cln = (RAP_UMOWA_O_PRACEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_O_PRACEDataTable(); }

            /// <summary>
            /// Typed rows for RAP_UMOWA_O_PRACE are made only here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_O_PRACERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_O_PRACERow); }
        }

        public partial class RAP_UMOWA_O_PRACERow : System.Data.DataRow
        {
            private RAP_UMOWA_O_PRACEDataTable tableRAP_UMOWA_O_PRACE;

            internal RAP_UMOWA_O_PRACERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_O_PRACE = (RAP_UMOWA_O_PRACEDataTable)Table;
            }
        }

        public partial class RAP_UMOWA_O_PRACE_WYDRUKDataTable : System.Data.TypedTableBase<RAP_UMOWA_O_PRACE_WYDRUKRow>
        {

            /// <summary>
            /// Tables[31]. It declares no columns and has no relation to RAP_UMOWA_O_PRACE.
            /// </summary>
            public RAP_UMOWA_O_PRACE_WYDRUKDataTable()
            {
                TableName = "RAP_UMOWA_O_PRACE_WYDRUK";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_UMOWA_O_PRACE_WYDRUKRow this[int index] { get { return (RAP_UMOWA_O_PRACE_WYDRUKRow)Rows[index]; } }

            public RAP_UMOWA_O_PRACE_WYDRUKRow NewRAP_UMOWA_O_PRACE_WYDRUKRow() { return (RAP_UMOWA_O_PRACE_WYDRUKRow)NewRow(); }

            public void AddRAP_UMOWA_O_PRACE_WYDRUKRow(RAP_UMOWA_O_PRACE_WYDRUKRow row) { Rows.Add(row); }

            /// <summary>
            /// The row is taken out entirely; rows added after it shift down by one position in the
            /// indexer.
            /// </summary>
            public void RemoveRAP_UMOWA_O_PRACE_WYDRUKRow(RAP_UMOWA_O_PRACE_WYDRUKRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_UMOWA_O_PRACE_WYDRUKDataTable cln = (RAP_UMOWA_O_PRACE_WYDRUKDataTable)base.Clone();
                // Nothing to bind; the call keeps this Clone in step with the other tables.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_O_PRACE_WYDRUKDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_O_PRACE_WYDRUKRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_O_PRACE_WYDRUKRow); }
        }

        public partial class RAP_UMOWA_O_PRACE_WYDRUKRow : System.Data.DataRow
        {
            private RAP_UMOWA_O_PRACE_WYDRUKDataTable tableRAP_UMOWA_O_PRACE_WYDRUK;

            internal RAP_UMOWA_O_PRACE_WYDRUKRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_O_PRACE_WYDRUK = (RAP_UMOWA_O_PRACE_WYDRUKDataTable)Table;
            }
        }

        public partial class S_URZEDOW_SKARBOWYCH_LISTDataTable : System.Data.TypedTableBase<S_URZEDOW_SKARBOWYCH_LISTRow>
        {

            /// <summary>
            /// Tables[32]. A lookup table with no declared columns.
            /// </summary>
            public S_URZEDOW_SKARBOWYCH_LISTDataTable()
            {
                TableName = "S_URZEDOW_SKARBOWYCH_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Equal to Rows.Count, so a filled table with five result rows reports 5 until rows
            /// are added or removed.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public S_URZEDOW_SKARBOWYCH_LISTRow this[int index] { get { return (S_URZEDOW_SKARBOWYCH_LISTRow)Rows[index]; } }

            public S_URZEDOW_SKARBOWYCH_LISTRow NewS_URZEDOW_SKARBOWYCH_LISTRow() { return (S_URZEDOW_SKARBOWYCH_LISTRow)NewRow(); }

            public void AddS_URZEDOW_SKARBOWYCH_LISTRow(S_URZEDOW_SKARBOWYCH_LISTRow row) { Rows.Add(row); }

            public void RemoveS_URZEDOW_SKARBOWYCH_LISTRow(S_URZEDOW_SKARBOWYCH_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_URZEDOW_SKARBOWYCH_LISTDataTable cln = (S_URZEDOW_SKARBOWYCH_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_URZEDOW_SKARBOWYCH_LISTDataTable(); }

            /// <summary>
            /// Rows of S_URZEDOW_SKARBOWYCH_LIST all come from here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_URZEDOW_SKARBOWYCH_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_URZEDOW_SKARBOWYCH_LISTRow); }
        }

        public partial class S_URZEDOW_SKARBOWYCH_LISTRow : System.Data.DataRow
        {
            private S_URZEDOW_SKARBOWYCH_LISTDataTable tableS_URZEDOW_SKARBOWYCH_LIST;

            internal S_URZEDOW_SKARBOWYCH_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_URZEDOW_SKARBOWYCH_LIST = (S_URZEDOW_SKARBOWYCH_LISTDataTable)Table;
            }
        }

        public partial class GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable : System.Data.TypedTableBase<GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow>
        {

            /// <summary>
            /// Tables[33]. It declares no columns, so the amounts are not typed as decimal here and
            /// come back as whatever the fill stored.
            /// </summary>
            public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable()
            {
                TableName = "GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow this[int index] { get { return (GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow)Rows[index]; } }

            /// <summary>
            /// The new row is detached, with every column DBNull until set.
            /// </summary>
            public GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow NewGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow() { return (GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow)NewRow(); }

            /// <summary>
            /// State becomes Added; rejecting changes before acceptance removes the row again.
            /// </summary>
            public void AddGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow row) { Rows.Add(row); }

            public void RemoveGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable cln = (GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(builder); }

            protected override System.Type GetRowType() { return typeof(GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow); }
        }

        public partial class GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow : System.Data.DataRow
        {
            private GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY;

            internal GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableGRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY = (GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTYDataTable)Table;
            }
        }

        public partial class AK_CZASY_UMOW_LISTDataTable : System.Data.TypedTableBase<AK_CZASY_UMOW_LISTRow>
        {

            /// <summary>
            /// Tables[34]. ID_OKRESU_UMOWY is a Guid, and NAZWA and KOD are strings, at positions
            /// 0, 1 and 2.
            /// </summary>
            public AK_CZASY_UMOW_LISTDataTable()
            {
                TableName = "AK_CZASY_UMOW_LIST";
                // The column name differs from ID_OKRESU in AK_OKRESY_UMOW_LIST, and no relation
                // links the two tables.
                Columns.Add(new System.Data.DataColumn("ID_OKRESU_UMOWY", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("KOD", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Columns are read by name on the returned row; DBNull.Value comes back for a column
            /// that was never set.
            /// </summary>
            public AK_CZASY_UMOW_LISTRow this[int index] { get { return (AK_CZASY_UMOW_LISTRow)Rows[index]; } }

            public AK_CZASY_UMOW_LISTRow NewAK_CZASY_UMOW_LISTRow() { return (AK_CZASY_UMOW_LISTRow)NewRow(); }

            public void AddAK_CZASY_UMOW_LISTRow(AK_CZASY_UMOW_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_CZASY_UMOW_LISTRow(AK_CZASY_UMOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_CZASY_UMOW_LISTDataTable cln = (AK_CZASY_UMOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_CZASY_UMOW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_CZASY_UMOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_CZASY_UMOW_LISTRow); }
        }

        public partial class AK_CZASY_UMOW_LISTRow : System.Data.DataRow
        {
            private AK_CZASY_UMOW_LISTDataTable tableAK_CZASY_UMOW_LIST;

            internal AK_CZASY_UMOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_CZASY_UMOW_LIST = (AK_CZASY_UMOW_LISTDataTable)Table;
            }
        }

        public partial class S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable : System.Data.TypedTableBase<S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow>
        {

            /// <summary>
            /// Tables[35]. A lookup table with no declared columns.
            /// </summary>
            public S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable()
            {
                TableName = "S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow this[int index] { get { return (S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow)Rows[index]; } }

            public S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow NewS_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow() { return (S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow)NewRow(); }

            public void AddS_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow(S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// The row leaves Rows at once; DataTable.GetChanges will not list it.
            /// </summary>
            public void RemoveS_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow(S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable cln = (S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable(); }

            /// <summary>
            /// Each row of S_MIEJSC_PRZECHOWYWANIA_UMOW_LIST is built here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow); }
        }

        public partial class S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow : System.Data.DataRow
        {
            private S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST;

            internal S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_MIEJSC_PRZECHOWYWANIA_UMOW_LIST = (S_MIEJSC_PRZECHOWYWANIA_UMOW_LISTDataTable)Table;
            }
        }

        public partial class RAP_UMOWA_CP_SEKCJEDataTable : System.Data.TypedTableBase<RAP_UMOWA_CP_SEKCJERow>
        {

            /// <summary>
            /// Tables[36]. It declares no columns; the main print table of the same contract kind
            /// is RAP_UMOWA_CP, Tables[38].
            /// </summary>
            public RAP_UMOWA_CP_SEKCJEDataTable()
            {
                TableName = "RAP_UMOWA_CP_SEKCJE";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// An index outside the rows present throws IndexOutOfRangeException instead of
            /// returning null.
            /// </summary>
            public RAP_UMOWA_CP_SEKCJERow this[int index] { get { return (RAP_UMOWA_CP_SEKCJERow)Rows[index]; } }

            public RAP_UMOWA_CP_SEKCJERow NewRAP_UMOWA_CP_SEKCJERow() { return (RAP_UMOWA_CP_SEKCJERow)NewRow(); }

            public void AddRAP_UMOWA_CP_SEKCJERow(RAP_UMOWA_CP_SEKCJERow row) { Rows.Add(row); }

            public void RemoveRAP_UMOWA_CP_SEKCJERow(RAP_UMOWA_CP_SEKCJERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_UMOWA_CP_SEKCJEDataTable cln = (RAP_UMOWA_CP_SEKCJEDataTable)base.Clone();
                // The copy of RAP_UMOWA_CP_SEKCJE is schema only, with no section rows.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_CP_SEKCJEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_CP_SEKCJERow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_CP_SEKCJERow); }
        }

        public partial class RAP_UMOWA_CP_SEKCJERow : System.Data.DataRow
        {
            private RAP_UMOWA_CP_SEKCJEDataTable tableRAP_UMOWA_CP_SEKCJE;

            internal RAP_UMOWA_CP_SEKCJERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_CP_SEKCJE = (RAP_UMOWA_CP_SEKCJEDataTable)Table;
            }
        }

        public partial class S_WYDRUKOW_UMOW_KONFIG_LISTDataTable : System.Data.TypedTableBase<S_WYDRUKOW_UMOW_KONFIG_LISTRow>
        {

            /// <summary>
            /// Tables[37]. A lookup table with no declared columns.
            /// </summary>
            public S_WYDRUKOW_UMOW_KONFIG_LISTDataTable()
            {
                TableName = "S_WYDRUKOW_UMOW_KONFIG_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_WYDRUKOW_UMOW_KONFIG_LISTRow this[int index] { get { return (S_WYDRUKOW_UMOW_KONFIG_LISTRow)Rows[index]; } }

            public S_WYDRUKOW_UMOW_KONFIG_LISTRow NewS_WYDRUKOW_UMOW_KONFIG_LISTRow() { return (S_WYDRUKOW_UMOW_KONFIG_LISTRow)NewRow(); }

            /// <summary>
            /// Throws ArgumentException for a row already in this or another table.
            /// </summary>
            public void AddS_WYDRUKOW_UMOW_KONFIG_LISTRow(S_WYDRUKOW_UMOW_KONFIG_LISTRow row) { Rows.Add(row); }

            public void RemoveS_WYDRUKOW_UMOW_KONFIG_LISTRow(S_WYDRUKOW_UMOW_KONFIG_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_WYDRUKOW_UMOW_KONFIG_LISTDataTable cln = (S_WYDRUKOW_UMOW_KONFIG_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Returns a fresh S_WYDRUKOW_UMOW_KONFIG_LISTDataTable named by its constructor, as
            /// Clone needs.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new S_WYDRUKOW_UMOW_KONFIG_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_WYDRUKOW_UMOW_KONFIG_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_WYDRUKOW_UMOW_KONFIG_LISTRow); }
        }

        public partial class S_WYDRUKOW_UMOW_KONFIG_LISTRow : System.Data.DataRow
        {
            private S_WYDRUKOW_UMOW_KONFIG_LISTDataTable tableS_WYDRUKOW_UMOW_KONFIG_LIST;

            internal S_WYDRUKOW_UMOW_KONFIG_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_WYDRUKOW_UMOW_KONFIG_LIST = (S_WYDRUKOW_UMOW_KONFIG_LISTDataTable)Table;
            }
        }

        public partial class RAP_UMOWA_CPDataTable : System.Data.TypedTableBase<RAP_UMOWA_CPRow>
        {

            /// <summary>
            /// Tables[38]. A print table with no declared columns.
            /// </summary>
            public RAP_UMOWA_CPDataTable()
            {
                TableName = "RAP_UMOWA_CP";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_UMOWA_CPRow this[int index] { get { return (RAP_UMOWA_CPRow)Rows[index]; } }

            /// <summary>
            /// Gives a RAP_UMOWA_CPRow that is not yet in the table, with no values set.
            /// </summary>
            public RAP_UMOWA_CPRow NewRAP_UMOWA_CPRow() { return (RAP_UMOWA_CPRow)NewRow(); }

            public void AddRAP_UMOWA_CPRow(RAP_UMOWA_CPRow row) { Rows.Add(row); }

            public void RemoveRAP_UMOWA_CPRow(RAP_UMOWA_CPRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_UMOWA_CPDataTable cln = (RAP_UMOWA_CPDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_UMOWA_CPDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_UMOWA_CPRow(builder); }

            /// <summary>
            /// Arrays of this table's rows are typed with this, so they can be cast to
            /// RAP_UMOWA_CPRow[].
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_UMOWA_CPRow); }
        }

        public partial class RAP_UMOWA_CPRow : System.Data.DataRow
        {
            private RAP_UMOWA_CPDataTable tableRAP_UMOWA_CP;

            internal RAP_UMOWA_CPRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_UMOWA_CP = (RAP_UMOWA_CPDataTable)Table;
            }
        }

        public partial class S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable : System.Data.TypedTableBase<S_DOK_POSWIAD_ODPROW_VAT_LISTRow>
        {

            /// <summary>
            /// Tables[39]. ID_DOKUMENTU is a Guid and NAZWA a string, at positions 0 and 1.
            /// </summary>
            public S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable()
            {
                TableName = "S_DOK_POSWIAD_ODPROW_VAT_LIST";
                Columns.Add(new System.Data.DataColumn("ID_DOKUMENTU", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Values are read by name from the returned row; the row class offers no typed
            /// properties for the two columns.
            /// </summary>
            public S_DOK_POSWIAD_ODPROW_VAT_LISTRow this[int index] { get { return (S_DOK_POSWIAD_ODPROW_VAT_LISTRow)Rows[index]; } }

            public S_DOK_POSWIAD_ODPROW_VAT_LISTRow NewS_DOK_POSWIAD_ODPROW_VAT_LISTRow() { return (S_DOK_POSWIAD_ODPROW_VAT_LISTRow)NewRow(); }

            public void AddS_DOK_POSWIAD_ODPROW_VAT_LISTRow(S_DOK_POSWIAD_ODPROW_VAT_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Removal is final; restoring the row takes adding it again.
            /// </summary>
            public void RemoveS_DOK_POSWIAD_ODPROW_VAT_LISTRow(S_DOK_POSWIAD_ODPROW_VAT_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable cln = (S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_DOK_POSWIAD_ODPROW_VAT_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_DOK_POSWIAD_ODPROW_VAT_LISTRow); }
        }

        public partial class S_DOK_POSWIAD_ODPROW_VAT_LISTRow : System.Data.DataRow
        {
            private S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable tableS_DOK_POSWIAD_ODPROW_VAT_LIST;

            internal S_DOK_POSWIAD_ODPROW_VAT_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_DOK_POSWIAD_ODPROW_VAT_LIST = (S_DOK_POSWIAD_ODPROW_VAT_LISTDataTable)Table;
            }
        }

        public partial class RAP_OBIEGOWKADataTable : System.Data.TypedTableBase<RAP_OBIEGOWKARow>
        {
            /// <summary>
            /// Bound in InitVars so that the row accessors reach the column without a lookup by
            /// name.
            /// </summary>
            private System.Data.DataColumn columnHEROSI;

            public RAP_OBIEGOWKADataTable()
            {
                TableName = "RAP_OBIEGOWKA";
                // The only declared column is HEROSI, a string, at position 0.
                Columns.Add(new System.Data.DataColumn("HEROSI", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
                // Re-read by name so that after Clone the field points at the copy's column rather
                // than the original's.
                columnHEROSI = Columns["HEROSI"];
            }

            public System.Data.DataColumn HEROSIColumn { get { return columnHEROSI; } }

            public int Count { get { return Rows.Count; } }

            public RAP_OBIEGOWKARow this[int index] { get { return (RAP_OBIEGOWKARow)Rows[index]; } }

            public RAP_OBIEGOWKARow NewRAP_OBIEGOWKARow() { return (RAP_OBIEGOWKARow)NewRow(); }

            public void AddRAP_OBIEGOWKARow(RAP_OBIEGOWKARow row) { Rows.Add(row); }

            /// <summary>
            /// Fills ItemArray with the single HEROSI value, so it lands at position 0 even if a
            /// fill has added columns after it.
            /// </summary>
            public RAP_OBIEGOWKARow AddRAP_OBIEGOWKARow(string HEROSI)
            {
                RAP_OBIEGOWKARow row = NewRAP_OBIEGOWKARow();
                row.ItemArray = new object[] { HEROSI };
                Rows.Add(row);
                return row;
            }

            public void RemoveRAP_OBIEGOWKARow(RAP_OBIEGOWKARow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The copy's columns are rebuilt from this table's schema, so without InitVars,
                // columnHEROSI would still point at a column the copy no longer has.
                RAP_OBIEGOWKADataTable cln = (RAP_OBIEGOWKADataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OBIEGOWKADataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OBIEGOWKARow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OBIEGOWKARow); }
        }

        public partial class RAP_OBIEGOWKARow : System.Data.DataRow
        {
            private RAP_OBIEGOWKADataTable tableRAP_OBIEGOWKA;

            internal RAP_OBIEGOWKARow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OBIEGOWKA = (RAP_OBIEGOWKADataTable)Table;
            }

            public string HEROSI
            {
                get
                {
                    // A DBNull value fails the string cast, which is rethrown as
                    // StrongTypingException; test IsHEROSINull first.
                    try { return (string)this[tableRAP_OBIEGOWKA.HEROSIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'HEROSI' in table 'RAP_OBIEGOWKA' is DBNull.", e); }
                }
                set { this[tableRAP_OBIEGOWKA.HEROSIColumn] = value; }
            }

            public bool IsHEROSINull() { return IsNull(tableRAP_OBIEGOWKA.HEROSIColumn); }

            /// <summary>
            /// After this call IsHEROSINull is true and the HEROSI getter throws.
            /// </summary>
            public void SetHEROSINull() { this[tableRAP_OBIEGOWKA.HEROSIColumn] = System.Convert.DBNull; }
        }

        public partial class S_POSTANOWIEN_LISTDataTable : System.Data.TypedTableBase<S_POSTANOWIEN_LISTRow>
        {

            /// <summary>
            /// Tables[41]. A lookup table with no declared columns.
            /// </summary>
            public S_POSTANOWIEN_LISTDataTable()
            {
                TableName = "S_POSTANOWIEN_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_POSTANOWIEN_LISTRow this[int index] { get { return (S_POSTANOWIEN_LISTRow)Rows[index]; } }

            public S_POSTANOWIEN_LISTRow NewS_POSTANOWIEN_LISTRow() { return (S_POSTANOWIEN_LISTRow)NewRow(); }

            /// <summary>
            /// The row's state becomes Added and it counts from now on.
            /// </summary>
            public void AddS_POSTANOWIEN_LISTRow(S_POSTANOWIEN_LISTRow row) { Rows.Add(row); }

            public void RemoveS_POSTANOWIEN_LISTRow(S_POSTANOWIEN_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_POSTANOWIEN_LISTDataTable cln = (S_POSTANOWIEN_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Clone and Copy rely on this to produce the typed class.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new S_POSTANOWIEN_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_POSTANOWIEN_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_POSTANOWIEN_LISTRow); }
        }

        public partial class S_POSTANOWIEN_LISTRow : System.Data.DataRow
        {
            private S_POSTANOWIEN_LISTDataTable tableS_POSTANOWIEN_LIST;

            internal S_POSTANOWIEN_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_POSTANOWIEN_LIST = (S_POSTANOWIEN_LISTDataTable)Table;
            }
        }

        public partial class S_WYNAGRODZEN_SLOWNIE_LISTDataTable : System.Data.TypedTableBase<S_WYNAGRODZEN_SLOWNIE_LISTRow>
        {

            /// <summary>
            /// Tables[42]. A lookup table with no declared columns.
            /// </summary>
            public S_WYNAGRODZEN_SLOWNIE_LISTDataTable()
            {
                TableName = "S_WYNAGRODZEN_SLOWNIE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// A cast that holds for every row in Rows, because rows of this table come from
            /// NewRowFromBuilder.
            /// </summary>
            public S_WYNAGRODZEN_SLOWNIE_LISTRow this[int index] { get { return (S_WYNAGRODZEN_SLOWNIE_LISTRow)Rows[index]; } }

            public S_WYNAGRODZEN_SLOWNIE_LISTRow NewS_WYNAGRODZEN_SLOWNIE_LISTRow() { return (S_WYNAGRODZEN_SLOWNIE_LISTRow)NewRow(); }

            public void AddS_WYNAGRODZEN_SLOWNIE_LISTRow(S_WYNAGRODZEN_SLOWNIE_LISTRow row) { Rows.Add(row); }

            public void RemoveS_WYNAGRODZEN_SLOWNIE_LISTRow(S_WYNAGRODZEN_SLOWNIE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_WYNAGRODZEN_SLOWNIE_LISTDataTable cln = (S_WYNAGRODZEN_SLOWNIE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_WYNAGRODZEN_SLOWNIE_LISTDataTable(); }

            /// <summary>
            /// Typed row creation for S_WYNAGRODZEN_SLOWNIE_LIST.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_WYNAGRODZEN_SLOWNIE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_WYNAGRODZEN_SLOWNIE_LISTRow); }
        }

        public partial class S_WYNAGRODZEN_SLOWNIE_LISTRow : System.Data.DataRow
        {
            private S_WYNAGRODZEN_SLOWNIE_LISTDataTable tableS_WYNAGRODZEN_SLOWNIE_LIST;

            internal S_WYNAGRODZEN_SLOWNIE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_WYNAGRODZEN_SLOWNIE_LIST = (S_WYNAGRODZEN_SLOWNIE_LISTDataTable)Table;
            }
        }

        public partial class AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable : System.Data.TypedTableBase<AK_ZATRUDNIENIE_APLIKACJE_LISTRow>
        {

            /// <summary>
            /// Tables[43]. ID_APLIKACJI is a Guid, NAZWA a string and PRAWO_NOWE a bool, at
            /// positions 0 to 2.
            /// </summary>
            public AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable()
            {
                TableName = "AK_ZATRUDNIENIE_APLIKACJE_LIST";
                Columns.Add(new System.Data.DataColumn("ID_APLIKACJI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PRAWO_NOWE", typeof(bool)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ZATRUDNIENIE_APLIKACJE_LISTRow this[int index] { get { return (AK_ZATRUDNIENIE_APLIKACJE_LISTRow)Rows[index]; } }

            /// <summary>
            /// The new row has DBNull in all three columns, so reading PRAWO_NOWE before setting it
            /// throws.
            /// </summary>
            public AK_ZATRUDNIENIE_APLIKACJE_LISTRow NewAK_ZATRUDNIENIE_APLIKACJE_LISTRow() { return (AK_ZATRUDNIENIE_APLIKACJE_LISTRow)NewRow(); }

            public void AddAK_ZATRUDNIENIE_APLIKACJE_LISTRow(AK_ZATRUDNIENIE_APLIKACJE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZATRUDNIENIE_APLIKACJE_LISTRow(AK_ZATRUDNIENIE_APLIKACJE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable cln = (AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZATRUDNIENIE_APLIKACJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZATRUDNIENIE_APLIKACJE_LISTRow); }
        }

        public partial class AK_ZATRUDNIENIE_APLIKACJE_LISTRow : System.Data.DataRow
        {
            private AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable tableAK_ZATRUDNIENIE_APLIKACJE_LIST;

            internal AK_ZATRUDNIENIE_APLIKACJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZATRUDNIENIE_APLIKACJE_LIST = (AK_ZATRUDNIENIE_APLIKACJE_LISTDataTable)Table;
            }

            /// <summary>
            /// Read by column name on each call with a plain cast and no try block. A DBNull value
            /// therefore throws InvalidCastException, not StrongTypingException, and a missing
            /// column throws ArgumentException.
            /// </summary>
            public System.Guid ID_APLIKACJI { get { return (System.Guid)this["ID_APLIKACJI"]; } set { this["ID_APLIKACJI"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            /// <summary>
            /// There is no IsNull test for this column, so a row whose PRAWO_NOWE was never set
            /// cannot be read through this property.
            /// </summary>
            public bool PRAWO_NOWE { get { return (bool)this["PRAWO_NOWE"]; } set { this["PRAWO_NOWE"] = value; } }
        }

        public partial class AK_ZATRUDNIENIE_MPZ_LISTDataTable : System.Data.TypedTableBase<AK_ZATRUDNIENIE_MPZ_LISTRow>
        {

            /// <summary>
            /// Tables[44]. Six columns are declared in this order: ID_MPZ as Guid, KOD_FK, KOD_UZYJ
            /// and NAZWA as strings, and PRAWO_NOWE and PRAWO_NOWE_ENABLED as bools.
            /// </summary>
            public AK_ZATRUDNIENIE_MPZ_LISTDataTable()
            {
                TableName = "AK_ZATRUDNIENIE_MPZ_LIST";
                Columns.Add(new System.Data.DataColumn("ID_MPZ", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("KOD_FK", typeof(string)));
                Columns.Add(new System.Data.DataColumn("KOD_UZYJ", typeof(string)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("PRAWO_NOWE", typeof(bool)));
                // Nothing in this class ties PRAWO_NOWE_ENABLED to PRAWO_NOWE; each is set and
                // read on its own.
                Columns.Add(new System.Data.DataColumn("PRAWO_NOWE_ENABLED", typeof(bool)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ZATRUDNIENIE_MPZ_LISTRow this[int index] { get { return (AK_ZATRUDNIENIE_MPZ_LISTRow)Rows[index]; } }

            public AK_ZATRUDNIENIE_MPZ_LISTRow NewAK_ZATRUDNIENIE_MPZ_LISTRow() { return (AK_ZATRUDNIENIE_MPZ_LISTRow)NewRow(); }

            public void AddAK_ZATRUDNIENIE_MPZ_LISTRow(AK_ZATRUDNIENIE_MPZ_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZATRUDNIENIE_MPZ_LISTRow(AK_ZATRUDNIENIE_MPZ_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZATRUDNIENIE_MPZ_LISTDataTable cln = (AK_ZATRUDNIENIE_MPZ_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ZATRUDNIENIE_MPZ_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZATRUDNIENIE_MPZ_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZATRUDNIENIE_MPZ_LISTRow); }
        }

        public partial class AK_ZATRUDNIENIE_MPZ_LISTRow : System.Data.DataRow
        {
            private AK_ZATRUDNIENIE_MPZ_LISTDataTable tableAK_ZATRUDNIENIE_MPZ_LIST;

            internal AK_ZATRUDNIENIE_MPZ_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZATRUDNIENIE_MPZ_LIST = (AK_ZATRUDNIENIE_MPZ_LISTDataTable)Table;
            }

            /// <summary>
            /// A DBNull id throws InvalidCastException on reading; set ID_MPZ before the row is
            /// read.
            /// </summary>
            public System.Guid ID_MPZ { get { return (System.Guid)this["ID_MPZ"]; } set { this["ID_MPZ"] = value; } }

            public string KOD_FK { get { return (string)this["KOD_FK"]; } set { this["KOD_FK"] = value; } }

            public string KOD_UZYJ { get { return (string)this["KOD_UZYJ"]; } set { this["KOD_UZYJ"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            public bool PRAWO_NOWE { get { return (bool)this["PRAWO_NOWE"]; } set { this["PRAWO_NOWE"] = value; } }

            /// <summary>
            /// Unboxing a bool from DBNull throws, so both flags must be set on each new row before
            /// being read.
            /// </summary>
            public bool PRAWO_NOWE_ENABLED { get { return (bool)this["PRAWO_NOWE_ENABLED"]; } set { this["PRAWO_NOWE_ENABLED"] = value; } }
        }

        public partial class STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable : System.Data.TypedTableBase<STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow>
        {

            /// <summary>
            /// Tables[45]. ID_SCHEMATU and ID_STANOWISKA are Guids and NAZWA a string, at positions
            /// 0, 1 and 2.
            /// </summary>
            public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable()
            {
                TableName = "STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
                Columns.Add(new System.Data.DataColumn("ID_SCHEMATU", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_STANOWISKA", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Returns the row by position; a row for a given pair of ids has to be found by
            /// scanning or by Select.
            /// </summary>
            public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow this[int index] { get { return (STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow)Rows[index]; } }

            public STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow() { return (STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow)NewRow(); }

            public void AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow row) { Rows.Add(row); }

            public void RemoveSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable cln = (STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow); }
        }

        public partial class STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow : System.Data.DataRow
        {
            private STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST;

            internal STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableSTANOWISKA_SCHEMATY_UPRAWNIEN_LIST = (STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable)Table;
            }

            public System.Guid ID_SCHEMATU { get { return (System.Guid)this["ID_SCHEMATU"]; } set { this["ID_SCHEMATU"] = value; } }

            /// <summary>
            /// Read and written by name, with the same DBNull behaviour as ID_SCHEMATU.
            /// </summary>
            public System.Guid ID_STANOWISKA { get { return (System.Guid)this["ID_STANOWISKA"]; } set { this["ID_STANOWISKA"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }
        }

        public partial class STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable : System.Data.TypedTableBase<STANOWISKA_APLIKACJE_WYBRANE_LISTRow>
        {

            /// <summary>
            /// Tables[46]. It declares no columns; the defaults counterpart is
            /// STANOWISKA_APLIKACJE_DOMYSLNE_LIST, Tables[50].
            /// </summary>
            public STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable()
            {
                TableName = "STANOWISKA_APLIKACJE_WYBRANE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public STANOWISKA_APLIKACJE_WYBRANE_LISTRow this[int index] { get { return (STANOWISKA_APLIKACJE_WYBRANE_LISTRow)Rows[index]; } }

            public STANOWISKA_APLIKACJE_WYBRANE_LISTRow NewSTANOWISKA_APLIKACJE_WYBRANE_LISTRow() { return (STANOWISKA_APLIKACJE_WYBRANE_LISTRow)NewRow(); }

            /// <summary>
            /// Adding marks the row Added; rows loaded by a fill are not Added unless the fill was
            /// set to keep that state.
            /// </summary>
            public void AddSTANOWISKA_APLIKACJE_WYBRANE_LISTRow(STANOWISKA_APLIKACJE_WYBRANE_LISTRow row) { Rows.Add(row); }

            public void RemoveSTANOWISKA_APLIKACJE_WYBRANE_LISTRow(STANOWISKA_APLIKACJE_WYBRANE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable cln = (STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable(); }

            /// <summary>
            /// Rows of STANOWISKA_APLIKACJE_WYBRANE_LIST are made here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new STANOWISKA_APLIKACJE_WYBRANE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(STANOWISKA_APLIKACJE_WYBRANE_LISTRow); }
        }

        public partial class STANOWISKA_APLIKACJE_WYBRANE_LISTRow : System.Data.DataRow
        {
            private STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable tableSTANOWISKA_APLIKACJE_WYBRANE_LIST;

            internal STANOWISKA_APLIKACJE_WYBRANE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableSTANOWISKA_APLIKACJE_WYBRANE_LIST = (STANOWISKA_APLIKACJE_WYBRANE_LISTDataTable)Table;
            }
        }

        public partial class S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable : System.Data.TypedTableBase<S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow>
        {

            /// <summary>
            /// Tables[47]. A lookup table with no declared columns.
            /// </summary>
            public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable()
            {
                TableName = "S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow this[int index] { get { return (S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow)Rows[index]; } }

            public S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow NewS_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow() { return (S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow)NewRow(); }

            public void AddS_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Rows.Remove on a row from another table does not remove it from that table.
            /// </summary>
            public void RemoveS_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // Schema copy without rows, through CreateInstance.
                S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable cln = (S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow); }
        }

        public partial class S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow : System.Data.DataRow
        {
            private S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST;

            internal S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_SCHEMATOW_UPRAWNIEN_GRUPY_LIST = (S_SCHEMATOW_UPRAWNIEN_GRUPY_LISTDataTable)Table;
            }
        }

        public partial class RAP_OSWIADCZENIE_STAZDataTable : System.Data.TypedTableBase<RAP_OSWIADCZENIE_STAZRow>
        {

            /// <summary>
            /// Tables[48]. A print table with no declared columns.
            /// </summary>
            public RAP_OSWIADCZENIE_STAZDataTable()
            {
                TableName = "RAP_OSWIADCZENIE_STAZ";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Rows.Count, including rows marked Deleted but not yet accepted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public RAP_OSWIADCZENIE_STAZRow this[int index] { get { return (RAP_OSWIADCZENIE_STAZRow)Rows[index]; } }

            public RAP_OSWIADCZENIE_STAZRow NewRAP_OSWIADCZENIE_STAZRow() { return (RAP_OSWIADCZENIE_STAZRow)NewRow(); }

            public void AddRAP_OSWIADCZENIE_STAZRow(RAP_OSWIADCZENIE_STAZRow row) { Rows.Add(row); }

            public void RemoveRAP_OSWIADCZENIE_STAZRow(RAP_OSWIADCZENIE_STAZRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_OSWIADCZENIE_STAZDataTable cln = (RAP_OSWIADCZENIE_STAZDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_OSWIADCZENIE_STAZDataTable(); }

            /// <summary>
            /// Typed rows for RAP_OSWIADCZENIE_STAZ come from here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_OSWIADCZENIE_STAZRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_OSWIADCZENIE_STAZRow); }
        }

        public partial class RAP_OSWIADCZENIE_STAZRow : System.Data.DataRow
        {
            private RAP_OSWIADCZENIE_STAZDataTable tableRAP_OSWIADCZENIE_STAZ;

            internal RAP_OSWIADCZENIE_STAZRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_OSWIADCZENIE_STAZ = (RAP_OSWIADCZENIE_STAZDataTable)Table;
            }
        }

        public partial class MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable : System.Data.TypedTableBase<MPZ_NADRZEDNY_DOMYSLNE_LISTRow>
        {

            /// <summary>
            /// Tables[49]. ID_MPZ is its only declared column, a Guid, with the same name as in
            /// AK_ZATRUDNIENIE_MPZ_LIST but no relation to it.
            /// </summary>
            public MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable()
            {
                TableName = "MPZ_NADRZEDNY_DOMYSLNE_LIST";
                Columns.Add(new System.Data.DataColumn("ID_MPZ", typeof(System.Guid)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The id comes back as object, a Guid or DBNull.Value, from row["ID_MPZ"].
            /// </summary>
            public MPZ_NADRZEDNY_DOMYSLNE_LISTRow this[int index] { get { return (MPZ_NADRZEDNY_DOMYSLNE_LISTRow)Rows[index]; } }

            public MPZ_NADRZEDNY_DOMYSLNE_LISTRow NewMPZ_NADRZEDNY_DOMYSLNE_LISTRow() { return (MPZ_NADRZEDNY_DOMYSLNE_LISTRow)NewRow(); }

            /// <summary>
            /// A non-Guid value fails when set on the row, before this call.
            /// </summary>
            public void AddMPZ_NADRZEDNY_DOMYSLNE_LISTRow(MPZ_NADRZEDNY_DOMYSLNE_LISTRow row) { Rows.Add(row); }

            public void RemoveMPZ_NADRZEDNY_DOMYSLNE_LISTRow(MPZ_NADRZEDNY_DOMYSLNE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable cln = (MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new MPZ_NADRZEDNY_DOMYSLNE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(MPZ_NADRZEDNY_DOMYSLNE_LISTRow); }
        }

        public partial class MPZ_NADRZEDNY_DOMYSLNE_LISTRow : System.Data.DataRow
        {
            private MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable tableMPZ_NADRZEDNY_DOMYSLNE_LIST;

            internal MPZ_NADRZEDNY_DOMYSLNE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableMPZ_NADRZEDNY_DOMYSLNE_LIST = (MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable)Table;
            }
        }

        public partial class STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable : System.Data.TypedTableBase<STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow>
        {

            /// <summary>
            /// Tables[50]. ID_PROGRAMU is its only declared column, a Guid.
            /// </summary>
            public STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable()
            {
                TableName = "STANOWISKA_APLIKACJE_DOMYSLNE_LIST";
                Columns.Add(new System.Data.DataColumn("ID_PROGRAMU", typeof(System.Guid)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Index within Rows; the row order is the fill order.
            /// </summary>
            public STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow this[int index] { get { return (STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow)Rows[index]; } }

            public STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow NewSTANOWISKA_APLIKACJE_DOMYSLNE_LISTRow() { return (STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow)NewRow(); }

            public void AddSTANOWISKA_APLIKACJE_DOMYSLNE_LISTRow(STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Removes the row from Rows for good; it is not kept as a deleted row.
            /// </summary>
            public void RemoveSTANOWISKA_APLIKACJE_DOMYSLNE_LISTRow(STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable cln = (STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow); }
        }

        public partial class STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow : System.Data.DataRow
        {
            private STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST;

            internal STANOWISKA_APLIKACJE_DOMYSLNE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableSTANOWISKA_APLIKACJE_DOMYSLNE_LIST = (STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable)Table;
            }
        }

        public partial class S_POCHODNYCH_PLACY_LISTDataTable : System.Data.TypedTableBase<S_POCHODNYCH_PLACY_LISTRow>
        {

            /// <summary>
            /// Tables[51]. Four columns in order: ID_POCHODNEJ Guid, KOD and NAZWA strings, WARTOSC
            /// decimal.
            /// </summary>
            public S_POCHODNYCH_PLACY_LISTDataTable()
            {
                TableName = "S_POCHODNYCH_PLACY_LIST";
                Columns.Add(new System.Data.DataColumn("ID_POCHODNEJ", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("KOD", typeof(string)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                // WARTOSC is a decimal, so a value such as 12.5 keeps its exact decimal digits and
                // is not rounded as a double would be.
                Columns.Add(new System.Data.DataColumn("WARTOSC", typeof(decimal)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_POCHODNYCH_PLACY_LISTRow this[int index] { get { return (S_POCHODNYCH_PLACY_LISTRow)Rows[index]; } }

            public S_POCHODNYCH_PLACY_LISTRow NewS_POCHODNYCH_PLACY_LISTRow() { return (S_POCHODNYCH_PLACY_LISTRow)NewRow(); }

            public void AddS_POCHODNYCH_PLACY_LISTRow(S_POCHODNYCH_PLACY_LISTRow row) { Rows.Add(row); }

            public void RemoveS_POCHODNYCH_PLACY_LISTRow(S_POCHODNYCH_PLACY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_POCHODNYCH_PLACY_LISTDataTable cln = (S_POCHODNYCH_PLACY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_POCHODNYCH_PLACY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_POCHODNYCH_PLACY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_POCHODNYCH_PLACY_LISTRow); }
        }

        public partial class S_POCHODNYCH_PLACY_LISTRow : System.Data.DataRow
        {
            private S_POCHODNYCH_PLACY_LISTDataTable tableS_POCHODNYCH_PLACY_LIST;

            internal S_POCHODNYCH_PLACY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_POCHODNYCH_PLACY_LIST = (S_POCHODNYCH_PLACY_LISTDataTable)Table;
            }

            /// <summary>
            /// Plain unboxing by name; DBNull throws InvalidCastException and there is no IsNull
            /// helper.
            /// </summary>
            public System.Guid ID_POCHODNEJ { get { return (System.Guid)this["ID_POCHODNEJ"]; } set { this["ID_POCHODNEJ"] = value; } }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            /// <summary>
            /// Unboxing requires a decimal in the column. The column type ensures that for any
            /// value that was set, but an unset value is DBNull and throws.
            /// </summary>
            public decimal WARTOSC { get { return (decimal)this["WARTOSC"]; } set { this["WARTOSC"] = value; } }
        }

        public partial class AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable : System.Data.TypedTableBase<AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow>
        {

            /// <summary>
            /// Tables[52]. Seven columns: three Guids (ID_POCHODNEJ, ID_POCHODNEJ_SLOWNIK,
            /// ID_WNIOSKU), then KOD, NAZWA and KOD_NAZWA as strings, and WARTOSC as decimal.
            /// </summary>
            public AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable()
            {
                TableName = "AK_ZATRUDNIENIE_POCHODNE_PLACY_LIST";
                Columns.Add(new System.Data.DataColumn("ID_POCHODNEJ", typeof(System.Guid)));
                // No relation joins ID_POCHODNEJ_SLOWNIK to ID_POCHODNEJ in
                // S_POCHODNYCH_PLACY_LIST; any matching is done by callers.
                Columns.Add(new System.Data.DataColumn("ID_POCHODNEJ_SLOWNIK", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_WNIOSKU", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("KOD", typeof(string)));
                Columns.Add(new System.Data.DataColumn("NAZWA", typeof(string)));
                // Stored on its own; nothing here builds it from KOD and NAZWA, so changing either
                // leaves KOD_NAZWA as it was.
                Columns.Add(new System.Data.DataColumn("KOD_NAZWA", typeof(string)));
                Columns.Add(new System.Data.DataColumn("WARTOSC", typeof(decimal)));
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow this[int index] { get { return (AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow)Rows[index]; } }

            public AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow NewAK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow() { return (AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow)NewRow(); }

            public void AddAK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow(AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow(AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable cln = (AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow); }
        }

        public partial class AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow : System.Data.DataRow
        {
            private AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST;

            internal AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZATRUDNIENIE_POCHODNE_PLACY_LIST = (AK_ZATRUDNIENIE_POCHODNE_PLACY_LISTDataTable)Table;
            }

            /// <summary>
            /// By-name access with plain casts: every one of these properties throws
            /// InvalidCastException on DBNull.
            /// </summary>
            public System.Guid ID_POCHODNEJ { get { return (System.Guid)this["ID_POCHODNEJ"]; } set { this["ID_POCHODNEJ"] = value; } }

            public System.Guid ID_POCHODNEJ_SLOWNIK { get { return (System.Guid)this["ID_POCHODNEJ_SLOWNIK"]; } set { this["ID_POCHODNEJ_SLOWNIK"] = value; } }

            public System.Guid ID_WNIOSKU { get { return (System.Guid)this["ID_WNIOSKU"]; } set { this["ID_WNIOSKU"] = value; } }

            public string KOD { get { return (string)this["KOD"]; } set { this["KOD"] = value; } }

            public string NAZWA { get { return (string)this["NAZWA"]; } set { this["NAZWA"] = value; } }

            /// <summary>
            /// Written only when a caller sets it; it is not derived on reading.
            /// </summary>
            public string KOD_NAZWA { get { return (string)this["KOD_NAZWA"]; } set { this["KOD_NAZWA"] = value; } }

            public decimal WARTOSC { get { return (decimal)this["WARTOSC"]; } set { this["WARTOSC"] = value; } }
        }

        public partial class UMOWA_POCHODNE_PLACY_LISTDataTable : System.Data.TypedTableBase<UMOWA_POCHODNE_PLACY_LISTRow>
        {

            /// <summary>
            /// Tables[53]. It declares no columns, unlike the two other pay-derivative tables next
            /// to it.
            /// </summary>
            public UMOWA_POCHODNE_PLACY_LISTDataTable()
            {
                TableName = "UMOWA_POCHODNE_PLACY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWA_POCHODNE_PLACY_LISTRow this[int index] { get { return (UMOWA_POCHODNE_PLACY_LISTRow)Rows[index]; } }

            /// <summary>
            /// The new row is detached and all its columns are DBNull.
            /// </summary>
            public UMOWA_POCHODNE_PLACY_LISTRow NewUMOWA_POCHODNE_PLACY_LISTRow() { return (UMOWA_POCHODNE_PLACY_LISTRow)NewRow(); }

            public void AddUMOWA_POCHODNE_PLACY_LISTRow(UMOWA_POCHODNE_PLACY_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWA_POCHODNE_PLACY_LISTRow(UMOWA_POCHODNE_PLACY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWA_POCHODNE_PLACY_LISTDataTable cln = (UMOWA_POCHODNE_PLACY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWA_POCHODNE_PLACY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWA_POCHODNE_PLACY_LISTRow(builder); }

            /// <summary>
            /// DataTable builds arrays of this table's rows with this type.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(UMOWA_POCHODNE_PLACY_LISTRow); }
        }

        public partial class UMOWA_POCHODNE_PLACY_LISTRow : System.Data.DataRow
        {
            private UMOWA_POCHODNE_PLACY_LISTDataTable tableUMOWA_POCHODNE_PLACY_LIST;

            internal UMOWA_POCHODNE_PLACY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWA_POCHODNE_PLACY_LIST = (UMOWA_POCHODNE_PLACY_LISTDataTable)Table;
            }
        }

        public partial class WYDRUKI_LISTDataTable : System.Data.TypedTableBase<WYDRUKI_LISTRow>
        {

            /// <summary>
            /// Tables[54]. It declares no columns of its own.
            /// </summary>
            public WYDRUKI_LISTDataTable()
            {
                TableName = "WYDRUKI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The row at that position, even if it is marked Deleted.
            /// </summary>
            public WYDRUKI_LISTRow this[int index] { get { return (WYDRUKI_LISTRow)Rows[index]; } }

            public WYDRUKI_LISTRow NewWYDRUKI_LISTRow() { return (WYDRUKI_LISTRow)NewRow(); }

            public void AddWYDRUKI_LISTRow(WYDRUKI_LISTRow row) { Rows.Add(row); }

            public void RemoveWYDRUKI_LISTRow(WYDRUKI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                WYDRUKI_LISTDataTable cln = (WYDRUKI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new WYDRUKI_LISTDataTable(); }

            /// <summary>
            /// Every WYDRUKI_LIST row is made through this.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new WYDRUKI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(WYDRUKI_LISTRow); }
        }

        public partial class WYDRUKI_LISTRow : System.Data.DataRow
        {
            private WYDRUKI_LISTDataTable tableWYDRUKI_LIST;

            internal WYDRUKI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableWYDRUKI_LIST = (WYDRUKI_LISTDataTable)Table;
            }
        }

        public partial class AK_S_FUNKCJE_LISTDataTable : System.Data.TypedTableBase<AK_S_FUNKCJE_LISTRow>
        {

            /// <summary>
            /// Tables[55]. It declares no columns; AK_FUNKCJE_LIST follows at Tables[56].
            /// </summary>
            public AK_S_FUNKCJE_LISTDataTable()
            {
                TableName = "AK_S_FUNKCJE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_S_FUNKCJE_LISTRow this[int index] { get { return (AK_S_FUNKCJE_LISTRow)Rows[index]; } }

            public AK_S_FUNKCJE_LISTRow NewAK_S_FUNKCJE_LISTRow() { return (AK_S_FUNKCJE_LISTRow)NewRow(); }

            /// <summary>
            /// Marks the row Added.
            /// </summary>
            public void AddAK_S_FUNKCJE_LISTRow(AK_S_FUNKCJE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_S_FUNKCJE_LISTRow(AK_S_FUNKCJE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // The copy holds the schema and no rows.
                AK_S_FUNKCJE_LISTDataTable cln = (AK_S_FUNKCJE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_S_FUNKCJE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_S_FUNKCJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_S_FUNKCJE_LISTRow); }
        }

        public partial class AK_S_FUNKCJE_LISTRow : System.Data.DataRow
        {
            private AK_S_FUNKCJE_LISTDataTable tableAK_S_FUNKCJE_LIST;

            internal AK_S_FUNKCJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_S_FUNKCJE_LIST = (AK_S_FUNKCJE_LISTDataTable)Table;
            }
        }

        public partial class AK_FUNKCJE_LISTDataTable : System.Data.TypedTableBase<AK_FUNKCJE_LISTRow>
        {

            /// <summary>
            /// Tables[56]. No columns and no relation to AK_FUNKCJE_APLIKACJE_LIST or
            /// AK_FUNKCJE_NADRZEDNE_LIST.
            /// </summary>
            public AK_FUNKCJE_LISTDataTable()
            {
                TableName = "AK_FUNKCJE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Positional access; out of range throws IndexOutOfRangeException.
            /// </summary>
            public AK_FUNKCJE_LISTRow this[int index] { get { return (AK_FUNKCJE_LISTRow)Rows[index]; } }

            public AK_FUNKCJE_LISTRow NewAK_FUNKCJE_LISTRow() { return (AK_FUNKCJE_LISTRow)NewRow(); }

            public void AddAK_FUNKCJE_LISTRow(AK_FUNKCJE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_FUNKCJE_LISTRow(AK_FUNKCJE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_FUNKCJE_LISTDataTable cln = (AK_FUNKCJE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Clone and Copy make their result through this.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new AK_FUNKCJE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_FUNKCJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_FUNKCJE_LISTRow); }
        }

        public partial class AK_FUNKCJE_LISTRow : System.Data.DataRow
        {
            private AK_FUNKCJE_LISTDataTable tableAK_FUNKCJE_LIST;

            internal AK_FUNKCJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_FUNKCJE_LIST = (AK_FUNKCJE_LISTDataTable)Table;
            }
        }

        public partial class AK_STANOWISKA_LISTDataTable : System.Data.TypedTableBase<AK_STANOWISKA_LISTRow>
        {

            /// <summary>
            /// Tables[57]. It declares no columns.
            /// </summary>
            public AK_STANOWISKA_LISTDataTable()
            {
                TableName = "AK_STANOWISKA_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_STANOWISKA_LISTRow this[int index] { get { return (AK_STANOWISKA_LISTRow)Rows[index]; } }

            public AK_STANOWISKA_LISTRow NewAK_STANOWISKA_LISTRow() { return (AK_STANOWISKA_LISTRow)NewRow(); }

            /// <summary>
            /// Throws ArgumentException for a row already owned by a table.
            /// </summary>
            public void AddAK_STANOWISKA_LISTRow(AK_STANOWISKA_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_STANOWISKA_LISTRow(AK_STANOWISKA_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_STANOWISKA_LISTDataTable cln = (AK_STANOWISKA_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_STANOWISKA_LISTDataTable(); }

            /// <summary>
            /// Typed row creation for AK_STANOWISKA_LIST.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_STANOWISKA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_STANOWISKA_LISTRow); }
        }

        public partial class AK_STANOWISKA_LISTRow : System.Data.DataRow
        {
            private AK_STANOWISKA_LISTDataTable tableAK_STANOWISKA_LIST;

            internal AK_STANOWISKA_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_STANOWISKA_LIST = (AK_STANOWISKA_LISTDataTable)Table;
            }
        }

        public partial class S_STATUSOW_UMOW_LISTDataTable : System.Data.TypedTableBase<S_STATUSOW_UMOW_LISTRow>
        {

            /// <summary>
            /// Tables[58]. A lookup table with no declared columns.
            /// </summary>
            public S_STATUSOW_UMOW_LISTDataTable()
            {
                TableName = "S_STATUSOW_UMOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// The count includes rows marked Deleted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public S_STATUSOW_UMOW_LISTRow this[int index] { get { return (S_STATUSOW_UMOW_LISTRow)Rows[index]; } }

            public S_STATUSOW_UMOW_LISTRow NewS_STATUSOW_UMOW_LISTRow() { return (S_STATUSOW_UMOW_LISTRow)NewRow(); }

            public void AddS_STATUSOW_UMOW_LISTRow(S_STATUSOW_UMOW_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Immediate removal, with no Deleted state kept.
            /// </summary>
            public void RemoveS_STATUSOW_UMOW_LISTRow(S_STATUSOW_UMOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_STATUSOW_UMOW_LISTDataTable cln = (S_STATUSOW_UMOW_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_STATUSOW_UMOW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_STATUSOW_UMOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_STATUSOW_UMOW_LISTRow); }
        }

        public partial class S_STATUSOW_UMOW_LISTRow : System.Data.DataRow
        {
            private S_STATUSOW_UMOW_LISTDataTable tableS_STATUSOW_UMOW_LIST;

            internal S_STATUSOW_UMOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_STATUSOW_UMOW_LIST = (S_STATUSOW_UMOW_LISTDataTable)Table;
            }
        }

        public partial class AK_PRZEDLUZENIE_UMOWY_LISTDataTable : System.Data.TypedTableBase<AK_PRZEDLUZENIE_UMOWY_LISTRow>
        {

            /// <summary>
            /// Tables[59]. It declares no columns.
            /// </summary>
            public AK_PRZEDLUZENIE_UMOWY_LISTDataTable()
            {
                TableName = "AK_PRZEDLUZENIE_UMOWY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_PRZEDLUZENIE_UMOWY_LISTRow this[int index] { get { return (AK_PRZEDLUZENIE_UMOWY_LISTRow)Rows[index]; } }

            /// <summary>
            /// The row stays detached until AddAK_PRZEDLUZENIE_UMOWY_LISTRow.
            /// </summary>
            public AK_PRZEDLUZENIE_UMOWY_LISTRow NewAK_PRZEDLUZENIE_UMOWY_LISTRow() { return (AK_PRZEDLUZENIE_UMOWY_LISTRow)NewRow(); }

            public void AddAK_PRZEDLUZENIE_UMOWY_LISTRow(AK_PRZEDLUZENIE_UMOWY_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_PRZEDLUZENIE_UMOWY_LISTRow(AK_PRZEDLUZENIE_UMOWY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_PRZEDLUZENIE_UMOWY_LISTDataTable cln = (AK_PRZEDLUZENIE_UMOWY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_PRZEDLUZENIE_UMOWY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_PRZEDLUZENIE_UMOWY_LISTRow(builder); }

            /// <summary>
            /// DataTable creates its arrays of this table's rows with this type.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(AK_PRZEDLUZENIE_UMOWY_LISTRow); }
        }

        public partial class AK_PRZEDLUZENIE_UMOWY_LISTRow : System.Data.DataRow
        {
            private AK_PRZEDLUZENIE_UMOWY_LISTDataTable tableAK_PRZEDLUZENIE_UMOWY_LIST;

            internal AK_PRZEDLUZENIE_UMOWY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_PRZEDLUZENIE_UMOWY_LIST = (AK_PRZEDLUZENIE_UMOWY_LISTDataTable)Table;
            }
        }

        public partial class AK_UZYTK_MAILE_LISTDataTable : System.Data.TypedTableBase<AK_UZYTK_MAILE_LISTRow>
        {

            /// <summary>
            /// Tables[60]. It declares no columns; any address values come from the fill.
            /// </summary>
            public AK_UZYTK_MAILE_LISTDataTable()
            {
                TableName = "AK_UZYTK_MAILE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The cast holds because rows are only made through NewRowFromBuilder.
            /// </summary>
            public AK_UZYTK_MAILE_LISTRow this[int index] { get { return (AK_UZYTK_MAILE_LISTRow)Rows[index]; } }

            public AK_UZYTK_MAILE_LISTRow NewAK_UZYTK_MAILE_LISTRow() { return (AK_UZYTK_MAILE_LISTRow)NewRow(); }

            public void AddAK_UZYTK_MAILE_LISTRow(AK_UZYTK_MAILE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_UZYTK_MAILE_LISTRow(AK_UZYTK_MAILE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_UZYTK_MAILE_LISTDataTable cln = (AK_UZYTK_MAILE_LISTDataTable)base.Clone();
                // Nothing to bind in the copy.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_UZYTK_MAILE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_UZYTK_MAILE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_UZYTK_MAILE_LISTRow); }
        }

        public partial class AK_UZYTK_MAILE_LISTRow : System.Data.DataRow
        {
            private AK_UZYTK_MAILE_LISTDataTable tableAK_UZYTK_MAILE_LIST;

            internal AK_UZYTK_MAILE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_UZYTK_MAILE_LIST = (AK_UZYTK_MAILE_LISTDataTable)Table;
            }
        }

        public partial class AK_ZMIANA_WARUNKOW_CP_LISTDataTable : System.Data.TypedTableBase<AK_ZMIANA_WARUNKOW_CP_LISTRow>
        {

            /// <summary>
            /// Tables[61]. It declares no columns; the general variant is AK_ZMIANA_WARUNKOW_LIST,
            /// Tables[19].
            /// </summary>
            public AK_ZMIANA_WARUNKOW_CP_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_CP_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ZMIANA_WARUNKOW_CP_LISTRow this[int index] { get { return (AK_ZMIANA_WARUNKOW_CP_LISTRow)Rows[index]; } }

            public AK_ZMIANA_WARUNKOW_CP_LISTRow NewAK_ZMIANA_WARUNKOW_CP_LISTRow() { return (AK_ZMIANA_WARUNKOW_CP_LISTRow)NewRow(); }

            /// <summary>
            /// The state becomes Added.
            /// </summary>
            public void AddAK_ZMIANA_WARUNKOW_CP_LISTRow(AK_ZMIANA_WARUNKOW_CP_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZMIANA_WARUNKOW_CP_LISTRow(AK_ZMIANA_WARUNKOW_CP_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZMIANA_WARUNKOW_CP_LISTDataTable cln = (AK_ZMIANA_WARUNKOW_CP_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_CP_LISTDataTable(); }

            /// <summary>
            /// Rows of this table are made here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZMIANA_WARUNKOW_CP_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZMIANA_WARUNKOW_CP_LISTRow); }
        }

        public partial class AK_ZMIANA_WARUNKOW_CP_LISTRow : System.Data.DataRow
        {
            private AK_ZMIANA_WARUNKOW_CP_LISTDataTable tableAK_ZMIANA_WARUNKOW_CP_LIST;

            internal AK_ZMIANA_WARUNKOW_CP_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZMIANA_WARUNKOW_CP_LIST = (AK_ZMIANA_WARUNKOW_CP_LISTDataTable)Table;
            }
        }

        public partial class AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable : System.Data.TypedTableBase<AK_ROZWIAZANIA_UMOWY_CP_LISTRow>
        {

            /// <summary>
            /// Tables[62]. It declares no columns.
            /// </summary>
            public AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable()
            {
                TableName = "AK_ROZWIAZANIA_UMOWY_CP_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ROZWIAZANIA_UMOWY_CP_LISTRow this[int index] { get { return (AK_ROZWIAZANIA_UMOWY_CP_LISTRow)Rows[index]; } }

            public AK_ROZWIAZANIA_UMOWY_CP_LISTRow NewAK_ROZWIAZANIA_UMOWY_CP_LISTRow() { return (AK_ROZWIAZANIA_UMOWY_CP_LISTRow)NewRow(); }

            public void AddAK_ROZWIAZANIA_UMOWY_CP_LISTRow(AK_ROZWIAZANIA_UMOWY_CP_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// The row is gone from Rows, so positions after it move down by one.
            /// </summary>
            public void RemoveAK_ROZWIAZANIA_UMOWY_CP_LISTRow(AK_ROZWIAZANIA_UMOWY_CP_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                // Schema-only copy.
                AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable cln = (AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ROZWIAZANIA_UMOWY_CP_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ROZWIAZANIA_UMOWY_CP_LISTRow); }
        }

        public partial class AK_ROZWIAZANIA_UMOWY_CP_LISTRow : System.Data.DataRow
        {
            private AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable tableAK_ROZWIAZANIA_UMOWY_CP_LIST;

            internal AK_ROZWIAZANIA_UMOWY_CP_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ROZWIAZANIA_UMOWY_CP_LIST = (AK_ROZWIAZANIA_UMOWY_CP_LISTDataTable)Table;
            }
        }

        public partial class AK_ZMIANA_STRUKTURY_LISTDataTable : System.Data.TypedTableBase<AK_ZMIANA_STRUKTURY_LISTRow>
        {

            /// <summary>
            /// Tables[63]. It declares no columns.
            /// </summary>
            public AK_ZMIANA_STRUKTURY_LISTDataTable()
            {
                TableName = "AK_ZMIANA_STRUKTURY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Index from 0 to Count minus 1.
            /// </summary>
            public AK_ZMIANA_STRUKTURY_LISTRow this[int index] { get { return (AK_ZMIANA_STRUKTURY_LISTRow)Rows[index]; } }

            public AK_ZMIANA_STRUKTURY_LISTRow NewAK_ZMIANA_STRUKTURY_LISTRow() { return (AK_ZMIANA_STRUKTURY_LISTRow)NewRow(); }

            public void AddAK_ZMIANA_STRUKTURY_LISTRow(AK_ZMIANA_STRUKTURY_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ZMIANA_STRUKTURY_LISTRow(AK_ZMIANA_STRUKTURY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ZMIANA_STRUKTURY_LISTDataTable cln = (AK_ZMIANA_STRUKTURY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Gives the typed class for Clone.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new AK_ZMIANA_STRUKTURY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ZMIANA_STRUKTURY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ZMIANA_STRUKTURY_LISTRow); }
        }

        public partial class AK_ZMIANA_STRUKTURY_LISTRow : System.Data.DataRow
        {
            private AK_ZMIANA_STRUKTURY_LISTDataTable tableAK_ZMIANA_STRUKTURY_LIST;

            internal AK_ZMIANA_STRUKTURY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ZMIANA_STRUKTURY_LIST = (AK_ZMIANA_STRUKTURY_LISTDataTable)Table;
            }
        }

        public partial class KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable : System.Data.TypedTableBase<KONTRAHENCI_PRZEKIEROWANIE_LISTRow>
        {

            /// <summary>
            /// Tables[64]. It declares no columns and has no relation to
            /// KONTRAHENCI_AUTOODPOWIEDZ_LIST.
            /// </summary>
            public KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable()
            {
                TableName = "KONTRAHENCI_PRZEKIEROWANIE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public KONTRAHENCI_PRZEKIEROWANIE_LISTRow this[int index] { get { return (KONTRAHENCI_PRZEKIEROWANIE_LISTRow)Rows[index]; } }

            /// <summary>
            /// A detached row with DBNull values.
            /// </summary>
            public KONTRAHENCI_PRZEKIEROWANIE_LISTRow NewKONTRAHENCI_PRZEKIEROWANIE_LISTRow() { return (KONTRAHENCI_PRZEKIEROWANIE_LISTRow)NewRow(); }

            public void AddKONTRAHENCI_PRZEKIEROWANIE_LISTRow(KONTRAHENCI_PRZEKIEROWANIE_LISTRow row) { Rows.Add(row); }

            public void RemoveKONTRAHENCI_PRZEKIEROWANIE_LISTRow(KONTRAHENCI_PRZEKIEROWANIE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable cln = (KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new KONTRAHENCI_PRZEKIEROWANIE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(KONTRAHENCI_PRZEKIEROWANIE_LISTRow); }
        }

        public partial class KONTRAHENCI_PRZEKIEROWANIE_LISTRow : System.Data.DataRow
        {
            private KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable tableKONTRAHENCI_PRZEKIEROWANIE_LIST;

            internal KONTRAHENCI_PRZEKIEROWANIE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableKONTRAHENCI_PRZEKIEROWANIE_LIST = (KONTRAHENCI_PRZEKIEROWANIE_LISTDataTable)Table;
            }
        }

        public partial class KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable : System.Data.TypedTableBase<KONTRAHENCI_AUTOODPOWIEDZ_LISTRow>
        {

            /// <summary>
            /// Tables[65]. It declares no columns.
            /// </summary>
            public KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable()
            {
                TableName = "KONTRAHENCI_AUTOODPOWIEDZ_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public KONTRAHENCI_AUTOODPOWIEDZ_LISTRow this[int index] { get { return (KONTRAHENCI_AUTOODPOWIEDZ_LISTRow)Rows[index]; } }

            public KONTRAHENCI_AUTOODPOWIEDZ_LISTRow NewKONTRAHENCI_AUTOODPOWIEDZ_LISTRow() { return (KONTRAHENCI_AUTOODPOWIEDZ_LISTRow)NewRow(); }

            /// <summary>
            /// ArgumentException if the row already belongs to a table.
            /// </summary>
            public void AddKONTRAHENCI_AUTOODPOWIEDZ_LISTRow(KONTRAHENCI_AUTOODPOWIEDZ_LISTRow row) { Rows.Add(row); }

            public void RemoveKONTRAHENCI_AUTOODPOWIEDZ_LISTRow(KONTRAHENCI_AUTOODPOWIEDZ_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable cln = (KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable)base.Clone();
                // Nothing to bind.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new KONTRAHENCI_AUTOODPOWIEDZ_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(KONTRAHENCI_AUTOODPOWIEDZ_LISTRow); }
        }

        public partial class KONTRAHENCI_AUTOODPOWIEDZ_LISTRow : System.Data.DataRow
        {
            private KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable tableKONTRAHENCI_AUTOODPOWIEDZ_LIST;

            internal KONTRAHENCI_AUTOODPOWIEDZ_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableKONTRAHENCI_AUTOODPOWIEDZ_LIST = (KONTRAHENCI_AUTOODPOWIEDZ_LISTDataTable)Table;
            }
        }

        public partial class AK_ALERTY_UZYTKOWNICY_LISTDataTable : System.Data.TypedTableBase<AK_ALERTY_UZYTKOWNICY_LISTRow>
        {

            /// <summary>
            /// Tables[66]. It declares no columns.
            /// </summary>
            public AK_ALERTY_UZYTKOWNICY_LISTDataTable()
            {
                TableName = "AK_ALERTY_UZYTKOWNICY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Includes rows marked Deleted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public AK_ALERTY_UZYTKOWNICY_LISTRow this[int index] { get { return (AK_ALERTY_UZYTKOWNICY_LISTRow)Rows[index]; } }

            public AK_ALERTY_UZYTKOWNICY_LISTRow NewAK_ALERTY_UZYTKOWNICY_LISTRow() { return (AK_ALERTY_UZYTKOWNICY_LISTRow)NewRow(); }

            public void AddAK_ALERTY_UZYTKOWNICY_LISTRow(AK_ALERTY_UZYTKOWNICY_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ALERTY_UZYTKOWNICY_LISTRow(AK_ALERTY_UZYTKOWNICY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ALERTY_UZYTKOWNICY_LISTDataTable cln = (AK_ALERTY_UZYTKOWNICY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ALERTY_UZYTKOWNICY_LISTDataTable(); }

            /// <summary>
            /// Rows of AK_ALERTY_UZYTKOWNICY_LIST are made here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ALERTY_UZYTKOWNICY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ALERTY_UZYTKOWNICY_LISTRow); }
        }

        public partial class AK_ALERTY_UZYTKOWNICY_LISTRow : System.Data.DataRow
        {
            private AK_ALERTY_UZYTKOWNICY_LISTDataTable tableAK_ALERTY_UZYTKOWNICY_LIST;

            internal AK_ALERTY_UZYTKOWNICY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ALERTY_UZYTKOWNICY_LIST = (AK_ALERTY_UZYTKOWNICY_LISTDataTable)Table;
            }
        }

        public partial class RAP_ZAKRES_OBOWIAZKOWDataTable : System.Data.TypedTableBase<RAP_ZAKRES_OBOWIAZKOWRow>
        {

            /// <summary>
            /// Tables[67]. A print table with no declared columns.
            /// </summary>
            public RAP_ZAKRES_OBOWIAZKOWDataTable()
            {
                TableName = "RAP_ZAKRES_OBOWIAZKOW";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_ZAKRES_OBOWIAZKOWRow this[int index] { get { return (RAP_ZAKRES_OBOWIAZKOWRow)Rows[index]; } }

            public RAP_ZAKRES_OBOWIAZKOWRow NewRAP_ZAKRES_OBOWIAZKOWRow() { return (RAP_ZAKRES_OBOWIAZKOWRow)NewRow(); }

            public void AddRAP_ZAKRES_OBOWIAZKOWRow(RAP_ZAKRES_OBOWIAZKOWRow row) { Rows.Add(row); }

            /// <summary>
            /// Removed outright, not marked Deleted.
            /// </summary>
            public void RemoveRAP_ZAKRES_OBOWIAZKOWRow(RAP_ZAKRES_OBOWIAZKOWRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_ZAKRES_OBOWIAZKOWDataTable cln = (RAP_ZAKRES_OBOWIAZKOWDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ZAKRES_OBOWIAZKOWDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ZAKRES_OBOWIAZKOWRow(builder); }

            /// <summary>
            /// Typed arrays of this table's rows rely on this.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_ZAKRES_OBOWIAZKOWRow); }
        }

        public partial class RAP_ZAKRES_OBOWIAZKOWRow : System.Data.DataRow
        {
            private RAP_ZAKRES_OBOWIAZKOWDataTable tableRAP_ZAKRES_OBOWIAZKOW;

            internal RAP_ZAKRES_OBOWIAZKOWRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_ZAKRES_OBOWIAZKOW = (RAP_ZAKRES_OBOWIAZKOWDataTable)Table;
            }
        }

        public partial class UMOWY_UWAGI_LISTDataTable : System.Data.TypedTableBase<UMOWY_UWAGI_LISTRow>
        {

            /// <summary>
            /// Tables[68]. It declares no columns.
            /// </summary>
            public UMOWY_UWAGI_LISTDataTable()
            {
                TableName = "UMOWY_UWAGI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The row by position in Rows.
            /// </summary>
            public UMOWY_UWAGI_LISTRow this[int index] { get { return (UMOWY_UWAGI_LISTRow)Rows[index]; } }

            public UMOWY_UWAGI_LISTRow NewUMOWY_UWAGI_LISTRow() { return (UMOWY_UWAGI_LISTRow)NewRow(); }

            public void AddUMOWY_UWAGI_LISTRow(UMOWY_UWAGI_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_UWAGI_LISTRow(UMOWY_UWAGI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_UWAGI_LISTDataTable cln = (UMOWY_UWAGI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by Clone.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new UMOWY_UWAGI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_UWAGI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_UWAGI_LISTRow); }
        }

        public partial class UMOWY_UWAGI_LISTRow : System.Data.DataRow
        {
            private UMOWY_UWAGI_LISTDataTable tableUMOWY_UWAGI_LIST;

            internal UMOWY_UWAGI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_UWAGI_LIST = (UMOWY_UWAGI_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable : System.Data.TypedTableBase<UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow>
        {

            /// <summary>
            /// Tables[69]. It declares no columns and is separate from
            /// UMOWY_ZLECENIA_RACHUNKI_LIST, Tables[84].
            /// </summary>
            public UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable()
            {
                TableName = "UMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow this[int index] { get { return (UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow)Rows[index]; } }

            public UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow NewUMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow() { return (UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow)NewRow(); }

            /// <summary>
            /// The row becomes Added.
            /// </summary>
            public void AddUMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow(UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow(UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable cln = (UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow); }
        }

        public partial class UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow : System.Data.DataRow
        {
            private UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST;

            internal UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ZLECENIA_RACHUNKI_UMOWY_LIST = (UMOWY_ZLECENIA_RACHUNKI_UMOWY_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_STAZ_LISTDataTable : System.Data.TypedTableBase<UMOWY_STAZ_LISTRow>
        {

            /// <summary>
            /// Tables[70]. It declares no columns.
            /// </summary>
            public UMOWY_STAZ_LISTDataTable()
            {
                TableName = "UMOWY_STAZ_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// IndexOutOfRangeException outside the rows present.
            /// </summary>
            public UMOWY_STAZ_LISTRow this[int index] { get { return (UMOWY_STAZ_LISTRow)Rows[index]; } }

            public UMOWY_STAZ_LISTRow NewUMOWY_STAZ_LISTRow() { return (UMOWY_STAZ_LISTRow)NewRow(); }

            public void AddUMOWY_STAZ_LISTRow(UMOWY_STAZ_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_STAZ_LISTRow(UMOWY_STAZ_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_STAZ_LISTDataTable cln = (UMOWY_STAZ_LISTDataTable)base.Clone();
                // Nothing to bind.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_STAZ_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_STAZ_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_STAZ_LISTRow); }
        }

        public partial class UMOWY_STAZ_LISTRow : System.Data.DataRow
        {
            private UMOWY_STAZ_LISTDataTable tableUMOWY_STAZ_LIST;

            internal UMOWY_STAZ_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_STAZ_LIST = (UMOWY_STAZ_LISTDataTable)Table;
            }
        }

        public partial class AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable : System.Data.TypedTableBase<AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow>
        {

            /// <summary>
            /// Tables[71]. It declares no columns.
            /// </summary>
            public AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable()
            {
                TableName = "AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow this[int index] { get { return (AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow)Rows[index]; } }

            /// <summary>
            /// A detached new row.
            /// </summary>
            public AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow NewAK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow() { return (AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow)NewRow(); }

            public void AddAK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow(AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow(AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable cln = (AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable(); }

            /// <summary>
            /// Rows of this table are built here.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow); }
        }

        public partial class AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow : System.Data.DataRow
        {
            private AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST;

            internal AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST = (AK_ROZWIAZANIE_UMOWY_ZLECENIE_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable : System.Data.TypedTableBase<UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow>
        {

            /// <summary>
            /// Tables[72]. It declares no columns and has no relation to
            /// UMOWY_ROZDZIELNIK_KOSZTOW_LIST, Tables[15].
            /// </summary>
            public UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable()
            {
                TableName = "UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow this[int index] { get { return (UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow)Rows[index]; } }

            public UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow NewUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow() { return (UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow)NewRow(); }

            /// <summary>
            /// ArgumentException for a row owned elsewhere.
            /// </summary>
            public void AddUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow(UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow(UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable cln = (UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow(builder); }

            /// <summary>
            /// Typed arrays of rows.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow); }
        }

        public partial class UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow : System.Data.DataRow
        {
            private UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST;

            internal UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LIST = (UMOWY_ROZDZIELNIK_KOSZTOW_OKRESY_LISTDataTable)Table;
            }
        }

        public partial class LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable : System.Data.TypedTableBase<LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow>
        {

            /// <summary>
            /// Tables[73]. It declares no columns.
            /// </summary>
            public LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable()
            {
                TableName = "LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Rows.Count, including rows marked Deleted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow this[int index] { get { return (LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow)Rows[index]; } }

            public LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow NewLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow() { return (LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow)NewRow(); }

            public void AddLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow(LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow row) { Rows.Add(row); }

            public void RemoveLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow(LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable cln = (LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable)base.Clone();
                // Nothing to bind.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow); }
        }

        public partial class LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow : System.Data.DataRow
        {
            private LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST;

            internal LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableLISTY_PLAC_ROZDZIELNIK_KOSZTOW_LIST = (LISTY_PLAC_ROZDZIELNIK_KOSZTOW_LISTDataTable)Table;
            }
        }

        public partial class AK_FUNKCJE_APLIKACJE_LISTDataTable : System.Data.TypedTableBase<AK_FUNKCJE_APLIKACJE_LISTRow>
        {

            /// <summary>
            /// Tables[74]. It declares no columns.
            /// </summary>
            public AK_FUNKCJE_APLIKACJE_LISTDataTable()
            {
                TableName = "AK_FUNKCJE_APLIKACJE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public AK_FUNKCJE_APLIKACJE_LISTRow this[int index] { get { return (AK_FUNKCJE_APLIKACJE_LISTRow)Rows[index]; } }

            public AK_FUNKCJE_APLIKACJE_LISTRow NewAK_FUNKCJE_APLIKACJE_LISTRow() { return (AK_FUNKCJE_APLIKACJE_LISTRow)NewRow(); }

            public void AddAK_FUNKCJE_APLIKACJE_LISTRow(AK_FUNKCJE_APLIKACJE_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Removal without a Deleted state.
            /// </summary>
            public void RemoveAK_FUNKCJE_APLIKACJE_LISTRow(AK_FUNKCJE_APLIKACJE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_FUNKCJE_APLIKACJE_LISTDataTable cln = (AK_FUNKCJE_APLIKACJE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new AK_FUNKCJE_APLIKACJE_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_FUNKCJE_APLIKACJE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_FUNKCJE_APLIKACJE_LISTRow); }
        }

        public partial class AK_FUNKCJE_APLIKACJE_LISTRow : System.Data.DataRow
        {
            private AK_FUNKCJE_APLIKACJE_LISTDataTable tableAK_FUNKCJE_APLIKACJE_LIST;

            internal AK_FUNKCJE_APLIKACJE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_FUNKCJE_APLIKACJE_LIST = (AK_FUNKCJE_APLIKACJE_LISTDataTable)Table;
            }
        }

        public partial class AK_FUNKCJE_NADRZEDNE_LISTDataTable : System.Data.TypedTableBase<AK_FUNKCJE_NADRZEDNE_LISTRow>
        {

            /// <summary>
            /// Tables[75]. It declares no columns.
            /// </summary>
            public AK_FUNKCJE_NADRZEDNE_LISTDataTable()
            {
                TableName = "AK_FUNKCJE_NADRZEDNE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Position in Rows.
            /// </summary>
            public AK_FUNKCJE_NADRZEDNE_LISTRow this[int index] { get { return (AK_FUNKCJE_NADRZEDNE_LISTRow)Rows[index]; } }

            public AK_FUNKCJE_NADRZEDNE_LISTRow NewAK_FUNKCJE_NADRZEDNE_LISTRow() { return (AK_FUNKCJE_NADRZEDNE_LISTRow)NewRow(); }

            public void AddAK_FUNKCJE_NADRZEDNE_LISTRow(AK_FUNKCJE_NADRZEDNE_LISTRow row) { Rows.Add(row); }

            public void RemoveAK_FUNKCJE_NADRZEDNE_LISTRow(AK_FUNKCJE_NADRZEDNE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                AK_FUNKCJE_NADRZEDNE_LISTDataTable cln = (AK_FUNKCJE_NADRZEDNE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by Clone and Copy.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new AK_FUNKCJE_NADRZEDNE_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new AK_FUNKCJE_NADRZEDNE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(AK_FUNKCJE_NADRZEDNE_LISTRow); }
        }

        public partial class AK_FUNKCJE_NADRZEDNE_LISTRow : System.Data.DataRow
        {
            private AK_FUNKCJE_NADRZEDNE_LISTDataTable tableAK_FUNKCJE_NADRZEDNE_LIST;

            internal AK_FUNKCJE_NADRZEDNE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableAK_FUNKCJE_NADRZEDNE_LIST = (AK_FUNKCJE_NADRZEDNE_LISTDataTable)Table;
            }
        }

        public partial class S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable : System.Data.TypedTableBase<S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow>
        {

            /// <summary>
            /// Tables[76]. A lookup table with no declared columns.
            /// </summary>
            public S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable()
            {
                TableName = "S_OKRESOW_ROZLICZ_CZASU_PRACY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow this[int index] { get { return (S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow)Rows[index]; } }

            /// <summary>
            /// The new row is detached.
            /// </summary>
            public S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow NewS_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow() { return (S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow)NewRow(); }

            public void AddS_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow(S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow row) { Rows.Add(row); }

            public void RemoveS_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow(S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable cln = (S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow); }
        }

        public partial class S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow : System.Data.DataRow
        {
            private S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST;

            internal S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableS_OKRESOW_ROZLICZ_CZASU_PRACY_LIST = (S_OKRESOW_ROZLICZ_CZASU_PRACY_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_UCZEN_LATA_NAUKI_LISTDataTable : System.Data.TypedTableBase<UMOWY_UCZEN_LATA_NAUKI_LISTRow>
        {

            /// <summary>
            /// Tables[77]. It declares no columns.
            /// </summary>
            public UMOWY_UCZEN_LATA_NAUKI_LISTDataTable()
            {
                TableName = "UMOWY_UCZEN_LATA_NAUKI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_UCZEN_LATA_NAUKI_LISTRow this[int index] { get { return (UMOWY_UCZEN_LATA_NAUKI_LISTRow)Rows[index]; } }

            public UMOWY_UCZEN_LATA_NAUKI_LISTRow NewUMOWY_UCZEN_LATA_NAUKI_LISTRow() { return (UMOWY_UCZEN_LATA_NAUKI_LISTRow)NewRow(); }

            /// <summary>
            /// The state becomes Added.
            /// </summary>
            public void AddUMOWY_UCZEN_LATA_NAUKI_LISTRow(UMOWY_UCZEN_LATA_NAUKI_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_UCZEN_LATA_NAUKI_LISTRow(UMOWY_UCZEN_LATA_NAUKI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_UCZEN_LATA_NAUKI_LISTDataTable cln = (UMOWY_UCZEN_LATA_NAUKI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_UCZEN_LATA_NAUKI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_UCZEN_LATA_NAUKI_LISTRow(builder); }

            /// <summary>
            /// Typed arrays of rows.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(UMOWY_UCZEN_LATA_NAUKI_LISTRow); }
        }

        public partial class UMOWY_UCZEN_LATA_NAUKI_LISTRow : System.Data.DataRow
        {
            private UMOWY_UCZEN_LATA_NAUKI_LISTDataTable tableUMOWY_UCZEN_LATA_NAUKI_LIST;

            internal UMOWY_UCZEN_LATA_NAUKI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_UCZEN_LATA_NAUKI_LIST = (UMOWY_UCZEN_LATA_NAUKI_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable : System.Data.TypedTableBase<UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow>
        {

            /// <summary>
            /// Tables[78]. It declares no columns; the matching table for the other contract kind
            /// is Tables[86].
            /// </summary>
            public UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable()
            {
                TableName = "UMOWY_ZLECENIA_ZAKRESY_PRAC_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Includes rows marked Deleted.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow this[int index] { get { return (UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow)Rows[index]; } }

            public UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow NewUMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow() { return (UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow)NewRow(); }

            public void AddUMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow(UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow(UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable cln = (UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable)base.Clone();
                // Nothing to bind.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow); }
        }

        public partial class UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow : System.Data.DataRow
        {
            private UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST;

            internal UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ZLECENIA_ZAKRESY_PRAC_LIST = (UMOWY_ZLECENIA_ZAKRESY_PRAC_LISTDataTable)Table;
            }
        }

        public partial class FEP_OKRESYDataTable : System.Data.TypedTableBase<FEP_OKRESYRow>
        {

            /// <summary>
            /// Tables[79]. It declares no columns.
            /// </summary>
            public FEP_OKRESYDataTable()
            {
                TableName = "FEP_OKRESY";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public FEP_OKRESYRow this[int index] { get { return (FEP_OKRESYRow)Rows[index]; } }

            public FEP_OKRESYRow NewFEP_OKRESYRow() { return (FEP_OKRESYRow)NewRow(); }

            public void AddFEP_OKRESYRow(FEP_OKRESYRow row) { Rows.Add(row); }

            /// <summary>
            /// Removed outright.
            /// </summary>
            public void RemoveFEP_OKRESYRow(FEP_OKRESYRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                FEP_OKRESYDataTable cln = (FEP_OKRESYDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new FEP_OKRESYDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new FEP_OKRESYRow(builder); }

            protected override System.Type GetRowType() { return typeof(FEP_OKRESYRow); }
        }

        public partial class FEP_OKRESYRow : System.Data.DataRow
        {
            private FEP_OKRESYDataTable tableFEP_OKRESY;

            internal FEP_OKRESYRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableFEP_OKRESY = (FEP_OKRESYDataTable)Table;
            }
        }

        public partial class GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable : System.Data.TypedTableBase<GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow>
        {

            /// <summary>
            /// Tables[80]. It declares no columns and has no relation to
            /// PRACOWNICY_GRUPY_OBECNOSCI_LIST.
            /// </summary>
            public GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable()
            {
                TableName = "GRUPA_OBECNOSCI_PRACOWNIKA_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// The row at that position.
            /// </summary>
            public GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow this[int index] { get { return (GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow)Rows[index]; } }

            public GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow NewGRUPA_OBECNOSCI_PRACOWNIKA_LISTRow() { return (GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow)NewRow(); }

            public void AddGRUPA_OBECNOSCI_PRACOWNIKA_LISTRow(GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow row) { Rows.Add(row); }

            public void RemoveGRUPA_OBECNOSCI_PRACOWNIKA_LISTRow(GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable cln = (GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by Clone.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow); }
        }

        public partial class GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow : System.Data.DataRow
        {
            private GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST;

            internal GRUPA_OBECNOSCI_PRACOWNIKA_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableGRUPA_OBECNOSCI_PRACOWNIKA_LIST = (GRUPA_OBECNOSCI_PRACOWNIKA_LISTDataTable)Table;
            }
        }

        public partial class PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable : System.Data.TypedTableBase<PRACOWNICY_GRUPY_OBECNOSCI_LISTRow>
        {

            /// <summary>
            /// Tables[81]. It declares no columns.
            /// </summary>
            public PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable()
            {
                TableName = "PRACOWNICY_GRUPY_OBECNOSCI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public PRACOWNICY_GRUPY_OBECNOSCI_LISTRow this[int index] { get { return (PRACOWNICY_GRUPY_OBECNOSCI_LISTRow)Rows[index]; } }

            /// <summary>
            /// A detached new row.
            /// </summary>
            public PRACOWNICY_GRUPY_OBECNOSCI_LISTRow NewPRACOWNICY_GRUPY_OBECNOSCI_LISTRow() { return (PRACOWNICY_GRUPY_OBECNOSCI_LISTRow)NewRow(); }

            public void AddPRACOWNICY_GRUPY_OBECNOSCI_LISTRow(PRACOWNICY_GRUPY_OBECNOSCI_LISTRow row) { Rows.Add(row); }

            public void RemovePRACOWNICY_GRUPY_OBECNOSCI_LISTRow(PRACOWNICY_GRUPY_OBECNOSCI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable cln = (PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new PRACOWNICY_GRUPY_OBECNOSCI_LISTRow(builder); }

            /// <summary>
            /// Typed arrays of rows.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(PRACOWNICY_GRUPY_OBECNOSCI_LISTRow); }
        }

        public partial class PRACOWNICY_GRUPY_OBECNOSCI_LISTRow : System.Data.DataRow
        {
            private PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable tablePRACOWNICY_GRUPY_OBECNOSCI_LIST;

            internal PRACOWNICY_GRUPY_OBECNOSCI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tablePRACOWNICY_GRUPY_OBECNOSCI_LIST = (PRACOWNICY_GRUPY_OBECNOSCI_LISTDataTable)Table;
            }
        }

        public partial class NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable : System.Data.TypedTableBase<NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow>
        {

            /// <summary>
            /// Tables[82]. It declares no columns.
            /// </summary>
            public NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable()
            {
                TableName = "NOMINALNE_GODZINY_PRACY_ZLECENIE_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow this[int index] { get { return (NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow)Rows[index]; } }

            public NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow NewNOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow() { return (NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow)NewRow(); }

            /// <summary>
            /// ArgumentException for a row already owned.
            /// </summary>
            public void AddNOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow(NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow row) { Rows.Add(row); }

            public void RemoveNOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow(NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable cln = (NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow); }
        }

        public partial class NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow : System.Data.DataRow
        {
            private NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST;

            internal NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableNOMINALNE_GODZINY_PRACY_ZLECENIE_LIST = (NOMINALNE_GODZINY_PRACY_ZLECENIE_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ODDELEGOWANIA_LISTDataTable : System.Data.TypedTableBase<UMOWY_ODDELEGOWANIA_LISTRow>
        {

            /// <summary>
            /// Tables[83]. It declares no columns.
            /// </summary>
            public UMOWY_ODDELEGOWANIA_LISTDataTable()
            {
                TableName = "UMOWY_ODDELEGOWANIA_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            /// <summary>
            /// Rows.Count.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public UMOWY_ODDELEGOWANIA_LISTRow this[int index] { get { return (UMOWY_ODDELEGOWANIA_LISTRow)Rows[index]; } }

            public UMOWY_ODDELEGOWANIA_LISTRow NewUMOWY_ODDELEGOWANIA_LISTRow() { return (UMOWY_ODDELEGOWANIA_LISTRow)NewRow(); }

            public void AddUMOWY_ODDELEGOWANIA_LISTRow(UMOWY_ODDELEGOWANIA_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_ODDELEGOWANIA_LISTRow(UMOWY_ODDELEGOWANIA_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ODDELEGOWANIA_LISTDataTable cln = (UMOWY_ODDELEGOWANIA_LISTDataTable)base.Clone();
                // Nothing to bind.
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ODDELEGOWANIA_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ODDELEGOWANIA_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ODDELEGOWANIA_LISTRow); }
        }

        public partial class UMOWY_ODDELEGOWANIA_LISTRow : System.Data.DataRow
        {
            private UMOWY_ODDELEGOWANIA_LISTDataTable tableUMOWY_ODDELEGOWANIA_LIST;

            internal UMOWY_ODDELEGOWANIA_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ODDELEGOWANIA_LIST = (UMOWY_ODDELEGOWANIA_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ZLECENIA_RACHUNKI_LISTDataTable : System.Data.TypedTableBase<UMOWY_ZLECENIA_RACHUNKI_LISTRow>
        {

            /// <summary>
            /// Tables[84]. It declares no columns.
            /// </summary>
            public UMOWY_ZLECENIA_RACHUNKI_LISTDataTable()
            {
                TableName = "UMOWY_ZLECENIA_RACHUNKI_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_ZLECENIA_RACHUNKI_LISTRow this[int index] { get { return (UMOWY_ZLECENIA_RACHUNKI_LISTRow)Rows[index]; } }

            public UMOWY_ZLECENIA_RACHUNKI_LISTRow NewUMOWY_ZLECENIA_RACHUNKI_LISTRow() { return (UMOWY_ZLECENIA_RACHUNKI_LISTRow)NewRow(); }

            public void AddUMOWY_ZLECENIA_RACHUNKI_LISTRow(UMOWY_ZLECENIA_RACHUNKI_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Removed outright.
            /// </summary>
            public void RemoveUMOWY_ZLECENIA_RACHUNKI_LISTRow(UMOWY_ZLECENIA_RACHUNKI_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ZLECENIA_RACHUNKI_LISTDataTable cln = (UMOWY_ZLECENIA_RACHUNKI_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ZLECENIA_RACHUNKI_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ZLECENIA_RACHUNKI_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ZLECENIA_RACHUNKI_LISTRow); }
        }

        public partial class UMOWY_ZLECENIA_RACHUNKI_LISTRow : System.Data.DataRow
        {
            private UMOWY_ZLECENIA_RACHUNKI_LISTDataTable tableUMOWY_ZLECENIA_RACHUNKI_LIST;

            internal UMOWY_ZLECENIA_RACHUNKI_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ZLECENIA_RACHUNKI_LIST = (UMOWY_ZLECENIA_RACHUNKI_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_PARTNERZY_TABAK_LISTDataTable : System.Data.TypedTableBase<UMOWY_PARTNERZY_TABAK_LISTRow>
        {

            /// <summary>
            /// Tables[85]. It declares no columns.
            /// </summary>
            public UMOWY_PARTNERZY_TABAK_LISTDataTable()
            {
                TableName = "UMOWY_PARTNERZY_TABAK_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Position in Rows.
            /// </summary>
            public UMOWY_PARTNERZY_TABAK_LISTRow this[int index] { get { return (UMOWY_PARTNERZY_TABAK_LISTRow)Rows[index]; } }

            public UMOWY_PARTNERZY_TABAK_LISTRow NewUMOWY_PARTNERZY_TABAK_LISTRow() { return (UMOWY_PARTNERZY_TABAK_LISTRow)NewRow(); }

            public void AddUMOWY_PARTNERZY_TABAK_LISTRow(UMOWY_PARTNERZY_TABAK_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_PARTNERZY_TABAK_LISTRow(UMOWY_PARTNERZY_TABAK_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_PARTNERZY_TABAK_LISTDataTable cln = (UMOWY_PARTNERZY_TABAK_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Used by Clone.
            /// </summary>
            protected override System.Data.DataTable CreateInstance() { return new UMOWY_PARTNERZY_TABAK_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_PARTNERZY_TABAK_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_PARTNERZY_TABAK_LISTRow); }
        }

        public partial class UMOWY_PARTNERZY_TABAK_LISTRow : System.Data.DataRow
        {
            private UMOWY_PARTNERZY_TABAK_LISTDataTable tableUMOWY_PARTNERZY_TABAK_LIST;

            internal UMOWY_PARTNERZY_TABAK_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_PARTNERZY_TABAK_LIST = (UMOWY_PARTNERZY_TABAK_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable : System.Data.TypedTableBase<UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow>
        {

            /// <summary>
            /// Tables[86]. It declares no columns.
            /// </summary>
            public UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable()
            {
                TableName = "UMOWY_O_DZIELO_ZAKRESY_PRAC_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow this[int index] { get { return (UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow)Rows[index]; } }

            /// <summary>
            /// A detached new row.
            /// </summary>
            public UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow NewUMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow() { return (UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow)NewRow(); }

            public void AddUMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow(UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow row) { Rows.Add(row); }

            public void RemoveUMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow(UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable cln = (UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow(builder); }

            /// <summary>
            /// Typed arrays of rows.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow); }
        }

        public partial class UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow : System.Data.DataRow
        {
            private UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST;

            internal UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_O_DZIELO_ZAKRESY_PRAC_LIST = (UMOWY_O_DZIELO_ZAKRESY_PRAC_LISTDataTable)Table;
            }
        }

        public partial class UMOWY_ULGA_WSPOLCZ_LISTDataTable : System.Data.TypedTableBase<UMOWY_ULGA_WSPOLCZ_LISTRow>
        {
            /// <summary>
            /// Bound in InitVars so the typed getters and the relation code can use the column
            /// objects directly.
            /// </summary>
            private System.Data.DataColumn columnID_ULGI;
            private System.Data.DataColumn columnID_UMOWY;

            public UMOWY_ULGA_WSPOLCZ_LISTDataTable()
            {
                TableName = "UMOWY_ULGA_WSPOLCZ_LIST";
                // ID_ULGI is the parent column of the set's relation; ID_UMOWY, also a Guid,
                // follows at position 1.
                Columns.Add(new System.Data.DataColumn("ID_ULGI", typeof(System.Guid)));
                Columns.Add(new System.Data.DataColumn("ID_UMOWY", typeof(System.Guid)));
                InitVars();
            }

            internal void InitVars()
            {
                // Re-read by name so that a clone binds to its own rebuilt columns.
                columnID_ULGI = Columns["ID_ULGI"];
                columnID_UMOWY = Columns["ID_UMOWY"];
            }

            public System.Data.DataColumn ID_ULGIColumn { get { return columnID_ULGI; } }
            public System.Data.DataColumn ID_UMOWYColumn { get { return columnID_UMOWY; } }

            public int Count { get { return Rows.Count; } }

            public UMOWY_ULGA_WSPOLCZ_LISTRow this[int index] { get { return (UMOWY_ULGA_WSPOLCZ_LISTRow)Rows[index]; } }

            public UMOWY_ULGA_WSPOLCZ_LISTRow NewUMOWY_ULGA_WSPOLCZ_LISTRow() { return (UMOWY_ULGA_WSPOLCZ_LISTRow)NewRow(); }

            public void AddUMOWY_ULGA_WSPOLCZ_LISTRow(UMOWY_ULGA_WSPOLCZ_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// ItemArray order is ID_ULGI then ID_UMOWY. Because there are no constraints, an
            /// ID_ULGI already present is accepted again.
            /// </summary>
            public UMOWY_ULGA_WSPOLCZ_LISTRow AddUMOWY_ULGA_WSPOLCZ_LISTRow(System.Guid ID_ULGI, System.Guid ID_UMOWY)
            {
                UMOWY_ULGA_WSPOLCZ_LISTRow row = NewUMOWY_ULGA_WSPOLCZ_LISTRow();
                row.ItemArray = new object[] { ID_ULGI, ID_UMOWY };
                Rows.Add(row);
                return row;
            }

            public void RemoveUMOWY_ULGA_WSPOLCZ_LISTRow(UMOWY_ULGA_WSPOLCZ_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ULGA_WSPOLCZ_LISTDataTable cln = (UMOWY_ULGA_WSPOLCZ_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ULGA_WSPOLCZ_LISTDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ULGA_WSPOLCZ_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ULGA_WSPOLCZ_LISTRow); }
        }

        public partial class UMOWY_ULGA_WSPOLCZ_LISTRow : System.Data.DataRow
        {
            private UMOWY_ULGA_WSPOLCZ_LISTDataTable tableUMOWY_ULGA_WSPOLCZ_LIST;

            internal UMOWY_ULGA_WSPOLCZ_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ULGA_WSPOLCZ_LIST = (UMOWY_ULGA_WSPOLCZ_LISTDataTable)Table;
            }

            public System.Guid ID_ULGI
            {
                get
                {
                    // DBNull fails the Guid unboxing, which is rethrown as StrongTypingException;
                    // check IsID_ULGINull first.
                    try { return (System.Guid)this[tableUMOWY_ULGA_WSPOLCZ_LIST.ID_ULGIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_ULGI' in table 'UMOWY_ULGA_WSPOLCZ_LIST' is DBNull.", e); }
                }
                set { this[tableUMOWY_ULGA_WSPOLCZ_LIST.ID_ULGIColumn] = value; }
            }

            public System.Guid ID_UMOWY
            {
                get
                {
                    try { return (System.Guid)this[tableUMOWY_ULGA_WSPOLCZ_LIST.ID_UMOWYColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_UMOWY' in table 'UMOWY_ULGA_WSPOLCZ_LIST' is DBNull.", e); }
                }
                set { this[tableUMOWY_ULGA_WSPOLCZ_LIST.ID_UMOWYColumn] = value; }
            }

            public bool IsID_ULGINull() { return IsNull(tableUMOWY_ULGA_WSPOLCZ_LIST.ID_ULGIColumn); }

            public void SetID_ULGINull() { this[tableUMOWY_ULGA_WSPOLCZ_LIST.ID_ULGIColumn] = System.Convert.DBNull; }

            public bool IsID_UMOWYNull() { return IsNull(tableUMOWY_ULGA_WSPOLCZ_LIST.ID_UMOWYColumn); }

            public void SetID_UMOWYNull() { this[tableUMOWY_ULGA_WSPOLCZ_LIST.ID_UMOWYColumn] = System.Convert.DBNull; }

            /// <summary>
            /// Finds monthly rows whose ID_ULGI equals this row's, through the relation found by
            /// name. The cast to the typed array holds because the child table's GetRowType makes
            /// DataTable build the array with that type. A row whose table is not in a set has
            /// Table.DataSet null and throws here.
            /// </summary>
            public UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow[] GetUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARows() { return (UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow[])GetChildRows(Table.DataSet.Relations["UMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA"]); }
        }

        public partial class UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable : System.Data.TypedTableBase<UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow>
        {
            /// <summary>
            /// Bound in InitVars for the typed getters below.
            /// </summary>
            private System.Data.DataColumn columnID_ULGI;
            private System.Data.DataColumn columnROK;
            private System.Data.DataColumn columnMIESIAC;

            public UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable()
            {
                TableName = "UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA";
                Columns.Add(new System.Data.DataColumn("ID_ULGI", typeof(System.Guid)));
                // ID_ULGI links to the parent; ROK and MIESIAC are plain ints with no range check
                // here, so a MIESIAC of 13 is stored as given.
                Columns.Add(new System.Data.DataColumn("ROK", typeof(int)));
                Columns.Add(new System.Data.DataColumn("MIESIAC", typeof(int)));
                InitVars();
            }

            internal void InitVars()
            {
                // Rebinding by name after Clone keeps the fields on the copy's columns.
                columnID_ULGI = Columns["ID_ULGI"];
                columnROK = Columns["ROK"];
                columnMIESIAC = Columns["MIESIAC"];
            }

            public System.Data.DataColumn ID_ULGIColumn { get { return columnID_ULGI; } }
            public System.Data.DataColumn ROKColumn { get { return columnROK; } }
            public System.Data.DataColumn MIESIACColumn { get { return columnMIESIAC; } }

            public int Count { get { return Rows.Count; } }

            public UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow this[int index] { get { return (UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow)Rows[index]; } }

            public UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow NewUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow() { return (UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow)NewRow(); }

            public void AddUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow(UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow row) { Rows.Add(row); }

            public UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow AddUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow(System.Guid ID_ULGI, int ROK, int MIESIAC)
            {
                UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow row = NewUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow();
                // Positions are ID_ULGI, ROK, MIESIAC. An ID_ULGI with no parent row is accepted,
                // since the relation has no constraints.
                row.ItemArray = new object[] { ID_ULGI, ROK, MIESIAC };
                Rows.Add(row);
                return row;
            }

            public void RemoveUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow(UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable cln = (UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow); }
        }

        public partial class UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow : System.Data.DataRow
        {
            private UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA;

            internal UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNARow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA = (UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNADataTable)Table;
            }

            public System.Guid ID_ULGI
            {
                get
                {
                    try { return (System.Guid)this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ID_ULGIColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ID_ULGI' in table 'UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA' is DBNull.", e); }
                }
                set { this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ID_ULGIColumn] = value; }
            }

            public int ROK
            {
                get
                {
                    // DBNull fails the int unboxing and is rethrown as StrongTypingException;
                    // IsROKNull tells whether the value is set.
                    try { return (int)this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ROKColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'ROK' in table 'UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA' is DBNull.", e); }
                }
                set { this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ROKColumn] = value; }
            }

            public int MIESIAC
            {
                get
                {
                    try { return (int)this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.MIESIACColumn]; }
                    catch (System.InvalidCastException e) { throw new System.Data.StrongTypingException("The value for column 'MIESIAC' in table 'UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA' is DBNull.", e); }
                }
                set { this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.MIESIACColumn] = value; }
            }

            public bool IsID_ULGINull() { return IsNull(tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ID_ULGIColumn); }

            public void SetID_ULGINull() { this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ID_ULGIColumn] = System.Convert.DBNull; }

            public bool IsROKNull() { return IsNull(tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ROKColumn); }

            public void SetROKNull() { this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.ROKColumn] = System.Convert.DBNull; }

            public bool IsMIESIACNull() { return IsNull(tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.MIESIACColumn); }

            public void SetMIESIACNull() { this[tableUMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA.MIESIACColumn] = System.Convert.DBNull; }

            public UMOWY_ULGA_WSPOLCZ_LISTRow UMOWY_ULGA_WSPOLCZ_LISTRow
            {
                // Returns the parent whose ID_ULGI matches this row's, or null when no such parent
                // exists.
                get { return (UMOWY_ULGA_WSPOLCZ_LISTRow)GetParentRow(Table.DataSet.Relations["UMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA"]); }
                // Copies the parent's ID_ULGI into this row, so linking a monthly row means
                // setting this property or ID_ULGI itself.
                set { SetParentRow(value, Table.DataSet.Relations["UMOWY_ULGA_WSPOLCZ_LIST_UMOWY_ULGA_WSPOLCZ_LIST_MIESIECZNA"]); }
            }
        }

        public partial class UMOWY_PARAMETRY_LISTDataTable : System.Data.TypedTableBase<UMOWY_PARAMETRY_LISTRow>
        {

            /// <summary>
            /// Tables[89]. It declares no columns.
            /// </summary>
            public UMOWY_PARAMETRY_LISTDataTable()
            {
                TableName = "UMOWY_PARAMETRY_LIST";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public UMOWY_PARAMETRY_LISTRow this[int index] { get { return (UMOWY_PARAMETRY_LISTRow)Rows[index]; } }

            public UMOWY_PARAMETRY_LISTRow NewUMOWY_PARAMETRY_LISTRow() { return (UMOWY_PARAMETRY_LISTRow)NewRow(); }

            public void AddUMOWY_PARAMETRY_LISTRow(UMOWY_PARAMETRY_LISTRow row) { Rows.Add(row); }

            /// <summary>
            /// Removed outright.
            /// </summary>
            public void RemoveUMOWY_PARAMETRY_LISTRow(UMOWY_PARAMETRY_LISTRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                UMOWY_PARAMETRY_LISTDataTable cln = (UMOWY_PARAMETRY_LISTDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new UMOWY_PARAMETRY_LISTDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new UMOWY_PARAMETRY_LISTRow(builder); }

            protected override System.Type GetRowType() { return typeof(UMOWY_PARAMETRY_LISTRow); }
        }

        public partial class UMOWY_PARAMETRY_LISTRow : System.Data.DataRow
        {
            private UMOWY_PARAMETRY_LISTDataTable tableUMOWY_PARAMETRY_LIST;

            internal UMOWY_PARAMETRY_LISTRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableUMOWY_PARAMETRY_LIST = (UMOWY_PARAMETRY_LISTDataTable)Table;
            }
        }

        public partial class RAP_ANGAZDataTable : System.Data.TypedTableBase<RAP_ANGAZRow>
        {

            /// <summary>
            /// Tables[90]. A print table with no declared columns.
            /// </summary>
            public RAP_ANGAZDataTable()
            {
                TableName = "RAP_ANGAZ";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            /// <summary>
            /// Position in Rows.
            /// </summary>
            public RAP_ANGAZRow this[int index] { get { return (RAP_ANGAZRow)Rows[index]; } }

            public RAP_ANGAZRow NewRAP_ANGAZRow() { return (RAP_ANGAZRow)NewRow(); }

            public void AddRAP_ANGAZRow(RAP_ANGAZRow row) { Rows.Add(row); }

            public void RemoveRAP_ANGAZRow(RAP_ANGAZRow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_ANGAZDataTable cln = (RAP_ANGAZDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ANGAZDataTable(); }

            /// <summary>
            /// Typed row creation.
            /// </summary>
            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ANGAZRow(builder); }

            protected override System.Type GetRowType() { return typeof(RAP_ANGAZRow); }
        }

        public partial class RAP_ANGAZRow : System.Data.DataRow
        {
            private RAP_ANGAZDataTable tableRAP_ANGAZ;

            internal RAP_ANGAZRow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_ANGAZ = (RAP_ANGAZDataTable)Table;
            }
        }

        public partial class RAP_ANGAZ_POCHODNEDataTable : System.Data.TypedTableBase<RAP_ANGAZ_POCHODNERow>
        {

            /// <summary>
            /// Tables[91], the last one the constructor adds. A print table with no declared
            /// columns and no relation to RAP_ANGAZ.
            /// </summary>
            public RAP_ANGAZ_POCHODNEDataTable()
            {
                TableName = "RAP_ANGAZ_POCHODNE";
                InitVars();
            }

            internal void InitVars()
            {
            }

            public int Count { get { return Rows.Count; } }

            public RAP_ANGAZ_POCHODNERow this[int index] { get { return (RAP_ANGAZ_POCHODNERow)Rows[index]; } }

            /// <summary>
            /// A detached new row.
            /// </summary>
            public RAP_ANGAZ_POCHODNERow NewRAP_ANGAZ_POCHODNERow() { return (RAP_ANGAZ_POCHODNERow)NewRow(); }

            public void AddRAP_ANGAZ_POCHODNERow(RAP_ANGAZ_POCHODNERow row) { Rows.Add(row); }

            public void RemoveRAP_ANGAZ_POCHODNERow(RAP_ANGAZ_POCHODNERow row) { Rows.Remove(row); }

            public override System.Data.DataTable Clone()
            {
                RAP_ANGAZ_POCHODNEDataTable cln = (RAP_ANGAZ_POCHODNEDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override System.Data.DataTable CreateInstance() { return new RAP_ANGAZ_POCHODNEDataTable(); }

            protected override System.Data.DataRow NewRowFromBuilder(System.Data.DataRowBuilder builder) { return new RAP_ANGAZ_POCHODNERow(builder); }

            /// <summary>
            /// Typed arrays of rows.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(RAP_ANGAZ_POCHODNERow); }
        }

        public partial class RAP_ANGAZ_POCHODNERow : System.Data.DataRow
        {
            private RAP_ANGAZ_POCHODNEDataTable tableRAP_ANGAZ_POCHODNE;

            internal RAP_ANGAZ_POCHODNERow(System.Data.DataRowBuilder builder) : base(builder)
            {
                tableRAP_ANGAZ_POCHODNE = (RAP_ANGAZ_POCHODNEDataTable)Table;
            }
        }
    }
}
