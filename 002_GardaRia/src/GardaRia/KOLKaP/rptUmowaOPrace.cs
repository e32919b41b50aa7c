/*
 * Sets up a DevExpress report whose designer-declared bands and labels lay out the document, and
 * adds two kinds of runtime wiring for those controls. UnBind removes the data bindings from
 * labels placed directly in the two main detail bands, detaches their BeforePrint handlers and
 * raises the odtwarzanie flag. UstawDoEdycji walks the lab table, which pairs label names with
 * columns of the RAP_UMOWA_O_PRACE table and with a band tag, and attaches or detaches one shared
 * HtmlItemCreated handler on each label it finds. Both methods use the controls built by the
 * constructor, so they only work after it has run, and UstawDoEdycji also needs DataSource to be a
 * DsZatrudnienie.
 */
#region Using directives

using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;

using System.ComponentModel;
using DevExpress.XtraPrinting.Drawing;
using System.Drawing.Text;
#endregion


namespace GardaRia.KOLKaP
{
    public partial class rptUmowaOPrace : DevExpress.XtraReports.UI.XtraReport
    {
        #region Designer generated code

        /// <summary>
        /// Designer-managed fields for the report's bands, panels, labels and lines; the methods
        /// below reach many labels by field name and others by their Name string through the lab
        /// table, so renaming a control in the designer can break either kind of lookup.
        /// </summary>
        private XRLabel xrLabel5;
        private XRLabel lblNazwaPracodawcyNaglowek;
        private XRLabel xrLabel4;
        private XRLabel lblUmowaOPrace;
        private XRLabel lblNazwaUmowy;
        private DetailBand dUmowaOPrace;
        private XRLabel xrLabel8;
        private XRLabel xrLabel9;
        private XRLabel lblNazwaPracodawcy;
        private XRLabel xrLabel10;
        private XRLabel xrLabel11;
        private XRLabel xrLabel12;
        private XRLabel lblImieNazwisko;
        private XRLabel xrLabel15;
        private XRLabel lblAdres;
        private XRLabel xrLabel18;
        private XRLabel xrLabel19;
        private XRLabel lblDoDnia;
        private XRLabel xrLabel23;
        private XRLabel xrLabel24;
        private XRLabel xrLabel25;
        private XRLabel xrLabel26;
        private XRLabel xrLabel27;
        private XRLabel xrLabel29;
        private XRLabel xrLabel31;
        private XRLabel xrLabel32;
        private XRLabel xrLabel33;
        private XRLabel lblPlacaZasadnicza;
        private XRLabel lblSlownie;
        private XRLabel xrLabel38;
        private XRLabel lblInneWarunkiZatrudnienia;
        private XRPageBreak xrPageBreak2;
        private XRLabel lblOswiadczenieNaglowek;
        private XRLine lnOswiadczeniePodpis1;
        private XRLine lnOswiadczeniePodpis2;
        private XRLabel lblOswiadczeniePodpis1;
        private XRLabel lblOswiadczeniePodpis2;
        private XRLabel xrLabel13;
        private XRLabel xrLabel16;
        private XRLabel xrLabel22;
        private XRLabel lblNazwaPracodawcyZast;
        private XRLabel xrLabel41;
        private XRLabel xrLabel36;
        private XRLabel xrLabel35;
        private XRLabel lblImieNazwiskoZast;
        private XRLabel xrLabel28;
        private XRLabel lblAdresZast;
        private XRLabel xrLabel30;
        private XRLabel xrLabel43;
        /// <summary>
        /// Typed dataset instance declared by the designer; UstawDoEdycji does not read this field
        /// but casts this.DataSource to the same type, so that cast is what has to succeed.
        /// </summary>
        private GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        private XRLabel lblDATA_PODPISANIA;
        private XRLabel lblWYMIAR;
        private XRLabel lblJEDNOSTKA;
        private XRLabel lblDATA_DO;
        private XRLabel lblDATA_OD;
        private XRLabel lblFIRMA_REGON;
        private XRLabel lblDATA_OD_Z;
        private XRLabel lblDATA_PODPISANIA_Z;
        private XRLabel lblOKRES;
        private XRLabel lblOswiadczenie;
        private XRLabel lblReprezentant;
        private XRLabel lblReprezentantZast;
        private XRLabel lblStanowisko;
        private PageHeaderBand phUmowaOPrace;
        private XRPanel xrPanel1;
        private XRPanel xrPanel2;
        private XRPanel xrPanel3;
        private XRLabel xrLabel6;
        private XRPanel xrPanel4;
        /// <summary>
        /// Public, unlike most controls here, so code outside the class can reach this label
        /// directly; xrLabel14 and xrLabel63 are public for the same reason.
        /// </summary>
        public XRLabel lblData_Wydruku;
        private XRLabel lblMiejsce_Wydruku;
        private XRLabel lblOswiadczenie_Stopka;
        private XRLabel lblPracownik_Zastepowany;
        private XRLabel lblMiejsce_Wykonywania;
        private XRLabel lblMielscowosc_W;
        private PageFooterBand PageFooter;
        private DetailReportBand drUmowaOPraceZast;
        private DetailBand dUmowaOPraceZast;
        private DetailReportBand drOswiadczenia;
        private DetailBand dOswiadczenia;
        private DetailReportBand drUmowaOPraceBezWarunkow;
        private DetailBand dUmowaOPraceBezWarunkow;
        private XRPanel xrPanel6;
        private XRLabel lblSlownieBezRegulaminu;
        private XRLabel lblPlacaZasadniczaBezRegulaminu;
        private XRLabel xrLabel78;
        private XRLabel xrLabel79;
        private XRLabel xrLabel80;
        private XRLabel xrLabel81;
        private XRLabel xrLabel82;
        private XRLabel xrLabel83;
        private XRLabel xrLabel84;
        private XRLabel xrLabel85;
        private XRLabel xrLabel86;
        private XRLabel xrLabel87;
        private XRLabel xrLabel88;
        private XRLabel xrLabel89;
        private XRLabel lblDoDniaBezRegulaminu;
        private XRLabel xrLabel91;
        private XRLabel xrLabel92;
        private XRLabel xrLabel93;
        private XRLabel xrLabel94;
        private XRLabel lblAdresBezRegulaminu;
        private XRLabel xrLabel96;
        private XRLabel lblImieNazwiskoBezRegulaminu;
        private XRLabel xrLabel98;
        private XRLabel xrLabel99;
        private XRLabel xrLabel100;
        private XRLabel xrLabel101;
        private XRLabel lblNazwaPracodawcyBezRegulaminu;
        private XRLabel xrLabel103;
        private XRLabel xrLabel104;
        private XRLabel xrLabel105;
        private XRPanel xrPanel5;
        private XRLabel xrLabel48;
        private XRLabel xrLabel47;
        private XRLabel lblNazwaPracodawcyNaglowekBezWarunkow;
        private XRLabel xrLabel37;
        private XRLabel xrLabel21;
        private XRLabel xrLabel17;
        public XRLabel xrLabel14;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;
        private XRLabel xrLabel1;
        private XRLine xrLine7;
        private XRLabel xrLabel56;
        private XRLine xrLine8;
        private XRLabel xrLabel2;
        private XRLabel xrLabel72;
        private XRLabel xrLabel60;
        private XRLabel xrLabel55;
        private XRLabel xrLabel54;
        private XRLabel xrLabel53;
        private XRLabel xrLabel52;
        private XRLabel xrLabel74;
        private XRLabel xrLabel51;
        private XRLabel xrLabel45;
        private XRLabel xrLabel44;
        private XRLabel xrLabel42;
        private XRLabel xrLabel3;
        private XRLabel xrLabel50;
        private XRLabel xrLabel75;
        private XRLabel xrLabel57;
        private XRLabel xrLabel58;
        private XRLabel xrLabel59;
        private XRLabel xrLabel61;
        private XRLabel xrLabel62;
        public XRLabel xrLabel63;
        private DetailReportBand drPodpisy;
        private DetailBand Detail;
        private DetailReportBand drDzienRozpoczecia;
        private DetailBand Detail1;
        private DetailReportBand drInneWarunki;
        private DetailBand Detail2;
        private DetailReportBand drPochodnePlacy;
        private DetailBand Detail3;
        private XRRichText xrRichText1;
        private XRLabel xrLabel7;
        private DetailReportBand drDzienZakonczenia;
        private DetailBand dDzienZakonczenia;
        private XRLabel xrLabel20;
        private XRLabel lblDzienZakonczeniaPracy;
        /// <summary>
        /// Container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.Container components;

