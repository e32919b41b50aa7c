// Plain stand-in for DevExpress.XtraPrinting.PrintingSystemBase: the pages of a report run and their exports, written from the project's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
	/// <summary>One piece of printed text (or a line) on a page, in points from the page's top left corner.</summary>
	public class PrintedItem
	{
		public float X, Y, Width, Height;
		public string Text;
		public string FontName;
		public float FontSize;
		public bool Bold, Italic, Underline;
		public TextAlignment Alignment;
		public BorderSide Borders;
		public bool IsLine;
		/// <summary>The HTML that a HtmlItemCreated handler gave for the item; the HTML export writes it in place of the text.</summary>
		public string Html;
		public LineDirection LineDirection;
		public System.Drawing.Color Color = System.Drawing.Color.Black;
	}

	public class Page
	{
		public float Width, Height;
		public List<PrintedItem> Items { get; } = new List<PrintedItem>();
		public int Index { get; internal set; }
	}

	public class PageList : List<Page> { }

	public class PrintingSystemBase : IDisposable
	{
		private readonly XtraReport report;
		private readonly Dictionary<PrintingSystemCommand, CommandVisibility> commands = new Dictionary<PrintingSystemCommand, CommandVisibility>();

		public PrintingSystemBase() { }
		internal PrintingSystemBase(XtraReport report) { this.report = report; }

		public PageList Pages { get; } = new PageList();
		public ExportOptions ExportOptions { get; } = new ExportOptions();
		public PrintingSystemBase Document => this;
		internal bool DocumentCreated { get; set; }

		public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility) => commands[command] = visibility;
		public void SetCommandVisibility(PrintingSystemCommand[] commands, CommandVisibility visibility) { foreach (var c in commands) SetCommandVisibility(c, visibility); }
		public CommandVisibility GetCommandVisibility(PrintingSystemCommand command) => commands.TryGetValue(command, out var v) ? v : CommandVisibility.All;

		/// <summary>The texts of the pages in reading order (top to bottom, left to right), one line per printed row.</summary>
		public IEnumerable<List<PrintedItem>> TextRows()
		{
			foreach (Page p in Pages)
			{
				var items = p.Items.FindAll(i => !i.IsLine && (!string.IsNullOrEmpty(i.Text) || i.Html != null));
				items.Sort((a, b) => a.Y != b.Y ? a.Y.CompareTo(b.Y) : a.X.CompareTo(b.X));
				List<PrintedItem> row = null;
				float rowY = float.MinValue;
				foreach (var i in items)
				{
					if (row == null || Math.Abs(i.Y - rowY) > 0.5f)
					{
						if (row != null) yield return row;
						row = new List<PrintedItem>();
						rowY = i.Y;
					}
					row.Add(i);
				}
				if (row != null) yield return row;
			}
		}

		public string ToPlainText()
		{
			var sb = new StringBuilder();
			foreach (var row in TextRows())
			{
				for (int i = 0; i < row.Count; i++) { if (i > 0) sb.Append('\t'); sb.Append(row[i].Text); }
				sb.Append('\n');
			}
			return sb.ToString();
		}

		public void ExportToPdf(Stream stream, PdfExportOptions options) => PdfExport.Write(this, stream, options ?? ExportOptions.Pdf);
		public void ExportToXlsx(Stream stream, XlsxExportOptions options) => XlsxExport.Write(this, stream, options ?? ExportOptions.Xlsx);
		public void ExportToText(Stream stream) { var b = new UTF8Encoding(false).GetBytes(ToPlainText()); stream.Write(b, 0, b.Length); }
		public void ExportToCsv(Stream stream)
		{
			var sb = new StringBuilder();
			foreach (var row in TextRows())
			{
				for (int i = 0; i < row.Count; i++) { if (i > 0) sb.Append(','); sb.Append('"').Append((row[i].Text ?? "").Replace("\"", "\"\"")).Append('"'); }
				sb.Append("\r\n");
			}
			var b = new UTF8Encoding(false).GetBytes(sb.ToString());
			stream.Write(b, 0, b.Length);
		}
		public void ExportToHtml(Stream stream)
		{
			var b = new UTF8Encoding(false).GetBytes(ToHtml());
			stream.Write(b, 0, b.Length);
		}
		/// <summary>The pages as a plain HTML fragment: one table row per printed row.</summary>
		public string ToHtml()
		{
			var sb = new StringBuilder("<div class=\"report\">");
			foreach (var row in TextRows())
			{
				sb.Append("<div>");
				for (int i = 0; i < row.Count; i++)
				{
					if (i > 0) sb.Append(' ');
					sb.Append("<span>").Append(row[i].Html ?? System.Web.HttpUtility.HtmlEncode(row[i].Text).Replace("\n", "<br/>")).Append("</span>");
				}
				sb.Append("</div>");
			}
			return sb.Append("</div>").ToString();
		}
		public void ExportToRtf(Stream stream)
		{
			var sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Times New Roman;}}\\f0\\fs20 ");
			foreach (var row in TextRows())
			{
				for (int i = 0; i < row.Count; i++) { if (i > 0) sb.Append("\\tab "); sb.Append(RtfText.Escape(row[i].Text)); }
				sb.Append("\\par\n");
			}
			sb.Append('}');
			var b = Encoding.ASCII.GetBytes(sb.ToString());
			stream.Write(b, 0, b.Length);
		}

		public void Dispose() { }
	}
}
