/*
 * Builds SYNORIX employee objects from the employment record and its address rows kept in session,
 * and checks those addresses against SYNORIX. The three converters follow the same path. They read
 * the SYNORIX_ID_FIRMY option, take ZatrudnienieRow and Adresy from Session, and keep only the
 * addresses chosen by the FAKTURA, MENADZERSKA, MENADZERSKA_DZIALALNOSC and ADRES_INNY flags. Each
 * kept address is resolved through a SYNORIX lookup and added to prac.Adresy, then the personal
 * fields are copied, with email and login copied only when OBSLUGA_LDAP is not "T". SprawdzAdresy
 * repeats the filter and the street lookup only when SYNORIX_WERSJA is "2". All four expect both
 * session entries to be set beforehand and report failure through err and a false result.
 */
using SYNORIX.Klient.WebService.ObiektyXml.Adresy;
using SYNORIX.Klient.WebService.ObiektyXml.Adresy_v2;
using SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Zatrudnienie;
using System;
using System.Linq;
using Adresy = GardaRia.KOLKaP.Class.Zatrudnienie.Adresy;
using MiastaUliceWyszukaj = SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj;
using MiastaWyszukaj = SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj;
using Prac_v2 = SYNORIX.Klient.WebService.ObiektyXml.Prac_v2;

namespace GardaRia.KOLKaP
{
    public partial class AdmZatrudnienieSzczegoly : System.Web.UI.Page
    {
        #region " Metody "
        //Funkcja pomocnicza przepisująca dane z rekordu w DataSet do obiektu Pracownik Synorix
        private bool PrzepiszDoPracownika(ref Prac_v2.Pracownik prac, ref string err)
        {
            // Receives the SYNORIX_ID_FIRMY option; it is written to prac.Firma.IuFirmy only after
            // the address loop, so a failed read returns false before prac is touched.
            string temp = "";

            if (!Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref temp))
                return false;

