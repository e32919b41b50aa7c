using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Mail;


using KOLKAP = GardaRia.KOLKaP;

namespace GardaRia.KOLKaP.Class.Ocena
{
    /// <summary>
    /// Appraisal grid row, built entirely from one GridView DataKey. Every column read below must
    /// be in DataKeyNames.
    /// </summary>
    public class OcenaRow
    {
        /// <summary>
        /// ID oceny(KTH)
        /// </summary>
        public Guid ID_OCENY;

        /// <summary>
        /// ID_KHT_ALT oceny, ID arkusza, który został stworzony przez przełożonego podczas zmian 
        /// </summary>
        public Guid? ID_ARKUSZA;

        /// <summary>
        /// ID pracownika dla którego oceniany jest okres
        /// </summary>
        public Guid ID_PRACOWNIKA;

        /// <summary>
        /// Okres, za który przeprowadzana jest ocena
        /// </summary>
        public string OKRES;

        /// <summary>
        /// Rok w którym dodano ocenę
        /// </summary>
        public int ROK;

        /// <summary>
        /// Miesiąc w którym dodano arkusz oceny
        /// </summary>
        public int MIESIAC;

        /// <summary>
        /// Status oceny
        /// </summary>
        public string STATUS;

        /// <summary>
        /// Status arkusza oceny jako tekst
        /// </summary>
        public string STATUS_NAZWA;

        /// <summary>
        /// Imię oceniamego:
        /// </summary>
        public string IMIE;

        /// <summary>
        /// Nazwisko oceniamego:
        /// </summary>
        public string NAZWISKO;

        /// <summary>
        /// Jednostka z MPZ
        /// </summary>
        public string JEDNOSTKA;

        /// <summary>
        /// Stanowisko z MPZ
        /// </summary>
        public string STANOWISKO;

        /// <summary>
        /// Nazwa arkusza:
        /// </summary>
        public string NAZWA_ARKUSZA;

        /// <summary>
        /// Prawo uprawnienia do oceny
        /// </summary>
        public string PRAWO_OCENY;

        /// <summary>
        /// Prawo uprawnienia do samooceny (w praktyce dostaną wszyscy)
        /// </summary>
        public string PRAWO_SAMOOCENY;

        /// <summary>
        /// Oznacza, że przeliczenie z grup na wagi zostało dokonane -> odczyt z tabeli OCENY_WAGA
        /// </summary>
        public string WLASNA;

        /// <summary>
        /// Mnożnik oceny przypisany do stanowiska w MPZ, pełni nowa funkcję procentu premii. Przypisanie następuje z tabeli OCENY_MNOZNIK
        /// </summary>
        public decimal? MNOZNIK_OCENY;
        /// <summary>
        /// Id stanowiska pracownika w MPZ
        /// </summary>
        public Guid ID_STANOWISKA;

        /// <summary>
        /// wartość EPSILON dla stanowiska, nowa funkcja: określa Pmin
        /// </summary>
        public decimal EPSILON;


        /// <summary>
        /// Wartość oceny
        /// </summary>
        public decimal? OCENA;

        /// <summary>
        /// Wartość oceny niepomniejszonej
        /// </summary>
        public decimal? OCENA_NIEPOMNIEJSZONA;

        /// <summary>
        /// Wartość samooceny
        /// </summary>
        public decimal? SAMOOCENA;

        /// <summary>
        /// Wartość samooceny niepomniejszonej
        /// </summary>
        public decimal? SAMOOCENA_NIEPOMNIEJSZONA;

