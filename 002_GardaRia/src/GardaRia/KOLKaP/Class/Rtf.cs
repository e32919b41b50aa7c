/*
 * Prepares text for RTF output and turns loosely typed values into parameter objects for
 * specifications. PolskieZnaki swaps Polish letters for RTF hex escapes. The nested Specyfikacje
 * classes take values that may be null, DBNull or the grid placeholder "&nbsp;" and copy them into
 * typed public fields, parsing Guids, dates and numbers. A missing value leaves the field at its
 * default, such as Guid.Empty, null, 0 or DateTime.MinValue. Some classes add a flag that tells
 * whether a value was present.
 */
using System;
using System.Web;

namespace GardaRia.KOLKaP.Class
{
    public class Rtf
    {
        /// <summary>
        /// Replaces each of eighteen Polish letters, nine lower and nine upper case, with an RTF
        /// escape made of a backslash, an apostrophe and two hex digits; for example "Łódź" becomes
        /// \'a3\'f3d\'9f. The escapes contain only ASCII, so no later Replace can match text an
        /// earlier one produced, and the order of the calls does not change the result. Other
        /// non-ASCII characters pass through unchanged, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static string PolskieZnaki(string rtf)
        {
            return rtf.Replace("ę", "\\'ea").Replace("Ę", "\\'ca")
                    .Replace("ó", "\\'f3").Replace("Ó", "\\'d3")
                    .Replace("ą", "\\'b9").Replace("Ą", "\\'a5")
                    .Replace("ś", "\\'9c").Replace("Ś", "\\'8c")
                    .Replace("ł", "\\'b3").Replace("Ł", "\\'a3")
                    .Replace("ż", "\\'bf").Replace("Ż", "\\'af")
                    .Replace("ź", "\\'9f").Replace("Ź", "\\'8f")
                    .Replace("ć", "\\'e6").Replace("Ć", "\\'c6")
                    .Replace("ń", "\\'f1").Replace("Ń", "\\'d1");
        }
    }

    public class Specyfikacje
    {
        /// <summary>
        /// Groups year, month, an optional MPZ id, stage, name values and the amount display
        /// switch.
        /// </summary>
        public class SpecyfikacjeParametry
        {
            /// <summary>
            /// ID_MPZ is meaningful only when ID_MPZ_JEST is true; otherwise it stays Guid.Empty,
            /// so callers check the flag rather than the Guid.
            /// </summary>
            public Guid ID_MPZ;
            public Boolean ID_MPZ_JEST;
            public int ROK;
            /// <summary>
            /// The constructor copies miesiac and wybrany independently; nothing here ties the
            /// month value to the flag.
            /// </summary>
            public byte MIESIAC;
            public Boolean wybranyMiesiac;
            public string MPZ;
            public string Etap;
            public Boolean PokazKwoty;
            public string Nazwisko;
            public string Imie;
            /// <summary>
            /// Only the MPZ id is checked and parsed; every other argument is copied as given.
            /// </summary>
            public SpecyfikacjeParametry(Object idMpz, String mpz, int rok, byte miesiac, bool wybrany, String etap, Boolean pokazKwoty, String nazwisko, String imie)
            {
                // Null, DBNull, the grid's "&nbsp;" and the empty string all count as no MPZ. Any
                // other text must be a Guid, or new Guid throws FormatException.
                if (idMpz != null && idMpz != DBNull.Value && idMpz.ToString() != "&nbsp;" && idMpz.ToString() != "")
                {
                    // This accepts both a boxed Guid, whose ToString gives the hyphenated form,
                    // and Guid text taken from a grid cell.
                    this.ID_MPZ = new Guid(idMpz.ToString());
                    this.ID_MPZ_JEST = true;
                }
                else
                {
                    this.ID_MPZ_JEST = false;
                }
                this.ROK = rok;
                this.MIESIAC = miesiac;
                this.wybranyMiesiac = wybrany;
                this.MPZ = mpz;
                this.Etap = etap;
                this.PokazKwoty = pokazKwoty;
                this.Nazwisko = nazwisko;
                this.Imie = imie;
            }
        }

