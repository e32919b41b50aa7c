/*
 * <Parametry> element holding Parametr items, each written as a repeated <Parametr> child. Every
 * member delegates to the ParametrCollection property, which creates the list on first access.
 * Callers therefore always get a usable list.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.Metoda
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Serializable(), XmlType(TypeName="Parametry"), XmlRoot()]
	public class Parametry
	{
		/// <summary>
		/// XmlElement on the collection places each &lt;Parametr&gt; directly under
		/// &lt;Parametry&gt;, with no extra wrapper.
		/// </summary>
		[XmlElement(ElementName="Parametr", Type=typeof(Parametr), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
		public ParametrCollection __ParametrCollection;

		[DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ParametrCollection.GetEnumerator();
		}

		public Parametr Add(Parametr obj)
		{
			return ParametrCollection.Add(obj);
		}

		[XmlIgnore()]
		public Parametr this[int index]
		{
			get
			{
				return ParametrCollection[index];
			}
		}

		[XmlIgnore()]
		public int Count
		{
			get
			{
				return ParametrCollection.Count;
			}
		}

		public void Clear()
		{
			ParametrCollection.Clear();
		}

		/// <summary>
		/// Removes by equality, not position. The returned item is the one at index, but if the
		/// same instance appears earlier in the list, that earlier occurrence is the one deleted.
		/// </summary>
		public Parametr Remove(int index)
		{
			Parametr obj = ParametrCollection[index];
			ParametrCollection.Remove(obj);
			return obj;
		}

		public void Remove(object obj)
		{
			ParametrCollection.Remove(obj);
		}

		[XmlIgnore()]
		public ParametrCollection ParametrCollection
		{
			get
			{
				// Lazy creation. Until it runs, the field is null and serializes as no children.
				if ((__ParametrCollection == null))
				{
					__ParametrCollection = new ParametrCollection();
				}
				return __ParametrCollection;
			}
			set
			{
				__ParametrCollection = value;
			}
		}
	}
}