        /// <summary>
        /// ID MPZ pracownika
        /// </summary>
        public Guid ID_MPZ;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="dataKey">Klucz danych</param>
        public OcenaRow(DataKey dataKey)
        {
            // The Guid casts here and for ID_STANOWISKA and ID_MPZ throw if the column is DBNull.
            ID_OCENY = (Guid)dataKey.Values["ID_OCENY"];
            ID_PRACOWNIKA = (Guid)dataKey.Values["ID_PRACOWNIKA"];
            // The text columns use ToString(), so DBNull becomes "". Only a null value throws.
            OKRES = dataKey.Values["OKRES"].ToString();
            STATUS = dataKey.Values["STATUS"].ToString();
            STATUS_NAZWA = dataKey.Values["STATUS_NAZWA"].ToString();
            IMIE = dataKey.Values["IMIE"].ToString();
            NAZWISKO = dataKey.Values["NAZWISKO"].ToString();
            JEDNOSTKA = dataKey.Values["JEDNOSTKA"].ToString();
            STANOWISKO = dataKey.Values["STANOWISKO"].ToString();
            NAZWA_ARKUSZA = dataKey.Values["NAZWA_ARKUSZA"].ToString();

            // ID_ARKUSZA is the only Guid checked for DBNull, because a sheet may not exist yet.
            if (dataKey.Values["ID_ARKUSZA"] != DBNull.Value)
            {
                ID_ARKUSZA = (Guid)dataKey.Values["ID_ARKUSZA"];
            }
            else
            {
                ID_ARKUSZA = null;
            }

            PRAWO_OCENY = dataKey.Values["PRAWO_OCENY"].ToString();
            PRAWO_SAMOOCENY = dataKey.Values["PRAWO_SAMOOCENY"].ToString();
            WLASNA = dataKey.Values["WLASNA"].ToString();
           
            // rok i miesiąc
            ROK = Convert.ToInt32(dataKey.Values["ROK"].ToString());
            // Parsing via ToString means DBNull becomes "", and Convert.ToInt32("") throws
            // FormatException. Non-integer text also throws.
            MIESIAC = Convert.ToInt32(dataKey.Values["MIESIAC"].ToString());

            //mnożnik
            if (dataKey.Values["MNOZNIK_OCENY"] is decimal)
            {
                // The type test rather than a DBNull test means any non-decimal value, for example
                // a double column or DBNull, becomes null instead of throwing.
                MNOZNIK_OCENY = (decimal)dataKey.Values["MNOZNIK_OCENY"];
            }
            else
            {
                MNOZNIK_OCENY = null;
            }

            // EPSILON just below is cast directly with no DBNull check, so a NULL epsilon throws
            // InvalidCastException.
            ID_STANOWISKA = (Guid)dataKey.Values["ID_STANOWISKA"];

            // epsilon
            EPSILON = (decimal)dataKey.Values["EPSILON"];

            // ocena
            if (dataKey.Values["OCENA"] != DBNull.Value)
            {
                // Unlike MNOZNIK_OCENY, the score columns are checked only for DBNull. A
                // non-decimal boxed value still throws.
                OCENA = (decimal)dataKey.Values["OCENA"];
            }
            else
            {
                OCENA = null;
            }

            // ocena niepomniejszona
            if (dataKey.Values["OCENA_NIEPOMNIEJSZONA"] != DBNull.Value)
            {
                OCENA_NIEPOMNIEJSZONA = (decimal)dataKey.Values["OCENA_NIEPOMNIEJSZONA"];
            }
            else
            {
                OCENA_NIEPOMNIEJSZONA = null;
            }

            // samoocena
            if (dataKey.Values["SAMOOCENA"] != DBNull.Value)
            {
                SAMOOCENA = (decimal)dataKey.Values["SAMOOCENA"];
            }
            else
            {
                SAMOOCENA = null;
            }

            // samoocena niepomniejszona
            if (dataKey.Values["SAMOOCENA_NIEPOMNIEJSZONA"] != DBNull.Value)
            {
                // Together the four nullable scores let null mean "not yet scored" as distinct
                // from 0.
                SAMOOCENA_NIEPOMNIEJSZONA = (decimal)dataKey.Values["SAMOOCENA_NIEPOMNIEJSZONA"];
            }
            else
            {
                SAMOOCENA_NIEPOMNIEJSZONA = null;
            }

            ID_MPZ = (Guid)dataKey.Values["ID_MPZ"];
        }
    }

