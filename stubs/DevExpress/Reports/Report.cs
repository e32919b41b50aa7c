// Plain stand-in for DevExpress.XtraReports.UI.XtraReport and DetailReportBand, written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using DevExpress.Drawing;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	/// <summary>What a report and a detail report band share: bands, a data source and the row being printed.</summary>
	public abstract class XtraReportBase : Band
	{
		public XtraReportBase() { Bands = new BandCollection(this); }
		public BandCollection Bands { get; }
		public object DataSource { get; set; }
		public string DataMember { get; set; } = "";
		public object DataAdapter { get; set; }
		public string FilterString { get; set; }
		public bool ReportPrintOptionsDetailCountOnEmptyDataSource { get; set; }

		/// <summary>The row that the bands are printing now (set by the report run).</summary>
		internal object CurrentRow { get; set; }
		/// <summary>The rows that the run prints for this report or band.</summary>
		internal IList<object> CurrentRows { get; set; }
		internal int CurrentIndex { get; set; } = -1;

		public int CurrentRowIndex => CurrentIndex;
		public int RowCount => CurrentRows?.Count ?? 0;

		/// <summary>The value of a column of the row being printed; null when there is no such column or row.</summary>
		public object GetCurrentColumnValue(string columnName) => DataAccess.ColumnValue(CurrentRow, columnName);
		public T GetCurrentColumnValue<T>(string columnName)
		{
			object v = GetCurrentColumnValue(columnName);
			return v == null || v is DBNull ? default(T) : (T)Convert.ChangeType(v, typeof(T));
		}
		public object GetCurrentRow() => CurrentRow;
		public object GetPreviousColumnValue(string columnName) => CurrentIndex > 0 ? DataAccess.ColumnValue(CurrentRows[CurrentIndex - 1], columnName) : null;
		public object GetNextColumnValue(string columnName) => CurrentRows != null && CurrentIndex + 1 < CurrentRows.Count ? DataAccess.ColumnValue(CurrentRows[CurrentIndex + 1], columnName) : null;
	}

	public class DetailReportBand : XtraReportBase
	{
		public override BandKind BandKind => BandKind.DetailReport;
		public int Level { get; set; }
	}

	/// <summary>Report: its bands, run over its data by CreateDocument, printed into pages that the exports write.</summary>
	public class XtraReport : XtraReportBase, ISupportInitialize
	{
		private PrintingSystemBase printingSystem;

		public XtraReport() { }

		public override BandKind BandKind => BandKind.DetailReport;
		public DXMargins Margins { get; set; } = new DXMargins(100, 100, 100, 100);
		public int PageWidth { get; set; } = 850;
		public int PageHeight { get; set; } = 1100;
		public bool Landscape { get; set; }
		public PaperKindValue PaperKind { get; set; }
		public ReportUnit ReportUnit { get; set; }
		public string Version { get; set; }
		public string DisplayName { get; set; }
		public bool RequestParameters { get; set; } = true;
		public bool ShowPrintMarginsWarning { get; set; } = true;
		public bool ShowPrintStatusDialog { get; set; } = true;
		public bool ShowPreviewMarginLines { get; set; } = true;
		public float SnapGridSize { get; set; }
		public string ScriptLanguage { get; set; }
		public string ScriptsSource { get; set; }
		public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
		public DevExpress.XtraReports.Parameters.ParameterCollection Parameters { get; } = new DevExpress.XtraReports.Parameters.ParameterCollection();
		public XtraReport MasterReport { get; internal set; }

		public PrintingSystemBase PrintingSystem => printingSystem ?? (printingSystem = new PrintingSystemBase(this));
		public ExportOptions ExportOptions => PrintingSystem.ExportOptions;
		public PageList Pages => PrintingSystem.Pages;

		public override XtraReportBase Report => this;
		public override XtraReport RootReport => this;

		/// <summary>Runs the report: walks its bands over its data and builds the pages.</summary>
		public void CreateDocument() => CreateDocument(false);
		public void CreateDocument(bool buildPagesInBackground)
		{
			PrintingSystem.Pages.Clear();
			new ReportRun(this).Run();
		}

		private void EnsureDocument()
		{
			if (!PrintingSystem.DocumentCreated) CreateDocument();
		}

		public void ExportToPdf(Stream stream) => ExportToPdf(stream, null);
		public void ExportToPdf(Stream stream, PdfExportOptions options) { EnsureDocument(); PrintingSystem.ExportToPdf(stream, options); }
		public void ExportToPdf(string path) => ExportToPdf(path, null);
		public void ExportToPdf(string path, PdfExportOptions options) { using (var f = File.Create(path)) ExportToPdf(f, options); }

		public void ExportToXlsx(Stream stream) => ExportToXlsx(stream, null);
		public void ExportToXlsx(Stream stream, XlsxExportOptions options) { EnsureDocument(); PrintingSystem.ExportToXlsx(stream, options); }
		public void ExportToXlsx(string path) => ExportToXlsx(path, null);
		public void ExportToXlsx(string path, XlsxExportOptions options) { using (var f = File.Create(path)) ExportToXlsx(f, options); }

		public void ExportToCsv(Stream stream) { EnsureDocument(); PrintingSystem.ExportToCsv(stream); }
		public void ExportToCsv(string path) { using (var f = File.Create(path)) ExportToCsv(f); }
		public void ExportToText(Stream stream) { EnsureDocument(); PrintingSystem.ExportToText(stream); }
		public void ExportToText(string path) { using (var f = File.Create(path)) ExportToText(f); }
		public void ExportToHtml(Stream stream) { EnsureDocument(); PrintingSystem.ExportToHtml(stream); }
		public void ExportToHtml(string path) { using (var f = File.Create(path)) ExportToHtml(f); }
		public void ExportToRtf(Stream stream) { EnsureDocument(); PrintingSystem.ExportToRtf(stream); }
		public void ExportToRtf(string path) { using (var f = File.Create(path)) ExportToRtf(f); }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>The report's run as plain text, band after band (the web viewer shows this).</summary>
		public string ToPlainText() { EnsureDocument(); return PrintingSystem.ToPlainText(); }
	}

	/// <summary>Paper kind as set by either the System.Drawing or the DevExpress.Drawing enumeration.</summary>
	public struct PaperKindValue
	{
		public PaperKindValue(int kind) { Kind = kind; }
		public int Kind { get; }
		public static implicit operator PaperKindValue(System.Drawing.Printing.PaperKind k) => new PaperKindValue((int)k);
		public static implicit operator PaperKindValue(DevExpress.Drawing.Printing.DXPaperKind k) => new PaperKindValue((int)k);
		public static implicit operator System.Drawing.Printing.PaperKind(PaperKindValue k) => (System.Drawing.Printing.PaperKind)k.Kind;
		public static implicit operator DevExpress.Drawing.Printing.DXPaperKind(PaperKindValue k) => (DevExpress.Drawing.Printing.DXPaperKind)k.Kind;
	}
}
