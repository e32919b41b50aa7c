/*
 * Root <Bledy> element whose <Blad> children are stored in __BladCollection. Every member goes
 * through the BladCollection property, which creates the list on first access. Callers therefore
 * never see a null list, even on a freshly built or freshly deserialized object.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace SYNORIX.Klient.WebService.ObiektyXml.Bledy
{
	[Serializable, XmlRoot(ElementName="Bledy", IsNullable=false)]
	public class Bledy
	{
		/// <summary>
		/// XmlElement on a collection field writes each item as a repeated &lt;Blad&gt; element
		/// directly under &lt;Bledy&gt;, with no wrapper element.
		/// </summary>
		[XmlElement(ElementName="Blad", Type=typeof(Blad), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified), EditorBrowsable(EditorBrowsableState.Advanced)]
		public BladCollection __BladCollection;

		/// <summary>
		/// DispId -4 marks this as the standard COM enumerator, so COM clients can iterate the
		/// entries.
		/// </summary>
		[DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return BladCollection.GetEnumerator();
		}

		public Blad Add(Blad obj)
		{
			return BladCollection.Add(obj);
		}

		[XmlIgnore()]
		public Blad this[int index]
		{
			get
			{
				return BladCollection[index];
			}
		}

		[XmlIgnore()]
		public int Count
		{
			get
			{
				return BladCollection.Count;
			}
		}

		public void Clear()
		{
			BladCollection.Clear();
		}

		/// <summary>
		/// ArrayList.Remove deletes the first equal item. If one instance is stored at indices 0
		/// and 3, Remove(3) returns it but removes the copy at index 0.
		/// </summary>
		public Blad Remove(int index)
		{
			Blad obj = BladCollection[index];
			BladCollection.Remove(obj);
			return obj;
		}

		public void Remove(object obj)
		{
			BladCollection.Remove(obj);
		}

		[XmlIgnore()]
		public BladCollection BladCollection
		{
			get
			{
				// Lazy creation, so a serialized object that had no entries starts with an empty
				// list once the property is used.
				if ((__BladCollection == null))
				{
					__BladCollection = new BladCollection();
				}
				return __BladCollection;
			}
			set
			{
				__BladCollection = value;
			}
		}
	}
}
