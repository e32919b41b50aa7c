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
        }

        public UMOWY_PRACOWNICY_CP_LISTDataTable UMOWY_PRACOWNICY_CP_LIST { get { return (UMOWY_PRACOWNICY_CP_LISTDataTable)Tables["UMOWY_PRACOWNICY_CP_LIST"]; } }

        /// <summary>
        /// Umowy cywilnoprawne pracowników do wyboru (UMOWY_PRACOWNICY_CP_LIST).
        /// </summary>
        public class UMOWY_PRACOWNICY_CP_LISTDataTable : DataTable
        {
            public UMOWY_PRACOWNICY_CP_LISTDataTable()
            {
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
                foreach (string kwota in new string[] { "KWOTA_OLD", "KWOTA_NEW", "PODWYZKA", "TELEFON", "TELEFON_OLD", "TELEFON_MODEM", "TELEFON_MODEM_OLD" })
                    Columns.Add(kwota, typeof(decimal));
                Columns.Add("KILOMETRY", typeof(int));
                Columns.Add("KILOMETRY_OLD", typeof(int));
                foreach (string data in new string[] { "DATA_ZMIANY", "DATA_WPROWADZENIA", "DATA_WYPELNIENIA", "DATA_AKCEPTACJI_KJ", "DATA_ODRZUCENIA_PZ", "DATA_AKCEPTACJI_PZ",
                    "DATA_AKCEPTACJI_ZA", "DATA_ODRZUCENIA_ZA", "DATA_AKCEPTACJI_AP", "DATA_AKCEPTACJI_PRW", "DATA_WYDRUKOWANIA", "DATA_PODPISANIA", "DATA_ANULOWANIA",
                    "DATA_REALIZACJI", "DATA_USTAWIENIA_PRAW" })
                    Columns.Add(data, typeof(DateTime));
            }

            protected override DataTable CreateInstance() { return new AK_ZMIANA_WARUNKOW_CP_LISTDataTable(); }
        }
    }
}
