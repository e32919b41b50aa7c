/*
 * ArrayList holding PrawoDoAplikacji items, with typed Add, Insert, Remove and indexer. Add
 * returns the item passed in, and the parameterless Add appends a new instance. Inherited untyped
 * members can still store other objects, and the indexer's cast then throws InvalidCastException.
 */
namespace SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji
{
	using System;
	using System.ComponentModel;

	[Serializable(), EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ListaPrawDoAplikacjiCollection: System.Collections.ArrayList
	{
		public PrawoDoAplikacji Add(PrawoDoAplikacji obj)
		{
			base.Add(obj);
			return obj;
		}

		public PrawoDoAplikacji Add()
		{
			return Add(new PrawoDoAplikacji());
		}

		public void Insert(int index, PrawoDoAplikacji obj)
		{
			base.Insert(index, obj);
		}

		public void Remove(PrawoDoAplikacji obj)
		{
			base.Remove(obj);
		}

		public new PrawoDoAplikacji this[int index]
		{
			get
			{
				return (PrawoDoAplikacji) base[index];
			}
			set
			{
				base[index] = value;
			}
		}
	}
}