        #endregion

        /// <summary>
        /// Detaches the report from its data: clears the DataBindings of labels in dUmowaOPrace and
        /// dUmowaOPraceZast, removes the BeforePrint handlers listed below and sets odtwarzanie.
        /// Calling it twice is harmless, because clearing empty bindings and removing handlers that
        /// are no longer attached change nothing.
        /// </summary>
        public void UnBind()
        {
            if (dUmowaOPrace.Controls.Count > 0)
            {
                // Only direct children are visited, so any label nested inside an XRPanel of this
                // band keeps its bindings; non-label controls such as lines and panels are skipped
                // by the type test.
                for (int i = 0; i < dUmowaOPrace.Controls.Count; i++)
                    if (dUmowaOPrace.Controls[i] is XRLabel)
                        dUmowaOPrace.Controls[i].DataBindings.Clear();
            }
            // Same pass for the band tagged dUmowaOPraceZast in lab.
            if (dUmowaOPraceZast.Controls.Count > 0)
            {
                for (int i = 0; i < dUmowaOPraceZast.Controls.Count; i++)
                    if (dUmowaOPraceZast.Controls[i] is XRLabel)
                        dUmowaOPraceZast.Controls[i].DataBindings.Clear();
            }

            // Removing with a freshly created delegate works because delegate equality compares
            // target and method. Several labels share one handler (lblNazwaPracodawcy_BeforePrint,
            // lblImieNazwisko_BeforePrint, lblAdres_BeforePrint), so each label's subscription is
            // removed on its own line.
            lblInneWarunkiZatrudnienia.BeforePrint -= new PrintEventHandler(lblInneWarunkiZatrudnienia_BeforePrint);
            lblNazwaPracodawcyZast.BeforePrint -= new PrintEventHandler(lblNazwaPracodawcy_BeforePrint);
            lblNazwaPracodawcyNaglowek.BeforePrint -= new PrintEventHandler(lblNazwaPracodawcyNaglowek_BeforePrint);
            lblNazwaPracodawcy.BeforePrint -= new PrintEventHandler(lblNazwaPracodawcy_BeforePrint);
            lblImieNazwisko.BeforePrint -= new PrintEventHandler(lblImieNazwisko_BeforePrint);
            lblSlownie.BeforePrint -= new PrintEventHandler(lblSlownie_BeforePrint);
            lblAdres.BeforePrint -= new PrintEventHandler(lblAdres_BeforePrint);
            lblPlacaZasadnicza.BeforePrint -= new PrintEventHandler(lblPlacaZasadnicza_BeforePrint);
            lblImieNazwiskoZast.BeforePrint -= new PrintEventHandler(lblImieNazwisko_BeforePrint);
            lblAdresZast.BeforePrint -= new PrintEventHandler(lblAdres_BeforePrint);

            // Set only after the bindings and handlers are gone, so the flag marks a report that
            // is already unbound.
            odtwarzanie = true;
        }


