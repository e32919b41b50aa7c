/*
 * Fills in the typed table of requests to change contract terms. It adds a property on the data
 * set, one private DataColumn field per column of the request, four row events, and the typed row
 * and event argument classes. The table's constructor wraps InitClass between BeginInit and
 * EndInit. The table is registered by DodajTabeleWspolpracy, and until then the property returns
 * null. Rows reach callers through the indexer, which casts each stored row to
 * AK_ZMIANA_WARUNKOW_LISTRow. Subscribers to the four events get the typed row together with the
 * DataRowAction.
 */
namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Reszta tabeli wniosków o zmianę warunków (AK_ZMIANA_WARUNKOW_LIST), której kolumny i InitClass stoją w
    /// DsWspolpraca.Designer.cs: pola kolumn, konstruktor, zdarzenia wierszy i klasa wiersza.
    /// </summary>
    public partial class DsWspolpraca
    {
        /// <summary>
        /// Tables[name] is null until the table has been added, and casting null returns null.
        /// Callers therefore get null, not an exception, when DodajTabeleWspolpracy has not run.
        /// </summary>
        public AK_ZMIANA_WARUNKOW_LISTDataTable AK_ZMIANA_WARUNKOW_LIST { get { return (AK_ZMIANA_WARUNKOW_LISTDataTable)Tables["AK_ZMIANA_WARUNKOW_LIST"]; } }

        /// <summary>
        /// Matches the shape of the standard event handler, but carries the typed event arguments
        /// declared at the end of this class.
        /// </summary>
        public delegate void AK_ZMIANA_WARUNKOW_LISTRowChangeEventHandler(object sender, AK_ZMIANA_WARUNKOW_LISTRowChangeEvent e);

        public partial class AK_ZMIANA_WARUNKOW_LISTDataTable
        {
            /// <summary>
            /// One field per request column. Old and new values sit in pairs, such as ID_MPZ and
            /// ID_MPZ_NEW or OLD_KWOTA and NEW_KWOTA, alongside the dates and the people for each
            /// stage of the request. None of the members here assign these fields, so they depend
            /// on InitClass.
            /// </summary>
            private global::System.Data.DataColumn columnID_UMOWY;
            private global::System.Data.DataColumn columnID_PRACOWNIKA;
            private global::System.Data.DataColumn columnNUMER;
            private global::System.Data.DataColumn columnDATA_OD;
            private global::System.Data.DataColumn columnDATA_DO;
            private global::System.Data.DataColumn columnDATA_PODPISANIA;
            private global::System.Data.DataColumn columnNR_KARTOTEKI;
            private global::System.Data.DataColumn columnIMIE;
            private global::System.Data.DataColumn columnNAZWISKO;
            private global::System.Data.DataColumn columnPESEL;
            private global::System.Data.DataColumn columnOLD_JEDNOSTKA;
            private global::System.Data.DataColumn columnNEW_JEDNOSTKA;
            private global::System.Data.DataColumn columnOLD_STANOWISKO;
            private global::System.Data.DataColumn columnNEW_STANOWISKO;
            private global::System.Data.DataColumn columnOLD_KWOTA;
            private global::System.Data.DataColumn columnNEW_KWOTA;
            private global::System.Data.DataColumn columnNAZWA;
            private global::System.Data.DataColumn columnUZASADNIENIE;
            private global::System.Data.DataColumn columnID_MPZ;
            private global::System.Data.DataColumn columnID_STANOWISKA;
            private global::System.Data.DataColumn columnID_MPZ_NEW;
            private global::System.Data.DataColumn columnID_STANOWISKA_NEW;
            private global::System.Data.DataColumn columnID_ZMIANY;
            private global::System.Data.DataColumn columnDATA_AKCEPTACJI;
            private global::System.Data.DataColumn columnDATA_AKCEPTACJI_OSTAT;
            private global::System.Data.DataColumn columnDATA_ZMIANY;
            private global::System.Data.DataColumn columnID_PRAWA;
            private global::System.Data.DataColumn columnID_OKRESU;
            private global::System.Data.DataColumn columnOPINIA_ZP;
            private global::System.Data.DataColumn columnKJ;
            private global::System.Data.DataColumn columnPZ;
            private global::System.Data.DataColumn columnAP;
            private global::System.Data.DataColumn columnZARZAD;
            private global::System.Data.DataColumn columnNAZWA_OKRESU;
            private global::System.Data.DataColumn columnDATA_WYPELNIENIA;
            private global::System.Data.DataColumn columnWYPELNIAJACY;
            private global::System.Data.DataColumn columnDATA_OPINII_AP;
            private global::System.Data.DataColumn columnDATA_OPINII_PZ;
            private global::System.Data.DataColumn columnOPINIA_PZ;
            private global::System.Data.DataColumn columnID_UMOWY_NEW;
            /// <summary>
            /// columnDATA_PODPISANIA1 is a separate column from columnDATA_PODPISANIA, and each
            /// holds its own field.
            /// </summary>
            private global::System.Data.DataColumn columnDATA_PODPISANIA1;
            private global::System.Data.DataColumn columnDATA_ANULOWANIA;
            private global::System.Data.DataColumn columnPRACA;
            private global::System.Data.DataColumn columnZLECENIE;
            private global::System.Data.DataColumn columnDZIELO;
            private global::System.Data.DataColumn columnFAKTURA;
            private global::System.Data.DataColumn columnMENADZERSKA;
            private global::System.Data.DataColumn columnDATA_WYDRUKOWANIA;
            private global::System.Data.DataColumn columnDATA_ODRZUCENIA_OSTAT;
            private global::System.Data.DataColumn columnDATA_WPROWADZENIA;
            private global::System.Data.DataColumn columnPAK;
            private global::System.Data.DataColumn columnID_UMOWY_SLOWNIK;
            private global::System.Data.DataColumn columnSTATUS;
            private global::System.Data.DataColumn columnDO_PZ_ZA;
            private global::System.Data.DataColumn columnID_ETATU;
            private global::System.Data.DataColumn columnID_ETATU_NEW;
            private global::System.Data.DataColumn columnULAMEK_ETAT_STRING_NEW;
            private global::System.Data.DataColumn columnULAMEK_ETAT_STRING;
            private global::System.Data.DataColumn columnULAMEK_ETAT_NEW;
            private global::System.Data.DataColumn columnULAMEK_ETAT;
            private global::System.Data.DataColumn columnDATA_REALIZACJI;
            private global::System.Data.DataColumn columnAKCEPTUJACY;
            private global::System.Data.DataColumn columnOPINIUJACY_AP;
            private global::System.Data.DataColumn columnOPINIUJACY_PZ;
            private global::System.Data.DataColumn columnAKCEPTUJACY_OSTAT;
            private global::System.Data.DataColumn columnREALIZUJACY;
            private global::System.Data.DataColumn columnDO_OPINII_ZARZ_PO_KJ;
            private global::System.Data.DataColumn columnAK;
            private global::System.Data.DataColumn columnOPINIA_ZA;
            private global::System.Data.DataColumn columnID_SCHEMATU;
            private global::System.Data.DataColumn columnID_STANOWISKA_APLIKACJI;
            private global::System.Data.DataColumn columnID_KTH_ALT;
            private global::System.Data.DataColumn columnID_MPZ_PRAW;
            private global::System.Data.DataColumn columnTELEFON;
            private global::System.Data.DataColumn columnTELEFON_MODEM;
            private global::System.Data.DataColumn columnKILOMETRY;
            private global::System.Data.DataColumn columnTELEFON_OLD;
            private global::System.Data.DataColumn columnTELEFON_MODEM_OLD;
            private global::System.Data.DataColumn columnKILOMETRY_OLD;
            private global::System.Data.DataColumn columnDATA_USTAWIENIA_PRAW;
            private global::System.Data.DataColumn columnSTATUS_KOD;
            private global::System.Data.DataColumn columnPODWYZKA;
            private global::System.Data.DataColumn columnID_ETAPU;
            private global::System.Data.DataColumn columnID_OKRESU_UMOWY_NEW;
            private global::System.Data.DataColumn columnOKRES_UMOWY_NEW;
            private global::System.Data.DataColumn columnOKRES_UMOWY_OLD;

            /// <summary>
            /// Handlers attached to these four events receive
            /// AK_ZMIANA_WARUNKOW_LISTRowChangeEvent, so they get the typed row and need no cast.
            /// </summary>
            public event AK_ZMIANA_WARUNKOW_LISTRowChangeEventHandler AK_ZMIANA_WARUNKOW_LISTRowChanging;
            public event AK_ZMIANA_WARUNKOW_LISTRowChangeEventHandler AK_ZMIANA_WARUNKOW_LISTRowChanged;
            public event AK_ZMIANA_WARUNKOW_LISTRowChangeEventHandler AK_ZMIANA_WARUNKOW_LISTRowDeleting;
            public event AK_ZMIANA_WARUNKOW_LISTRowChangeEventHandler AK_ZMIANA_WARUNKOW_LISTRowDeleted;

            /// <summary>
            /// TableName is set first, so the table already has its name while InitClass builds it.
            /// BeginInit and EndInit are the ISupportInitialize bracket: setup that InitClass
            /// starts is finished at EndInit, not piece by piece as it is made.
            /// </summary>
            public AK_ZMIANA_WARUNKOW_LISTDataTable()
            {
                TableName = "AK_ZMIANA_WARUNKOW_LIST";
                BeginInit();
                InitClass();
                EndInit();
            }

            /// <summary>
            /// The cast holds only for rows created as AK_ZMIANA_WARUNKOW_LISTRow. An index outside
            /// 0 to Count minus 1 throws IndexOutOfRangeException from Rows.
            /// </summary>
            public AK_ZMIANA_WARUNKOW_LISTRow this[int index] { get { return (AK_ZMIANA_WARUNKOW_LISTRow)Rows[index]; } }
        }

        public class AK_ZMIANA_WARUNKOW_LISTRow : global::System.Data.DataRow
        {
            /// <summary>
            /// DataRowBuilder has no public constructor, so these rows can only be created by their
            /// table, through NewRow.
            /// </summary>
            internal AK_ZMIANA_WARUNKOW_LISTRow(global::System.Data.DataRowBuilder rb) : base(rb) { }
        }

        public class AK_ZMIANA_WARUNKOW_LISTRowChangeEvent : global::System.EventArgs
        {
            /// <summary>
            /// Row and Action are fixed when the arguments are created. The private setters keep
            /// handlers from replacing them.
            /// </summary>
            public AK_ZMIANA_WARUNKOW_LISTRowChangeEvent(AK_ZMIANA_WARUNKOW_LISTRow row, global::System.Data.DataRowAction action) { Row = row; Action = action; }

            public AK_ZMIANA_WARUNKOW_LISTRow Row { get; private set; }

            public global::System.Data.DataRowAction Action { get; private set; }
        }
    }
}
