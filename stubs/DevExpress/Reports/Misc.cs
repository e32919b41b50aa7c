// Plain stand-in for the smaller DevExpress namespaces that the report files name (XtraBars, Parameters, Data), written from the project's calls.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraReports.Parameters
{
	public class Parameter
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public Type Type { get; set; } = typeof(string);
		public object Value { get; set; }
		public bool Visible { get; set; } = true;
	}

	public class ParameterCollection : List<Parameter>
	{
		public Parameter this[string name] => Find(p => p.Name == name);
		public void AddRange(Parameter[] parameters) => base.AddRange(parameters);
	}
}

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always = 0, Never = 1, OnlyInCustomizing = 2, OnlyInRuntime = 3 }

	/// <summary>A toolbar button; the reports make one and keep it hidden.</summary>
	public class BarButtonItem
	{
		public string Caption { get; set; }
		public Guid CategoryGuid { get; set; }
		public string Name { get; set; }
		public BarItemVisibility Visibility { get; set; }
		public DevExpress.Utils.DefaultBoolean AllowGlyphSkinning { get; set; }
	}
}

namespace DevExpress.XtraBars.Ribbon
{
	public class RibbonControl { }

	public class RibbonPageGroup
	{
		public List<DevExpress.XtraBars.BarButtonItem> ItemLinks { get; } = new List<DevExpress.XtraBars.BarButtonItem>();
		public string Name { get; set; }
		public bool ShowCaptionButton { get; set; } = true;
		public string Text { get; set; }
	}
}

namespace DevExpress.XtraPrinting.Drawing
{
	/// <summary>A text printed across the pages.</summary>
	public class Watermark
	{
		public string Text { get; set; }
	}
}

namespace DevExpress.XtraPrinting.BarCode
{
	public class Code128Generator { }
}

namespace DevExpress.XtraPrintingLinks
{
	public class CompositeLink { }
}

namespace DevExpress.XtraPivotGrid
{
	public enum PivotArea { RowArea = 0, ColumnArea = 1, FilterArea = 2, DataArea = 3 }
}

namespace DevExpress.XtraReports.Scripts
{
	public class XRScripts
	{
		public string OnBeforePrint { get; set; }
	}
}

namespace DevExpress.Data
{
	public enum UnboundColumnType { Bound = 0, Integer = 1, Decimal = 2, DateTime = 3, String = 4, Boolean = 5, Object = 6 }
}

namespace DevExpress.Data.Filtering
{
	/// <summary>A filter criterion in its text form.</summary>
	public class CriteriaOperator
	{
		private readonly string text;
		private CriteriaOperator(string text) { this.text = text; }
		public static CriteriaOperator Parse(string criteria, params object[] parameters) => new CriteriaOperator(criteria);
		public override string ToString() => text;
	}
}
