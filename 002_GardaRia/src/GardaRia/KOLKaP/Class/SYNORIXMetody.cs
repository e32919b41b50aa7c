/*
 * Wraps calls to the SYNORIX web service in static methods. They look up postal towns and streets,
 * read, search, add and edit employees, read and write their rights and permission groups,
 * authorize a login, confirm a contractor file and fetch training data. Most methods follow one
 * path: read the service URL, program id and sometimes the firm id and version from stored
 * options, then get the user id from ZwrocIdKthAlt. They build a Metoda with named Parametr
 * entries, serialize it (and, for writes, the payload object) through Uzytki, and call Uslugi.
 * They then either collect the service's error messages into err or deserialize Dane into the
 * result type. Failures return false or null, and where SYNORIX_WERSJA is read, the value "2"
 * switches results to the Prac_v2 types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using SYNORIX.Klient.WebService.ObiektyXml.MiastaWyszukaj;
using SYNORIX.Klient.WebService;
using SYNORIX.Klient.WebService.ObiektyXml.Metoda;
using SYNORIX.Klient.WebService.ObiektyXml.Bledy;
using SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj;
using SYNORIX.Klient.WebService.ObiektyXml.PrawaAplikacja;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP.Class
{
    using Uslugi;
    /// <summary>
    /// Has no fields and only static members, so no state carries from one call to the next; every
    /// method builds its own Uslugi proxy and reads its options afresh.
    /// </summary>
    public class SYNORIXMetody
    {
        public SYNORIXMetody()
        {
        }

        /// <summary>
        /// Searches towns by postal code, town name and province; returns true and fills miasta on
        /// success, or false with err explaining why, leaving miasta as the caller passed it.
        /// </summary>
        public static bool WyszukajMiastaPoczty(string kod, string miasto, string wojewodztwo, ref Miasta miasta, ref string err)
        {
            string AdresUslugi = "";
            string ID_FIRMY = "";
            string idprogramu = "";

            // Options are read in a fixed order and the first one that fails ends the method
            // before any request is built, so a missing SYNORIX_URL is reported even if the later
            // options are missing too.
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;

            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref ID_FIRMY))
                return false;

            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;

            string idKthAlt = "";
            // The user id obtained here goes into IuUzytkownika, so the service runs the method on
            // behalf of that user; without it the method stops with false.
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            // All three parameters are always sent, even when their value is null or empty, so the
            // service receives the same parameter set on every call.
            param0.Nazwa = "KodPocztowy";
            param0.Wartosc = kod;
            Parametr param1 = new Parametr();
            param1.Nazwa = "NazwaMiasta";
            param1.Wartosc = miasto;
            Parametr param2 = new Parametr();
            param2.Nazwa = "NazwaWojewodztwa";
            param2.Wartosc = wojewodztwo;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Slowniki.WyszukajMiastaPoczty";
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            metoda.Parametry.Add(param2);
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            // Starts as null and is only read after Wykonaj returns normally, because the catch
            // block below leaves the method before the result is examined.
            RezultatMetody rezultat = null;
            try
            {
                // The second argument of Wykonaj is the request body; it is empty here because a
                // lookup carries everything in the Metoda header.
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                // Assignment, not append: a transport or proxy exception replaces whatever err
                // held, whereas service-reported errors below are appended to it.
                err = "Błąd podczas pobierania adresów z SYNORIX: " + ex.Message;
                return false;
            }

            // Blad marks an error reported by the service itself; its messages come as XML in
            // Bledy and are concatenated into err with no separator between them.
            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat;
                }
                return false;
            }

            // miasta is assigned only on this success path, so a caller that checks the return
            // value before using it never sees a half-filled result.
            miasta = (Miasta)Uzytki.XmlDoObiekt(typeof(Miasta), rezultat.Dane);
            return true;
        }

        /// <summary>
        /// Searches towns together with streets and returns the list expanded by DodajMutacje, or
        /// null with err set; the method runs through the same option, user-id and error steps as
        /// WyszukajMiastaPoczty, but with six possible parameters.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista WyszukajMiastaPocztyUlice(string kodPocztowy, string nazwaMiasta, string nazwaWojewodztwa, string nazwaGminy,
            string nazwaPowiatu, string nazwaUlicy,  ref string err)
        {
            string AdresUslugi = "";
            string ID_FIRMY = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref ID_FIRMY))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "KodPocztowy";
            param0.Wartosc = kodPocztowy;
            Parametr param1 = new Parametr();
            param1.Nazwa = "NazwaMiasta";
            param1.Wartosc = nazwaMiasta;
            Parametr param2 = new Parametr();
            param2.Nazwa = "NazwaGminy";
            param2.Wartosc = nazwaGminy;
            Parametr param3 = new Parametr();
            param3.Nazwa = "NazwaPowiatu";
            param3.Wartosc = nazwaPowiatu;
            Parametr param4 = new Parametr();
            param4.Nazwa = "NazwaWojewodztwa";
            param4.Wartosc = nazwaWojewodztwa;
            Parametr param5 = new Parametr();
            param5.Nazwa = "NazwaUlicy";
            param5.Wartosc = nazwaUlicy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Slowniki.WyszukajMiastaPocztyUlice ";
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            metoda.Parametry.Add(param2);
            metoda.Parametry.Add(param3);
            metoda.Parametry.Add(param4);
            // The street parameter is sent only when it holds non-blank text, so a null, empty or
            // all-spaces street gives a search over towns without a street filter instead of a
            // search for an empty street name.
            if (nazwaUlicy != null && nazwaUlicy.Trim() != "")
                metoda.Parametry.Add(param5);
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            // Street searches get a Timeout of 120000, unlike the plain town lookup above, which
            // keeps the proxy's default.
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas pobierania ulic z SYNORIX: " + ex.Message;
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat;
                }
                return null;
            }

            // The deserialized list is passed through DodajMutacje before it is returned, so
            // callers receive one extra row per name variant (Mutacja) and can pick a variant like
            // any ordinary entry.
            return DodajMutacje((SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista), rezultat.Dane));
        }

        /// <summary>
        /// Flattens name variants into the list. Each original entry is kept and followed by one
        /// clone per Mutacja, with NazwaUlicy replaced by NazwaMutacji and IuMutacjiWybor set to
        /// IuMutacji. For example, entries A (variants m1, m2) and B (none) give A, A-m1, A-m2, B:
        /// four rows, in that order.
        /// </summary>
        private static SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista DodajMutacje(SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista miasta)
        {
            // A null list, a null array or an empty array is returned unchanged, so the result can
            // still be null when the service sent no data.
            if (miasta == null || miasta.MiastoUlica == null || miasta.MiastoUlica.Length == 0)
                return miasta;

            List<SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaListaMiastoUlica> miastoUlica = new List<SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaListaMiastoUlica>();

            for (int i = 0; i < miasta.MiastoUlica.Length; ++i)
            {
                // The original entry goes in first, so its variants always follow it directly and
                // the relative order of the service's entries is kept.
                miastoUlica.Add(miasta.MiastoUlica[i]);

                if (miasta.MiastoUlica[i].Mutacja != null && miasta.MiastoUlica[i].Mutacja.Length != 0)
                {
                    for (int j = 0; j < miasta.MiastoUlica[i].Mutacja.Length; ++j)
                    {
                        // A Clone of the original is modified instead of the original itself, so
                        // the base row added just above keeps its own street name and selection
                        // id.
                        SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaListaMiastoUlica miastoUlicaM = (SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaListaMiastoUlica)miasta.MiastoUlica[i].Clone();
                        miastoUlicaM.NazwaUlicy = miasta.MiastoUlica[i].Mutacja[j].NazwaMutacji;
                        // IuMutacjiWybor records which variant a row stands for; the base row
                        // keeps whatever value the service sent in that field.
                        miastoUlicaM.IuMutacjiWybor = miasta.MiastoUlica[i].Mutacja[j].IuMutacji;
                        miastoUlica.Add(miastoUlicaM);
                    }
                }
            }

            // A new MiastaLista is built around the flattened array; the other fields of the input
            // list are not carried over, only MiastoUlica.
            return new SYNORIX.Klient.WebService.ObiektyXml.MiastaUliceWyszukaj.MiastaLista() { MiastoUlica = miastoUlica.ToArray() };
        }

        /// <summary>
        /// Loads an employee for editing. SYNORIX_WERSJA decides the type returned: the value "2" gives
        /// a Prac_v2.Pracownik, and any other value gives a Prac.Pracownik. Callers must cast
        /// according to that setting.
        /// </summary>
        public static object PracownikPobierzDoEdycji(string id, ref string err)
        {
            // A null or empty id is rejected before any option is read, so no request is sent
            // without an employee id.
            if (id == null || id == string.Empty)
            {
                err = "Brak id pracownika do pobrania";
                return null;
            }
            string AdresUslugi = "";
            string idprogramu = "";
            string wersja = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;
            // The version option is read before the call because it decides which Pracownik type
            // the XML in Dane is deserialized into, both on success and in the error branch.
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref err, ref wersja))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = id;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.PobierzDoEdycji";
            metoda.Parametry.Add(param0);
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;

            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                // ex.ToString() is used here rather than ex.Message, so err carries the exception
                // type and stack trace, and no separator is placed after the fixed text.
                err = "Błąd podczas pobierania pracownika do edycji" + ex.ToString();
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    // Each message is followed by its number in brackets, for example a message
                    // "X" with number 5 appends "X \n[5] "; the messages build up in err after
                    // anything it already held.
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                // Even when the service reports an error, any Dane it returned is deserialized and
                // returned, so a caller can get both a non-null employee and a non-empty err and
                // must check err as well as the result.
                if (rezultat.Dane != string.Empty)
                {
                    if (wersja == "2")
                        return
                            (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)
                                Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik),
                                    rezultat.Dane);

                    return
                        (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)
                            Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik),
                                rezultat.Dane);
                }
                return null;
            }

            // On success, SYNORIX_WERSJA "2" yields Prac_v2.Pracownik and any other value, empty
            // included, yields Prac.Pracownik; the result is typed object, so the caller must cast
            // to match.
            if (wersja == "2")
                return
                    (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)
                        Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik), rezultat.Dane);

            return
                (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)
                    Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik), rezultat.Dane);
        }

        /// <summary>
        /// Asks the service whether an employee with the given identifiers already exists before it
        /// is added; returns a Pracownicy list typed by SYNORIX_WERSJA, or null with dodaj set to
        /// false and err filled.
        /// </summary>
        public static object PracownikSprawdzPrzedDodaniem(string rodzaj, string typ, string pesel, string nip, string login, string email, ref bool dodaj, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string wersja = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref err, ref wersja))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "RodzajKontrahenta";
            param0.Wartosc = rodzaj;
            Parametr param1 = new Parametr();
            param1.Nazwa = "TypKontrahenta";
            param1.Wartosc = typ;
            Parametr param2 = new Parametr();
            param2.Nazwa = "Pesel";
            param2.Wartosc = pesel;
            Parametr param3 = new Parametr();
            param3.Nazwa = "Nip";
            param3.Wartosc = nip;
            Parametr param4 = new Parametr();
            param4.Nazwa = "Login";
            param4.Wartosc = login;
            Parametr param5 = new Parametr();
            param5.Nazwa = "Email";
            param5.Wartosc = email;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.SprawdzPrzedDodaniem";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            // RodzajKontrahenta is sent only when it is not null; the other five parameters are
            // always sent, in the order Pesel, Login, Email, TypKontrahenta, Nip, whatever their
            // values.
            if (param0.Wartosc != null)
                metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param2);
            metoda.Parametry.Add(param4);
            metoda.Parametry.Add(param5);
            metoda.Parametry.Add(param1);
            metoda.Parametry.Add(param3);
            

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas sprawdzania pracownika przed dodaniem" + ex;
                // dodaj is written only on the failure paths, where it is set to false; on success
                // it keeps the value the caller passed in.
                dodaj = false;
                return null;
            }

            if (rezultat.Blad)
            {
                // When the service flags an error but sends no error text, err is left untouched
                // and only dodaj and the null result show the failure.
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }
                dodaj = false;
                return null;
            }

            // The returned collection follows the same version rule as PracownikPobierzDoEdycji:
            // "2" gives Prac_v2.Pracownicy, anything else Prac.Pracownicy.
            if (wersja == "2")
                return (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy), rezultat.Dane);
            return (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy), rezultat.Dane);
           }

        /// <summary>
        /// Adds an employee of the Prac type. Rodzaj and type travel as Metoda parameters while the
        /// employee itself is serialized as the request body; returns the employee the service
        /// sends back, or null with err set.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik PracownikDodaj(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik pr, string rodzaj, string typKontrahenta, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "RodzajKontrahenta";
            param0.Wartosc = rodzaj;
            Parametr param2 = new Parametr();
            param2.Nazwa = "TypKontrahenta";
            param2.Wartosc = typKontrahenta;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.Dodaj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
           
            // A null rodzaj leaves RodzajKontrahenta out of the request; TypKontrahenta is always
            // sent, even when null.
            if (param0.Wartosc != null)
                metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param2);

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // For a branch employee (CzyFilia "T") the firm id comes from SYNORIX_ID_FIRMY, and
            // the employee and every address get fresh GUID strings, overwriting any ids set on
            // pr. The caller's object is changed in place, so these values remain on pr even when
            // the call later fails.
            if (pr.CzyFilia == "T")
            {
                string idFirmy = "";
                if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                    return null;
                pr.Firma.IuFirmy = idFirmy;
                pr.IuPracownika = Guid.NewGuid().ToString();
                for (int i = 0; i < pr.Adresy.Count; ++i)
                    pr.Adresy[i].IuAdresu = Guid.NewGuid().ToString();
            }
            // CzyAktywny is forced to "T" on every add, whatever the caller set, and this change
            // also stays on the caller's object.
            pr.CzyAktywny = "T";
            // wykonanie metody
            string xmlDefBody = Uzytki.ObiektDoXml(pr.GetType(), pr);
            // The body is serialized only after the firm id, GUIDs and active flag were set above,
            // so moving this serialization earlier would send the employee without those values.
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                // The header carries the method name and parameters, and the body carries the full
                // employee XML; both go in the same request.
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas dodawania pracownika" + ex.Message;
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "]";
                }
                return null;
            }

            return (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik), rezultat.Dane);

        }

        /// <summary>
        /// The Prac_v2 overload of the add. It follows the same steps as the Prac version and
        /// returns a Prac_v2.Pracownik, with one addition: CzyDokumenty gets a default before
        /// serialization.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik PracownikDodaj(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik pr, string rodzaj, string typKontrahenta, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;

            // A null or empty CzyDokumenty is set to "N" before the body is built, so the service
            // always receives an explicit value; a value the caller already set is kept.
            if (string.IsNullOrEmpty(pr.CzyDokumenty))
                pr.CzyDokumenty = "N";
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "RodzajKontrahenta";
            param0.Wartosc = rodzaj;
            Parametr param2 = new Parametr();
            param2.Nazwa = "TypKontrahenta";
            param2.Wartosc = typKontrahenta;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.Dodaj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;

            if (param0.Wartosc != null)
                metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param2);

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            if (pr.CzyFilia == "T")
            {
                string idFirmy = "";
                if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                    return null;
                pr.Firma.IuFirmy = idFirmy;
                pr.IuPracownika = Guid.NewGuid().ToString();
                for (int i = 0; i < pr.Adresy.Count; ++i)
                    pr.Adresy[i].IuAdresu = Guid.NewGuid().ToString();
            }
            pr.CzyAktywny = "T";
            // wykonanie metody
            string xmlDefBody = Uzytki.ObiektDoXml(pr.GetType(), pr);
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas dodawania pracownika" + ex.Message;
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "]";
                }
                return null;
            }

            return (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik), rezultat.Dane);
        }

        /// <summary>
        /// Saves changes to an existing Prac employee. It rejects a null pr, fills a missing firm
        /// id, decides which optional parameters to send, and returns the employee the service
        /// sends back, or null with err set.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik PracownikEdytuj(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik pr, string rodzaj, bool zmienionyWspolpracownik, string typKontrahenta, ref string err)
        {
            if (pr == null)
            {
                err = "Brak pracownika do edycji";
                return null;
            }

            string AdresUslugi = "";
            string ID_FIRMY = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref ID_FIRMY))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            // The parameter objects are always created, but Nazwa and Wartosc are filled only when
            // the matching argument is non-null; the conditions further down decide whether they
            // are sent at all.
            if (rodzaj != null) 
            { 

                param0.Nazwa = "RodzajKontrahenta";
                param0.Wartosc = rodzaj;
            }
            Parametr param1 = new Parametr();
            if (typKontrahenta != null)
            {
                param1.Nazwa = "TypKontrahenta";
                param1.Wartosc = typKontrahenta;
            }

            // Only an exactly empty firm id is replaced by SYNORIX_ID_FIRMY; a null IuFirmy is
            // left as it is, and a null pr.Firma makes this line throw.
            if (pr.Firma.IuFirmy == string.Empty)
                pr.Firma.IuFirmy = ID_FIRMY;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.Edytuj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            // RodzajKontrahenta is sent only when rodzaj is non-null and the caller flags the
            // co-worker as changed; with zmienionyWspolpracownik false the rodzaj is not sent even
            // when it is given. The & between the first two tests evaluates both sides, which
            // changes nothing here because neither side has side effects.
            if (rodzaj != null & zmienionyWspolpracownik == true &&  param0.Wartosc != null)
                metoda.Parametry.Add(param0);
            // TypKontrahenta is sent only when it holds a non-empty value; a null or empty type
            // leaves it out of the request.
            if (typKontrahenta != null && typKontrahenta != string.Empty)
                metoda.Parametry.Add(param1);
            // As with adding, the employee is always saved as active, because CzyAktywny is
            // overwritten with "T" on the caller's object before serialization.
            pr.CzyAktywny = "T";

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            string xmlDefBody = Uzytki.ObiektDoXml(pr.GetType(), pr);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas edycji pracownika" + ex.Message;
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                return null;
            }

            return (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownik), rezultat.Dane);
        }

        /// <summary>
        /// The Prac_v2 overload of the edit. It adds two steps to the Prac version: the
        /// CzyDokumenty default, and dropping TypKontrahenta when it matches the employee's current
        /// type.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik PracownikEdytuj(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik pr, string rodzaj, bool zmienionyWspolpracownik, string typKontrahenta, ref string err)
        {
            if (pr == null)
            {
                err = "Brak pracownika do edycji";
                return null;
            }

            string AdresUslugi = "";
            string idFirmy = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            if (string.IsNullOrEmpty(pr.CzyDokumenty))
                pr.CzyDokumenty = "N";
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            if (rodzaj != null)
            {
                param0.Nazwa = "RodzajKontrahenta";
                param0.Wartosc = rodzaj;
            }
            Parametr param1 = new Parametr();
            if (typKontrahenta != null)
            {
                param1.Nazwa = "TypKontrahenta";
                param1.Wartosc = typKontrahenta;
            }

            if (pr.Firma.IuFirmy == string.Empty)
                pr.Firma.IuFirmy = idFirmy;

            // Types are compared after ToUpper, so a matching type is not sent again. Example:
            // pr.Typ "abc" and typKontrahenta "ABC" clear typKontrahenta to null, the test at the
            // Parametry step fails, and TypKontrahenta is left out even though param1 was already
            // filled.
            if (pr.Typ != null && typKontrahenta != null && pr.Typ.ToUpper() == typKontrahenta.ToUpper())
                typKontrahenta = null;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.Edytuj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            if (rodzaj != null & zmienionyWspolpracownik == true && param0.Wartosc != null)
                metoda.Parametry.Add(param0);
            if (typKontrahenta != null && typKontrahenta != string.Empty)
                metoda.Parametry.Add(param1);
            pr.CzyAktywny = "T";

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            string xmlDefBody = Uzytki.ObiektDoXml(pr.GetType(), pr);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas edycji pracownika" + ex.Message;
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                return null;
            }

            return (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownik), rezultat.Dane);
        }

        /// <summary>
        /// Reads the list of programs from the dictionary service. Unlike most methods it sends no
        /// user id and calls no ZwrocIdKthAlt, only the program id; pr is filled only when the call
        /// succeeds.
        /// </summary>
        public static bool SłownikiPobierzProgramy(ref SYNORIX.Klient.WebService.ObiektyXml.Programy.Programy pr, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Slowniki.PobierzProgramy";
            metoda.IuProgramu = idprogramu;

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas pobierania słownika programów: " + ex.Message;
                return false;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                return false;
            }
            pr = (SYNORIX.Klient.WebService.ObiektyXml.Programy.Programy)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Programy.Programy), rezultat.Dane);
            return true;
        }

        /// <summary>
        /// Reads the program rights of one employee; a null or empty id is rejected before any
        /// option is read. No user id is sent, only the program id and IuPracownika.
        /// </summary>
        public static bool PracownikPobierzPrawa(ref SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika pr, string id, ref string err)
        {
            if (id == null || id == string.Empty)
            {
                err = "brak id pracownika";
                return false;
            }

            string AdresUslugi = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = id;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.PobierzPrawa";
            metoda.IuProgramu = idprogramu;

            metoda.Parametry.Add(param0);
            

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas pobierania praw do programów: " + ex.Message;
                return false;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                return false;
            }
            // pr is assigned only here, so after a false result it still holds whatever the caller
            // passed in.
            pr = (SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika), rezultat.Dane);
            return true;
        }

        /// <summary>
        /// Saves program rights. The request has no parameters: everything, the employee id
        /// included, must already be in pr, which is serialized as the body. Returns true with
        /// nothing deserialized, since the service's Dane is not read.
        /// </summary>
        public static bool PracownikEdytujPrawa(SYNORIX.Klient.WebService.ObiektyXml.Prac.PrawaPracownika pr, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.EdytujPrawa";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            string xmlDefBody = Uzytki.ObiektDoXml(pr.GetType(), pr);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas edycji praw do programów: " + ex.Message;
                return false;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Short form of the search: agency workers are not requested and the identity-document
        /// filter is empty, which the full overload treats as absent.
        /// </summary>
        public static object PracownikWyszukaj(string nazwisko, string imie, string pesel, string nip, string nazwaSkr, string nazwaPelna, ref string err)
        {
            return PracownikWyszukaj(nazwisko, imie, pesel, nip, nazwaSkr, nazwaPelna, ref err, false, string.Empty);
        }

        /// <summary>
        /// Searches employees, returning at most 1000 records and no addresses. The result type
        /// follows SYNORIX_WERSJA, in the same way as PracownikPobierzDoEdycji.
        /// </summary>
        public static object PracownikWyszukaj(string nazwisko, string imie, string pesel, string nip, string nazwaSkr, string nazwaPelna, ref string err, bool pracownicyAgencyjni, string nrDokTozsamosci)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string wersja = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_WERSJA", ref err, ref wersja))
                return null;
            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "Nazwisko";
            param0.Wartosc = nazwisko;
            Parametr param1 = new Parametr();
            param1.Nazwa = "Imie";
            param1.Wartosc = imie;
            Parametr param2 = new Parametr();
            param2.Nazwa = "Pesel";
            param2.Wartosc = pesel;
            Parametr param3 = new Parametr();
            param3.Nazwa = "Nip";
            param3.Wartosc = nip;
            Parametr param4 = new Parametr();
            param4.Nazwa = "NazwaSkrocona";
            param4.Wartosc = nazwaSkr;
            Parametr param5 = new Parametr();
            param5.Nazwa = "NazwaPelna";
            param5.Wartosc = nazwaPelna;
            Parametr param6 = new Parametr();
            param6.Nazwa = "BezAdresow";
            // BezAdresow "T" and MaxIloscRekordow "1000" are fixed, so callers cannot get
            // addresses or more than 1000 rows through this method.
            param6.Wartosc = "T";
            Parametr param7 = new Parametr();
            param7.Nazwa = "MaxIloscRekordow";
            param7.Wartosc = "1000";

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pracownik.Wyszukaj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            // The six search fields are always sent, even when null or empty, followed by the
            // record limit and the no-address flag; the optional filters below are appended after
            // them.
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            metoda.Parametry.Add(param2);
            metoda.Parametry.Add(param3);
            metoda.Parametry.Add(param5);
            metoda.Parametry.Add(param4);
            metoda.Parametry.Add(param7);
            metoda.Parametry.Add(param6);

            // CzyPracownicyAgencyjni is added only when the flag is true; false sends nothing
            // rather than "N".
            if (pracownicyAgencyjni)
            {
                
                Parametr param8 = new Parametr();
                param8.Nazwa = "CzyPracownicyAgencyjni";
                param8.Wartosc = "T";

                metoda.Parametry.Add(param8);
            }
            // The document number is sent only when it has non-whitespace text, so an empty
            // string, as passed by the short overload, adds no filter.
            if (!string.IsNullOrWhiteSpace(nrDokTozsamosci))
            {
                
                Parametr param9 = new Parametr();
                param9.Nazwa = "NrDokTozsamosci";
                param9.Wartosc = nrDokTozsamosci;

                metoda.Parametry.Add(param9);
            }

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            // Searches get a Timeout of 120000, like the street lookup, since they can return up
            // to 1000 records.
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas wyszukiwania pracownika" + ex;
                return null;
            }

            if (rezultat.Blad)
            {
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }
                return null;
            }

            // The search result follows the same version rule as the other employee reads: "2"
            // gives Prac_v2.Pracownicy, any other value Prac.Pracownicy.
            if (wersja == "2")
                return (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy), rezultat.Dane);
            return (SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy), rezultat.Dane);
         }

        /// <summary>
        /// Checks a login and password against the service; returns true only when the service
        /// reports no error. No data is deserialized on success, so the result is just the boolean.
        /// </summary>
        public static bool AutoryzujUzytkownika(string login, string haslo, ref string err)
        {
            if (login == null || login == string.Empty)
            {
                err = "Brak loginu";
                return false;
            }
            string AdresUslugi = "";
            string idprogramu = "";
            // The URL comes from AppSettings instead of the stored options, so this method works
            // without OdczytajOpcje. When the setting is null or empty it returns false and leaves
            // err as the caller passed it.
            if (System.Configuration.ConfigurationManager.AppSettings["SYNORIX_URL"] == null || System.Configuration.ConfigurationManager.AppSettings["SYNORIX_URL"] == "")
            {
                return false;
            }
            else
            {
                AdresUslugi = System.Configuration.ConfigurationManager.AppSettings["SYNORIX_URL"];
            }
            // The program id is a fixed literal here instead of SYNORIX_ID_PROGRAMU, so changing
            // that option does not affect this call.
            idprogramu = "00000000-0000-0000-0000-000000000000";
            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "Login";
            param0.Wartosc = login;
            Parametr param1 = new Parametr();
            param1.Nazwa = "Haslo";
            param1.Wartosc = haslo;


            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "CBU.AutoryzujUzytkownika";
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // No IuUzytkownika is set and ZwrocIdKthAlt is not called; only the login and password
            // identify the user.
            metoda.IuProgramu = idprogramu;

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas pobierania pracownika do edycji" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the application rights of an employee within the firm from SYNORIX_ID_FIRMY. Fills
        /// prawa and returns true on success; on failure prawa keeps its old value.
        /// </summary>
        public static bool AplikacjaPracownikPobierz(ref ListaPrawDoAplikacji prawa, string idPracownika, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = idPracownika;

            Parametr param1 = new Parametr();
            // The firm id is always taken from the option; callers cannot pick another firm
            // through this method.
            param1.Nazwa = "IuFirmy";
            param1.Wartosc = idFirmy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "AplikacjaPracownik.Pobierz";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas wyszukiwania praw do aplikacji dla pracownika" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                // On a service error with text, err gets one "Błąd SYNORIX: " prefix followed by
                // every message and number.
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    // The "Błąd SYNORIX: " prefix is added only when the service returned error text.
                    err += "Błąd SYNORIX: ";
                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }

                return false;
            }

            // prawa is assigned only here, after all error paths have returned.
            prawa = (SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji), rezultat.Dane);
            return true;
        }

        /// <summary>
        /// Saves application rights for an employee. The employee and firm ids go as parameters and
        /// prawa as the request body. Returns true with nothing read back, so the service's Dane is
        /// not checked.
        /// </summary>
        public static bool AplikacjaPracownikDodaj(ListaPrawDoAplikacji prawa, string idPracownika, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = idPracownika;

            Parametr param1 = new Parametr();
            param1.Nazwa = "IuFirmy";
            param1.Wartosc = idFirmy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "AplikacjaPracownik.Dodaj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            // prawa is serialized through its runtime type, so it must not be null; a null list
            // throws here, outside the try block.
            string xmlDefBody = Uzytki.ObiektDoXml(prawa.GetType(), prawa);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas dodawania praw do aplikacji dla pracownika" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    err += "Błąd SYNORIX: ";
                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads rights to organizational units (Mpz) for an employee within the option firm. It
        /// follows the same steps as AplikacjaPracownikPobierz, with a different method name and
        /// result type.
        /// </summary>
        public static bool MpzPrawaPobierz(ref ListaPrawMpz prawa, string idPracownika, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = idPracownika;

            Parametr param1 = new Parametr();
            param1.Nazwa = "IuFirmy";
            param1.Wartosc = idFirmy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "MpzPrawa.Pobierz";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas wyszukiwania praw do jednostek dla pracownika" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    err += "Błąd SYNORIX: ";
                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }

                return false;
            }

            prawa = (SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz), rezultat.Dane);
            return true;
        }

        /// <summary>
        /// Saves unit rights, mirroring AplikacjaPracownikDodaj: ids as parameters, the
        /// ListaPrawMpz as body, a non-null prawa required, and only the boolean result returned.
        /// </summary>
        public static bool MpzPrawaDodaj(SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz prawa, string idPracownika, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = idPracownika;

            Parametr param1 = new Parametr();
            param1.Nazwa = "IuFirmy";
            param1.Wartosc = idFirmy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "MpzPrawa.Dodaj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            string xmlDefBody = Uzytki.ObiektDoXml(prawa.GetType(), prawa);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas dodawania praw do jednostek dla pracownika" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    err += "Błąd SYNORIX: ";
                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the permission groups of an employee within the option firm, with the same flow
        /// and error prefix as the other rights readers; prawa changes only on success.
        /// </summary>
        public static bool GrupyUprawnienPracownikPobierz(ref ListaGrupUprawnienPracownika prawa, string idPracownika, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = idPracownika;

            Parametr param1 = new Parametr();
            param1.Nazwa = "IuFirmy";
            param1.Wartosc = idFirmy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "GrupyUprawnienPracownik.Pobierz";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas pobierania grup uprawnien dla pracownika" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    err += "Błąd SYNORIX: ";
                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }

                return false;
            }

            prawa = (SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika), rezultat.Dane);
            return true;
        }

        /// <summary>
        /// Saves permission groups, with ids as parameters and the list as body; like the other
        /// rights writers, it reports only success or failure and reads no data back.
        /// </summary>
        public static bool GrupyUprawnienPracownikDodaj(SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika prawa, string idPracownika, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return false;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return false;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return false;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuPracownika";
            param0.Wartosc = idPracownika;

            Parametr param1 = new Parametr();
            param1.Nazwa = "IuFirmy";
            param1.Wartosc = idFirmy;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "GrupyUprawnienPracownik.Dodaj";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDefHeader = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            string xmlDefBody = Uzytki.ObiektDoXml(prawa.GetType(), prawa);

            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDefHeader, xmlDefBody);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas dodawania grup uprawnień dla pracownika" + ex;
                return false;
            }

            if (rezultat.Blad)
            {
                if (rezultat.Bledy != string.Empty)
                {
                    Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                    err += "Błąd SYNORIX: ";
                    for (int i = 0; i < bledy.Count; ++i)
                    {
                        err += bledy[i].komunikat + " \n[" + bledy[i].numer + "] ";
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Confirms a contractor change by sending a file and returns the id the service assigned
        /// to the stored file, or null with err set.
        /// </summary>
        public static string KontrahentPotwierdzModyfikacje(string idHistKth, string nazwaPliku, string crc32, byte[] plik, ref string err)
        {
            // Rejects a null, empty or whitespace-only history id before any option is read, so no
            // request is sent without it.
            if (idHistKth == null || idHistKth.Trim() == "")
            {
                err = "Nie podano identyfikatora historii";
                return null;
            }

            string AdresUslugi = "";
            string idprogramu = "";
            string idFirmy = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_FIRMY", ref err, ref idFirmy))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "IuHistKth";
            param0.Wartosc = idHistKth;

            Parametr param1 = new Parametr();
            param1.Nazwa = "NazwaPliku";
            param1.Wartosc = nazwaPliku;

            Parametr param2 = new Parametr();
            param2.Nazwa = "Crc32";
            param2.Wartosc = crc32;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Kontrahent.PotwierdzModyfikacje";
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;
            metoda.Parametry.Add(param0);
            metoda.Parametry.Add(param1);
            metoda.Parametry.Add(param2);

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;
            u.Timeout = 120000;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                // WykonajZapiszPlik sends the raw file bytes in place of an XML body; the file
                // name and the CRC32 string travel only as parameters, and no value is computed
                // here.
                rezultat = u.WykonajZapiszPlik(xmlDef, plik);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas wykonania metody Kontrahent.PotwierdzModyfikacje: " + ex.ToString();
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    // Each error line is prefixed with "Komunikat SYNORIX: " and ends with a
                    // newline, so several errors show on separate lines.
                    err += "Komunikat SYNORIX: " + bledy[i].komunikat + " \n[" + bledy[i].numer + "]\n";
                }

                return null;
            }

            SYNORIX.Klient.WebService.ObiektyXml.PlikInfo plikInfo = (SYNORIX.Klient.WebService.ObiektyXml.PlikInfo)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.PlikInfo), rezultat.Dane);
            // Only the file id is returned from the PlikInfo; its other fields are discarded. If
            // Dane holds no PlikInfo, this line throws instead of returning null.
            return plikInfo.IuPlikuSynorix;
        }


        /// <summary>
        /// Fetches training information for a login. It returns the Szkolenie sent by the service,
        /// or null with err holding the service messages concatenated without separators.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.Szkol.Szkolenie PbiPobierzSzkolenie(string login, ref string err)
        {
            string AdresUslugi = "";
            string idprogramu = "";
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_URL", ref err, ref AdresUslugi))
                return null;
            if (!DataMod.Data.OdczytajOpcje("SYNORIX_ID_PROGRAMU", ref err, ref idprogramu))
                return null;

            string idKthAlt = "";
            if (!DataMod.Data.ZwrocIdKthAlt(ref idKthAlt, ref err))
                return null;

            // utworzenie parametrow
            Parametr param0 = new Parametr();
            param0.Nazwa = "Login";
            param0.Wartosc = login;

            Parametr param1 = new Parametr();
            param1.Nazwa = "IuAplikacji";
            param1.Wartosc = idprogramu;

            // utworzenie definicji metody
            Metoda metoda = new Metoda();
            metoda.Nazwa = "Pbi.PobierzSzkolenie";
            // Only the login is sent as a parameter; the program id reaches the service through
            // IuProgramu.
            metoda.Parametry.Add(param0);
            metoda.IuProgramu = idprogramu;
            metoda.IuUzytkownika = idKthAlt;

            // wykonanie zapytania
            Uslugi u = new Uslugi();
            u.Url = AdresUslugi;

            // wykonanie metody
            string xmlDef = Uzytki.ObiektDoXml(metoda.GetType(), metoda);
            RezultatMetody rezultat = null;
            try
            {
                rezultat = u.Wykonaj(xmlDef, string.Empty);
            }
            catch (Exception ex)
            {
                err = "Błąd podczas pobierania informacji o szkoleniu PBI z SYNORIX: " + ex.Message;
                return null;
            }

            if (rezultat.Blad)
            {
                Bledy bledy = (Bledy)Uzytki.XmlDoObiekt(typeof(Bledy), rezultat.Bledy);

                for (int i = 0; i < bledy.Count; ++i)
                {
                    err += bledy[i].komunikat;
                }
                return null;
            }

            // The result is deserialized without a version switch, so it is always the
            // Szkol.Szkolenie type.
            return (SYNORIX.Klient.WebService.ObiektyXml.Szkol.Szkolenie)Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Szkol.Szkolenie), rezultat.Dane);
        }
    }
}
