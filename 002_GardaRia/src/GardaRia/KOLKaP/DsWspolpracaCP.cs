/*
 * Builds the DsWspolpracaCP data set for changes to, and terminations of, civil-law contracts and
 * their printouts. The constructor adds every table up front: two subclassed tables, several plain
 * DataTables with typed amount, date and id columns, two print tables that share one schema from
 * PolaWydruku, a typed sections table, and four tables with no columns. After that, the getters
 * only look tables up by name, casting where a subclass is expected.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;

    /// <summary>
    /// Wnioski o zmianę warunków umów cywilnoprawnych (AK_ZMIANA_WARUNKOW_CP_LIST) i umowy do wyboru; kwoty, limity i daty z typem, bo
    /// WspolpracaCPRow czyta je z komórek listy w kulturze strony, reszta kolumn przychodzi z procedury.
    /// </summary>
    public partial class DsWspolpracaCP : DataSet
    {
        public DsWspolpracaCP()
        {
            DataSetName = "DsWspolpracaCP";
            Tables.Add(new AK_ZMIANA_WARUNKOW_CP_LISTDataTable());
            Tables.Add(new UMOWY_PRACOWNICY_CP_LISTDataTable());
            DataTable stare = new DataTable("AK_STARE_WARUNKI_LIST");
            // The four Guid id columns are added in a loop. Together with KWOTA, ANEKS_OD_DATA and
            // the two opinion texts, the table starts with eight columns.
            foreach (string id in new string[] { "ID_UMOWY_SLOWNIK", "ID_MPZ", "ID_STANOWISKA", "ID_KTH_ALT" })
                stare.Columns.Add(id, typeof(Guid));
            stare.Columns.Add("KWOTA", typeof(decimal));
            stare.Columns.Add("ANEKS_OD_DATA", typeof(DateTime));
            stare.Columns.Add("OPINIA_AP_PRZED_ZA_ZWZCP", typeof(string));
            stare.Columns.Add("OPINIA_PRAWNIKA_ZWZCP", typeof(string));
            Tables.Add(stare);
            // Both tables take their schema from PolaWydruku, so a column added there appears in
            // both the annex print table and the termination section fields table.
            Tables.Add(PolaWydruku("RAP_UMOWA_CP_ANEKS_NEW"));
            Tables.Add(PolaWydruku("WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST"));
            Tables.Add(new WYDRUKI_ROZWIAZAN_SEKCJEDataTable());
            // Holds only the ID_SEKCJI Guids of the chosen sections.
            DataTable sekcje = new DataTable("AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST");
            sekcje.Columns.Add("ID_SEKCJI", typeof(Guid));
            Tables.Add(sekcje);
            DataTable rozwiazania = new DataTable("AK_ROZWIAZANIA_UMOWY_CP_LIST");
            // All 22 listed columns are DateTime; a name left out of this list is not typed here.
            foreach (string data in new string[] { "DATA_OD", "DATA_DO", "DATA_ROZWIAZANIA", "DATA_ZLOZENIA_WYPOWIEDZENIA", "BLOKADA_EMAIL_DATA", "BLOKADA_APLIKACJI_DATA",
                "DATA_WPROWADZENIA", "DATA_WYPELNIENIA", "DATA_AKCEPTACJI_KJ", "DATA_AKCEPTACJI_PRW", "DATA_WYDRUKOWANIA_OBIEGOWKI", "DATA_ZATWIERDZENIA_OBIEGOWKI",
                "DATA_PODPISANIA", "DATA_ANULOWANIA", "DATA_WYDRUKOWANIA", "DATA_REALIZACJI", "PRZEKIEROWANIE_EMAIL_DATA_DO", "AUTOODPOWIEDZ_DATA",
                "DATA_AKCEPTACJI_ZA", "DATA_ODRZUCENIA_ZA", "DATA_GENEROWANIA_OBIEGOWKI", "DATA_ALERTU_O_OBIEGOWCE" })
                rozwiazania.Columns.Add(data, typeof(DateTime));
            Tables.Add(rozwiazania);
            // These four tables start with no columns, so their schema depends entirely on what is
            // loaded into them.
            foreach (string tabela in new string[] { "S_WYDRUKOW_ANEKSOW_KONFIG_LIST", "S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST",
                "AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST", "S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST" })
                Tables.Add(new DataTable(tabela));
        }

        /// <summary>
        /// Dane umowy do wydruku aneksu lub rozwiązania: kwoty typowane, bo strony zamieniają je na słowa i formatują znaczniki pól
        /// według typu kolumny; daty zmiany i rozwiązania jako daty.
        /// </summary>
        private static DataTable PolaWydruku(string nazwa)
        {
            DataTable tabela = new DataTable(nazwa);
            // For each amount the loop adds a decimal column followed by a string column with the
            // _SLOWNIE suffix; for example, KWOTA gives KWOTA and then KWOTA_SLOWNIE. Three
            // amounts give six columns, and the five dates bring the total to eleven. The _SLOWNIE
            // columns are only declared here, and nothing here fills them.
            foreach (string kwota in new string[] { "KWOTA", "KWOTA_DO_PREMII", "KWOTA_UMOWY_GLOWNEJ" })
            {
                tabela.Columns.Add(kwota, typeof(decimal));
                tabela.Columns.Add(kwota + "_SLOWNIE", typeof(string));
            }
            foreach (string data in new string[] { "DATA_ZMIANY", "DATA_OD", "DATA_DO", "DATA_ROZWIAZANIA", "DATA_ZLOZENIA_WYPOWIEDZENIA" })
                tabela.Columns.Add(data, typeof(DateTime));
            return tabela;
        }

        /// <summary>
        /// Plain DataTable getters with no cast; each name they look up is added in the
        /// constructor.
        /// </summary>
        public DataTable AK_STARE_WARUNKI_LIST { get { return Tables["AK_STARE_WARUNKI_LIST"]; } }

        public DataTable RAP_UMOWA_CP_ANEKS_NEW { get { return Tables["RAP_UMOWA_CP_ANEKS_NEW"]; } }

        public DataTable S_WYDRUKOW_ANEKSOW_KONFIG_LIST { get { return Tables["S_WYDRUKOW_ANEKSOW_KONFIG_LIST"]; } }

        public DataTable AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST { get { return Tables["AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_LIST"]; } }

        public DataTable WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST { get { return Tables["WYDRUKI_ROZWIAZAN_SEKCJE_POLA_LIST"]; } }

        public DataTable S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST { get { return Tables["S_WYDRUKOW_ROZWIAZAN_KONFIG_LIST"]; } }

        public DataTable AK_ROZWIAZANIA_UMOWY_CP_LIST { get { return Tables["AK_ROZWIAZANIA_UMOWY_CP_LIST"]; } }

        public DataTable AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST { get { return Tables["AK_ROZWIAZANIE_UMOWY_CP_OBIEGOWKA_WYBRANE_LIST"]; } }

        public DataTable S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST { get { return Tables["S_SPOSOBOW_ROZWIAZAN_UMOWY_CP_LIST"]; } }

        /// <summary>
        /// The cast is valid because the constructor adds a WYDRUKI_ROZWIAZAN_SEKCJEDataTable under
        /// this name.
        /// </summary>
        public WYDRUKI_ROZWIAZAN_SEKCJEDataTable WYDRUKI_ROZWIAZAN_SEKCJE { get { return (WYDRUKI_ROZWIAZAN_SEKCJEDataTable)Tables["WYDRUKI_ROZWIAZAN_SEKCJE"]; } }

        /// <summary>
        /// Linie sekcji wydruku rozwiązania umowy: treść, klucz kolejności, nazwa wydruku, numer punktu i wcięcie.
        /// </summary>
        public class WYDRUKI_ROZWIAZAN_SEKCJEDataTable : DataTable
        {
            public WYDRUKI_ROZWIAZAN_SEKCJEDataTable()
            {
                TableName = "WYDRUKI_ROZWIAZAN_SEKCJE";
                Columns.Add("TRESC", typeof(string));
                // SEKWENCJA is int, so sorting by it is numeric: 2 comes before 10, whereas as
                // text "10" would sort first.
                Columns.Add("SEKWENCJA", typeof(int));
                foreach (string kolumna in new string[] { "NAZWA_NA_WYDRUKU", "PUNKT", "PRZESUNIECIE" })
                    Columns.Add(kolumna, typeof(string));
            }

            protected override DataTable CreateInstance() { return new WYDRUKI_ROZWIAZAN_SEKCJEDataTable(); }

            protected override Type GetRowType() { return typeof(WYDRUKI_ROZWIAZAN_SEKCJERow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WYDRUKI_ROZWIAZAN_SEKCJERow(builder); }

            /// <summary>
            /// NewRow returns a WYDRUKI_ROZWIAZAN_SEKCJERow through NewRowFromBuilder, so the cast
            /// holds. There is no typed Add method, so rows go in through Rows.Add.
            /// </summary>
            public WYDRUKI_ROZWIAZAN_SEKCJERow NewWYDRUKI_ROZWIAZAN_SEKCJERow() { return (WYDRUKI_ROZWIAZAN_SEKCJERow)NewRow(); }
        }

        public class WYDRUKI_ROZWIAZAN_SEKCJERow : DataRow
        {
            internal WYDRUKI_ROZWIAZAN_SEKCJERow(DataRowBuilder builder) : base(builder) { }
        }

        public UMOWY_PRACOWNICY_CP_LISTDataTable UMOWY_PRACOWNICY_CP_LIST { get { return (UMOWY_PRACOWNICY_CP_LISTDataTable)Tables["UMOWY_PRACOWNICY_CP_LIST"]; } }

        /// <summary>
        /// Umowy cywilnoprawne pracowników do wyboru (UMOWY_PRACOWNICY_CP_LIST).
        /// </summary>
        public class UMOWY_PRACOWNICY_CP_LISTDataTable : DataTable
        {
            public UMOWY_PRACOWNICY_CP_LISTDataTable()
            {
                // No columns are declared, so the whole schema comes from loading. Only
                // CreateInstance is overridden, so rows stay plain DataRow.
                TableName = "UMOWY_PRACOWNICY_CP_LIST";
            }

            protected override DataTable CreateInstance() { return new UMOWY_PRACOWNICY_CP_LISTDataTable(); }
        }

        public AK_ZMIANA_WARUNKOW_CP_LISTDataTable AK_ZMIANA_WARUNKOW_CP_LIST { get { return (AK_ZMIANA_WARUNKOW_CP_LISTDataTable)Tables["AK_ZMIANA_WARUNKOW_CP_LIST"]; } }

        public class AK_ZMIANA_WARUNKOW_CP_LISTDataTable : DataTable
        {
            public AK_ZMIANA_WARUNKOW_CP_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_CP_LIST";
                // Seven decimal amounts, old and new, so values such as KWOTA_OLD and KWOTA_NEW
                // stay numbers and can be compared or subtracted without parsing.
                foreach (string kwota in new string[] { "KWOTA_OLD", "KWOTA_NEW", "PODWYZKA", "TELEFON", "TELEFON_OLD", "TELEFON_MODEM", "TELEFON_MODEM_OLD" })
                    Columns.Add(kwota, typeof(decimal));
                // The old and new kilometre values are stored as whole numbers.
                Columns.Add("KILOMETRY", typeof(int));
                Columns.Add("KILOMETRY_OLD", typeof(int));
                // Fifteen DateTime columns: the change date and each of the step dates listed.
                foreach (string data in new string[] { "DATA_ZMIANY", "DATA_WPROWADZENIA", "DATA_WYPELNIENIA", "DATA_AKCEPTACJI_KJ", "DATA_ODRZUCENIA_PZ", "DATA_AKCEPTACJI_PZ",
                    "DATA_AKCEPTACJI_ZA", "DATA_ODRZUCENIA_ZA", "DATA_AKCEPTACJI_AP", "DATA_AKCEPTACJI_PRW", "DATA_WYDRUKOWANIA", "DATA_PODPISANIA", "DATA_ANULOWANIA",
                    "DATA_REALIZACJI", "DATA_USTAWIENIA_PRAW" })
                    Columns.Add(data, typeof(DateTime));
            }

            /// <summary>
            /// Clone and Copy keep this class.
            /// </summary>
            protected override DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_CP_LISTDataTable(); }
        }
    }
}
