/*
 * Turns one parsed payslip, a ListaPlacPasek.pasek, into flat string-valued objects shaped for a
 * report. PasekRpt's full constructor splits the payslip into four parts: a one-element header
 * list, a component list, a one-element payout list and a list of label/value rows for the
 * additional data. Amounts get two decimals, and most amounts equal to zero become an empty
 * string. The parameterless constructors leave PasekRpt's parts null and each list empty.
 */
namespace brineBex {
    using System;
    using System.Collections.Generic;

    /// <remarks/>
    public class PaskiRpt : List<PasekRpt>
    {
        public PaskiRpt()
        {
        }
    }

    /// <remarks/>
    public class PasekRpt
    {
        /// <remarks/>
        private PasekNaglowkiRpt naglowki;

        /// <remarks/>
        private PasekSkladnikiRpt skladniki;

        /// <remarks/>
        private PasekWyplatyRpt wyplaty;

        /// <remarks/>
        private PasekDodatkoweRpt dodatkowe;

        /// <summary>
        /// Leaves all four parts null until they are assigned through the properties.
        /// </summary>
        public PasekRpt()
        {
        }
        public PasekRpt(brineBex.ListaPlacPasek.pasek pasek,
                        bool zaswiadczenieHidden,
                        string sporzadzajacy,
                        string podpisujacy,
                        string nazwaListy)
        {
            // The header and payout lists each get exactly one element built from the matching
            // part of the payslip. sporzadzajacy, podpisujacy and nazwaListy pass unchanged into
            // the header.
            naglowki = new PasekNaglowkiRpt();
            PasekNaglowekRpt naglowek = new PasekNaglowekRpt(pasek.naglowek,
                                                             zaswiadczenieHidden,
                                                             sporzadzajacy,
                                                             podpisujacy,
                                                             nazwaListy);
            naglowki.Add(naglowek);
            // pasek.pozycje and pasek.dane_dodatkowe go straight to their list constructors, which
            // build the rows.
            skladniki = new PasekSkladnikiRpt(pasek.pozycje);
            wyplaty = new PasekWyplatyRpt();
            PasekWyplataRpt wyplata = new PasekWyplataRpt(pasek.wyplata);
            wyplaty.Add(wyplata);
            dodatkowe = new PasekDodatkoweRpt(pasek.dane_dodatkowe);
        }

        /// <remarks/>
        public PasekNaglowkiRpt Naglowki {
            get {
                return this.naglowki;
            }
            set {
                this.naglowki = value;
            }
        }

        /// <remarks/>
        public PasekSkladnikiRpt Skladniki {
            get {
                return this.skladniki;
            }
            set {
                this.skladniki = value;
            }
        }

        /// <remarks/>
        public PasekWyplatyRpt Wyplaty {
            get {
                return this.wyplaty;
            }
            set {
                this.wyplaty = value;
            }
        }

        /// <remarks/>
        public PasekDodatkoweRpt Dodatkowe {
            get {
                return this.dodatkowe;
            }
            set {
                this.dodatkowe = value;
            }
        }
    }

    /// <remarks/>
    public class PasekNaglowkiRpt : List<PasekNaglowekRpt>
    {
        public PasekNaglowkiRpt()
        {
        }
    }

    /// <remarks/>
    public class PasekNaglowekRpt
    {
        /// <remarks/>
        private string nrPrac;
        
        /// <remarks/>
        private string pracownik;
        
        /// <remarks/>
        private string nazwaJednostki;
        
        /// <remarks/>
        private string placaZasadnicza;
        
        /// <remarks/>
        private string koszty;
        
        /// <remarks/>
        private string zus;
        
        /// <remarks/>
        private bool zaswiadczenieHidden;

        /// <remarks/>
        private string sporzadzajacy;

        /// <remarks/>
        private string podpisujacy;

        /// <remarks/>
        private string nazwaListy;


        public PasekNaglowekRpt(brineBex.ListaPlacPasek.naglowek nag,
                                bool zaswiadczenieHidden,
                                string sporzadzajacy,
                                string podpisujacy,
                                string nazwaListy)
        {
            // nr_prac is trimmed of surrounding whitespace. A null nr_prac, pracownik, koszty or
            // zus on nag would throw a NullReferenceException in this constructor.
            nrPrac = nag.nr_prac.Trim();
            // Surname first, then first name, separated by one space.
            pracownik = nag.pracownik.nazwisko + " " + nag.pracownik.imie;
            nazwaJednostki = nag.nazwa_jednostki;
            // Two fixed decimals with the current culture's decimal mark, e.g. 3500 becomes
            // 3500.00 under a dot culture. Unlike the payout and additional amounts, zero still
            // prints as 0.00.
            placaZasadnicza = nag.placa_zasadnicza.ToString("0.00");
            // The monthly and yearly values are joined as month / year, e.g. 250 and 3000 give 250
            // / 3000. The zus line below uses the same format.
            koszty = nag.koszty.miesiac.ToString() + " / " + nag.koszty.rok.ToString();
            zus = nag.zus.miesiac.ToString() + " / " + nag.zus.rok.ToString();
            this.zaswiadczenieHidden = zaswiadczenieHidden;
            this.sporzadzajacy = sporzadzajacy;
            this.podpisujacy = podpisujacy;
            this.nazwaListy = nazwaListy;
        }

