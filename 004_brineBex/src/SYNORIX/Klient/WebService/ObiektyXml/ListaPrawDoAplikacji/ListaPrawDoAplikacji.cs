/*
 * Root <ListaPrawDoAplikacji> element holding a list of PrawoDoAplikacji, each written as a
 * repeated <PrawoDoAplikacji> child. All members delegate to the ListaPrawDoAplikacjiCollection
 * property, which creates the list on first access. The XmlIgnore property keeps the list from
 * being serialized twice.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[Serializable(), XmlRoot(ElementName="ListaPrawDoAplikacji", IsNullable=false)]
	public class ListaPrawDoAplikacji
	{
		[XmlElement(ElementName="PrawoDoAplikacji", Type=typeof(PrawoDoAplikacji), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
		public ListaPrawDoAplikacjiCollection __ListaPrawDoAplikacjiCollection;

		/// <summary>
		/// DispId -4 exposes this as the standard COM enumerator.
		/// </summary>
		[DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ListaPrawDoAplikacjiCollection.GetEnumerator();
		}

		public PrawoDoAplikacji Add(PrawoDoAplikacji obj)
		{
			return ListaPrawDoAplikacjiCollection.Add(obj);
		}

		[XmlIgnore()]
		public PrawoDoAplikacji this[int index]
		{
			get
			{
				return ListaPrawDoAplikacjiCollection[index];
			}
		}

		[XmlIgnore()]
		public int Count
		{
			get
			{
				return ListaPrawDoAplikacjiCollection.Count;
			}
		}

		public void Clear()
		{
			ListaPrawDoAplikacjiCollection.Clear();
		}

		/// <summary>
		/// Removal goes by equality rather than by position. If one instance sits at two indices,
		/// the earlier one is removed even though the returned item came from the later index.
		/// </summary>
		public PrawoDoAplikacji Remove(int index)
		{
			PrawoDoAplikacji obj = ListaPrawDoAplikacjiCollection[index];
			ListaPrawDoAplikacjiCollection.Remove(obj);
			return obj;
		}

		public void Remove(object obj)
		{
			ListaPrawDoAplikacjiCollection.Remove(obj);
		}

		[XmlIgnore()]
		public ListaPrawDoAplikacjiCollection ListaPrawDoAplikacjiCollection
		{
			get
			{
				// Until a member touches this property, the field stays null, and XmlSerializer,
				// which reads the field directly, writes no child elements.
				if ((__ListaPrawDoAplikacjiCollection == null))
				{
					__ListaPrawDoAplikacjiCollection = new ListaPrawDoAplikacjiCollection();
				}
				return __ListaPrawDoAplikacjiCollection;
			}
			set
			{
				__ListaPrawDoAplikacjiCollection = value;
			}
		}
	}
}