        /// <summary>
        /// Carries one specification's ids, the people and dates for closing, acceptance, approval,
        /// rejection and checking, the period, hour values and text flags, all built from loosely
        /// typed values.
        /// </summary>
        public class SpecyfikacjeSkladnikiParametry
        {
            public Guid ID_SPECYFIKACJI;
            public Guid ID_SPECYFIKACJI_KORYGOWANEJ;
            public Guid ID_ZAMYKAJACEGO;
            public Guid ID_AKCEPTUJACEGO;
            public Guid ID_MPZ;
            public string MPZ;
            public Boolean UMOWA_JEST;
            public Guid ID_UMOWY;
            public string ZAMKNIECIE;
            public string AKCEPTACJA;
            public Guid ID_ZATWIERDZAJACEGO;
            public string ZATWIERDZENIE;
            public Guid ID_ODRZUCAJACEGO;
            /// <summary>
            /// Date fields stay DateTime.MinValue when their argument is missing, so only that
            /// value marks an unset date.
            /// </summary>
            public DateTime DATA_KSIEGOWANIA;
            public string ZAMYKAJACY;
            public string AKCEPTUJACY;
            public string ZATWIERDZAJACY;
            public string ODRZUCAJACY;
            public DateTime DATA_ZAMKNIECIA;
            public DateTime DATA_AKCEPTACJI;
            public DateTime DATA_ZATWIERDZENIA;
            public DateTime DATA_ODRZUCENIA;
            public Guid ID_PRACOWNIKA;
            public string MENADZERSKA;
            public string MENADZERSKA_DZIALALNOSC;
            public int ROK;
            public int MIESIAC;
            public DateTime DATA_SPRAWDZENIA;
            public DateTime DATA_ODRZUCENIA_SPR;
            public string SPRAWDZAJACY;
            public int LICZBA_GODZIN;
            public string ZATRUDNIA_PRACOWNIKOW;
            public int LICZBA_GODZIN_MAX;
            public decimal MIN_GODZ;
            public string SPLIT_PAYMENT;
            public string KSEF;
            public string NUMER;

