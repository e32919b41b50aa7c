/*
 * XML-serializable error entry carried as three attributes: numer, obiekt and komunikat. The
 * public double-underscore fields are what XmlSerializer reads and writes. The properties are
 * XmlIgnore wrappers over them, so each value appears once in the XML.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Bledy
{
	[Serializable, XmlType(TypeName="Blad"), XmlRoot()]
	public class Blad
	{
		/// <summary>
		/// numer is held as a string but declared with XML data type "integer", so XmlSerializer
		/// maps it to xs:integer in schema terms.
		/// </summary>
		[XmlAttribute(AttributeName="numer", DataType="integer"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __numer;

		[XmlAttribute(AttributeName="obiekt", DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __obiekt;

		[XmlAttribute(AttributeName="komunikat", DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __komunikat;

		[XmlIgnore()]
		public string numer
		{
			get
			{
				return __numer;
			}
			set
			{
				__numer = value;
			}
		}

		[XmlIgnore()]
		public string obiekt
		{
			get
			{
				return __obiekt;
			}
			set
			{
				__obiekt = value;
			}
		}

		[XmlIgnore()]
		public string komunikat
		{
			get
			{
				return __komunikat;
			}
			set
			{
				__komunikat = value;
			}
		}
	}
}