        /// <remarks/>
        public string NrPrac {
            get {
                return this.nrPrac;
            }
            set {
                this.nrPrac = value;
            }
        }

        /// <remarks/>
        public string Pracownik {
            get {
                return this.pracownik;
            }
            set {
                this.pracownik = value;
            }
        }

        /// <remarks/>
        public string NazwaJednostki {
            get {
                return this.nazwaJednostki;
            }
            set {
                this.nazwaJednostki = value;
            }
        }

        /// <remarks/>
        public string PlacaZasadnicza {
            get {
                return this.placaZasadnicza;
            }
            set {
                this.placaZasadnicza = value;
            }
        }

        /// <remarks/>
        public string Koszty {
            get {
                return this.koszty;
            }
            set {
                this.koszty = value;
            }
        }

        /// <remarks/>
        public string Zus {
            get {
                return this.zus;
            }
            set {
                this.zus = value;
            }
        }

        /// <remarks/>
        public bool ZaswiadczenieHidden {
            get {
                return this.zaswiadczenieHidden;
            }
            set {
                this.zaswiadczenieHidden = value;
            }
        }

        /// <remarks/>
        public string Sporzadzajacy {
            get {
                return this.sporzadzajacy;
            }
            set {
                this.sporzadzajacy = value;
            }
        }

        /// <remarks/>
        public string Podpisujacy {
            get {
                return this.podpisujacy;
            }
            set {
                this.podpisujacy = value;
            }
        }

        /// <remarks/>
        public string NazwaListy {
            get {
                return this.nazwaListy;
            }
            set {
                this.nazwaListy = value;
            }
        }
    }

    /// <remarks/>
    public class PasekWyplatyRpt : List<PasekWyplataRpt>
    {
        public PasekWyplatyRpt()
        {
        }
    }

    /// <remarks/>
    public class PasekWyplataRpt
    {
        /// <remarks/>
        private string rachunek;

        /// <remarks/>
        private string gotowka;

        /// <remarks/>
        private string przelew;

        public PasekWyplataRpt(brineBex.ListaPlacPasek.wyplata wyp)
        {
            // The account text is copied as is. Each amount is blank when exactly zero and
            // otherwise has two decimals, e.g. a gotowka of 0 gives an empty string and a przelew
            // of 1234.5 gives 1234.50.
            rachunek = wyp.rachunek;
            if (wyp.gotowka != 0) gotowka = wyp.gotowka.ToString("0.00"); else gotowka = "";
            if (wyp.przelew != 0) przelew = wyp.przelew.ToString("0.00"); else przelew = "";
        }
        
        /// <remarks/>
        public string Rachunek
        {
            get
            {
                return this.rachunek;
            }
            set
            {
                this.rachunek = value;
            }
        }
        
        /// <remarks/>
        public string Gotowka
        {
            get
            {
                return this.gotowka;
            }
            set
            {
                this.gotowka = value;
            }
        }
        
        /// <remarks/>
        public string Przelew
        {
            get
            {
                return this.przelew;
            }
            set
            {
                this.przelew = value;
            }
        }
    }

    /// <remarks/>
    public class PasekDodatkoweRpt : List<PasekDodatkoweWierszRpt>
    {
        /// <summary>
        /// Starts with no rows.
        /// </summary>
        public PasekDodatkoweRpt()
        {
        }

