// Plain stand-in for DevExpress.XtraReports.UI controls (XRControl, XRLabel, XRTable, ...), written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
	/// <summary>
	/// Stands for both forms of the BeforePrint handler that the code wires: the (sender, CancelEventArgs)
	/// form and the System.Drawing.Printing.PrintEventHandler form. The BeforePrint events are PrintEventHandlers;
	/// a handler taking CancelEventArgs converts to one, and this wrapper hands it on.
	/// </summary>
	public sealed class BeforePrintEventHandler
	{
		private readonly PrintEventHandler handler;
		public BeforePrintEventHandler(PrintEventHandler handler) { this.handler = handler; }
		public static implicit operator PrintEventHandler(BeforePrintEventHandler h) => h?.handler;
	}

	public delegate void PreviewMouseEventHandler(object sender, PreviewMouseEventArgs e);
	public class PreviewMouseEventArgs : EventArgs
	{
		public XRControl Brick { get; set; }
	}

	public delegate void HtmlEventHandler(object sender, HtmlEventArgs e);
	public class HtmlEventArgs : EventArgs
	{
		public HtmlEventArgs(System.Web.UI.HtmlControls.HtmlTableCell cell, object data) { ContentCell = cell; Data = data; }
		public System.Web.UI.HtmlControls.HtmlTableCell ContentCell { get; }
		public object Data { get; }
	}

	public enum LineDirection { Horizontal = 0, Vertical = 1, Slant = 2, BackSlant = 3 }
	public enum XRColumnSortOrder { None = 0, Ascending = 1, Descending = 2 }
	public enum ReportUnit { HundredthsOfAnInch = 0, TenthsOfAMillimeter = 1, Pixels = 2 }
	public enum PageBreak { None = 0, BeforeBand = 1, AfterBand = 2, BeforeBandExceptFirstEntry = 3, AfterBandExceptLastEntry = 4 }

	public class StylePriority
	{
		public bool UseFont { get; set; } = true;
		public bool UseBorders { get; set; } = true;
		public bool UsePadding { get; set; } = true;
		public bool UseTextAlignment { get; set; } = true;
		public bool UseForeColor { get; set; } = true;
		public bool UseBackColor { get; set; } = true;
		public bool UseBorderColor { get; set; } = true;
		public bool UseBorderWidth { get; set; } = true;
	}

	/// <summary>Every printed element: a position, a size, a text, the bindings that fill it and the controls it holds.</summary>
	public class XRControl : Component, IEnumerable
	{
		private XRControlCollection controls;
		private XRBindingCollection dataBindings;
		private ExpressionBindingCollection expressionBindings;
		private DXFont font;
		private PaddingInfo? padding;
		private TextAlignment? textAlignment;
		private BorderSide? borders;

		public XRControl() { }

		public string Name { get; set; }
		public virtual string Text { get; set; } = "";
		public bool Visible { get; set; } = true;
		public float Dpi { get; set; } = 100F;
		public object Tag { get; set; }
		public string TextFormatString { get; set; }
		public bool Multiline { get; set; }
		public bool WordWrap { get; set; } = true;
		public bool CanGrow { get; set; } = true;
		public bool CanShrink { get; set; }
		public bool KeepTogether { get; set; }
		public bool Enabled { get; set; } = true;
		public string NavigateUrl { get; set; }
		public string Target { get; set; }
		public string StyleName { get; set; }
		/// <summary>
		/// ForeColor, BackColor, BorderColor and BorderWidth are plain values with fixed defaults
		/// here, and Borders and Padding below do not look at the parent either; in DevExpress
		/// these appearance properties are taken from the parent control when not set, which this
		/// stub does only for Font and TextAlignment.
		/// </summary>
		public Color ForeColor { get; set; } = Color.Black;
		public Color BackColor { get; set; } = Color.Transparent;
		public Color BorderColor { get; set; } = Color.Black;
		public float BorderWidth { get; set; } = 1F;
		public BorderDashStyle BorderDashStyle { get; set; }
		public StylePriority StylePriority { get; } = new StylePriority();
		public StylePriority ParentStyleUsing => StylePriority;

		public XRControl Parent { get; internal set; }
		public XRControlCollection Controls => controls ?? (controls = new XRControlCollection(this));
		public XRBindingCollection DataBindings => dataBindings ?? (dataBindings = new XRBindingCollection(this));
		public ExpressionBindingCollection ExpressionBindings => expressionBindings ?? (expressionBindings = new ExpressionBindingCollection());

		/// <summary>The font, taken from the parent when none is set here.</summary>
		public DXFont Font
		{
			get => font ?? Parent?.Font ?? new DXFont("Times New Roman", 9.75F);
			set => font = value;
		}
		public PaddingInfo Padding
		{
			get => padding ?? new PaddingInfo(0, 0, 0, 0, Dpi);
			set => padding = value;
		}
		public TextAlignment TextAlignment
		{
			get => textAlignment ?? Parent?.TextAlignment ?? TextAlignment.TopLeft;
			set => textAlignment = value;
		}
		public BorderSide Borders
		{
			get => borders ?? BorderSide.None;
			set => borders = value;
		}

		public PointFloat LocationFloat { get; set; }
		public virtual SizeF SizeF { get; set; }
		public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
		public float WidthF { get => SizeF.Width; set => SizeF = new SizeF(value, SizeF.Height); }
		public int Height { get => (int)HeightF; set => HeightF = value; }
		public int Width { get => (int)WidthF; set => WidthF = value; }
		public float TopF { get => LocationFloat.Y; set => LocationFloat = new PointFloat(LocationFloat.X, value); }
		public float LeftF { get => LocationFloat.X; set => LocationFloat = new PointFloat(value, LocationFloat.Y); }
		public int Top { get => (int)TopF; set => TopF = value; }
		public int Left { get => (int)LeftF; set => LeftF = value; }
		public float BottomF => TopF + HeightF;
		public float RightF => LeftF + WidthF;
		public Point Location { get => new Point(Left, Top); set => LocationFloat = new PointFloat(value.X, value.Y); }
		public Size Size { get => new Size(Width, Height); set => SizeF = new SizeF(value.Width, value.Height); }
		public RectangleF BoundsF => new RectangleF(LeftF, TopF, WidthF, HeightF);

		/// <summary>The report this control belongs to.</summary>
		public virtual XtraReport RootReport
		{
			get
			{
				XRControl c = this;
				while (c.Parent != null) c = c.Parent;
				return c as XtraReport;
			}
		}
		/// <summary>The nearest report or detail report band above this control (the one whose data it prints).</summary>
		public virtual XtraReportBase Report
		{
			get
			{
				XRControl c = Parent;
				while (c != null && !(c is XtraReportBase)) c = c.Parent;
				return c as XtraReportBase;
			}
		}
		public Band Band
		{
			get
			{
				XRControl c = this;
				while (c != null && !(c is Band)) c = c.Parent;
				return c as Band;
			}
		}

		public event PrintEventHandler BeforePrint;
		public event EventHandler AfterPrint;
		public event PreviewMouseEventHandler PreviewMouseDown;
		public event PreviewMouseEventHandler PreviewMouseUp;
		public event PreviewMouseEventHandler PreviewClick;
		public event PreviewMouseEventHandler PreviewDoubleClick;
		public event HtmlEventHandler HtmlItemCreated;

		/// <summary>Runs the BeforePrint handlers as a report run does; false when one of them cancels.</summary>
		internal bool RaiseBeforePrint()
		{
			var e = new PrintEventArgs();
			OnBeforePrint(e);
			return !e.Cancel;
		}
		protected virtual void OnBeforePrint(PrintEventArgs e) => BeforePrint?.Invoke(this, e);
		internal void RaiseAfterPrint() => AfterPrint?.Invoke(this, EventArgs.Empty);
		internal void RaiseHtmlItemCreated(HtmlEventArgs e) => HtmlItemCreated?.Invoke(this, e);
		internal bool HasHtmlItemCreated => HtmlItemCreated != null;

		public IEnumerator GetEnumerator() => Controls.GetEnumerator();

		public XRControl FindControl(string name, bool ignoreCase)
		{
			foreach (XRControl c in Controls)
			{
				if (string.Equals(c.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) return c;
				XRControl f = c.FindControl(name, ignoreCase);
				if (f != null) return f;
			}
			return null;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class XRControlCollection : IEnumerable<XRControl>, IEnumerable
	{
		private readonly List<XRControl> items = new List<XRControl>();
		private readonly XRControl owner;
		public XRControlCollection(XRControl owner) { this.owner = owner; }
		public int Count => items.Count;
		public XRControl this[int index] => items[index];
		public XRControl this[string name] => items.Find(c => c.Name == name);
		public virtual void Add(XRControl control) { control.Parent = owner; items.Add(control); }
		public void AddRange(XRControl[] controls) { foreach (var c in controls) Add(c); }
		public void Remove(XRControl control) { if (items.Remove(control)) control.Parent = null; }
		public void RemoveAt(int index) => Remove(items[index]);
		public void Clear() { items.Clear(); }
		public bool Contains(XRControl control) => items.Contains(control);
		public int IndexOf(XRControl control) => items.IndexOf(control);
		public IEnumerator<XRControl> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
	}

	public class XRLabel : XRControl
	{
		public XRSummary Summary { get; set; }
		public bool AutoWidth { get; set; }
		public float Angle { get; set; }
		/// <summary>The text's lines (split at its line breaks).</summary>
		public string[] Lines
		{
			get { return (Text ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.None); }
			set { Text = string.Join(Environment.NewLine, value); }
		}
	}

	public class XRSummary
	{
		public SummaryRunning Running { get; set; }
		public SummaryFunc Func { get; set; }
		public string FormatString { get; set; }
	}
	public enum SummaryRunning { None = 0, Group = 1, Page = 2, Report = 3 }
	public enum SummaryFunc { Sum = 0, Avg = 1, Count = 2, Max = 3, Min = 4 }

	public class XRRichText : XRLabel
	{
		/// <summary>RTF markup; the printed text is its plain text.</summary>
		public string Rtf
		{
			// All formatting is lost here because only the plain text from ToPlain is kept, and
			// until Rtf is set the getter wraps the escaped Text in a minimal document: Text "a{b"
			// gives {\rtf1\ansi a\{b}.
			get => rtf ?? "{\\rtf1\\ansi " + RtfText.Escape(Text) + "}";
			set { rtf = value; Text = RtfText.ToPlain(value); }
		}
		private string rtf;
		/// <summary>
		/// Html is only stored in this stub and leaves Text unchanged, while DevExpress loads the
		/// HTML as the control's content.
		/// </summary>
		public string Html { get; set; }
		public void LoadFile(System.IO.Stream stream, XRRichTextStreamType type)
		{
			using (var r = new System.IO.StreamReader(stream))
			{
				string s = r.ReadToEnd();
				// Every type other than RtfText, HtmlText included, puts the raw stream text into
				// Text, so HTML markup is printed as it stands instead of being parsed as
				// DevExpress does.
				if (type == XRRichTextStreamType.RtfText) Rtf = s; else Text = s;
			}
		}
	}
	public enum XRRichTextStreamType { RtfText = 0, PlainText = 1, HtmlText = 2 }

	public class XRPanel : XRControl { }

	public class XRLine : XRControl
	{
		public int LineWidth { get; set; } = 1;
		/// <summary>
		/// The width is stored through the int LineWidth, so setting 1.5 reads back as 1, whereas
		/// DevExpress keeps LineWidthF as a float.
		/// </summary>
		public float LineWidthF { get => LineWidth; set => LineWidth = (int)value; }
		public LineDirection LineDirection { get; set; }
		public System.Drawing.Drawing2D.DashStyle LineStyle { get; set; }
	}

	public class XRPageBreak : XRControl { }

	public class XRPictureBox : XRControl
	{
		public Image Image { get; set; }
		public string ImageUrl { get; set; }
		public ImageSizeMode Sizing { get; set; }
	}

	public class XRPageInfo : XRLabel
	{
		public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
		public string Format { get => TextFormatString; set => TextFormatString = value; }
		public int StartPageNumber { get; set; } = 1;
	}

	public class XRSubreport : XRControl
	{
		public XtraReport ReportSource { get; set; }
		public string ReportSourceUrl { get; set; }
	}

	public class XRTable : XRControl, ISupportInitialize
	{
		public XRTableRowCollection Rows { get; }
		public XRTable() { Rows = new XRTableRowCollection(this); }
		public void BeginInit() { }
		public void EndInit() { }
		/// <summary>
		/// AdjustSize and the layout calls are empty here, so rows and cells keep whatever sizes
		/// were set on them, whereas DevExpress recalculates the table's cell sizes.
		/// </summary>
		public void AdjustSize() { }
		public void SuspendLayout() { }
		public void PerformLayout() { }
	}

	public class XRTableRowCollection : XRControlCollection
	{
		public XRTableRowCollection(XRControl owner) : base(owner) { }
		public new XRTableRow this[int index] => (XRTableRow)base[index];
		public void AddRange(XRTableRow[] rows) { foreach (var r in rows) Add(r); }
		public XRTableRow FirstRow => Count > 0 ? this[0] : null;
		public XRTableRow LastRow => Count > 0 ? this[Count - 1] : null;
	}

	public class XRTableRow : XRControl
	{
		public XRTableCellCollection Cells { get; }
		public XRTableRow() { Cells = new XRTableCellCollection(this); }
		public double Weight { get; set; } = 1;
		public XRTable Table => Parent as XRTable;
	}

	public class XRTableCellCollection : XRControlCollection
	{
		public XRTableCellCollection(XRControl owner) : base(owner) { }
		public new XRTableCell this[int index] => (XRTableCell)base[index];
		public void AddRange(XRTableCell[] cells) { foreach (var c in cells) Add(c); }
	}

	public class XRTableCell : XRLabel
	{
		public double Weight { get; set; } = 1;
		public XRTableRow Row => Parent as XRTableRow;
		public int RowSpan { get; set; } = 1;
	}

	/// <summary>A named style of a report's style sheet.</summary>
	public class XRControlStyle : Component
	{
		public string Name { get; set; }
		public DXFont Font { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
		public Color BorderColor { get; set; }
		public BorderSide Borders { get; set; }
		public float BorderWidth { get; set; }
		public PaddingInfo Padding { get; set; }
		public TextAlignment TextAlignment { get; set; }
	}

	public class XRControlStyleSheet : List<XRControlStyle>
	{
		public XRControlStyle this[string name] => Find(s => s.Name == name);
	}
}
