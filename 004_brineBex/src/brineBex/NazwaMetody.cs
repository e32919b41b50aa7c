/*
 * Enumeration naming the web service's methods, with Brak for no method. Members sit under POST
 * and GET regions. The regions only group the source and change nothing at run time.
 */
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// No values are given, so each member takes the next integer after the one above it, counting
    /// from 0. Adding, removing or reordering members therefore renumbers every later member
    /// wherever the number itself is stored or compared.
    /// </summary>
    public enum NazwaMetody
    {
        /// <summary>
        /// Brak is first, so it is 0 and is also the value of an unset NazwaMetody field or
        /// default(NazwaMetody).
        /// </summary>
        Brak,

        #region metody POST

        /// <summary>
        /// UmowyPracownikow2 is the only member in the POST region and, as the second member, has
        /// the value 1.
        /// </summary>
        UmowyPracownikow2,

        #endregion metody POST

        #region metody GET

        FirmyUzytkownika,

        FirmyUzytkownikaBezSprWygasniecia,

        FirmyUzytkownikaBezAutoryzacji,

        IdPracownikaUzytkownika,

        Paski,

        Pasek,

        ZaswiadczenieOUbezpieczeniu,

        PasekWyslij,

        Przekierowania,

        PasekPobierzPdf,
        
        PitPobierzPdf,

        PitPotwierdz,

        Pity,

        ZmienHaslo,

        KierownicyJednostek,

        DanaSprawdzajaca,

        PrzypomnienieHasla,

        OswiadczeniaPracownika,

        OswiadczeniePracownikaSprawdz,

        OswiadczeniePracownikaPola,

        OswiadczeniePracownikaPolaZapisz,

        OswiadczeniePracownikaPolaUsun,

        OswiadczeniePracownikaZatwierdz,

        OswiadczeniePracownikaUsun,

        OswiadczeniePracownikaPobierzPdf,

        ParametrFirmy,

        KsiazkaAdresowaPobierzCsv,

        ZmienHasloZENDERIO,

        ParametryHasla,

        DaneDoPit,

        UzytkSesjeZwroc,

        BadaniaLekarskiePobierzPdf,

        FakturyPobierzPdf,

        /// <summary>Faktura specyfikacji jako e-faktura FA(3) (tekst XML).</summary>
        FakturyPobierzFAxml,

        SpecyfikacjePobierzPdf,

        GrupyMailowePracownikaPobierzPdf,
        GrupyMailowePracownikaPobierzXlsx,

        PracownicyWGrupieMailowejPobierzPdf,
        PracownicyWGrupieMailowejPobierzXlsx,

        KartaEwidencjiObecnosciPobierzPdf,

        HarmBledyPobierzPdf,
        HarmBledyZbiorczoPobierzPdf,

        KartaObiegowaPobierzPdf,

        NagrodaPobierzPdf,

        ObiegowkiPrzeterminowanePobierzPdf,

        PracownicyEmaile,

        ZmianaWarunkowPobierzPdf,

        OcenaPobierzPdf,
        PorozumienieOWykorzystaniuUrlopuPobierzPdf,
        RozliczenieNadgodzinPdf,
        RozliczenieNadgodzinXlsx,
        RozwiazanieUmowyZleceniePdf,
        SzkoleniaWydrukiPdf,
        UmowaODzieloPdf,
        UmowaOPodnoszeniuKwalifikacjiPdf,
        WzorDokumentuPdf,
        WykorzystanieUrlopowPobierzPdf,
        WykorzystanieUrlopowPobierzXlsx,

        WersjaWebservice,

        UmowyKonczaceSiePobierzPdf,
        BadanieSkierowaniePobierzPdf,
        OdbiorNadliczbowychPobierzPdf,
        UmowaOPracePdf,
        UmowaZleceniePdf,
        /// <summary>
        /// PPKWydrukiPdf is the last member, so new members added below it leave the numbers of all
        /// earlier members unchanged.
        /// </summary>
        PPKWydrukiPdf
        #endregion metody GET
    }
}