            // Both session entries must already hold a ZatrudnienieRow and an Adresy collection;
            // the casts assume those types.
            ZatrudnienieRow row = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            Adresy adresy = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
            for (int i = 0; i < adresy.Count; i++)
            {
                AdresyAdres adresSYNORIX = new AdresyAdres();
                AdresyRow adresKol = adresy[i];

                // && binds tighter than ||, so an address is kept in three cases. It is the
                // invoice-printed type and either FAKTURA is "T" with MENADZERSKA not "T", or
                // MENADZERSKA_DZIALALNOSC is "T". It is the residence type and either FAKTURA and
                // MENADZERSKA_DZIALALNOSC are both "N", or MENADZERSKA is "T". It is the residence
                // type and ADRES_INNY is "T". Example: FAKTURA "T", both manager flags "N",
                // ADRES_INNY "N" keeps only the invoice-printed address. Every other address row
                // is skipped.
                if (((row.FAKTURA == "T" && row.MENADZERSKA != "T") || row.MENADZERSKA_DZIALALNOSC == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresDrukowanyNaFakturzeGuid ||
                    ((row.FAKTURA == "N" && row.MENADZERSKA_DZIALALNOSC == "N" || row.MENADZERSKA == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid ||
                    (row.ADRES_INNY == "T" && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid)))
                {
                    //uzupełnić dane w rekordzie do rekordu adresu SYNORIX
                    MiastaUliceWyszukaj.MiastaLista miasta = null;

                    // Failure is signalled only by err being non-empty after the call, not by the
                    // return value, so err must be empty on entry or the next check will treat the
                    // lookup as failed.
                    miasta = SYNORIXMetody.WyszukajMiastaPocztyUlice(adresKol.KOD_POCZTOWY,
                                                                adresKol.MIEJSCOWOSC,
                                                                adresKol.WOJEWODZTWO,
                                                                adresKol.GMINA,
                                                                adresKol.POWIAT,
                                                                "",
                                                                ref err);

                    //jeżeli podczas połączenia wystąpił błąd, wyjdź
                    if (err != "")
                    {
                        // The service message is kept and prefixed, so the caller sees both the
                        // context and the original cause.
                        err = "Błąd podczas identyfikacji adresu: " + err;
                        return false;
                    }

                    //sprawdź czy słownik nie jest pusty lub czy coś znalazł
                    if ((miasta == null) || (miasta.MiastoUlica == null) || (miasta.MiastoUlica.Length == 0))
                    {
                        //zwróć błąd
                        err = "Nie znaleziono adresu w SYNORIX";
                        return false;
                    }
                    //jeżeli znalazł więcej niż jedno miasta sprawdź czy mogliśmy uzyskać jednoznaczną odpowiedź
                    //nie mogliśmy zwróć błąd
                    //select który zwraca wpis, którego NazwaUlicy jest identyczna z tą w rekordzie lub pierwszy wpis, którego UlicaCzySlownik == false lub null gdy nie ma takiego wpisu
                    MiastaUliceWyszukaj.MiastaListaMiastoUlica row2 = null;
                    // The array is known to be non-empty here, so DefaultIfEmpty only passes the
                    // entries through. Comparison is case-insensitive after trimming, so " Długa "
                    // in the record matches "DŁUGA" from SYNORIX.
                    row2 = miasta.MiastoUlica.DefaultIfEmpty(null).Where(a => (a.NazwaUlicy.ToUpper().Trim() == adresKol.ULICA.ToUpper().Trim())).FirstOrDefault();
                    if (row2 == null)
                    {
                        // Fallback used only when no street name matched: the first entry whose
                        // UlicaCzySlownik is false.
                        row2 = miasta.MiastoUlica.DefaultIfEmpty(null).Where(a => (a.UlicaCzySlownik == false)).FirstOrDefault();
                    }
                    if (row2 == null)
                    {
                        // Reached when neither a street-name match nor an UlicaCzySlownik == false
                        // entry exists; the whole conversion stops and no further addresses are
                        // processed.
                        err = "Nie można jednoznacznie zidentyfikować adresu w SYNORIX, sprawdź czy zostały uzupełnione wszystkie pola, wybierz adres z SYNORIX";
                        return false;
                    }

                    // The administrative identifiers (gmina, town, post office, powiat, street,
                    // mutation, voivodeship) come from the chosen lookup entry. House and flat
                    // numbers, street name and address type come from the local address row, and
                    // the names come from the employment row.
                    adresSYNORIX.IuAdresu = adresKol.ID_ADRESU.ToString();
                    adresSYNORIX.Gmina.IuGminy = row2.IuGminy;
                    adresSYNORIX.Miasto.IuMiasta = row2.IuMiasta;
                    adresSYNORIX.NazwaPelna = row.NAZWA_PELNA_1;
                    adresSYNORIX.NazwaPelna2 = row.NAZWA_PELNA_2;
                    adresSYNORIX.NazwaSkrocona = row.NAZWA_SKR;
                    adresSYNORIX.NrDomu = adresKol.NR_DOMU;
                    adresSYNORIX.NrLokalu = adresKol.NR_LOKALU;
                    adresSYNORIX.Poczta.IuPoczty = row2.IuPoczty;
                    adresSYNORIX.Powiat.IuPowiatu = row2.IuPowiatu;
                    adresSYNORIX.TypAdresu.IuTypuAdresu = adresKol.ID_TYPU_ADRESU;
                    adresSYNORIX.Ulica.IuUlicy = row2.IuUlicy;
                    adresSYNORIX.Ulica.IuMutacji = row2.IuMutacjiWybor;
                    adresSYNORIX.Ulica.NazwaUlicy = adresKol.ULICA;
                    adresSYNORIX.Wojewodztwo.IuWojewodztwa = row2.IuWojewodztwa;

                    // In this method the address is appended without first removing an existing
                    // entry of the same type, unlike the BezId variants.
                    prac.Adresy.Add(adresSYNORIX);

                    // Uses MENADZERSKA == "N" strictly, so a MENADZERSKA value other than "T" or
                    // "N" passes the filter above but skips this extra residence copy.
                    if (row.FAKTURA == "T" && row.MENADZERSKA == "N" && row.ADRES_INNY == "N")
                    {
                        //ZATRUDNIENIE FV i nie menadżer i nie jest ustawiony teraz aadres inny stwórz nowy adres "zamieszkania" z aktualnych danych
                        AdresyAdres d = new AdresyAdres();
                        // A new identifier is used only if the loop below finds no residence-type
                        // entry already in prac.Adresy.
                        d.IuAdresu = Guid.NewGuid().ToString();
                        d.Gmina.IuGminy = row2.IuGminy;
                        d.Miasto.IuMiasta = row2.IuMiasta;
                        d.NazwaPelna = row.NAZWA_PELNA_1;
                        d.NazwaPelna2 = row.NAZWA_PELNA_2;
                        d.NazwaSkrocona = row.NAZWA_SKR;
                        d.NrDomu = adresKol.NR_DOMU;
                        d.NrLokalu = adresKol.NR_LOKALU;
                        d.Poczta.IuPoczty = row2.IuPoczty;
                        d.Powiat.IuPowiatu = row2.IuPowiatu;
                        // The type is set to the SYNORIX residence type identifier, which is the
                        // value the replacement loop below compares against.
                        d.TypAdresu.IuTypuAdresu = Adresy.AdresZamieszkaniaTypSYNORIXGuid.ToString();
                        d.Ulica.IuUlicy = row2.IuUlicy;
                        d.Ulica.IuMutacji = row2.IuMutacjiWybor;
                        d.Ulica.NazwaUlicy = adresKol.ULICA;
                        d.Wojewodztwo.IuWojewodztwa = row2.IuWojewodztwa;

                        // Type identifiers are compared case-insensitively. The first match gives
                        // its IuAdresu to d and is removed, so only one residence entry remains.
                        // Example: [invoice X, residence R with id "abc"] becomes [invoice X, d
                        // with id "abc"].
                        for (int j = 0; j < prac.Adresy.Count; j++)
                        {
                            if (prac.Adresy[j].TypAdresu.IuTypuAdresu.ToUpper() == d.TypAdresu.IuTypuAdresu.ToUpper())
                            {
                                d.IuAdresu = prac.Adresy[j].IuAdresu;
                                prac.Adresy.RemoveAt(j);
                                break;
                            }
                        }

                        prac.Adresy.Add(d);
                    }
                }
            }

            // Company id and personal data are written only after every selected address has
            // resolved, so an address failure leaves these fields unset.
            prac.Firma.IuFirmy = temp;
            prac.Imie = row.IMIE;
            // A fresh employee identifier is generated on every call; the BezId variants never set
            // IuPracownika and leave whatever the caller had.
            prac.IuPracownika = Guid.NewGuid().ToString();
            string LDAPw = "";
            if (!Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref LDAPw))
            {
                // This failure also writes to lblError directly, while the other failures only
                // fill err for the caller.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + err);
                return false;
            }
            // Any value other than "T" in any letter case, including an empty option, causes email
            // and login to be copied.
            if (LDAPw.ToUpper() != "T")
            {
                //nie używamy ldapa, przypisz parametry pracownika z pól skopiowane
                prac.Email = row.EMAIL;
                prac.Login = row.LOGIN;
            }
            //else nie przepisuj emaila ani loginu
            prac.NazwaPelna = row.NAZWA_PELNA_1;
            prac.NazwaPelna2 = row.NAZWA_PELNA_2;
            prac.Nazwisko = row.NAZWISKO;
            prac.Nip = row.NIP;
            prac.Pesel = row.PESEL;
            prac.Regon = row.REGON;
            // A null result means no birth date could be derived from PESEL, and DataUrodz is then
            // left unchanged. Otherwise it is formatted as yyyy.MM.dd, for example 1985.03.07.
            if (Wspolne.DataUrodzeniaZPesel(row.PESEL) != null)
            {
                prac.DataUrodz = ((DateTime)Wspolne.DataUrodzeniaZPesel(row.PESEL)).ToString("yyyy.MM.dd");
            }

            // Only this converter marks the employee as active; the BezId variants leave
            // CzyAktywny untouched.
            prac.CzyAktywny = "T";

            return true;
        }

