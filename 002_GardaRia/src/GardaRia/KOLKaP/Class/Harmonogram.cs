using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Opisuje operacje na dany z harmonogramu
    /// </summary>
    public class Harmonogram
    {
        #region Konstruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Harmonogram()
        {
        }
        #endregion

        #region Klasa HarmonogramRow

        /// <summary>
        /// Reprezentuje wiersz z tabeli harmonogramu
        /// </summary>
        public class HarmonogramRow
        {

            /// <summary>
            /// ID pozycji
            /// </summary>
            public Guid ID_POZYCJI;

            /// <summary>
            /// Godzina rozpoczecia
            /// </summary>
            public DateTime GODZINA_ROZPOCZECIA;

            /// <summary>
            /// Godzina zakonczenia
            /// </summary>
            public DateTime GODZINA_ZAKONCZENIA;

            /// <summary>
            /// Czy 1)tak 2)nie
            /// </summary>
            public string DZIEN_WOLNY;

            /// <summary>
            /// Czy to dzien wolny - swieto
            /// </summary>
            public string SWIETO;

            /// <summary>
            /// ID rodzaju dnia wolnego
            /// </summary>
            public Guid ID_RODZAJU_DNIA_WOLNEGO;

            /// <summary>
            /// Kod rodzaju dnia wolnego
            /// </summary>
            public string KOD_DNIA_WOLNEGO;

            /// <summary>
            /// Nazwa rodzaju dnia wolnego
            /// </summary>
            public string NAZWA_DNIA_WOLNEGO;

            #region CONSTRUCTOR

            /// <summary>
            /// Konstruktor klasy
            /// </summary>
            public HarmonogramRow(TableCellCollection gridRow)
            {

                // Cells are read by fixed position, so the grid's column order must match these
                // indexes; columns 6 and 9 are skipped. GridView renders an empty cell as
                // "&nbsp;", and such a cell leaves the field at its default value.
                if (gridRow[3].Text != "&nbsp;")
                    ID_POZYCJI =new Guid(gridRow[3].Text);
                if (gridRow[4].Text != "&nbsp;")
                    GODZINA_ROZPOCZECIA = Convert.ToDateTime(gridRow[4].Text);
                if (gridRow[5].Text != "&nbsp;")
                    GODZINA_ZAKONCZENIA = Convert.ToDateTime(gridRow[5].Text);
                if (gridRow[7].Text != "&nbsp;")
                    DZIEN_WOLNY = gridRow[7].Text;
                if (gridRow[8].Text != "&nbsp;")
                    SWIETO = gridRow[8].Text;
                // A non-placeholder cell that is not a valid Guid throws FormatException and stops
                // building the whole row.
                if (gridRow[10].Text != "&nbsp;")
                    ID_RODZAJU_DNIA_WOLNEGO =new Guid(gridRow[10].Text);
                if (gridRow[11].Text != "&nbsp;")
                    KOD_DNIA_WOLNEGO = gridRow[11].Text;
                if (gridRow[12].Text != "&nbsp;")
                    NAZWA_DNIA_WOLNEGO = gridRow[12].Text;

            }
            #endregion CONSTRUCTOR
        }
        #endregion Klasa HarmonogramRow

        #region Klasa AbsencjeRow

        /// <summary>
        /// Reprezentuje wiersz z tabeli absencji
        /// </summary>
        public class AbsencjeRow
        {

            /// <summary>
            /// ID absencji
            /// </summary>
            public Guid ID_ABSENCJI;

            /// <summary>
            /// Id pozycji slownika absencji
            /// </summary>
            public Guid ID_ABSENCJI_SLOWNIK;

            /// <summary>
            /// Id przerwy
            /// </summary>
            public Guid ID_SWIADCZENIA_PRZERWY;

            /// <summary>
            /// Data od
            /// </summary>
            public DateTime DATA_OD;

            /// <summary>
            /// Data do
            /// </summary>
            public DateTime DATA_DO;

            /// <summary>
            /// Rodzaj absencji
            /// </summary>
            public string RODZAJ_ABSENCJI;

            /// <summary>
            /// Seria_Nr zwolnienia
            /// </summary>
            public string SERIA_NR_ZWOLNIENIA;

            /// <summary>
            /// Czy zwolnienie z lekarza
            /// </summary>
            public string ZWOLNIENIE_LEK;

            /// <summary>
            /// Czy urlop
            /// </summary>
            public string URLOP;

            /// <summary>
            /// kod - nazwa przerwy
            /// </summary>
            public string KOD_NAZWA_PRZERWY;

            /// <summary>
            /// Czy absencja została anulowana
            /// </summary>
            public string ANULOWANA;

            /// <summary>
            /// Id przerwy
            /// </summary>
            public Guid ID_ZWOLNIENIA;

            /// <summary>
            /// Nr zwolnienia
            /// </summary>
            public string NR_ZWOLNIENIA;

            /// <summary>
            /// Zaklad
            /// </summary>
            public string ZAKLAD;

            /// <summary>
            /// Rodzaj numeru id
            /// </summary>
            public string RODZAJ_NUMERU_ID;

            /// <summary>
            /// Numer ID
            /// </summary>
            public string NUMER_ID;

            /// <summary>
            /// Data od zwolnienia
            /// </summary>
            public DateTime DATA_OD_ZWL;

            /// <summary>
            /// Data do zwolnienia
            /// </summary>
            public DateTime DATA_DO_ZWL;

            /// <summary>
            /// Liczba dni
            /// </summary>
            public int LICZBA_DNI;

            /// <summary>
            /// Liczba dni ze szpitalem
            /// </summary>
            public int LICZBA_DNI_SZPITAL;

            /// <summary>
            /// Wskazanie 1
            /// </summary>
            public string WSKAZANIA_1;

            /// <summary>
            /// Wskazanie 2
            /// </summary>
            public string WSKAZANIA_2;

            /// <summary>
            /// Wskazanie 3
            /// </summary>
            public string WSKAZANIA_3;

            /// <summary>
            /// Wskazanie 4
            /// </summary>
            public string WSKAZANIA_4;

            /// <summary>
            /// Wskazanie 5
            /// </summary>
            public string WSKAZANIA_5;

            /// <summary>
            /// Nr statystyczny
            /// </summary>
            public string NR_STATYSTYCZNY;

            /// <summary>
            /// Pokrewienstwo
            /// </summary>
            public string POKREWIENSTWO;

            /// <summary>
            /// Data urodzenia podopiecznego
            /// </summary>
            public DateTime DATA_UR_PODOP;

            /// <summary>
            /// Imie lekarza
            /// </summary>
            public string IMIE_LEK;

            /// <summary>
            /// Nazwisko lekarza
            /// </summary>
            public string NAZWISKO_LEK;

            /// <summary>
            /// ID lekarza
            /// </summary>
            public string ID_LEK;

            /// <summary>
            /// Nip zakladu
            /// </summary>
            public string NIP_ZOZ;

            /// <summary>
            /// Seria zwolnienia
            /// </summary>
            public string SERIA_ZWOLNIENIA;

            /// <summary>
            /// Data wystawienia zwolnienia
            /// </summary>
            public DateTime DATA_WYSTAWIENIA;

            #region CONSTRUCTOR

            /// <summary>
            /// Konstruktor klasy
            /// </summary>
            public AbsencjeRow(TableCellCollection gridRow)
            {

                // Expects at least 38 cells in this fixed order; columns 6 and earlier, apart from
                // 3 to 5, are not read. Any missing trailing column throws
                // ArgumentOutOfRangeException.
                if (gridRow[3].Text != "&nbsp;")
                    ID_ABSENCJI =new Guid(gridRow[3].Text);
                if (gridRow[4].Text != "&nbsp;")
                    DATA_OD = Convert.ToDateTime(gridRow[4].Text);
                if (gridRow[5].Text != "&nbsp;")
                    DATA_DO = Convert.ToDateTime(gridRow[5].Text);
                if (gridRow[7].Text != "&nbsp;")
                    RODZAJ_ABSENCJI = gridRow[7].Text;
                if (gridRow[8].Text != "&nbsp;")
                    SERIA_NR_ZWOLNIENIA = gridRow[8].Text;
                if (gridRow[9].Text != "&nbsp;")
                    ZWOLNIENIE_LEK = gridRow[9].Text;
                if (gridRow[10].Text != "&nbsp;")
                    URLOP = gridRow[10].Text;
                if (gridRow[11].Text != "&nbsp;")
                    KOD_NAZWA_PRZERWY = gridRow[11].Text;
                if (gridRow[12].Text != "&nbsp;")
                    ANULOWANA = gridRow[12].Text;
                if (gridRow[13].Text != "&nbsp;")
                    ID_ABSENCJI_SLOWNIK =new Guid(gridRow[13].Text);
                if (gridRow[14].Text != "&nbsp;")
                    ID_SWIADCZENIA_PRZERWY =new Guid(gridRow[14].Text);
                if (gridRow[15].Text != "&nbsp;")
                    ID_ZWOLNIENIA =new Guid(gridRow[15].Text);
                if (gridRow[16].Text != "&nbsp;")
                    NR_ZWOLNIENIA = gridRow[16].Text;
                if (gridRow[17].Text != "&nbsp;")
                    ZAKLAD = gridRow[17].Text;
                if (gridRow[18].Text != "&nbsp;")
                    RODZAJ_NUMERU_ID = gridRow[18].Text;
                if (gridRow[19].Text != "&nbsp;")
                    NUMER_ID = gridRow[19].Text;
                if (gridRow[20].Text != "&nbsp;")
                    DATA_OD_ZWL = Convert.ToDateTime(gridRow[20].Text);
                if (gridRow[21].Text != "&nbsp;")
                    DATA_DO_ZWL = Convert.ToDateTime(gridRow[21].Text);
                // A day count cell holding non-integer text throws FormatException; an empty cell
                // leaves the count at 0.
                if (gridRow[22].Text != "&nbsp;")
                    LICZBA_DNI = Convert.ToInt32(gridRow[22].Text);
                if (gridRow[23].Text != "&nbsp;")
                    LICZBA_DNI_SZPITAL = Convert.ToInt32(gridRow[23].Text);
                if (gridRow[24].Text != "&nbsp;")
                    WSKAZANIA_1 = gridRow[24].Text;
                if (gridRow[25].Text != "&nbsp;")
                    WSKAZANIA_2 = gridRow[25].Text;
                if (gridRow[26].Text != "&nbsp;")
                    WSKAZANIA_3 = gridRow[26].Text;
                if (gridRow[27].Text != "&nbsp;")
                    WSKAZANIA_4 = gridRow[27].Text;
                if (gridRow[28].Text != "&nbsp;")
                    WSKAZANIA_5 = gridRow[28].Text;
                if (gridRow[29].Text != "&nbsp;")
                    NR_STATYSTYCZNY = gridRow[29].Text;
                if (gridRow[30].Text != "&nbsp;")
                    POKREWIENSTWO = gridRow[30].Text;
                // Dates left empty stay at DateTime.MinValue, so callers must treat that value as
                // no date.
                if (gridRow[31].Text != "&nbsp;")
                    DATA_UR_PODOP = Convert.ToDateTime(gridRow[31].Text);
                if (gridRow[32].Text != "&nbsp;")
                    IMIE_LEK = gridRow[32].Text;
                if (gridRow[33].Text != "&nbsp;")
                    NAZWISKO_LEK = gridRow[33].Text;
                if (gridRow[34].Text != "&nbsp;")
                    ID_LEK = gridRow[34].Text;
                if (gridRow[35].Text != "&nbsp;")
                    NIP_ZOZ = gridRow[35].Text;
                if (gridRow[36].Text != "&nbsp;")
                    SERIA_ZWOLNIENIA = gridRow[36].Text;
                if (gridRow[37].Text != "&nbsp;")
                    DATA_WYSTAWIENIA = Convert.ToDateTime(gridRow[37].Text);

            }
            #endregion CONSTRUCTOR
        }
        #endregion Klasa AbsencjeRow


        #region Klasa GodzinyRow

        /// <summary>
        /// Reprezentuje wiersz z tabeli godzin
        /// </summary>
        public class GodzinyRow
        {

            /// <summary>
            /// ID godziny
            /// </summary>
            public Guid ID_GODZINY;

            /// <summary>
            /// Id pozycji slownika godzin
            /// </summary>
            public Guid ID_GODZINY_SLOWNIK;

            /// <summary>
            /// Data od
            /// </summary>
            public DateTime DATA_OD;

            /// <summary>
            /// Data do
            /// </summary>
            public DateTime DATA_DO;

            /// <summary>
            /// kod
            /// </summary>
            public string KOD;

            /// <summary>
            /// Nazwa
            /// </summary>
            public string NAZWA;

            #region CONSTRUCTOR

            /// <summary>
            /// Konstruktor klasy
            /// </summary>
            public GodzinyRow(TableCellCollection gridRow)
            {

                // Reads columns 3, 4, 5, 7, 8 and 9 by position; column 6 is skipped. The id of
                // the dictionary entry sits after the name here, unlike in the other row classes.
                if (gridRow[3].Text != "&nbsp;")
                    ID_GODZINY =new Guid(gridRow[3].Text);
                if (gridRow[4].Text != "&nbsp;")
                    DATA_OD = Convert.ToDateTime(gridRow[4].Text);
                if (gridRow[5].Text != "&nbsp;")
                    DATA_DO = Convert.ToDateTime(gridRow[5].Text);
                if (gridRow[7].Text != "&nbsp;")
                    KOD = gridRow[7].Text;
                if (gridRow[8].Text != "&nbsp;")
                    NAZWA = gridRow[8].Text;
                if (gridRow[9].Text != "&nbsp;")
                    ID_GODZINY_SLOWNIK =new Guid(gridRow[9].Text);

            }
            #endregion CONSTRUCTOR
        }
        #endregion Klasa GodzinyRow

    }
}
