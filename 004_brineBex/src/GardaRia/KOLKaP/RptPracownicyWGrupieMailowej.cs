/*
 * Builds a DevExpress A4 report, laid out in tenths of a millimetre, that prints one row per
 * record of the PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST table in the DsLDAP dataset. Six columns
 * are bound by name: WWW_LOGIN, IMIE, NAZWISKO, STANOWISKO, JEDNOSTKA and Z_FIRMY. A group header
 * carries the column headings, the page header the title, and the page footer a page number, print
 * time and caption. Callers set GrupaMailowa for the title, then hide either whole bands through
 * ExportExcel or single controls through UkryjPodsumowaniaDoExcela.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
    public class RptPracownicyWGrupieMailowej : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRLabel lblTytul;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        /// <summary>
        /// Serves as the report's DataSource. Unless that is replaced, rows must be in the bound
        /// table before the report is built.
        /// </summary>
        private DsLDAP dsLDAP;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowekLogin;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowekImie;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowekNazwisko;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell tcLogin;
        private DevExpress.XtraReports.UI.XRTableCell tcImie;
        private DevExpress.XtraReports.UI.XRTableCell tcNazwisko;
        private DevExpress.XtraReports.UI.XRLabel lblwydrukZProgramy;
        private DevExpress.XtraReports.UI.XRPageInfo xrPageInfo1;
        private DevExpress.XtraReports.UI.XRPageInfo piDataGodzina;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;

        // Przekazywane przez kod

        public string GrupaMailowa
        {
            // Write-only setter that replaces the whole title, including the designer's default
            // text. For example, "X" gives "Pracownicy w grupie\liście mailowej - X".
            set { lblTytul.Text = "Pracownicy w grupie\\liście mailowej - " + value;}
        }

        public RptPracownicyWGrupieMailowej()
        {
            // Must run first, because every other member uses controls created here.
            InitializeComponent();
        }

        /// <summary>
        /// Hides only the controls, so the header and footer bands keep their 146 and 76 heights as
        /// blank space. Passing false shows the controls again.
        /// </summary>
        public void UkryjPodsumowaniaDoExcela(bool ukryj)
        {
            lblTytul.Visible = !ukryj;
            lblwydrukZProgramy.Visible = !ukryj;
            piDataGodzina.Visible = !ukryj;
            xrPageInfo1.Visible = !ukryj;
        }

        private bool exportExcel;
        public bool ExportExcel
        {
            get { return exportExcel; }
            // Hides the header and footer bands entirely, while GroupHeader1 keeps the column
            // headings. The field itself is read only by the getter.
            set { exportExcel = value; PageHeader.Visible = !value; PageFooter.Visible = !value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DevExpress.XtraReports.UI.DetailBand();
            xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            tcLogin = new DevExpress.XtraReports.UI.XRTableCell();
            tcImie = new DevExpress.XtraReports.UI.XRTableCell();
            tcNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell3 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell4 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell6 = new DevExpress.XtraReports.UI.XRTableCell();
            dsLDAP = new DsLDAP();
            PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            lblTytul = new DevExpress.XtraReports.UI.XRLabel();
            PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            piDataGodzina = new DevExpress.XtraReports.UI.XRPageInfo();
            xrPageInfo1 = new DevExpress.XtraReports.UI.XRPageInfo();
            lblwydrukZProgramy = new DevExpress.XtraReports.UI.XRLabel();
            xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            tcNaglowekLogin = new DevExpress.XtraReports.UI.XRTableCell();
            tcNaglowekImie = new DevExpress.XtraReports.UI.XRTableCell();
            tcNaglowekNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell1 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell2 = new DevExpress.XtraReports.UI.XRTableCell();
            xrTableCell5 = new DevExpress.XtraReports.UI.XRTableCell();
            GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dsLDAP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable2 });
            Detail.Dpi = 254F;
            Detail.HeightF = 64F;
            Detail.Name = "Detail";
            Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable2
            // 
            xrTable2.Dpi = 254F;
            xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable2.Name = "xrTable2";
            xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow2 });
            xrTable2.SizeF = new System.Drawing.SizeF(1884F, 64F);
            xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow2
            // 
            xrTableRow2.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { tcLogin, tcImie, tcNazwisko, xrTableCell3, xrTableCell4, xrTableCell6 });
            xrTableRow2.Dpi = 254F;
            xrTableRow2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableRow2.Name = "xrTableRow2";
            xrTableRow2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            xrTableRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableRow2.Weight = 1D;
            // 
            // tcLogin
            // 
            tcLogin.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            tcLogin.Dpi = 254F;
            tcLogin.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[WWW_LOGIN]") });
            tcLogin.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)238) });
            tcLogin.Name = "tcLogin";
            tcLogin.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            tcLogin.Text = "tcLogin";
            tcLogin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            tcLogin.Weight = 0.21609605598854664D;
            // 
            // tcImie
            // 
            tcImie.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            tcImie.Dpi = 254F;
            tcImie.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[IMIE]") });
            tcImie.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)238) });
            tcImie.Name = "tcImie";
            tcImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            tcImie.Text = "tcImie";
            tcImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            tcImie.Weight = 0.1477242730985022D;
            // 
            // tcNazwisko
            // 
            tcNazwisko.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            tcNazwisko.Dpi = 254F;
            tcNazwisko.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[NAZWISKO]") });
            tcNazwisko.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)238) });
            tcNazwisko.Name = "tcNazwisko";
            tcNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            tcNazwisko.Text = "tcNazwisko";
            tcNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            tcNazwisko.Weight = 0.1518488922443106D;
            // 
            // xrTableCell3
            // 
            xrTableCell3.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell3.Dpi = 254F;
            xrTableCell3.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[STANOWISKO]") });
            xrTableCell3.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F);
            xrTableCell3.Name = "xrTableCell3";
            xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrTableCell3.Text = "xrTableCell3";
            xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell3.Weight = 0.20494954297497014D;
            // 
            // xrTableCell4
            // 
            xrTableCell4.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell4.Dpi = 254F;
            xrTableCell4.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[JEDNOSTKA]") });
            xrTableCell4.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F);
            xrTableCell4.Name = "xrTableCell4";
            xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrTableCell4.Text = "xrTableCell4";
            xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableCell4.Weight = 0.19516328135366906D;
            // 
            // xrTableCell6
            // 
            xrTableCell6.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell6.Dpi = 254F;
            xrTableCell6.ExpressionBindings.AddRange(new DevExpress.XtraReports.UI.ExpressionBinding[] { new DevExpress.XtraReports.UI.ExpressionBinding("BeforePrint", "Text", "[Z_FIRMY]") });
            xrTableCell6.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F);
            xrTableCell6.Name = "xrTableCell6";
            xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrTableCell6.StylePriority.UseBorders = false;
            xrTableCell6.StylePriority.UseFont = false;
            xrTableCell6.StylePriority.UsePadding = false;
            xrTableCell6.StylePriority.UseTextAlignment = false;
            xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell6.Weight = 0.08421795434000133D;
            // 
            // dsLDAP
            // 
            dsLDAP.DataSetName = "DsLDAP";
            dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
            dsLDAP.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // PageHeader
            // 
            PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { lblTytul });
            PageHeader.Dpi = 254F;
            PageHeader.HeightF = 146F;
            PageHeader.Name = "PageHeader";
            PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblTytul
            // 
            lblTytul.Dpi = 254F;
            lblTytul.Font = new DevExpress.Drawing.DXFont("Times New Roman", 15.75F, DevExpress.Drawing.DXFontStyle.Bold);
            lblTytul.LocationFloat = new DevExpress.Utils.PointFloat(0F, 42F);
            lblTytul.Name = "lblTytul";
            lblTytul.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            lblTytul.SizeF = new System.Drawing.SizeF(1884F, 64F);
            lblTytul.Text = "Pracownicy w grupie mailowej - ";
            lblTytul.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // PageFooter
            // 
            PageFooter.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { piDataGodzina, xrPageInfo1, lblwydrukZProgramy });
            PageFooter.Dpi = 254F;
            PageFooter.HeightF = 76F;
            PageFooter.Name = "PageFooter";
            PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // piDataGodzina
            // 
            piDataGodzina.Dpi = 254F;
            piDataGodzina.Font = new DevExpress.Drawing.DXFont("Times New Roman", 8.25F);
            piDataGodzina.LocationFloat = new DevExpress.Utils.PointFloat(1291F, 21F);
            piDataGodzina.Name = "piDataGodzina";
            piDataGodzina.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            piDataGodzina.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            piDataGodzina.SizeF = new System.Drawing.SizeF(275F, 43F);
            piDataGodzina.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            piDataGodzina.TextFormatString = "{0:yyyy/MM/dd HH:mm}";
            // 
            // xrPageInfo1
            // 
            xrPageInfo1.Dpi = 254F;
            xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(21F, 21F);
            xrPageInfo1.Name = "xrPageInfo1";
            xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrPageInfo1.SizeF = new System.Drawing.SizeF(191F, 43F);
            xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblwydrukZProgramy
            // 
            lblwydrukZProgramy.Dpi = 254F;
            lblwydrukZProgramy.LocationFloat = new DevExpress.Utils.PointFloat(296F, 21F);
            lblwydrukZProgramy.Name = "lblwydrukZProgramy";
            lblwydrukZProgramy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            lblwydrukZProgramy.SizeF = new System.Drawing.SizeF(953F, 43F);
            lblwydrukZProgramy.Text = "Wydruk z programu BRIBEVIA Kadry Płace";
            lblwydrukZProgramy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrTable1
            // 
            xrTable1.Dpi = 254F;
            xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            xrTable1.Name = "xrTable1";
            xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] { xrTableRow1 });
            xrTable1.SizeF = new System.Drawing.SizeF(1884F, 64F);
            xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow1
            // 
            xrTableRow1.Borders = DevExpress.XtraPrinting.BorderSide.None;
            xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] { tcNaglowekLogin, tcNaglowekImie, tcNaglowekNazwisko, xrTableCell1, xrTableCell2, xrTableCell5 });
            xrTableRow1.Dpi = 254F;
            xrTableRow1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 9.75F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableRow1.Name = "xrTableRow1";
            xrTableRow1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            xrTableRow1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            xrTableRow1.Weight = 1D;
            // 
            // tcNaglowekLogin
            // 
            tcNaglowekLogin.Borders = DevExpress.XtraPrinting.BorderSide.All;
            tcNaglowekLogin.Dpi = 254F;
            tcNaglowekLogin.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)238) });
            tcNaglowekLogin.Name = "tcNaglowekLogin";
            tcNaglowekLogin.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            tcNaglowekLogin.Text = "Login";
            tcNaglowekLogin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            tcNaglowekLogin.Weight = 0.21609605598854664D;
            // 
            // tcNaglowekImie
            // 
            tcNaglowekImie.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            tcNaglowekImie.Dpi = 254F;
            tcNaglowekImie.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)238) });
            tcNaglowekImie.Name = "tcNaglowekImie";
            tcNaglowekImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            tcNaglowekImie.Text = "Imię";
            tcNaglowekImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            tcNaglowekImie.Weight = 0.1477242730985022D;
            // 
            // tcNaglowekNazwisko
            // 
            tcNaglowekNazwisko.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            tcNaglowekNazwisko.Dpi = 254F;
            tcNaglowekNazwisko.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] { new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", (byte)238) });
            tcNaglowekNazwisko.Name = "tcNaglowekNazwisko";
            tcNaglowekNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            tcNaglowekNazwisko.Text = "Nazwisko";
            tcNaglowekNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            tcNaglowekNazwisko.Weight = 0.1518488922443106D;
            // 
            // xrTableCell1
            // 
            xrTableCell1.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell1.Dpi = 254F;
            xrTableCell1.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell1.Name = "xrTableCell1";
            xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrTableCell1.Text = "Stanowisko";
            xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell1.Weight = 0.20494954297497014D;
            // 
            // xrTableCell2
            // 
            xrTableCell2.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell2.Dpi = 254F;
            xrTableCell2.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell2.Name = "xrTableCell2";
            xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrTableCell2.Text = "Jednostka";
            xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell2.Weight = 0.19516328135366906D;
            // 
            // xrTableCell5
            // 
            xrTableCell5.Borders = DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
            xrTableCell5.Dpi = 254F;
            xrTableCell5.Font = new DevExpress.Drawing.DXFont("Times New Roman", 12F, DevExpress.Drawing.DXFontStyle.Bold);
            xrTableCell5.Name = "xrTableCell5";
            xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            xrTableCell5.StylePriority.UseBorders = false;
            xrTableCell5.StylePriority.UseFont = false;
            xrTableCell5.StylePriority.UsePadding = false;
            xrTableCell5.StylePriority.UseTextAlignment = false;
            xrTableCell5.Text = "Z firmy";
            xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            xrTableCell5.Weight = 0.08421795434000133D;
            // 
            // GroupHeader1
            // 
            GroupHeader1.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] { xrTable1 });
            GroupHeader1.Dpi = 254F;
            GroupHeader1.HeightF = 64F;
            GroupHeader1.Name = "GroupHeader1";
            GroupHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            GroupHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand1
            // 
            topMarginBand1.Dpi = 254F;
            topMarginBand1.HeightF = 254F;
            topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            bottomMarginBand1.Dpi = 254F;
            bottomMarginBand1.HeightF = 254F;
            bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // RptPracownicyWGrupieMailowej
            // 
            Bands.AddRange(new DevExpress.XtraReports.UI.Band[] { Detail, PageHeader, PageFooter, GroupHeader1, topMarginBand1, bottomMarginBand1 });
            DataMember = "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST";
            DataSource = dsLDAP;
            Dpi = 254F;
            Margins = new DevExpress.Drawing.DXMargins(100F, 100F, 254F, 254F);
            PageHeight = 2970;
            PageWidth = 2100;
            PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            SnapGridSize = 25F;
            Version = "23.2";
            ((System.ComponentModel.ISupportInitialize)(xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dsLDAP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion
    }
}
