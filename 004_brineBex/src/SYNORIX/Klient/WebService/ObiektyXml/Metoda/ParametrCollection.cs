/*
 * ArrayList holding Parametr items, with typed Add, Insert, Remove and indexer. Add returns what
 * it adds, and the parameterless Add appends a new Parametr. Inherited untyped members remain
 * usable, and the indexer's cast throws InvalidCastException for any non-Parametr stored through
 * them.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.Metoda
{
	using System;
	using System.ComponentModel;

	[Serializable(), EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ParametrCollection: System.Collections.ArrayList
	{
		public Parametr Add(Parametr obj)
		{
			base.Add(obj);
			return obj;
		}

		public Parametr Add()
		{
			return Add(new Parametr());
		}

		public void Insert(int index, Parametr obj)
		{
			base.Insert(index, obj);
		}

		public void Remove(Parametr obj)
		{
			base.Remove(obj);
		}

		public new Parametr this[int index]
		{
			get
			{
				return (Parametr) base[index];
			}
			set
			{
				base[index] = value;
			}
		}
	}
}
