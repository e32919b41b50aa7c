// Plain stand-in for DevExpress.XtraReports.UI data bindings (XRBinding, ExpressionBinding), written from the project's calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
	/// <summary>Binds a property (the code binds "Text") to a column: "TABLE.COLUMN" of a DataSet, or a column of the report's rows.</summary>
	public class XRBinding
	{
		public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }
		public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
		{
			PropertyName = propertyName;
			DataSource = dataSource;
			DataMember = dataMember;
			FormatString = formatString;
		}
		public string PropertyName { get; }
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public string FormatString { get; set; }
	}

	public class XRBindingCollection : IEnumerable<XRBinding>
	{
		private readonly List<XRBinding> items = new List<XRBinding>();
		private readonly XRControl owner;
		public XRBindingCollection(XRControl owner) { this.owner = owner; }
		public int Count => items.Count;
		public XRBinding this[int index] => items[index];
		public XRBinding this[string propertyName] => items.Find(b => b.PropertyName == propertyName);
		public void Add(XRBinding binding) { items.RemoveAll(b => b.PropertyName == binding.PropertyName); items.Add(binding); }
		public XRBinding Add(string propertyName, object dataSource, string dataMember) { var b = new XRBinding(propertyName, dataSource, dataMember); Add(b); return b; }
		public XRBinding Add(string propertyName, object dataSource, string dataMember, string formatString) { var b = new XRBinding(propertyName, dataSource, dataMember, formatString); Add(b); return b; }
		public void AddRange(XRBinding[] bindings) { foreach (var b in bindings) Add(b); }
		public void Remove(XRBinding binding) => items.Remove(binding);
		public void Clear() => items.Clear();
		public IEnumerator<XRBinding> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
	}

	/// <summary>An expression evaluated at an event (the code uses "BeforePrint") into a property; the code's expressions are [COLUMN] fields.</summary>
	public class ExpressionBinding
	{
		public ExpressionBinding(string propertyName, string expression) : this("BeforePrint", propertyName, expression) { }
		public ExpressionBinding(string eventName, string propertyName, string expression)
		{
			EventName = eventName;
			PropertyName = propertyName;
			Expression = expression;
		}
		public string EventName { get; set; }
		public string PropertyName { get; set; }
		public string Expression { get; set; }
	}

	public class ExpressionBindingCollection : List<ExpressionBinding>
	{
		public void AddRange(ExpressionBinding[] bindings) => base.AddRange(bindings);
	}
}