        private int nr;
        /// <summary>
        /// Set to true by UnBind; nothing in the methods shown here resets it.
        /// </summary>
        private bool odtwarzanie;
        /// <summary>
        /// Each of the 16 rows holds a control Name, a column name in RAP_UMOWA_O_PRACE and a band
        /// tag. For example, the row lblReprezentant / REPREZENTANT / dUmowaOPrace makes
        /// UstawDoEdycji look for lblReprezentant in dUmowaOPrace. The tag dOswiadczenie selects
        /// the dOswiadczenia band, and rows tagged rhNaglowek match none of UstawDoEdycji's
        /// branches, so those labels get no handler. The same column may appear twice, as
        /// STANOWISKO does for lblStanowisko and lblStanowiskoZast.
        /// </summary>
        private string[,] lab = new string[16,3]
        {
	        {"lblOswiadczenie_Zastepstwo", "OSWIADCZENIE_ZASTEPSTWO", "dUmowaOPraceZast"},
            {"lblOswiadczenie_Stopka", "OSWIADCZENIE_STOPKA", "dOswiadczenie"},
            {"lblOswiadczenie", "OSWIADCZENIE", "dOswiadczenie"},
            {"lblMiejsce_Wydruku", "MIEJSCE_WYDRUKU", "rhNaglowek"},
            {"lblOkres_Wypowiedzenia_Zastepstwo", "OKRES_WYPOWIEDZENIA_ZASTEPSTWO", "dUmowaOPraceZast"},
            {"lblData_Wydruku", "DATA_WYDRUKU", "rhNaglowek"},
            {"lblPracownik_Zastepowany", "PRACOWNIK_ZASTEPOWANY", "dUmowaOPraceZast"},
            {"lblPracownik_Zastepujacy", "PRACOWNIK_ZASTEPUJACY", "dUmowaOPraceZast"},
            {"lblStanowiskoZast", "STANOWISKO", "dUmowaOPraceZast"},
            {"lblMiejsce_WykonywaniaZast", "MIEJSCE_WYKONYWANIA", "dUmowaOPraceZast"},
	        {"lblReprezentant", "REPREZENTANT", "dUmowaOPrace"},
	        {"lblReprezentantZast", "REPREZENTANT", "dUmowaOPraceZast"},
	        {"lblStanowisko", "STANOWISKO", "dUmowaOPrace"},
	        {"lblMiejsce_Wykonywania", "MIEJSCE_WYKONYWANIA", "dUmowaOPrace"},
	        {"lblData_Rozpoczecia", "DATA_ROZPOCZECIA", "dUmowaOPrace"},
	        {"lblMielscowosc_W", "MIEJSCOWOSC_W", "dUmowaOPraceZast"}
        };