    /// <summary>
    /// Wineta przechowuje informacje o 
    /// wadze danego wiedzy w arkuszu
    /// </summary>
    public class OcenaWaga
    {
        /// <summary>
        /// Id wagi, żebyśmy potem wiedzeli której zmieniamy
        /// </summary>
        string idWagi;

        /// <summary>
        /// Opis wiedzy
        /// </summary>
        string opis;

        /// <summary>
        /// Waga wiedzy
        /// </summary>
        decimal waga;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="idWagi">Id wiedzy</param>
        /// <param name="opis">Opis wiedzy</param>
        /// <param name="waga">Waga wiedzy podana w arkuszu</param>
        public OcenaWaga(string idWagi, string opis, decimal waga)
        {
            // Stores the values without validation. The weight is kept as a decimal exactly as it
            // appears in the sheet.
            this.idWagi = idWagi;
            this.opis = opis;
            this.waga = waga;
        }

        /// <summary>
        /// Id wiedzy
        /// </summary>
        public string IdWagi
        {
            get { return idWagi; }
            set { idWagi = value; }
        }

        /// <summary>
        /// Opis wiedzy
        /// </summary>
        public string Opis
        {
            get { return opis; }
            set { opis = value; }
        }
        /// <summary>
        /// Waga
        /// </summary>
        public decimal Waga
        {
            get { return waga; }
            set { waga = value; }
        }
    }

    /// <summary>
    /// Klas powinna przechowywać informację o idKryterium oraz o przypisanych do niego na danym stanowisku arkuszy
    /// </summary>
    public class OcenaKryteriumWagi
    {
        /// <summary>
        /// Lista arkuszy
        /// </summary>
        List<OcenaWaga> wagi;

        /// <summary>
        /// Id kryterium
        /// </summary>
        string idKryterium;

        /// <summary>
        /// Informacja o tym czy kryterium
        /// jest pomniejszane
        /// </summary>
        bool niepomniejszane;

        /// <summary>
        /// Procent premii, która pracownirk może zdobyć
        /// od puli premii z
        /// </summary>
        decimal premiaProcent;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="idKryterium">Id Kryterium</param>
        public OcenaKryteriumWagi(string idKryterium, bool niepomniejszane)
        {
            // Starts with an empty, non-null weight list and a premium percent of 0.
            this.idKryterium = idKryterium;
            wagi = new List<OcenaWaga>();

            this.niepomniejszane = niepomniejszane;
            // The value 0 means no premium until PremiaProcent is set.
            premiaProcent = 0;
        }

        /// <summary>
        /// The setter replaces the whole list and accepts null, so readers cannot assume Wagi is
        /// non-null after assignment.
        /// </summary>
        public List<OcenaWaga> Wagi
        {
            get { return wagi; }
            set { this.wagi = value; }
        }

        /// <summary>
        /// Id kryterium
        /// </summary>
        public string IdKryterium
        {
            get { return idKryterium; }
            set { this.idKryterium = value; }
        }

        /// <summary>
        /// Informacja o tym
        /// czy kryterium jest
        /// pomniejszone
        /// </summary>
        public bool Niepomniejszane
        {
            get { return niepomniejszane; }
            set { niepomniejszane = value; }
        }

        /// <summary>
        /// Premia procentowa, jaką 
        /// mozna zdobyć
        /// </summary>
        public decimal PremiaProcent
        {
            get { return premiaProcent; }
            set { premiaProcent = value; }
        }
    }

    /// <summary>
    /// Przechowuje informację o wagach
    /// Kryterium przypisanych do PWK
    /// </summary>
    public class OcenaKryteriaWagi : List<OcenaKryteriumWagi>
    {
        #region Konstruktory

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public OcenaKryteriaWagi()
            : base()
        {

        }

        #endregion
    }
}
