/*
 * Holds one record of 48 values as public fields and fills it from one of two sources: the
 * rendered cells of a grid row, or the key values stored for a grid row. The two constructors
 * share no code and treat empties differently. The cell constructor leaves a string field null
 * when its cell is "&nbsp;", while the key constructor turns a database null into an empty string.
 * Both leave an empty Guid field as Guid.Empty and an empty date as DateTime.MinValue, so a
 * missing value shows up as that default and not as null.
 */
using System;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    public class RozwiazaniaZleceniaRow
    {
        /// <summary>
        /// A Guid field that no constructor step sets stays Guid.Empty, and the same holds for
        /// every Guid field below.
        /// </summary>
        public Guid ID_ROZWIAZANIA;
        public Guid ID_UMOWY;
        public Guid ID_PRACOWNIKA;
        public Guid ID_MPZ;
        public Guid ID_STANOWISKA;
        public String TYP_UMOWY;
        public String NUMER;
        /// <summary>
        /// DateTime fields are not nullable, so an absent date reads as DateTime.MinValue and
        /// cannot be told apart from a real value equal to it.
        /// </summary>
        public DateTime DATA_OD;
        public DateTime DATA_DO;
        public DateTime DATA_PODPISANIA_UMOWY;
        public String NR_KARTOTEKI;
        public String IMIE;
        public String NAZWISKO;
        public String PRACOWNIK;
        public String PESEL;
        public String JEDNOSTKA;
        public String STANOWISKO;
        public DateTime DATA_ROZWIAZANIA;
        public String BLOKADA_EMAIL_RODZAJ;
        public DateTime BLOKADA_EMAIL_DATA;
        public String BLOKADA_EMAIL_ADRES;
        public DateTime BLOKADA_APLIKACJI_DATA;
        public DateTime DATA_PODPISANIA;
        public DateTime DATA_ANULOWANIA;
        public DateTime DATA_WYDRUKOWANIA;
        public String STATUS_KOD;
        public DateTime DATA_ZATWIERDZENIA_OBIEGOWKI;
        public DateTime DATA_WYDRUKOWANIA_OBIEGOWKI;
        public DateTime DATA_REALIZACJI;
        public String REALIZUJACY;
        public String PRZYCZYNA;
        public String KJ;
        public String PRW;
        public DateTime PRZEKIEROWANIE_EMAIL_DATA_DO;
        public DateTime AUTOODPOWIEDZ_DATA;
        public String AUTOODPOWIEDZ;
        public String PAK;
        public String ZARZ;
        public String DO_OPINII_ZARZ_PO_KJ;
        public String AK;
        public DateTime DATA_AKCEPTACJI_ZA;
        public DateTime DATA_ODRZUCENIA_ZA;
        public String OPINIA_ZA;
        public Guid ID_KTH_ALT;
        public DateTime DATA_WPROWADZENIA;
        public String STATUS;
        public DateTime DATA_GENEROWANIA_OBIEGOWKI;
        public DateTime DATA_ALERTU_O_OBIEGOWCE;

        /// <summary>
        /// Leaves every field at its default: strings null, Guids Guid.Empty and dates
        /// DateTime.MinValue.
        /// </summary>
        public RozwiazaniaZleceniaRow() { }

        /// <summary>
        /// Cell 0 is never read, and cells 1 to 48 are bound to fields by position only. A row with
        /// fewer than 49 cells makes the indexer throw. Moving a grid column shifts values into the
        /// wrong fields, or makes a Guid or date parse throw when text lands in the wrong kind of
        /// field.
        /// </summary>
        public RozwiazaniaZleceniaRow(TableCellCollection gridRow)
        {
            // An empty bound cell renders as "&nbsp;", and that is the only value treated as
            // empty; such a field keeps its default. Any other non-Guid text makes the Guid
            // constructor throw.
            if (gridRow[1].Text != "&nbsp;")
                ID_ROZWIAZANIA = new Guid(gridRow[1].Text);
            if (gridRow[2].Text != "&nbsp;")
                ID_UMOWY = new Guid(gridRow[2].Text);
            if (gridRow[3].Text != "&nbsp;")
                ID_PRACOWNIKA = new Guid(gridRow[3].Text);
            if (gridRow[4].Text != "&nbsp;")
                ID_MPZ = new Guid(gridRow[4].Text);
            if (gridRow[5].Text != "&nbsp;")
                ID_STANOWISKA = new Guid(gridRow[5].Text);
            // Text cells are copied as displayed. Only "&nbsp;" counts as empty, so a cell holding
            // plain spaces or "" is stored as it is, not as null.
            if (gridRow[6].Text != "&nbsp;")
                TYP_UMOWY = gridRow[6].Text;
            if (gridRow[7].Text != "&nbsp;")
                NUMER = gridRow[7].Text;
            // Dates are parsed from the displayed text with Convert.ToDateTime, which follows the
            // current culture, so the grid's date format and the server culture must agree. Text
            // that does not parse throws FormatException. For example, "&nbsp;" is skipped and
            // DATA_OD stays DateTime.MinValue.
            if (gridRow[8].Text != "&nbsp;")
                DATA_OD = Convert.ToDateTime(gridRow[8].Text);
            if (gridRow[9].Text != "&nbsp;")
                DATA_DO = Convert.ToDateTime(gridRow[9].Text);
            if (gridRow[10].Text != "&nbsp;")
                DATA_PODPISANIA_UMOWY = Convert.ToDateTime(gridRow[10].Text);
            if (gridRow[11].Text != "&nbsp;")
                NR_KARTOTEKI = gridRow[11].Text;
            if (gridRow[12].Text != "&nbsp;")
                IMIE = gridRow[12].Text;
            if (gridRow[13].Text != "&nbsp;")
                NAZWISKO = gridRow[13].Text;
            if (gridRow[14].Text != "&nbsp;")
                PRACOWNIK = gridRow[14].Text;
            if (gridRow[15].Text != "&nbsp;")
                PESEL = gridRow[15].Text;
            if (gridRow[16].Text != "&nbsp;")
                JEDNOSTKA = gridRow[16].Text;
            if (gridRow[17].Text != "&nbsp;")
                STANOWISKO = gridRow[17].Text;
            if (gridRow[18].Text != "&nbsp;")
                DATA_ROZWIAZANIA = Convert.ToDateTime(gridRow[18].Text);
            if (gridRow[19].Text != "&nbsp;")
                BLOKADA_EMAIL_RODZAJ = gridRow[19].Text;
            if (gridRow[20].Text != "&nbsp;")
                BLOKADA_EMAIL_DATA = Convert.ToDateTime(gridRow[20].Text);
            if (gridRow[21].Text != "&nbsp;")
                BLOKADA_EMAIL_ADRES = gridRow[21].Text;
            if (gridRow[22].Text != "&nbsp;")
                BLOKADA_APLIKACJI_DATA = Convert.ToDateTime(gridRow[22].Text);
            if (gridRow[23].Text != "&nbsp;")
                DATA_PODPISANIA = Convert.ToDateTime(gridRow[23].Text);
            if (gridRow[24].Text != "&nbsp;")
                DATA_ANULOWANIA = Convert.ToDateTime(gridRow[24].Text);
            if (gridRow[25].Text != "&nbsp;")
                DATA_WYDRUKOWANIA = Convert.ToDateTime(gridRow[25].Text);
            // Cell 26 feeds STATUS, not STATUS_KOD, even though STATUS_KOD is declared at this
            // point in the field list. The cell order follows the grid columns, not the
            // declarations.
            if (gridRow[26].Text != "&nbsp;")
                STATUS = gridRow[26].Text;
            if (gridRow[27].Text != "&nbsp;")
                DATA_ZATWIERDZENIA_OBIEGOWKI = Convert.ToDateTime(gridRow[27].Text);
            if (gridRow[28].Text != "&nbsp;")
                DATA_WYDRUKOWANIA_OBIEGOWKI = Convert.ToDateTime(gridRow[28].Text);
            if (gridRow[29].Text != "&nbsp;")
                DATA_REALIZACJI = Convert.ToDateTime(gridRow[29].Text);
            if (gridRow[30].Text != "&nbsp;")
                REALIZUJACY = gridRow[30].Text;
            if (gridRow[31].Text != "&nbsp;")
                PRZYCZYNA = gridRow[31].Text;
            if (gridRow[32].Text != "&nbsp;")
                KJ = gridRow[32].Text;
            if (gridRow[33].Text != "&nbsp;")
                PRW = gridRow[33].Text;
            if (gridRow[34].Text != "&nbsp;")
                PRZEKIEROWANIE_EMAIL_DATA_DO = Convert.ToDateTime(gridRow[34].Text);
            if (gridRow[35].Text != "&nbsp;")
                AUTOODPOWIEDZ_DATA = Convert.ToDateTime(gridRow[35].Text);
            if (gridRow[36].Text != "&nbsp;")
                AUTOODPOWIEDZ = gridRow[36].Text;
            if (gridRow[37].Text != "&nbsp;")
                PAK = gridRow[37].Text;
            if (gridRow[38].Text != "&nbsp;")
                ZARZ = gridRow[38].Text;
            if (gridRow[39].Text != "&nbsp;")
                DO_OPINII_ZARZ_PO_KJ = gridRow[39].Text;
            if (gridRow[40].Text != "&nbsp;")
                AK = gridRow[40].Text;
            if (gridRow[41].Text != "&nbsp;")
                DATA_AKCEPTACJI_ZA = Convert.ToDateTime(gridRow[41].Text);
            if (gridRow[42].Text != "&nbsp;")
                DATA_ODRZUCENIA_ZA = Convert.ToDateTime(gridRow[42].Text);
            if (gridRow[43].Text != "&nbsp;")
                OPINIA_ZA = gridRow[43].Text;
            // Cell 44 is parsed as a Guid, so only "&nbsp;" or Guid text may appear in that
            // column. Anything else throws before the remaining fields are read.
            if (gridRow[44].Text != "&nbsp;")
                ID_KTH_ALT = new Guid(gridRow[44].Text);
            if (gridRow[45].Text != "&nbsp;")
                DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[45].Text);
            // STATUS_KOD comes from cell 46, near the end, while STATUS was taken from cell 26
            // above.
            if (gridRow[46].Text != "&nbsp;")
                STATUS_KOD = gridRow[46].Text;
            if (gridRow[47].Text != "&nbsp;")
                DATA_GENEROWANIA_OBIEGOWKI = Convert.ToDateTime(gridRow[47].Text);
            if (gridRow[48].Text != "&nbsp;")
                DATA_ALERTU_O_OBIEGOWCE = Convert.ToDateTime(gridRow[48].Text);

        }

        /// <summary>
        /// Reads the same values by name from the key values of row dataIndex, so it depends on key
        /// names rather than column positions. Each name read here must be among the stored keys: a
        /// missing one yields null, and the ToString call on it throws NullReferenceException. An
        /// out-of-range dataIndex also throws.
        /// </summary>
        public RozwiazaniaZleceniaRow(System.Web.UI.WebControls.DataKeyArray klucze, int dataIndex)
        {
            // A database null arrives as DBNull, whose ToString is "", so the test skips it and
            // the field stays Guid.Empty. A stored Guid becomes its 36-character hyphenated text,
            // which new Guid parses straight back into the same value.
            if (klucze[dataIndex].Values["ID_ROZWIAZANIA"].ToString() != "")
                ID_ROZWIAZANIA = new Guid(klucze[dataIndex].Values["ID_ROZWIAZANIA"].ToString());
            if (klucze[dataIndex].Values["ID_UMOWY"].ToString() != "")
                ID_UMOWY = new Guid(klucze[dataIndex].Values["ID_UMOWY"].ToString());
            if (klucze[dataIndex].Values["ID_PRACOWNIKA"].ToString() != "")
                ID_PRACOWNIKA = new Guid(klucze[dataIndex].Values["ID_PRACOWNIKA"].ToString());
            if (klucze[dataIndex].Values["ID_MPZ"].ToString() != "")
                ID_MPZ = new Guid(klucze[dataIndex].Values["ID_MPZ"].ToString());
            if (klucze[dataIndex].Values["ID_STANOWISKA"].ToString() != "")
                ID_STANOWISKA = new Guid(klucze[dataIndex].Values["ID_STANOWISKA"].ToString());
            // Strings take ToString with no test, so a database null becomes "" here, whereas the
            // cell constructor leaves the same field null.
            TYP_UMOWY = klucze[dataIndex].Values["TYP_UMOWY"].ToString();
            NUMER = klucze[dataIndex].Values["NUMER"].ToString();
            // The type test accepts only a boxed DateTime. DBNull, or a date stored as text, fails
            // it and leaves the field at DateTime.MinValue without throwing, so nothing is parsed
            // with the culture here.
            if (klucze[dataIndex].Values["DATA_OD"] is DateTime)
                DATA_OD = (DateTime)klucze[dataIndex].Values["DATA_OD"];
            if (klucze[dataIndex].Values["DATA_DO"] is DateTime)
                DATA_DO = (DateTime)klucze[dataIndex].Values["DATA_DO"];
            if (klucze[dataIndex].Values["DATA_PODPISANIA_UMOWY"] is DateTime)
                DATA_PODPISANIA_UMOWY = (DateTime)klucze[dataIndex].Values["DATA_PODPISANIA_UMOWY"];
            NR_KARTOTEKI = klucze[dataIndex].Values["NR_KARTOTEKI"].ToString();
            IMIE = klucze[dataIndex].Values["IMIE"].ToString();
            NAZWISKO = klucze[dataIndex].Values["NAZWISKO"].ToString();
            PRACOWNIK = klucze[dataIndex].Values["PRACOWNIK"].ToString();
            PESEL = klucze[dataIndex].Values["PESEL"].ToString();
            JEDNOSTKA = klucze[dataIndex].Values["JEDNOSTKA"].ToString();
            STANOWISKO = klucze[dataIndex].Values["STANOWISKO"].ToString();
            if (klucze[dataIndex].Values["DATA_ROZWIAZANIA"] is DateTime)
                DATA_ROZWIAZANIA = (DateTime)klucze[dataIndex].Values["DATA_ROZWIAZANIA"];
            BLOKADA_EMAIL_RODZAJ = klucze[dataIndex].Values["BLOKADA_EMAIL_RODZAJ"].ToString();
            if (klucze[dataIndex].Values["BLOKADA_EMAIL_DATA"] is DateTime)
                BLOKADA_EMAIL_DATA = (DateTime)klucze[dataIndex].Values["BLOKADA_EMAIL_DATA"];
            BLOKADA_EMAIL_ADRES = klucze[dataIndex].Values["BLOKADA_EMAIL_ADRES"].ToString();
            if (klucze[dataIndex].Values["BLOKADA_APLIKACJI_DATA"] is DateTime)
                BLOKADA_APLIKACJI_DATA = (DateTime)klucze[dataIndex].Values["BLOKADA_APLIKACJI_DATA"];
            if (klucze[dataIndex].Values["DATA_PODPISANIA"] is DateTime)
                DATA_PODPISANIA = (DateTime)klucze[dataIndex].Values["DATA_PODPISANIA"];
            if (klucze[dataIndex].Values["DATA_ANULOWANIA"] is DateTime)
                DATA_ANULOWANIA = (DateTime)klucze[dataIndex].Values["DATA_ANULOWANIA"];
            if (klucze[dataIndex].Values["DATA_WYDRUKOWANIA"] is DateTime)
                DATA_WYDRUKOWANIA = (DateTime)klucze[dataIndex].Values["DATA_WYDRUKOWANIA"];
            // STATUS and STATUS_KOD are looked up by name here, so their position among the keys
            // does not matter as it does for the cells.
            STATUS = klucze[dataIndex].Values["STATUS"].ToString();
            if (klucze[dataIndex].Values["DATA_ZATWIERDZENIA_OBIEGOWKI"] is DateTime)
                DATA_ZATWIERDZENIA_OBIEGOWKI = (DateTime)klucze[dataIndex].Values["DATA_ZATWIERDZENIA_OBIEGOWKI"];
            if (klucze[dataIndex].Values["DATA_WYDRUKOWANIA_OBIEGOWKI"] is DateTime)
                DATA_WYDRUKOWANIA_OBIEGOWKI = (DateTime)klucze[dataIndex].Values["DATA_WYDRUKOWANIA_OBIEGOWKI"];
            if (klucze[dataIndex].Values["DATA_REALIZACJI"] is DateTime)
                DATA_REALIZACJI = (DateTime)klucze[dataIndex].Values["DATA_REALIZACJI"];
            REALIZUJACY = klucze[dataIndex].Values["REALIZUJACY"].ToString();
            PRZYCZYNA = klucze[dataIndex].Values["PRZYCZYNA"].ToString();
            KJ = klucze[dataIndex].Values["KJ"].ToString();
            PRW = klucze[dataIndex].Values["PRW"].ToString();
            if (klucze[dataIndex].Values["PRZEKIEROWANIE_EMAIL_DATA_DO"] is DateTime)
                PRZEKIEROWANIE_EMAIL_DATA_DO = (DateTime)klucze[dataIndex].Values["PRZEKIEROWANIE_EMAIL_DATA_DO"];
            if (klucze[dataIndex].Values["AUTOODPOWIEDZ_DATA"] is DateTime)
                AUTOODPOWIEDZ_DATA = (DateTime)klucze[dataIndex].Values["AUTOODPOWIEDZ_DATA"];
            AUTOODPOWIEDZ = klucze[dataIndex].Values["AUTOODPOWIEDZ"].ToString();
            PAK = klucze[dataIndex].Values["PAK"].ToString();
            ZARZ = klucze[dataIndex].Values["ZARZ"].ToString();
            DO_OPINII_ZARZ_PO_KJ = klucze[dataIndex].Values["DO_OPINII_ZARZ_PO_KJ"].ToString();
            AK = klucze[dataIndex].Values["AK"].ToString();
            if (klucze[dataIndex].Values["DATA_AKCEPTACJI_ZA"] is DateTime)
                DATA_AKCEPTACJI_ZA = (DateTime)klucze[dataIndex].Values["DATA_AKCEPTACJI_ZA"];
            if (klucze[dataIndex].Values["DATA_ODRZUCENIA_ZA"] is DateTime)
                DATA_ODRZUCENIA_ZA = (DateTime)klucze[dataIndex].Values["DATA_ODRZUCENIA_ZA"];
            OPINIA_ZA = klucze[dataIndex].Values["OPINIA_ZA"].ToString();
            // This uses the same empty-string test as the Guid keys at the top, so a null
            // ID_KTH_ALT stays Guid.Empty.
            if (klucze[dataIndex].Values["ID_KTH_ALT"].ToString() != "") ID_KTH_ALT = new Guid((klucze[dataIndex].Values["ID_KTH_ALT"].ToString()));
            if (klucze[dataIndex].Values["DATA_WPROWADZENIA"] is DateTime)
                DATA_WPROWADZENIA = (DateTime)klucze[dataIndex].Values["DATA_WPROWADZENIA"];
            STATUS_KOD = klucze[dataIndex].Values["STATUS_KOD"].ToString();
            if (klucze[dataIndex].Values["DATA_GENEROWANIA_OBIEGOWKI"] is DateTime)
                DATA_GENEROWANIA_OBIEGOWKI = (DateTime)klucze[dataIndex].Values["DATA_GENEROWANIA_OBIEGOWKI"];
            if (klucze[dataIndex].Values["DATA_ALERTU_O_OBIEGOWCE"] is DateTime)
                DATA_ALERTU_O_OBIEGOWCE = (DateTime)klucze[dataIndex].Values["DATA_ALERTU_O_OBIEGOWCE"];
        }
    }
}