        /// <summary>
        /// Builds the additional-data rows in a fixed order, each with up to four label/value
        /// pairs. Rows 1, 2, 3 and 7 are always added. Row 1a, row 4 and the pair 5 and 6 are
        /// optional, so the list holds between four and eight rows.
        /// </summary>
        public PasekDodatkoweRpt(brineBex.ListaPlacPasek.dane_dodatkowe dod)
        {
            PasekDodatkoweWierszRpt wiersz1 = new PasekDodatkoweWierszRpt();
            // The row is added before its fields are set. The list holds the object reference, so
            // the later assignments still show in the list.
            this.Add(wiersz1);
            wiersz1.NazwaSkladnika1 = "Podst. podatku:";
            // Same pattern for each amount below: blank when exactly zero, otherwise two decimals
            // in the current culture.
            if (dod.podstawa_podatku != 0) wiersz1.WartoscSkladnika1 = dod.podstawa_podatku.ToString("0.00"); else wiersz1.WartoscSkladnika1 = "";
            wiersz1.NazwaSkladnika2 = "Koszty uzyskania:";
            if (dod.koszty_uzyskania != 0) wiersz1.WartoscSkladnika2 = dod.koszty_uzyskania.ToString("0.00"); else wiersz1.WartoscSkladnika2 = "";
            wiersz1.NazwaSkladnika3 = "Ulga w podatku:";
            if (dod.ulga_w_podatku != 0) wiersz1.WartoscSkladnika3 = dod.ulga_w_podatku.ToString("0.00"); else wiersz1.WartoscSkladnika3 = "";
            wiersz1.NazwaSkladnika4 = "Procent. podatku:";
            // The tax percentage is always formatted, so zero shows as 0.00 rather than blank.
            wiersz1.WartoscSkladnika4 = dod.procent_podatku.ToString("0.00");

            // This extra row appears only when this relief is non-zero, and its remaining three
            // pairs stay unset.
            if (dod.ulga_klasy_sredniej != 0)
            {
                PasekDodatkoweWierszRpt wiersz1a = new PasekDodatkoweWierszRpt();
                this.Add(wiersz1a);
                wiersz1a.NazwaSkladnika1 = "Ulga klasy średniej:";
                if (dod.ulga_klasy_sredniej != 0) wiersz1a.WartoscSkladnika1 = dod.ulga_klasy_sredniej.ToString("0.00"); else wiersz1a.WartoscSkladnika1 = "";
            }

            PasekDodatkoweWierszRpt wiersz2 = new PasekDodatkoweWierszRpt();
            this.Add(wiersz2);
            wiersz2.NazwaSkladnika1 = "Podst. ubez. em. i rent.:";
            // The four insurance bases fill all four pairs of the second row.
            if (dod.podstawa_uer != 0) wiersz2.WartoscSkladnika1 = dod.podstawa_uer.ToString("0.00"); else wiersz2.WartoscSkladnika1 = "";
            wiersz2.NazwaSkladnika2 = "Podst. ubez. chorob.:";
            if (dod.podstawa_uc != 0) wiersz2.WartoscSkladnika2 = dod.podstawa_uc.ToString("0.00"); else wiersz2.WartoscSkladnika2 = "";
            wiersz2.NazwaSkladnika3 = "Podst. ubez. wypad.:";
            if (dod.podstawa_uw != 0) wiersz2.WartoscSkladnika3 = dod.podstawa_uw.ToString("0.00"); else wiersz2.WartoscSkladnika3 = "";
            wiersz2.NazwaSkladnika4 = "Podst. ubez. zdrow.:";
            if (dod.podstawa_uz != 0) wiersz2.WartoscSkladnika4 = dod.podstawa_uz.ToString("0.00"); else wiersz2.WartoscSkladnika4 = "";

            PasekDodatkoweWierszRpt wiersz3 = new PasekDodatkoweWierszRpt();
            this.Add(wiersz3);
            // The first pair is a section label only; its value stays unset.
            wiersz3.NazwaSkladnika1 = "Składki finansowane przez płatnika:";
            wiersz3.NazwaSkladnika2 = "Emerytalna:";
            if (dod.platnik_skladka_emerytalna != 0) wiersz3.WartoscSkladnika2 = dod.platnik_skladka_emerytalna.ToString("0.00"); else wiersz3.WartoscSkladnika2 = "";
            wiersz3.NazwaSkladnika3 = "Rentowa:";
            if (dod.platnik_skladka_rentowa != 0) wiersz3.WartoscSkladnika3 = dod.platnik_skladka_rentowa.ToString("0.00"); else wiersz3.WartoscSkladnika3 = "";
            wiersz3.NazwaSkladnika4 = "Wypadkowa:";
            if (dod.platnik_skladka_wypadkowa != 0) wiersz3.WartoscSkladnika4 = dod.platnik_skladka_wypadkowa.ToString("0.00"); else wiersz3.WartoscSkladnika4 = "";

            // Only the FEP amount and the two PPK amounts decide whether this row exists. A
            // non-zero platnik_podstawa_ppk alone does not add it, but once the row exists that
            // base is shown.
            if (dod.platnik_fep != 0 || dod.platnik_ppk_pods != 0 || dod.platnik_ppk_dod != 0)
            {
                PasekDodatkoweWierszRpt wiersz4 = new PasekDodatkoweWierszRpt();
                this.Add(wiersz4);
                wiersz4.NazwaSkladnika1 = "Podstawa PPK:";
                if (dod.platnik_podstawa_ppk != 0) wiersz4.WartoscSkladnika1 = dod.platnik_podstawa_ppk.ToString("0.00"); else wiersz4.WartoscSkladnika1 = "";
                wiersz4.NazwaSkladnika2 = "PPK podst.:";
                if (dod.platnik_ppk_pods != 0) wiersz4.WartoscSkladnika2 = dod.platnik_ppk_pods.ToString("0.00"); else wiersz4.WartoscSkladnika2 = "";
                wiersz4.NazwaSkladnika3 = "PPK dod.:";
                if (dod.platnik_ppk_dod != 0) wiersz4.WartoscSkladnika3 = dod.platnik_ppk_dod.ToString("0.00"); else wiersz4.WartoscSkladnika3 = "";
                wiersz4.NazwaSkladnika4 = "FEP:";
                if (dod.platnik_fep != 0) wiersz4.WartoscSkladnika4 = dod.platnik_fep.ToString("0.00"); else wiersz4.WartoscSkladnika4 = "";
            }

            // Rows 5 and 6 are added together when any of the five budget values is non-zero. For
            // example, only budzet_skladka_zdrowotna at 12.00 adds both rows, with 12.00 in the
            // Zdrowotna pair and blanks in the others.
            if (dod.budzet_podstawa_ser != 0 ||
                dod.budzet_podstawa_sz != 0 ||
                dod.budzet_skladka_emerytalna != 0 ||
                dod.budzet_skladka_rentowa != 0 ||
                dod.budzet_skladka_zdrowotna != 0)
            {
                PasekDodatkoweWierszRpt wiersz5 = new PasekDodatkoweWierszRpt();
                Add(wiersz5);
                wiersz5.NazwaSkladnika1 = "Składki finansowane przez budżet:";
                wiersz5.NazwaSkladnika2 = "Podst. składki em.-rent.:";
                if (dod.budzet_podstawa_ser != 0) wiersz5.WartoscSkladnika2 = dod.budzet_podstawa_ser.ToString("0.00"); else wiersz5.WartoscSkladnika2 = "";
                wiersz5.NazwaSkladnika3 = "Podst. składki zdrowotnej:";
                if (dod.budzet_podstawa_sz != 0) wiersz5.WartoscSkladnika3 = dod.budzet_podstawa_sz.ToString("0.00"); else wiersz5.WartoscSkladnika3 = "";

                // The second budget row holds only three pairs; its fourth pair stays unset.
                PasekDodatkoweWierszRpt wiersz6 = new PasekDodatkoweWierszRpt();
                this.Add(wiersz6);
                wiersz6.NazwaSkladnika1 = "Emerytalna:";
                if (dod.budzet_skladka_emerytalna != 0) wiersz6.WartoscSkladnika1 = dod.budzet_skladka_emerytalna.ToString("0.00"); else wiersz6.WartoscSkladnika1 = "";
                wiersz6.NazwaSkladnika2 = "Rentowa:";
                if (dod.budzet_skladka_rentowa != 0) wiersz6.WartoscSkladnika2 = dod.budzet_skladka_rentowa.ToString("0.00"); else wiersz6.WartoscSkladnika2 = "";
                wiersz6.NazwaSkladnika3 = "Zdrowotna:";
                if (dod.budzet_skladka_zdrowotna != 0) wiersz6.WartoscSkladnika3 = dod.budzet_skladka_zdrowotna.ToString("0.00"); else wiersz6.WartoscSkladnika3 = "";
            }

            PasekDodatkoweWierszRpt wiersz7 = new PasekDodatkoweWierszRpt();
            this.Add(wiersz7);
            wiersz7.NazwaSkladnika1 = "NIP płatnika:";
            // The identifier texts are copied without formatting or blank substitution, so a null
            // source value stays null in the row.
            wiersz7.WartoscSkladnika1 = dod.platnik_nip;
            wiersz7.NazwaSkladnika2 = "Pesel ubezpieczonego:";
            wiersz7.WartoscSkladnika2 = dod.pracownik_pesel;
            wiersz7.NazwaSkladnika3 = "NFZ:";
            wiersz7.WartoscSkladnika3 = dod.oddzial_nfz;
            wiersz7.NazwaSkladnika4 = "Składka zdrowotna:";
            // The health contribution paid by the payer closes the last row, blank when zero.
            if (dod.platnik_skladka_zdrowotna != 0) wiersz7.WartoscSkladnika4 = dod.platnik_skladka_zdrowotna.ToString("0.00"); else wiersz7.WartoscSkladnika4 = "";
        }
    }
}
