/*
 * One entry in an application rights list: IuAplikacji, DataOd and DataDo, written as unqualified
 * child elements. All three are plain strings. The public fields carry the XML mapping, and the
 * properties are XmlIgnore wrappers.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;

	[Serializable(), XmlType(TypeName="PrawoDoAplikacji"), XmlRoot()]
	public class PrawoDoAplikacji
	{
		/// <summary>
		/// With IsNullable false, XmlSerializer omits the element entirely when the field is null
		/// and writes no xsi:nil.
		/// </summary>
		[XmlElement(ElementName="IuAplikacji", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __IuAplikacji;

		[XmlElement(ElementName="DataOd", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __DataOd;

		[XmlElement(ElementName="DataDo", Type=typeof(System.String), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __DataDo;

		[XmlIgnore()]
		public string IuAplikacji
		{
			get
			{
				return __IuAplikacji;
			}
			set
			{
				__IuAplikacji = value;
			}
		}

		[XmlIgnore()]
		public string DataOd
		{
			get
			{
				return __DataOd;
			}
			set
			{
				__DataOd = value;
			}
		}

		[XmlIgnore()]
		public string DataDo
		{
			get
			{
				return __DataDo;
			}
			set
			{
				__DataDo = value;
			}
		}

		/// <summary>
		/// DataDo starts as "", so a new entry writes an empty &lt;DataDo /&gt; instead of omitting
		/// it. When reading, the constructor runs first, so missing DataDo XML leaves "" rather
		/// than null.
		/// </summary>
		public PrawoDoAplikacji()
		{
			DataDo = "";
		}
	}
}
