namespace GardaRia.KOLKaP
{
    partial class RptUmowaZlecenieRachunek
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable9 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow13 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell37 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell38 = new DevExpress.XtraReports.UI.XRTableCell();
            this.trNip = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell39 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell100 = new DevExpress.XtraReports.UI.XRTableCell();
            this.trPesel = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell101 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell102 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow34 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell103 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell104 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow35 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell105 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell106 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable10 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow36 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell107 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblImiona = new DevExpress.XtraReports.UI.XRTableCell();
            this.trDataUrodzenia = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell109 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell110 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow37 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell113 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell114 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell115 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell116 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow38 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell117 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableCell118 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblDATA_PODPISANIA_RACHUNKU = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNazwaPracodawcyRachunek = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKwotaBruttoNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKwota = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrTable7 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow7 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell7 = new DevExpress.XtraReports.UI.XRTableCell();
            this.lblRChorobowa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKoszty = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKosztyNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotnaOdDochodowNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotna_Od_Doch = new DevExpress.XtraReports.UI.XRLabel();
            this.lblREmerytalnaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblREmerytalna = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRChorobowaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRRentowa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotnaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotna = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRRentowaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRSlownie = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodatek = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKwotaDoWyplatyNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRDo_Wyplaty = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPotraceniaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPotracenia = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodstawaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodstawa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodatekNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.xrTable8 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow8 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell8 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable6 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow6 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable5 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow5 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable4 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.drLiczbaGodzinOswiadczenie = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.drPodpisy = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail2 = new DevExpress.XtraReports.UI.DetailBand();
            this.drRachunekPPK = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail3 = new DevExpress.XtraReports.UI.DetailBand();
            this.lblRPPKSkladkaPracodawca = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPPKSkladkaPracodawcaLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPPKSkladkaPracownikLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPPKSkladkaPracownik = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekPodatek = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail4 = new DevExpress.XtraReports.UI.DetailBand();
            this.lblRUlgaPodatkowaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRUlgaPodatkowa = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekDochodPFP = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail5 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRDochodPFP = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekSkladki = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail6 = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable9,
            this.xrTable10,
            this.lblDATA_PODPISANIA_RACHUNKU,
            this.xrLabel39,
            this.xrLabel40,
            this.lblNazwaPracodawcyRachunek,
            this.lblRKwotaBruttoNapis,
            this.lblRKwota,
            this.xrLabel42,
            this.xrTable7});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 606.1F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable9
            // 
            this.xrTable9.Dpi = 254F;
            this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2.645833F);
            this.xrTable9.Name = "xrTable9";
            this.xrTable9.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow13,
            this.trNip,
            this.trPesel,
            this.xrTableRow34,
            this.xrTableRow35});
            this.xrTable9.SizeF = new System.Drawing.SizeF(754F, 220F);
            // 
            // xrTableRow13
            // 
            this.xrTableRow13.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell37,
            this.xrTableCell38});
            this.xrTableRow13.Dpi = 254F;
            this.xrTableRow13.Name = "xrTableRow13";
            this.xrTableRow13.Weight = 1D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.Dpi = 254F;
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell37.StylePriority.UsePadding = false;
            this.xrTableCell37.StylePriority.UseTextAlignment = false;
            this.xrTableCell37.Text = "Nazwisko :";
            this.xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell37.Weight = 0.78249330535861924D;
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_NAZWISKO")});
            this.xrTableCell38.Dpi = 254F;
            this.xrTableCell38.Name = "xrTableCell38";
            this.xrTableCell38.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell38.StylePriority.UsePadding = false;
            this.xrTableCell38.StylePriority.UseTextAlignment = false;
            this.xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell38.Weight = 1.217506694641381D;
            // 
            // trNip
            // 
            this.trNip.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell39,
            this.xrTableCell100});
            this.trNip.Dpi = 254F;
            this.trNip.Name = "trNip";
            this.trNip.Weight = 1D;
            // 
            // xrTableCell39
            // 
            this.xrTableCell39.Dpi = 254F;
            this.xrTableCell39.Name = "xrTableCell39";
            this.xrTableCell39.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell39.StylePriority.UsePadding = false;
            this.xrTableCell39.StylePriority.UseTextAlignment = false;
            this.xrTableCell39.Text = "NIP :";
            this.xrTableCell39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell39.Weight = 0.78249330535861924D;
            // 
            // xrTableCell100
            // 
            this.xrTableCell100.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.NIP")});
            this.xrTableCell100.Dpi = 254F;
            this.xrTableCell100.Name = "xrTableCell100";
            this.xrTableCell100.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell100.StylePriority.UsePadding = false;
            this.xrTableCell100.StylePriority.UseTextAlignment = false;
            this.xrTableCell100.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell100.Weight = 1.217506694641381D;
            // 
            // trPesel
            // 
            this.trPesel.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell101,
            this.xrTableCell102});
            this.trPesel.Dpi = 254F;
            this.trPesel.Name = "trPesel";
            this.trPesel.Weight = 1D;
            // 
            // xrTableCell101
            // 
            this.xrTableCell101.Dpi = 254F;
            this.xrTableCell101.Name = "xrTableCell101";
            this.xrTableCell101.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell101.StylePriority.UsePadding = false;
            this.xrTableCell101.StylePriority.UseTextAlignment = false;
            this.xrTableCell101.Text = "PESEL :";
            this.xrTableCell101.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell101.Weight = 0.78249330535861924D;
            // 
            // xrTableCell102
            // 
            this.xrTableCell102.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PESEL")});
            this.xrTableCell102.Dpi = 254F;
            this.xrTableCell102.Name = "xrTableCell102";
            this.xrTableCell102.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell102.StylePriority.UsePadding = false;
            this.xrTableCell102.StylePriority.UseTextAlignment = false;
            this.xrTableCell102.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell102.Weight = 1.217506694641381D;
            // 
            // xrTableRow34
            // 
            this.xrTableRow34.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell103,
            this.xrTableCell104});
            this.xrTableRow34.Dpi = 254F;
            this.xrTableRow34.Name = "xrTableRow34";
            this.xrTableRow34.Weight = 1D;
            // 
            // xrTableCell103
            // 
            this.xrTableCell103.Dpi = 254F;
            this.xrTableCell103.Name = "xrTableCell103";
            this.xrTableCell103.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell103.StylePriority.UsePadding = false;
            this.xrTableCell103.StylePriority.UseTextAlignment = false;
            this.xrTableCell103.Text = "Ulica :";
            this.xrTableCell103.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell103.Weight = 0.78249330535861924D;
            // 
            // xrTableCell104
            // 
            this.xrTableCell104.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_ULICA")});
            this.xrTableCell104.Dpi = 254F;
            this.xrTableCell104.Name = "xrTableCell104";
            this.xrTableCell104.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell104.StylePriority.UsePadding = false;
            this.xrTableCell104.StylePriority.UseTextAlignment = false;
            this.xrTableCell104.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell104.Weight = 1.217506694641381D;
            // 
            // xrTableRow35
            // 
            this.xrTableRow35.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell105,
            this.xrTableCell106});
            this.xrTableRow35.Dpi = 254F;
            this.xrTableRow35.Name = "xrTableRow35";
            this.xrTableRow35.Weight = 1D;
            // 
            // xrTableCell105
            // 
            this.xrTableCell105.Dpi = 254F;
            this.xrTableCell105.Name = "xrTableCell105";
            this.xrTableCell105.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell105.StylePriority.UsePadding = false;
            this.xrTableCell105.StylePriority.UseTextAlignment = false;
            this.xrTableCell105.Text = "Kod pocztowy :";
            this.xrTableCell105.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell105.Weight = 0.78249330535861924D;
            // 
            // xrTableCell106
            // 
            this.xrTableCell106.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_KOD_POCZTOWY")});
            this.xrTableCell106.Dpi = 254F;
            this.xrTableCell106.Name = "xrTableCell106";
            this.xrTableCell106.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell106.StylePriority.UsePadding = false;
            this.xrTableCell106.StylePriority.UseTextAlignment = false;
            this.xrTableCell106.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell106.Weight = 1.217506694641381D;
            // 
            // xrTable10
            // 
            this.xrTable10.Dpi = 254F;
            this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(782.9996F, 2.645833F);
            this.xrTable10.Name = "xrTable10";
            this.xrTable10.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow36,
            this.trDataUrodzenia,
            this.xrTableRow37,
            this.xrTableRow38});
            this.xrTable10.SizeF = new System.Drawing.SizeF(793.6876F, 176F);
            // 
            // xrTableRow36
            // 
            this.xrTableRow36.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell107,
            this.lblImiona});
            this.xrTableRow36.Dpi = 254F;
            this.xrTableRow36.Name = "xrTableRow36";
            this.xrTableRow36.Weight = 1D;
            // 
            // xrTableCell107
            // 
            this.xrTableCell107.Dpi = 254F;
            this.xrTableCell107.Name = "xrTableCell107";
            this.xrTableCell107.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell107.StylePriority.UsePadding = false;
            this.xrTableCell107.StylePriority.UseTextAlignment = false;
            this.xrTableCell107.Text = "Imiona :";
            this.xrTableCell107.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell107.Weight = 0.66624680126626946D;
            // 
            // lblImiona
            // 
            this.lblImiona.Dpi = 254F;
            this.lblImiona.Name = "lblImiona";
            this.lblImiona.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblImiona.StylePriority.UsePadding = false;
            this.lblImiona.StylePriority.UseTextAlignment = false;
            this.lblImiona.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblImiona.Weight = 1.3337531987337308D;
            this.lblImiona.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblImiona_BeforePrint);
            // 
            // trDataUrodzenia
            // 
            this.trDataUrodzenia.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell109,
            this.xrTableCell110});
            this.trDataUrodzenia.Dpi = 254F;
            this.trDataUrodzenia.Name = "trDataUrodzenia";
            this.trDataUrodzenia.Weight = 1D;
            // 
            // xrTableCell109
            // 
            this.xrTableCell109.Dpi = 254F;
            this.xrTableCell109.Name = "xrTableCell109";
            this.xrTableCell109.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell109.StylePriority.UsePadding = false;
            this.xrTableCell109.StylePriority.UseTextAlignment = false;
            this.xrTableCell109.Text = "Data urodzenia :";
            this.xrTableCell109.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell109.Weight = 0.66624680126626946D;
            // 
            // xrTableCell110
            // 
            this.xrTableCell110.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_DATA_URODZENIA", "{0:yyyy-MM-dd}")});
            this.xrTableCell110.Dpi = 254F;
            this.xrTableCell110.Name = "xrTableCell110";
            this.xrTableCell110.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell110.StylePriority.UsePadding = false;
            this.xrTableCell110.StylePriority.UseTextAlignment = false;
            this.xrTableCell110.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell110.Weight = 1.3337531987337308D;
            // 
            // xrTableRow37
            // 
            this.xrTableRow37.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell113,
            this.xrTableCell114,
            this.xrTableCell115,
            this.xrTableCell116});
            this.xrTableRow37.Dpi = 254F;
            this.xrTableRow37.Name = "xrTableRow37";
            this.xrTableRow37.Weight = 1D;
            // 
            // xrTableCell113
            // 
            this.xrTableCell113.Dpi = 254F;
            this.xrTableCell113.Name = "xrTableCell113";
            this.xrTableCell113.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell113.StylePriority.UsePadding = false;
            this.xrTableCell113.StylePriority.UseTextAlignment = false;
            this.xrTableCell113.Text = "Nr domu :";
            this.xrTableCell113.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell113.Weight = 0.66624680126626946D;
            // 
            // xrTableCell114
            // 
            this.xrTableCell114.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_NR_DOMU")});
            this.xrTableCell114.Dpi = 254F;
            this.xrTableCell114.Name = "xrTableCell114";
            this.xrTableCell114.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell114.StylePriority.UsePadding = false;
            this.xrTableCell114.StylePriority.UseTextAlignment = false;
            this.xrTableCell114.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell114.Weight = 0.24343113561047414D;
            // 
            // xrTableCell115
            // 
            this.xrTableCell115.Dpi = 254F;
            this.xrTableCell115.Name = "xrTableCell115";
            this.xrTableCell115.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell115.StylePriority.UsePadding = false;
            this.xrTableCell115.StylePriority.UseTextAlignment = false;
            this.xrTableCell115.Text = "Nr mieszkania  :";
            this.xrTableCell115.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell115.Weight = 0.60824576714519151D;
            // 
            // xrTableCell116
            // 
            this.xrTableCell116.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_NR_LOKALU")});
            this.xrTableCell116.Dpi = 254F;
            this.xrTableCell116.Name = "xrTableCell116";
            this.xrTableCell116.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell116.StylePriority.UsePadding = false;
            this.xrTableCell116.StylePriority.UseTextAlignment = false;
            this.xrTableCell116.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell116.Weight = 0.48207629597806497D;
            // 
            // xrTableRow38
            // 
            this.xrTableRow38.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell117,
            this.xrTableCell118});
            this.xrTableRow38.Dpi = 254F;
            this.xrTableRow38.Name = "xrTableRow38";
            this.xrTableRow38.Weight = 1D;
            // 
            // xrTableCell117
            // 
            this.xrTableCell117.Dpi = 254F;
            this.xrTableCell117.Name = "xrTableCell117";
            this.xrTableCell117.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell117.StylePriority.UsePadding = false;
            this.xrTableCell117.StylePriority.UseTextAlignment = false;
            this.xrTableCell117.Text = "Miejscowość :";
            this.xrTableCell117.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.xrTableCell117.Weight = 0.66624680126626946D;
            // 
            // xrTableCell118
            // 
            this.xrTableCell118.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.PRACOWNIK_MIEJSCOWOSC")});
            this.xrTableCell118.Dpi = 254F;
            this.xrTableCell118.Name = "xrTableCell118";
            this.xrTableCell118.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrTableCell118.StylePriority.UsePadding = false;
            this.xrTableCell118.StylePriority.UseTextAlignment = false;
            this.xrTableCell118.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.xrTableCell118.Weight = 1.3337531987337308D;
            // 
            // lblDATA_PODPISANIA_RACHUNKU
            // 
            this.lblDATA_PODPISANIA_RACHUNKU.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.DATA_PODPISANIA", "{0:yyyy-MM-dd}")});
            this.lblDATA_PODPISANIA_RACHUNKU.Dpi = 254F;
            this.lblDATA_PODPISANIA_RACHUNKU.LocationFloat = new DevExpress.Utils.PointFloat(690.8798F, 518.5833F);
            this.lblDATA_PODPISANIA_RACHUNKU.Name = "lblDATA_PODPISANIA_RACHUNKU";
            this.lblDATA_PODPISANIA_RACHUNKU.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDATA_PODPISANIA_RACHUNKU.SizeF = new System.Drawing.SizeF(297.1801F, 40.64001F);
            this.lblDATA_PODPISANIA_RACHUNKU.Text = "lblDATA_PODPISANIA_RACHUNKU";
            this.lblDATA_PODPISANIA_RACHUNKU.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblDATA_PODPISANIA_RACHUNKU.WordWrap = false;
            // 
            // xrLabel39
            // 
            this.xrLabel39.Dpi = 254F;
            this.xrLabel39.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(147.3198F, 284.9033F);
            this.xrLabel39.Name = "xrLabel39";
            this.xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel39.SizeF = new System.Drawing.SizeF(1010.92F, 63.5F);
            this.xrLabel39.Text = "RACHUNEK   z dnia ";
            this.xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrLabel40
            // 
            this.xrLabel40.Dpi = 254F;
            this.xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(0F, 422.0634F);
            this.xrLabel40.Multiline = true;
            this.xrLabel40.Name = "xrLabel40";
            this.xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel40.SizeF = new System.Drawing.SizeF(63.5F, 43.17999F);
            this.xrLabel40.Text = "dla";
            this.xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblNazwaPracodawcyRachunek
            // 
            this.lblNazwaPracodawcyRachunek.Dpi = 254F;
            this.lblNazwaPracodawcyRachunek.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNazwaPracodawcyRachunek.LocationFloat = new DevExpress.Utils.PointFloat(63.49984F, 422.0634F);
            this.lblNazwaPracodawcyRachunek.Multiline = true;
            this.lblNazwaPracodawcyRachunek.Name = "lblNazwaPracodawcyRachunek";
            this.lblNazwaPracodawcyRachunek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNazwaPracodawcyRachunek.SizeF = new System.Drawing.SizeF(1483.36F, 78.73999F);
            this.lblNazwaPracodawcyRachunek.Text = "lblNazwaPracodawcyRachunek";
            this.lblNazwaPracodawcyRachunek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblNazwaPracodawcyRachunek.WordWrap = false;
            // 
            // lblRKwotaBruttoNapis
            // 
            this.lblRKwotaBruttoNapis.Dpi = 254F;
            this.lblRKwotaBruttoNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 568F);
            this.lblRKwotaBruttoNapis.Multiline = true;
            this.lblRKwotaBruttoNapis.Name = "lblRKwotaBruttoNapis";
            this.lblRKwotaBruttoNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKwotaBruttoNapis.SizeF = new System.Drawing.SizeF(378.46F, 38.10004F);
            this.lblRKwotaBruttoNapis.Text = "Kwota  brutto  rachunku  :";
            this.lblRKwotaBruttoNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblRKwota
            // 
            this.lblRKwota.Dpi = 254F;
            this.lblRKwota.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRKwota.LocationFloat = new DevExpress.Utils.PointFloat(401.3199F, 568F);
            this.lblRKwota.Name = "lblRKwota";
            this.lblRKwota.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKwota.SizeF = new System.Drawing.SizeF(317.5F, 38.10004F);
            this.lblRKwota.Text = "lblRKwota";
            this.lblRKwota.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKwota.WordWrap = false;
            // 
            // xrLabel42
            // 
            this.xrLabel42.Dpi = 254F;
            this.xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(0F, 518.5833F);
            this.xrLabel42.Multiline = true;
            this.xrLabel42.Name = "xrLabel42";
            this.xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel42.SizeF = new System.Drawing.SizeF(690.88F, 40.64001F);
            this.xrLabel42.Text = "za wykonanie czynności zgodnie z umową z dnia";
            this.xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable7
            // 
            this.xrTable7.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable7.Dpi = 254F;
            this.xrTable7.LocationFloat = new DevExpress.Utils.PointFloat(1165.86F, 302.6833F);
            this.xrTable7.Name = "xrTable7";
            this.xrTable7.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow7});
            this.xrTable7.SizeF = new System.Drawing.SizeF(236.2201F, 38.10001F);
            this.xrTable7.StylePriority.UseBorders = false;
            // 
            // xrTableRow7
            // 
            this.xrTableRow7.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell7});
            this.xrTableRow7.Dpi = 254F;
            this.xrTableRow7.Name = "xrTableRow7";
            this.xrTableRow7.Weight = 1D;
            // 
            // xrTableCell7
            // 
            this.xrTableCell7.Dpi = 254F;
            this.xrTableCell7.Name = "xrTableCell7";
            this.xrTableCell7.Weight = 3D;
            // 
            // lblRChorobowa
            // 
            this.lblRChorobowa.Dpi = 254F;
            this.lblRChorobowa.LocationFloat = new DevExpress.Utils.PointFloat(464.8198F, 53F);
            this.lblRChorobowa.Name = "lblRChorobowa";
            this.lblRChorobowa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRChorobowa.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRChorobowa.Text = "lblRChorobowa";
            this.lblRChorobowa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRChorobowa.WordWrap = false;
            // 
            // lblRKoszty
            // 
            this.lblRKoszty.Dpi = 254F;
            this.lblRKoszty.LocationFloat = new DevExpress.Utils.PointFloat(464.8198F, 97F);
            this.lblRKoszty.Name = "lblRKoszty";
            this.lblRKoszty.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKoszty.SizeF = new System.Drawing.SizeF(254F, 40.63995F);
            this.lblRKoszty.Text = "lblRKoszty";
            this.lblRKoszty.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKoszty.WordWrap = false;
            // 
            // lblRKosztyNapis
            // 
            this.lblRKosztyNapis.Dpi = 254F;
            this.lblRKosztyNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 97F);
            this.lblRKosztyNapis.Multiline = true;
            this.lblRKosztyNapis.Name = "lblRKosztyNapis";
            this.lblRKosztyNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKosztyNapis.SizeF = new System.Drawing.SizeF(439.42F, 40.63995F);
            this.lblRKosztyNapis.Text = "Koszty uzyskania  :";
            this.lblRKosztyNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKosztyNapis.WordWrap = false;
            // 
            // lblRZdrowotnaOdDochodowNapis
            // 
            this.lblRZdrowotnaOdDochodowNapis.Dpi = 254F;
            this.lblRZdrowotnaOdDochodowNapis.LocationFloat = new DevExpress.Utils.PointFloat(766.5798F, 97F);
            this.lblRZdrowotnaOdDochodowNapis.Multiline = true;
            this.lblRZdrowotnaOdDochodowNapis.Name = "lblRZdrowotnaOdDochodowNapis";
            this.lblRZdrowotnaOdDochodowNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotnaOdDochodowNapis.SizeF = new System.Drawing.SizeF(556.1072F, 38.10004F);
            this.lblRZdrowotnaOdDochodowNapis.Text = "Składka ubezp. zdrow. (nieodliczana)  :";
            this.lblRZdrowotnaOdDochodowNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotnaOdDochodowNapis.WordWrap = false;
            // 
            // lblRZdrowotna_Od_Doch
            // 
            this.lblRZdrowotna_Od_Doch.Dpi = 254F;
            this.lblRZdrowotna_Od_Doch.LocationFloat = new DevExpress.Utils.PointFloat(1322.687F, 97F);
            this.lblRZdrowotna_Od_Doch.Name = "lblRZdrowotna_Od_Doch";
            this.lblRZdrowotna_Od_Doch.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotna_Od_Doch.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRZdrowotna_Od_Doch.Text = "lblRZdrowotna_Od_Doch";
            this.lblRZdrowotna_Od_Doch.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotna_Od_Doch.WordWrap = false;
            // 
            // lblREmerytalnaNapis
            // 
            this.lblREmerytalnaNapis.Dpi = 254F;
            this.lblREmerytalnaNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 10F);
            this.lblREmerytalnaNapis.Multiline = true;
            this.lblREmerytalnaNapis.Name = "lblREmerytalnaNapis";
            this.lblREmerytalnaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblREmerytalnaNapis.SizeF = new System.Drawing.SizeF(439.42F, 38.10004F);
            this.lblREmerytalnaNapis.Text = "Składka ubezp. emerytalnego :";
            this.lblREmerytalnaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblREmerytalnaNapis.WordWrap = false;
            // 
            // lblREmerytalna
            // 
            this.lblREmerytalna.Dpi = 254F;
            this.lblREmerytalna.LocationFloat = new DevExpress.Utils.PointFloat(464.8198F, 10F);
            this.lblREmerytalna.Name = "lblREmerytalna";
            this.lblREmerytalna.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblREmerytalna.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblREmerytalna.Text = "lblREmerytalna";
            this.lblREmerytalna.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblREmerytalna.WordWrap = false;
            // 
            // lblRChorobowaNapis
            // 
            this.lblRChorobowaNapis.Dpi = 254F;
            this.lblRChorobowaNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 53F);
            this.lblRChorobowaNapis.Multiline = true;
            this.lblRChorobowaNapis.Name = "lblRChorobowaNapis";
            this.lblRChorobowaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRChorobowaNapis.SizeF = new System.Drawing.SizeF(441.96F, 38.10004F);
            this.lblRChorobowaNapis.Text = "Składka ubezp. chorobowego :";
            this.lblRChorobowaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRChorobowaNapis.WordWrap = false;
            // 
            // lblRRentowa
            // 
            this.lblRRentowa.Dpi = 254F;
            this.lblRRentowa.LocationFloat = new DevExpress.Utils.PointFloat(1322.687F, 10F);
            this.lblRRentowa.Name = "lblRRentowa";
            this.lblRRentowa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRRentowa.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRRentowa.Text = "lblRRentowa";
            this.lblRRentowa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRRentowa.WordWrap = false;
            // 
            // lblRZdrowotnaNapis
            // 
            this.lblRZdrowotnaNapis.Dpi = 254F;
            this.lblRZdrowotnaNapis.LocationFloat = new DevExpress.Utils.PointFloat(766.5798F, 53F);
            this.lblRZdrowotnaNapis.Multiline = true;
            this.lblRZdrowotnaNapis.Name = "lblRZdrowotnaNapis";
            this.lblRZdrowotnaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotnaNapis.SizeF = new System.Drawing.SizeF(556.1072F, 38.10004F);
            this.lblRZdrowotnaNapis.Text = "Składka ubezp. zdrow. (odliczana)  :";
            this.lblRZdrowotnaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotnaNapis.WordWrap = false;
            // 
            // lblRZdrowotna
            // 
            this.lblRZdrowotna.Dpi = 254F;
            this.lblRZdrowotna.LocationFloat = new DevExpress.Utils.PointFloat(1322.687F, 53F);
            this.lblRZdrowotna.Name = "lblRZdrowotna";
            this.lblRZdrowotna.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotna.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRZdrowotna.Text = "lblRZdrowotna";
            this.lblRZdrowotna.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotna.WordWrap = false;
            // 
            // lblRRentowaNapis
            // 
            this.lblRRentowaNapis.Dpi = 254F;
            this.lblRRentowaNapis.LocationFloat = new DevExpress.Utils.PointFloat(766.5798F, 10F);
            this.lblRRentowaNapis.Multiline = true;
            this.lblRRentowaNapis.Name = "lblRRentowaNapis";
            this.lblRRentowaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRRentowaNapis.SizeF = new System.Drawing.SizeF(556.1072F, 38.10004F);
            this.lblRRentowaNapis.Text = "Składka ubezp. rentowego  :";
            this.lblRRentowaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRRentowaNapis.WordWrap = false;
            // 
            // lblRSlownie
            // 
            this.lblRSlownie.Dpi = 254F;
            this.lblRSlownie.LocationFloat = new DevExpress.Utils.PointFloat(335.2799F, 193.3399F);
            this.lblRSlownie.Multiline = true;
            this.lblRSlownie.Name = "lblRSlownie";
            this.lblRSlownie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRSlownie.SizeF = new System.Drawing.SizeF(1239.52F, 43.17999F);
            this.lblRSlownie.Text = "lblRSlownie";
            this.lblRSlownie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblRPodatek
            // 
            this.lblRPodatek.Dpi = 254F;
            this.lblRPodatek.LocationFloat = new DevExpress.Utils.PointFloat(874.0773F, 49.00008F);
            this.lblRPodatek.Name = "lblRPodatek";
            this.lblRPodatek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodatek.SizeF = new System.Drawing.SizeF(254F, 38.09998F);
            this.lblRPodatek.Text = "lblRPodatek";
            this.lblRPodatek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodatek.WordWrap = false;
            // 
            // lblRKwotaDoWyplatyNapis
            // 
            this.lblRKwotaDoWyplatyNapis.Dpi = 254F;
            this.lblRKwotaDoWyplatyNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.3199F, 140F);
            this.lblRKwotaDoWyplatyNapis.Multiline = true;
            this.lblRKwotaDoWyplatyNapis.Name = "lblRKwotaDoWyplatyNapis";
            this.lblRKwotaDoWyplatyNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKwotaDoWyplatyNapis.SizeF = new System.Drawing.SizeF(314.96F, 40.63995F);
            this.lblRKwotaDoWyplatyNapis.Text = "Kwota do wypłaty  :";
            this.lblRKwotaDoWyplatyNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKwotaDoWyplatyNapis.WordWrap = false;
            // 
            // lblRDo_Wyplaty
            // 
            this.lblRDo_Wyplaty.Dpi = 254F;
            this.lblRDo_Wyplaty.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRDo_Wyplaty.LocationFloat = new DevExpress.Utils.PointFloat(335.2799F, 140F);
            this.lblRDo_Wyplaty.Name = "lblRDo_Wyplaty";
            this.lblRDo_Wyplaty.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRDo_Wyplaty.SizeF = new System.Drawing.SizeF(254F, 40.63995F);
            this.lblRDo_Wyplaty.Text = "lblRDo_Wyplaty";
            this.lblRDo_Wyplaty.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRDo_Wyplaty.WordWrap = false;
            // 
            // lblRPotraceniaNapis
            // 
            this.lblRPotraceniaNapis.Dpi = 254F;
            this.lblRPotraceniaNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.3199F, 95.00002F);
            this.lblRPotraceniaNapis.Multiline = true;
            this.lblRPotraceniaNapis.Name = "lblRPotraceniaNapis";
            this.lblRPotraceniaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPotraceniaNapis.SizeF = new System.Drawing.SizeF(812.8F, 38.10005F);
            this.lblRPotraceniaNapis.Text = "Potrącenia razem (podatek + składki FUS, FUZ i PPK)  :";
            this.lblRPotraceniaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPotraceniaNapis.WordWrap = false;
            // 
            // lblRPotracenia
            // 
            this.lblRPotracenia.Dpi = 254F;
            this.lblRPotracenia.LocationFloat = new DevExpress.Utils.PointFloat(833.1199F, 95.00002F);
            this.lblRPotracenia.Name = "lblRPotracenia";
            this.lblRPotracenia.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPotracenia.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRPotracenia.Text = "lblRPotracenia";
            this.lblRPotracenia.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPotracenia.WordWrap = false;
            // 
            // lblRPodstawaNapis
            // 
            this.lblRPodstawaNapis.Dpi = 254F;
            this.lblRPodstawaNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.3199F, 6.138353F);
            this.lblRPodstawaNapis.Multiline = true;
            this.lblRPodstawaNapis.Name = "lblRPodstawaNapis";
            this.lblRPodstawaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodstawaNapis.SizeF = new System.Drawing.SizeF(441.96F, 38.10004F);
            this.lblRPodstawaNapis.Text = "Podstawa opodatkowania  :";
            this.lblRPodstawaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodstawaNapis.WordWrap = false;
            // 
            // lblRPodstawa
            // 
            this.lblRPodstawa.Dpi = 254F;
            this.lblRPodstawa.LocationFloat = new DevExpress.Utils.PointFloat(464.82F, 6.138353F);
            this.lblRPodstawa.Name = "lblRPodstawa";
            this.lblRPodstawa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodstawa.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRPodstawa.Text = "lblRPodstawa";
            this.lblRPodstawa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodstawa.WordWrap = false;
            // 
            // lblRPodatekNapis
            // 
            this.lblRPodatekNapis.Dpi = 254F;
            this.lblRPodatekNapis.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 49.00008F);
            this.lblRPodatekNapis.Multiline = true;
            this.lblRPodatekNapis.Name = "lblRPodatekNapis";
            this.lblRPodatekNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodatekNapis.SizeF = new System.Drawing.SizeF(853.7574F, 38.09997F);
            this.lblRPodatekNapis.Text = "Podatek  - ulga podatkowa -  składka ubezp. zdrowotnego  :";
            this.lblRPodatekNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodatekNapis.WordWrap = false;
            // 
            // PageFooter
            // 
            this.PageFooter.Dpi = 254F;
            this.PageFooter.HeightF = 0F;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 0F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.ReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable8
            // 
            this.xrTable8.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable8.Dpi = 254F;
            this.xrTable8.LocationFloat = new DevExpress.Utils.PointFloat(1079.5F, 100.7532F);
            this.xrTable8.Name = "xrTable8";
            this.xrTable8.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow8});
            this.xrTable8.SizeF = new System.Drawing.SizeF(482.6002F, 43.18015F);
            this.xrTable8.StylePriority.UseBorders = false;
            // 
            // xrTableRow8
            // 
            this.xrTableRow8.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell8});
            this.xrTableRow8.Dpi = 254F;
            this.xrTableRow8.Name = "xrTableRow8";
            this.xrTableRow8.Weight = 1D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Dpi = 254F;
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.Weight = 3D;
            // 
            // xrTable6
            // 
            this.xrTable6.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable6.Dpi = 254F;
            this.xrTable6.LocationFloat = new DevExpress.Utils.PointFloat(622.3001F, 461.4337F);
            this.xrTable6.Name = "xrTable6";
            this.xrTable6.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow6});
            this.xrTable6.SizeF = new System.Drawing.SizeF(236.22F, 38.10001F);
            this.xrTable6.StylePriority.UseBorders = false;
            // 
            // xrTableRow6
            // 
            this.xrTableRow6.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell6});
            this.xrTableRow6.Dpi = 254F;
            this.xrTableRow6.Name = "xrTableRow6";
            this.xrTableRow6.Weight = 1D;
            // 
            // xrTableCell6
            // 
            this.xrTableCell6.Dpi = 254F;
            this.xrTableCell6.Name = "xrTableCell6";
            this.xrTableCell6.Weight = 3D;
            // 
            // xrTable5
            // 
            this.xrTable5.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable5.Dpi = 254F;
            this.xrTable5.LocationFloat = new DevExpress.Utils.PointFloat(622.3001F, 400.4736F);
            this.xrTable5.Name = "xrTable5";
            this.xrTable5.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow5});
            this.xrTable5.SizeF = new System.Drawing.SizeF(236.22F, 38.10001F);
            this.xrTable5.StylePriority.UseBorders = false;
            // 
            // xrTableRow5
            // 
            this.xrTableRow5.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell5});
            this.xrTableRow5.Dpi = 254F;
            this.xrTableRow5.Name = "xrTableRow5";
            this.xrTableRow5.Weight = 1D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.Dpi = 254F;
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.Weight = 3D;
            // 
            // xrTable4
            // 
            this.xrTable4.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable4.Dpi = 254F;
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(1099.82F, 456.3536F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow4});
            this.xrTable4.SizeF = new System.Drawing.SizeF(462.28F, 43.17984F);
            this.xrTable4.StylePriority.UseBorders = false;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell4});
            this.xrTableRow4.Dpi = 254F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Dpi = 254F;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.Weight = 3D;
            // 
            // xrTable3
            // 
            this.xrTable3.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable3.Dpi = 254F;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(1099.82F, 395.3935F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3});
            this.xrTable3.SizeF = new System.Drawing.SizeF(462.28F, 43.17984F);
            this.xrTable3.StylePriority.UseBorders = false;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell3});
            this.xrTableRow3.Dpi = 254F;
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.Dpi = 254F;
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.Weight = 3D;
            // 
            // xrTable2
            // 
            this.xrTable2.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable2.Dpi = 254F;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(622.3001F, 334.4337F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow2});
            this.xrTable2.SizeF = new System.Drawing.SizeF(236.22F, 38.10001F);
            this.xrTable2.StylePriority.UseBorders = false;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell2});
            this.xrTableRow2.Dpi = 254F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Weight = 1D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Dpi = 254F;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.Weight = 3D;
            // 
            // xrTable1
            // 
            this.xrTable1.Borders = DevExpress.XtraPrinting.BorderSide.Bottom;
            this.xrTable1.Dpi = 254F;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(1099.82F, 329.3531F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1});
            this.xrTable1.SizeF = new System.Drawing.SizeF(462.2799F, 43.18015F);
            this.xrTable1.StylePriority.UseBorders = false;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.xrTableCell1});
            this.xrTableRow1.Dpi = 254F;
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Weight = 1D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.Dpi = 254F;
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.Weight = 3D;
            // 
            // xrLabel32
            // 
            this.xrLabel32.Dpi = 254F;
            this.xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(939.7998F, 456.3531F);
            this.xrLabel32.Multiline = true;
            this.xrLabel32.Name = "xrLabel32";
            this.xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel32.SizeF = new System.Drawing.SizeF(147.3199F, 43.17999F);
            this.xrLabel32.Text = "podpis  :";
            this.xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel45
            // 
            this.xrLabel45.Dpi = 254F;
            this.xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(939.7998F, 395.3935F);
            this.xrLabel45.Multiline = true;
            this.xrLabel45.Name = "xrLabel45";
            this.xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel45.SizeF = new System.Drawing.SizeF(147.3199F, 43.17999F);
            this.xrLabel45.Text = "podpis  :";
            this.xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel47
            // 
            this.xrLabel47.Dpi = 254F;
            this.xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(83.8199F, 456.3531F);
            this.xrLabel47.Multiline = true;
            this.xrLabel47.Name = "xrLabel47";
            this.xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel47.SizeF = new System.Drawing.SizeF(528.32F, 43.17999F);
            this.xrLabel47.Text = "Powyższą kwotę otrzymałem dnia  :";
            this.xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel41
            // 
            this.xrLabel41.Dpi = 254F;
            this.xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(1163.32F, 149.0134F);
            this.xrLabel41.Multiline = true;
            this.xrLabel41.Name = "xrLabel41";
            this.xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel41.SizeF = new System.Drawing.SizeF(320.0399F, 43.17999F);
            this.xrLabel41.Text = "wystawiający";
            this.xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLabel43
            // 
            this.xrLabel43.Dpi = 254F;
            this.xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(83.8199F, 395.3929F);
            this.xrLabel43.Multiline = true;
            this.xrLabel43.Name = "xrLabel43";
            this.xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel43.SizeF = new System.Drawing.SizeF(528.32F, 43.17999F);
            this.xrLabel43.Text = "Zatwierdzam do wypłaty dnia  :";
            this.xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel46
            // 
            this.xrLabel46.Dpi = 254F;
            this.xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(939.7998F, 329.3531F);
            this.xrLabel46.Multiline = true;
            this.xrLabel46.Name = "xrLabel46";
            this.xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel46.SizeF = new System.Drawing.SizeF(147.3199F, 43.17999F);
            this.xrLabel46.Text = "podpis  :";
            this.xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel44
            // 
            this.xrLabel44.Dpi = 254F;
            this.xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(0F, 329.3531F);
            this.xrLabel44.Multiline = true;
            this.xrLabel44.Name = "xrLabel44";
            this.xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel44.SizeF = new System.Drawing.SizeF(614.68F, 43.17999F);
            this.xrLabel44.Text = "Potwierdzam wykonanie czynności dnia  :";
            this.xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsZatrudnienie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.Dpi = 254F;
            this.topMarginBand1.HeightF = 254F;
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.Dpi = 254F;
            this.bottomMarginBand1.HeightF = 254F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // drLiczbaGodzinOswiadczenie
            // 
            this.drLiczbaGodzinOswiadczenie.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1});
            this.drLiczbaGodzinOswiadczenie.Dpi = 254F;
            this.drLiczbaGodzinOswiadczenie.Level = 4;
            this.drLiczbaGodzinOswiadczenie.Name = "drLiczbaGodzinOswiadczenie";
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel2});
            this.Detail1.Dpi = 254F;
            this.Detail1.HeightF = 104F;
            this.Detail1.Name = "Detail1";
            // 
            // xrLabel2
            // 
            this.xrLabel2.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.LICZBA_GODZIN_OSWIADCZENIE")});
            this.xrLabel2.Dpi = 254F;
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 24.99993F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(1498.6F, 40.64F);
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // drPodpisy
            // 
            this.drPodpisy.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail2});
            this.drPodpisy.Dpi = 254F;
            this.drPodpisy.Level = 5;
            this.drPodpisy.Name = "drPodpisy";
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable8,
            this.xrLabel46,
            this.xrLabel43,
            this.xrLabel41,
            this.xrLabel47,
            this.xrLabel45,
            this.xrLabel32,
            this.xrTable1,
            this.xrTable2,
            this.xrTable3,
            this.xrTable4,
            this.xrTable5,
            this.xrTable6,
            this.xrLabel44});
            this.Detail2.Dpi = 254F;
            this.Detail2.HeightF = 505F;
            this.Detail2.Name = "Detail2";
            // 
            // drRachunekPPK
            // 
            this.drRachunekPPK.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail3});
            this.drRachunekPPK.Dpi = 254F;
            this.drRachunekPPK.Level = 2;
            this.drRachunekPPK.Name = "drRachunekPPK";
            // 
            // Detail3
            // 
            this.Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblRPPKSkladkaPracodawca,
            this.lblRPPKSkladkaPracodawcaLabel,
            this.lblRPPKSkladkaPracownikLabel,
            this.lblRPPKSkladkaPracownik});
            this.Detail3.Dpi = 254F;
            this.Detail3.HeightF = 50F;
            this.Detail3.Name = "Detail3";
            // 
            // lblRPPKSkladkaPracodawca
            // 
            this.lblRPPKSkladkaPracodawca.Dpi = 254F;
            this.lblRPPKSkladkaPracodawca.LocationFloat = new DevExpress.Utils.PointFloat(464.8199F, 5.291667F);
            this.lblRPPKSkladkaPracodawca.Name = "lblRPPKSkladkaPracodawca";
            this.lblRPPKSkladkaPracodawca.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracodawca.SizeF = new System.Drawing.SizeF(254F, 40F);
            this.lblRPPKSkladkaPracodawca.Text = "lblRPPKSkladkaPracodawca";
            this.lblRPPKSkladkaPracodawca.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblRPPKSkladkaPracodawcaLabel
            // 
            this.lblRPPKSkladkaPracodawcaLabel.Dpi = 254F;
            this.lblRPPKSkladkaPracodawcaLabel.LocationFloat = new DevExpress.Utils.PointFloat(20.31982F, 5.291667F);
            this.lblRPPKSkladkaPracodawcaLabel.Multiline = true;
            this.lblRPPKSkladkaPracodawcaLabel.Name = "lblRPPKSkladkaPracodawcaLabel";
            this.lblRPPKSkladkaPracodawcaLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracodawcaLabel.SizeF = new System.Drawing.SizeF(444F, 40F);
            this.lblRPPKSkladkaPracodawcaLabel.Text = "PPK składka pracodawcy :";
            this.lblRPPKSkladkaPracodawcaLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblRPPKSkladkaPracownikLabel
            // 
            this.lblRPPKSkladkaPracownikLabel.Dpi = 254F;
            this.lblRPPKSkladkaPracownikLabel.LocationFloat = new DevExpress.Utils.PointFloat(766.5797F, 5.291667F);
            this.lblRPPKSkladkaPracownikLabel.Multiline = true;
            this.lblRPPKSkladkaPracownikLabel.Name = "lblRPPKSkladkaPracownikLabel";
            this.lblRPPKSkladkaPracownikLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracownikLabel.SizeF = new System.Drawing.SizeF(444F, 40F);
            this.lblRPPKSkladkaPracownikLabel.Text = "PPK składka pracownika :";
            this.lblRPPKSkladkaPracownikLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblRPPKSkladkaPracownik
            // 
            this.lblRPPKSkladkaPracownik.Dpi = 254F;
            this.lblRPPKSkladkaPracownik.LocationFloat = new DevExpress.Utils.PointFloat(1322.687F, 5.291667F);
            this.lblRPPKSkladkaPracownik.Name = "lblRPPKSkladkaPracownik";
            this.lblRPPKSkladkaPracownik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracownik.SizeF = new System.Drawing.SizeF(254F, 40F);
            this.lblRPPKSkladkaPracownik.Text = "lblRPPKSkladkaPracownik";
            this.lblRPPKSkladkaPracownik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // drRachunekPodatek
            // 
            this.drRachunekPodatek.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail4});
            this.drRachunekPodatek.Dpi = 254F;
            this.drRachunekPodatek.Level = 3;
            this.drRachunekPodatek.Name = "drRachunekPodatek";
            // 
            // Detail4
            // 
            this.Detail4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblRUlgaPodatkowaNapis,
            this.lblRUlgaPodatkowa,
            this.lblRPodatekNapis,
            this.lblRPodstawa,
            this.lblRPodstawaNapis,
            this.lblRPotracenia,
            this.lblRPotraceniaNapis,
            this.lblRDo_Wyplaty,
            this.lblRKwotaDoWyplatyNapis,
            this.lblRPodatek,
            this.lblRSlownie});
            this.Detail4.Dpi = 254F;
            this.Detail4.HeightF = 246.0625F;
            this.Detail4.Name = "Detail4";
            // 
            // lblRUlgaPodatkowaNapis
            // 
            this.lblRUlgaPodatkowaNapis.Dpi = 254F;
            this.lblRUlgaPodatkowaNapis.LocationFloat = new DevExpress.Utils.PointFloat(766.5797F, 6.138353F);
            this.lblRUlgaPodatkowaNapis.Multiline = true;
            this.lblRUlgaPodatkowaNapis.Name = "lblRUlgaPodatkowaNapis";
            this.lblRUlgaPodatkowaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRUlgaPodatkowaNapis.SizeF = new System.Drawing.SizeF(280.8159F, 38.10004F);
            this.lblRUlgaPodatkowaNapis.Text = "Ulga podatkowa  :";
            this.lblRUlgaPodatkowaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRUlgaPodatkowaNapis.WordWrap = false;
            // 
            // lblRUlgaPodatkowa
            // 
            this.lblRUlgaPodatkowa.Dpi = 254F;
            this.lblRUlgaPodatkowa.LocationFloat = new DevExpress.Utils.PointFloat(1047.396F, 6.138353F);
            this.lblRUlgaPodatkowa.Name = "lblRUlgaPodatkowa";
            this.lblRUlgaPodatkowa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRUlgaPodatkowa.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRUlgaPodatkowa.Text = "lblRUlgaPodatkowa";
            this.lblRUlgaPodatkowa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRUlgaPodatkowa.WordWrap = false;
            // 
            // drRachunekDochodPFP
            // 
            this.drRachunekDochodPFP.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail5});
            this.drRachunekDochodPFP.Dpi = 254F;
            this.drRachunekDochodPFP.Level = 0;
            this.drRachunekDochodPFP.Name = "drRachunekDochodPFP";
            // 
            // Detail5
            // 
            this.Detail5.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel14,
            this.lblRDochodPFP});
            this.Detail5.Dpi = 254F;
            this.Detail5.HeightF = 50.00004F;
            this.Detail5.Name = "Detail5";
            // 
            // xrLabel14
            // 
            this.xrLabel14.Dpi = 254F;
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(55.53537F, 10.00004F);
            this.xrLabel14.Multiline = true;
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel14.SizeF = new System.Drawing.SizeF(500.5417F, 40F);
            this.xrLabel14.Text = "w tym dochód pozapłacowy PFP :";
            this.xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblRDochodPFP
            // 
            this.lblRDochodPFP.Dpi = 254F;
            this.lblRDochodPFP.LocationFloat = new DevExpress.Utils.PointFloat(556.0771F, 10.00004F);
            this.lblRDochodPFP.Name = "lblRDochodPFP";
            this.lblRDochodPFP.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRDochodPFP.SizeF = new System.Drawing.SizeF(318F, 40F);
            this.lblRDochodPFP.Text = "lblRDochodPFP";
            this.lblRDochodPFP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRDochodPFP.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblRDochodPFP_BeforePrint);
            // 
            // drRachunekSkladki
            // 
            this.drRachunekSkladki.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail6});
            this.drRachunekSkladki.Dpi = 254F;
            this.drRachunekSkladki.Level = 1;
            this.drRachunekSkladki.Name = "drRachunekSkladki";
            // 
            // Detail6
            // 
            this.Detail6.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblREmerytalnaNapis,
            this.lblRZdrowotna,
            this.lblRZdrowotnaNapis,
            this.lblRRentowa,
            this.lblRChorobowaNapis,
            this.lblREmerytalna,
            this.lblRRentowaNapis,
            this.lblRZdrowotna_Od_Doch,
            this.lblRZdrowotnaOdDochodowNapis,
            this.lblRKosztyNapis,
            this.lblRKoszty,
            this.lblRChorobowa});
            this.Detail6.Dpi = 254F;
            this.Detail6.HeightF = 137.64F;
            this.Detail6.Name = "Detail6";
            // 
            // RptUmowaZlecenieRachunek
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageFooter,
            this.ReportHeader,
            this.topMarginBand1,
            this.bottomMarginBand1,
            this.drLiczbaGodzinOswiadczenie,
            this.drPodpisy,
            this.drRachunekPPK,
            this.drRachunekPodatek,
            this.drRachunekDochodPFP,
            this.drRachunekSkladki});
            this.DataMember = "RAP_UMOWA_ZLECENIE";
            this.DataSource = this.dsZatrudnienie;
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
            this.PageHeight = 2970;
            this.PageWidth = 2100;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Version = "14.2";
            this.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.RptUmowaZlecenieRachunek_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.xrTable9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRTable xrTable9;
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
        private DevExpress.XtraReports.UI.XRTable xrTable10;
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
        private DevExpress.XtraReports.UI.XRLabel lblDATA_PODPISANIA_RACHUNKU;
        private DevExpress.XtraReports.UI.XRLabel xrLabel39;
        private DevExpress.XtraReports.UI.XRLabel xrLabel40;
        private DevExpress.XtraReports.UI.XRLabel lblNazwaPracodawcyRachunek;
        private DevExpress.XtraReports.UI.XRLabel lblRKwotaBruttoNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRKwota;
        private DevExpress.XtraReports.UI.XRLabel xrLabel42;
        private DevExpress.XtraReports.UI.XRTable xrTable7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRLabel lblRChorobowa;
        private DevExpress.XtraReports.UI.XRLabel lblRKoszty;
        private DevExpress.XtraReports.UI.XRLabel lblRKosztyNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotnaOdDochodowNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotna_Od_Doch;
        private DevExpress.XtraReports.UI.XRLabel lblREmerytalnaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblREmerytalna;
        private DevExpress.XtraReports.UI.XRLabel lblRChorobowaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRRentowa;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotnaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRZdrowotna;
        private DevExpress.XtraReports.UI.XRLabel lblRRentowaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRSlownie;
        private DevExpress.XtraReports.UI.XRLabel lblRPodatek;
        private DevExpress.XtraReports.UI.XRLabel lblRKwotaDoWyplatyNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRDo_Wyplaty;
        private DevExpress.XtraReports.UI.XRLabel lblRPotraceniaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRPotracenia;
        private DevExpress.XtraReports.UI.XRLabel lblRPodstawaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRPodstawa;
        private DevExpress.XtraReports.UI.XRLabel lblRPodatekNapis;
        private GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
        private DevExpress.XtraReports.UI.XRLabel xrLabel32;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
        private DevExpress.XtraReports.UI.XRTable xrTable8;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.DetailReportBand drLiczbaGodzinOswiadczenie;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.DetailReportBand drPodpisy;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel47;
        private DevExpress.XtraReports.UI.XRLabel xrLabel45;
        private DevExpress.XtraReports.UI.XRLabel xrLabel41;
        private DevExpress.XtraReports.UI.XRLabel xrLabel43;
        private DevExpress.XtraReports.UI.XRLabel xrLabel46;
        private DevExpress.XtraReports.UI.XRLabel xrLabel44;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekPPK;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekPodatek;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracodawca;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracodawcaLabel;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracownikLabel;
        private DevExpress.XtraReports.UI.XRLabel lblRPPKSkladkaPracownik;
        private DevExpress.XtraReports.UI.XRLabel lblRUlgaPodatkowaNapis;
        private DevExpress.XtraReports.UI.XRLabel lblRUlgaPodatkowa;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekDochodPFP;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.DetailReportBand drRachunekSkladki;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel lblRDochodPFP;
    }
}
