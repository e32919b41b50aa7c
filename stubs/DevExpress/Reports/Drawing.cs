// Plain stand-in for DevExpress.Drawing, DevExpress.Utils and DevExpress.Data types, written from the project's calls.
using System;
using System.Drawing;

namespace DevExpress.Drawing
{
	public enum DXFontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }
	public enum DXGraphicsUnit { World = 0, Display = 1, Pixel = 2, Point = 3, Inch = 4, Document = 5, Millimeter = 6 }

	public class DXFontAdditionalProperty
	{
		public DXFontAdditionalProperty(string name, object value) { Name = name; Value = value; }
		public string Name { get; }
		public object Value { get; }
	}

	/// <summary>A font: family, size and style; also takes and gives a System.Drawing.Font.</summary>
	public class DXFont
	{
		public DXFont(string name, float size) : this(name, size, DXFontStyle.Regular, DXGraphicsUnit.Point) { }
		public DXFont(string name, float size, DXFontStyle style) : this(name, size, style, DXGraphicsUnit.Point) { }
		public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit) { Name = name; Size = size; Style = style; Unit = unit; }
		/// <summary>
		/// The additional properties are dropped in this stub, whereas a DevExpress DXFont keeps
		/// them.
		/// </summary>
		public DXFont(string name, float size, DXFontStyle style, DXGraphicsUnit unit, DXFontAdditionalProperty[] additionalProperties) : this(name, size, style, unit) { }
		public DXFont(DXFont prototype, DXFontStyle style) : this(prototype.Name, prototype.Size, style, prototype.Unit) { }
		public string Name { get; }
		public string FamilyName => Name;
		public float Size { get; }
		public float SizeInPoints => Unit == DXGraphicsUnit.Pixel ? Size * 0.75f : Unit == DXGraphicsUnit.Inch ? Size * 72f : Unit == DXGraphicsUnit.Millimeter ? Size * 72f / 25.4f : Unit == DXGraphicsUnit.Document ? Size * 72f / 300f : Size;
		public DXFontStyle Style { get; }
		public DXGraphicsUnit Unit { get; }
		public bool Bold => (Style & DXFontStyle.Bold) != 0;
		public bool Italic => (Style & DXFontStyle.Italic) != 0;
		public bool Underline => (Style & DXFontStyle.Underline) != 0;

		public static implicit operator DXFont(Font f) => f == null ? null : new DXFont(f.Name, f.Size, (DXFontStyle)(int)f.Style, (DXGraphicsUnit)(int)f.Unit);
		public static implicit operator Font(DXFont f) => f == null ? null : new Font(f.Name, f.Size, (FontStyle)(int)f.Style, (GraphicsUnit)(int)f.Unit);
	}

	/// <summary>Page margins in report units.</summary>
	public class DXMargins
	{
		public DXMargins() { }
		public DXMargins(float left, float right, float top, float bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public float Left { get; set; }
		public float Right { get; set; }
		public float Top { get; set; }
		public float Bottom { get; set; }
		public static implicit operator DXMargins(System.Drawing.Printing.Margins m) => m == null ? null : new DXMargins(m.Left, m.Right, m.Top, m.Bottom);
		public static implicit operator System.Drawing.Printing.Margins(DXMargins m) => m == null ? null : new System.Drawing.Printing.Margins((int)m.Left, (int)m.Right, (int)m.Top, (int)m.Bottom);
	}
}

namespace DevExpress.Drawing.Printing
{
	public enum DXPaperKind { Custom = 0, Letter = 1, Legal = 5, A3 = 8, A4 = 9, A5 = 11 }
}

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True = 0, False = 1, Default = 2 }

	public struct PointFloat
	{
		public PointFloat(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
		public static implicit operator PointF(PointFloat p) => new PointF(p.X, p.Y);
		public static implicit operator PointFloat(PointF p) => new PointFloat(p.X, p.Y);
	}
}
