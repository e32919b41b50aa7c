namespace GardaRia.KOLKaP
{
    partial class rptUmowaZlecenie : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.Container components;

        #region pusta procedura DESCTRUCTOR
        public void UnBind()
        {
            if (Detail.Controls.Count > 0)
            {
                for (int i = 0; i < Detail.Controls.Count; i++)
                {
                    if (Detail.Controls[i] is DevExpress.XtraReports.UI.XRLabel)
                    {
                        Detail.Controls[i].DataBindings.Clear();
                    }
                } 
            }
            if (Detail1.Controls.Count > 0)
            {
                for (int i = 0; i < Detail1.Controls.Count; i++)
                {
                    if (Detail1.Controls[i] is DevExpress.XtraReports.UI.XRLabel)
                    {
                        Detail1.Controls[i].DataBindings.Clear();
                    }
                }
            }

            if (GroupHeader1.Controls.Count > 0)
            {
                for (int i = 0; i < GroupHeader1.Controls.Count; i++)
                {
                    if (GroupHeader1.Controls[i] is DevExpress.XtraReports.UI.XRLabel)
                    {
                        GroupHeader1.Controls[i].DataBindings.Clear();
                    }
                }
            }

            this.lblRPodstawa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRUlgaPodatkowa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRChorobowaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRZdrowotnaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRZdrowotna_Od_Doch.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRKoszty.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRPodatek.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRRentowaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRZdrowotnaOdDochodowNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRPodstawaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRPotracenia.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRKosztyNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblREmerytalna.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRPodatekNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRPotraceniaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRRentowa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblREmerytalnaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRZdrowotna.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblRChorobowa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);

            this.lblImieNazwisko.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblImieNazwisko_BeforePrint);

            this.lblIloscDni.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblIloscDni_BeforePrint);

            this.lblDowodTozsamosciINr.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblDowodTozsamosciINr_BeforePrint);

            this.lblAdres.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblAdres_BeforePrint);

            this.lblRKwota.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRKwotaBrutto_BeforePrint);

            this.lblRDo_Wyplaty.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRKwotaDoWyplaty_BeforePrint);

            this.lblNazwaPracodawcy.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblNazwaPracodawcy_BeforePrint);
            this.lblNazwaPracodawcyRachunek.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblNazwaPracodawcyRachunek_BeforePrint);

        }
        #endregion pusta procedura DESCTRUCTOR

        #region usign
        // "name_label", "nazwa_danej", "nazwa_band
        private string[,] lab = new string[,] {
            { "lblReprezentant","REPREZENTANT","Detail"},
            { "lblRKwota","KWOTA","Detail1"},
            { "lblRDo_Wyplaty","DO_WYPLATY","Detail1"},
            { "lblREmerytalna","EMERYTALNA","Detail1"},
            { "lblRChorobowa","CHOROBOWA","Detail1"},
            { "lblRKoszty","KOSZTY","Detail1"},
            { "lblRPodstawa","PODSTAWA","Detail1"},
            { "lblRPodatek","PODATEK","Detail1"},
            { "lblRPotracenia","POTRACENIA","Detail1"},
            { "lblRRentowa","RENTOWA","Detail1"},
            { "lblRZdrowotna","ZDROWOTNA","Detail1"},
            { "lblRZdrowotna_Od_Doch","ZDROWOTNA_OD_DOCH","Detail1"},
            { "lblKwota","KWOTA","Detail"},
            { "lblSlownie","SLOWNIE","Detail"},
            { "lblRUlgaPodatkowa","ULGA_PODATKOWA","Detail1"}
        };
        #endregion usign

        public rptUmowaZlecenie()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.XRLabel lblNazwaPracodawcy;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel lblDowodTozsamosciINr;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel lblImieNazwisko;
        private DevExpress.XtraReports.UI.XRLabel lblAdres;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel lblIloscDni;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel26;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel25;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunek;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        private DevExpress.XtraReports.UI.XRLabel lblDATA_PODPISANIA;
        private DevExpress.XtraReports.UI.XRLabel lblINNE_POSTANOWIENIA;
        private DevExpress.XtraReports.UI.XRLabel lblDATA_ZAKONCZENIA;
        private DevExpress.XtraReports.UI.XRLabel lblDATA_OD;
        private DevExpress.XtraReports.UI.XRLabel lbZAKRES_PRAC;
        private DevExpress.XtraReports.UI.XRLabel lblReprezentant;
        private DevExpress.XtraReports.UI.XRLabel lblSlownie;
        private DevExpress.XtraReports.UI.XRLabel lblRKosztyNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRPodatek;
        private DevExpress.XtraReports.UI.XRLabel lblRPotraceniaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRSlownie;
        private DevExpress.XtraReports.UI.XRLabel lblRPodatekNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRPodstawaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRChorobowa;
        private DevExpress.XtraReports.UI.XRLabel lblRChorobowaNapis;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.UI.XRLabel lblNazwaPracodawcyRachunek;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotnaOdDochodowNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRKoszty;
        private DevExpress.XtraReports.UI.XRLabel lblREmerytalnaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblREmerytalna;
        private DevExpress.XtraReports.UI.XRLabel lblRKwotaBruttoNapis;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotnaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRRentowa;
        private DevExpress.XtraReports.UI.XRLabel lblRPodstawa;
        private DevExpress.XtraReports.UI.XRLabel lblRRentowaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotna;
        private DevExpress.XtraReports.UI.XRLine xrLine10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.UI.XRLabel lblRPotracenia;
        private DevExpress.XtraReports.UI.XRLabel lblRKwotaDoWyplatyNapis;
        private DevExpress.XtraReports.UI.XRLabel lblDATA_PODPISANIA_RACHUNKU;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel lblNazwaUmowy;
        private DevExpress.XtraReports.UI.XRPanel xrPanel2;
        private DevExpress.XtraReports.UI.XRPanel xrPanel3;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotna_Od_Doch;
        private DevExpress.XtraReports.UI.XRLabel lblRDo_Wyplaty;
        private DevExpress.XtraReports.UI.XRLabel lblRKwota;
        private DevExpress.XtraReports.UI.XRLabel lblKwota;
        private DevExpress.XtraReports.UI.XRPanel xrPanel4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRLine xrLine11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.UI.XRLine xrLine12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.XRLine xrLine13;
        private DevExpress.XtraReports.UI.XRLine xrLine14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLine xrLine15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLine xrLine16;
        private DevExpress.XtraReports.UI.XRLine xrLine17;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell107;
        private DevExpress.XtraReports.UI.XRTableCell lblImiona;
        private DevExpress.XtraReports.UI.XRTableRow trDataUrodzenia;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell109;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell110;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell113;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell114;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell115;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell116;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell117;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell118;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableRow trNip;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell100;
        private DevExpress.XtraReports.UI.XRTableRow trPesel;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell101;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell102;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell103;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell104;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow35;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell105;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell106;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekPPK;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekPodatek;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekPotwierdzenia;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracownik;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracownikLabel;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracodawcaLabel;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracodawca;
        private DevExpress.XtraReports.UI.XRLabel lblRUlgaPodatkowa;
        private DevExpress.XtraReports.UI.XRLabel lblRUlgaPodatkowaNapis;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekDochodPFP;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.XRLabel lblRDochodPFP;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekSkladki;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
    }
}
