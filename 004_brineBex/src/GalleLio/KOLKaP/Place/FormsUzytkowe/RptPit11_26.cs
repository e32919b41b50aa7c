/*
 * Prints a tax information form as a DevExpress report by copying numbered field values into fixed
 * labels. PassParameters runs a stored procedure once per instance to fill the RAP_US_PIT4 table
 * of dsPity1. It writes the first row's REF_ID to lbl2 and, when that row's KOREKTA is "T",
 * appends a footer band holding an RptORDZU_3 subreport. When the report's BeforePrint handler
 * runs, PrzypiszDane walks the RAP_US_PIT4 rows of DataSource and routes each value by its NUMER
 * to amount label pairs, single labels or "x" checkbox labels. The subreport's own BeforePrint
 * handler then hands it this report, the declaration id and the connection string, so
 * PassParameters has to run before printing.
 */
namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    public partial class RptPit11_26 : DevExpress.XtraReports.UI.XtraReport, IRaportPodraport
    {
        /// <summary>
        /// Parent report supplied through Rodzic; this class only stores and returns it.
        /// </summary>
        private DevExpress.XtraReports.UI.XtraReport rodzic;

        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader;
        private DevExpress.XtraReports.UI.XRPictureBox pbPit11_18;
        private DevExpress.XtraReports.UI.XRLine lineNipPlatnik;
        private DevExpress.XtraReports.UI.XRLine linePeselPlatnik;
        private DevExpress.XtraReports.UI.XRLabel lblObowiazekPodatkowyNieograniczony;
        private DevExpress.XtraReports.UI.XRLabel lblObowiazekPodatkowyOgraniczony;
        private DevExpress.XtraReports.UI.XRLabel lbl13;
        private DevExpress.XtraReports.UI.XRLabel lbl14;
        private DevExpress.XtraReports.UI.XRLabel lbl15;
        private DevExpress.XtraReports.UI.XRLabel lbl4;
        private DevExpress.XtraReports.UI.XRLabel lbl20;
        private DevExpress.XtraReports.UI.XRLabel lblKosztyOdJednego;
        private DevExpress.XtraReports.UI.XRLabel lblKosztyOdWielu;
        private DevExpress.XtraReports.UI.XRLabel lblKosztyOdWieluPodwyzszone;
        private DevExpress.XtraReports.UI.XRLabel lblKosztyOdJednegoPodwyzszone;
        private DevExpress.XtraReports.UI.XRLabel lbl21;
        private DevExpress.XtraReports.UI.XRLabel lbl22;
        private DevExpress.XtraReports.UI.XRLabel lbl23;
        private DevExpress.XtraReports.UI.XRLabel lbl10;
        private DevExpress.XtraReports.UI.XRLine lineNip;
        private DevExpress.XtraReports.UI.XRLabel lbl24;
        private DevExpress.XtraReports.UI.XRLabel lbl25;
        private DevExpress.XtraReports.UI.XRLabel lbl26;
        private DevExpress.XtraReports.UI.XRLabel lbl27;
        private DevExpress.XtraReports.UI.XRLabel lbl16;
        private DevExpress.XtraReports.UI.XRLabel lbl17;
        private DevExpress.XtraReports.UI.XRLabel lbl18_1;
        private DevExpress.XtraReports.UI.XRLabel lbl19;
        private DevExpress.XtraReports.UI.XRLabel lbl18_2;
        private DevExpress.XtraReports.UI.XRLine linePesel;
        private DevExpress.XtraReports.UI.XRLabel lbl12;
        private DevExpress.XtraReports.UI.XRLabel lbl1;
        private DevExpress.XtraReports.UI.XRLabel lbl6;
        private DevExpress.XtraReports.UI.XRLabel lblZlozenieInformacji;
        private DevExpress.XtraReports.UI.XRLabel lblKorektaInformacji;
        private DevExpress.XtraReports.UI.XRLabel lblNieFizyczna;
        private DevExpress.XtraReports.UI.XRLabel lblFizyczna;
        private DevExpress.XtraReports.UI.XRLabel lbl9;
        private DevExpress.XtraReports.UI.XRLabel lbl18_3;
        private DevExpress.XtraReports.UI.XRLabel lbl2;
        private DevExpress.XtraReports.UI.XRLabel lbl5;
        private DevExpress.XtraReports.UI.XRLabel lblKto1;
        /// <summary>
        /// Single-value labels are found by the name "lbl" plus the field number in PrzypiszDane,
        /// so renaming one in the designer breaks the lookup for that field.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel lbl80;
        private DevExpress.XtraReports.UI.XRLabel lbl78;
        private DevExpress.XtraReports.UI.XRLabel lbl76;
        /// <summary>
        /// Amount labels come in pairs named lbl{number}z and lbl{number}g; PrzypiszDane writes
        /// FormatZl output to the z label and FormatGr output of the same value to the g label,
        /// finding both by name inside GroupHeader.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel lbl81z;
        private DevExpress.XtraReports.UI.XRLabel lbl81g;
        private DevExpress.XtraReports.UI.XRLabel lbl82g;
        private DevExpress.XtraReports.UI.XRLabel lbl82z;
        private DevExpress.XtraReports.UI.XRLabel lbl74g;
        private DevExpress.XtraReports.UI.XRLabel lbl77g;
        private DevExpress.XtraReports.UI.XRLabel lbl79g;
        private DevExpress.XtraReports.UI.XRLabel lbl79z;
        private DevExpress.XtraReports.UI.XRLabel lbl77z;
        private DevExpress.XtraReports.UI.XRLabel lbl74z;
        private DevExpress.XtraReports.UI.XRLabel lbl72z;
        private DevExpress.XtraReports.UI.XRLabel lbl72g;
        private DevExpress.XtraReports.UI.XRLabel lbl73z;
        private DevExpress.XtraReports.UI.XRLabel lbl73g;
        private DevExpress.XtraReports.UI.XRLabel lbl59g;
        private DevExpress.XtraReports.UI.XRLabel lbl71g;
        private DevExpress.XtraReports.UI.XRLabel lbl70g;
        private DevExpress.XtraReports.UI.XRLabel lbl61;
        private DevExpress.XtraReports.UI.XRLabel lbl71z;
        private DevExpress.XtraReports.UI.XRLabel lbl41z;
        private DevExpress.XtraReports.UI.XRLabel lbl63z;
        private DevExpress.XtraReports.UI.XRLabel lbl63g;
        private DevExpress.XtraReports.UI.XRLabel lbl57z;
        private DevExpress.XtraReports.UI.XRLabel lbl59z;
        private DevExpress.XtraReports.UI.XRLabel lbl62z;
        private DevExpress.XtraReports.UI.XRLabel lbl65z;
        private DevExpress.XtraReports.UI.XRLabel lbl65g;
        private DevExpress.XtraReports.UI.XRLabel lbl60z;
        private DevExpress.XtraReports.UI.XRLabel lbl60g;
        private DevExpress.XtraReports.UI.XRLabel lbl56g;
        private DevExpress.XtraReports.UI.XRLabel lbl58;
        private DevExpress.XtraReports.UI.XRLabel lbl64g;
        private DevExpress.XtraReports.UI.XRLabel lbl47g;
        private DevExpress.XtraReports.UI.XRLabel lbl67z;
        private DevExpress.XtraReports.UI.XRLabel lbl62g;
        private DevExpress.XtraReports.UI.XRLabel lbl56z;
        private DevExpress.XtraReports.UI.XRLabel lbl55g;
        private DevExpress.XtraReports.UI.XRLabel lbl44z;
        private DevExpress.XtraReports.UI.XRLabel lbl55z;
        private DevExpress.XtraReports.UI.XRLabel lbl66g;
        private DevExpress.XtraReports.UI.XRLabel lbl39z;
        private DevExpress.XtraReports.UI.XRLabel lbl39g;
        private DevExpress.XtraReports.UI.XRLabel lbl43z;
        private DevExpress.XtraReports.UI.XRLabel lbl41g;
        private DevExpress.XtraReports.UI.XRLabel lbl70z;
        private DevExpress.XtraReports.UI.XRLabel lbl47z;
        private DevExpress.XtraReports.UI.XRLabel lbl66z;
        private DevExpress.XtraReports.UI.XRLabel lbl44g;
        private DevExpress.XtraReports.UI.XRLabel lbl49z;
        private DevExpress.XtraReports.UI.XRLabel lbl49g;
        private DevExpress.XtraReports.UI.XRLabel lbl50;
        private DevExpress.XtraReports.UI.XRLabel lbl51z;
        private DevExpress.XtraReports.UI.XRLabel lbl46;
        private DevExpress.XtraReports.UI.XRLabel lbl51g;
        private DevExpress.XtraReports.UI.XRLabel lbl43g;
        private DevExpress.XtraReports.UI.XRLabel lbl52g;
        private DevExpress.XtraReports.UI.XRLabel lbl53g;
        private DevExpress.XtraReports.UI.XRLabel lbl54;
        private DevExpress.XtraReports.UI.XRLabel lbl67g;
        private DevExpress.XtraReports.UI.XRLabel lbl68;
        private DevExpress.XtraReports.UI.XRLabel lbl52z;
        private DevExpress.XtraReports.UI.XRLabel lbl64z;
        private DevExpress.XtraReports.UI.XRLabel lbl53z;
        private DevExpress.XtraReports.UI.XRLabel lbl57g;
        private DevExpress.XtraReports.UI.XRLabel lbl36g;
        private DevExpress.XtraReports.UI.XRLabel lbl36z;
        private DevExpress.XtraReports.UI.XRLabel lbl33;
        private DevExpress.XtraReports.UI.XRLabel lbl32g;
        private DevExpress.XtraReports.UI.XRLabel lbl32z;
        private DevExpress.XtraReports.UI.XRLabel lbl31g;
        private DevExpress.XtraReports.UI.XRLabel lbl31z;
        private DevExpress.XtraReports.UI.XRLabel lbl35g;
        private DevExpress.XtraReports.UI.XRLabel lbl35z;
        private DevExpress.XtraReports.UI.XRLabel lbl34g;
        private DevExpress.XtraReports.UI.XRLabel lbl34z;
        private DevExpress.XtraReports.UI.XRLabel lbl30g;
        private DevExpress.XtraReports.UI.XRLabel lbl29g;
        private DevExpress.XtraReports.UI.XRLabel lbl30z;
        private DevExpress.XtraReports.UI.XRLabel lbl38g;
        private DevExpress.XtraReports.UI.XRLabel lbl40;
        private DevExpress.XtraReports.UI.XRLabel lbl29z;
        private DevExpress.XtraReports.UI.XRLabel lbl38z;
        private DevExpress.XtraReports.UI.XRLabel lbl48g;
        private DevExpress.XtraReports.UI.XRLabel lbl48z;
        private DevExpress.XtraReports.UI.XRLabel lbl42g;
        private DevExpress.XtraReports.UI.XRLabel lbl42z;
        private DevExpress.XtraReports.UI.XRLabel lbl37g;
        private DevExpress.XtraReports.UI.XRLabel lbl37z;
        private DevExpress.XtraReports.UI.XRLabel lbl69g;
        private DevExpress.XtraReports.UI.XRLabel lbl69z;
        private DevExpress.XtraReports.UI.XRLabel lbl75g;
        private DevExpress.XtraReports.UI.XRLabel lbl75z;
        private DevExpress.XtraReports.UI.XRLabel lbl45g;
        private DevExpress.XtraReports.UI.XRLabel lbl45z;
        private DevExpress.XtraReports.UI.XRLabel lblKto2;
        private DevExpress.XtraReports.UI.XRPictureBox pbPit11_18_2;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox1;
        private DevExpress.XtraReports.UI.XRLabel lbl83z;
        private DevExpress.XtraReports.UI.XRLabel lbl83g;
        private DevExpress.XtraReports.UI.XRLabel lbl84z;
        private DevExpress.XtraReports.UI.XRLabel lbl85z;
        private DevExpress.XtraReports.UI.XRLabel lblPitRTak;
        private DevExpress.XtraReports.UI.XRLabel lblPitRNie;
        private DevExpress.XtraReports.UI.XRLabel lbl90;
        private DevExpress.XtraReports.UI.XRLabel lbl91;
        private DevExpress.XtraReports.UI.XRLabel lbl84g;
        private DevExpress.XtraReports.UI.XRLabel lbl85g;
        private DevExpress.XtraReports.UI.XRLabel lbl88g;
        private DevExpress.XtraReports.UI.XRLabel lbl88z;
        private DevExpress.XtraReports.UI.XRLabel lbl87g;
        private DevExpress.XtraReports.UI.XRLabel lbl87z;
        private DevExpress.XtraReports.UI.XRLabel lbl86g;
        private DevExpress.XtraReports.UI.XRLabel lbl86z;
        private DevExpress.XtraReports.UI.XRLabel lblKto3;
        private DevExpress.XtraReports.UI.XRLabel lblKto4;
        private DevExpress.XtraReports.UI.XRPictureBox xrPictureBox2;
        /// <summary>
        /// Target of the load in PassParameters; PrzypiszDane reads its rows through DataSource,
        /// not through this field.
        /// </summary>
        private GalleLio.KOLKaP.Place.Forms.DsPity dsPity1;

        #region Pola parametryzacji

        // Zmienna flagowa określająca, czy wartość parametrów jest już pobrana
        private bool niePobralemDanych = true;

        // Zmienna przechowująca identyfikator aktualnie przetwarzanej deklaracji.
        private System.Guid idDeklaracji = System.Guid.Empty;

        /// <summary>
        /// Field numbers whose amount is printed in whole zloty into one label lbl{number} via
        /// FormatZl instead of a z/g pair. All of them lie inside the 29–75 range checked in
        /// PrzypiszDane, so for example 40 fills lbl40 only, while 41 fills lbl41z and lbl41g.
        /// </summary>
        private System.Collections.Generic.List<int> polaPelneZlote = new System.Collections.Generic.List<int>()
        {
            33,
            40,
            46,
            50,
            54,
            58,
            61,
            68
        };

        /// <summary>
        /// Connection string from the latest PassParameters call, forwarded to the subreport; it is
        /// replaced on every call, even after the data has already been loaded.
        /// </summary>
        private string connString = "";

        #endregion

        /// <summary>
        /// Builds the designer controls only; no data is loaded until PassParameters is called.
        /// </summary>
        public RptPit11_26()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parent report when this one is embedded; part of IRaportPodraport, the same contract
        /// this report uses to set itself as parent of its RptORDZU_3 subreport.
        /// </summary>
        public DevExpress.XtraReports.UI.XtraReport Rodzic
        {
            get { return rodzic; }
            set { rodzic = value; }
        }


        /// <summary>
        /// Fills the form labels from the RAP_US_PIT4 rows of DataSource, which must be a DsPity or
        /// the cast throws InvalidCastException. Rows are handled in table order, so when two rows
        /// carry the same NUMER the later value overwrites the earlier one.
        /// </summary>
        private void PrzypiszDane()
        {
            GalleLio.KOLKaP.Place.Forms.DsPity daneRaportu = (GalleLio.KOLKaP.Place.Forms.DsPity)DataSource;
            // With an empty table nothing is written at all, not even the blanking of the lblKto
            // labels at the end.
            if (daneRaportu.RAP_US_PIT4.Rows.Count > 0)
            {
                for (int i = 0; i < daneRaportu.RAP_US_PIT4.Rows.Count; i++)
                {
                    // Rows without a NUMER are skipped entirely.
                    if (daneRaportu.RAP_US_PIT4.Rows[i]["NUMER"] != System.DBNull.Value)
                    {
                        int Number = System.Convert.ToInt32(daneRaportu.RAP_US_PIT4.Rows[i]["NUMER"]);
                        // A null SKLADOWA becomes an empty string here, because DBNull converts to
                        // empty text, so such rows count as having no component.
                        string AdditionalTypeCode = daneRaportu.RAP_US_PIT4.Rows[i]["SKLADOWA"].ToString();

                        // Only main-field rows print: a number above 1000 or any non-empty
                        // SKLADOWA drops the row.
                        if (Number <= 1000 && string.IsNullOrEmpty(AdditionalTypeCode))
                        {
                            // Amount fields are 29–75, 77, 79 and 81–88. Numbers 76, 78 and 80
                            // fall through to the switch default and fill the single labels lbl76,
                            // lbl78 and lbl80 as plain text. Example: NUMER 36 fills lbl36z and
                            // lbl36g, while NUMER 33 fills lbl33 alone.
                            if ((Number >= 29 && Number <= 75) || Number == 77 || Number == 79 || (Number >= 81 && Number <= 88))
                            {
                                // Numbers in polaPelneZlote go straight to FormatZl with no null
                                // check, so a null WARTOSC reaches it as an empty string. All
                                // other amount numbers use the z/g pair below.
                                if (!polaPelneZlote.Contains(Number))
                                {
                                    // A null value clears both the z and g labels instead of
                                    // formatting them. If no label exists under the expected name,
                                    // the lookup yields null and the assignment throws
                                    // NullReferenceException.
                                    if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"] != System.DBNull.Value)
                                    {
                                        (GroupHeader.Controls["lbl" + Number + "z"] as DevExpress.XtraReports.UI.XRLabel).Text = GalleLio.KOLKaP.Place.Class.Pit.FormatZl(daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
                                        (GroupHeader.Controls["lbl" + Number + "g"] as DevExpress.XtraReports.UI.XRLabel).Text = GalleLio.KOLKaP.Place.Class.Pit.FormatGr(daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
                                    }
                                    else
                                    {
                                        (GroupHeader.Controls["lbl" + Number + "z"] as DevExpress.XtraReports.UI.XRLabel).Text = string.Empty;
                                        (GroupHeader.Controls["lbl" + Number + "g"] as DevExpress.XtraReports.UI.XRLabel).Text = string.Empty;
                                    }
                                }
                                else
                                {
                                    (GroupHeader.Controls["lbl" + Number] as DevExpress.XtraReports.UI.XRLabel).Text = GalleLio.KOLKaP.Place.Class.Pit.FormatZl(daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
                                }
                            }
                            else
                            {
                                // Non-amount fields: identifiers, dates, free text and
                                // checkbox-style choices marked with "x".
                                switch (Number)
                                {
                                    case 1:
                                        // NIP/PESEL płatnika
                                        string NipIPesel = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Replace("-", "");
                                        // Hyphens are stripped before the length checks, so
                                        // "123-456-78-90" becomes ten characters. lbl1 is filled
                                        // through WstawSpacje whatever the length.
                                        lbl1.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(NipIPesel);
                                        // The length decides which line shows: 11 characters show
                                        // lineNipPlatnik and hide linePeselPlatnik, 10 characters
                                        // do the reverse, and any other length leaves both as they
                                        // were.
                                        if (NipIPesel.Length == 11)
                                        {
                                            linePeselPlatnik.Visible = false;
                                            lineNipPlatnik.Visible = true;
                                        }
                                        else if (NipIPesel.Length == 10)
                                        {
                                            linePeselPlatnik.Visible = true;
                                            lineNipPlatnik.Visible = false;
                                        }
                                        break;
                                    case 4:
                                        // Rok podatkowy
                                        string rok = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                        // A year value that is not exactly four characters long
                                        // leaves lbl4 unchanged.
                                        if (rok.Length == 4)
                                        {
                                            lbl4.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(rok);
                                        }
                                        break;
                                    case 5:
                                        // Korekta deklaracji
                                        string korekta = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                        // Passed through WstawSpacje with no length check, unlike
                                        // the year.
                                        lbl5.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(korekta);
                                        break;

                                    // "1" marks lblZlozenieInformacji and "2" marks
                                    // lblKorektaInformacji; any other value clears both, so at
                                    // most one box shows.
                                    case 7:
                                        if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                        {
                                            // Złożenie informacji
                                            lblZlozenieInformacji.Text = "x";
                                            lblKorektaInformacji.Text = "";
                                        }
                                        else if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
                                        {
                                            // Korekta informacji
                                            lblZlozenieInformacji.Text = "";
                                            lblKorektaInformacji.Text = "x";
                                        }
                                        else
                                        {
                                            lblZlozenieInformacji.Text = "";
                                            lblKorektaInformacji.Text = "";
                                        }
                                        break;
                                    // Here "1" marks lblNieFizyczna and "2" marks lblFizyczna; any
                                    // other value clears both.
                                    case 8:
                                        if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                        {
                                            lblFizyczna.Text = "";
                                            lblNieFizyczna.Text = "x";
                                        }
                                        else if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
                                        {
                                            lblFizyczna.Text = "x";
                                            lblNieFizyczna.Text = "";
                                        }
                                        else
                                        {
                                            lblFizyczna.Text = "";
                                            lblNieFizyczna.Text = "";
                                        }
                                        break;
                                    // "1" marks lblObowiazekPodatkowyNieograniczony and "2" marks
                                    // lblObowiazekPodatkowyOgraniczony; any other value clears
                                    // both.
                                    case 11:
                                        // Obowiązek podatkowy
                                        if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                        {
                                            lblObowiazekPodatkowyNieograniczony.Text = "x";
                                            lblObowiazekPodatkowyOgraniczony.Text = "";
                                        }
                                        else if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
                                        {
                                            lblObowiazekPodatkowyNieograniczony.Text = "";
                                            lblObowiazekPodatkowyOgraniczony.Text = "x";
                                        }
                                        else
                                        {
                                            lblObowiazekPodatkowyNieograniczony.Text = "";
                                            lblObowiazekPodatkowyOgraniczony.Text = "";
                                        }
                                        break;
                                    case 12:
                                        // NIP/PESEL podatnika
                                        string NipIPesel2 = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Replace("-", "");
                                        // Unlike field 1, lbl12 is written only for 10 or 11
                                        // characters after hyphen removal; other lengths leave the
                                        // label and both lines untouched. 11 characters show
                                        // lineNip, 10 show linePesel.
                                        if (NipIPesel2.Length == 11)
                                        {
                                            lbl12.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(NipIPesel2);
                                            linePesel.Visible = false;
                                            lineNip.Visible = true;
                                        }
                                        else if (NipIPesel2.Length == 10)
                                        {
                                            lbl12.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(NipIPesel2);
                                            linePesel.Visible = true;
                                            lineNip.Visible = false;
                                        }
                                        break;
                                    case 18:
                                        // Data urodzenia
                                        string date = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                        // Only 8-character values are split, into the first two,
                                        // the next two and the last four characters; "01021990"
                                        // gives "01", "02" and "1990" before WstawSpacje. Any
                                        // other length leaves all three labels unchanged.
                                        if (date.Length == 8)
                                        {
                                            lbl18_1.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(date.Substring(0, 2));
                                            lbl18_2.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(date.Substring(2, 2));
                                            lbl18_3.Text = GalleLio.KOLKaP.Place.Class.Pit.WstawSpacje(date.Substring(4, 4));
                                        }
                                        break;
                                    case 28:
                                        string wartoscRodzajuKosztow = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();

                                        // All four boxes are cleared first, so at most one of the
                                        // values "1" to "4" gets marked and any other value leaves
                                        // none marked.
                                        lblKosztyOdJednego.Text = "";
                                        lblKosztyOdWielu.Text = "";
                                        lblKosztyOdJednegoPodwyzszone.Text = "";
                                        lblKosztyOdWieluPodwyzszone.Text = "";

                                        if (wartoscRodzajuKosztow == "1")
                                        {
                                            lblKosztyOdJednego.Text = "x";
                                        }
                                        else if (wartoscRodzajuKosztow == "2")
                                        {
                                            lblKosztyOdWielu.Text = "x";
                                        }
                                        else if (wartoscRodzajuKosztow == "3")
                                        {
                                            lblKosztyOdJednegoPodwyzszone.Text = "x";
                                        }
                                        else if (wartoscRodzajuKosztow == "4")
                                        {
                                            lblKosztyOdWieluPodwyzszone.Text = "x";
                                        }

                                        break;
                                    case 89:
                                        // Unlike fields 7, 8 and 11 there is no blank state: any
                                        // value other than "1", including an empty one, marks
                                        // lblPitRNie.
                                        if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                        {
                                            lblPitRNie.Text = "";
                                            lblPitRTak.Text = "x";
                                        }
                                        else
                                        {
                                            lblPitRNie.Text = "x";
                                            lblPitRTak.Text = "";
                                        }
                                        break;

                                    // Remaining numbers print WARTOSC as raw text into
                                    // lbl{number}. A row with NUMER 2 would therefore replace the
                                    // REF_ID that PassParameters put into lbl2.
                                    default:
                                        try
                                        {
                                            if (Number == 9)
                                            {
                                                // Field 9 shrinks its Courier New font once it
                                                // exceeds 62 characters, to 13 * 60 / length. For
                                                // example, 78 characters give 10 points and 63
                                                // characters give about 12.4 points.
                                                if (daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Length > 62)
                                                {
                                                    try
                                                    {
                                                        (GroupHeader.Controls["lbl" + Number] as DevExpress.XtraReports.UI.XRLabel).Font = new System.Drawing.Font("Courier New", (float)(13 * (60f / daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Length)));
                                                    }
                                                    catch (System.Exception exc)
                                                    {
                                                        // Font errors get a message naming the field, and
                                                        // the outer catch then wraps this exception again.
                                                        throw new System.Exception("Błąd podczas zmniejszania wielkości liter dla pola: " + Number.ToString(), exc);
                                                    }
                                                }
                                            }
                                            (GroupHeader.Controls["lbl" + Number] as DevExpress.XtraReports.UI.XRLabel).Text = daneRaportu.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                        }
                                        catch (System.Exception exc)
                                        {
                                            // Any failure in this branch, including a missing
                                            // label, leaves PrzypiszDane as one exception with the
                                            // original error as its inner exception.
                                            throw new System.Exception("Błąd podczas przetwarzania PIT 11/8b", exc);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                // The four lblKto labels are blanked whenever rows exist, after every field has
                // been written.
                lblKto1.Text = "";
                lblKto2.Text = "";
                lblKto3.Text = "";
                lblKto4.Text = "";

            }
        }

        /// <summary>
        /// Loads the declaration's field rows from dbo.[RAP_US_PIT4] into dsPity1 on the first call
        /// only. Later calls just replace connString and keep the first id. connString must not be
        /// null, since ToString is called on it directly.
        /// </summary>
        public void PassParameters(System.Guid id, object connString)
        {
            this.connString = connString.ToString();
            if (niePobralemDanych)
            {
                this.idDeklaracji = id;
                System.Data.SqlClient.SqlCommand myCommand = new System.Data.SqlClient.SqlCommand();
                myCommand.CommandText = "dbo.[RAP_US_PIT4]";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // The parameter list holds a return-value slot plus the declaration id and a
                // one-character flag; the last two are filled by name below.
                myCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[]{
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@P_ID_DEKLARACJI", System.Data.SqlDbType.UniqueIdentifier, 16), new System.Data.SqlClient.SqlParameter("@P_EDEKLARACJE", System.Data.SqlDbType.Char, 1)});

                dsPity1.RAP_US_PIT4.Rows.Clear();

                // A new connection is created for this command and passed, together with the
                // target table, to Data.GetTable.
                myCommand.Connection = new System.Data.SqlClient.SqlConnection(connString.ToString());
                myCommand.Parameters["@P_ID_DEKLARACJI"].Value = id;
                // The one-character flag is always sent as "T".
                myCommand.Parameters["@P_EDEKLARACJE"].Value = "T";

                Data.GetTable(myCommand, dsPity1.RAP_US_PIT4);
                // The flag is cleared even when the procedure returns no rows, so an empty result
                // is never fetched again by this instance.
                this.niePobralemDanych = false;
                // Header values come only from the first row: REF_ID goes to lbl2, and KOREKTA
                // decides whether the correction subreport is added.
                if (dsPity1.RAP_US_PIT4.Rows.Count > 0)
                {
                    ((DevExpress.XtraReports.UI.XRLabel)lbl2).Text = (dsPity1.RAP_US_PIT4.Rows[0]["REF_ID"].ToString());

                    // KOREKTA of "T" or "t" adds band GroupFooter0 holding subreport sub0.
                    // subreport1_BeforePrint finds them by exactly these names, so the two places
                    // must stay in step. The page-break setting starts the band on a new page
                    // except at its first occurrence.
                    if (dsPity1.RAP_US_PIT4.Rows[0]["KOREKTA"].ToString().ToUpper() == "T")
                    {
                        DevExpress.XtraReports.UI.XRSubreport subreport = new DevExpress.XtraReports.UI.XRSubreport();
                        subreport.Dpi = 254F;
                        subreport.Name = "sub" + 0.ToString();
                        subreport.ReportSource = new RptORDZU_3();
                        // The subreport gets its parameters at print time through this handler,
                        // not here.
                        subreport.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(subreport1_BeforePrint);
                        DevExpress.XtraReports.UI.GroupFooterBand a1 = new DevExpress.XtraReports.UI.GroupFooterBand();
                        a1.Dpi = 254F;

                        a1.Name = "GroupFooter" + 0.ToString();
                        a1.Controls.Add(subreport);
                        a1.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBandExceptFirstEntry;
                        this.Bands.Add(a1);
                    }
                }
            }
        }

        /// <summary>
        /// Writes field values into the labels just before printing, so the rows loaded by
        /// PassParameters must already be in the DataSource table by then.
        /// </summary>
        private void RptPit11_25_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PrzypiszDane();
        }

        /// <summary>
        /// Runs before the sub0 subreport prints and passes it this report as parent, together with
        /// the same declaration id and connection string. The ReportSource is reached through
        /// IRaportPodraport, so it must implement that interface or the call throws
        /// NullReferenceException.
        /// </summary>
        private void subreport1_BeforePrint(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty id means PassParameters never ran, so the subreport is given no parameters.
            if (this.idDeklaracji != System.Guid.Empty)
            {
                System.Int32 i = 0;

                // Index 0 matches the band and subreport names built in PassParameters.
                IRaportPodraport Subrep = ((this.Bands["GroupFooter" + i.ToString()] as DevExpress.XtraReports.UI.GroupFooterBand).Controls["sub" + i.ToString()] as DevExpress.XtraReports.UI.XRSubreport).ReportSource as IRaportPodraport;
                Subrep.Rodzic = this;
                Subrep.PassParameters(this.idDeklaracji, this.connString);
                i++;
            }
        }

        /// <summary>
        /// Disposes the designer components when disposing is true, then calls the base
        /// implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
