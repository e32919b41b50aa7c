/*
 * A base report class that adds a hidden Excel export ribbon button and group, plus a
 * CreateDocument overload that trims the print preview before the report is generated. The
 * constructor builds the button and the group. ExcelButton exposes the button, and
 * UstawExportNaExcel, true by default, decides whether CreateDocument makes XLSX the preview's
 * default export and send format.
 */
using System;
using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraPrinting;
using DevExpress.Utils;

namespace GalleLio.KOLKaP.Slowniki.Class {
    public class CustomReport : XtraReport {

        public CustomReport() {
            
            this.bbiExcel = new DevExpress.XtraBars.BarButtonItem();
            this.rpgExcel = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bbiExcel.Caption = "Excel \r\nExport";
            bbiExcel.CategoryGuid = new Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            bbiExcel.Name = "bbiExcel";
            // Visibility Never keeps the button hidden until code that obtains it through
            // ExcelButton changes it.
            bbiExcel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            bbiExcel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            rpgExcel.ItemLinks.Add(this.bbiExcel);
            rpgExcel.Name = "rpgExcel";
            rpgExcel.ShowCaptionButton = false;
            rpgExcel.Text = "Excel";
            this.ustawExportNaExcel = true;
           
        }
        /// <summary>
        /// Read only in CreateDocument, after the document is built, so it must be set before that
        /// call to take effect.
        /// </summary>
        private bool ustawExportNaExcel;
        public bool UstawExportNaExcel {
            get { return this.ustawExportNaExcel; }
            set { ustawExportNaExcel = value; }
        }                                    
        private DevExpress.XtraBars.BarButtonItem bbiExcel;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgExcel;
        public DevExpress.XtraBars.BarButtonItem ExcelButton{
            get{
                return this.bbiExcel;
            }
        }
            
        /// <summary>
        /// Hides the print dialog, file, find, marginal header and watermark commands before the
        /// document is built, then applies the XLSX defaults when UstawExportNaExcel is true.
        /// </summary>
        public void CreateDocument(RibbonControl rc) {
            this.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.PrintDialog, DevExpress.XtraPrinting.CommandVisibility.None);
            this.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.File, DevExpress.XtraPrinting.CommandVisibility.None);
            this.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.FindText, DevExpress.XtraPrinting.CommandVisibility.None);
            this.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.MarginalHeaders, DevExpress.XtraPrinting.CommandVisibility.None);
            this.PrintingSystem.SetCommandVisibility(PrintingSystemCommand.EditWatermark, DevExpress.XtraPrinting.CommandVisibility.None);
            base.CreateDocument();
            if (this.ustawExportNaExcel) {
                ExportOptions x = this.PrintingSystem.ExportOptions;
                x.PrintPreview.DefaultExportFormat = PrintingSystemCommand.ExportXlsx;
                x.PrintPreview.DefaultSendFormat = DevExpress.XtraPrinting.PrintingSystemCommand.SendXlsx;
            }
        }

        /// <summary>
        /// An empty virtual handler that derived reports can override to react to mouse presses in
        /// the preview.
        /// </summary>
        protected virtual void Label_PreviewMouseDown(object sender, PreviewMouseEventArgs e) {
            
        }

    }
}
