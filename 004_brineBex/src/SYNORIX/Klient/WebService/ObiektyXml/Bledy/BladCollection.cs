/*
 * ArrayList holding Blad items, with typed Add, Insert, Remove and indexer. Add returns the item
 * it was given, and the parameterless Add appends a new Blad. Inherited ArrayList members still
 * accept any object. The indexer's cast then throws InvalidCastException for a stored non-Blad.
 */
using System;
using System.ComponentModel;

namespace SYNORIX.Klient.WebService.ObiektyXml.Bledy
{
	[Serializable, EditorBrowsable(EditorBrowsableState.Advanced)]
	public class BladCollection: System.Collections.ArrayList
	{
		public Blad Add(Blad obj)
		{
			base.Add(obj);
			return obj;
		}

		public Blad Add()
		{
			return Add(new Blad());
		}

		public void Insert(int index, Blad obj)
		{
			base.Insert(index, obj);
		}

		public void Remove(Blad obj)
		{
			base.Remove(obj);
		}

		public new Blad this[int index]
		{
			get
			{
				return (Blad) base[index];
			}
			set
			{
				base[index] = value;
			}
		}
	}
}
