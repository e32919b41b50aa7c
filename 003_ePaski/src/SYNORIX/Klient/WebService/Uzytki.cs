/*
 * Converts objects to and from XML text with XmlSerializer, using an empty default namespace.
 * Output is indented and built in a StringBuilder that is returned as a string. The two
 * serializing methods differ only in the text writer: one uses a plain StringWriter, the other one
 * that reports a caller-chosen Encoding.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Web.Services;

using System.Xml.Xsl;
using System.Xml.XPath;
using System.Security.Policy;

namespace SYNORIX.Klient.WebService
{
    public class Uzytki
    {
        public static string ObiektDoXml(Type typ, object obiekt)
        {
            XmlSerializer s = new XmlSerializer(typ, "");

            StringBuilder sb = new StringBuilder();
            XmlNoNamespaceWriter writer = new XmlNoNamespaceWriter(new StringWriter(sb));
            writer.Formatting = Formatting.Indented;

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

            s.Serialize(writer, obiekt, ns);
            // Closing flushes the writer into sb, so sb must not be read before this call.
            writer.Close();

            return sb.ToString();
        }

        public static object XmlDoObiekt(Type typ, string dane)
        {
            XmlSerializer s = new XmlSerializer(typ, "");

            StringReader sr = new StringReader(dane);

            return s.Deserialize(sr);
        }

        public static string ObiektDoXmlWithEncoding(Type typ, object obiekt, Encoding kodowanie)
        {
            XmlSerializer s = new XmlSerializer(typ, "");

            StringBuilder sb = new StringBuilder();
            // Same as ObiektDoXml, except that the text writer reports kodowanie as its Encoding.
            XmlNoNamespaceWriter writer = new XmlNoNamespaceWriter(new StringWriterWithEncoding(sb, kodowanie));
            writer.Formatting = Formatting.Indented;

            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();

            s.Serialize(writer, obiekt, ns);
            writer.Close();

            return sb.ToString();
        }
    }
}
