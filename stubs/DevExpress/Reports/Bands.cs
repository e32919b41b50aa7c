// Plain stand-in for DevExpress.XtraReports.UI bands, written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
	public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }

	/// <summary>A horizontal strip of a report that prints its controls once each time it is reached.</summary>
	public abstract class Band : XRControl
	{
		private SubBandCollection subBands;
		public abstract BandKind BandKind { get; }
		public PageBreak PageBreak { get; set; }
		public SubBandCollection SubBands => subBands ?? (subBands = new SubBandCollection(this));
	}

	public class SubBand : Band { public override BandKind BandKind => BandKind.SubBand; }

	public class SubBandCollection : List<SubBand>
	{
		private readonly Band owner;
		public SubBandCollection(Band owner) { this.owner = owner; }
		public new void Add(SubBand b) { b.Parent = owner; base.Add(b); }
		public void AddRange(SubBand[] bands) { foreach (var b in bands) Add(b); }
	}

	public class TopMarginBand : Band { public override BandKind BandKind => BandKind.TopMargin; }
	public class BottomMarginBand : Band { public override BandKind BandKind => BandKind.BottomMargin; }
	public class ReportHeaderBand : Band { public override BandKind BandKind => BandKind.ReportHeader; }
	public class ReportFooterBand : Band { public override BandKind BandKind => BandKind.ReportFooter; }
	public class PageHeaderBand : Band { public override BandKind BandKind => BandKind.PageHeader; }
	public class PageFooterBand : Band { public override BandKind BandKind => BandKind.PageFooter; }

	public class DetailBand : Band
	{
		public override BandKind BandKind => BandKind.Detail;
		public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
		/// <summary>
		/// MultiColumn is a plain int in this stub, whereas DevExpress gives DetailBand a
		/// MultiColumn settings object with its own column count, width and mode.
		/// </summary>
		public int MultiColumn { get; set; }
	}

	public enum GroupUnion { None = 0, WholePage = 1, WithFirstDetail = 2 }

	public class GroupHeaderBand : Band
	{
		public override BandKind BandKind => BandKind.GroupHeader;
		public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection();
		public int Level { get; set; }
		public GroupUnion GroupUnion { get; set; }
		public bool RepeatEveryPage { get; set; }
	}

	public class GroupFooterBand : Band
	{
		public override BandKind BandKind => BandKind.GroupFooter;
		public int Level { get; set; }
		public bool RepeatEveryPage { get; set; }
	}

	public class GroupField
	{
		public GroupField() { }
		public GroupField(string fieldName) : this(fieldName, XRColumnSortOrder.Ascending) { }
		public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
		public string FieldName { get; set; }
		public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
	}

	public class GroupFieldCollection : List<GroupField>
	{
		public void AddRange(GroupField[] fields) => base.AddRange(fields);
	}

	public class BandCollection : IEnumerable<Band>, IEnumerable
	{
		private readonly List<Band> items = new List<Band>();
		private readonly XRControl owner;
		public BandCollection(XRControl owner) { this.owner = owner; }
		public int Count => items.Count;
		public Band this[int index] => items[index];
		public Band this[string name] => items.Find(b => b.Name == name);
		public Band this[BandKind kind] => items.Find(b => b.BandKind == kind);
		public void Add(Band band) { band.Parent = owner; items.Add(band); }
		public void AddRange(Band[] bands) { foreach (var b in bands) Add(b); }
		public void Remove(Band band) => items.Remove(band);
		public bool Contains(Band band) => items.Contains(band);
		public T GetBandByType<T>() where T : Band => items.OfType<T>().FirstOrDefault();
		public Band GetBandByType(Type t) => items.FirstOrDefault(b => t.IsInstanceOfType(b));
		public IEnumerator<Band> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
	}
}
