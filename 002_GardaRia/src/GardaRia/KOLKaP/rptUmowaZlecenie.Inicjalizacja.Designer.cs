namespace GardaRia.KOLKaP
{
    partial class rptUmowaZlecenie
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel8 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblINNE_POSTANOWIENIA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDATA_PODPISANIA = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel2 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNazwaPracodawcy = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel4 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel3 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblReprezentant = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel5 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblImieNazwisko = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel6 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblAdres = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel7 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDowodTozsamosciINr = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel9 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel10 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbZAKRES_PRAC = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel11 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDATA_OD = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel12 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDATA_ZAKONCZENIA = new DevExpress.XtraReports.UI.XRLabel();
            this.lblIloscDni = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel13 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel15 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel16 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblKwota = new DevExpress.XtraReports.UI.XRLabel();
            this.lblSlownie = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel17 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel18 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel24 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel23 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel22 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel21 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel20 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel19 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel25 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine2 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel26 = new DevExpress.XtraReports.UI.XRLabel();
            this.dsZatrudnienie = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie();
            this.drRachunek = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail1 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable3 = new DevExpress.XtraReports.UI.XRTable();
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
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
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
            this.xrPanel4 = new DevExpress.XtraReports.UI.XRPanel();
            this.xrLine10 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel39 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrPanel2 = new DevExpress.XtraReports.UI.XRPanel();
            this.lblRKwota = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKwotaBruttoNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblDATA_PODPISANIA_RACHUNKU = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel42 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNazwaPracodawcyRachunek = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel40 = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.drRachunekPPK = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail2 = new DevExpress.XtraReports.UI.DetailBand();
            this.lblRPPKSkladkaPracownik = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPPKSkladkaPracownikLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPPKSkladkaPracodawcaLabel = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPPKSkladkaPracodawca = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekPodatek = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail3 = new DevExpress.XtraReports.UI.DetailBand();
            this.lblRUlgaPodatkowa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRUlgaPodatkowaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodstawaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodstawa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodatekNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPodatek = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPotraceniaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRPotracenia = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKwotaDoWyplatyNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRDo_Wyplaty = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRSlownie = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekPotwierdzenia = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail4 = new DevExpress.XtraReports.UI.DetailBand();
            this.xrLabel41 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine11 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel43 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine12 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel44 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine13 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine14 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel45 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel46 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine15 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel47 = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLine16 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLine17 = new DevExpress.XtraReports.UI.XRLine();
            this.xrLabel32 = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekDochodPFP = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail5 = new DevExpress.XtraReports.UI.DetailBand();
            this.lblRDochodPFP = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel14 = new DevExpress.XtraReports.UI.XRLabel();
            this.drRachunekSkladki = new DevExpress.XtraReports.UI.DetailReportBand();
            this.Detail6 = new DevExpress.XtraReports.UI.DetailBand();
            this.lblREmerytalnaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKosztyNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotna_Od_Doch = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotnaOdDochodowNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRChorobowa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRChorobowaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotna = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRZdrowotnaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.lblREmerytalna = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRKoszty = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRRentowa = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRRentowaNapis = new DevExpress.XtraReports.UI.XRLabel();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.xrPanel3 = new DevExpress.XtraReports.UI.XRPanel();
            this.lblNazwaUmowy = new DevExpress.XtraReports.UI.XRLabel();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel8,
            this.lblINNE_POSTANOWIENIA,
            this.xrLabel1,
            this.lblDATA_PODPISANIA,
            this.xrLabel2,
            this.lblNazwaPracodawcy,
            this.xrLabel4,
            this.xrLabel3,
            this.lblReprezentant,
            this.xrLabel5,
            this.lblImieNazwisko,
            this.xrLabel6,
            this.lblAdres,
            this.xrLabel7,
            this.lblDowodTozsamosciINr,
            this.xrLabel9,
            this.xrLabel10,
            this.lbZAKRES_PRAC,
            this.xrLabel11,
            this.lblDATA_OD,
            this.xrLabel12,
            this.lblDATA_ZAKONCZENIA,
            this.lblIloscDni,
            this.xrLabel13,
            this.xrLabel15,
            this.xrLabel16,
            this.lblKwota,
            this.lblSlownie,
            this.xrLabel17,
            this.xrLabel18,
            this.xrLabel24,
            this.xrLabel23,
            this.xrLabel22,
            this.xrLabel21,
            this.xrLabel20,
            this.xrLabel19,
            this.xrLabel25,
            this.xrLine2,
            this.xrLine1,
            this.xrLabel26});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 2072F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel8
            // 
            this.xrLabel8.Dpi = 254F;
            this.xrLabel8.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel8.LocationFloat = new DevExpress.Utils.PointFloat(0F, 2029F);
            this.xrLabel8.Multiline = true;
            this.xrLabel8.Name = "xrLabel8";
            this.xrLabel8.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel8.SizeF = new System.Drawing.SizeF(318F, 43F);
            this.xrLabel8.Text = ".";
            this.xrLabel8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblINNE_POSTANOWIENIA
            // 
            this.lblINNE_POSTANOWIENIA.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.INNE_POSTANOWIENIA")});
            this.lblINNE_POSTANOWIENIA.Dpi = 254F;
            this.lblINNE_POSTANOWIENIA.LocationFloat = new DevExpress.Utils.PointFloat(40F, 997F);
            this.lblINNE_POSTANOWIENIA.Multiline = true;
            this.lblINNE_POSTANOWIENIA.Name = "lblINNE_POSTANOWIENIA";
            this.lblINNE_POSTANOWIENIA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblINNE_POSTANOWIENIA.SizeF = new System.Drawing.SizeF(1503F, 190F);
            this.lblINNE_POSTANOWIENIA.Text = "[INNE_POSTANOWIENIA]";
            this.lblINNE_POSTANOWIENIA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblINNE_POSTANOWIENIA.WordWrap = false;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Dpi = 254F;
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(19F, 8F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(254F, 41F);
            this.xrLabel1.Text = "Zawarta w dniu";
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblDATA_PODPISANIA
            // 
            this.lblDATA_PODPISANIA.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.DATA_PODPISANIA", "{0:yyyy-MM-dd}")});
            this.lblDATA_PODPISANIA.Dpi = 254F;
            this.lblDATA_PODPISANIA.LocationFloat = new DevExpress.Utils.PointFloat(273F, 8F);
            this.lblDATA_PODPISANIA.Name = "lblDATA_PODPISANIA";
            this.lblDATA_PODPISANIA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDATA_PODPISANIA.SizeF = new System.Drawing.SizeF(401F, 41F);
            this.lblDATA_PODPISANIA.Text = "[DATA_PODPISANIA]";
            this.lblDATA_PODPISANIA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblDATA_PODPISANIA.WordWrap = false;
            // 
            // xrLabel2
            // 
            this.xrLabel2.Dpi = 254F;
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(19F, 53F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel2.SizeF = new System.Drawing.SizeF(254F, 43F);
            this.xrLabel2.Text = "pomiędzy";
            this.xrLabel2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblNazwaPracodawcy
            // 
            this.lblNazwaPracodawcy.Dpi = 254F;
            this.lblNazwaPracodawcy.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNazwaPracodawcy.LocationFloat = new DevExpress.Utils.PointFloat(273F, 53F);
            this.lblNazwaPracodawcy.Multiline = true;
            this.lblNazwaPracodawcy.Name = "lblNazwaPracodawcy";
            this.lblNazwaPracodawcy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNazwaPracodawcy.SizeF = new System.Drawing.SizeF(1270F, 85F);
            this.lblNazwaPracodawcy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblNazwaPracodawcy.WordWrap = false;
            this.lblNazwaPracodawcy.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblNazwaPracodawcy_BeforePrint);
            // 
            // xrLabel4
            // 
            this.xrLabel4.Dpi = 254F;
            this.xrLabel4.LocationFloat = new DevExpress.Utils.PointFloat(19F, 140F);
            this.xrLabel4.Name = "xrLabel4";
            this.xrLabel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel4.SizeF = new System.Drawing.SizeF(909F, 40F);
            this.xrLabel4.Text = "zwanym dalej zleceniodawcą reprezentowanym przez :";
            this.xrLabel4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel3
            // 
            this.xrLabel3.Dpi = 254F;
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(19F, 183F);
            this.xrLabel3.Multiline = true;
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel3.SizeF = new System.Drawing.SizeF(190F, 40F);
            this.xrLabel3.Text = "Pana(ią)\r\n";
            this.xrLabel3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel3.WordWrap = false;
            // 
            // lblReprezentant
            // 
            this.lblReprezentant.BackColor = System.Drawing.Color.Transparent;
            this.lblReprezentant.Borders = DevExpress.XtraPrinting.BorderSide.None;
            this.lblReprezentant.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.REPREZENTANT")});
            this.lblReprezentant.Dpi = 254F;
            this.lblReprezentant.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblReprezentant.LocationFloat = new DevExpress.Utils.PointFloat(209F, 183F);
            this.lblReprezentant.Multiline = true;
            this.lblReprezentant.Name = "lblReprezentant";
            this.lblReprezentant.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblReprezentant.SizeF = new System.Drawing.SizeF(1334F, 42F);
            this.lblReprezentant.Text = "[REPREZENTANT]";
            this.lblReprezentant.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblReprezentant.WordWrap = false;
            // 
            // xrLabel5
            // 
            this.xrLabel5.Dpi = 254F;
            this.xrLabel5.LocationFloat = new DevExpress.Utils.PointFloat(19F, 228F);
            this.xrLabel5.Multiline = true;
            this.xrLabel5.Name = "xrLabel5";
            this.xrLabel5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel5.SizeF = new System.Drawing.SizeF(190F, 40F);
            this.xrLabel5.Text = "a Panem(ią)";
            this.xrLabel5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel5.WordWrap = false;
            // 
            // lblImieNazwisko
            // 
            this.lblImieNazwisko.Dpi = 254F;
            this.lblImieNazwisko.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblImieNazwisko.LocationFloat = new DevExpress.Utils.PointFloat(209F, 228F);
            this.lblImieNazwisko.Name = "lblImieNazwisko";
            this.lblImieNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblImieNazwisko.SizeF = new System.Drawing.SizeF(1334F, 40F);
            this.lblImieNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblImieNazwisko.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblImieNazwisko_BeforePrint);
            // 
            // xrLabel6
            // 
            this.xrLabel6.Dpi = 254F;
            this.xrLabel6.LocationFloat = new DevExpress.Utils.PointFloat(19F, 273F);
            this.xrLabel6.Multiline = true;
            this.xrLabel6.Name = "xrLabel6";
            this.xrLabel6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel6.SizeF = new System.Drawing.SizeF(84F, 41F);
            this.xrLabel6.Text = "zam. ";
            this.xrLabel6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblAdres
            // 
            this.lblAdres.Dpi = 254F;
            this.lblAdres.LocationFloat = new DevExpress.Utils.PointFloat(103F, 273F);
            this.lblAdres.Name = "lblAdres";
            this.lblAdres.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblAdres.SizeF = new System.Drawing.SizeF(1439F, 40F);
            this.lblAdres.Text = "lblAdres";
            this.lblAdres.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblAdres.WordWrap = false;
            this.lblAdres.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblAdres_BeforePrint);
            // 
            // xrLabel7
            // 
            this.xrLabel7.Dpi = 254F;
            this.xrLabel7.LocationFloat = new DevExpress.Utils.PointFloat(19F, 315F);
            this.xrLabel7.Multiline = true;
            this.xrLabel7.Name = "xrLabel7";
            this.xrLabel7.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel7.SizeF = new System.Drawing.SizeF(317F, 41F);
            this.xrLabel7.Text = "legitymującym(ą) się ";
            this.xrLabel7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblDowodTozsamosciINr
            // 
            this.lblDowodTozsamosciINr.Dpi = 254F;
            this.lblDowodTozsamosciINr.LocationFloat = new DevExpress.Utils.PointFloat(336F, 315F);
            this.lblDowodTozsamosciINr.Name = "lblDowodTozsamosciINr";
            this.lblDowodTozsamosciINr.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDowodTozsamosciINr.SizeF = new System.Drawing.SizeF(1206F, 40F);
            this.lblDowodTozsamosciINr.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblDowodTozsamosciINr.WordWrap = false;
            this.lblDowodTozsamosciINr.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblDowodTozsamosciINr_BeforePrint);
            // 
            // xrLabel9
            // 
            this.xrLabel9.Dpi = 254F;
            this.xrLabel9.LocationFloat = new DevExpress.Utils.PointFloat(19F, 360F);
            this.xrLabel9.Multiline = true;
            this.xrLabel9.Name = "xrLabel9";
            this.xrLabel9.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel9.SizeF = new System.Drawing.SizeF(762F, 40F);
            this.xrLabel9.Text = "zwanym(ą) dalej zleceniobiorcą o następującej treści :";
            this.xrLabel9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel10
            // 
            this.xrLabel10.Dpi = 254F;
            this.xrLabel10.LocationFloat = new DevExpress.Utils.PointFloat(19F, 405F);
            this.xrLabel10.Multiline = true;
            this.xrLabel10.Name = "xrLabel10";
            this.xrLabel10.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel10.SizeF = new System.Drawing.SizeF(1524F, 40F);
            this.xrLabel10.Text = "1. Zleceniobiorca zobowiązuje się do wykonywania następujących prac : ";
            this.xrLabel10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel10.WordWrap = false;
            // 
            // lbZAKRES_PRAC
            // 
            this.lbZAKRES_PRAC.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.ZAKRES_PRAC")});
            this.lbZAKRES_PRAC.Dpi = 254F;
            this.lbZAKRES_PRAC.LocationFloat = new DevExpress.Utils.PointFloat(40F, 447F);
            this.lbZAKRES_PRAC.Multiline = true;
            this.lbZAKRES_PRAC.Name = "lbZAKRES_PRAC";
            this.lbZAKRES_PRAC.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbZAKRES_PRAC.SizeF = new System.Drawing.SizeF(1503F, 40F);
            this.lbZAKRES_PRAC.Text = "[ZAKRES_PRAC]";
            this.lbZAKRES_PRAC.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lbZAKRES_PRAC.WordWrap = false;
            // 
            // xrLabel11
            // 
            this.xrLabel11.Dpi = 254F;
            this.xrLabel11.LocationFloat = new DevExpress.Utils.PointFloat(40F, 489F);
            this.xrLabel11.Multiline = true;
            this.xrLabel11.Name = "xrLabel11";
            this.xrLabel11.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel11.SizeF = new System.Drawing.SizeF(274F, 40F);
            this.xrLabel11.Text = "w okresie od dnia";
            this.xrLabel11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblDATA_OD
            // 
            this.lblDATA_OD.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.DATA_OD", "{0:yyyy-MM-dd}")});
            this.lblDATA_OD.Dpi = 254F;
            this.lblDATA_OD.LocationFloat = new DevExpress.Utils.PointFloat(315F, 489F);
            this.lblDATA_OD.Name = "lblDATA_OD";
            this.lblDATA_OD.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDATA_OD.SizeF = new System.Drawing.SizeF(210F, 40F);
            this.lblDATA_OD.Text = "[DATA_OD]";
            this.lblDATA_OD.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblDATA_OD.WordWrap = false;
            // 
            // xrLabel12
            // 
            this.xrLabel12.Dpi = 254F;
            this.xrLabel12.LocationFloat = new DevExpress.Utils.PointFloat(529F, 489F);
            this.xrLabel12.Multiline = true;
            this.xrLabel12.Name = "xrLabel12";
            this.xrLabel12.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel12.SizeF = new System.Drawing.SizeF(127F, 40F);
            this.xrLabel12.Text = "do dnia";
            this.xrLabel12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblDATA_ZAKONCZENIA
            // 
            this.lblDATA_ZAKONCZENIA.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.DATA_ZAKONCZENIA", "{0:yyyy-MM-dd}")});
            this.lblDATA_ZAKONCZENIA.Dpi = 254F;
            this.lblDATA_ZAKONCZENIA.LocationFloat = new DevExpress.Utils.PointFloat(659F, 489F);
            this.lblDATA_ZAKONCZENIA.Name = "lblDATA_ZAKONCZENIA";
            this.lblDATA_ZAKONCZENIA.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDATA_ZAKONCZENIA.SizeF = new System.Drawing.SizeF(211F, 40F);
            this.lblDATA_ZAKONCZENIA.Text = "[DATA_ZAKONCZENIA]";
            this.lblDATA_ZAKONCZENIA.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblDATA_ZAKONCZENIA.WordWrap = false;
            // 
            // lblIloscDni
            // 
            this.lblIloscDni.Dpi = 254F;
            this.lblIloscDni.LocationFloat = new DevExpress.Utils.PointFloat(918F, 489F);
            this.lblIloscDni.Name = "lblIloscDni";
            this.lblIloscDni.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblIloscDni.SizeF = new System.Drawing.SizeF(234F, 38F);
            this.lblIloscDni.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.lblIloscDni.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblIloscDni_BeforePrint);
            // 
            // xrLabel13
            // 
            this.xrLabel13.Dpi = 254F;
            this.xrLabel13.LocationFloat = new DevExpress.Utils.PointFloat(873F, 489F);
            this.xrLabel13.Multiline = true;
            this.xrLabel13.Name = "xrLabel13";
            this.xrLabel13.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel13.SizeF = new System.Drawing.SizeF(40F, 38F);
            this.xrLabel13.Text = "tj.";
            this.xrLabel13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
            // 
            // xrLabel15
            // 
            this.xrLabel15.Dpi = 254F;
            this.xrLabel15.LocationFloat = new DevExpress.Utils.PointFloat(19F, 532F);
            this.xrLabel15.Multiline = true;
            this.xrLabel15.Name = "xrLabel15";
            this.xrLabel15.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel15.SizeF = new System.Drawing.SizeF(1524F, 40F);
            this.xrLabel15.Text = "2. Zleceniobiorcy za wykonanie czynności przewidzianych w pkt. 1 umowy ";
            this.xrLabel15.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel15.WordWrap = false;
            // 
            // xrLabel16
            // 
            this.xrLabel16.Dpi = 254F;
            this.xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(40F, 574F);
            this.xrLabel16.Multiline = true;
            this.xrLabel16.Name = "xrLabel16";
            this.xrLabel16.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel16.SizeF = new System.Drawing.SizeF(677F, 42F);
            this.xrLabel16.Text = "przysługuje wynagrodzenie brutto w wysokości ";
            this.xrLabel16.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel16.WordWrap = false;
            // 
            // lblKwota
            // 
            this.lblKwota.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.KWOTA")});
            this.lblKwota.Dpi = 254F;
            this.lblKwota.LocationFloat = new DevExpress.Utils.PointFloat(720F, 574F);
            this.lblKwota.Multiline = true;
            this.lblKwota.Name = "lblKwota";
            this.lblKwota.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblKwota.SizeF = new System.Drawing.SizeF(376F, 40F);
            this.lblKwota.Text = "przysługuje wynagrodzenie brutto w wysokości ";
            this.lblKwota.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblKwota.WordWrap = false;
            this.lblKwota.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblPrzysluguje_Wynagrodzenie_Kwota_BeforePrint);
            // 
            // lblSlownie
            // 
            this.lblSlownie.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.SLOWNIE")});
            this.lblSlownie.Dpi = 254F;
            this.lblSlownie.LocationFloat = new DevExpress.Utils.PointFloat(720F, 616F);
            this.lblSlownie.Multiline = true;
            this.lblSlownie.Name = "lblSlownie";
            this.lblSlownie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblSlownie.SizeF = new System.Drawing.SizeF(820F, 40F);
            this.lblSlownie.Text = "słownie";
            this.lblSlownie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblSlownie.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblSlownie_BeforePrint);
            // 
            // xrLabel17
            // 
            this.xrLabel17.Dpi = 254F;
            this.xrLabel17.LocationFloat = new DevExpress.Utils.PointFloat(40F, 659F);
            this.xrLabel17.Multiline = true;
            this.xrLabel17.Name = "xrLabel17";
            this.xrLabel17.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel17.SizeF = new System.Drawing.SizeF(1503F, 40F);
            this.xrLabel17.Text = "z którego dokona się stosownych potrąceń.";
            this.xrLabel17.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel17.WordWrap = false;
            // 
            // xrLabel18
            // 
            this.xrLabel18.Dpi = 254F;
            this.xrLabel18.Font = new System.Drawing.Font("Times New Roman", 9.75F);
            this.xrLabel18.LocationFloat = new DevExpress.Utils.PointFloat(40F, 701F);
            this.xrLabel18.Multiline = true;
            this.xrLabel18.Name = "xrLabel18";
            this.xrLabel18.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel18.SizeF = new System.Drawing.SizeF(1503F, 40F);
            this.xrLabel18.Text = "Wynagrodzenie będzie płatne po przedłożeniu rachunku przez zleceniobiorcę i stwie" +
    "rdzeniu przez zleceniodawcę";
            this.xrLabel18.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel18.WordWrap = false;
            // 
            // xrLabel24
            // 
            this.xrLabel24.Dpi = 254F;
            this.xrLabel24.LocationFloat = new DevExpress.Utils.PointFloat(19F, 955F);
            this.xrLabel24.Multiline = true;
            this.xrLabel24.Name = "xrLabel24";
            this.xrLabel24.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel24.SizeF = new System.Drawing.SizeF(444F, 41F);
            this.xrLabel24.Text = "6. Inne postanowienia umowy";
            this.xrLabel24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel24.WordWrap = false;
            // 
            // xrLabel23
            // 
            this.xrLabel23.Dpi = 254F;
            this.xrLabel23.LocationFloat = new DevExpress.Utils.PointFloat(19F, 913F);
            this.xrLabel23.Multiline = true;
            this.xrLabel23.Name = "xrLabel23";
            this.xrLabel23.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel23.SizeF = new System.Drawing.SizeF(1524F, 40F);
            this.xrLabel23.Text = "5. W sprawach spornych mają zastosowanie przepisy kodeksu cywilnego.";
            this.xrLabel23.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel23.WordWrap = false;
            // 
            // xrLabel22
            // 
            this.xrLabel22.Dpi = 254F;
            this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(40F, 870F);
            this.xrLabel22.Multiline = true;
            this.xrLabel22.Name = "xrLabel22";
            this.xrLabel22.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel22.SizeF = new System.Drawing.SizeF(1503F, 40F);
            this.xrLabel22.Text = "w zastępstwie zleceniobiorcy za zgodą zleceniodawcy.";
            this.xrLabel22.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel22.WordWrap = false;
            // 
            // xrLabel21
            // 
            this.xrLabel21.Dpi = 254F;
            this.xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(19F, 828F);
            this.xrLabel21.Multiline = true;
            this.xrLabel21.Name = "xrLabel21";
            this.xrLabel21.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel21.SizeF = new System.Drawing.SizeF(1524F, 40F);
            this.xrLabel21.Text = "4. Dopuszcza się wykonywanie czynności przewidzianych niniejszą umową przez osoby" +
    " trzecie ";
            this.xrLabel21.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel21.WordWrap = false;
            // 
            // xrLabel20
            // 
            this.xrLabel20.Dpi = 254F;
            this.xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(19F, 786F);
            this.xrLabel20.Multiline = true;
            this.xrLabel20.Name = "xrLabel20";
            this.xrLabel20.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel20.SizeF = new System.Drawing.SizeF(1524F, 40F);
            this.xrLabel20.Text = "3. Zmiany umowy wymagają formy pisemnej w postaci aneksu.";
            this.xrLabel20.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel20.WordWrap = false;
            // 
            // xrLabel19
            // 
            this.xrLabel19.Dpi = 254F;
            this.xrLabel19.LocationFloat = new DevExpress.Utils.PointFloat(40F, 743F);
            this.xrLabel19.Multiline = true;
            this.xrLabel19.Name = "xrLabel19";
            this.xrLabel19.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel19.SizeF = new System.Drawing.SizeF(1503F, 40F);
            this.xrLabel19.Text = "terminowego i prawidłowego wykonania zleconej pracy, będącej przedmiotem niniejsz" +
    "ej umowy.";
            this.xrLabel19.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrLabel19.WordWrap = false;
            // 
            // xrLabel25
            // 
            this.xrLabel25.Dpi = 254F;
            this.xrLabel25.LocationFloat = new DevExpress.Utils.PointFloat(188F, 1357F);
            this.xrLabel25.Multiline = true;
            this.xrLabel25.Name = "xrLabel25";
            this.xrLabel25.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel25.SizeF = new System.Drawing.SizeF(318F, 43F);
            this.xrLabel25.Text = "ZLECENIOBIORCA";
            this.xrLabel25.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLine2
            // 
            this.xrLine2.Dpi = 254F;
            this.xrLine2.LineWidth = 3;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(929F, 1336F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine2.SizeF = new System.Drawing.SizeF(551F, 18F);
            // 
            // xrLine1
            // 
            this.xrLine1.Dpi = 254F;
            this.xrLine1.LineWidth = 3;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(82F, 1336F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine1.SizeF = new System.Drawing.SizeF(551F, 18F);
            // 
            // xrLabel26
            // 
            this.xrLabel26.Dpi = 254F;
            this.xrLabel26.LocationFloat = new DevExpress.Utils.PointFloat(1056F, 1357F);
            this.xrLabel26.Multiline = true;
            this.xrLabel26.Name = "xrLabel26";
            this.xrLabel26.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel26.SizeF = new System.Drawing.SizeF(318F, 43F);
            this.xrLabel26.Text = "ZLECENIODAWCA";
            this.xrLabel26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // dsZatrudnienie
            // 
            this.dsZatrudnienie.DataSetName = "DsZatrudnienie";
            this.dsZatrudnienie.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsZatrudnienie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // drRachunek
            // 
            this.drRachunek.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail1,
            this.GroupHeader2,
            this.drRachunekPPK,
            this.drRachunekPodatek,
            this.drRachunekPotwierdzenia,
            this.drRachunekDochodPFP,
            this.drRachunekSkladki});
            this.drRachunek.DataSource = this.dsZatrudnienie;
            this.drRachunek.Dpi = 254F;
            this.drRachunek.Level = 0;
            this.drRachunek.Name = "drRachunek";
            this.drRachunek.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.drRachunek.PageBreak = DevExpress.XtraReports.UI.PageBreak.BeforeBand;
            this.drRachunek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.drRachunek.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.drRachunek_BeforePrint);
            // 
            // Detail1
            // 
            this.Detail1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable3,
            this.xrTable2,
            this.xrPanel4,
            this.xrPanel2});
            this.Detail1.Dpi = 254F;
            this.Detail1.HeightF = 748F;
            this.Detail1.Name = "Detail1";
            this.Detail1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable3
            // 
            this.xrTable3.Dpi = 254F;
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(787.9997F, 154.6876F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow36,
            this.trDataUrodzenia,
            this.xrTableRow37,
            this.xrTableRow38});
            this.xrTable3.SizeF = new System.Drawing.SizeF(793.6875F, 176F);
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
            this.xrTableCell107.Weight = 0.6662468012662695D;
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
            this.xrTableCell109.Weight = 0.6662468012662695D;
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
            this.xrTableCell113.Weight = 0.6662468012662695D;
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
            this.xrTableCell115.Weight = 0.6082457671451915D;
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
            this.xrTableCell116.Weight = 0.482076295978065D;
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
            this.xrTableCell117.Weight = 0.6662468012662695D;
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
            // xrTable2
            // 
            this.xrTable2.Dpi = 254F;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(5.000018F, 154.6876F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow13,
            this.trNip,
            this.trPesel,
            this.xrTableRow34,
            this.xrTableRow35});
            this.xrTable2.SizeF = new System.Drawing.SizeF(754.0001F, 220F);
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
            this.xrTableCell37.Weight = 0.7824933053586192D;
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
            this.xrTableCell38.Weight = 1.2175066946413808D;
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
            this.xrTableCell39.Weight = 0.7824933053586192D;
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
            this.xrTableCell100.Weight = 1.2175066946413808D;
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
            this.xrTableCell101.Weight = 0.7824933053586192D;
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
            this.xrTableCell102.Weight = 1.2175066946413808D;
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
            this.xrTableCell103.Weight = 0.7824933053586192D;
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
            this.xrTableCell104.Weight = 1.2175066946413808D;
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
            this.xrTableCell105.Weight = 0.7824933053586192D;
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
            this.xrTableCell106.Weight = 1.2175066946413808D;
            // 
            // xrPanel4
            // 
            this.xrPanel4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLine10,
            this.xrLabel39});
            this.xrPanel4.Dpi = 254F;
            this.xrPanel4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 437F);
            this.xrPanel4.Name = "xrPanel4";
            this.xrPanel4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrPanel4.SizeF = new System.Drawing.SizeF(1550F, 79F);
            // 
            // xrLine10
            // 
            this.xrLine10.Dpi = 254F;
            this.xrLine10.LineWidth = 2;
            this.xrLine10.LocationFloat = new DevExpress.Utils.PointFloat(1013F, 48F);
            this.xrLine10.Name = "xrLine10";
            this.xrLine10.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine10.SizeF = new System.Drawing.SizeF(234F, 20F);
            // 
            // xrLabel39
            // 
            this.xrLabel39.Dpi = 254F;
            this.xrLabel39.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.xrLabel39.LocationFloat = new DevExpress.Utils.PointFloat(0F, 3F);
            this.xrLabel39.Name = "xrLabel39";
            this.xrLabel39.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel39.SizeF = new System.Drawing.SizeF(1010F, 64F);
            this.xrLabel39.Text = "RACHUNEK   z dnia ";
            this.xrLabel39.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            // 
            // xrPanel2
            // 
            this.xrPanel2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblRKwota,
            this.lblRKwotaBruttoNapis,
            this.lblDATA_PODPISANIA_RACHUNKU,
            this.xrLabel42,
            this.lblNazwaPracodawcyRachunek,
            this.xrLabel40});
            this.xrPanel2.Dpi = 254F;
            this.xrPanel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 540F);
            this.xrPanel2.Name = "xrPanel2";
            this.xrPanel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrPanel2.SizeF = new System.Drawing.SizeF(1592F, 208F);
            // 
            // lblRKwota
            // 
            this.lblRKwota.Dpi = 254F;
            this.lblRKwota.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRKwota.LocationFloat = new DevExpress.Utils.PointFloat(402F, 169F);
            this.lblRKwota.Name = "lblRKwota";
            this.lblRKwota.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKwota.SizeF = new System.Drawing.SizeF(318F, 39F);
            this.lblRKwota.Text = "lblRKwota";
            this.lblRKwota.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKwota.WordWrap = false;
            this.lblRKwota.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblRKwotaBrutto_BeforePrint);
            // 
            // lblRKwotaBruttoNapis
            // 
            this.lblRKwotaBruttoNapis.Dpi = 254F;
            this.lblRKwotaBruttoNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 169F);
            this.lblRKwotaBruttoNapis.Multiline = true;
            this.lblRKwotaBruttoNapis.Name = "lblRKwotaBruttoNapis";
            this.lblRKwotaBruttoNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKwotaBruttoNapis.SizeF = new System.Drawing.SizeF(378F, 39F);
            this.lblRKwotaBruttoNapis.Text = "Kwota  brutto  rachunku  :";
            this.lblRKwotaBruttoNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblDATA_PODPISANIA_RACHUNKU
            // 
            this.lblDATA_PODPISANIA_RACHUNKU.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.DATA_PODPISANIA", "{0:yyyy-MM-dd}")});
            this.lblDATA_PODPISANIA_RACHUNKU.Dpi = 254F;
            this.lblDATA_PODPISANIA_RACHUNKU.LocationFloat = new DevExpress.Utils.PointFloat(638F, 124F);
            this.lblDATA_PODPISANIA_RACHUNKU.Name = "lblDATA_PODPISANIA_RACHUNKU";
            this.lblDATA_PODPISANIA_RACHUNKU.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblDATA_PODPISANIA_RACHUNKU.SizeF = new System.Drawing.SizeF(297F, 40F);
            this.lblDATA_PODPISANIA_RACHUNKU.Text = "lblDATA_PODPISANIA_RACHUNKU";
            this.lblDATA_PODPISANIA_RACHUNKU.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblDATA_PODPISANIA_RACHUNKU.WordWrap = false;
            // 
            // xrLabel42
            // 
            this.xrLabel42.Dpi = 254F;
            this.xrLabel42.LocationFloat = new DevExpress.Utils.PointFloat(0F, 124F);
            this.xrLabel42.Multiline = true;
            this.xrLabel42.Name = "xrLabel42";
            this.xrLabel42.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel42.SizeF = new System.Drawing.SizeF(635F, 40F);
            this.xrLabel42.Text = "za wykonanie pracy zgodnie z umową z dnia";
            this.xrLabel42.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblNazwaPracodawcyRachunek
            // 
            this.lblNazwaPracodawcyRachunek.Dpi = 254F;
            this.lblNazwaPracodawcyRachunek.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNazwaPracodawcyRachunek.LocationFloat = new DevExpress.Utils.PointFloat(67F, 32F);
            this.lblNazwaPracodawcyRachunek.Multiline = true;
            this.lblNazwaPracodawcyRachunek.Name = "lblNazwaPracodawcyRachunek";
            this.lblNazwaPracodawcyRachunek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNazwaPracodawcyRachunek.SizeF = new System.Drawing.SizeF(1482F, 79F);
            this.lblNazwaPracodawcyRachunek.Text = "lblNazwaPracodawcyRachunek";
            this.lblNazwaPracodawcyRachunek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblNazwaPracodawcyRachunek.WordWrap = false;
            this.lblNazwaPracodawcyRachunek.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblNazwaPracodawcyRachunek_BeforePrint);
            // 
            // xrLabel40
            // 
            this.xrLabel40.Dpi = 254F;
            this.xrLabel40.LocationFloat = new DevExpress.Utils.PointFloat(3F, 32F);
            this.xrLabel40.Multiline = true;
            this.xrLabel40.Name = "xrLabel40";
            this.xrLabel40.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel40.SizeF = new System.Drawing.SizeF(64F, 43F);
            this.xrLabel40.Text = "dla";
            this.xrLabel40.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Dpi = 254F;
            this.GroupHeader2.HeightF = 56F;
            this.GroupHeader2.Name = "GroupHeader2";
            this.GroupHeader2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.GroupHeader2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // drRachunekPPK
            // 
            this.drRachunekPPK.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail2});
            this.drRachunekPPK.Dpi = 254F;
            this.drRachunekPPK.Level = 2;
            this.drRachunekPPK.Name = "drRachunekPPK";
            // 
            // Detail2
            // 
            this.Detail2.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblRPPKSkladkaPracownik,
            this.lblRPPKSkladkaPracownikLabel,
            this.lblRPPKSkladkaPracodawcaLabel,
            this.lblRPPKSkladkaPracodawca});
            this.Detail2.Dpi = 254F;
            this.Detail2.HeightF = 50.00004F;
            this.Detail2.Name = "Detail2";
            // 
            // lblRPPKSkladkaPracownik
            // 
            this.lblRPPKSkladkaPracownik.Dpi = 254F;
            this.lblRPPKSkladkaPracownik.LocationFloat = new DevExpress.Utils.PointFloat(1327.687F, 10.00004F);
            this.lblRPPKSkladkaPracownik.Name = "lblRPPKSkladkaPracownik";
            this.lblRPPKSkladkaPracownik.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracownik.SizeF = new System.Drawing.SizeF(254F, 40F);
            this.lblRPPKSkladkaPracownik.Text = "lblRPPKSkladkaPracownik";
            this.lblRPPKSkladkaPracownik.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPPKSkladkaPracownik.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPPKSkladkaPracownikLabel
            // 
            this.lblRPPKSkladkaPracownikLabel.Dpi = 254F;
            this.lblRPPKSkladkaPracownikLabel.LocationFloat = new DevExpress.Utils.PointFloat(769.5834F, 10.00004F);
            this.lblRPPKSkladkaPracownikLabel.Multiline = true;
            this.lblRPPKSkladkaPracownikLabel.Name = "lblRPPKSkladkaPracownikLabel";
            this.lblRPPKSkladkaPracownikLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracownikLabel.SizeF = new System.Drawing.SizeF(558.1036F, 40F);
            this.lblRPPKSkladkaPracownikLabel.Text = "PPK składka pracownika :";
            this.lblRPPKSkladkaPracownikLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPPKSkladkaPracownikLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPPKSkladkaPracodawcaLabel
            // 
            this.lblRPPKSkladkaPracodawcaLabel.Dpi = 254F;
            this.lblRPPKSkladkaPracodawcaLabel.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 10F);
            this.lblRPPKSkladkaPracodawcaLabel.Multiline = true;
            this.lblRPPKSkladkaPracodawcaLabel.Name = "lblRPPKSkladkaPracodawcaLabel";
            this.lblRPPKSkladkaPracodawcaLabel.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracodawcaLabel.SizeF = new System.Drawing.SizeF(453.2292F, 40F);
            this.lblRPPKSkladkaPracodawcaLabel.Text = "PPK składka pracodawcy :";
            this.lblRPPKSkladkaPracodawcaLabel.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPPKSkladkaPracodawcaLabel.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPPKSkladkaPracodawca
            // 
            this.lblRPPKSkladkaPracodawca.Dpi = 254F;
            this.lblRPPKSkladkaPracodawca.LocationFloat = new DevExpress.Utils.PointFloat(484.5208F, 10F);
            this.lblRPPKSkladkaPracodawca.Name = "lblRPPKSkladkaPracodawca";
            this.lblRPPKSkladkaPracodawca.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPPKSkladkaPracodawca.SizeF = new System.Drawing.SizeF(254F, 40F);
            this.lblRPPKSkladkaPracodawca.Text = "lblRPPKSkladkaPracodawca";
            this.lblRPPKSkladkaPracodawca.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPPKSkladkaPracodawca.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // drRachunekPodatek
            // 
            this.drRachunekPodatek.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail3});
            this.drRachunekPodatek.Dpi = 254F;
            this.drRachunekPodatek.Level = 3;
            this.drRachunekPodatek.Name = "drRachunekPodatek";
            // 
            // Detail3
            // 
            this.Detail3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblRUlgaPodatkowa,
            this.lblRUlgaPodatkowaNapis,
            this.lblRPodstawaNapis,
            this.lblRPodstawa,
            this.lblRPodatekNapis,
            this.lblRPodatek,
            this.lblRPotraceniaNapis,
            this.lblRPotracenia,
            this.lblRKwotaDoWyplatyNapis,
            this.lblRDo_Wyplaty,
            this.lblRSlownie});
            this.Detail3.Dpi = 254F;
            this.Detail3.HeightF = 254F;
            this.Detail3.Name = "Detail3";
            // 
            // lblRUlgaPodatkowa
            // 
            this.lblRUlgaPodatkowa.Dpi = 254F;
            this.lblRUlgaPodatkowa.LocationFloat = new DevExpress.Utils.PointFloat(1052.396F, 10.64599F);
            this.lblRUlgaPodatkowa.Name = "lblRUlgaPodatkowa";
            this.lblRUlgaPodatkowa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRUlgaPodatkowa.SizeF = new System.Drawing.SizeF(254F, 38.10004F);
            this.lblRUlgaPodatkowa.Text = "lblRUlgaPodatkowa";
            this.lblRUlgaPodatkowa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRUlgaPodatkowa.WordWrap = false;
            this.lblRUlgaPodatkowa.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRUlgaPodatkowaNapis
            // 
            this.lblRUlgaPodatkowaNapis.Dpi = 254F;
            this.lblRUlgaPodatkowaNapis.LocationFloat = new DevExpress.Utils.PointFloat(771.5797F, 10.64599F);
            this.lblRUlgaPodatkowaNapis.Multiline = true;
            this.lblRUlgaPodatkowaNapis.Name = "lblRUlgaPodatkowaNapis";
            this.lblRUlgaPodatkowaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRUlgaPodatkowaNapis.SizeF = new System.Drawing.SizeF(280.8159F, 38.10004F);
            this.lblRUlgaPodatkowaNapis.Text = "Ulga podatkowa  :";
            this.lblRUlgaPodatkowaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRUlgaPodatkowaNapis.WordWrap = false;
            // 
            // lblRPodstawaNapis
            // 
            this.lblRPodstawaNapis.Dpi = 254F;
            this.lblRPodstawaNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 10.64599F);
            this.lblRPodstawaNapis.Multiline = true;
            this.lblRPodstawaNapis.Name = "lblRPodstawaNapis";
            this.lblRPodstawaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodstawaNapis.SizeF = new System.Drawing.SizeF(440F, 39F);
            this.lblRPodstawaNapis.Text = "Podstawa opodatkowania  :";
            this.lblRPodstawaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodstawaNapis.WordWrap = false;
            this.lblRPodstawaNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPodstawa
            // 
            this.lblRPodstawa.Dpi = 254F;
            this.lblRPodstawa.LocationFloat = new DevExpress.Utils.PointFloat(458.9999F, 10.64599F);
            this.lblRPodstawa.Name = "lblRPodstawa";
            this.lblRPodstawa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodstawa.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRPodstawa.Text = "lblRPodstawa";
            this.lblRPodstawa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodstawa.WordWrap = false;
            this.lblRPodstawa.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPodatekNapis
            // 
            this.lblRPodatekNapis.Dpi = 254F;
            this.lblRPodatekNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 55.64583F);
            this.lblRPodatekNapis.Multiline = true;
            this.lblRPodatekNapis.Name = "lblRPodatekNapis";
            this.lblRPodatekNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodatekNapis.SizeF = new System.Drawing.SizeF(849F, 39F);
            this.lblRPodatekNapis.Text = "Podatek - ulga podatkowa -  składka ubezp. zdrowotnego  :";
            this.lblRPodatekNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodatekNapis.WordWrap = false;
            this.lblRPodatekNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPodatek
            // 
            this.lblRPodatek.Dpi = 254F;
            this.lblRPodatek.LocationFloat = new DevExpress.Utils.PointFloat(870F, 55.64583F);
            this.lblRPodatek.Name = "lblRPodatek";
            this.lblRPodatek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPodatek.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRPodatek.Text = "lblRPodatek";
            this.lblRPodatek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPodatek.WordWrap = false;
            this.lblRPodatek.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPotraceniaNapis
            // 
            this.lblRPotraceniaNapis.Dpi = 254F;
            this.lblRPotraceniaNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 103.6458F);
            this.lblRPotraceniaNapis.Multiline = true;
            this.lblRPotraceniaNapis.Name = "lblRPotraceniaNapis";
            this.lblRPotraceniaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPotraceniaNapis.SizeF = new System.Drawing.SizeF(809.6041F, 39.00001F);
            this.lblRPotraceniaNapis.Text = "Potrącenia razem (podatek + składki FUS, FUZ i PPK)  :";
            this.lblRPotraceniaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPotraceniaNapis.WordWrap = false;
            this.lblRPotraceniaNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRPotracenia
            // 
            this.lblRPotracenia.Dpi = 254F;
            this.lblRPotracenia.LocationFloat = new DevExpress.Utils.PointFloat(828.6041F, 103.6458F);
            this.lblRPotracenia.Name = "lblRPotracenia";
            this.lblRPotracenia.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRPotracenia.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRPotracenia.Text = "lblRPotracenia";
            this.lblRPotracenia.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRPotracenia.WordWrap = false;
            this.lblRPotracenia.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRKwotaDoWyplatyNapis
            // 
            this.lblRKwotaDoWyplatyNapis.Dpi = 254F;
            this.lblRKwotaDoWyplatyNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 153.6457F);
            this.lblRKwotaDoWyplatyNapis.Multiline = true;
            this.lblRKwotaDoWyplatyNapis.Name = "lblRKwotaDoWyplatyNapis";
            this.lblRKwotaDoWyplatyNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKwotaDoWyplatyNapis.SizeF = new System.Drawing.SizeF(314F, 39F);
            this.lblRKwotaDoWyplatyNapis.Text = "Kwota do wypłaty  :";
            this.lblRKwotaDoWyplatyNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKwotaDoWyplatyNapis.WordWrap = false;
            // 
            // lblRDo_Wyplaty
            // 
            this.lblRDo_Wyplaty.Dpi = 254F;
            this.lblRDo_Wyplaty.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRDo_Wyplaty.LocationFloat = new DevExpress.Utils.PointFloat(339F, 153.6457F);
            this.lblRDo_Wyplaty.Name = "lblRDo_Wyplaty";
            this.lblRDo_Wyplaty.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRDo_Wyplaty.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRDo_Wyplaty.Text = "lblRDo_Wyplaty";
            this.lblRDo_Wyplaty.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRDo_Wyplaty.WordWrap = false;
            this.lblRDo_Wyplaty.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblRKwotaDoWyplaty_BeforePrint);
            // 
            // lblRSlownie
            // 
            this.lblRSlownie.Dpi = 254F;
            this.lblRSlownie.LocationFloat = new DevExpress.Utils.PointFloat(336F, 195.6457F);
            this.lblRSlownie.Multiline = true;
            this.lblRSlownie.Name = "lblRSlownie";
            this.lblRSlownie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRSlownie.SizeF = new System.Drawing.SizeF(1228F, 42F);
            this.lblRSlownie.Text = "lblRSlownie";
            this.lblRSlownie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRSlownie.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblRSlownie_BeforePrint);
            // 
            // drRachunekPotwierdzenia
            // 
            this.drRachunekPotwierdzenia.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail4});
            this.drRachunekPotwierdzenia.Dpi = 254F;
            this.drRachunekPotwierdzenia.Level = 4;
            this.drRachunekPotwierdzenia.Name = "drRachunekPotwierdzenia";
            // 
            // Detail4
            // 
            this.Detail4.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel41,
            this.xrLine11,
            this.xrLabel43,
            this.xrLine12,
            this.xrLabel44,
            this.xrLine13,
            this.xrLine14,
            this.xrLabel45,
            this.xrLabel46,
            this.xrLine15,
            this.xrLabel47,
            this.xrLine16,
            this.xrLine17,
            this.xrLabel32});
            this.Detail4.Dpi = 254F;
            this.Detail4.HeightF = 490.2498F;
            this.Detail4.KeepTogether = true;
            this.Detail4.Name = "Detail4";
            // 
            // xrLabel41
            // 
            this.xrLabel41.Dpi = 254F;
            this.xrLabel41.LocationFloat = new DevExpress.Utils.PointFloat(1162F, 111.4376F);
            this.xrLabel41.Multiline = true;
            this.xrLabel41.Name = "xrLabel41";
            this.xrLabel41.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel41.SizeF = new System.Drawing.SizeF(318F, 43F);
            this.xrLabel41.Text = "wystawiający";
            this.xrLabel41.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrLine11
            // 
            this.xrLine11.Dpi = 254F;
            this.xrLine11.LineWidth = 3;
            this.xrLine11.LocationFloat = new DevExpress.Utils.PointFloat(1082F, 444.4373F);
            this.xrLine11.Name = "xrLine11";
            this.xrLine11.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine11.SizeF = new System.Drawing.SizeF(479F, 21F);
            // 
            // xrLabel43
            // 
            this.xrLabel43.Dpi = 254F;
            this.xrLabel43.LocationFloat = new DevExpress.Utils.PointFloat(0F, 359.4374F);
            this.xrLabel43.Multiline = true;
            this.xrLabel43.Name = "xrLabel43";
            this.xrLabel43.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel43.SizeF = new System.Drawing.SizeF(528F, 43F);
            this.xrLabel43.Text = "Zatwierdzam do wypłaty dnia  :";
            this.xrLabel43.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // xrLine12
            // 
            this.xrLine12.Dpi = 254F;
            this.xrLine12.LineWidth = 3;
            this.xrLine12.LocationFloat = new DevExpress.Utils.PointFloat(1077F, 87.43749F);
            this.xrLine12.Name = "xrLine12";
            this.xrLine12.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine12.SizeF = new System.Drawing.SizeF(482F, 21F);
            // 
            // xrLabel44
            // 
            this.xrLabel44.Dpi = 254F;
            this.xrLabel44.LocationFloat = new DevExpress.Utils.PointFloat(0F, 296.4373F);
            this.xrLabel44.Multiline = true;
            this.xrLabel44.Name = "xrLabel44";
            this.xrLabel44.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel44.SizeF = new System.Drawing.SizeF(528F, 43F);
            this.xrLabel44.Text = "Potwierdzam wykonanie prac dnia  :";
            this.xrLabel44.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // xrLine13
            // 
            this.xrLine13.Dpi = 254F;
            this.xrLine13.LineWidth = 3;
            this.xrLine13.LocationFloat = new DevExpress.Utils.PointFloat(532F, 444.4373F);
            this.xrLine13.Name = "xrLine13";
            this.xrLine13.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine13.SizeF = new System.Drawing.SizeF(234F, 20F);
            // 
            // xrLine14
            // 
            this.xrLine14.Dpi = 254F;
            this.xrLine14.LineWidth = 3;
            this.xrLine14.LocationFloat = new DevExpress.Utils.PointFloat(532F, 381.4373F);
            this.xrLine14.Name = "xrLine14";
            this.xrLine14.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine14.SizeF = new System.Drawing.SizeF(234F, 20F);
            // 
            // xrLabel45
            // 
            this.xrLabel45.Dpi = 254F;
            this.xrLabel45.LocationFloat = new DevExpress.Utils.PointFloat(934F, 359.4374F);
            this.xrLabel45.Multiline = true;
            this.xrLabel45.Name = "xrLabel45";
            this.xrLabel45.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel45.SizeF = new System.Drawing.SizeF(147F, 43F);
            this.xrLabel45.Text = "podpis  :";
            this.xrLabel45.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel46
            // 
            this.xrLabel46.Dpi = 254F;
            this.xrLabel46.LocationFloat = new DevExpress.Utils.PointFloat(934F, 296.4373F);
            this.xrLabel46.Multiline = true;
            this.xrLabel46.Name = "xrLabel46";
            this.xrLabel46.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel46.SizeF = new System.Drawing.SizeF(147F, 43F);
            this.xrLabel46.Text = "podpis  :";
            this.xrLabel46.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLine15
            // 
            this.xrLine15.Dpi = 254F;
            this.xrLine15.LineWidth = 3;
            this.xrLine15.LocationFloat = new DevExpress.Utils.PointFloat(1082F, 317.4373F);
            this.xrLine15.Name = "xrLine15";
            this.xrLine15.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine15.SizeF = new System.Drawing.SizeF(485F, 21F);
            // 
            // xrLabel47
            // 
            this.xrLabel47.Dpi = 254F;
            this.xrLabel47.LocationFloat = new DevExpress.Utils.PointFloat(0F, 423.4373F);
            this.xrLabel47.Multiline = true;
            this.xrLabel47.Name = "xrLabel47";
            this.xrLabel47.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel47.SizeF = new System.Drawing.SizeF(528F, 43F);
            this.xrLabel47.Text = "Powyższą kwotę otrzymałem dnia  :";
            this.xrLabel47.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopJustify;
            // 
            // xrLine16
            // 
            this.xrLine16.Dpi = 254F;
            this.xrLine16.LineWidth = 3;
            this.xrLine16.LocationFloat = new DevExpress.Utils.PointFloat(1082F, 381.4373F);
            this.xrLine16.Name = "xrLine16";
            this.xrLine16.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine16.SizeF = new System.Drawing.SizeF(482F, 21F);
            // 
            // xrLine17
            // 
            this.xrLine17.Dpi = 254F;
            this.xrLine17.LineWidth = 3;
            this.xrLine17.LocationFloat = new DevExpress.Utils.PointFloat(532F, 317.4373F);
            this.xrLine17.Name = "xrLine17";
            this.xrLine17.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrLine17.SizeF = new System.Drawing.SizeF(234F, 20F);
            // 
            // xrLabel32
            // 
            this.xrLabel32.Dpi = 254F;
            this.xrLabel32.LocationFloat = new DevExpress.Utils.PointFloat(934F, 423.4373F);
            this.xrLabel32.Multiline = true;
            this.xrLabel32.Name = "xrLabel32";
            this.xrLabel32.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel32.SizeF = new System.Drawing.SizeF(147F, 43F);
            this.xrLabel32.Text = "podpis  :";
            this.xrLabel32.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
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
            this.lblRDochodPFP,
            this.xrLabel14});
            this.Detail5.Dpi = 254F;
            this.Detail5.HeightF = 54.39576F;
            this.Detail5.Name = "Detail5";
            // 
            // lblRDochodPFP
            // 
            this.lblRDochodPFP.Dpi = 254F;
            this.lblRDochodPFP.LocationFloat = new DevExpress.Utils.PointFloat(550F, 10.00004F);
            this.lblRDochodPFP.Name = "lblRDochodPFP";
            this.lblRDochodPFP.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRDochodPFP.SizeF = new System.Drawing.SizeF(318F, 40F);
            this.lblRDochodPFP.Text = "lblRDochodPFP";
            this.lblRDochodPFP.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRDochodPFP.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lblRDochodPFP_BeforePrint);
            // 
            // xrLabel14
            // 
            this.xrLabel14.Dpi = 254F;
            this.xrLabel14.LocationFloat = new DevExpress.Utils.PointFloat(63.00003F, 10.00004F);
            this.xrLabel14.Multiline = true;
            this.xrLabel14.Name = "xrLabel14";
            this.xrLabel14.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel14.SizeF = new System.Drawing.SizeF(487.0001F, 40F);
            this.xrLabel14.Text = "w tym dochód pozapłacowy PFP :";
            this.xrLabel14.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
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
            this.lblRKosztyNapis,
            this.lblRZdrowotna_Od_Doch,
            this.lblRZdrowotnaOdDochodowNapis,
            this.lblRChorobowa,
            this.lblRChorobowaNapis,
            this.lblRZdrowotna,
            this.lblRZdrowotnaNapis,
            this.lblREmerytalna,
            this.lblRKoszty,
            this.lblRRentowa,
            this.lblRRentowaNapis});
            this.Detail6.Dpi = 254F;
            this.Detail6.HeightF = 144.0001F;
            this.Detail6.Name = "Detail6";
            // 
            // lblREmerytalnaNapis
            // 
            this.lblREmerytalnaNapis.Dpi = 254F;
            this.lblREmerytalnaNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 10F);
            this.lblREmerytalnaNapis.Multiline = true;
            this.lblREmerytalnaNapis.Name = "lblREmerytalnaNapis";
            this.lblREmerytalnaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblREmerytalnaNapis.SizeF = new System.Drawing.SizeF(453.2292F, 39F);
            this.lblREmerytalnaNapis.Text = "Składka ubezp. emerytalnego  :";
            this.lblREmerytalnaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblREmerytalnaNapis.WordWrap = false;
            this.lblREmerytalnaNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRKosztyNapis
            // 
            this.lblRKosztyNapis.Dpi = 254F;
            this.lblRKosztyNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 105F);
            this.lblRKosztyNapis.Multiline = true;
            this.lblRKosztyNapis.Name = "lblRKosztyNapis";
            this.lblRKosztyNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKosztyNapis.SizeF = new System.Drawing.SizeF(453.2292F, 39F);
            this.lblRKosztyNapis.Text = "Koszty uzyskania  :";
            this.lblRKosztyNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKosztyNapis.WordWrap = false;
            this.lblRKosztyNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRZdrowotna_Od_Doch
            // 
            this.lblRZdrowotna_Od_Doch.Dpi = 254F;
            this.lblRZdrowotna_Od_Doch.LocationFloat = new DevExpress.Utils.PointFloat(1327.687F, 105F);
            this.lblRZdrowotna_Od_Doch.Name = "lblRZdrowotna_Od_Doch";
            this.lblRZdrowotna_Od_Doch.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotna_Od_Doch.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRZdrowotna_Od_Doch.Text = "lblRZdrowotna_Od_Doch";
            this.lblRZdrowotna_Od_Doch.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotna_Od_Doch.WordWrap = false;
            this.lblRZdrowotna_Od_Doch.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRZdrowotnaOdDochodowNapis
            // 
            this.lblRZdrowotnaOdDochodowNapis.Dpi = 254F;
            this.lblRZdrowotnaOdDochodowNapis.LocationFloat = new DevExpress.Utils.PointFloat(769.5834F, 105F);
            this.lblRZdrowotnaOdDochodowNapis.Multiline = true;
            this.lblRZdrowotnaOdDochodowNapis.Name = "lblRZdrowotnaOdDochodowNapis";
            this.lblRZdrowotnaOdDochodowNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotnaOdDochodowNapis.SizeF = new System.Drawing.SizeF(558.1036F, 39.00006F);
            this.lblRZdrowotnaOdDochodowNapis.Text = "Składka ubezp. zdrow. (nieodliczana)  :";
            this.lblRZdrowotnaOdDochodowNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotnaOdDochodowNapis.WordWrap = false;
            this.lblRZdrowotnaOdDochodowNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRChorobowa
            // 
            this.lblRChorobowa.Dpi = 254F;
            this.lblRChorobowa.LocationFloat = new DevExpress.Utils.PointFloat(481.5208F, 58F);
            this.lblRChorobowa.Name = "lblRChorobowa";
            this.lblRChorobowa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRChorobowa.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRChorobowa.Text = "lblRChorobowa";
            this.lblRChorobowa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRChorobowa.WordWrap = false;
            this.lblRChorobowa.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRChorobowaNapis
            // 
            this.lblRChorobowaNapis.Dpi = 254F;
            this.lblRChorobowaNapis.LocationFloat = new DevExpress.Utils.PointFloat(19.00001F, 58F);
            this.lblRChorobowaNapis.Multiline = true;
            this.lblRChorobowaNapis.Name = "lblRChorobowaNapis";
            this.lblRChorobowaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRChorobowaNapis.SizeF = new System.Drawing.SizeF(453.2292F, 39F);
            this.lblRChorobowaNapis.Text = "Składka ubezp. chorobowego  :";
            this.lblRChorobowaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRChorobowaNapis.WordWrap = false;
            this.lblRChorobowaNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRZdrowotna
            // 
            this.lblRZdrowotna.Dpi = 254F;
            this.lblRZdrowotna.LocationFloat = new DevExpress.Utils.PointFloat(1327.687F, 58F);
            this.lblRZdrowotna.Name = "lblRZdrowotna";
            this.lblRZdrowotna.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotna.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRZdrowotna.Text = "lblRZdrowotna";
            this.lblRZdrowotna.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotna.WordWrap = false;
            this.lblRZdrowotna.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRZdrowotnaNapis
            // 
            this.lblRZdrowotnaNapis.Dpi = 254F;
            this.lblRZdrowotnaNapis.LocationFloat = new DevExpress.Utils.PointFloat(772.5833F, 58F);
            this.lblRZdrowotnaNapis.Multiline = true;
            this.lblRZdrowotnaNapis.Name = "lblRZdrowotnaNapis";
            this.lblRZdrowotnaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRZdrowotnaNapis.SizeF = new System.Drawing.SizeF(555.1037F, 39F);
            this.lblRZdrowotnaNapis.Text = "Składka ubezp. zdrow. (odliczana)  :";
            this.lblRZdrowotnaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRZdrowotnaNapis.WordWrap = false;
            this.lblRZdrowotnaNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblREmerytalna
            // 
            this.lblREmerytalna.Dpi = 254F;
            this.lblREmerytalna.LocationFloat = new DevExpress.Utils.PointFloat(484.5208F, 10F);
            this.lblREmerytalna.Name = "lblREmerytalna";
            this.lblREmerytalna.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblREmerytalna.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblREmerytalna.Text = "lblREmerytalna";
            this.lblREmerytalna.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblREmerytalna.WordWrap = false;
            this.lblREmerytalna.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRKoszty
            // 
            this.lblRKoszty.Dpi = 254F;
            this.lblRKoszty.LocationFloat = new DevExpress.Utils.PointFloat(484.5208F, 105F);
            this.lblRKoszty.Name = "lblRKoszty";
            this.lblRKoszty.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRKoszty.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRKoszty.Text = "lblRKoszty";
            this.lblRKoszty.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRKoszty.WordWrap = false;
            this.lblRKoszty.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRRentowa
            // 
            this.lblRRentowa.Dpi = 254F;
            this.lblRRentowa.LocationFloat = new DevExpress.Utils.PointFloat(1327.687F, 10F);
            this.lblRRentowa.Name = "lblRRentowa";
            this.lblRRentowa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRRentowa.SizeF = new System.Drawing.SizeF(254F, 39F);
            this.lblRRentowa.Text = "lblRRentowa";
            this.lblRRentowa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRRentowa.WordWrap = false;
            this.lblRRentowa.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // lblRRentowaNapis
            // 
            this.lblRRentowaNapis.Dpi = 254F;
            this.lblRRentowaNapis.LocationFloat = new DevExpress.Utils.PointFloat(772.5833F, 10F);
            this.lblRRentowaNapis.Multiline = true;
            this.lblRRentowaNapis.Name = "lblRRentowaNapis";
            this.lblRRentowaNapis.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRRentowaNapis.SizeF = new System.Drawing.SizeF(555.1037F, 39F);
            this.lblRRentowaNapis.Text = "Składka ubezp. rentowego  :";
            this.lblRRentowaNapis.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblRRentowaNapis.WordWrap = false;
            this.lblRRentowaNapis.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.lbl_BeforePrint_PokazUkryjEtykiety);
            // 
            // PageFooter
            // 
            this.PageFooter.Dpi = 254F;
            this.PageFooter.HeightF = 13F;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.PageFooter.Visible = false;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrPanel3});
            this.GroupHeader1.Dpi = 254F;
            this.GroupHeader1.HeightF = 167F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.GroupHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrPanel3
            // 
            this.xrPanel3.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblNazwaUmowy});
            this.xrPanel3.Dpi = 254F;
            this.xrPanel3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrPanel3.Name = "xrPanel3";
            this.xrPanel3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrPanel3.SizeF = new System.Drawing.SizeF(1566F, 148F);
            // 
            // lblNazwaUmowy
            // 
            this.lblNazwaUmowy.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_UMOWA_ZLECENIE.NAZWA_UMOWY", "UMOWA {0}")});
            this.lblNazwaUmowy.Dpi = 254F;
            this.lblNazwaUmowy.Font = new System.Drawing.Font("Times New Roman", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNazwaUmowy.LocationFloat = new DevExpress.Utils.PointFloat(5.000018F, 42.00002F);
            this.lblNazwaUmowy.Name = "lblNazwaUmowy";
            this.lblNazwaUmowy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNazwaUmowy.SizeF = new System.Drawing.SizeF(1540F, 63F);
            this.lblNazwaUmowy.StylePriority.UseTextAlignment = false;
            this.lblNazwaUmowy.Text = "lblNazwaUmowy";
            this.lblNazwaUmowy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleCenter;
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
            // rptUmowaZlecenie
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.drRachunek,
            this.PageFooter,
            this.GroupHeader1,
            this.topMarginBand1,
            this.bottomMarginBand1});
            this.DataMember = "RAP_UMOWA_ZLECENIE";
            this.DataSource = this.dsZatrudnienie;
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
            this.PageHeight = 2970;
            this.PageWidth = 2100;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Version = "14.2";
            ((System.ComponentModel.ISupportInitialize)(this.dsZatrudnienie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
