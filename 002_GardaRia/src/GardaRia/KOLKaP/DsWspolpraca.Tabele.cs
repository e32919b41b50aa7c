/*
 * Declares four table classes of DsWspolpraca and one registration method that adds them, together
 * with the change-of-terms table. Each property casts Tables[name] to its class, so it returns
 * null until the registration method has run. After that, the table a fill writes into already has
 * its typed columns.
 */
namespace GardaRia.KOLKaP
{
    using System;
    using System.Data;

    /// <summary>
    /// Tabele zestawu DsWspolpraca czytane przez strony współpracy (kary i nagrody, warunki umowy,
    /// umowy pracowników); kolumny, których nie ma tu, dodaje Data.GetTable z wyniku procedury.
    /// </summary>
    public partial class DsWspolpraca
    {
        /// <summary>
        /// Casting null to a class type gives null, so before registration these properties return
        /// null rather than throwing.
        /// </summary>
        public AK_KARY_NAGRODY_LISTDataTable AK_KARY_NAGRODY_LIST { get { return (AK_KARY_NAGRODY_LISTDataTable)Tables["AK_KARY_NAGRODY_LIST"]; } }

        public AK_STARE_WARUNKI_LISTDataTable AK_STARE_WARUNKI_LIST { get { return (AK_STARE_WARUNKI_LISTDataTable)Tables["AK_STARE_WARUNKI_LIST"]; } }

        public UMOWY_PRACOWNICY_LISTDataTable UMOWY_PRACOWNICY_LIST { get { return (UMOWY_PRACOWNICY_LISTDataTable)Tables["UMOWY_PRACOWNICY_LIST"]; } }

        public PRACOWNICY_LISTDataTable PRACOWNICY_LIST { get { return (PRACOWNICY_LISTDataTable)Tables["PRACOWNICY_LIST"]; } }

        /// <summary>
        /// Runs only where another part of DsWspolpraca calls it. Calling it a second time throws
        /// DuplicateNameException, because every table name is already taken.
        /// </summary>
        partial void DodajTabeleWspolpracy()
        {
            Tables.Add(new AK_KARY_NAGRODY_LISTDataTable());
            Tables.Add(new AK_STARE_WARUNKI_LISTDataTable());
            Tables.Add(new UMOWY_PRACOWNICY_LISTDataTable());
            Tables.Add(new PRACOWNICY_LISTDataTable());
            Tables.Add(new AK_ZMIANA_WARUNKOW_LISTDataTable());
        }

        /// <summary>
        /// Kary i nagrody (AK_KARY_NAGRODY_LIST): kwota i daty etapów z typem, reszta tekstem.
        /// </summary>
        public class AK_KARY_NAGRODY_LISTDataTable : DataTable
        {
            public AK_KARY_NAGRODY_LISTDataTable()
            {
                TableName = "AK_KARY_NAGRODY_LIST";
                Columns.Add("ID_KARY_NAGRODY", typeof(Guid));
                Columns.Add("ID_UMOWY", typeof(Guid));
                Columns.Add("KWOTA", typeof(decimal));
                // Typing the dates as DateTime lets rows sort and compare by date. A filled value
                // that cannot convert to DateTime makes the assignment throw.
                foreach (string data in new string[] { "DATA_OPINII_AP", "DATA_OPINII_PZ", "DATA_AKCEPTACJI_OSTAT", "DATA_WPROWADZENIA", "DATA_WYDRUKOWANIA", "DATA_PODPISANIA", "DATA_ANULOWANIA", "DATA_WYPELNIENIA", "DATA_ODRZUCENIA_OSTAT" })
                    Columns.Add(data, typeof(DateTime));
            }

            protected override DataTable CreateInstance() { return new AK_KARY_NAGRODY_LISTDataTable(); }
        }

        /// <summary>
        /// Obecne warunki umowy (AK_STARE_WARUNKI_LIST): jednostka, stanowisko i funkcje użytkownika.
        /// </summary>
        public class AK_STARE_WARUNKI_LISTDataTable : DataTable
        {
            public AK_STARE_WARUNKI_LISTDataTable()
            {
                TableName = "AK_STARE_WARUNKI_LIST";
                // Six id columns are typed as Guid, and the amount and the fraction of a full-time
                // post as decimal.
                foreach (string id in new string[] { "ID_MPZ", "ID_STANOWISKA", "ID_ETATU", "ID_OKRESU", "ID_KTH_ALT", "ID_UMOWY_SLOWNIK" })
                    Columns.Add(id, typeof(Guid));
                Columns.Add("KWOTA", typeof(decimal));
                Columns.Add("ULAMEK_ETAT", typeof(decimal));
                Columns.Add("ANEKS_OD_DATA", typeof(DateTime));
            }

            protected override DataTable CreateInstance() { return new AK_STARE_WARUNKI_LISTDataTable(); }
        }

        /// <summary>
        /// Umowy pracowników do wyboru (UMOWY_PRACOWNICY_LIST).
        /// </summary>
        public class UMOWY_PRACOWNICY_LISTDataTable : DataTable
        {
            /// <summary>
            /// No columns are declared here, so every column comes from the fill and is read by
            /// name.
            /// </summary>
            public UMOWY_PRACOWNICY_LISTDataTable()
            {
                TableName = "UMOWY_PRACOWNICY_LIST";
            }

            protected override DataTable CreateInstance() { return new UMOWY_PRACOWNICY_LISTDataTable(); }
        }

        /// <summary>
        /// Pracownicy firmy do wyboru (PRACOWNICY_LIST, AdmWspPracownicy).
        /// </summary>
        public class PRACOWNICY_LISTDataTable : DataTable
        {
            /// <summary>
            /// Like UMOWY_PRACOWNICY_LIST, this table only fixes the name and relies on the fill
            /// for all of its columns.
            /// </summary>
            public PRACOWNICY_LISTDataTable()
            {
                TableName = "PRACOWNICY_LIST";
            }

            protected override DataTable CreateInstance() { return new PRACOWNICY_LISTDataTable(); }
        }
    }
}
