// Plain stand-in for the DevExpress exports (PDF through PDFsharp, XLSX as a plain Open XML package) and RTF text, written from the project's calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Security;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting
{
	/// <summary>Serves PDFsharp the TrueType fonts of the machine (DejaVu): a serif face for Times, a mono face for Courier, sans for the rest.</summary>
	internal class ReportFontResolver : IFontResolver
	{
		public static readonly string[] FontDirs = { "/usr/share/fonts/truetype/dejavu", "/usr/share/fonts/dejavu", @"C:\Windows\Fonts" };

		public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
		{
			string f = (familyName ?? "").ToLowerInvariant();
			// Every family is mapped to one of three DejaVu faces read from the listed folders,
			// and GetFont throws when none is found, so PDFs from this stub do not use the
			// report's own fonts as the DevExpress export does.
			string face = f.Contains("courier") || f.Contains("mono") ? "DejaVuSansMono" : f.Contains("times") || f.Contains("serif") && !f.Contains("sans") ? "DejaVuSerif" : "DejaVuSans";
			string style = bold && italic ? (face == "DejaVuSans" || face == "DejaVuSansMono" ? "-BoldOblique" : "-BoldItalic") : bold ? "-Bold" : italic ? (face == "DejaVuSerif" ? "-Italic" : "-Oblique") : "";
			return new FontResolverInfo(face + style);
		}

		public byte[] GetFont(string faceName)
		{
			foreach (string dir in FontDirs)
			{
				string p = Path.Combine(dir, faceName + ".ttf");
				if (File.Exists(p)) return File.ReadAllBytes(p);
				string plain = Path.Combine(dir, Regex.Replace(faceName, "-.*$", "") + ".ttf");
				if (File.Exists(plain)) return File.ReadAllBytes(plain);
			}
			throw new FileNotFoundException("No TrueType font for the PDF export (the DejaVu fonts, Debian's fonts-dejavu-core): " + faceName);
		}

		private static readonly object gate = new object();
		public static void Install()
		{
			lock (gate)
			{
				if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new ReportFontResolver();
			}
		}
	}

	internal static class PdfExport
	{
		public static XFont Font(string name, float size, bool bold, bool italic)
		{
			ReportFontResolver.Install();
			var style = bold && italic ? XFontStyleEx.BoldItalic : bold ? XFontStyleEx.Bold : italic ? XFontStyleEx.Italic : XFontStyleEx.Regular;
			return new XFont(string.IsNullOrEmpty(name) ? "Times New Roman" : name, size <= 0 ? 9.75 : size, style);
		}

		private static XGraphics measure;
		/// <summary>Width of a text in points in a font.</summary>
		public static double Width(string text, XFont font)
		{
			lock (typeof(PdfExport))
			{
				if (measure == null) measure = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
				return measure.MeasureString(text, font).Width;
			}
		}

		public static void Write(PrintingSystemBase ps, Stream stream, PdfExportOptions options)
		{
			ReportFontResolver.Install();
			var doc = new PdfDocument();
			if (options?.DocumentOptions?.Title != null) doc.Info.Title = options.DocumentOptions.Title;
			if (options?.DocumentOptions?.Author != null) doc.Info.Author = options.DocumentOptions.Author;
			foreach (Page p in ps.Pages)
			{
				PdfPage page = doc.AddPage();
				page.Width = XUnit.FromPoint(p.Width);
				page.Height = XUnit.FromPoint(p.Height);
				using (XGraphics g = XGraphics.FromPdfPage(page))
				{
					foreach (PrintedItem i in p.Items)
					{
						// Borders and lines are all drawn 0.5 point wide in the item's text
						// colour, whatever border width, line width or border colour was set; no
						// background is filled, and text is broken only at its own line breaks,
						// never wrapped to the item's width.
						var pen = new XPen(XColor.FromArgb(i.Color.ToArgb()), 0.5);
						if (i.IsLine)
						{
							if (i.LineDirection == LineDirection.Vertical) g.DrawLine(pen, i.X + i.Width / 2, i.Y, i.X + i.Width / 2, i.Y + i.Height);
							else if (i.LineDirection == LineDirection.Slant) g.DrawLine(pen, i.X, i.Y + i.Height, i.X + i.Width, i.Y);
							else if (i.LineDirection == LineDirection.BackSlant) g.DrawLine(pen, i.X, i.Y, i.X + i.Width, i.Y + i.Height);
							else g.DrawLine(pen, i.X, i.Y + i.Height / 2, i.X + i.Width, i.Y + i.Height / 2);
							continue;
						}
						if ((i.Borders & BorderSide.Top) != 0) g.DrawLine(pen, i.X, i.Y, i.X + i.Width, i.Y);
						if ((i.Borders & BorderSide.Bottom) != 0) g.DrawLine(pen, i.X, i.Y + i.Height, i.X + i.Width, i.Y + i.Height);
						if ((i.Borders & BorderSide.Left) != 0) g.DrawLine(pen, i.X, i.Y, i.X, i.Y + i.Height);
						if ((i.Borders & BorderSide.Right) != 0) g.DrawLine(pen, i.X + i.Width, i.Y, i.X + i.Width, i.Y + i.Height);
						if (string.IsNullOrEmpty(i.Text)) continue;
						XFont font = Font(i.FontName, i.FontSize, i.Bold, i.Italic);
						var brush = new XSolidBrush(XColor.FromArgb(i.Color.ToArgb()));
						double lineH = font.GetHeight();
						string[] lines = i.Text.Split('\n');
						double top = i.Y;
						string a = i.Alignment.ToString();
						if (a.StartsWith("Middle")) top = i.Y + Math.Max(0, (i.Height - lines.Length * lineH) / 2);
						else if (a.StartsWith("Bottom")) top = i.Y + Math.Max(0, i.Height - lines.Length * lineH);
						for (int n = 0; n < lines.Length; n++)
						{
							string line = lines[n].TrimEnd('\r');
							double w = Width(line, font);
							double x = a.EndsWith("Center") ? i.X + (i.Width - w) / 2 : a.EndsWith("Right") ? i.X + i.Width - w : i.X;
							g.DrawString(line, font, brush, new XPoint(x, top + n * lineH + font.GetHeight() * 0.8));
						}
					}
				}
			}
			if (doc.PageCount == 0) doc.AddPage();
			doc.Save(stream, false);
		}
	}

	/// <summary>Writes the printed rows as a one-sheet Open XML workbook, one cell per printed text.</summary>
	internal static class XlsxExport
	{
		public static void Write(PrintingSystemBase ps, Stream stream, XlsxExportOptions options)
		{
			var rows = new StringBuilder();
			int r = 0;
			foreach (var row in ps.TextRows())
			{
				r++;
				rows.Append("<row r=\"").Append(r).Append("\">");
				for (int c = 0; c < row.Count; c++)
					rows.Append("<c r=\"").Append(Column(c)).Append(r).Append("\" t=\"inlineStr\"><is><t xml:space=\"preserve\">").Append(SecurityElement.Escape(row[c].Text)).Append("</t></is></c>");
				rows.Append("</row>");
			}
			string sheet = SecurityElement.Escape(string.IsNullOrEmpty(options?.SheetName) ? "Sheet" : options.SheetName);
			using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
			{
				Add(zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
				Add(zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				Add(zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + sheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
				Add(zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
				Add(zip, "xl/worksheets/sheet1.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData></worksheet>");
			}
		}

		private static string Column(int c) => c < 26 ? ((char)('A' + c)).ToString() : Column(c / 26 - 1) + (char)('A' + c % 26);

		private static void Add(ZipArchive zip, string name, string xml)
		{
			using (var w = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false))) w.Write(xml);
		}
	}

	/// <summary>RTF to plain text and back, for rich text controls and the RTF export.</summary>
	internal static class RtfText
	{
		public static string Escape(string s)
		{
			var sb = new StringBuilder();
			foreach (char ch in s ?? "")
			{
				if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
				else if (ch == '\n') sb.Append("\\line ");
				else if (ch > 127) sb.Append("\\u").Append((int)(short)ch).Append('?');
				else sb.Append(ch);
			}
			return sb.ToString();
		}

		/// <summary>The text of RTF markup: groups of fonts, colours and styles skipped, \par as new lines, \'xx and \uN as characters.</summary>
		public static string ToPlain(string rtf)
		{
			if (string.IsNullOrEmpty(rtf) || !rtf.TrimStart().StartsWith("{\\rtf")) return rtf ?? "";
			var sb = new StringBuilder();
			var skip = new Stack<bool>();
			bool skipping = false;
			int ucSkip = 0;
			Encoding ansi;
			try { ansi = Encoding.GetEncoding(1250); } catch (Exception) { ansi = Encoding.GetEncoding(28591); }
			var bytes = new List<byte>();
			Action flush = () => { if (bytes.Count > 0) { sb.Append(ansi.GetString(bytes.ToArray())); bytes.Clear(); } };
			for (int i = 0; i < rtf.Length; i++)
			{
				char c = rtf[i];
				if (c == '{') { skip.Push(skipping); continue; }
				if (c == '}') { flush(); skipping = skip.Count > 0 && skip.Pop(); continue; }
				if (c == '\\' && i + 1 < rtf.Length)
				{
					char n = rtf[i + 1];
					if (n == '\\' || n == '{' || n == '}') { flush(); if (!skipping) sb.Append(n); i++; continue; }
					if (n == '\'' && i + 3 < rtf.Length) { if (!skipping) bytes.Add(Convert.ToByte(rtf.Substring(i + 2, 2), 16)); i += 3; continue; }
					if (n == '*') { skipping = true; i++; continue; }
					if (n == '~') { flush(); if (!skipping) sb.Append(' '); i++; continue; }
					if (n == '-') { i++; continue; }
					if (n == '_') { flush(); if (!skipping) sb.Append('-'); i++; continue; }
					if (n == '\r' || n == '\n') { flush(); if (!skipping) sb.Append('\n'); i++; continue; }
					var m = Regex.Match(rtf.Substring(i + 1), @"^([a-zA-Z]+)(-?\d+)? ?");
					if (!m.Success) { i++; continue; }
					flush();
					string word = m.Groups[1].Value;
					i += m.Length;
					if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict" || word == "header" || word == "footer") skipping = true;
					else if (!skipping && (word == "par" || word == "line")) sb.Append('\n');
					else if (!skipping && word == "tab") sb.Append('\t');
					else if (!skipping && word == "u" && m.Groups[2].Success) { sb.Append((char)(short)int.Parse(m.Groups[2].Value)); ucSkip = 1; }
					continue;
				}
				if (c == '\r' || c == '\n') continue;
				if (ucSkip > 0) { ucSkip--; continue; }
				if (!skipping) { flush(); sb.Append(c); }
			}
			flush();
			return sb.ToString().TrimEnd('\n');
		}
	}
}
