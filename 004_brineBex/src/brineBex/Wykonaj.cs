/*
 * Turns one request, described by a ParametryMetody value, into a string answer. WykonajMetode
 * tests NazwaMetody against a chain of if blocks, and the first match builds a loader object and
 * calls it with the stored connection string and request fields. The answer is either that object
 * serialized to UTF-8 XML, the Base64 text of a byte array, Boolean or other ToString() text, or a
 * raw string. Many branches first pass the login, a kind string and IdSesji to UzytkSesje.Sprawdz
 * and throw if it returns false. Branches that read DaneWejscioweXml need it set beforehand, since
 * the constructor leaves it null.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using SYNORIX.Klient.WebService;

namespace brineBex
{
    /// <summary>
    /// One instance carries the context of a single call. WykonajMetode reads the fields but never
    /// assigns them, so calling it again with the same inputs takes the same branch.
    /// </summary>
    public class Wykonaj
    {
        /// <summary>
        /// Selects the branch through NazwaMetody and supplies the other inputs. PoleSprawdzajace
        /// means different things per branch: a session kind in the guarded ones, and a plain
        /// loader argument in ParametrFirmy, KsiazkaAdresowaPobierzCsv and PrzypomnienieHasla.
        /// </summary>
        private ParametryMetody parametryMetody;
        /// <summary>
        /// Backing field of DaneWejscioweXml; null until the property is set.
        /// </summary>
        private string deneWejscioweXml;
        /// <summary>
        /// Passed to UzytkSesje and to the loaders that take a connection string; the GrupyMailowe,
        /// PracownicyWGrupieMailowej, ParametryHasla and LDAP password loaders receive none.
        /// </summary>
        private string connString;
        /// <summary>
        /// Read only by the PrzypomnienieHasla branch.
        /// </summary>
        private string nrLdap;

        /// <summary>
        /// Extra XML input, read by UmowyPracownikow2, both authorised FirmyUzytkownika branches
        /// and the OswiadczeniePracownikaSprawdz, PolaZapisz, PolaUsun and Zatwierdz branches.
        /// </summary>
        public string DaneWejscioweXml { get => deneWejscioweXml; set => deneWejscioweXml = value; }

        /// <summary>
        /// Stores the three arguments as given, with no null checks; DaneWejscioweXml stays null
        /// until it is set through the property.
        /// </summary>
        public Wykonaj(ParametryMetody parametryMetody, string connString, string nrLdap)
        {
            this.parametryMetody = parametryMetody;
            this.connString = connString;
            this.nrLdap = nrLdap;
        }

        /// <summary>
        /// Returns the answer of the single branch that matches NazwaMetody. Every branch either
        /// returns or throws, so nothing after a matched block runs. Guarded branches call Sprawdz
        /// before any loader, so an out-of-date identifier stops the call before data is read.
        /// Exceptions from Sprawdz or from a loader propagate to the caller.
        /// </summary>
        public string WykonajMetode()
        {
            #region Strona internetowa
            // Runs no session check and passes IdFirmy, not IdFirmyZENDERIO, as text. Unlike the
            // other XML branches, it serializes through its own XmlSerializer and
            // UTF8ByteArrayToString instead of Uzytki.
            if (parametryMetody.NazwaMetody == NazwaMetody.UmowyPracownikow2)
            {
                UmowyPracownikow2 umowyPracownikow = new UmowyPracownikow2();
                umowyPracownikow.Pobierz(connString, parametryMetody.IdFirmy.ToString(), DaneWejscioweXml);

                // The stream is not rewound before ToArray because ToArray copies the whole buffer
                // regardless of position.
                XmlSerializer xs = new XmlSerializer(typeof(UmowyPracownikow2));
                MemoryStream ms = new MemoryStream();
                xs.Serialize(ms, umowyPracownikow);

                // Any leading byte-order mark in the serialized bytes is removed by the helper, so
                // the returned text starts at the XML itself.
                return UTF8ByteArrayToString(ms.ToArray());
            }

            // The third Pobierz argument is true here and false in the next branch; that flag is
            // the only difference between the two calls.
            if (parametryMetody.NazwaMetody == NazwaMetody.FirmyUzytkownika)
            {
                FirmyUzytkownika firmyUzytkownika = new FirmyUzytkownika();
                firmyUzytkownika.Pobierz(parametryMetody.LoginUzytkownika, parametryMetody.HasloUzytkownika, true, DaneWejscioweXml, true);

                // ObiektDoXmlWithEncoding receives the runtime type and UTF-8, the same call shape
                // used by every later XML branch.
                return Uzytki.ObiektDoXmlWithEncoding(typeof(FirmyUzytkownika), firmyUzytkownika, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.FirmyUzytkownikaBezSprWygasniecia)
            {
                FirmyUzytkownika firmyUzytkownika = new FirmyUzytkownika();
                firmyUzytkownika.Pobierz(parametryMetody.LoginUzytkownika, parametryMetody.HasloUzytkownika, false, DaneWejscioweXml, true);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(FirmyUzytkownika), firmyUzytkownika, Encoding.UTF8);
            }

            // Loads by login alone, with no password and no session check.
            if (parametryMetody.NazwaMetody == NazwaMetody.FirmyUzytkownikaBezAutoryzacji)
            {
                FirmyUzytkownika firmyUzytkownika = new FirmyUzytkownika();
                firmyUzytkownika.PobierzBezAutoryzacji(parametryMetody.LoginUzytkownika);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(FirmyUzytkownika), firmyUzytkownika, Encoding.UTF8);
            }

            // Guarded with the fixed kind literal. A false from Sprawdz leads to the message
            // below, while Sprawdz itself throws when the procedure returns no identifier at all.
            if (parametryMetody.NazwaMetody == NazwaMetody.IdPracownikaUzytkownika)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    // This message text is identical in every guarded branch, so a caller cannot
                    // tell from it which operation was refused.
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                IdPracownikaUzytkownika idPracownikaUzytkownika = new IdPracownikaUzytkownika();
                idPracownikaUzytkownika.Pobierz(connString, parametryMetody.IdFirmyZENDERIO);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(IdPracownikaUzytkownika), idPracownikaUzytkownika, Encoding.UTF8);
            }

            // Both year and month pairs are passed straight to the loader; no ordering or range
            // check is done here.
            if (parametryMetody.NazwaMetody == NazwaMetody.Paski)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                Paski paski = new Paski();
                paski.Pobierz(connString, parametryMetody.IdPracownika, parametryMetody.RokOd, parametryMetody.MiesiacOd, 
                    parametryMetody.RokDo, parametryMetody.MiesiacDo);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(Paski), paski, Encoding.UTF8);
            }

            // Only RokOd is passed, so the end of the range in the request plays no part in this
            // branch.
            if (parametryMetody.NazwaMetody == NazwaMetody.Pity)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                Pity pity = new Pity();
                pity.Pobierz(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.IdPracownika, parametryMetody.RokOd);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(Pity), pity, Encoding.UTF8);
            }

            // Neither this branch nor the next two (Pasek and PasekWyslij) call Sprawdz.
            if (parametryMetody.NazwaMetody == NazwaMetody.ZaswiadczenieOUbezpieczeniu)
            {
                ZaswiadczenieOUbezpieczeniu zaswiadczenieOUbezpieczeniu = new ZaswiadczenieOUbezpieczeniu();
                zaswiadczenieOUbezpieczeniu.Pobierz(connString, parametryMetody.IdPracownika);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(ZaswiadczenieOUbezpieczeniu), zaswiadczenieOUbezpieczeniu, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.Pasek)
            {
                Pasek pasek = new Pasek();
                pasek.Pobierz(connString, parametryMetody.IdElementu);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(Pasek), pasek, Encoding.UTF8);
            }

            // Returns the text "True" once Wyslij finishes without throwing; this branch never
            // returns "False".
            if (parametryMetody.NazwaMetody == NazwaMetody.PasekWyslij)
            {
                Pasek pasek = new Pasek();
                pasek.Wyslij(connString, parametryMetody.IdPracownika, parametryMetody.IdElementu, 
                    parametryMetody.Flaga1, parametryMetody.Flaga2);

                return true.ToString();
            }

            // A null array after PobierzPdf is treated as nothing produced and raises an error. An
            // empty array passes the check and yields an empty Base64 string.
            if (parametryMetody.NazwaMetody == NazwaMetody.PasekPobierzPdf)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                Pasek pasek = new Pasek();
                // bytes starts null so the check after the call can tell whether PobierzPdf filled
                // it through the ref argument.
                byte[] bytes = null;
                pasek.PobierzPdf(connString, parametryMetody.IdPracownika, parametryMetody.IdElementu,
                    parametryMetody.Flaga1, parametryMetody.Flaga2, ref bytes);

                if (bytes == null)
                {
                    throw new Exception("Nie pobrano pdf");
                }

                // Binary content is returned as Base64 text because the method's answer is always
                // a string.
                return Convert.ToBase64String(bytes);
            }

            // Same null check and Base64 shape as PasekPobierzPdf, but the loader is keyed by
            // IdElementu and Status.
            if (parametryMetody.NazwaMetody == NazwaMetody.PitPobierzPdf)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                Pit pit = new Pit();
                byte[] bytes = null;
                pit.PobierzPdf(connString, parametryMetody.IdElementu, parametryMetody.Status, ref bytes);

                if (bytes == null)
                {
                    throw new Exception("Nie pobrano pdf");
                }

                return Convert.ToBase64String(bytes);
            }

            // Returns the ToString() of whatever Potwierdz gives back; no session check.
            if (parametryMetody.NazwaMetody == NazwaMetody.PitPotwierdz)
            {
                Pit pit = new Pit();

                return pit.Potwierdz(connString, parametryMetody.IdElementu).ToString();
            }

            // Neither this branch nor the four after it, up to and including PrzypomnienieHasla,
            // call Sprawdz.
            if (parametryMetody.NazwaMetody == NazwaMetody.Przekierowania)
            {
                Przekierowania przekierowania = new Przekierowania();
                przekierowania.Pobierz(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.LoginUzytkownika, parametryMetody.HasloUzytkownika);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(Przekierowania), przekierowania, Encoding.UTF8);
            }

            // The LdapZmianaHasla object is serialized after ZmienHaslo, so whatever state that
            // call leaves on it becomes the response.
            if (parametryMetody.NazwaMetody == NazwaMetody.ZmienHaslo)
            {
                LdapZmianaHasla ldapZmianaHasla = new LdapZmianaHasla();
                ldapZmianaHasla.ZmienHaslo(parametryMetody.LoginUzytkownika, 
                    parametryMetody.HasloUzytkownika, parametryMetody.HasloUzytkownikaNowe);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(LdapZmianaHasla), ldapZmianaHasla, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.KierownicyJednostek)
            {
                KierownicyJednostek kierownicyJednostek = new KierownicyJednostek();
                kierownicyJednostek.Pobierz(connString, parametryMetody.IdFirmyZENDERIO);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(KierownicyJednostek), kierownicyJednostek, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.DanaSprawdzajaca)
            {
                DanaSprawdzajaca danaSprawdzajaca = new DanaSprawdzajaca();
                danaSprawdzajaca.Pobierz(connString, parametryMetody.IdFirmyZENDERIO);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(DanaSprawdzajaca), danaSprawdzajaca, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.PrzypomnienieHasla)
            {
                LdapPrzypomnienieHasla ldapPrzypomnienieHasla = new LdapPrzypomnienieHasla();
                // PoleSprawdzajace and its value travel together as a pair. This call is the only
                // place nrLdap is read, and Flaga1 is passed on as received.
                ldapPrzypomnienieHasla.Wykonaj(connString, parametryMetody.LoginUzytkownika, parametryMetody.PoleSprawdzajace, 
                    parametryMetody.PoleSprawdzajaceWartosc, parametryMetody.IdFirmyZENDERIO, parametryMetody.IdKierownika, 
                    nrLdap, parametryMetody.Flaga1);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(LdapPrzypomnienieHasla), ldapPrzypomnienieHasla, Encoding.UTF8);
            }

            // The session kind defaults to the fixed literal and is replaced by PoleSprawdzajace
            // when that is not blank. For example, "www" replaces it, while null or "  " keeps the
            // default. The same selection is repeated in each OswiadczeniePracownika branch up to
            // OswiadczeniePracownikaUsun.
            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniaPracownika)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                OswiadczeniaPracownika swiadczeniaPracownika = new OswiadczeniaPracownika();

                // The status filter is "O" unless the chosen kind is exactly "www", in which case
                // null is passed. So PoleSprawdzajace "www" gives null, and an empty
                // PoleSprawdzajace gives "O". The comparison is case-sensitive, so "WWW" still
                // gives "O".
                string SwiadczeniaPracownikaStatusy = "O";
                if (swiadczeniaPracownikaSystemOrg == "www") SwiadczeniaPracownikaStatusy = null;

                swiadczeniaPracownika.Pobierz(connString, parametryMetody.IdPracownika, parametryMetody.IdFirmyZENDERIO, parametryMetody.Status,
                    null, SwiadczeniaPracownikaStatusy);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniaPracownika), swiadczeniaPracownika, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaSprawdz)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                // SprawdzOgraniczenia is static and returns the result object, which is serialized
                // directly without a separate Pobierz step.
                OswiadczeniePracownikaSprawdz oswiadczeniePracownikaSprawdz = brineBex.OswiadczeniePracownikaPolaLista.SprawdzOgraniczenia(connString, DaneWejscioweXml,
                    parametryMetody.IdUniwersalne);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaSprawdz), oswiadczeniePracownikaSprawdz, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaPola)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                OswiadczeniePracownikaPolaLista oswiadczeniePracownikaPolaLista = new OswiadczeniePracownikaPolaLista();
                // The third argument is passed as null in this branch.
                oswiadczeniePracownikaPolaLista.Pobierz(connString, parametryMetody.IdUniwersalne, null);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(OswiadczeniePracownikaPolaLista), oswiadczeniePracownikaPolaLista, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaPolaZapisz)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                // The static Zapisz result is turned into text with ToString(); Usun, Zatwierdz
                // and UsunAll below follow the same shape.
                return brineBex.OswiadczeniePracownikaPolaLista.Zapisz(connString, DaneWejscioweXml, parametryMetody.IdUniwersalne).ToString();
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaPolaUsun)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                return brineBex.OswiadczeniePracownikaPolaLista.Usun(connString, DaneWejscioweXml, parametryMetody.IdUniwersalne).ToString();
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaZatwierdz)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                return brineBex.OswiadczeniePracownikaPolaLista.Zatwierdz(connString, DaneWejscioweXml, parametryMetody.IdUniwersalne).ToString();
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaUsun)
            {
                string swiadczeniaPracownikaSystemOrg = "ePaski";

                if (!string.IsNullOrWhiteSpace(parametryMetody.PoleSprawdzajace))
                {
                    swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;
                }

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                // UsunAll takes only IdUniwersalne; DaneWejscioweXml is not read here.
                return brineBex.OswiadczeniePracownikaPolaLista.UsunAll(connString, parametryMetody.IdUniwersalne).ToString();
            }

            // Unlike the other OswiadczeniePracownika branches, no default kind is applied.
            // PoleSprawdzajace goes to Sprawdz exactly as received, even when null or blank.
            if (parametryMetody.NazwaMetody == NazwaMetody.OswiadczeniePracownikaPobierzPdf)
            {
                string swiadczeniaPracownikaSystemOrg = parametryMetody.PoleSprawdzajace;

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, swiadczeniaPracownikaSystemOrg, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                OswiadczeniePracownikaPolaLista swiadczeniaPracownikaDokument = new OswiadczeniePracownikaPolaLista();
                byte[] bytes = null;
                swiadczeniaPracownikaDokument.PobierzPdf(connString, parametryMetody.IdPracownika, parametryMetody.IdFirmyZENDERIO, parametryMetody.IdUniwersalne, 
                    null, ref bytes);

                if (bytes == null)
                {
                    throw new Exception("Nie pobrano pdf");
                }

                return Convert.ToBase64String(bytes);
            }

            // Guarded with the fixed kind literal, like Paski and Pity.
            if (parametryMetody.NazwaMetody == NazwaMetody.DaneDoPit)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                DaneDoPit daneDoPit = new DaneDoPit();
                daneDoPit.Pobierz(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.IdPracownika);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(DaneDoPit), daneDoPit, Encoding.UTF8);
            }

            // Sprawdz runs before the password change. A non-blank Komunikat left by ZmienHaslo
            // becomes an exception carrying that text; otherwise the answer is "True".
            if (parametryMetody.NazwaMetody == NazwaMetody.ZmienHasloZENDERIO)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                ZmianaHaslaZENDERIO zmianaHaslaZENDERIO = new ZmianaHaslaZENDERIO();
                zmianaHaslaZENDERIO.ZmienHaslo(connString, parametryMetody.LoginUzytkownika, parametryMetody.HasloUzytkownika, parametryMetody.HasloUzytkownikaNowe);

                if (!String.IsNullOrWhiteSpace(zmianaHaslaZENDERIO.Komunikat))
                {
                    throw new Exception("Błąd w ZmianaHaslaZENDERIO: " + zmianaHaslaZENDERIO.Komunikat);
                }

                return true.ToString();
            }

            // Pobierz takes no arguments, so the request fields serve only the session check here.
            if (parametryMetody.NazwaMetody == NazwaMetody.ParametryHasla)
            {
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, "ePaski", parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                ParametryHasla parametryHasla = new ParametryHasla();
                parametryHasla.Pobierz();

                return Uzytki.ObiektDoXmlWithEncoding(typeof(ParametryHasla), parametryHasla, Encoding.UTF8);
            }

            // PoleSprawdzajace is passed to the loader rather than used as a session kind, and
            // there is no session check. The CSV branch below does the same.
            if (parametryMetody.NazwaMetody == NazwaMetody.ParametrFirmy)
            {
                ParametrFirmy parametrFirmy = new ParametrFirmy();
                parametrFirmy.Pobierz(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.PoleSprawdzajace);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(ParametrFirmy), parametrFirmy, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.KsiazkaAdresowaPobierzCsv)
            {
                KsiazkaAdresowa ksiazkaAdresowa = new KsiazkaAdresowa();
                byte[] bytes = null;
                ksiazkaAdresowa.PobierzCsv(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.PoleSprawdzajace, ref bytes);

                // Null bytes raise the csv error; an empty array gives an empty Base64 string.
                if (bytes == null)
                {
                    throw new Exception("Nie pobrano csv");
                }

                return Convert.ToBase64String(bytes);
            }

            // Issues an identifier using PoleSprawdzajace as the kind. Zwroc either fills idSesji
            // with the upper-cased identifier or throws, so this branch never returns null. Its
            // Boolean result can be ignored because it is always true.
            if (parametryMetody.NazwaMetody == NazwaMetody.UzytkSesjeZwroc)
            {
                string idSesji = null;
                UzytkSesje.Zwroc(connString, parametryMetody.LoginUzytkownika, parametryMetody.PoleSprawdzajace, ref idSesji);

                return idSesji;
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.FakturyPobierzFAxml)
            {
                // From here on, every guarded branch takes the session kind directly from
                // PoleSprawdzajace, with no default.
                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, parametryMetody.PoleSprawdzajace, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                string xml = null;
                // xml is not null-checked, so a null left by PobierzFAxml is returned as null.
                new Faktury().PobierzFAxml(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref xml);

                return xml;
            }

            // Every name listed here has a matching inner branch below. A name added to this
            // condition without an inner branch would leave bytes null and end in the pdf
            // exception. The xlsx variants share the same path, null check and Base64 encoding.
            if (parametryMetody.NazwaMetody == NazwaMetody.BadaniaLekarskiePobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.FakturyPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.SpecyfikacjePobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.GrupyMailowePracownikaPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.GrupyMailowePracownikaPobierzXlsx ||
                parametryMetody.NazwaMetody == NazwaMetody.PracownicyWGrupieMailowejPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.PracownicyWGrupieMailowejPobierzXlsx ||
                parametryMetody.NazwaMetody == NazwaMetody.KartaEwidencjiObecnosciPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.HarmBledyPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.HarmBledyZbiorczoPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.KartaObiegowaPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.NagrodaPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.ObiegowkiPrzeterminowanePobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.ZmianaWarunkowPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.OcenaPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.PorozumienieOWykorzystaniuUrlopuPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.RozliczenieNadgodzinPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.RozliczenieNadgodzinXlsx ||
                parametryMetody.NazwaMetody == NazwaMetody.RozwiazanieUmowyZleceniePdf ||
                parametryMetody.NazwaMetody == NazwaMetody.SzkoleniaWydrukiPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.UmowaODzieloPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.UmowaOPodnoszeniuKwalifikacjiPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.WzorDokumentuPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.WykorzystanieUrlopowPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.WykorzystanieUrlopowPobierzXlsx ||
                parametryMetody.NazwaMetody == NazwaMetody.UmowyKonczaceSiePobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.BadanieSkierowaniePobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.OdbiorNadliczbowychPobierzPdf ||
                parametryMetody.NazwaMetody == NazwaMetody.UmowaOPracePdf ||
                parametryMetody.NazwaMetody == NazwaMetody.UmowaZleceniePdf ||
                parametryMetody.NazwaMetody == NazwaMetody.PPKWydrukiPdf)
            {
                // Sprawdz runs once for the whole group, before the inner dispatch picks a loader.
                string rodzaj = parametryMetody.PoleSprawdzajace;

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, rodzaj, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }

                byte[] bytes = null;

                // Most loaders receive the connection string, IdFirmyZENDERIO and
                // ParametryProceduryXml. The GrupyMailowePracownika and PracownicyWGrupieMailowej
                // loaders receive only ParametryProceduryXml.
                if (parametryMetody.NazwaMetody == NazwaMetody.BadaniaLekarskiePobierzPdf)
                {
                    BadaniaLekarskie badaniaLekarskie = new BadaniaLekarskie();
                    badaniaLekarskie.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.FakturyPobierzPdf)
                {
                    Faktury faktury = new Faktury();
                    faktury.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.SpecyfikacjePobierzPdf)
                {
                    Specyfikacje specyfikacje = new Specyfikacje();
                    specyfikacje.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.GrupyMailowePracownikaPobierzPdf)
                {
                    GrupyMailowePracownika grupyMailowePracownika = new GrupyMailowePracownika();
                    grupyMailowePracownika.PobierzPdf(parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.GrupyMailowePracownikaPobierzXlsx)
                {
                    GrupyMailowePracownika grupyMailowePracownika = new GrupyMailowePracownika();
                    grupyMailowePracownika.PobierzXlsx(parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.PracownicyWGrupieMailowejPobierzPdf)
                {
                    PracownicyWGrupieMailowej pracownicyWGrupieMailowej = new PracownicyWGrupieMailowej();
                    pracownicyWGrupieMailowej.PobierzPdf(parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.PracownicyWGrupieMailowejPobierzXlsx)
                {
                    PracownicyWGrupieMailowej pracownicyWGrupieMailowej = new PracownicyWGrupieMailowej();
                    pracownicyWGrupieMailowej.PobierzXlsx(parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.KartaEwidencjiObecnosciPobierzPdf)
                {
                    KartaEwidencjiObecnosci kartaEwidencjiObecnosci = new KartaEwidencjiObecnosci();
                    kartaEwidencjiObecnosci.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.HarmBledyPobierzPdf)
                {
                    HarmBledy harmBledy = new HarmBledy();
                    harmBledy.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.HarmBledyZbiorczoPobierzPdf)
                {
                    HarmBledyZbiorczo harmBledyZbiorczo = new HarmBledyZbiorczo();
                    harmBledyZbiorczo.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.KartaObiegowaPobierzPdf)
                {
                    KartaObiegowa kartaObiegowa = new KartaObiegowa();
                    kartaObiegowa.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.NagrodaPobierzPdf)
                {
                    Nagroda nagroda = new Nagroda();
                    nagroda.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.ObiegowkiPrzeterminowanePobierzPdf)
                {
                    ObiegowkiPrzeterminowane obiegowkiPrzeterminowane = new ObiegowkiPrzeterminowane();
                    obiegowkiPrzeterminowane.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.ZmianaWarunkowPobierzPdf)
                {
                    ZmianaWarunkow zmianaWarunkow = new ZmianaWarunkow();
                    zmianaWarunkow.PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                }
                else if (parametryMetody.NazwaMetody == NazwaMetody.OcenaPobierzPdf)
                    new Ocena().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.PorozumienieOWykorzystaniuUrlopuPobierzPdf)
                    new PorozumienieOWykorzystaniuUrlopu().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.RozliczenieNadgodzinPdf)
                    new RozliczenieNadgodzin().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.RozliczenieNadgodzinXlsx)
                    new RozliczenieNadgodzin().PobierzXlsx(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.RozwiazanieUmowyZleceniePdf)
                    new RozwiazanieUmowyZlecenie().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.SzkoleniaWydrukiPdf)
                    new SzkoleniaWydruki().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.UmowaODzieloPdf)
                    new UmowaODzielo().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.UmowaOPodnoszeniuKwalifikacjiPdf)
                    new UmowaOPodnoszeniuKwalifikacji().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.WzorDokumentuPdf)
                    new WzorDokumentu().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.WykorzystanieUrlopowPobierzPdf)
                    new WykorzystanieUrlopow().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.WykorzystanieUrlopowPobierzXlsx)
                    new WykorzystanieUrlopow().PobierzXlsx(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.UmowyKonczaceSiePobierzPdf)
                    new UmowyKonczaceSie().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.BadanieSkierowaniePobierzPdf)
                    new BadanieSkierowanie().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.OdbiorNadliczbowychPobierzPdf)
                    new OdbiorNadliczbowych().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.UmowaOPracePdf)
                    new UmowaOPrace().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.UmowaZleceniePdf)
                    new UmowaZlecenie().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);
                else if (parametryMetody.NazwaMetody == NazwaMetody.PPKWydrukiPdf)
                    new PPKWydruki().PobierzPdf(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml, ref bytes);

                // Null here means the chosen loader filled nothing; the same message is used for
                // xlsx results.
                if (bytes == null)
                {
                    throw new Exception("Nie pobrano pdf");
                }

                return Convert.ToBase64String(bytes);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.PracownicyEmaile)
            {
                // Takes the session kind from PoleSprawdzajace as in the group above, but answers
                // with XML rather than Base64.
                string rodzaj = parametryMetody.PoleSprawdzajace;

                if (!UzytkSesje.Sprawdz(connString, parametryMetody.LoginUzytkownika, rodzaj, parametryMetody.IdSesji.ToString()))
                {
                    throw new Exception("Podany identyfikator sesji nie jest aktualny, zaloguj się ponownie, sprawdż czy nie jesteś zalogowany w innym oknie");
                }
                PracownicyEmaile pracownicyEmaile = new PracownicyEmaile();
                pracownicyEmaile.Pobierz(connString, parametryMetody.IdFirmyZENDERIO, parametryMetody.ParametryProceduryXml);

                return Uzytki.ObiektDoXmlWithEncoding(typeof(PracownicyEmaile), pracownicyEmaile, Encoding.UTF8);
            }

            if (parametryMetody.NazwaMetody == NazwaMetody.WersjaWebservice)
            {
                // Returns the executing assembly's version in four-part dotted form, with no
                // session check and no database access.
                return typeof(Wykonaj).Assembly.GetName().Version.ToString();
            }
            #endregion

            // Brak is reported with the literal text null instead of its enum name.
            if(parametryMetody.NazwaMetody == NazwaMetody.Brak)
            {
                throw new Exception($"Brak obsługi metody: null");
            }

            // Any other name reaching this point has no branch above and is rejected, with its
            // enum name in the message.
            throw new Exception($"Brak obsługi metody: {parametryMetody.NazwaMetody.ToString()}");
        }

        private static string UTF8ByteArrayToString(byte[] bytes)
        {
            return new string(Encoding.UTF8.GetChars(bytes)).TrimStart('\uFEFF');
        }
    }
}