            /// <summary>
            /// Each argument goes through the same test: null, DBNull and "&amp;nbsp;" leave the
            /// field at its default. Unlike SpecyfikacjeParametry, an empty string is not skipped,
            /// so "" for a Guid or date argument throws FormatException.
            /// </summary>
            public SpecyfikacjeSkladnikiParametry(Object idSpecyfikacji, Object idSpecyfikacjiKorygowanej, Object idZamykajacego, Object idAkceptujacego, Object idMpz, String mpz, Object idUmowy, String zamkniecie, String akceptacja, Object idZatwierdzajacego, String zatwierdzenie, Object idOdrzucajacego, Object dataZaksiegowania, Object zamykajacy, Object akceptujacy, Object zatwierdzajacy, Object odrzucajacy, Object dataZamkniecia, Object dataAkceptacji, Object dataZatwierdzenie, Object dataOdrzucenia, Object idPracownika, Object menadzerska, Object menadzerskaDzial, Object rok, Object miesiac,
                Object dataSprawdzenia, Object dataOdrzuceniaSpr, Object sprawdzajacy, Object liczbaGodzin, Object zatrudniaPracownikow, Object liczbaGodzinMax, Object minGodz, Object splitPayment, Object ksef, Object numer)
            {

                // A boxed Guid and its text both parse here; DBNull.Value leaves ID_SPECYFIKACJI
                // at Guid.Empty.
                if (idSpecyfikacji != null && idSpecyfikacji != DBNull.Value && idSpecyfikacji.ToString() != "&nbsp;")
                {
                    this.ID_SPECYFIKACJI = new Guid(idSpecyfikacji.ToString());
                }
                if (idSpecyfikacjiKorygowanej != null && idSpecyfikacjiKorygowanej != DBNull.Value && idSpecyfikacjiKorygowanej.ToString() != "&nbsp;")
                {
                    this.ID_SPECYFIKACJI_KORYGOWANEJ = new Guid(idSpecyfikacjiKorygowanej.ToString());
                }
                if (idZamykajacego != null && idZamykajacego != DBNull.Value && idZamykajacego.ToString() != "&nbsp;")
                {
                    this.ID_ZAMYKAJACEGO = new Guid(idZamykajacego.ToString());
                }
                if (idAkceptujacego != null && idAkceptujacego != DBNull.Value && idAkceptujacego.ToString() != "&nbsp;")
                {
                    this.ID_AKCEPTUJACEGO = new Guid(idAkceptujacego.ToString());
                }
                if (idMpz != null && idMpz != DBNull.Value && idMpz.ToString() != "&nbsp;")
                {
                    this.ID_MPZ = new Guid(idMpz.ToString());
                }
                this.MPZ = mpz;

                // UMOWA_JEST is set in both branches, so it is always defined and tells whether a
                // contract id came in; ID_UMOWY stays Guid.Empty when none did.
                if (idUmowy != null && idUmowy != DBNull.Value && idUmowy.ToString() != "&nbsp;")
                {
                    this.UMOWA_JEST = true;
                    this.ID_UMOWY = new Guid(idUmowy.ToString());
                }
                else
                {
                    this.UMOWA_JEST = false;
                }
                this.ZAMKNIECIE = zamkniecie;
                this.AKCEPTACJA = akceptacja;
                if (idZatwierdzajacego != null && idZatwierdzajacego != DBNull.Value && idZatwierdzajacego.ToString() != "&nbsp;")
                {
                    this.ID_ZATWIERDZAJACEGO = new Guid(idZatwierdzajacego.ToString());
                }
                this.ZATWIERDZENIE = zatwierdzenie;
                if (idOdrzucajacego != null && idOdrzucajacego != DBNull.Value && idOdrzucajacego.ToString() != "&nbsp;")
                {
                    this.ID_ODRZUCAJACEGO = new Guid(idOdrzucajacego.ToString());
                }
                // Dates are converted through their text with the current culture, so a DateTime
                // argument round-trips via its ToString, and grid text must be in a format that
                // culture can parse.
                if (dataZaksiegowania != null && dataZaksiegowania != DBNull.Value && dataZaksiegowania.ToString() != "&nbsp;")
                {
                    this.DATA_KSIEGOWANIA = Convert.ToDateTime(dataZaksiegowania.ToString());
                }
                if (zamykajacy != null && zamykajacy != DBNull.Value && zamykajacy.ToString() != "&nbsp;")
                {
                    // Person names are copied as text, so a non-string argument is kept in its
                    // ToString form.
                    this.ZAMYKAJACY = zamykajacy.ToString();
                }
                if (akceptujacy != null && akceptujacy != DBNull.Value && akceptujacy.ToString() != "&nbsp;")
                {
                    this.AKCEPTUJACY = akceptujacy.ToString();
                }
                if (zatwierdzajacy != null && zatwierdzajacy != DBNull.Value && zatwierdzajacy.ToString() != "&nbsp;")
                {
                    this.ZATWIERDZAJACY = zatwierdzajacy.ToString();
                }
                if (odrzucajacy != null && odrzucajacy != DBNull.Value && odrzucajacy.ToString() != "&nbsp;")
                {
                    this.ODRZUCAJACY = odrzucajacy.ToString();
                }
                if (dataZamkniecia != null && dataZamkniecia != DBNull.Value && dataZamkniecia.ToString() != "&nbsp;")
                {
                    this.DATA_ZAMKNIECIA = Convert.ToDateTime(dataZamkniecia.ToString());
                }
                if (dataAkceptacji != null && dataAkceptacji != DBNull.Value && dataAkceptacji.ToString() != "&nbsp;")
                {
                    this.DATA_AKCEPTACJI = Convert.ToDateTime(dataAkceptacji.ToString());
                }
                if (dataZatwierdzenie != null && dataZatwierdzenie != DBNull.Value && dataZatwierdzenie.ToString() != "&nbsp;")
                {
                    this.DATA_ZATWIERDZENIA = Convert.ToDateTime(dataZatwierdzenie.ToString());
                }
                if (dataOdrzucenia != null && dataOdrzucenia != DBNull.Value && dataOdrzucenia.ToString() != "&nbsp;")
                {
                    this.DATA_ODRZUCENIA = Convert.ToDateTime(dataOdrzucenia.ToString());
                }
                if (idPracownika != null && idPracownika != DBNull.Value && idPracownika.ToString() != "&nbsp;")
                {
                    this.ID_PRACOWNIKA = new Guid(idPracownika.ToString());
                }
                if (menadzerska != null && menadzerska != DBNull.Value && menadzerska.ToString() != "&nbsp;")
                {
                    this.MENADZERSKA = menadzerska.ToString();
                }
                if (menadzerskaDzial != null && menadzerskaDzial != DBNull.Value && menadzerskaDzial.ToString() != "&nbsp;")
                {
                    this.MENADZERSKA_DZIALALNOSC = menadzerskaDzial.ToString();
                }
                // Only null and DBNull are skipped for year and month. Grid text "&nbsp;" would
                // reach Convert.ToInt32 and throw FormatException.
                if (rok != null && rok != DBNull.Value)
                {
                    this.ROK = Convert.ToInt32(rok);
                }
                if (miesiac != null && miesiac != DBNull.Value)
                {
                    this.MIESIAC = Convert.ToInt32(miesiac);
                }
                if (dataSprawdzenia != null && dataSprawdzenia != DBNull.Value && dataSprawdzenia.ToString() != "&nbsp;")
                {
                    this.DATA_SPRAWDZENIA = Convert.ToDateTime(dataSprawdzenia.ToString());
                }
                if (dataOdrzuceniaSpr != null && dataOdrzuceniaSpr != DBNull.Value && dataOdrzuceniaSpr.ToString() != "&nbsp;")
                {
                    this.DATA_ODRZUCENIA_SPR = Convert.ToDateTime(dataOdrzuceniaSpr.ToString());
                }
                if (sprawdzajacy != null && sprawdzajacy != DBNull.Value && sprawdzajacy.ToString() != "&nbsp;")
                {
                    this.SPRAWDZAJACY = sprawdzajacy.ToString();
                }
                // Convert.ToInt32 works on the object itself: text such as "12" is parsed, and a
                // decimal is rounded to the nearest integer with ties to even, so 6.5 gives 6 and
                // 7.5 gives 8.
                if (liczbaGodzin != null && liczbaGodzin != DBNull.Value && liczbaGodzin.ToString() != "&nbsp;")
                {
                    this.LICZBA_GODZIN = Convert.ToInt32(liczbaGodzin);
                }
                if (zatrudniaPracownikow != null && zatrudniaPracownikow != DBNull.Value && zatrudniaPracownikow.ToString() != "&nbsp;")
                {
                    this.ZATRUDNIA_PRACOWNIKOW = zatrudniaPracownikow.ToString();
                }
                if (liczbaGodzinMax != null && liczbaGodzinMax != DBNull.Value && liczbaGodzinMax.ToString() != "&nbsp;")
                {
                    this.LICZBA_GODZIN_MAX = Convert.ToInt32(liczbaGodzinMax);
                }
                if (minGodz != null && minGodz != DBNull.Value && minGodz.ToString() != "&nbsp;")
                {
                    // Convert.ToDecimal keeps the fraction, so a value such as 7.5 stays 7.5,
                    // unlike the integer counts above.
                    this.MIN_GODZ = Convert.ToDecimal(minGodz);
                }
                if (splitPayment != null && splitPayment != DBNull.Value && splitPayment.ToString() != "&nbsp;")
                {
                    // SPLIT_PAYMENT, KSEF and ZATRUDNIA_PRACOWNIKOW are kept as text and are not
                    // turned into booleans.
                    this.SPLIT_PAYMENT = splitPayment.ToString();
                }
                if (ksef != null && ksef != DBNull.Value && ksef.ToString() != "&nbsp;")
                {
                    this.KSEF = ksef.ToString();
                }
                if (numer != null && numer != DBNull.Value && numer.ToString() != "&nbsp;")
                {
                    this.NUMER = numer.ToString();
                }
            }
        }

