/*
 * Static helpers that convert objects to XML strings and back with XmlSerializer, using an empty
 * default namespace. Both writing methods build the text in a StringBuilder through a
 * namespace-free writer with indented formatting. One uses a plain StringWriter and the other a
 * writer that takes an encoding. XmlDoObiekt reverses the conversion for a given type.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;

namespace SYNORIX.Klient.WebService {

	public class Uzytki {

		/// <summary>
		/// Metoda służy do serializacji obiektu i jest odwrotnością metody 
		/// <seealso cref="XmlDoObiekt" />.
		/// </summary>
		public static string ObiektDoXml(Type typ, object obiekt) {
			// Passing "" as the default namespace keeps the serializer from placing elements in
			// any namespace.
			XmlSerializer xs = new XmlSerializer(typ, "");
			StringBuilder sb = new StringBuilder();
			XmlNoNamespaceWriter xm = new XmlNoNamespaceWriter(new StringWriter(sb));
			xm.Formatting = System.Xml.Formatting.Indented;
			XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
			xs.Serialize(xm, obiekt, xns);
			// Close flushes the writer's buffered output into sb, so it has to come before
			// sb.ToString().
			xm.Close();
			return sb.ToString();
		}

		/// <summary>
		/// Metoda służy do deserializacji obiektu i jest odwrotnością metody 
		/// <seealso cref="ObiektDoXml" />.
		/// </summary>
		public static object XmlDoObiekt(Type typ, string dane) {
			// Returns object, so the caller casts to the requested type. Malformed XML or a
			// mismatched root causes Deserialize to throw InvalidOperationException.
			XmlSerializer xs = new XmlSerializer(typ, "");
			StringReader sr = new StringReader(dane);
			return xs.Deserialize(sr);
		}

		public static string ObiektDoXmlWithEncoding(Type typ, object obiekt, Encoding kodowanie) {
			XmlSerializer xs = new XmlSerializer(typ, "");
			StringBuilder sb = new StringBuilder();
			// Same steps as ObiektDoXml, differing only in the underlying writer, which receives
			// the caller's encoding.
			XmlNoNamespaceWriter xm = new XmlNoNamespaceWriter(new StringWriterWithEncoding(sb, kodowanie));
			xm.Formatting = System.Xml.Formatting.Indented;
			XmlSerializerNamespaces xns = new XmlSerializerNamespaces();
			xs.Serialize(xm, obiekt, xns);
			xm.Close();
			return sb.ToString();
		}
	}
}
