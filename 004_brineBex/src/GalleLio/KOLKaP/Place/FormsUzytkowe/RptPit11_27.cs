/*
 * Fills a printed tax-information form from rows returned by the RAP_US_PIT4 stored procedure. A
 * caller first invokes PassParameters with a declaration id and a connection string; it loads the
 * rows into the dsPity table once, prints the reference id, and, when the first row is flagged as
 * a correction, appends a footer band holding an RptORDZU_3 subreport. At print time
 * RptPit11_27_BeforePrint runs PrzypiszDane, which walks the rows of the DsPity set as DataSource
 * and sends each field number to its labels. The subreport's BeforePrint handler hands it this
 * report plus the stored id and connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Place.Forms;
using GalleLio.KOLKaP.Place.Class;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    public partial class RptPit11_27 : XtraReport, IRaportPodraport
    {
        /// <summary>
        /// Backing field for Rodzic; this class only stores it and never reads it itself.
        /// </summary>
        XtraReport rodzic;
        /// <summary>
        /// Parent report, part of IRaportPodraport; subreport1_BeforePrint sets the same property
        /// on the correction subreport to point back at this report.
        /// </summary>
        public XtraReport Rodzic
        {
            get { return this.rodzic; }
            set { this.rodzic = value; }
        }

        /// <summary>
        /// Guard that makes PassParameters run the stored procedure and add the correction band
        /// only on its first call; later calls just refresh connString.
        /// </summary>
        bool niePobralemDanych = true;
        /// <summary>
        /// Stays Guid.Empty until PassParameters has loaded data, and subreport1_BeforePrint passes
        /// nothing to the subreport while it is empty.
        /// </summary>
        Guid idDeklaracji = Guid.Empty;
        /// <summary>
        /// Amount fields in this list have a single label named lbl plus the number (for example
        /// lbl33) holding the złoty-formatted value, instead of the separate z and g labels the
        /// other amount fields use.
        /// </summary>
        List<int> polaPelneZlote = new List<int> { 33, 40, 46, 50, 54, 58, 61, 66, 69, 74 };
        /// <summary>
        /// Saved on every PassParameters call so it can be forwarded to the correction subreport
        /// when that prints.
        /// </summary>
        string connString = "";

        public RptPit11_27()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps each row of RAP_US_PIT4 onto the form: NUMER picks the field, WARTOSC holds its
        /// text, and only rows with a non-null NUMER, NUMER of at most 1000 and an empty SKLADOWA
        /// are used. Amount fields are tested first, then the special single fields, and anything
        /// else is copied to a label named lbl plus the number, so every number that reaches a
        /// branch must have matching labels in GroupHeader.
        /// </summary>
        private void PrzypiszDane()
        {
            // Reads the table through the report's DataSource, which must be a DsPity, not through
            // the dsPity field that PassParameters fills.
            DsPity ds = (DsPity)this.DataSource;
            if (ds.RAP_US_PIT4.Rows.Count > 0)
            {
                for (int i = 0; i < ds.RAP_US_PIT4.Rows.Count; i++)
                {
                    if (ds.RAP_US_PIT4.Rows[i]["NUMER"] != DBNull.Value)
                    {
                        int nrPola = Convert.ToInt32(ds.RAP_US_PIT4.Rows[i]["NUMER"]);
                        string nrSkladowej = ds.RAP_US_PIT4.Rows[i]["SKLADOWA"].ToString();
                        // A DBNull SKLADOWA gives an empty string from ToString, so such rows pass
                        // this test as well.
                        if (nrPola <= 1000 && nrSkladowej == "")
                        {
                            //pola kwotowe
                            if ((nrPola >= 29 && nrPola <= 81) || nrPola == 83 || nrPola == 85 || (nrPola >= 87 && nrPola <= 95))
                            {
                                // Split amounts go into two labels: for field 30 the złoty part
                                // goes to lbl30z and the grosze part to lbl30g, via Pit.FormatZl
                                // and Pit.FormatGr on the same WARTOSC string.
                                if (!polaPelneZlote.Contains(nrPola))
                                {
                                    // A null amount blanks both halves so a value left from an
                                    // earlier row with the same number does not stay visible.
                                    if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"] != DBNull.Value)
                                    {
                                        (this.GroupHeader.Controls["lbl" + nrPola + "z"] as XRLabel).Text = Pit.FormatZl(ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
                                        (this.GroupHeader.Controls["lbl" + nrPola + "g"] as XRLabel).Text = Pit.FormatGr(ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
                                    }
                                    else
                                    {
                                        (this.GroupHeader.Controls["lbl" + nrPola + "z"] as XRLabel).Text = "";
                                        (this.GroupHeader.Controls["lbl" + nrPola + "g"] as XRLabel).Text = "";
                                    }
                                }
                                else (this.GroupHeader.Controls["lbl" + nrPola] as XRLabel).Text = Pit.FormatZl(ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString());
                            }
                            else if (nrPola == 1) //druk NIP/PESEL na miejscu wskazanym przez Urząd
                            {
                                // Hyphens are stripped before counting, so an identifier written
                                // with dashes is judged by its digits only; other lengths print
                                // the text but leave both lines as they were.
                                string nrIdentyfikacyjny = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Replace("-", "");
                                lbl1.Text = Pit.WstawSpacje(nrIdentyfikacyjny);

                                // Eleven characters show lineNipPlatnik and hide linePeselPlatnik;
                                // ten characters do the opposite.
                                if (nrIdentyfikacyjny.Length == 11)
                                {
                                    linePeselPlatnik.Visible = false;
                                    lineNipPlatnik.Visible = true;
                                }
                                else if (nrIdentyfikacyjny.Length == 10)
                                {
                                    linePeselPlatnik.Visible = true;
                                    lineNipPlatnik.Visible = false;
                                }
                            }
                            else if (nrPola == 4)
                            {
                                string nrRokuPodatkowego = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                // The year is printed only when it is exactly four characters;
                                // otherwise lbl4 keeps its designer text.
                                if (nrRokuPodatkowego.Length == 4)
                                {
                                    lbl4.Text = Pit.WstawSpacje(nrRokuPodatkowego);
                                }
                            }
                            else if (nrPola == 5)
                            {
                                string nazwa = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                lbl5.Text = Pit.WstawSpacje(nazwa);
                            }
                            else if (nrPola == 7)//zaznaczamy kwadraty ZŁOŻENIE INFORMACJIi KOREKTA INFORMACJI
                            {
                                // Code 1 ticks lblZlozenieInformacji, code 2 ticks
                                // lblKorektaInformacji, and any other value clears both.
                                if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                {
                                    lblZlozenieInformacji.Text = "x";
                                    lblKorektaInformacji.Text = "";
                                }
                                else if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
                                {
                                    lblZlozenieInformacji.Text = "";
                                    lblKorektaInformacji.Text = "x";
                                }
                                else
                                {
                                    lblZlozenieInformacji.Text = "";
                                    lblKorektaInformacji.Text = "";
                                }
                            }
                            else if (nrPola == 8)//zaznaczamy kwadraty FIZYCZNA/NIEZYCZNA
                            {
                                // The codes map crosswise here: 1 ticks lblNieFizyczna and 2 ticks
                                // lblFizyczna; anything else clears both.
                                if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                {
                                    lblFizyczna.Text = "";
                                    lblNieFizyczna.Text = "x";
                                }
                                else if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
                                {
                                    lblFizyczna.Text = "x";
                                    lblNieFizyczna.Text = "";
                                }
                                else
                                {
                                    lblFizyczna.Text = "";
                                    lblNieFizyczna.Text = "";
                                }
                            }
                            else if (nrPola == 11)//zaznaczamy kwadraty obowiazku podatkowego - nieograniczony/ograniczony
                            {
                                // Code 1 ticks the unlimited-liability box, code 2 the limited
                                // one, and any other value clears both.
                                if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                {
                                    lblObowiazekPodatkowyNieograniczony.Text = "x";
                                    lblObowiazekPodatkowyOgraniczony.Text = "";
                                }
                                else if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "2")
                                {
                                    lblObowiazekPodatkowyNieograniczony.Text = "";
                                    lblObowiazekPodatkowyOgraniczony.Text = "x";
                                }
                                else
                                {
                                    lblObowiazekPodatkowyNieograniczony.Text = "";
                                    lblObowiazekPodatkowyOgraniczony.Text = "";
                                }
                            }
                            else if (nrPola == 12)//druk NIP/PESEL na miejscu wskazanym przez Urząd - podatnik/organ wypłacający
                            {
                                // Unlike field 1, lbl12 is filled only for a 10 or 11 character
                                // identifier, with the same 11 shows lineNip, 10 shows linePesel
                                // rule; any other length leaves the label and lines unchanged.
                                string nrIdentyfikacyjny = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Replace("-", "");

                                if (nrIdentyfikacyjny.Length == 11)
                                {
                                    lbl12.Text = Pit.WstawSpacje(nrIdentyfikacyjny);
                                    linePesel.Visible = false;
                                    lineNip.Visible = true;
                                }
                                else if (nrIdentyfikacyjny.Length == 10)
                                {
                                    lbl12.Text = Pit.WstawSpacje(nrIdentyfikacyjny);
                                    linePesel.Visible = true;
                                    lineNip.Visible = false;
                                }
                            }
                            else if (nrPola == 18)//data zawarcia umowy o dzieło
                            {
                                string data = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                // An eight-character value is cut 2, 2, 4 into three labels, e.g.
                                // 15032021 gives 15, 03 and 2021; other lengths are ignored.
                                if (data.Length == 8)
                                {
                                    lbl18_1.Text = Pit.WstawSpacje(data.Substring(0, 2));
                                    lbl18_2.Text = Pit.WstawSpacje(data.Substring(2, 2));
                                    lbl18_3.Text = Pit.WstawSpacje(data.Substring(4, 4));
                                }
                            }
                            else if (nrPola == 28)//zaznaczamy kwadraty Koszty uzyskania przychodów z działalności wykonywanej osobiście - od jednego/z wieli
                            {
                                // All four boxes are cleared first so exactly one, or none for
                                // values outside 1 to 4, ends up ticked.
                                string wartoscStr = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                lblKosztyOdJednego.Text = "";
                                lblKosztyOdWielu.Text = "";
                                lblKosztyOdJednegoPodwyzszone.Text = "";
                                lblKosztyOdWieluPodwyzszone.Text = "";

                                if (wartoscStr == "1")
                                {
                                    lblKosztyOdJednego.Text = "x";
                                }
                                else if (wartoscStr == "2")
                                {
                                    lblKosztyOdWielu.Text = "x";
                                }
                                else if (wartoscStr == "3")
                                {
                                    lblKosztyOdJednegoPodwyzszone.Text = "x";
                                }
                                else if (wartoscStr == "4")
                                {
                                    lblKosztyOdWieluPodwyzszone.Text = "x";
                                }
                            }
                            else if (nrPola == 96)//zaznaczamy kwadraty TAK/NIE - Czy z uwagi na wykonywany zawód Pan(i) nie miał(a) możliwości potwierdzenia zgody na doręczenie pisma drogą elektroniczną.
                            {
                                // Only 1 ticks lblPitRTak; every other value, empty included,
                                // ticks lblPitRNie.
                                if (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString() == "1")
                                {
                                    lblPitRNie.Text = "";
                                    lblPitRTak.Text = "x";
                                }
                                else 
                                {
                                    lblPitRNie.Text = "x";
                                    lblPitRTak.Text = "";
                                }
                            }
                            else
                            {
                                try
                                {
                                    // Text longer than 62 characters in field 9 shrinks the
                                    // Courier New font by 60 divided by the length: 80 characters
                                    // give 13 times 0.75, a 9.75 point font.
                                    if (nrPola == 9 && ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Length > 62)
                                    {
                                        try
                                        {
                                            (this.GroupHeader.Controls["lbl" + nrPola] as XRLabel).Font = new Font("Courier New", 13f * ((float)60 / (ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString().Length)));
                                        }
                                        catch (Exception ex)
                                        {
                                            // The font error is rethrown with the field number and
                                            // is then wrapped once more by the outer catch below.
                                            throw new Exception("Błąd podczas zmniejszania wielkości liter dla pola: " + nrPola, ex);
                                        }
                                    }
                                    (this.GroupHeader.Controls["lbl" + nrPola] as XRLabel).Text = ds.RAP_US_PIT4.Rows[i]["WARTOSC"].ToString();
                                }
                                catch (Exception e)
                                {
                                    // Any failure in this fallback branch, including a field
                                    // number without a matching lbl label, surfaces as this
                                    // wrapped exception with the original as inner exception.
                                    throw new Exception("Błąd podczas przetwarzania PIT 11/8b",e);
                                }
                            }
                        }
                    }
                }

                //ukrycie Kto kwadratów
                lblKto1.Text = "";
                // The four Kto boxes are blanked only when the table has rows; with an empty table
                // they keep their designer text.
                lblKto2.Text = "";
                lblKto3.Text = "";
                lblKto4.Text = "";
            }
        }

        /// <summary>
        /// Loads the form data once per instance and, for corrections, adds the subreport band; the
        /// connection string is taken with ToString, so a null argument throws before anything else
        /// runs.
        /// </summary>
        public void PassParameters(Guid id, object connString)
        {
            this.connString = connString.ToString();
            if (niePobralemDanych)
            {
                //SEKCJE 
                idDeklaracji = id;

                // The command runs dbo.RAP_US_PIT4 with the declaration id and the fixed flag T
                // for @P_EDEKLARACJE; the return value parameter is declared but never read here.
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "dbo.[RAP_US_PIT4]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddRange(new SqlParameter[] {
                    new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)),  "", DataRowVersion.Current, null),
                    new SqlParameter("@P_ID_DEKLARACJI", SqlDbType.UniqueIdentifier, 16),
                    new SqlParameter("@P_EDEKLARACJE", SqlDbType.Char, 1)});


                // Clearing first means the table holds only this declaration's rows after the
                // fill.
                dsPity.RAP_US_PIT4.Rows.Clear();
                cmd.Connection = new SqlConnection(connString.ToString());
                cmd.Parameters["@P_ID_DEKLARACJI"].Value = id;
                cmd.Parameters["@P_EDEKLARACJE"].Value = "T".ToString();

                // Data.GetTable is given the command with a new connection and fills RAP_US_PIT4
                // in dsPity.
                Data.GetTable(cmd, dsPity.RAP_US_PIT4);

                // Set after the fill, so a fill that throws leaves the flag true and a later call
                // tries again.
                niePobralemDanych = false;
                
                // The reference id and the correction flag are read only from the first row; a T
                // in KOREKTA in any case adds the band.
                if(dsPity.RAP_US_PIT4.Rows.Count > 0)
                {
                    lbl2.Text = dsPity.RAP_US_PIT4.Rows[0]["REF_ID"].ToString();

                    //korekty raportu!
                    if (dsPity.RAP_US_PIT4.Rows[0]["KOREKTA"].ToString().ToUpper() == "T")
                    {
                        // Names sub0 and GroupFooter0 must match the lookup in
                        // subreport1_BeforePrint, which finds the subreport by exactly these
                        // names.
                        XRSubreport sr = new XRSubreport();
                        sr.Dpi = 254F;
                        sr.Name = "sub" + (0).ToString();
                        sr.ReportSource = new RptORDZU_3();
                        //raport
                        sr.BeforePrint += new BeforePrintEventHandler(subreport1_BeforePrint);
                        GroupFooterBand gb = new GroupFooterBand();
                        gb.Dpi = 254F;
                        gb.Name = "GroupFooter" + (0).ToString();
                        gb.Controls.Add(sr);
                        // With this setting the footer starts a new page for every entry but the
                        // first, keeping the correction form off the tax form's page where it can.
                        gb.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                        this.Bands.Add(gb);
                    }
                }
            }
        }

        /// <summary>
        /// Runs PrzypiszDane just before the report prints, so the labels reflect whatever
        /// DataSource holds at that moment.
        /// </summary>
        private void RptPit11_27_BeforePrint(object sender, CancelEventArgs e)
        {
            PrzypiszDane();            
        }

        /// <summary>
        /// Prepares the correction subreport when it is about to print, making this report its
        /// parent and passing it the declaration id and connection string.
        /// </summary>
        private void subreport1_BeforePrint(object sender, CancelEventArgs e)
        {
            // With no declaration loaded the subreport gets no parameters and prints with whatever
            // it already has.
            if (idDeklaracji != Guid.Empty)
            {
                int i = 0;
                // The band and subreport are found by the names given in PassParameters; a source
                // that is not an IRaportPodraport yields null here and the next line throws.
                IRaportPodraport raport = (((XRSubreport)((GroupFooterBand)this.Bands["GroupFooter" + i.ToString()]).Controls["sub" + i.ToString()]).ReportSource as IRaportPodraport);
                raport.Rodzic = this;
                raport.PassParameters(idDeklaracji, this.connString); i++;
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then lets
        /// XtraReport release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private DetailBand Detail;
        private GroupHeaderBand GroupHeader;
        private XRPictureBox pbPit11_18;
        private XRLabel lblKto1;
        private XRLabel lbl5;
        private XRLabel lbl18_3;
        private XRLabel lbl9;
        private XRLabel lblFizyczna;
        private XRLabel lblNieFizyczna;
        private XRLabel lblKorektaInformacji;
        private XRLabel lblZlozenieInformacji;
        private XRLabel lbl6;
        private XRLabel lbl12;
        private XRLine linePesel;
        private XRLabel lbl18_2;
        private XRLabel lbl19;
        private XRLabel lbl18_1;
        private XRLabel lbl17;
        private XRLabel lbl16;
        private XRLabel lbl27;
        private XRLabel lbl26;
        private XRLabel lbl25;
        private XRLabel lbl24;
        private XRLine lineNip;
        private XRLabel lbl10;
        private XRLabel lbl23;
        private XRLabel lbl22;
        private XRLabel lbl21;
        private XRLabel lblKosztyOdJednegoPodwyzszone;
        private XRLabel lblKosztyOdWieluPodwyzszone;
        private XRLabel lblKosztyOdWielu;
        private XRLabel lblKosztyOdJednego;
        private XRLabel lbl20;
        private XRLabel lbl4;
        private XRLabel lbl15;
        private XRLabel lbl14;
        private XRLabel lbl13;
        private XRLabel lblObowiazekPodatkowyOgraniczony;
        private XRLabel lblObowiazekPodatkowyNieograniczony;
        private XRLine lineNipPlatnik;
        private XRLine linePeselPlatnik;
        private XRLabel lbl1;
        private XRLabel lbl2;
        private XRLabel lbl45z;
        private XRLabel lbl45g;
        private XRLabel lbl75z;
        private XRLabel lbl75g;
        private XRLabel lbl37z;
        private XRLabel lbl37g;
        private XRLabel lbl42z;
        private XRLabel lbl42g;
        private XRLabel lbl48z;
        private XRLabel lbl48g;
        private XRLabel lbl38z;
        private XRLabel lbl29z;
        private XRLabel lbl40;
        private XRLabel lbl38g;
        private XRLabel lbl30z;
        private XRLabel lbl29g;
        private XRLabel lbl30g;
        private XRLabel lbl34z;
        private XRLabel lbl34g;
        private XRLabel lbl35z;
        private XRLabel lbl35g;
        private XRLabel lbl31z;
        private XRLabel lbl31g;
        private XRLabel lbl32z;
        private XRLabel lbl32g;
        private XRLabel lbl33;
        private XRLabel lbl36z;
        private XRLabel lbl36g;
        private XRLabel lbl57g;
        private XRLabel lbl53z;
        private XRLabel lbl70z;
        private XRLabel lbl52z;
        private XRLabel lbl74;
        private XRLabel lbl73g;
        private XRLabel lbl54;
        private XRLabel lbl53g;
        private XRLabel lbl52g;
        private XRLabel lbl43g;
        private XRLabel lbl51g;
        private XRLabel lbl46;
        private XRLabel lbl51z;
        private XRLabel lbl50;
        private XRLabel lbl49g;
        private XRLabel lbl49z;
        private XRLabel lbl44g;
        private XRLabel lbl72z;
        private XRLabel lbl47z;
        private XRLabel lbl76z;
        private XRLabel lbl41g;
        private XRLabel lbl43z;
        private XRLabel lbl39g;
        private XRLabel lbl39z;
        private XRLabel lbl72g;
        private XRLabel lbl55z;
        private XRLabel lbl44z;
        private XRLabel lbl55g;
        private XRLabel lbl56z;
        private XRLabel lbl62g;
        private XRLabel lbl73z;
        private XRLabel lbl47g;
        private XRLabel lbl70g;
        private XRLabel lbl58;
        private XRLabel lbl56g;
        private XRLabel lbl60g;
        private XRLabel lbl60z;
        private XRLabel lbl71g;
        private XRLabel lbl71z;
        private XRLabel lbl62z;
        private XRLabel lbl59z;
        private XRLabel lbl57z;
        private XRLabel lbl63g;
        private XRLabel lbl63z;
        private XRLabel lbl41z;
        private XRLabel lbl77z;
        private XRLabel lbl61;
        private XRLabel lbl76g;
        private XRLabel lbl77g;
        private XRLabel lbl59g;
        private XRLabel lbl79g;
        private XRLabel lbl79z;
        private XRLabel lbl78g;
        private XRLabel lbl78z;
        private XRLabel lbl80z;
        private XRLabel lbl80g;
        private XRPictureBox pbPit11_18_2;
        private XRLabel lbl64z;
        private XRLabel lbl64g;
        private XRLabel lbl65z;
        private XRLabel lbl65g;
        private XRLabel lbl66;
        private XRLabel lbl67z;
        private XRLabel lbl67g;
        private XRLabel lbl68z;
        private XRLabel lbl68g;
        private XRLabel lbl69;
        private XRLabel lbl81z;
        private XRLabel lbl81g;
        private XRLabel lbl83z;
        private XRLabel lbl83g;
        private XRLabel lbl82;
        private XRLabel lblKto2;
        private XRPictureBox xrPictureBox1;
        private XRLabel lbl85z;
        private XRLabel lbl85g;
        private XRLabel lblKto3;
        private XRLabel lbl93z;
        private XRLabel lbl93g;
        private XRLabel lbl94z;
        private XRLabel lbl94g;
        private XRLabel lbl95z;
        private XRLabel lbl95g;
        private XRLabel lbl92g;
        private XRLabel lbl91g;
        private XRLabel lbl98;
        private XRLabel lbl97;
        private XRLabel lblPitRNie;
        private XRLabel lblPitRTak;
        private XRLabel lbl92z;
        private XRLabel lbl91z;
        private XRLabel lbl90g;
        private XRLabel lbl90z;
        private XRLabel lbl89z;
        private XRLabel lbl89g;
        private XRLabel lbl86;
        private XRLabel lbl84;
        private XRLabel lbl88z;
        private XRLabel lbl88g;
        private XRLabel lbl87z;
        private XRLabel lbl87g;
        private XRLabel lblKto4;
        private XRPictureBox xrPictureBox2;
        /// <summary>
        /// Dataset that PassParameters fills through the stored procedure; PrzypiszDane reads rows
        /// through DataSource instead.
        /// </summary>
        private DsPity dsPity;
    }
}
