// Plain stand-in for DevExpress, written from the project's calls.
// GardaRia's pages import these namespaces (using directives) but name none of their types;
// each holds one internal class only, so that the namespace exists for those directives.
namespace DevExpress.Web
{
	internal static class ImportedByPages { }
}

namespace DevExpress.Web.ASPxEditors
{
	internal static class ImportedByPages { }
}

namespace DevExpress.Web.ASPxTreeList
{
	internal static class ImportedByPages { }
}

namespace DevExpress.Web.Data
{
	internal static class ImportedByPages { }
}
