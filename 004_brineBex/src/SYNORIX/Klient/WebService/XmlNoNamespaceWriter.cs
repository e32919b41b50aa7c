using System.IO;
using System.Xml;

namespace SYNORIX.Klient.WebService {

	/// <summary>
	/// Writer XML, który pomija przestrzenie nazw: elementy i atrybuty są zapisywane bez prefiksów,
	/// a deklaracje xmlns nie są zapisywane.
	/// </summary>
	public class XmlNoNamespaceWriter : XmlTextWriter {

		bool pominAtrybut = false;

		public XmlNoNamespaceWriter(TextWriter writer) : base(writer) {
		}

		public override void WriteStartElement(string prefix, string localName, string ns) {
			base.WriteStartElement(null, localName, null);
		}

		public override void WriteStartAttribute(string prefix, string localName, string ns) {
			if (prefix == "xmlns" || (prefix == null && localName == "xmlns") || localName == "xmlns") {
				pominAtrybut = true;
				return;
			}
			base.WriteStartAttribute(prefix, localName, ns);
		}

		public override void WriteString(string text) {
			if (!pominAtrybut) base.WriteString(text);
		}

		public override void WriteEndAttribute() {
			if (!pominAtrybut) base.WriteEndAttribute();
			pominAtrybut = false;
		}
	}
}
