using System.Drawing;

namespace GardaRia.KOLKaP
{
	partial class RptBadaniaLekarskie
	{
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
		DevExpress.XtraReports.UI.XRLabel lblNaglowek;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.tableDetale = new DevExpress.XtraReports.UI.XRTable();
			this.trDetale = new DevExpress.XtraReports.UI.XRTableRow();
			this.tcLp = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcImie = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcJednostka = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcMiejsceUrodzenia = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNazwa = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcDataUrodzenia = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcDataWykonania = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcDataWaznosci = new DevExpress.XtraReports.UI.XRTableCell();
			this.dsBadaniaLekarskie = new GardaRia.KOLKaP.DsBadaniaLekarskie();
			this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
			this.tableNaglowki = new DevExpress.XtraReports.UI.XRTable();
			this.trNaglowki = new DevExpress.XtraReports.UI.XRTableRow();
			this.tcNaglowkiLp = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiImie = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiJednostka = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiMiejsceUrodzenia = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiNazwa = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiDataUrodzenia = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcNaglowkiDataWykonania = new DevExpress.XtraReports.UI.XRTableCell();
			this.tcnaglowkiDataWaznosci = new DevExpress.XtraReports.UI.XRTableCell();
			this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
			this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
			this.lblNaglowek = new DevExpress.XtraReports.UI.XRLabel();
			this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
			this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
			this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
			((System.ComponentModel.ISupportInitialize)(this.tableDetale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableNaglowki)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableDetale});
			this.Detail.Dpi = 254F;
			this.Detail.HeightF = 64F;
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// tableDetale
			// 
			this.tableDetale.Dpi = 254F;
			this.tableDetale.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			this.tableDetale.Name = "tableDetale";
			this.tableDetale.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.tableDetale.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.trDetale});
			this.tableDetale.SizeF = new System.Drawing.SizeF(1588F, 64F);
			this.tableDetale.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// trDetale
			// 
			this.trDetale.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.trDetale.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcLp,
            this.tcNazwisko,
            this.tcImie,
            this.tcJednostka,
            this.tcMiejsceUrodzenia,
            this.tcNazwa,
            this.tcDataUrodzenia,
            this.tcDataWykonania,
            this.tcDataWaznosci});
			this.trDetale.Dpi = 254F;
			this.trDetale.Name = "trDetale";
			this.trDetale.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.trDetale.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.trDetale.Weight = 1D;
			// 
			// tcLp
			// 
			this.tcLp.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcLp.Dpi = 254F;
			this.tcLp.Name = "tcLp";
			this.tcLp.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcLp.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcLp.Weight = 0.053526448362720409D;
			this.tcLp.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.tcLp_BeforePrint);
			// 
			// tcNazwisko
			// 
			this.tcNazwisko.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNazwisko.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.NAZWISKO")});
			this.tcNazwisko.Dpi = 254F;
			this.tcNazwisko.Name = "tcNazwisko";
			this.tcNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNazwisko.Text = "tcNazwisko";
			this.tcNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcNazwisko.Weight = 0.11964735516372796D;
			// 
			// tcImie
			// 
			this.tcImie.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcImie.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.IMIE")});
			this.tcImie.Dpi = 254F;
			this.tcImie.Name = "tcImie";
			this.tcImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcImie.Text = "tcImie";
			this.tcImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcImie.Weight = 0.11964735516372796D;
			// 
			// tcJednostka
			// 
			this.tcJednostka.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcJednostka.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.JEDNOSTKA")});
			this.tcJednostka.Dpi = 254F;
			this.tcJednostka.Name = "tcJednostka";
			this.tcJednostka.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcJednostka.Text = "tcJednostka";
			this.tcJednostka.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcJednostka.Weight = 0.11964735516372796D;
			// 
			// tcMiejsceUrodzenia
			// 
			this.tcMiejsceUrodzenia.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcMiejsceUrodzenia.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.STANOWISKO")});
			this.tcMiejsceUrodzenia.Dpi = 254F;
			this.tcMiejsceUrodzenia.Name = "tcMiejsceUrodzenia";
			this.tcMiejsceUrodzenia.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcMiejsceUrodzenia.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcMiejsceUrodzenia.Weight = 0.14672544080604533D;
			// 
			// tcNazwa
			// 
			this.tcNazwa.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNazwa.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.NAZWA")});
			this.tcNazwa.Dpi = 254F;
			this.tcNazwa.Name = "tcNazwa";
			this.tcNazwa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNazwa.Text = "tcNazwa";
			this.tcNazwa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcNazwa.Weight = 0.10075566750629723D;
			// 
			// tcDataUrodzenia
			// 
			this.tcDataUrodzenia.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcDataUrodzenia.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.DATA_URODZENIA", "{0:yyyy-MM-dd}")});
			this.tcDataUrodzenia.Dpi = 254F;
			this.tcDataUrodzenia.Name = "tcDataUrodzenia";
			this.tcDataUrodzenia.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcDataUrodzenia.Text = "tcDataUrodzenia";
			this.tcDataUrodzenia.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcDataUrodzenia.Weight = 0.11335012594458438D;
			// 
			// tcDataWykonania
			// 
			this.tcDataWykonania.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcDataWykonania.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.BADANIA_OD", "{0:yyyy-MM-dd}")});
			this.tcDataWykonania.Dpi = 254F;
			this.tcDataWykonania.Name = "tcDataWykonania";
			this.tcDataWykonania.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcDataWykonania.Text = "tcDataWykonania";
			this.tcDataWykonania.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcDataWykonania.Weight = 0.11335012594458438D;
			// 
			// tcDataWaznosci
			// 
			this.tcDataWaznosci.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcDataWaznosci.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "RAP_RAPORTY.BADANIA_DO", "{0:yyyy-MM-dd}")});
			this.tcDataWaznosci.Dpi = 254F;
			this.tcDataWaznosci.Name = "tcDataWaznosci";
			this.tcDataWaznosci.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcDataWaznosci.Text = "tcDataWaznosci";
			this.tcDataWaznosci.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.tcDataWaznosci.Weight = 0.11335012594458438D;
			// 
			// dsBadaniaLekarskie
			// 
			this.dsBadaniaLekarskie.DataSetName = "DsBadaniaLekarskie";
			this.dsBadaniaLekarskie.Locale = new System.Globalization.CultureInfo("en-US");
			this.dsBadaniaLekarskie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// PageHeader
			// 
			this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableNaglowki});
			this.PageHeader.Dpi = 254F;
			this.PageHeader.HeightF = 64F;
			this.PageHeader.Name = "PageHeader";
			this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// tableNaglowki
			// 
			this.tableNaglowki.Dpi = 254F;
			this.tableNaglowki.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			this.tableNaglowki.Name = "tableNaglowki";
			this.tableNaglowki.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.tableNaglowki.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.trNaglowki});
			this.tableNaglowki.SizeF = new System.Drawing.SizeF(1588F, 64F);
			this.tableNaglowki.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// trNaglowki
			// 
			this.trNaglowki.Borders = DevExpress.XtraPrinting.BorderSide.None;
			this.trNaglowki.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcNaglowkiLp,
            this.tcNaglowkiNazwisko,
            this.tcNaglowkiImie,
            this.tcNaglowkiJednostka,
            this.tcNaglowkiMiejsceUrodzenia,
            this.tcNaglowkiNazwa,
            this.tcNaglowkiDataUrodzenia,
            this.tcNaglowkiDataWykonania,
            this.tcnaglowkiDataWaznosci});
			this.trNaglowki.Dpi = 254F;
			this.trNaglowki.Name = "trNaglowki";
			this.trNaglowki.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.trNaglowki.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			this.trNaglowki.Weight = 1D;
			// 
			// tcNaglowkiLp
			// 
			this.tcNaglowkiLp.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiLp.Dpi = 254F;
			this.tcNaglowkiLp.Name = "tcNaglowkiLp";
			this.tcNaglowkiLp.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiLp.Text = "Lp.";
			this.tcNaglowkiLp.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiLp.Weight = 0.053526448362720409D;
			// 
			// tcNaglowkiNazwisko
			// 
			this.tcNaglowkiNazwisko.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiNazwisko.Dpi = 254F;
			this.tcNaglowkiNazwisko.Name = "tcNaglowkiNazwisko";
			this.tcNaglowkiNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiNazwisko.Text = "Nazwisko";
			this.tcNaglowkiNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiNazwisko.Weight = 0.11964735516372796D;
			// 
			// tcNaglowkiImie
			// 
			this.tcNaglowkiImie.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiImie.Dpi = 254F;
			this.tcNaglowkiImie.Name = "tcNaglowkiImie";
			this.tcNaglowkiImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiImie.Text = "Imię";
			this.tcNaglowkiImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiImie.Weight = 0.11964735516372796D;
			// 
			// tcNaglowkiJednostka
			// 
			this.tcNaglowkiJednostka.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiJednostka.Dpi = 254F;
			this.tcNaglowkiJednostka.Name = "tcNaglowkiJednostka";
			this.tcNaglowkiJednostka.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiJednostka.Text = "Jednostka";
			this.tcNaglowkiJednostka.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiJednostka.Weight = 0.11964735516372796D;
			// 
			// tcNaglowkiMiejsceUrodzenia
			// 
			this.tcNaglowkiMiejsceUrodzenia.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiMiejsceUrodzenia.Dpi = 254F;
			this.tcNaglowkiMiejsceUrodzenia.Multiline = true;
			this.tcNaglowkiMiejsceUrodzenia.Name = "tcNaglowkiMiejsceUrodzenia";
			this.tcNaglowkiMiejsceUrodzenia.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiMiejsceUrodzenia.Text = "Stanowisko";
			this.tcNaglowkiMiejsceUrodzenia.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiMiejsceUrodzenia.Weight = 0.14672544080604533D;
			// 
			// tcNaglowkiNazwa
			// 
			this.tcNaglowkiNazwa.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiNazwa.Dpi = 254F;
			this.tcNaglowkiNazwa.Name = "tcNaglowkiNazwa";
			this.tcNaglowkiNazwa.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiNazwa.Text = "Nazwa";
			this.tcNaglowkiNazwa.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiNazwa.Weight = 0.10075566750629723D;
			// 
			// tcNaglowkiDataUrodzenia
			// 
			this.tcNaglowkiDataUrodzenia.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiDataUrodzenia.Dpi = 254F;
			this.tcNaglowkiDataUrodzenia.Multiline = true;
			this.tcNaglowkiDataUrodzenia.Name = "tcNaglowkiDataUrodzenia";
			this.tcNaglowkiDataUrodzenia.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiDataUrodzenia.Text = "Data urodzenia";
			this.tcNaglowkiDataUrodzenia.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiDataUrodzenia.Weight = 0.11335012594458438D;
			// 
			// tcNaglowkiDataWykonania
			// 
			this.tcNaglowkiDataWykonania.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
			this.tcNaglowkiDataWykonania.Dpi = 254F;
			this.tcNaglowkiDataWykonania.Multiline = true;
			this.tcNaglowkiDataWykonania.Name = "tcNaglowkiDataWykonania";
			this.tcNaglowkiDataWykonania.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcNaglowkiDataWykonania.Text = "Data wykonania badań lekarskich";
			this.tcNaglowkiDataWykonania.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcNaglowkiDataWykonania.Weight = 0.11335012594458438D;
			// 
			// tcnaglowkiDataWaznosci
			// 
			this.tcnaglowkiDataWaznosci.Borders = DevExpress.XtraPrinting.BorderSide.All;
			this.tcnaglowkiDataWaznosci.Dpi = 254F;
			this.tcnaglowkiDataWaznosci.Multiline = true;
			this.tcnaglowkiDataWaznosci.Name = "tcnaglowkiDataWaznosci";
			this.tcnaglowkiDataWaznosci.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.tcnaglowkiDataWaznosci.Text = "Data ważności badań lekarskich";
			this.tcnaglowkiDataWaznosci.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			this.tcnaglowkiDataWaznosci.Weight = 0.11335012594458438D;
			// 
			// PageFooter
			// 
			this.PageFooter.Dpi = 254F;
			this.PageFooter.HeightF = 77F;
			this.PageFooter.Name = "PageFooter";
			this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// ReportHeader
			// 
			this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblNaglowek});
			this.ReportHeader.Dpi = 254F;
			this.ReportHeader.HeightF = 77F;
			this.ReportHeader.Name = "ReportHeader";
			this.ReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.ReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// lblNaglowek
			// 
			this.lblNaglowek.Dpi = 254F;
			this.lblNaglowek.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
			this.lblNaglowek.Multiline = true;
			this.lblNaglowek.Name = "lblNaglowek";
			this.lblNaglowek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
			this.lblNaglowek.SizeF = new System.Drawing.SizeF(1588F, 64F);
			this.lblNaglowek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
			// 
			// GroupHeader1
			// 
			this.GroupHeader1.Dpi = 254F;
			this.GroupHeader1.HeightF = 0F;
			this.GroupHeader1.Name = "GroupHeader1";
			this.GroupHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.GroupHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
			// 
			// GroupHeader2
			// 
			this.GroupHeader2.Dpi = 254F;
			this.GroupHeader2.HeightF = 0F;
			this.GroupHeader2.Level = 1;
			this.GroupHeader2.Name = "GroupHeader2";
			this.GroupHeader2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
			this.GroupHeader2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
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
			// RptBadaniaLekarskie
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter,
            this.ReportHeader,
            this.GroupHeader1,
            this.GroupHeader2,
            this.topMarginBand1,
            this.bottomMarginBand1});
			this.DataMember = "RAP_RAPORTY";
			this.DataSource = this.dsBadaniaLekarskie;
			this.Dpi = 254F;
			this.Margins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
			this.PageHeight = 2970;
			this.PageWidth = 2100;
			this.PaperKind = System.Drawing.Printing.PaperKind.A4;
			this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
			this.Version = "14.2";
			((System.ComponentModel.ISupportInitialize)(this.tableDetale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dsBadaniaLekarskie)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableNaglowki)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion
	}
}
