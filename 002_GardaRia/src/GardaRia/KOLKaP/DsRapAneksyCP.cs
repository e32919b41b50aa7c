/*
 * Builds the annex-printout dataset, and the constructor adds all four tables at once. Two of them
 * share one column layout made by PolaAneksu, one is an empty plain table, and one is a typed
 * section table. The accessors look tables up by name, so they return null for any table removed
 * after construction.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;

    /// <summary>
    /// Dane wydruku aneksu umowy cywilnoprawnej (AdmWspCPAneksPodglad2, AdmWspCPAneksWydruk2): pola aneksu zmiany warunków
    /// (WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST) i zmiany limitów (AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST) z kwotami i ich zapisem
    /// słownym, znaczniki pól (S_WYDRUKOW_ANEKSOW_KONFIG_LIST) i wiersze sekcji do wydruku (RAP_UMOWA_CP_ANEKS_NEW_SEKCJE).
    /// Pozostałe kolumny przychodzą z procedur.
    /// </summary>
    public class DsRapAneksyCP : DataSet
    {
        public DsRapAneksyCP()
        {
            DataSetName = "DsRapAneksyCP";
            Tables.Add(PolaAneksu("WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST"));
            Tables.Add(PolaAneksu("AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST"));
            // Added with no columns; its layout comes entirely from the fill.
            Tables.Add(new DataTable("S_WYDRUKOW_ANEKSOW_KONFIG_LIST"));
            Tables.Add(new RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable());
        }

        /// <summary>
        /// Builds a plain table of three amount-and-words pairs, each decimal column followed by
        /// its string twin. The result is KWOTA, KWOTA_SLOWNIE, KWOTA_DO_PREMII,
        /// KWOTA_DO_PREMII_SLOWNIE, KWOTA_UMOWY_GLOWNEJ and KWOTA_UMOWY_GLOWNEJ_SLOWNIE at ordinals
        /// 0 to 5. Each call returns a new table, so the two tables share no columns.
        /// </summary>
        private static DataTable PolaAneksu(string nazwa)
        {
            DataTable tabela = new DataTable(nazwa);
            foreach (string kwota in new string[] { "KWOTA", "KWOTA_DO_PREMII", "KWOTA_UMOWY_GLOWNEJ" })
            {
                tabela.Columns.Add(kwota, typeof(decimal));
                tabela.Columns.Add(kwota + "_SLOWNIE", typeof(string));
            }
            return tabela;
        }

        public DataTable WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST { get { return Tables["WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST"]; } }

        public DataTable AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST { get { return Tables["AK_LIMITY_WYDRUKI_ANEKSOW_SEKCJE_POLA_LIST"]; } }

        public DataTable S_WYDRUKOW_ANEKSOW_KONFIG_LIST { get { return Tables["S_WYDRUKOW_ANEKSOW_KONFIG_LIST"]; } }

        public RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable RAP_UMOWA_CP_ANEKS_NEW_SEKCJE { get { return (RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable)Tables["RAP_UMOWA_CP_ANEKS_NEW_SEKCJE"]; } }

        /// <summary>
        /// Wiersze sekcji aneksu: treść linii, jej klucz kolejności, nazwa wydruku, paragraf, znacznik pierwszej linii sekcji, numer punktu i wcięcie.
        /// </summary>
        public class RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable : DataTable
        {
            public RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable()
            {
                TableName = "RAP_UMOWA_CP_ANEKS_NEW_SEKCJE";
                Columns.Add("TRESC", typeof(string));
                // SEKWENCJA is int, so a DataView or Select sorted on it puts 2 before 10, where a
                // string column would put "10" first.
                Columns.Add("SEKWENCJA", typeof(int));
                foreach (string kolumna in new string[] { "NAZWA_NA_WYDRUKU", "PARAGRAF", "PIERWSZY", "PUNKT", "PRZESUNIECIE" })
                    Columns.Add(kolumna, typeof(string));
            }

            protected override DataTable CreateInstance() { return new RAP_UMOWA_CP_ANEKS_NEW_SEKCJEDataTable(); }

            protected override Type GetRowType() { return typeof(RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow); }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow(builder); }

            /// <summary>
            /// Returns a detached typed row; nothing in the class adds it, so the caller puts it in
            /// with Rows.Add.
            /// </summary>
            public RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow NewRAP_UMOWA_CP_ANEKS_NEW_SEKCJERow() { return (RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow)NewRow(); }
        }

        public class RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow : DataRow
        {
            internal RAP_UMOWA_CP_ANEKS_NEW_SEKCJERow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