        /// <summary>
        /// Variant for the Prac (non-v2) employee type. It uses the town and post-office lookup
        /// without streets, stores the street as plain text, and replaces existing same-type
        /// addresses instead of duplicating them.
        /// </summary>
        private bool PrzepiszDoPracownikaBezId(ref SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik prac, ref string err)
        {
            string temp = "";

            if (!Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref temp))
                return false;

            ZatrudnienieRow row = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            Adresy adresy = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
            for (int i = 0; i < adresy.Count; i++)
            {
                SYNORIX.Klient.WebService.ObiektyXml.Adresy.Adres adresSYNORIX = new SYNORIX.Klient.WebService.ObiektyXml.Adresy.Adres();
                AdresyRow adresKol = adresy[i];
                if (((row.FAKTURA == "T" && row.MENADZERSKA != "T") || row.MENADZERSKA_DZIALALNOSC == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresDrukowanyNaFakturzeGuid ||
                    ((row.FAKTURA == "N" && row.MENADZERSKA_DZIALALNOSC == "N" || row.MENADZERSKA == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid ||
                    (row.ADRES_INNY == "T" && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid)))
                {
                    //uzupełnić dane w rekordzie do rekordu adresu SYNORIX
                    MiastaWyszukaj.Miasta synorix = null;
                    // This lookup reports failure through its bool result; err is passed back as
                    // the callee left it, without a prefix.
                    if (!SYNORIXMetody.WyszukajMiastaPoczty(adresKol.KOD_POCZTOWY,
                                                        adresKol.MIEJSCOWOSC,
                                                        adresKol.WOJEWODZTWO,
                                                        ref synorix,
                                                        ref err))
                    {
                        return false;
                    }

                    //sprawdź czy słownik nie jest pusty lub czy coś znalazł
                    if ((synorix == null) || (synorix.Count == 0))
                    {
                        //zwróć błąd
                        err = "Nie znaleziono miejscowości w SYNORIX";
                        return false;
                    }
                    //jeżeli znalazł więcej niż jedno miasta sprawdź czy mogliśmy uzyskać jednoznaczną odpowiedź
                    if (synorix.Count > 1)
                    {
                        //pierwsza próba
                        //sprawdź czy takie wyniki były tylko dla jednej miejscowości
                        MiastaWyszukaj.Miasta pasujeMiast = new Miasta();
                        // Narrows several results to those whose town name equals MIEJSCOWOSC,
                        // compared case-insensitively after trimming.
                        for (int j = 0; j < synorix.Count; j++)
                            if (synorix[j].NazwaMiasta.ToUpper().Trim() == adresKol.MIEJSCOWOSC.ToUpper().Trim())
                                pasujeMiast.Add(synorix[j]);
                        if (pasujeMiast.Count == 1)
                        {
                            //mamy jednoznaczną odpowiedź można wyczyścić wyniki i wpisać tylko to co pasuje
                            synorix = pasujeMiast;
                        }
                        else
                        {
                            //pasujeMiast.Count == 0 albo pasujeMiast.Count > 1
                            //sprawdź czy można się czegoś dowiedzieć po poczcie
                            bool znWp = false;
                            // The post-office name is checked only among town-name matches. If no
                            // town name matched, pasujeMiast is empty and POCZTA is never
                            // consulted.
                            for (int j = 0; j < pasujeMiast.Count; j++)
                                if (pasujeMiast[j].NazwaPoczty.ToUpper().Trim() == adresKol.POCZTA.ToUpper().Trim())
                                {
                                    synorix = new Miasta();
                                    synorix.Add(pasujeMiast[j]);
                                    znWp = true;
                                    break;
                                }
                            if (!znWp)
                            {
                                //nie da się rozwiązać niejeednoznaczności
                                var pierwszy = (pasujeMiast.Count > 0) ? pasujeMiast[0] : synorix[0];
                                synorix = new Miasta();
                                synorix.Add(pierwszy);
                            }
                        }

                    }

                    //wstaw dane ostatecznie
                    adresSYNORIX.IuAdresu = adresKol.ID_ADRESU.ToString();
                    // synorix now holds exactly one entry: the only result, the single town match,
                    // the post-office match or the fallback.
                    adresSYNORIX.Gmina.IuGminy = synorix[0].IuGminy;
                    adresSYNORIX.Miasto.IuMiasta = synorix[0].IuMiasta;
                    adresSYNORIX.NazwaPelna = row.NAZWA_PELNA_1;
                    adresSYNORIX.NazwaPelna2 = row.NAZWA_PELNA_2;
                    adresSYNORIX.NazwaSkrocona = row.NAZWA_SKR;
                    adresSYNORIX.NrDomu = adresKol.NR_DOMU;
                    adresSYNORIX.NrLokalu = adresKol.NR_LOKALU;
                    adresSYNORIX.Poczta.IuPoczty = synorix[0].IuPoczty;
                    adresSYNORIX.Powiat.IuPowiatu = synorix[0].IuPowiatu;
                    adresSYNORIX.TypAdresu.IuTypuAdresu = adresKol.ID_TYPU_ADRESU;
                    // In this object type Ulica is a plain string, so no street or mutation
                    // identifiers are sent.
                    adresSYNORIX.Ulica = adresKol.ULICA;
                    adresSYNORIX.Wojewodztwo.IuWojewodztwa = synorix[0].IuWojewodztwa;

                    //sprawdź czy nie podmieniki
                    for (int j = 0; j < prac.Adresy.Count; j++)
                    {
                        // An existing entry of the same type hands its IuAdresu to the new address
                        // and is removed, so prac.Adresy keeps one entry per type and the
                        // identifier already held in prac.
                        if (prac.Adresy[j].TypAdresu.IuTypuAdresu.ToUpper() == adresSYNORIX.TypAdresu.IuTypuAdresu.ToUpper())
                        {
                            //zmiana PUSTYCH danych
                            adresSYNORIX.IuAdresu = prac.Adresy[j].IuAdresu;
                            prac.Adresy.RemoveAt(j);
                            break;
                        }
                    }

                    prac.Adresy.Add(adresSYNORIX);
                    // Same extra residence copy as in PrzepiszDoPracownika, built from the single
                    // chosen town entry.
                    if ((row.FAKTURA == "T" && row.MENADZERSKA == "N" && row.ADRES_INNY == "N"))
                    {
                        //ZATRUDNIENIE FV i nie menadżer i nie jest ustawiony teraz aadres inny stwórz nowy adres "zamieszkania" z aktualnych danych
                        SYNORIX.Klient.WebService.ObiektyXml.Adresy.Adres d = new SYNORIX.Klient.WebService.ObiektyXml.Adresy.Adres();
                        d.IuAdresu = Guid.NewGuid().ToString();
                        d.Gmina.IuGminy = synorix[0].IuGminy;
                        d.Miasto.IuMiasta = synorix[0].IuMiasta;
                        d.NazwaPelna = row.NAZWA_PELNA_1;
                        d.NazwaPelna2 = row.NAZWA_PELNA_2;
                        d.NazwaSkrocona = row.NAZWA_SKR;
                        d.NrDomu = adresKol.NR_DOMU;
                        d.NrLokalu = adresKol.NR_LOKALU;
                        d.Poczta.IuPoczty = synorix[0].IuPoczty;
                        d.Powiat.IuPowiatu = synorix[0].IuPowiatu;
                        d.TypAdresu.IuTypuAdresu = Adresy.AdresZamieszkaniaTypSYNORIXGuid.ToString();
                        d.Ulica = adresKol.ULICA;
                        d.Wojewodztwo.IuWojewodztwa = synorix[0].IuWojewodztwa;

                        //czy adres już istnieje? jeżeli tak podmień dane z synorix za dane z bazy danych
                        for (int j = 0; j < prac.Adresy.Count; j++)
                            if (prac.Adresy[j].TypAdresu.IuTypuAdresu.ToUpper() == d.TypAdresu.IuTypuAdresu.ToUpper())
                            {
                                //zmiana PUSTYCH danych
                                d.IuAdresu = prac.Adresy[j].IuAdresu;
                                prac.Adresy.RemoveAt(j);
                                break;
                            }
                        prac.Adresy.Add(d);
                    }
                }
            }
            // IuPracownika and CzyAktywny are not set here; they keep whatever values prac already
            // carried.
            prac.Firma.IuFirmy = temp;
            prac.Imie = row.IMIE;
            string LDAPw = "";
            if (!Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref LDAPw))
            {
                // As in the other converters, this failure is shown in lblError as well as
                // returned.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + err);
                return false;
            }
            if (LDAPw.ToUpper() != "T")
            {
                //nie używamy ldapa, przypisz parametry pracownika z pól skopiowane
                prac.Email = row.EMAIL;
                prac.Login = row.LOGIN;
            }
            //else nie przepisuj emaila ani loginu
            prac.NazwaPelna = row.NAZWA_PELNA_1;
            prac.NazwaPelna2 = row.NAZWA_PELNA_2;
            prac.Nazwisko = row.NAZWISKO;
            prac.Nip = row.NIP;
            prac.Pesel = row.PESEL;
            prac.Regon = row.REGON;
            // Birth date is filled only when PESEL yields a date; otherwise any existing DataUrodz
            // stays.
            if (Wspolne.DataUrodzeniaZPesel(row.PESEL) != null)
            {
                prac.DataUrodz = ((DateTime)Wspolne.DataUrodzeniaZPesel(row.PESEL)).ToString("yyyy.MM.dd");
            }

            return true;
        }

