// Plain stand-in for DevExpress.XtraReports.Web.ASPxDocumentViewer, written from the project's calls.
// The pages hand it a report (Report) and some run the report themselves (Report.CreateDocument());
// the viewer runs a report that has not been run yet and shows its printed text as plain HTML,
// one printed line under the other.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Web
{
	public class ASPxDocumentViewer : WebControl
	{
		public ASPxDocumentViewer() : base(HtmlTextWriterTag.Div) { }

		public XtraReport Report { get; set; }

		/// <summary>The viewer's toolbar items; this viewer draws no toolbar, so the list stays empty.</summary>
		public List<ReportToolbarItem> ToolbarItems { get; } = new List<ReportToolbarItem>();

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (Report == null) return;
			if (!Report.PrintingSystem.DocumentCreated) Report.CreateDocument();
			writer.Write(Report.PrintingSystem.ToHtml());
		}
	}

	public class ReportToolbarItem { }
}
