namespace GalleLio.KOLKaP.Place.FormsUzytkowe
{
    partial class RptORDZU_3
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader;
        private DevExpress.XtraReports.UI.XRPictureBox pbORDZU;
        private DevExpress.XtraReports.UI.XRLabel lbl1;
        private DevExpress.XtraReports.UI.XRLabel lbl2;
        private DevExpress.XtraReports.UI.XRLabel lbl5;
        private DevExpress.XtraReports.UI.XRLabel lbl6;
        private DevExpress.XtraReports.UI.XRLabel lbl7;
        private DevExpress.XtraReports.UI.XRLabel lbl8;
        private DevExpress.XtraReports.UI.XRLabel lbl9;
        private DevExpress.XtraReports.UI.XRLabel lbl10;
        private DevExpress.XtraReports.UI.XRLabel lbl12;
        private DevExpress.XtraReports.UI.XRLabel lbl11;
        private DevExpress.XtraReports.UI.XRLabel lbl13;
        private DevExpress.XtraReports.UI.XRLine linePesel;
        private DevExpress.XtraReports.UI.XRLine lineNip;
        private DevExpress.XtraReports.UI.XRLine linePesel2;
        private DevExpress.XtraReports.UI.XRLine lineNip2;
        private Forms.DsPity dsPity;