        /// <summary>
        /// Prac_v2 overload chosen by the argument type. Address resolution matches
        /// PrzepiszDoPracownika, but each selected address first replaces an existing entry of the
        /// same type, and no employee id or active flag is set.
        /// </summary>
        private bool PrzepiszDoPracownikaBezId(ref Prac_v2.Pracownik prac, ref string err)
        {
            string temp = "";

            if (!Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref temp))
                return false;

            ZatrudnienieRow row = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
            Adresy adresy = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
            for (int i = 0; i < adresy.Count; i++)
            {
                AdresyAdres adresSYNORIX = new AdresyAdres();
                AdresyRow adresKol = adresy[i];
                if (((row.FAKTURA == "T" && row.MENADZERSKA != "T") || row.MENADZERSKA_DZIALALNOSC == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresDrukowanyNaFakturzeGuid ||
                    ((row.FAKTURA == "N" && row.MENADZERSKA_DZIALALNOSC == "N" || row.MENADZERSKA == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid ||
                    (row.ADRES_INNY == "T" && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid)))
                {
                    //uzupełnić dane w rekordzie do rekordu adresu SYNORIX
                    MiastaUliceWyszukaj.MiastaLista MiasUl = null;
                    // Same street-level lookup as in PrzepiszDoPracownika; err must be empty
                    // beforehand because it is the only failure signal.
                    MiasUl = SYNORIXMetody.WyszukajMiastaPocztyUlice(adresKol.KOD_POCZTOWY,
                                                                adresKol.MIEJSCOWOSC,
                                                                adresKol.WOJEWODZTWO,
                                                                adresKol.GMINA,
                                                                adresKol.POWIAT,
                                                                "",
                                                                ref err);

                    //jeżeli podczas połączenia wystąpił błąd, wyjdź
                    if (err != "")
                    {
                        err = "Błąd podczas identyfikacji adresu: " + err;
                        return false;
                    }

                    //sprawdź czy słownik nie jest pusty lub czy coś znalazł
                    if ((MiasUl == null) || (MiasUl.MiastoUlica == null) || (MiasUl.MiastoUlica.Length == 0))
                    {
                        //zwróć błąd
                        err = "Nie znaleziono adresu w SYNORIX";
                        return false;
                    }
                    //jeżeli znalazł więcej niż jedno miasta sprawdź czy mogliśmy uzyskać jednoznaczną odpowiedź
                    //nie mogliśmy zwróć błąd
                    //select który zwraca wpis, którego NazwaUlicy jest identyczna z tą w rekordzie lub pierwszy wpis, którego UlicaCzySlownik == false lub null gdy nie ma takiego wpisu
                    MiastaUliceWyszukaj.MiastaListaMiastoUlica row2 = null;
                    // First try an exact case-insensitive, trimmed street-name match; the fallback
                    // below picks the first entry with UlicaCzySlownik false.
                    row2 = MiasUl.MiastoUlica.DefaultIfEmpty(null).Where(a => (a.NazwaUlicy.ToUpper().Trim() == adresKol.ULICA.ToUpper().Trim())).FirstOrDefault();
                    if (row2 == null)
                    {
                        row2 = MiasUl.MiastoUlica.DefaultIfEmpty(null).Where(a => (a.UlicaCzySlownik == false)).FirstOrDefault();
                    }
                    if (row2 == null)
                    {
                        // With no usable entry the method stops, and addresses already added to
                        // prac.Adresy in earlier iterations remain there.
                        err = "Nie można jednoznacznie zidentyfikować adresu w SYNORIX, sprawdź czy zostały uzupełnione wszystkie pola, wybierz adres z SYNORIX";
                        return false;
                    }
                    // Lookup identifiers are combined with local numbers, street name and type, as
                    // in the other Prac_v2 converter.
                    adresSYNORIX.IuAdresu = adresKol.ID_ADRESU.ToString();
                    adresSYNORIX.Gmina.IuGminy = row2.IuGminy;
                    adresSYNORIX.Miasto.IuMiasta = row2.IuMiasta;
                    adresSYNORIX.NazwaPelna = row.NAZWA_PELNA_1;
                    adresSYNORIX.NazwaPelna2 = row.NAZWA_PELNA_2;
                    adresSYNORIX.NazwaSkrocona = row.NAZWA_SKR;
                    adresSYNORIX.NrDomu = adresKol.NR_DOMU;
                    adresSYNORIX.NrLokalu = adresKol.NR_LOKALU;
                    adresSYNORIX.Poczta.IuPoczty = row2.IuPoczty;
                    adresSYNORIX.Powiat.IuPowiatu = row2.IuPowiatu;
                    adresSYNORIX.TypAdresu.IuTypuAdresu = adresKol.ID_TYPU_ADRESU;
                    adresSYNORIX.Ulica.IuUlicy = row2.IuUlicy;
                    adresSYNORIX.Ulica.IuMutacji = row2.IuMutacjiWybor;
                    adresSYNORIX.Ulica.NazwaUlicy = adresKol.ULICA;
                    adresSYNORIX.Wojewodztwo.IuWojewodztwa = row2.IuWojewodztwa;


                    //sprawdź czy nie podmieniki
                    for (int j = 0; j < prac.Adresy.Count; j++)
                    {
                        // Replacing rather than appending keeps one address per type and carries
                        // over the IuAdresu already stored in prac.
                        if (prac.Adresy[j].TypAdresu.IuTypuAdresu.ToUpper() == adresSYNORIX.TypAdresu.IuTypuAdresu.ToUpper())
                        {
                            //zmiana PUSTYCH danych
                            adresSYNORIX.IuAdresu = prac.Adresy[j].IuAdresu;
                            prac.Adresy.RemoveAt(j);
                            break;
                        }
                    }

                    prac.Adresy.Add(adresSYNORIX);
                    // Adds or replaces the residence-type copy for invoice employment of a
                    // non-manager without ADRES_INNY set.
                    if ((row.FAKTURA == "T" && row.MENADZERSKA == "N" && row.ADRES_INNY == "N"))
                    {
                        //ZATRUDNIENIE FV i nie menadżer i nie jest ustawiony teraz aadres inny
                        //stwórz nowy adres "zamieszkania" z aktualnych danych
                        AdresyAdres d = new AdresyAdres();
                        d.IuAdresu = Guid.NewGuid().ToString();
                        d.Gmina.IuGminy = row2.IuGminy;
                        d.Miasto.IuMiasta = row2.IuMiasta;
                        d.NazwaPelna = row.NAZWA_PELNA_1;
                        d.NazwaPelna2 = row.NAZWA_PELNA_2;
                        d.NazwaSkrocona = row.NAZWA_SKR;
                        d.NrDomu = adresKol.NR_DOMU;
                        d.NrLokalu = adresKol.NR_LOKALU;
                        d.Poczta.IuPoczty = row2.IuPoczty;
                        d.Powiat.IuPowiatu = row2.IuPowiatu;
                        d.TypAdresu.IuTypuAdresu = Adresy.AdresZamieszkaniaTypSYNORIXGuid.ToString();
                        d.Ulica.IuUlicy = row2.IuUlicy;
                        d.Ulica.IuMutacji = row2.IuMutacjiWybor;
                        d.Ulica.NazwaUlicy = adresKol.ULICA;
                        d.Wojewodztwo.IuWojewodztwa = row2.IuWojewodztwa;


                        //czy adres już istnieje? jeżeli tak podmień dane z synorix za dane z bazy danych
                        for (int j = 0; j < prac.Adresy.Count; j++)
                            if (prac.Adresy[j].TypAdresu.IuTypuAdresu.ToUpper() == d.TypAdresu.IuTypuAdresu.ToUpper())
                            {
                                //zmiana PUSTYCH danych
                                d.IuAdresu = prac.Adresy[j].IuAdresu;
                                prac.Adresy.RemoveAt(j);
                                break;
                            }
                        prac.Adresy.Add(d);
                    }
                }
            }
            // Personal fields are copied last; email and login depend on the OBSLUGA_LDAP option
            // read below.
            prac.Firma.IuFirmy = temp;
            prac.Imie = row.IMIE;
            string LDAPw = "";
            if (!Data.OdczytajOpcje("OBSLUGA_LDAP", ref err, ref LDAPw))
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu parametru OBSLUGA_LDAP: " + err);
                return false;
            }
            if (LDAPw.ToUpper() != "T")
            {
                //nie używamy ldapa, przypisz parametry pracownika z pól skopiowane
                prac.Email = row.EMAIL;
                prac.Login = row.LOGIN;
            }
            //else nie przepisuj emaila ani loginu
            prac.NazwaPelna = row.NAZWA_PELNA_1;
            prac.NazwaPelna2 = row.NAZWA_PELNA_2;
            prac.Nazwisko = row.NAZWISKO;
            prac.Nip = row.NIP;
            prac.Pesel = row.PESEL;
            prac.Regon = row.REGON;
            if (Wspolne.DataUrodzeniaZPesel(row.PESEL) != null)
            {
                prac.DataUrodz = ((DateTime)Wspolne.DataUrodzeniaZPesel(row.PESEL)).ToString("yyyy.MM.dd");
            }

            return true;
        }

