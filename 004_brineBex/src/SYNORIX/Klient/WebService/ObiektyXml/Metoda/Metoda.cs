/*
 * Root <Metoda> element describing a call with four elements: Nazwa, IuProgramu, IuUzytkownika and
 * a nested <Parametry> block. Public fields carry the XML mapping, and the XmlIgnore properties
 * wrap them. The Parametry property creates its object on first access.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.Metoda
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;

	[Serializable(), XmlRoot(ElementName="Metoda", IsNullable=false)]
	public class Metoda
	{
		[XmlElement(ElementName="Nazwa", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Nazwa;

		[XmlElement(ElementName="IuProgramu", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __IuProgramu;

		[XmlElement(ElementName="IuUzytkownika", Type=typeof(System.String), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string"), EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __IuUzytkownika;

		/// <summary>
		/// Serialized as a single &lt;Parametry&gt; element whose own class writes the individual
		/// &lt;Parametr&gt; children.
		/// </summary>
		[XmlElement(ElementName="Parametry", Type=typeof(Parametry), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
		public Parametry __Parametry;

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
		public string IuProgramu
		{
			get
			{
				return __IuProgramu;
			}
			set
			{
				__IuProgramu = value;
			}
		}

		[XmlIgnore()]
		public string IuUzytkownika
		{
			get
			{
				return __IuUzytkownika;
			}
			set
			{
				__IuUzytkownika = value;
			}
		}

		[XmlIgnore()]
		public Parametry Parametry
		{
			get
			{
				// The field stays null until this getter runs. XmlSerializer reads the field
				// directly, so <Parametry> is written only after the property was used or a value
				// was assigned.
				if ((__Parametry == null))
				{
					__Parametry = new Parametry();
				}
				return __Parametry;
			}
			set
			{
				__Parametry = value;
			}
		}
	}
}
