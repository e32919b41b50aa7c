/*
 * Defines a DevExpress report class whose bands and controls are held as fields and whose public
 * properties let calling code supply data and switch print options before the report is rendered.
 * The dataset passed through Ds is the source for the three name getters, which read only the
 * first row of the LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK table. DrukujInfo copies those
 * names into labels and swaps them against a set of summary labels and lines. Ds must therefore be
 * assigned and filled before DrukujInfo is set to true. PasekNaStrone maps a boolean onto the page
 * break of the gfKoniecPaska footer, and the write-only properties Wersja and Lista put text
 * straight into labels.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using GalleLio.KOLKaP.Slowniki.Class;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;

namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
	/// <summary>
	/// Podsumowanie raportu sporządzał - lblPodsumowanieSporzadzil
	/// Podsumowanie raportu sprawdził - lblPodsumowanieSprawdzil
	/// Podsumowanie raportu księgowy - lblPodsumowanieKsiegowy
	/// Podsumowanie raportu prezes - lblPodsumowaniePrezes
	/// </summary>
	public partial class RptPaski : CustomReport
	{
		/// <summary>
		/// Band and control fields in this list start as null and are expected to be created by
		/// InitializeComponent; several setters below write into them without a null check, so
		/// those setters only work after the constructor has run.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		/// <summary>
		/// Dataset behind the report, exposed through Ds and read by Sprawdzil, Podpisal and
		/// SprawdzilFormalnie; those getters dereference it without a null check, so reading them
		/// before Ds is assigned throws NullReferenceException.
		/// </summary>
		private GalleLio.KOLKaP.Place.Forms.DsListaPlacWydruk dsListaPlacWydruk;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
		private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        /// <summary>
        /// Report reference kept for callers through SubreportSource; the class itself only stores
        /// and returns it.
        /// </summary>
        private DevExpress.XtraReports.UI.XtraReport subreportSource;
        private System.Data.SqlClient.SqlCommand cmdPaskiSkladniki;
        /// <summary>
        /// Set through the write-only IdListy property; there is no getter, so outside code cannot
        /// read the value back.
        /// </summary>
        private object idListy;
        private XRLabel lblFirma;
        private XRLabel lblAdres;
        private XRPanel pnFirma;
        private XRLabel lblwydrukZProgramy;
        /// <summary>
        /// Receives its text through the write-only Wersja property.
        /// </summary>
        private XRLabel lblWersja;
        private XRPageInfo piDataGodzina;
        private XRLabel xrLabel11;
        private XRPageInfo xrPageInfo3;
        private ReportFooterBand ReportFooter;
        private XRLabel xrLabel12;
        private XRLabel lblNazwaWartosc;
        private XRLabel lblGrupa;
        private XRLabel lblRazem;
        private XRLine line1;
        private XRLine line2;
        private XRLine xrLine2;
        private XRLine liniaPozioma;
        private XRPanel pnZestawienieSzczegoly;
        private XRLabel lblZUS;
        private XRLabel xrLabel14;
        private XRLabel xrLabel15;
        private XRLabel lblKoszty;
        private XRLabel lblPodatek;
        private XRLabel xrLabel18;
        private XRLine xrLine3;
        private XRLabel xrLabel13;
        private XRLabel xrLabel17;
        private XRLabel xrLabel19;
        private XRLabel xrLabel20;
        private XRLabel xrLabel33;
        private XRLabel xrLabel34;
        private XRLabel xrLabel35;
        private XRLabel xrLabel26;
        private XRLabel xrLabel27;
        private XRLabel xrLabel24;
        private XRLabel xrLabel32;
        private XRLabel xrLabel40;
        private XRLabel xrLabel41;
        private XRLabel xrLabel42;
        private XRLabel xrLabel44;
        private XRLabel xrLabel46;
        private XRLabel xrLabel29;
        private XRLabel lblRentowa;
        private XRLabel lblPodstUZ;
        private XRLabel lblWypadkowa;
        private XRLabel lblSkladkaZdrow;
        private XRLabel lblPodstFGSP;
        private XRLabel lblPodstUW;
        private XRLabel lblPodstUER;
        private XRLabel lblPodstPodatku;
        private XRLabel lblKosztyUzysk;
        private XRLabel lblPodstFP;
        private XRLabel lblZmniejszona;
        private XRLabel lblEmerytalna;
        private XRLabel lblFP;
        private XRLabel lblFGSP;
        private XRLabel xrLabel50;
        private XRLabel lblPodstUC;
        private XRLabel lblGotowka;
        private XRLabel lblPrzelew;
        private XRLabel xrLabel16;
        private int licznikDetali;
        private XRLabel lblRazemLabel;
        private XRLabel xrLabel23;
        private XRLabel lblGrupaDet;
        private XRLine liniaDet1;
        private XRLabel lblNazwaWartos;
        private XRLine liniaDet2;
        private GroupHeaderBand GroupHeader2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel2;
        private XRLabel xrLabel7;
        private XRLabel xrLabel1;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRLabel xrLabel10;
        private XRLabel xrLabel4;
        private GroupFooterBand GroupFooter1;
        private XRLabel xrLabel21;
        private XRLabel xrLabel22;
        private XRLabel xrLabel37;
        private XRLabel xrLabel38;
        private XRLabel xrLabel39;
        private XRLabel xrLabel43;
        private XRLabel xrLabel45;
        private XRLabel xrLabel47;
        private XRLabel xrLabel48;
        private XRLabel xrLabel49;
        private XRLabel xrLabel51;
        private XRLabel xrLabel52;
        private XRLabel xrLabel53;
        private XRLabel xrLabel55;
        private XRLabel xrLabel61;
        private XRLabel xrLabel63;
        private XRLabel xrLabel64;
        private XRLabel xrLabel66;
        private XRLabel xrLabel67;
        private XRLabel xrLabel68;
        private XRLabel lblDoWyplatySlownie;
        private XRLabel lblPodsumowanieSporzadzil;
        private XRLabel lblPodsumowanieSprawdzil;
        private XRLabel lblPodsumowanieKsiegowy;
        private XRLabel lblPodsumowaniePrezes;
        /// <summary>
        /// Each of these lines is shown and hidden together with the matching lblPodsumowanie label
        /// by DrukujInfo, so a label and its line always share the same visibility after that
        /// setter runs.
        /// </summary>
        private XRLine lnPodsumowanieSporzadzil;
        private XRLine lnPodsumowanieSprawdzil;
        private XRLine lnPodsumowanieKsiegowy;
        private XRLine lnPodsumowaniePrezes;
        /// <summary>
        /// Receives its text through the write-only Lista property.
        /// </summary>
        private XRLabel lblLista;
        private XRLabel lblBudzetSkladki;
        private XRLabel lblBudzetSz;
        private XRLabel lblBudzetE;
        private XRLabel lblBudzetSreW;
        private XRLabel lblBudzetSre;
        private XRLabel lblBudzetZ;
        private XRLabel lblBudzetRW;
        private XRLabel lblBudzetEW;
        private XRLabel lblBudzetSzW;
        private XRLabel lblBudzetR;
        private XRLabel lblBudzetZW;
        private XRLabel lblNip;
        private XRLabel lblPlatnikSkladki;
        private XRLabel lblNfz;
        private XRLabel lblPeselW;
        private XRLabel lblNfzW;
        private XRLabel lblPlatnikZdrowotna;
        private XRLabel lblPlatnikZdrowotnaW;
        private XRLabel lblPesel;
        private XRLabel lblNipW;
        private XRLine lnFooterDolna;
        private XRLabel lblPlatnikRentowa;
        private XRLabel lblPlatnikEmerytalnaW;
        private XRLabel lblPlatnikWypadkowa;
        private XRLabel lblPlatnikRentowaW;
        private XRLabel lblPlatnikWypadkowaW;
        private XRLabel lblPlatnikEmerytalna;
        private XRLabel xrLabel25;
        private XRLabel xrLabel28;
        private XRLabel xrLabel30;
        private XRLabel xrLabel31;
        private XRLabel xrLabel36;
        private XRLabel xrLabel54;
        private XRLabel lblBSumRW;
        private XRLabel lblBSumEW;
        private XRLabel lblBSumSerW;
        private XRLabel lblBSumZW;
        private XRLabel lblBSumSzW;
        private XRLabel lblPlacaZas;
        private XRLabel lblPlacaZasW;
        private GroupFooterBand GroupFooter2;
        private XRLabel xrLabel59;
        private XRLabel xrLabel60;
        private XRLabel xrLabel62;
        private XRLabel xrLabel65;
        private XRLabel xrLabel69;
        private XRLabel xrLabel70;
        private XRLabel xrLabel80;
        private XRLabel xrLabel81;
        private XRLabel xrLabel84;
        private XRLabel xrLabel87;
        private XRLabel xrLabel89;
        private XRLabel xrLabel91;
        private XRLabel xrLabel92;
        private XRLabel xrLabel93;
        private XRLabel xrLabel95;
        private XRLabel xrLabel97;
        private XRLabel xrLabel99;
        private XRLabel xrLabel102;
        private XRLabel xrLabel103;
        private XRLabel xrLabel104;
        private XRLabel xrLabel105;
        private XRLabel xrLabel111;
        private XRLabel xrLabel112;
        private XRLabel xrLabel113;
        private XRLabel xrLabel115;
        private XRLabel lblPodstFPM;
        private XRLabel lblPodstPodatkuM;
        private XRLabel lblPodstUERM;
        private XRLine xrLine12;
        private XRLine xrLine13;
        private XRLabel xrLabel96;
        private XRLabel xrLabel116;
        private XRLabel xrLabel117;
        private XRLabel xrLabel118;
        private XRLabel lblKosztyM;
        private XRLabel lblPodatekM;
        private XRLabel lblZUSM;
        private XRLabel lblBSumSzWM;
        private XRLabel lblBSumZWM;
        private XRLabel lblBSumSerWM;
        private XRLabel lblBSumEWM;
        private XRLabel lblBSumRWM;
        private XRLabel lblFGSPM;
        private XRLabel lblPodstUCM;
        private XRLabel lblEmerytalnaM;
        private XRLabel lblZmniejszonaM;
        private XRLabel lblKosztyUzyskM;
        private XRLabel lblPodstUWM;
        private XRLabel lblPodstFGSPM;
        private XRLabel lblSkladkaZdrowM;
        private XRLabel lblWypadkowaM;
        private XRLabel lblPodstUZM;
        private XRLabel lblRentowaM;
        private XRLabel lblPrzelewM;
        private XRLabel lblGotowkaM;
        private XRPanel pnZestawienieSzczegolyM;
        private XRLabel lblDoWyplatySlownieM;
        private XRLabel lblFPM;
        private System.ComponentModel.Container components;
        private XRTable tableZestawienieM;
        private XRLabel lblNazwaJednostkiM;
        private XRLabel lblUlgaWPodatku;
        private XRLabel xrLabel5;
        private XRLabel lblUlgaWPodatkuM;
        private XRLabel xrLabel6;
        private XRLabel xrLabel56;
        private XRLabel lblSkladkaZdrowNaliczona;
        private XRLabel lblSkladkaZdrowMNaliczona;
        private XRLabel xrLabel57;
        private XRLabel xrLabel75;
        private XRLabel xrLabel58;
        private XRLabel lblTeoretycznaPodstawaZdrowotnego;
        private XRLabel xrLabel76;
        private XRLabel lblNienaliczonaPodstawaZdrowotnego;
        private XRLabel xrLabel77;
        private XRLabel lblTeoretycznaPodstawaZdrowotnegoM;
        private XRLabel xrLabel82;
        private XRLabel lblNienaliczonaPodstawaZdrowotnegoM;
        private XRLabel xrLabel78;
        private int max;
        /// <summary>
        /// These value and caption pairs are filled by DrukujInfo: value labels get names from the
        /// dataset, and captions are switched on only when the matching name is not blank.
        /// </summary>
        private XRLabel lblSporzadzil;
        private XRLabel lblSporzadzilLabel;
        private XRLabel lblPodpisalLabel;
        private XRLabel lblPodpisal;

        /// <summary>
        /// Backing flag for DrukujInfo. It defaults to false, but the label layout that belongs to
        /// false is applied only when the setter actually runs, not by this default.
        /// </summary>
        private bool drukujInfo;
        /// <summary>
        /// PasekNaStrone reads and writes this footer's PageBreak; with AfterBand, output continues
        /// on a new page after each instance of the footer.
        /// </summary>
        private GroupFooterBand gfKoniecPaska;
        private GroupFooterBand gfFEPPPK;
        private XRLabel lblPasekFEP;
        private XRLabel lblPasekFEPLabel;
        private GroupFooterBand GroupFooter5;
        private GroupFooterBand GroupFooter6;
        private XRLabel lblFEP;
        private XRLabel xrLabel73;
        private XRLabel lblFEPM;
        private XRLabel xrLabel74;
        private GroupHeaderBand GroupHeader3;
        private GroupHeaderBand GroupHeader4;
        private GroupHeaderBand GroupHeader5;
        private GroupHeaderBand GroupHeader6;
        private GroupHeaderBand GroupHeader7;
        private GroupFooterBand GroupFooter7;
        private XRLabel lblWklady;
        private XRLabel lblPasekPPKPodsLabel;
        private XRLabel lblPasekPPKDod;
        private XRLabel lblPasekPPKPods;
        private XRLabel lblPasekPPKDodLabel;
        private XRLabel xrLabel72;
        private XRLabel lblPPKPods;
        private XRLabel xrLabel85;
        private XRLabel lblPPKDod;
        private XRLabel xrLabel71;
        private XRLabel lblPPKPodsM;
        private XRLabel xrLabel79;
        private XRLabel lblPPKDodM;
        private XRLabel xrLabel83;
        private XRLabel lblPasekPodstawaPPK;
        private XRLabel xrLabel86;
        private XRLabel lblPodstawaPPK;
        private XRLabel lblPodstawaPPKM;
        private XRLabel xrLabel88;
        private GroupFooterBand gfPodstawySkladki;
        private GroupFooterBand gfNettoBezPotrDobr;
        private XRLabel xrLabel90;
        private XRLabel lblNettoBezPotrDobr;
        private GroupHeaderBand GroupHeader8;
        private GroupHeaderBand GroupHeader9;
        private GroupFooterBand gfUlgaKlasySredniej;
        private XRLabel xrLabel94;
        private XRLabel xrLabel98;
        private GroupHeaderBand GroupHeader10;
        private GroupFooterBand gfSkladki;
        private GroupHeaderBand GroupHeader11;
        private XRLabel xrLabel100;
        private XRLabel lblUlgaKlasySredniej;
        private XRLabel xrLabel101;
        private XRLabel lblUlgaKlasySredniejM;
        private GroupFooterBand gfSporzadzilPodpisal;
        private XRLabel xrLabel108;
        private XRLabel xrLabel106;
        private XRLine xrLine1;
        private GroupFooterBand gfDaneDodatkowe;
        private XRLabel xrLabel114;
        private XRLabel xrLabel110;
        private GroupHeaderBand GroupHeader12;
        private GroupHeaderBand GroupHeader13;
        private XRLabel lblWymiarCzasuPracy;
        private XRLabel lblKodUbezpieczenia;
        private XRLabel lblPodpisalPasek;
        private XRLabel lblSporzadzilPasek;
        private XRLabel lblPasekElektoniczny;
        private SubBand phWiele;
        private SubBand phPojedyncze;
        private XRPanel xrPanel1;
        private XRLabel xrLabel107;
        private XRLabel xrLabel109;
        private SubBand pfWiele;
        private SubBand pfPojedyncze;
        private XRLabel xrLabel119;
        private XRLine xrLine5;
        private XRLine xrLine4;
        private GroupFooterBand gfSprawdzil;
        private XRLabel xrLabel120;
        private XRLabel lblSprawdzilFormalniePasek;
        /// <summary>
        /// Starts at -1, unlike the other int counters here, which start at zero.
        /// </summary>
        private int licznikNaglowkow = -1;

        private string separatorTysieczny = " ";
        private GroupHeaderBand GroupHeader14;
        /// <summary>
        /// Set to 0 by the constructor.
        /// </summary>
        private int numerNaglowkaFirmyWydrukowanego;
        private XRLabel lblSprawdzilLabel;
        private GroupFooterBand gfPodpisPracownika;
        private XRLabel xrLabel121;
        private GroupHeaderBand GroupHeader15;
        private XRLine xrLine6;
        private GroupFooterBand gfAbsencje;
        private GroupHeaderBand GroupHeader16;
        private XRSubreport subReportAbsencje;
        /// <summary>
        /// Value label that DrukujInfo fills from SprawdzilFormalnie; its caption is
        /// lblSprawdzilLabel.
        /// </summary>
        private XRLabel lblSprawdzil;

        public RptPaski()
        {
            // InitializeComponent runs first so that every band and control field exists before
            // any property setter touches it.
            InitializeComponent();
            // Writes the same 0 that an int field already holds by default.
            numerNaglowkaFirmyWydrukowanego = 0;
        }

        /// <summary>
        /// Właściwość ustawiana w klasie dziedziczącej po naszej klasie.
        /// Przypisuje tabele z rawami danych do raportu.
        /// </summary>
        public GalleLio.KOLKaP.Place.Forms.DsListaPlacWydruk Ds
        {
            // Stores the reference only. The dataset's contents are read later, each time
            // Sprawdzil, Podpisal or SprawdzilFormalnie is evaluated, so rows added after this
            // assignment are still seen.
            set { this.dsListaPlacWydruk = value; }
            get { return this.dsListaPlacWydruk; }
        }

        /// <summary>
        /// Ustawia i zwraca raport.
        /// </summary>
        public DevExpress.XtraReports.UI.XtraReport SubreportSource
        {
            // Plain field assignment with no checks; null is accepted and returned as is.
            set { this.subreportSource = value; }
            get { return this.subreportSource; }
        }

        /// <summary>
        /// Właściwość ustawiana w klasie dziedziczącej po naszej klasie.
        /// Przypisuje id tabele z rawami danych do raportu.
        /// </summary>
        public object IdListy
        {
            // Only stores the value; nothing here validates or converts it, so any object,
            // including null, is kept.
            set { this.idListy = value; }
        }

        public string Wersja
        {
            // Writes directly into the label without keeping a copy in the class, so the value
            // cannot be read back through this property.
            set { this.lblWersja.Text = value; }
        }

        /// <summary>
        /// Przypisanie wartości w polu Lista
        /// </summary>
        public string Lista
        {
            // Like Wersja, a write-only pass-through to a label with no stored copy.
            set { this.lblLista.Text = value; }
        }

        public string Sprawdzil
        {
            get
            {
                // Only row 0 is consulted, so one name serves the whole printout whatever number
                // of rows the table holds; an empty table yields an empty string instead of an
                // exception from Rows[0].
                if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
                {
                    // Returns the WYSYLAJACY column as text; a DBNull cell becomes an empty string
                    // through ToString, so the result is never null.
                    return dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["WYSYLAJACY"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public string Podpisal
        {
            get
            {
                // Same pattern as Sprawdzil, reading the PODPISUJACY column of the first row.
                if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
                {
                    return dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["PODPISUJACY"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public string SprawdzilFormalnie
        {
            get
            {
                // Same pattern, reading SPRAWDZIL_FORMALNIE; DrukujInfo puts the result into
                // lblSprawdzil.
                if (dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows.Count > 0)
                {
                    return dsListaPlacWydruk.LISTY_PLAC_PASKI_ZESTAWIENIE_SKLADNIKI_WYDRUK.Rows[0]["SPRAWDZIL_FORMALNIE"].ToString();
                }
                else
                {
                    return "";
                }
            }
        }

        public bool DrukujInfo
        {
            // Returns the last stored flag; it does not inspect the labels.
            get { return drukujInfo; }
            set
            {
                // The flag is stored before any label changes. Assigning the same value again
                // reruns the whole branch and rereads the dataset.
                drukujInfo = value;
                if (drukujInfo)
                {
                    // The value of Sprawdzil goes into lblSporzadzil. Each getter is evaluated
                    // again on every reference, so the table is read up to three times per name.
                    // Example: WYSYLAJACY holding two spaces puts those spaces into lblSporzadzil,
                    // Trim reduces them to empty, and lblSporzadzilLabel keeps whatever visibility
                    // it already had.
                    this.lblSporzadzil.Text = this.Sprawdzil;
                    if (this.Sprawdzil != null && this.Sprawdzil.Trim() != "")
                        this.lblSporzadzilLabel.Visible = true;

                    // This branch only ever switches captions on; a blank name leaves its caption
                    // untouched, so captions are hidden only in the else branch.
                    this.lblPodpisal.Text = this.Podpisal;
                    if (this.Podpisal != null && this.Podpisal.Trim() != "")
                        this.lblPodpisalLabel.Visible = true;

                    // SprawdzilFormalnie feeds lblSprawdzil and its caption lblSprawdzilLabel.
                    this.lblSprawdzil.Text = this.SprawdzilFormalnie;
                    if (this.SprawdzilFormalnie != null && this.SprawdzilFormalnie.Trim() != "")
                        this.lblSprawdzilLabel.Visible = true;


                    // With the names printed, the four summary labels and their lines are hidden;
                    // the else branch reverses exactly this set, which keeps the two layouts
                    // mutually exclusive.
                    this.lblPodsumowanieKsiegowy.Visible = false;
                    this.lblPodsumowaniePrezes.Visible = false;
                    this.lblPodsumowanieSporzadzil.Visible = false;
                    this.lblPodsumowanieSprawdzil.Visible = false;
                    this.lnPodsumowanieKsiegowy.Visible = false;
                    this.lnPodsumowaniePrezes.Visible = false;
                    this.lnPodsumowanieSporzadzil.Visible = false;
                    this.lnPodsumowanieSprawdzil.Visible = false;
                }
                else
                {
                    // Clearing both the texts and the caption visibility means a report switched
                    // from true back to false shows no leftover names. This branch never reads the
                    // dataset, so it works even when Ds is unset.
                    this.lblSporzadzil.Text = "";
                    this.lblSporzadzilLabel.Visible = false;
                    this.lblPodpisal.Text = "";
                    this.lblPodpisalLabel.Visible = false;
                    this.lblSprawdzil.Text = "";
                    this.lblSprawdzilLabel.Visible = false;

                    // The summary labels and lines come back in the same groups that the true
                    // branch hid.
                    this.lblPodsumowanieKsiegowy.Visible = true;
                    this.lblPodsumowaniePrezes.Visible = true;
                    this.lblPodsumowanieSporzadzil.Visible = true;
                    this.lblPodsumowanieSprawdzil.Visible = true;
                    this.lnPodsumowanieKsiegowy.Visible = true;
                    this.lnPodsumowaniePrezes.Visible = true;
                    this.lnPodsumowanieSporzadzil.Visible = true;
                    this.lnPodsumowanieSprawdzil.Visible = true;

                }
            }
        }

        public bool PasekNaStrone
        {
            get
            {
                // Only AfterBand counts as true; any other PageBreak value on the footer, such as
                // BeforeBand, reads as false.
                if (this.gfKoniecPaska.PageBreak == PageBreak.AfterBand)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (value)
                {
                    // True forces a page break after every instance of gfKoniecPaska.
                    this.gfKoniecPaska.PageBreak = PageBreak.AfterBand;
                }
                else
                {
                    // False writes None, so it clears any break on this footer, including
                    // BeforeBand, not just AfterBand.
                    this.gfKoniecPaska.PageBreak = PageBreak.None;
                }
            }
        }
    }
}