        #region Component Designer generated code
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptORDZU_3));
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.GroupHeader = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.lbl1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl2 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl5 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl6 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl7 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl8 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl9 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl10 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl12 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl11 = new DevExpress.XtraReports.UI.XRLabel();
            this.lbl13 = new DevExpress.XtraReports.UI.XRLabel();
            this.linePesel = new DevExpress.XtraReports.UI.XRLine();
            this.lineNip = new DevExpress.XtraReports.UI.XRLine();
            this.linePesel2 = new DevExpress.XtraReports.UI.XRLine();
            this.lineNip2 = new DevExpress.XtraReports.UI.XRLine();
            this.pbORDZU = new DevExpress.XtraReports.UI.XRPictureBox();
            this.dsPity = new GalleLio.KOLKaP.Place.Forms.DsPity();
            ((System.ComponentModel.ISupportInitialize)(this.dsPity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 0F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 100F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 100F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader
            // 
            this.GroupHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lbl1,
            this.lbl2,
            this.lbl5,
            this.lbl6,
            this.lbl7,
            this.lbl8,
            this.lbl9,
            this.lbl10,
            this.lbl12,
            this.lbl11,
            this.lbl13,
            this.linePesel,
            this.lineNip,
            this.linePesel2,
            this.lineNip2,
            this.pbORDZU});
            this.GroupHeader.Dpi = 254F;
            this.GroupHeader.HeightF = 2767F;
            this.GroupHeader.Name = "GroupHeader";
            // 
            // lbl1
            // 
            this.lbl1.CanGrow = false;
            this.lbl1.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl1.Font = new DevExpress.Drawing.DXFont("Courier New", 12.15F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl1.LocationFloat = new DevExpress.Utils.PointFloat(260.5F, 77.06248F);
            this.lbl1.Name = "lbl1";
            this.lbl1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl1.SizeF = new System.Drawing.SizeF(572F, 64F);
            this.lbl1.StylePriority.UseFont = false;
            this.lbl1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // lbl2
            // 
            this.lbl2.CanGrow = false;
            this.lbl2.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl2.Font = new DevExpress.Drawing.DXFont("Courier New", 12.15F, DevExpress.Drawing.DXFontStyle.Bold, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl2.LocationFloat = new DevExpress.Utils.PointFloat(260.5F, 161.0625F);
            this.lbl2.Name = "lbl2";
            this.lbl2.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl2.SizeF = new System.Drawing.SizeF(572F, 64F);
            this.lbl2.StylePriority.UseFont = false;
            this.lbl2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // lbl5
            // 
            this.lbl5.CanGrow = false;
            this.lbl5.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl5.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl5.LocationFloat = new DevExpress.Utils.PointFloat(119.7292F, 660.0417F);
            this.lbl5.Name = "lbl5";
            this.lbl5.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl5.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl5.Text = "1234567890123456789012345678901234567890";
            this.lbl5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl6
            // 
            this.lbl6.CanGrow = false;
            this.lbl6.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl6.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl6.LocationFloat = new DevExpress.Utils.PointFloat(1008.729F, 660.0417F);
            this.lbl6.Name = "lbl6";
            this.lbl6.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl6.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl6.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl7
            // 
            this.lbl7.CanGrow = false;
            this.lbl7.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl7.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl7.LocationFloat = new DevExpress.Utils.PointFloat(119.7292F, 747.9792F);
            this.lbl7.Name = "lbl7";
            this.lbl7.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl7.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl7.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl8
            // 
            this.lbl8.CanGrow = false;
            this.lbl8.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl8.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl8.LocationFloat = new DevExpress.Utils.PointFloat(1008.729F, 747.9792F);
            this.lbl8.Name = "lbl8";
            this.lbl8.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl8.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl9
            // 
            this.lbl9.CanGrow = false;
            this.lbl9.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl9.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl9.LocationFloat = new DevExpress.Utils.PointFloat(119.7292F, 912.9791F);
            this.lbl9.Name = "lbl9";
            this.lbl9.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl9.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl9.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl10
            // 
            this.lbl10.CanGrow = false;
            this.lbl10.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl10.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl10.LocationFloat = new DevExpress.Utils.PointFloat(1008.729F, 912.9791F);
            this.lbl10.Name = "lbl10";
            this.lbl10.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl10.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl10.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleJustify;
            // 
            // lbl12
            // 
            this.lbl12.CanGrow = false;
            this.lbl12.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl12.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl12.LocationFloat = new DevExpress.Utils.PointFloat(1008.729F, 990.0416F);
            this.lbl12.Name = "lbl12";
            this.lbl12.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl12.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl12.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl11
            // 
            this.lbl11.CanGrow = false;
            this.lbl11.Dpi = 254F;
#pragma warning disable CS0618 // Type or member is obsolete
            this.lbl11.Font = new DevExpress.Drawing.DXFont("Courier New", 12.35F, DevExpress.Drawing.DXFontStyle.Regular, DevExpress.Drawing.DXGraphicsUnit.Point, new DevExpress.Drawing.DXFontAdditionalProperty[] {
            new DevExpress.Drawing.DXFontAdditionalProperty("GdiCharSet", ((byte)(238)))});
#pragma warning restore CS0618 // Type or member is obsolete
            this.lbl11.LocationFloat = new DevExpress.Utils.PointFloat(119.7292F, 990.0416F);
            this.lbl11.Name = "lbl11";
            this.lbl11.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl11.SizeF = new System.Drawing.SizeF(868F, 64F);
            this.lbl11.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            // 
            // lbl13
            // 
            this.lbl13.CanGrow = false;
            this.lbl13.Dpi = 254F;
            this.lbl13.LocationFloat = new DevExpress.Utils.PointFloat(119.7292F, 1170.042F);
            this.lbl13.Multiline = true;
            this.lbl13.Name = "lbl13";
            this.lbl13.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lbl13.SizeF = new System.Drawing.SizeF(1757F, 1479.187F);
            this.lbl13.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // linePesel
            // 
            this.linePesel.Dpi = 254F;
            this.linePesel.LineWidth = 3;
            this.linePesel.LocationFloat = new DevExpress.Utils.PointFloat(398F, 64.06251F);
            this.linePesel.Name = "linePesel";
            this.linePesel.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.linePesel.SizeF = new System.Drawing.SizeF(148F, 21F);
            this.linePesel.Visible = false;
            // 
            // lineNip
            // 
            this.lineNip.Dpi = 254F;
            this.lineNip.LineWidth = 3;
            this.lineNip.LocationFloat = new DevExpress.Utils.PointFloat(339F, 64.06251F);
            this.lineNip.Name = "lineNip";
            this.lineNip.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.lineNip.SizeF = new System.Drawing.SizeF(42F, 21F);
            this.lineNip.Visible = false;
            // 
            // linePesel2
            // 
            this.linePesel2.Dpi = 254F;
            this.linePesel2.LineWidth = 3;
            this.linePesel2.LocationFloat = new DevExpress.Utils.PointFloat(398F, 145.0625F);
            this.linePesel2.Name = "linePesel2";
            this.linePesel2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.linePesel2.SizeF = new System.Drawing.SizeF(148F, 21F);
            this.linePesel2.Visible = false;
            // 
            // lineNip2
            // 
            this.lineNip2.Dpi = 254F;
            this.lineNip2.LineWidth = 3;
            this.lineNip2.LocationFloat = new DevExpress.Utils.PointFloat(339F, 145.0625F);
            this.lineNip2.Name = "lineNip2";
            this.lineNip2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.lineNip2.SizeF = new System.Drawing.SizeF(42F, 21F);
            this.lineNip2.Visible = false;
            // 
            // pbORDZU
            // 
            this.pbORDZU.Dpi = 254F;
            this.pbORDZU.Image = ((System.Drawing.Image)(resources.GetObject("pbORDZU.Image")));
            this.pbORDZU.LocationFloat = new DevExpress.Utils.PointFloat(0.5F, 0F);
            this.pbORDZU.Name = "pbORDZU";
            this.pbORDZU.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.pbORDZU.SizeF = new System.Drawing.SizeF(1899F, 2767F);
            this.pbORDZU.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
            // 
            // dsPity
            // 
            this.dsPity.DataSetName = "DsPity";
            this.dsPity.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsPity.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // RptORDZU_3
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.GroupHeader});
            this.DataMember = "US_S_DEKLARACJI_LIST";
            this.DataSource = this.dsPity;
            this.Dpi = 254F;
            this.Margins = new DevExpress.Drawing.DXMargins(101F, 101F, 100F, 100F);
            this.PageHeight = 2970;
            this.PageWidth = 2100;
            this.PaperKind = DevExpress.Drawing.Printing.DXPaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Version = "14.2";
            this.BeforePrint += new DevExpress.XtraReports.UI.BeforePrintEventHandler(this.RptORDZU_3_BeforePrint);
            ((System.ComponentModel.ISupportInitialize)(this.dsPity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