        /// <summary>
        /// One specification component: its id is always given, while the other ids, the
        /// description, the extra-cost text and the amount may be missing.
        /// </summary>
        public class SpecyfikacjeSkladnikiSkladnik
        {
            public Guid ID_SKLADNIKA;
            public Guid ID_SKLADNIKA_SLOWNIK;
            public Guid ID_SKLADNIKA_DOD_SLOWNIK;
            public Guid ID_SPECYFIKACJI;
            public string OPIS;
            public string KOSZTY_DODATKOWE;
            public Object KWOTA;

            /// <summary>
            /// Short form that sets only the component id and ID_SKLADNIKA_SLOWNIK; every other
            /// field keeps its default.
            /// </summary>
            public SpecyfikacjeSkladnikiSkladnik(Guid idSkladnika, Object idSkladnikaSlownik)
            {
                this.ID_SKLADNIKA = idSkladnika;
                if (idSkladnikaSlownik != null && idSkladnikaSlownik != DBNull.Value && idSkladnikaSlownik.ToString() != "&nbsp;")
                {
                    this.ID_SKLADNIKA_SLOWNIK = new Guid(idSkladnikaSlownik.ToString());
                }
            }
            /// <summary>
            /// Full form: ID_SPECYFIKACJI is taken as a Guid directly, while the two optional ids
            /// go through the null, DBNull and placeholder check.
            /// </summary>
            public SpecyfikacjeSkladnikiSkladnik(Guid idSkladnika, Object idSkladnikaSlownik, Guid idSpecyfikacji, string opis, string kosztyDodatkowe, Object kwota, Object idSladnikDodSlownik)
            {
                this.ID_SKLADNIKA = idSkladnika;
                if (idSkladnikaSlownik != null && idSkladnikaSlownik != DBNull.Value && idSkladnikaSlownik.ToString() != "&nbsp;")
                {
                    this.ID_SKLADNIKA_SLOWNIK = new Guid(idSkladnikaSlownik.ToString());
                }
                this.ID_SPECYFIKACJI = idSpecyfikacji;
                // Only "&nbsp;" is filtered for the text fields; a null argument is stored as
                // null.
                if (opis != "&nbsp;")
                {
                    this.OPIS = opis;
                }
                if (kosztyDodatkowe != "&nbsp;")
                {
                    this.KOSZTY_DODATKOWE = kosztyDodatkowe;
                }
                // KWOTA is stored as the raw object, so it may hold null, DBNull, a number or
                // placeholder text, and readers must convert it themselves.
                this.KWOTA = kwota;
                if (idSladnikDodSlownik != null && idSladnikDodSlownik != DBNull.Value && idSladnikDodSlownik.ToString() != "&nbsp;")
                {
                    this.ID_SKLADNIKA_DOD_SLOWNIK = new Guid(idSladnikDodSlownik.ToString());
                }
            }
        }
    }
}
