/*
 * Name and value pair written as qualified <Nazwa> and <Wartosc> elements. The public fields are
 * the serialized members, and the XmlIgnore properties wrap them. A null field is left out of the
 * XML.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.Metoda
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;

	[Serializable(), XmlType(TypeName="Parametr"), XmlRoot()]
	public class Parametr
	{
		[XmlElement(ElementName="Nazwa", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Nazwa;

		[XmlElement(ElementName="Wartosc", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Wartosc;

		[XmlIgnore()]
		public string Nazwa
		{
			get
			{
				return __Nazwa;
			}
			set
			{
				__Nazwa = value;
			}
		}

		[XmlIgnore()]
		public string Wartosc
		{
			get
			{
				return __Wartosc;
			}
			set
			{
				__Wartosc = value;
			}
		}
	}
}
