/*
 * Lays out an A4 DevExpress report with one bordered row per record of the
 * PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST table in dsLDAP. The group header holds a heading
 * table whose six cell weights match the detail cells, so the columns line up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraReports.UI;
namespace GardaRia.KOLKaP
{
	public class RptPracownicyWGrupieMailowej : XtraReport
	{
		private DetailBand Detail;

		private PageHeaderBand PageHeader;

		private PageFooterBand PageFooter;

		private XRLabel lblTytul;

		private XRTable xrTable1;

		private XRTableRow xrTableRow1;

		private GroupHeaderBand GroupHeader1;

		private DsLDAP dsLDAP;

		private XRTableCell tcNaglowekLogin;

		private XRTableCell tcNaglowekImie;

		private XRTableCell tcNaglowekNazwisko;

		private XRTable xrTable2;

		private XRTableRow xrTableRow2;

		private XRTableCell tcLogin;

		private XRTableCell tcImie;

		private XRTableCell tcNazwisko;

		private XRLabel lblwydrukZProgramy;

		private XRPageInfo xrPageInfo1;

		private XRPageInfo piDataGodzina;

		private XRTableCell xrTableCell1;

		private XRTableCell xrTableCell2;
		private XRTableCell xrTableCell3;
		private XRTableCell xrTableCell4;

		private XRTableCell xrTableCell6;

		private XRTableCell xrTableCell5;
		private TopMarginBand topMarginBand1;
		private BottomMarginBand bottomMarginBand1;
		private IContainer components = null;

		public string GrupaMailowa
		{
			set
			{
				// Write-only setter; it replaces the whole title, so the designer's default title
				// text never shows once this is set.
				this.lblTytul.Text = "Pracownicy w grupie\\liście mailowej - " + value;
			}
		}
		public RptPracownicyWGrupieMailowej()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Hides the title and all three footer controls, leaving only the heading and data tables.
		/// </summary>
		public void UkryjPodsumowaniaDoExcela(bool ukryj)
		{
			this.lblTytul.Visible = !ukryj;
			this.lblwydrukZProgramy.Visible = !ukryj;
			this.piDataGodzina.Visible = !ukryj;
			this.xrPageInfo1.Visible = !ukryj;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Units are tenths of a millimetre; the tables' 1884 width fits the 1900 left between the
		/// 100 side margins.
		/// </summary>
		private void InitializeComponent()
		{
			this.Detail = new DetailBand();
			this.xrTable2 = new XRTable();
			this.xrTableRow2 = new XRTableRow();
			this.tcLogin = new XRTableCell();
			this.dsLDAP = new DsLDAP();
			this.tcImie = new XRTableCell();
			this.tcNazwisko = new XRTableCell();
			this.xrTableCell3 = new XRTableCell();
			this.xrTableCell4 = new XRTableCell();
			this.PageHeader = new PageHeaderBand();
			this.lblTytul = new XRLabel();
			this.PageFooter = new PageFooterBand();
			this.piDataGodzina = new XRPageInfo();
			this.xrPageInfo1 = new XRPageInfo();
			this.lblwydrukZProgramy = new XRLabel();
			this.xrTable1 = new XRTable();
			this.xrTableRow1 = new XRTableRow();
			this.tcNaglowekLogin = new XRTableCell();
			this.tcNaglowekImie = new XRTableCell();
			this.tcNaglowekNazwisko = new XRTableCell();
			this.xrTableCell1 = new XRTableCell();
			this.xrTableCell2 = new XRTableCell();
			this.GroupHeader1 = new GroupHeaderBand();
			this.topMarginBand1 = new TopMarginBand();
			this.bottomMarginBand1 = new BottomMarginBand();
			this.xrTableCell5 = new XRTableCell();
			this.xrTableCell6 = new XRTableCell();
			((ISupportInitialize)this.xrTable2).BeginInit();
			((ISupportInitialize)this.dsLDAP).BeginInit();
			((ISupportInitialize)this.xrTable1).BeginInit();
			((ISupportInitialize)this).BeginInit();
			this.Detail.Controls.AddRange(new XRControl[]
			{
				this.xrTable2
			});
			this.Detail.Dpi = 254f;
			this.Detail.HeightF = 64f;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTable2.Dpi = 254f;
			this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
			this.xrTable2.Name = "xrTable2";
			this.xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.xrTable2.Rows.AddRange(new XRTableRow[]
			{
				this.xrTableRow2
			});
			this.xrTable2.SizeF = new SizeF(1884f, 64f);
			this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTableRow2.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.xrTableRow2.Cells.AddRange(new XRTableCell[]
			{
				this.tcLogin,
				this.tcImie,
				this.tcNazwisko,
				this.xrTableCell3,
				this.xrTableCell4,
				this.xrTableCell6
			});
			this.xrTableRow2.Dpi = 254f;
			this.xrTableRow2.Font = new Font("Times New Roman", 9.75f, FontStyle.Bold);
			this.xrTableRow2.Name = "xrTableRow2";
			this.xrTableRow2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.xrTableRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTableRow2.Weight = 1.0;
			this.tcLogin.Borders = (DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.tcLogin.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.WWW_LOGIN")
			});
			this.tcLogin.Dpi = 254f;
			this.tcLogin.Font = new Font("Times New Roman", 12f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.tcLogin.Name = "tcLogin";
			this.tcLogin.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.tcLogin.Text = "tcLogin";
			this.tcLogin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcLogin.Weight = 0.21609605598854664;
			this.dsLDAP.DataSetName = "DsLDAP";
			this.dsLDAP.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsLDAP.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			this.tcImie.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.tcImie.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.IMIE")
			});
			this.tcImie.Dpi = 254f;
			this.tcImie.Font = new Font("Times New Roman", 12f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.tcImie.Name = "tcImie";
			this.tcImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.tcImie.Text = "tcImie";
			this.tcImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcImie.Weight = 0.1477242730985022;
			this.tcNazwisko.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.tcNazwisko.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.NAZWISKO")
			});
			this.tcNazwisko.Dpi = 254f;
			this.tcNazwisko.Font = new Font("Times New Roman", 12f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.tcNazwisko.Name = "tcNazwisko";
			this.tcNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.tcNazwisko.Text = "tcNazwisko";
			this.tcNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcNazwisko.Weight = 0.1518488922443106;
			this.xrTableCell3.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.xrTableCell3.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.STANOWISKO")
			});
			this.xrTableCell3.Dpi = 254f;
			this.xrTableCell3.Font = new Font("Times New Roman", 12f);
			this.xrTableCell3.Name = "xrTableCell3";
			this.xrTableCell3.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrTableCell3.Text = "xrTableCell3";
			this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTableCell3.Weight = 0.20494954297497014;
			this.xrTableCell4.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.xrTableCell4.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.JEDNOSTKA")
			});
			this.xrTableCell4.Dpi = 254f;
			this.xrTableCell4.Font = new Font("Times New Roman", 12f);
			this.xrTableCell4.Name = "xrTableCell4";
			this.xrTableCell4.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrTableCell4.Text = "xrTableCell4";
			this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTableCell4.Weight = 0.19516328135366906;
			this.PageHeader.Controls.AddRange(new XRControl[]
			{
				this.lblTytul
			});
			this.PageHeader.Dpi = 254f;
			this.PageHeader.HeightF = 146f;
			this.PageHeader.Name = "PageHeader";
			this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.lblTytul.Dpi = 254f;
			this.lblTytul.Font = new Font("Times New Roman", 15.75f, FontStyle.Bold);
			this.lblTytul.LocationFloat = new DevExpress.Utils.PointFloat(0f, 42f);
			this.lblTytul.Name = "lblTytul";
			this.lblTytul.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.lblTytul.SizeF = new SizeF(1884f, 64f);
			this.lblTytul.Text = "Pracownicy w grupie mailowej - ";
			this.lblTytul.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.PageFooter.Controls.AddRange(new XRControl[]
			{
				this.piDataGodzina,
				this.xrPageInfo1,
				this.lblwydrukZProgramy
			});
			this.PageFooter.Dpi = 254f;
			this.PageFooter.HeightF = 76f;
			this.PageFooter.Name = "PageFooter";
			this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.piDataGodzina.Dpi = 254f;
			this.piDataGodzina.Font = new Font("Times New Roman", 8.25f);
			this.piDataGodzina.Format = "{0:yyyy/MM/dd HH:mm}";
			this.piDataGodzina.LocationFloat = new DevExpress.Utils.PointFloat(1291f, 21f);
			this.piDataGodzina.Name = "piDataGodzina";
			this.piDataGodzina.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.piDataGodzina.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
			this.piDataGodzina.SizeF = new SizeF(275f, 43f);
			this.piDataGodzina.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrPageInfo1.Dpi = 254f;
			this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(21f, 21f);
			this.xrPageInfo1.Name = "xrPageInfo1";
			this.xrPageInfo1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrPageInfo1.SizeF = new SizeF(191f, 43f);
			this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.lblwydrukZProgramy.Dpi = 254f;
			this.lblwydrukZProgramy.LocationFloat = new DevExpress.Utils.PointFloat(296f, 21f);
			this.lblwydrukZProgramy.Name = "lblwydrukZProgramy";
			this.lblwydrukZProgramy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.lblwydrukZProgramy.SizeF = new SizeF(953f, 43f);
			this.lblwydrukZProgramy.Text = "Wydruk z programu INSIGNUM Kadry Płace";
			this.lblwydrukZProgramy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
			this.xrTable1.Dpi = 254f;
			this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0f, 0f);
			this.xrTable1.Name = "xrTable1";
			this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.xrTable1.Rows.AddRange(new XRTableRow[]
			{
				this.xrTableRow1
			});
			this.xrTable1.SizeF = new SizeF(1884f, 64f);
			this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTableRow1.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.xrTableRow1.Cells.AddRange(new XRTableCell[]
			{
				this.tcNaglowekLogin,
				this.tcNaglowekImie,
				this.tcNaglowekNazwisko,
				this.xrTableCell1,
				this.xrTableCell2,
				this.xrTableCell5
			});
			this.xrTableRow1.Dpi = 254f;
			this.xrTableRow1.Font = new Font("Times New Roman", 9.75f, FontStyle.Bold);
			this.xrTableRow1.Name = "xrTableRow1";
			this.xrTableRow1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.xrTableRow1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.xrTableRow1.Weight = 1.0;
			this.tcNaglowekLogin.Borders = DevExpress.XtraPrinting.BorderSide.All;
			this.tcNaglowekLogin.Dpi = 254f;
			this.tcNaglowekLogin.Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.tcNaglowekLogin.Name = "tcNaglowekLogin";
			this.tcNaglowekLogin.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.tcNaglowekLogin.Text = "Login";
			this.tcNaglowekLogin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowekLogin.Weight = 0.21609605598854664;
			this.tcNaglowekImie.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.tcNaglowekImie.Dpi = 254f;
			this.tcNaglowekImie.Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.tcNaglowekImie.Name = "tcNaglowekImie";
			this.tcNaglowekImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.tcNaglowekImie.Text = "Imię";
			this.tcNaglowekImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowekImie.Weight = 0.1477242730985022;
			this.tcNaglowekNazwisko.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.tcNaglowekNazwisko.Dpi = 254f;
			this.tcNaglowekNazwisko.Font = new Font("Times New Roman", 12f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.tcNaglowekNazwisko.Name = "tcNaglowekNazwisko";
			this.tcNaglowekNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.tcNaglowekNazwisko.Text = "Nazwisko";
			this.tcNaglowekNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowekNazwisko.Weight = 0.1518488922443106;
			this.xrTableCell1.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.xrTableCell1.Dpi = 254f;
			this.xrTableCell1.Font = new Font("Times New Roman", 12f, FontStyle.Bold);
			this.xrTableCell1.Name = "xrTableCell1";
			this.xrTableCell1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrTableCell1.Text = "Stanowisko";
			this.xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.xrTableCell1.Weight = 0.20494954297497014;
			this.xrTableCell2.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.xrTableCell2.Dpi = 254f;
			this.xrTableCell2.Font = new Font("Times New Roman", 12f, FontStyle.Bold);
			this.xrTableCell2.Name = "xrTableCell2";
			this.xrTableCell2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrTableCell2.Text = "Jednostka";
			this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.xrTableCell2.Weight = 0.19516328135366906;
			this.GroupHeader1.Controls.AddRange(new XRControl[]
			{
				this.xrTable1
			});
			this.GroupHeader1.Dpi = 254f;
			this.GroupHeader1.HeightF = 64f;
			this.GroupHeader1.Name = "GroupHeader1";
			this.GroupHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254f);
			this.GroupHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.topMarginBand1.Dpi = 254f;
			this.topMarginBand1.HeightF = 254f;
			this.topMarginBand1.Name = "topMarginBand1";
			this.bottomMarginBand1.Dpi = 254f;
			this.bottomMarginBand1.HeightF = 254f;
			this.bottomMarginBand1.Name = "bottomMarginBand1";
			this.xrTableCell5.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.xrTableCell5.Dpi = 254f;
			this.xrTableCell5.Font = new Font("Times New Roman", 12f, FontStyle.Bold);
			this.xrTableCell5.Name = "xrTableCell5";
			this.xrTableCell5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrTableCell5.StylePriority.UseBorders = false;
			this.xrTableCell5.StylePriority.UseFont = false;
			this.xrTableCell5.StylePriority.UsePadding = false;
			this.xrTableCell5.StylePriority.UseTextAlignment = false;
			this.xrTableCell5.Text = "Z firmy";
			this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.xrTableCell5.Weight = 0.08421795434000133;
			this.xrTableCell6.Borders = (DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom);
			this.xrTableCell6.DataBindings.AddRange(new XRBinding[]
			{
				new XRBinding("Text", null, "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST.Z_FIRMY")
			});
			this.xrTableCell6.Dpi = 254f;
			this.xrTableCell6.Font = new Font("Times New Roman", 12f);
			this.xrTableCell6.Name = "xrTableCell6";
			this.xrTableCell6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254f);
			this.xrTableCell6.StylePriority.UseBorders = false;
			this.xrTableCell6.StylePriority.UseFont = false;
			this.xrTableCell6.StylePriority.UsePadding = false;
			this.xrTableCell6.StylePriority.UseTextAlignment = false;
			this.xrTableCell6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.xrTableCell6.Weight = 0.08421795434000133;
			this.Bands.AddRange(new Band[]
			{
				this.Detail,
				this.PageHeader,
				this.PageFooter,
				this.GroupHeader1,
				this.topMarginBand1,
				this.bottomMarginBand1
			});
			this.DataMember = "PRACOWNICY_Z_GRUPY_MAILOWEJ_W_FIRMIE_LIST";
			this.DataSource = this.dsLDAP;
			this.Dpi = 254f;
			this.Margins = new System.Drawing.Printing.Margins(100, 100, 254, 254);
			this.PageHeight = 2970;
			this.PageWidth = 2100;
			this.PaperKind = System.Drawing.Printing.PaperKind.A4;
			this.ReportUnit = ReportUnit.TenthsOfAMillimeter;
			this.Version = "14.1";
			((ISupportInitialize)this.xrTable2).EndInit();
			((ISupportInitialize)this.dsLDAP).EndInit();
			((ISupportInitialize)this.xrTable1).EndInit();
			((ISupportInitialize)this).EndInit();
		}
	}
}
