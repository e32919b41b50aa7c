/*
 * Core of DsPrzedluzenie: the constructor names the set and adds the extension-request list table
 * at once. That table's constructor types nine decimal, two int and nine DateTime columns before
 * any fill.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;

    /// <summary>
    /// Wnioski o przedłużenie umowy (AK_PRZEDLUZENIE_UMOWY_LIST); kwoty, limity, etaty i daty z typem, bo
    /// PrzedluzenieRow czyta je z komórek listy w kulturze strony, reszta kolumn przychodzi z procedury.
    /// </summary>
    public partial class DsPrzedluzenie : DataSet
    {
        public DsPrzedluzenie()
        {
            DataSetName = "DsPrzedluzenie";
            Tables.Add(new AK_PRZEDLUZENIE_UMOWY_LISTDataTable());
        }

        /// <summary>
        /// Unlike the lazy accessors of the detail tables, this one relies on the constructor's
        /// table being present. If that table is removed, Tables[...] yields null and the property
        /// returns null.
        /// </summary>
        public AK_PRZEDLUZENIE_UMOWY_LISTDataTable AK_PRZEDLUZENIE_UMOWY_LIST { get { return (AK_PRZEDLUZENIE_UMOWY_LISTDataTable)Tables["AK_PRZEDLUZENIE_UMOWY_LIST"]; } }

        public class AK_PRZEDLUZENIE_UMOWY_LISTDataTable : DataTable
        {
            public AK_PRZEDLUZENIE_UMOWY_LISTDataTable()
            {
                TableName = "AK_PRZEDLUZENIE_UMOWY_LIST";
                // Ordinals follow the add order: the nine decimals take 0 to 8, KILOMETRY and
                // KILOMETRY_OLD 9 and 10, and the dates 11 to 19.
                foreach (string kwota in new string[] { "OLD_KWOTA", "NEW_KWOTA", "PODWYZKA", "TELEFON", "TELEFON_OLD", "TELEFON_MODEM", "TELEFON_MODEM_OLD", "ULAMEK_ETAT", "ULAMEK_ETAT_NEW" })
                    Columns.Add(kwota, typeof(decimal));
                Columns.Add("KILOMETRY", typeof(int));
                Columns.Add("KILOMETRY_OLD", typeof(int));
                foreach (string data in new string[] { "DATA_PRZEDLUZENIA", "DATA_AKCEPTACJI_OSTAT", "DATA_WYPELNIENIA", "DATA_WYDRUKOWANIA", "DATA_PODPISANIA", "DATA_ANULOWANIA", "DATA_AKCEPTACJI_ZA", "DATA_ODRZUCENIA_ZA", "DATA_USTAWIENIA_PRAW" })
                    Columns.Add(data, typeof(DateTime));
            }

            protected override DataTable CreateInstance() { return new AK_PRZEDLUZENIE_UMOWY_LISTDataTable(); }
        }
    }
}
