// Plain stand-in for the DevExpress report run: walks the bands over the data, runs bindings and BeforePrint handlers, lays the text out on pages. Written from the project's calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	/// <summary>Printed items of one band (or of a run of bands) in points, from the strip's top.</summary>
	internal class Strip
	{
		public List<PrintedItem> Items = new List<PrintedItem>();
		public float Height;
		public bool PageBreakAfter;
		public List<float> Breaks = new List<float>();
	}

	/// <summary>Where the printed bands go: pages of the report, or one strip for a subreport.</summary>
	internal interface IBandOutput
	{
		void Add(Strip strip, Band band, bool firstEntry);
	}

	internal class ReportRun
	{
		internal const string PageToken = "\u0001P\u0001", PagesToken = "\u0001T\u0001";
		private readonly XtraReport report;
		private readonly float unit;	// points per report unit

		public ReportRun(XtraReport report)
		{
			this.report = report;
			unit = UnitOf(report);
		}

		private static float UnitOf(XtraReport r) => r.ReportUnit == ReportUnit.TenthsOfAMillimeter ? 72f / 254f : r.ReportUnit == ReportUnit.Pixels ? 72f / 96f : 72f / 100f;

		public void Run()
		{
			PrintingSystemBase ps = report.PrintingSystem;
			ps.Pages.Clear();
			var pages = new PageOutput(this, report);
			if (Walk(report, null, pages, true)) pages.Finish();
			ps.DocumentCreated = true;
		}

		/// <summary>The bands of a report or detail report band over its rows, into an output. False when its BeforePrint cancels it.</summary>
		internal bool Walk(XtraReportBase r, object masterRow, IBandOutput output, bool isRoot)
		{
			object source = r.DataSource ?? (r is DetailReportBand ? r.Report?.DataSource ?? ParentSource(r) : null);
			IList<object> rows = DataAccess.Rows(source, r.DataMember, masterRow);
			if (r is DetailReportBand && rows == null && !string.IsNullOrEmpty(r.DataMember)) rows = new List<object>();
			var groups = r.Bands.OfType<GroupHeaderBand>().OrderByDescending(g => g.Level).ToList();
			var footers = r.Bands.OfType<GroupFooterBand>().ToList();
			if (rows != null)
			{
				// Rows are sorted by the group fields, the outermost group first, then by the detail's sort fields.
				var keys = groups.SelectMany(g => g.GroupFields).Concat(r.Bands.OfType<DetailBand>().SelectMany(d => d.SortFields)).Where(f => f.SortOrder != XRColumnSortOrder.None).ToList();
				if (keys.Count > 0)
				{
					IOrderedEnumerable<object> sorted = null;
					foreach (var k in keys)
					{
						Func<object, object> sel = row => Comparable(DataAccess.ColumnValue(row, k.FieldName));
						sorted = sorted == null
							? (k.SortOrder == XRColumnSortOrder.Descending ? rows.OrderByDescending(sel, Comparer<object>.Default) : rows.OrderBy(sel, Comparer<object>.Default))
							: (k.SortOrder == XRColumnSortOrder.Descending ? sorted.ThenByDescending(sel, Comparer<object>.Default) : sorted.ThenBy(sel, Comparer<object>.Default));
					}
					rows = sorted.ToList();
				}
			}
			if (r is DetailReportBand && rows != null && rows.Count == 0) return true;
			IList<object> printed = rows ?? new List<object> { null };
			r.CurrentRows = rows;
			r.CurrentIndex = printed.Count > 0 ? 0 : -1;
			r.CurrentRow = printed.Count > 0 ? printed[0] : null;
			if (!r.RaiseBeforePrint() || !r.Visible) return false;

			Print(r.Bands.OfType<ReportHeaderBand>(), output);
			bool first = true;
			for (int i = 0; i < printed.Count; i++)
			{
				object row = printed[i];
				r.CurrentIndex = i;
				r.CurrentRow = row;
				// A group starts where its key or an outer group's key changes.
				int changed = i == 0 ? 0 : FirstChange(groups, printed[i - 1], row);
				for (int g = changed; g < groups.Count; g++) PrintBand(groups[g], output, first && g == changed);
				foreach (var d in r.Bands.OfType<DetailBand>()) PrintBand(d, output, first);
				foreach (var dr in r.Bands.OfType<DetailReportBand>().OrderBy(b => b.Level).ToList())
				{
					Walk(dr, row, output, false);
					r.CurrentIndex = i;
					r.CurrentRow = row;
				}
				int ends = i == printed.Count - 1 ? 0 : FirstChange(groups, row, printed[i + 1]);
				// Footers close inner groups first; a footer pairs with the header of its level.
				foreach (var f in footers.OrderBy(f => f.Level))
				{
					int pos = groups.FindIndex(h => h.Level == f.Level);
					bool closes = pos >= 0 ? pos >= ends : i == printed.Count - 1;
					if (closes) PrintBand(f, output, false);
				}
				first = false;
			}
			Print(r.Bands.OfType<ReportFooterBand>(), output);
			return true;
		}

		private static object ParentSource(XtraReportBase r)
		{
			for (XRControl c = r.Parent; c != null; c = c.Parent)
				if (c is XtraReportBase b && b.DataSource != null) return b.DataSource;
			return null;
		}

		private static object Comparable(object v) => v == null || v is DBNull ? "" : v is IComparable ? v : v.ToString();

		private static int FirstChange(List<GroupHeaderBand> groups, object a, object b)
		{
			for (int g = 0; g < groups.Count; g++)
				foreach (var f in groups[g].GroupFields)
					if (!Equals(DataAccess.ColumnValue(a, f.FieldName), DataAccess.ColumnValue(b, f.FieldName))) return g;
			return groups.Count;
		}

		private void Print(IEnumerable<Band> bands, IBandOutput output)
		{
			foreach (var b in bands.ToList()) PrintBand(b, output, true);
		}

		internal void PrintBand(Band band, IBandOutput output, bool firstEntry)
		{
			Strip s = RenderBand(band);
			if (s != null) output.Add(s, band, firstEntry);
			foreach (SubBand sb in band.SubBands)
			{
				Strip ss = RenderBand(sb);
				if (ss != null) output.Add(ss, sb, firstEntry);
			}
		}

		/// <summary>A band's items after its BeforePrint and its controls' bindings and BeforePrint; null when it does not print.</summary>
		internal Strip RenderBand(Band band)
		{
			if (!band.RaiseBeforePrint() || !band.Visible) return null;
			var strip = new Strip();
			float h = RenderControls(band, 0, 0, strip.Items, strip.Breaks);
			strip.Height = Math.Max(band.HeightF * unit, h);
			band.RaiseAfterPrint();
			return strip;
		}

		/// <summary>Renders the children of a container at an offset; returns the bottom of what they printed.</summary>
		private float RenderControls(XRControl parent, float ox, float oy, List<PrintedItem> items, List<float> breaks)
		{
			float bottom = 0;
			var growth = new List<KeyValuePair<float, float>>();	// original bottom, extra height
			foreach (XRControl c in parent.Controls.OrderBy(c => c.TopF).ToList())
			{
				float top = c.TopF * unit;
				float shift = growth.Where(g => g.Key <= top + 0.01f).Select(g => g.Value).DefaultIfEmpty(0).Max();
				float extra = RenderControl(c, ox + c.LeftF * unit, oy + top + shift, items, breaks, out float printedBottom);
				if (extra > 0) growth.Add(new KeyValuePair<float, float>(top + c.HeightF * unit, shift + extra));
				bottom = Math.Max(bottom, printedBottom - oy);
			}
			return bottom;
		}

		/// <summary>Renders one control; returns how much it grew beyond its designed height.</summary>
		private float RenderControl(XRControl c, float x, float y, List<PrintedItem> items, List<float> breaks, out float bottom)
		{
			bottom = y;
			ApplyBindings(c);
			if (!c.RaiseBeforePrint() || !c.Visible) return 0;
			float w = c.WidthF * unit, h = c.HeightF * unit;
			float extra = 0;
			switch (c)
			{
				case XRPageBreak _:
					breaks.Add(y);
					break;
				case XRLine line:
					items.Add(new PrintedItem { X = x, Y = y, Width = w, Height = h, IsLine = true, LineDirection = line.LineDirection, Color = line.ForeColor });
					break;
				case XRPictureBox _:
					break;
				case XRSubreport sub:
					if (sub.ReportSource != null)
					{
						Strip s = RunSubreport(sub.ReportSource);
						foreach (var i in s.Items) { i.X += x; i.Y += y; items.Add(i); }
						foreach (var b in s.Breaks) breaks.Add(b + y);
						extra = Math.Max(0, s.Height - h);
					}
					break;
				case XRTable table:
					extra = RenderTable(table, x, y, items, breaks);
					break;
				case XRTableRow _:
				case XRTableCell _:
					break;
				default:
					if (c is XRPanel || c.Controls.Count > 0)
					{
						float inner = RenderControls(c, x, y, items, breaks);
						if (c is XRPanel) items.Add(Box(c, x, y, w, h, null));
						extra = c.CanGrow ? Math.Max(0, inner - h) : 0;
						if (extra > 0 && c is XRPanel) items[items.Count - 1].Height += extra;
					}
					if (!(c is XRPanel)) extra = Math.Max(extra, RenderText(c, x, y, w, h, items));
					break;
			}
			c.RaiseAfterPrint();
			bottom = y + h + extra;
			return extra;
		}

		private float RenderTable(XRTable table, float x, float y, List<PrintedItem> items, List<float> breaks)
		{
			float w = table.WidthF * unit;
			float rowY = y;
			var rows = table.Rows.Cast<XRTableRow>().ToList();
			float designedRows = rows.Sum(r => r.HeightF);
			foreach (XRTableRow row in rows)
			{
				float rh = (row.HeightF > 0 ? row.HeightF : (designedRows > 0 ? 0 : table.HeightF / Math.Max(1, rows.Count))) * unit;
				ApplyBindings(row);
				if (!row.RaiseBeforePrint() || !row.Visible) continue;
				double weights = row.Cells.Cast<XRTableCell>().Where(cl => cl.Visible).Sum(cl => cl.Weight);
				float cx = x, grown = rh;
				var cellItems = new List<PrintedItem>();
				foreach (XRTableCell cell in row.Cells.Cast<XRTableCell>().ToList())
				{
					ApplyBindings(cell);
					if (!cell.RaiseBeforePrint() || !cell.Visible) continue;
					float cw = weights > 0 ? (float)(w * cell.Weight / weights) : cell.WidthF * unit;
					float e = RenderText(cell, cx, rowY, cw, rh, cellItems);
					if (cell.Controls.Count > 0) e = Math.Max(e, RenderControls(cell, cx, rowY, cellItems, breaks) - rh);
					grown = Math.Max(grown, rh + e);
					cell.RaiseAfterPrint();
					cx += cw;
				}
				// All cells of a row share the row's grown height.
				foreach (var i in cellItems) if (!i.IsLine && i.Height == rh) i.Height = grown;
				items.AddRange(cellItems);
				row.RaiseAfterPrint();
				rowY += grown;
			}
			return Math.Max(0, rowY - y - table.HeightF * unit);
		}

		private PrintedItem Box(XRControl c, float x, float y, float w, float h, string text)
		{
			DevExpress.Drawing.DXFont f = c.Font;
			return new PrintedItem
			{
				X = x, Y = y, Width = w, Height = h, Text = text, Borders = c.Borders,
				FontName = f.Name, FontSize = f.SizeInPoints, Bold = f.Bold, Italic = f.Italic, Underline = f.Underline,
				Alignment = c.TextAlignment, Color = c.ForeColor.IsEmpty ? Color.Black : c.ForeColor
			};
		}

		/// <summary>Adds a control's text, wrapped to its width; returns how much it grows past its height.</summary>
		private float RenderText(XRControl c, float x, float y, float w, float h, List<PrintedItem> items)
		{
			string text = TextOf(c);
			PaddingInfo p = c.Padding;
			float pd = p.Dpi > 0 ? 72f / p.Dpi : unit;
			float left = p.Left * pd, right = p.Right * pd, top = p.Top * pd, bottom = p.Bottom * pd;
			PrintedItem item = Box(c, x, y, w, h, null);
			if (!string.IsNullOrEmpty(text))
			{
				var font = PdfExport.Font(item.FontName, item.FontSize, item.Bold, item.Italic);
				float avail = Math.Max(1, w - left - right);
				var lines = new List<string>();
				foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
				{
					if (!c.WordWrap || text.Contains(PageToken) || PdfExport.Width(para, font) <= avail) { lines.Add(para); continue; }
					string line = "";
					foreach (string word in Regex.Split(para, "(?<= )"))
					{
						if (line.Length > 0 && PdfExport.Width(line + word.TrimEnd(), font) > avail) { lines.Add(line.TrimEnd()); line = ""; }
						line += word;
					}
					lines.Add(line.TrimEnd());
				}
				float needed = (float)(lines.Count * font.GetHeight()) + top + bottom;
				items.Add(Html(c, new PrintedItem
				{
					X = x + left, Y = y + top, Width = avail, Height = Math.Max(h, needed) - top - bottom, Text = string.Join("\n", lines),
					FontName = item.FontName, FontSize = item.FontSize, Bold = item.Bold, Italic = item.Italic, Underline = item.Underline,
					Alignment = item.Alignment, Color = item.Color
				}));
				if (c.CanGrow && needed > h)
				{
					item.Height = needed;
					if (item.Borders != BorderSide.None) items.Add(item);
					return needed - h;
				}
			}
			else if (c.HasHtmlItemCreated) items.Add(Html(c, item));
			if (item.Borders != BorderSide.None) items.Add(item);
			return 0;
		}

		/// <summary>Runs the control's HtmlItemCreated handlers, as the page's HTML of the report is made, while its row is current.</summary>
		private static PrintedItem Html(XRControl c, PrintedItem item)
		{
			if (!c.HasHtmlItemCreated) return item;
			var cell = new System.Web.UI.HtmlControls.HtmlTableCell { InnerHtml = System.Web.HttpUtility.HtmlEncode(item.Text ?? "").Replace("\n", "<br/>") };
			c.RaiseHtmlItemCreated(new HtmlEventArgs(cell, c.Report?.CurrentRow));
			item.Html = cell.InnerHtml;
			return item;
		}

		/// <summary>The text a control prints: its page info, or its Text with its format.</summary>
		private string TextOf(XRControl c)
		{
			if (c is XRPageInfo pi)
			{
				string f = pi.TextFormatString;
				switch (pi.PageInfo)
				{
					case PageInfo.DateTime: return string.IsNullOrEmpty(f) ? DateTime.Now.ToString() : f.Contains("{0") ? string.Format(f, DateTime.Now) : DateTime.Now.ToString(f);
					case PageInfo.Number: return string.IsNullOrEmpty(f) ? PageToken : string.Format(f, PageToken);
					case PageInfo.NumberOfTotal: return string.IsNullOrEmpty(f) ? PageToken + " / " + PagesToken : string.Format(f, PageToken, PagesToken);
					case PageInfo.UserName: return Environment.UserName;
				}
			}
			return c.Text ?? "";
		}

		/// <summary>Fills the bound properties (Text) from the rows being printed: XRBindings, then "[COLUMN]" expressions.</summary>
		private void ApplyBindings(XRControl c)
		{
			var binding = c.DataBindings.Count > 0 ? c.DataBindings["Text"] : null;
			if (binding != null)
			{
				object v = BoundValue(c, binding.DataSource, binding.DataMember);
				c.Text = DataAccess.Format(v, !string.IsNullOrEmpty(binding.FormatString) ? binding.FormatString : c.TextFormatString);
			}
			if (c.ExpressionBindings.Count > 0)
				foreach (var e in c.ExpressionBindings)
					if (e.PropertyName == "Text" && (e.EventName ?? "BeforePrint") == "BeforePrint")
						c.Text = Evaluate(c, e.Expression);
		}

		/// <summary>
		/// A bound value: the column of the row being printed by the nearest report or detail band that prints
		/// the binding's table. The table is matched by name, so a binding made in the designer against the
		/// report's own DataSet follows the filled DataSet that the caller hands in as DataSource.
		/// </summary>
		private object BoundValue(XRControl c, object source, string member)
		{
			DataTable table = DataAccess.BoundTable(source, member);
			string tableName = table?.TableName ?? (member != null && member.Contains(".") ? member.Substring(0, member.IndexOf('.')) : null);
			for (XtraReportBase r = c.Report; r != null; r = Outer(r))
			{
				object row = r.CurrentRow;
				if (row == null) continue;
				DataRow dr = row is DataRowView v ? v.Row : row as DataRow;
				if (dr == null || tableName == null || dr.Table.TableName == tableName || MemberOf(r) == tableName) return DataAccess.ColumnValue(row, member);
			}
			// Bound to a table that no band prints: its first row.
			if (table != null && table.Rows.Count > 0) return DataAccess.ColumnValue(table.Rows[0], member);
			return null;
		}

		private static string MemberOf(XtraReportBase r) => string.IsNullOrEmpty(r.DataMember) ? null : r.DataMember.Split('.')[0];

		/// <summary>The report or band around a report or band: the parent report of a detail band, the master report of a subreport.</summary>
		private static XtraReportBase Outer(XtraReportBase r) => r is XtraReport rep ? rep.MasterReport : r.Report;

		/// <summary>Evaluates the expressions the reports use: [COLUMN] fields, 'text' literals and numbers joined by +.</summary>
		private string Evaluate(XRControl c, string expression)
		{
			var sb = new StringBuilder();
			foreach (Match m in Regex.Matches(expression ?? "", @"\[([^\]]+)\]|'((?:[^']|'')*)'|(-?\d+(?:\.\d+)?)|\?(\w+)"))
			{
				if (m.Groups[1].Success)
				{
					object v = null;
					for (XtraReportBase r = c.Report; r != null && v == null; r = Outer(r))
						v = DataAccess.ColumnValue(r.CurrentRow, m.Groups[1].Value);
					sb.Append(DataAccess.Format(v, c.TextFormatString));
				}
				else if (m.Groups[2].Success) sb.Append(m.Groups[2].Value.Replace("''", "'"));
				else if (m.Groups[3].Success) sb.Append(m.Groups[3].Value);
				else if (m.Groups[4].Success) sb.Append(c.RootReport?.Parameters[m.Groups[4].Value]?.Value);
			}
			return sb.ToString();
		}

		/// <summary>Runs a subreport's bands over its own data into one strip.</summary>
		private Strip RunSubreport(XtraReport sub)
		{
			sub.MasterReport = report;
			var run = new ReportRun(sub);
			var strip = new StripOutput();
			if (!run.Walk(sub, null, strip, true)) return new Strip();
			return strip.Strip;
		}

		/// <summary>Collects bands one under the other (a subreport's run).</summary>
		private class StripOutput : IBandOutput
		{
			public Strip Strip = new Strip();
			public void Add(Strip s, Band band, bool firstEntry)
			{
				PageBreak pageBreak = band.PageBreak;
				bool before = pageBreak == PageBreak.BeforeBand || pageBreak == PageBreak.BeforeBandExceptFirstEntry && !firstEntry;
				if (before && Strip.Height > 0) Strip.Breaks.Add(Strip.Height);
				foreach (var i in s.Items) { i.Y += Strip.Height; Strip.Items.Add(i); }
				foreach (var b in s.Breaks) Strip.Breaks.Add(b + Strip.Height);
				Strip.Height += s.Height;
				if (pageBreak == PageBreak.AfterBand) Strip.Breaks.Add(Strip.Height);
			}
		}

		/// <summary>Lays bands on pages: margins, page header and footer on each page, breaks where a band does not fit or asks for one.</summary>
		private class PageOutput : IBandOutput
		{
			private readonly ReportRun run;
			private readonly XtraReport report;
			private readonly float pageW, pageH, left, top, bottom;
			private Page page;
			private float y;
			private bool pageHasContent;
			private bool pendingBreak;
			private bool pageHeaderDue;

			public PageOutput(ReportRun run, XtraReport report)
			{
				this.run = run;
				this.report = report;
				float u = run.unit;
				pageW = report.PageWidth * u;
				pageH = report.PageHeight * u;
				if (report.Landscape && pageH > pageW) { float t = pageW; pageW = pageH; pageH = t; }
				left = report.Margins.Left * u;
				top = report.Margins.Top * u;
				bottom = pageH - report.Margins.Bottom * u;
				float footer = report.Bands.OfType<PageFooterBand>().Where(b => b.Visible).Sum(b => b.HeightF) * u;
				bottom -= footer;
			}

			private void NewPage()
			{
				if (page != null) FinishPage();
				page = new Page { Width = pageW, Height = pageH, Index = report.PrintingSystem.Pages.Count };
				report.PrintingSystem.Pages.Add(page);
				y = top;
				pageHasContent = false;
				foreach (var b in report.Bands.OfType<TopMarginBand>().ToList()) { var s = run.RenderBand(b); if (s != null) Put(s, 0); }
				pageHeaderDue = true;
			}

			/// <summary>The page header goes under the report header on the first page, at the top of the others.</summary>
			private void PageHeader()
			{
				pageHeaderDue = false;
				foreach (var b in report.Bands.OfType<PageHeaderBand>().ToList()) { var s = run.RenderBand(b); if (s != null) { Put(s, y); y += s.Height; } }
			}

			private void FinishPage()
			{
				float fy = bottom;
				foreach (var b in report.Bands.OfType<PageFooterBand>().ToList()) { var s = run.RenderBand(b); if (s != null) { Put(s, fy); fy += s.Height; } }
				float my = pageH - report.Margins.Bottom * run.unit;
				foreach (var b in report.Bands.OfType<BottomMarginBand>().ToList()) { var s = run.RenderBand(b); if (s != null) Put(s, my); }
			}

			private void Put(Strip s, float at)
			{
				foreach (var i in s.Items) { i.X += left; i.Y += at; page.Items.Add(i); }
			}

			public void Add(Strip s, Band band, bool firstEntry)
			{
				PageBreak pageBreak = band.PageBreak;
				if (page == null || pendingBreak) NewPage();
				pendingBreak = false;
				if (pageHeaderDue && !(band is ReportHeaderBand && band.Parent == report)) PageHeader();
				bool before = pageBreak == PageBreak.BeforeBand || pageBreak == PageBreak.BeforeBandExceptFirstEntry && !firstEntry;
				if (before && pageHasContent || pageHasContent && y + s.Height > bottom && s.Height <= bottom - top) { NewPage(); if (pageHeaderDue) PageHeader(); }
				// A band taller than the room left is split: its items go on as many pages as they need.
				float offset = 0;
				var breaks = new Queue<float>(s.Breaks.OrderBy(b => b));
				foreach (var i in s.Items.OrderBy(i => i.Y))
				{
					while (breaks.Count > 0 && breaks.Peek() <= i.Y) { offset = breaks.Dequeue(); NewPage(); PageHeader(); }
					if (y + i.Y - offset + Math.Min(i.Height, bottom - top) > bottom && i.Y - offset > 0.01f) { offset = i.Y; NewPage(); PageHeader(); }
					i.X += left;
					i.Y = y + i.Y - offset;
					page.Items.Add(i);
				}
				while (breaks.Count > 0) { offset = breaks.Dequeue(); NewPage(); PageHeader(); }
				y += s.Height - offset;
				pageHasContent = true;
				pendingBreak = pageBreak == PageBreak.AfterBand;
			}

			public void Finish()
			{
				if (page == null) NewPage();
				if (pageHeaderDue) PageHeader();
				FinishPage();
				var pages = report.PrintingSystem.Pages;
				string total = pages.Count.ToString();
				for (int n = 0; n < pages.Count; n++)
					foreach (var i in pages[n].Items)
						if (i.Text != null && i.Text.Contains("\u0001")) i.Text = i.Text.Replace(PageToken, (n + 1).ToString()).Replace(PagesToken, total);
			}
		}
	}
}