        //sprawdź czy wszystkie adresy istnieją w SYNORIX
        private bool SprawdzAdresy(ref string err)
        {
            // Only SYNORIX_WERSJA equal to the exact string "2" triggers any checking; any other
            // value returns true at once.
            string versionSYNORIX = "";
            if (!Data.OdczytajOpcje("SYNORIX_WERSJA", ref err, ref versionSYNORIX))
            {
                // Unlike the other failures in this file, the option-read error is formatted with
                // FormatJQueryError before it is returned in err.
                err = Wspolne.FormatJQueryError("Błąd podczas odczytu wersji SYNORIX: " + err);
                return false;
            }

            if (versionSYNORIX == "2")
            {
                ZatrudnienieRow row = (ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                Adresy adresy = (Adresy)Session["ZATRUDNIENIE_ADRESY_ROW"];
                for (int i = 0; i < adresy.Count; i++)
                {
                    Adres adresSYNORIX = new Adres();
                    AdresyRow adresKol = adresy[i];

                    // Same address filter as the converters, so the same rows are checked that a
                    // later conversion would send.
                    if (((row.FAKTURA == "T" && row.MENADZERSKA != "T") || row.MENADZERSKA_DZIALALNOSC == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresDrukowanyNaFakturzeGuid ||
                        ((row.FAKTURA == "N" && row.MENADZERSKA_DZIALALNOSC == "N" || row.MENADZERSKA == "T") && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid ||
                        (row.ADRES_INNY == "T" && adresKol.ID_TYPU_ADRESU_PERSONEL == Adresy.AdresZamieszkaniaGuid)))
                    {
                        //uzupełnić dane w rekordzie do rekordu adresu SYNORIX
                        MiastaUliceWyszukaj.MiastaLista MiasUl = null;

                        // Street-level lookup; as in the converters, a non-empty err afterwards is
                        // treated as failure.
                        MiasUl = SYNORIXMetody.WyszukajMiastaPocztyUlice(adresKol.KOD_POCZTOWY,
                                                                    adresKol.MIEJSCOWOSC,
                                                                    adresKol.WOJEWODZTWO,
                                                                    adresKol.GMINA,
                                                                    adresKol.POWIAT,
                                                                    "",
                                                                    ref err);

                        //jeżeli podczas połączenia wystąpił błąd, wyjdź
                        if (err != "")
                        {
                            err = "Błąd podczas identyfikacji adresu: " + err;
                            return false;
                        }

                        //sprawdź czy słownik nie jest pusty lub czy coś znalazł
                        if ((MiasUl == null) || (MiasUl.MiastoUlica == null) || (MiasUl.MiastoUlica.Length == 0))
                        {
                            //zwróć błąd
                            err = "Nie znaleziono adresu w SYNORIX";
                            return false;
                        }
                        //select który zwraca wpis, którego NazwaUlicy jest identyczna z tą w rekordzie lub null gdy nie ma takiego wpisu
                        MiastaUliceWyszukaj.MiastaListaMiastoUlica row2 = null;
                        // Only an exact case-insensitive, trimmed street-name match is accepted.
                        // There is no fallback to UlicaCzySlownik == false entries, so an address
                        // the converters would resolve that way is rejected here.
                        row2 = MiasUl.MiastoUlica.DefaultIfEmpty(null).Where(a => (a.NazwaUlicy.ToUpper().Trim() == adresKol.ULICA.ToUpper().Trim())).FirstOrDefault();
                        if (row2 == null)
                        {
                            err = "Nie można jednoznacznie zidentyfikować adresu w SYNORIX, sprawdź czy zostały uzupełnione wszystkie pola, wybierz adres z SYNORIX";
                            return false;
                        }
                    }
                }
            }

            // Also returned when no address row passes the filter or the Adresy collection is
            // empty.
            return true;
        }

        #endregion
    }
}