        /// <summary>
        /// Builds the designer controls; UnBind and UstawDoEdycji dereference those fields, so they
        /// must not be called on a report whose InitializeComponent has not run.
        /// </summary>
        public rptUmowaOPrace()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With true, subscribes Label_HtmlItemCreated to HtmlItemCreated on every label named in
        /// lab that is found in its band; with false, unsubscribes it the same way. The two calls
        /// should be paired: calling with true twice subscribes the handler twice, and each call
        /// with false removes only one subscription per label.
        /// </summary>
        public void UstawDoEdycji(bool doEdycji)
        {
            if (doEdycji)
            {
                // lab.Length counts every cell of the 2D array, 16 × 3 = 48, so dividing by 3
                // gives the 16 rows.
                for (int i = 0; i < lab.Length / 3; i++)
                {
                    // The result is not kept, but the line still has effects. DataSource must be a
                    // DsZatrudnienie or the cast throws InvalidCastException. Columns[name]
                    // returns null for an unknown column, so reading ColumnName throws
                    // NullReferenceException. Every column named in lab must therefore exist
                    // before the method is called.
                    var foo = ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)this.DataSource).RAP_UMOWA_O_PRACE.Columns[lab[i, 1].ToString()].ColumnName;
                    // Only three tags are handled; rows with any other tag are passed over without
                    // error.
                    if (lab[i, 2].ToString() == "dUmowaOPraceZast")
                    {
                        // The string indexer returns null when no direct child has that Name. A
                        // control found under that name is cast to XRLabel, so a non-label control
                        // with a listed name would throw InvalidCastException.
                        if (dUmowaOPraceZast.Controls[lab[i, 0]] != null)
                        {
                            ((XRLabel)dUmowaOPraceZast.Controls[lab[i, 0].ToString()]).HtmlItemCreated += Label_HtmlItemCreated;
                        }
                        else
                        {
                            // Fallback that searches only one level down, inside panels directly
                            // in the band. A label in a panel nested within another panel is not
                            // found, and a listed name missing everywhere is skipped silently. If
                            // several panels hold a control with the same Name, each one is
                            // subscribed.
                            for (int j = 0; j < dUmowaOPraceZast.Controls.Count; j++)
                            {
                                if (dUmowaOPraceZast.Controls[j] is XRPanel)
                                {
                                    if (dUmowaOPraceZast.Controls[j].Controls[lab[i, 0]] != null)
                                    {
                                        ((XRLabel)dUmowaOPraceZast.Controls[j].Controls[lab[i, 0].ToString()]).HtmlItemCreated += Label_HtmlItemCreated;
                                    }
                                }
                            }
                        }
                    }
                    else if (lab[i, 2].ToString() == "dUmowaOPrace")
                    {
                        // Same direct-then-panel lookup for rows tagged dUmowaOPrace.
                        if (dUmowaOPrace.Controls[lab[i, 0]] != null)
                        {
                            ((XRLabel)dUmowaOPrace.Controls[lab[i, 0].ToString()]).HtmlItemCreated += Label_HtmlItemCreated;
                        }
                        else
                        {
                            for (int j = 0; j < dUmowaOPrace.Controls.Count; j++)
                            {
                                if (dUmowaOPrace.Controls[j] is XRPanel)
                                {
                                    if (dUmowaOPrace.Controls[j].Controls[lab[i, 0]] != null)
                                    {
                                        ((XRLabel)dUmowaOPrace.Controls[j].Controls[lab[i, 0].ToString()]).HtmlItemCreated += Label_HtmlItemCreated;
                                    }
                                }
                            }
                        }
                    }
                    else if (lab[i, 2].ToString() == "dOswiadczenie")
                    {
                        // The tag dOswiadczenie is resolved to the dOswiadczenia band field.
                        if (dOswiadczenia.Controls[lab[i, 0]] != null)
                        {
                            ((XRLabel)dOswiadczenia.Controls[lab[i, 0].ToString()]).HtmlItemCreated += Label_HtmlItemCreated;
                        }
                        else
                        {
                            for (int j = 0; j < dOswiadczenia.Controls.Count; j++)
                            {
                                if (dOswiadczenia.Controls[j] is XRPanel)
                                {
                                    if (dOswiadczenia.Controls[j].Controls[lab[i, 0]] != null)
                                    {
                                        ((XRLabel)dOswiadczenia.Controls[j].Controls[lab[i, 0].ToString()]).HtmlItemCreated += Label_HtmlItemCreated;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Mirror of the branch above, with -= instead of +=. Removing a handler that is
                // not attached changes nothing, so calling with false first does no harm.
                for (int i = 0; i < lab.Length / 3; i++)
                {
                    // The same cast and column precondition applies here, so detaching also throws
                    // if DataSource has been replaced by another type or a listed column is
                    // missing.
                    var foo = ((GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie)this.DataSource).RAP_UMOWA_O_PRACE.Columns[lab[i, 1].ToString()].ColumnName;
                    if (lab[i, 2].ToString() == "dUmowaOPraceZast")
                    {
                        if (dUmowaOPraceZast.Controls[lab[i, 0]] != null)
                        {
                            ((XRLabel)dUmowaOPraceZast.Controls[lab[i, 0].ToString()]).HtmlItemCreated -= Label_HtmlItemCreated;
                        }
                        else
                        {
                            for (int j = 0; j < dUmowaOPraceZast.Controls.Count; j++)
                            {
                                if (dUmowaOPraceZast.Controls[j] is XRPanel)
                                {
                                    if (dUmowaOPraceZast.Controls[j].Controls[lab[i, 0]] != null)
                                    {
                                        ((XRLabel)dUmowaOPraceZast.Controls[j].Controls[lab[i, 0].ToString()]).HtmlItemCreated -= Label_HtmlItemCreated;
                                    }
                                }
                            }
                        }
                    }
                    else if (lab[i, 2].ToString() == "dUmowaOPrace")
                    {
                        if (dUmowaOPrace.Controls[lab[i, 0]] != null)
                        {
                            ((XRLabel)dUmowaOPrace.Controls[lab[i, 0].ToString()]).HtmlItemCreated -= Label_HtmlItemCreated;
                        }
                        else
                        {
                            for (int j = 0; j < dUmowaOPrace.Controls.Count; j++)
                            {
                                if (dUmowaOPrace.Controls[j] is XRPanel)
                                {
                                    if (dUmowaOPrace.Controls[j].Controls[lab[i, 0]] != null)
                                    {
                                        ((XRLabel)dUmowaOPrace.Controls[j].Controls[lab[i, 0].ToString()]).HtmlItemCreated -= Label_HtmlItemCreated;
                                    }
                                }
                            }
                        }
                    }
                    else if (lab[i, 2].ToString() == "dOswiadczenie")
                    {
                        if (dOswiadczenia.Controls[lab[i, 0]] != null)
                        {
                            ((XRLabel)dOswiadczenia.Controls[lab[i, 0].ToString()]).HtmlItemCreated -= Label_HtmlItemCreated;
                        }
                        else
                        {
                            for (int j = 0; j < dOswiadczenia.Controls.Count; j++)
                            {
                                if (dOswiadczenia.Controls[j] is XRPanel)
                                {
                                    if (dOswiadczenia.Controls[j].Controls[lab[i, 0]] != null)
                                    {
                                        ((XRLabel)dOswiadczenia.Controls[j].Controls[lab[i, 0].ToString()]).HtmlItemCreated -= Label_HtmlItemCreated;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from a
            // finalizer. The base class then releases the report's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
