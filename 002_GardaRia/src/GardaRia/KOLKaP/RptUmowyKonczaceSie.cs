/*
 * Prints an A4 table with one row per record of the RAP_RAPORTY table in a DsUmowyKonczaceSie
 * dataset, showing surname, first name, unit, position, contract type and a yyyy-MM-dd termination
 * date. The page header repeats the matching column titles. Naglowek sets the report title label,
 * and Sortowanie sets the fields that GroupHeader2 groups by, each in ascending order. Row numbers
 * are not bound to data: tcLp_BeforePrint fills them from the licznik counter.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;



namespace GardaRia.KOLKaP
{
    public class RptUmowyKonczaceSie : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRTable tableNaglowki;
        private DevExpress.XtraReports.UI.XRTableRow trNaglowki;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiLp;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiNazwisko;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiImie;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiJednostka;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel lblNaglowek;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
        private DevExpress.XtraReports.UI.XRTable tableDetale;
        private DevExpress.XtraReports.UI.XRTableRow trDetale;
        private DevExpress.XtraReports.UI.XRTableCell tcLp;
        private DevExpress.XtraReports.UI.XRTableCell tcNazwisko;
        private DevExpress.XtraReports.UI.XRTableCell tcImie;
        private DevExpress.XtraReports.UI.XRTableCell tcJednostka;
        private DsUmowyKonczaceSie dsUmowyKonczaceSie;
        private DevExpress.XtraReports.UI.XRTableCell tcStanowisko;
        private DevExpress.XtraReports.UI.XRTableCell tcRodzajUmowy;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiStanowisko;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiRodzajUmowy;
        private DevExpress.XtraReports.UI.XRTableCell tcDataRozwiazaniaUmowy;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiDataRozwiazaniaUmowy;
        /// <summary>
        /// Running row number, used only by tcLp_BeforePrint. It starts at 0, so the first printed
        /// row shows 1.
        /// </summary>
        private int licznik;
        private System.ComponentModel.Container components = null;

        public RptUmowyKonczaceSie()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The title is stored only in lblNaglowek.Text, so the getter returns whatever the label
        /// currently holds.
        /// </summary>
        public string Naglowek
        {
            set { lblNaglowek.Text = value; }
            get { return lblNaglowek.Text; }
        }
        /// <summary>
        /// The getter builds a new list of GroupHeader2's field names. The setter clears them and
        /// adds each item's ToString() as an ascending group field. An empty list removes all
        /// grouping from GroupHeader2.
        /// </summary>
        public System.Collections.ArrayList Sortowanie
        {
            get
            {
                System.Collections.ArrayList ret = new System.Collections.ArrayList();

                for (int i = 0; i < GroupHeader2.GroupFields.Count; i++) ret.Add(GroupHeader2.GroupFields[i].FieldName);

                return ret;
            }
            set
            {
                GroupHeader2.GroupFields.Clear();

                for (int i = 0; i < value.Count; i++) GroupHeader2.GroupFields.Add(new DevExpress.XtraReports.UI.GroupField(value[i].ToString(), DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending));
            }
        }
        /// <summary>
        /// The counter is incremented before the sender check, so it advances even when the sender
        /// is not a table cell.
        /// </summary>
        private void tcLp_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            licznik++;
            if (sender as XRTableCell != null) (sender as XRTableCell).Text = licznik.ToString();
        }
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
        /// Column widths 84 + 5×264 + 184 = 1588 fill both tables. The printable width is 2101 −
        /// 2×254 = 1593 tenths of a millimetre, so the tables fit. Header and detail cells share x
        /// offsets, so change both together.
        /// </summary>
        private void InitializeComponent()
        {
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.tableDetale = new DevExpress.XtraReports.UI.XRTable();
            this.trDetale = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcLp = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
            this.dsUmowyKonczaceSie = new GardaRia.KOLKaP.DsUmowyKonczaceSie();
            this.tcImie = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcJednostka = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcStanowisko = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcRodzajUmowy = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcDataRozwiazaniaUmowy = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.tableNaglowki = new DevExpress.XtraReports.UI.XRTable();
            this.trNaglowki = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcNaglowkiLp = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNaglowkiNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNaglowkiImie = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNaglowkiJednostka = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNaglowkiStanowisko = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNaglowkiRodzajUmowy = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNaglowkiDataRozwiazaniaUmowy = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.lblNaglowek = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.GroupHeader2 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            ((System.ComponentModel.ISupportInitialize)(this.tableDetale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUmowyKonczaceSie)).BeginInit();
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
            // 
            // tableDetale
            // 
            this.tableDetale.Dpi = 254F;
            this.tableDetale.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableDetale.Name = "tableDetale";
            this.tableDetale.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.trDetale});
            this.tableDetale.SizeF = new System.Drawing.SizeF(1588F, 64F);
            // 
            // trDetale
            // 
            this.trDetale.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcLp,
            this.tcNazwisko,
            this.tcImie,
            this.tcJednostka,
            this.tcStanowisko,
            this.tcRodzajUmowy,
            this.tcDataRozwiazaniaUmowy});
            this.trDetale.Dpi = 254F;
            this.trDetale.Name = "trDetale";
            this.trDetale.ParentStyleUsing.UseBorders = false;
            this.trDetale.SizeF = new System.Drawing.SizeF(1588F, 64F);
            // 
            // tcLp
            // 
            this.tcLp.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcLp.Dpi = 254F;
            this.tcLp.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tcLp.Name = "tcLp";
            this.tcLp.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcLp.ParentStyleUsing.UseBorders = false;
            this.tcLp.SizeF = new System.Drawing.SizeF(84F, 64F);
            this.tcLp.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.tcLp_BeforePrint);
            // 
            // tcNazwisko
            // 
            this.tcNazwisko.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNazwisko.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.dsUmowyKonczaceSie, "RAP_RAPORTY.NAZWISKO")});
            this.tcNazwisko.Dpi = 254F;
            this.tcNazwisko.LocationFloat = new DevExpress.Utils.PointFloat(84F, 0F);
            this.tcNazwisko.Name = "tcNazwisko";
            this.tcNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNazwisko.ParentStyleUsing.UseBorders = false;
            this.tcNazwisko.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcNazwisko.Text = "tcNazwisko";
            // 
            // dsUmowyKonczaceSie
            // 
            this.dsUmowyKonczaceSie.DataSetName = "DsUmowyKonczaceSie";
            this.dsUmowyKonczaceSie.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsUmowyKonczaceSie.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tcImie
            // 
            this.tcImie.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcImie.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.dsUmowyKonczaceSie, "RAP_RAPORTY.IMIE")});
            this.tcImie.Dpi = 254F;
            this.tcImie.LocationFloat = new DevExpress.Utils.PointFloat(348F, 0F);
            this.tcImie.Name = "tcImie";
            this.tcImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcImie.ParentStyleUsing.UseBorders = false;
            this.tcImie.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcImie.Text = "tcImie";
            // 
            // tcJednostka
            // 
            this.tcJednostka.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcJednostka.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.dsUmowyKonczaceSie, "RAP_RAPORTY.JEDNOSTKA")});
            this.tcJednostka.Dpi = 254F;
            this.tcJednostka.LocationFloat = new DevExpress.Utils.PointFloat(612F, 0F);
            this.tcJednostka.Name = "tcJednostka";
            this.tcJednostka.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcJednostka.ParentStyleUsing.UseBorders = false;
            this.tcJednostka.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcJednostka.Text = "tcJednostka";
            // 
            // tcStanowisko
            // 
            this.tcStanowisko.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcStanowisko.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.dsUmowyKonczaceSie, "RAP_RAPORTY.STANOWISKO")});
            this.tcStanowisko.Dpi = 254F;
            this.tcStanowisko.LocationFloat = new DevExpress.Utils.PointFloat(876F, 0F);
            this.tcStanowisko.Name = "tcStanowisko";
            this.tcStanowisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcStanowisko.ParentStyleUsing.UseBorders = false;
            this.tcStanowisko.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcStanowisko.Text = "tcStanowisko";
            // 
            // tcRodzajUmowy
            // 
            this.tcRodzajUmowy.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcRodzajUmowy.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.dsUmowyKonczaceSie, "RAP_RAPORTY.RODZAJ_UMOWY")});
            this.tcRodzajUmowy.Dpi = 254F;
            this.tcRodzajUmowy.LocationFloat = new DevExpress.Utils.PointFloat(1140F, 0F);
            this.tcRodzajUmowy.Name = "tcRodzajUmowy";
            this.tcRodzajUmowy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcRodzajUmowy.ParentStyleUsing.UseBorders = false;
            this.tcRodzajUmowy.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcRodzajUmowy.Text = "tcRodzajUmowy";
            // 
            // tcDataRozwiazaniaUmowy
            // 
            this.tcDataRozwiazaniaUmowy.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcDataRozwiazaniaUmowy.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", this.dsUmowyKonczaceSie, "RAP_RAPORTY.DATA_ROZWIAZANIA", "{0:yyyy-MM-dd}")});
            this.tcDataRozwiazaniaUmowy.Dpi = 254F;
            this.tcDataRozwiazaniaUmowy.LocationFloat = new DevExpress.Utils.PointFloat(1404F, 0F);
            this.tcDataRozwiazaniaUmowy.Name = "tcDataRozwiazaniaUmowy";
            this.tcDataRozwiazaniaUmowy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcDataRozwiazaniaUmowy.ParentStyleUsing.UseBorders = false;
            this.tcDataRozwiazaniaUmowy.SizeF = new System.Drawing.SizeF(184F, 64F);
            this.tcDataRozwiazaniaUmowy.Text = "tcDataRozwiazaniaUmowy";
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.tableNaglowki});
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 64F;
            this.PageHeader.Name = "PageHeader";
            // 
            // tableNaglowki
            // 
            this.tableNaglowki.Dpi = 254F;
            this.tableNaglowki.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tableNaglowki.Name = "tableNaglowki";
            this.tableNaglowki.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.trNaglowki});
            this.tableNaglowki.SizeF = new System.Drawing.SizeF(1588F, 64F);
            // 
            // trNaglowki
            // 
            this.trNaglowki.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcNaglowkiLp,
            this.tcNaglowkiNazwisko,
            this.tcNaglowkiImie,
            this.tcNaglowkiJednostka,
            this.tcNaglowkiStanowisko,
            this.tcNaglowkiRodzajUmowy,
            this.tcNaglowkiDataRozwiazaniaUmowy});
            this.trNaglowki.Dpi = 254F;
            this.trNaglowki.Name = "trNaglowki";
            this.trNaglowki.ParentStyleUsing.UseBorders = false;
            this.trNaglowki.SizeF = new System.Drawing.SizeF(1588F, 64F);
            // 
            // tcNaglowkiLp
            // 
            this.tcNaglowkiLp.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNaglowkiLp.Dpi = 254F;
            this.tcNaglowkiLp.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.tcNaglowkiLp.Name = "tcNaglowkiLp";
            this.tcNaglowkiLp.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiLp.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiLp.SizeF = new System.Drawing.SizeF(84F, 64F);
            this.tcNaglowkiLp.Text = "Lp.";
            this.tcNaglowkiLp.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // tcNaglowkiNazwisko
            // 
            this.tcNaglowkiNazwisko.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNaglowkiNazwisko.Dpi = 254F;
            this.tcNaglowkiNazwisko.LocationFloat = new DevExpress.Utils.PointFloat(84F, 0F);
            this.tcNaglowkiNazwisko.Name = "tcNaglowkiNazwisko";
            this.tcNaglowkiNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiNazwisko.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiNazwisko.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcNaglowkiNazwisko.Text = "Nazwisko";
            this.tcNaglowkiNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // tcNaglowkiImie
            // 
            this.tcNaglowkiImie.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNaglowkiImie.Dpi = 254F;
            this.tcNaglowkiImie.LocationFloat = new DevExpress.Utils.PointFloat(348F, 0F);
            this.tcNaglowkiImie.Name = "tcNaglowkiImie";
            this.tcNaglowkiImie.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiImie.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiImie.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcNaglowkiImie.Text = "Imię";
            this.tcNaglowkiImie.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // tcNaglowkiJednostka
            // 
            this.tcNaglowkiJednostka.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNaglowkiJednostka.Dpi = 254F;
            this.tcNaglowkiJednostka.LocationFloat = new DevExpress.Utils.PointFloat(612F, 0F);
            this.tcNaglowkiJednostka.Name = "tcNaglowkiJednostka";
            this.tcNaglowkiJednostka.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiJednostka.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiJednostka.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcNaglowkiJednostka.Text = "Jednostka";
            this.tcNaglowkiJednostka.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // tcNaglowkiStanowisko
            // 
            this.tcNaglowkiStanowisko.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNaglowkiStanowisko.Dpi = 254F;
            this.tcNaglowkiStanowisko.LocationFloat = new DevExpress.Utils.PointFloat(876F, 0F);
            this.tcNaglowkiStanowisko.Name = "tcNaglowkiStanowisko";
            this.tcNaglowkiStanowisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiStanowisko.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiStanowisko.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcNaglowkiStanowisko.Text = "Stanowisko";
            this.tcNaglowkiStanowisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // tcNaglowkiRodzajUmowy
            // 
            this.tcNaglowkiRodzajUmowy.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNaglowkiRodzajUmowy.Dpi = 254F;
            this.tcNaglowkiRodzajUmowy.LocationFloat = new DevExpress.Utils.PointFloat(1140F, 0F);
            this.tcNaglowkiRodzajUmowy.Multiline = true;
            this.tcNaglowkiRodzajUmowy.Name = "tcNaglowkiRodzajUmowy";
            this.tcNaglowkiRodzajUmowy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiRodzajUmowy.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiRodzajUmowy.SizeF = new System.Drawing.SizeF(264F, 64F);
            this.tcNaglowkiRodzajUmowy.Text = "Rodzaj umowy";
            this.tcNaglowkiRodzajUmowy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // tcNaglowkiDataRozwiazaniaUmowy
            // 
            this.tcNaglowkiDataRozwiazaniaUmowy.Borders = DevExpress.XtraPrinting.BorderSide.All;
            this.tcNaglowkiDataRozwiazaniaUmowy.Dpi = 254F;
            this.tcNaglowkiDataRozwiazaniaUmowy.LocationFloat = new DevExpress.Utils.PointFloat(1404F, 0F);
            this.tcNaglowkiDataRozwiazaniaUmowy.Multiline = true;
            this.tcNaglowkiDataRozwiazaniaUmowy.Name = "tcNaglowkiDataRozwiazaniaUmowy";
            this.tcNaglowkiDataRozwiazaniaUmowy.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNaglowkiDataRozwiazaniaUmowy.ParentStyleUsing.UseBorders = false;
            this.tcNaglowkiDataRozwiazaniaUmowy.SizeF = new System.Drawing.SizeF(184F, 64F);
            this.tcNaglowkiDataRozwiazaniaUmowy.Text = "Data rozwiązania umowy";
            this.tcNaglowkiDataRozwiazaniaUmowy.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // PageFooter
            // 
            this.PageFooter.Dpi = 254F;
            this.PageFooter.HeightF = 76F;
            this.PageFooter.Name = "PageFooter";
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblNaglowek});
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 77F;
            this.ReportHeader.Name = "ReportHeader";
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
            // 
            // GroupHeader2
            // 
            this.GroupHeader2.Dpi = 254F;
            this.GroupHeader2.HeightF = 0F;
            this.GroupHeader2.Level = 1;
            this.GroupHeader2.Name = "GroupHeader2";
            // 
            // RptUmowyKonczaceSie
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter,
            this.ReportHeader,
            this.GroupHeader1,
            this.GroupHeader2});
            this.DataMember = "RAP_RAPORTY";
            this.DataSource = this.dsUmowyKonczaceSie;
            this.Dpi = 254F;
            this.ExportOptions.Pdf.NeverEmbeddedFonts = "";
            this.Margins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
            this.PageHeight = 2969;
            this.PageWidth = 2101;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            ((System.ComponentModel.ISupportInitialize)(this.tableDetale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUmowyKonczaceSie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableNaglowki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
