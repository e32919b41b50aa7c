/*
 * Typed DataSet with three tables, which the constructor adds and the properties find again by
 * name. Their columns come from whatever fills them, except ID_SEKCJI in the selected-sections
 * table, which is declared up front as Guid. Each table overrides CreateInstance so that copies
 * keep their own type.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Wnioski o zmianę limitów (AK_LIMITY_LIST), wybrane sekcje wniosku (AK_LIMITY_SEKCJE_WYBRANE_LIST)
	/// i obecne warunki pracownika (AK_STARE_WARUNKI_LIST).
	/// </summary>
	public class DsZmianaLimitow : DataSet
	{
		public DsZmianaLimitow()
		{
			DataSetName = "DsZmianaLimitow";
			Tables.Add(new AK_LIMITY_LISTDataTable());
			Tables.Add(new AK_LIMITY_SEKCJE_WYBRANE_LISTDataTable());
			Tables.Add(new AK_STARE_WARUNKI_LISTDataTable());
		}

		public AK_LIMITY_LISTDataTable AK_LIMITY_LIST
		{
			get { return (AK_LIMITY_LISTDataTable)Tables["AK_LIMITY_LIST"]; }
		}

		public AK_LIMITY_SEKCJE_WYBRANE_LISTDataTable AK_LIMITY_SEKCJE_WYBRANE_LIST
		{
			get { return (AK_LIMITY_SEKCJE_WYBRANE_LISTDataTable)Tables["AK_LIMITY_SEKCJE_WYBRANE_LIST"]; }
		}

		public AK_STARE_WARUNKI_LISTDataTable AK_STARE_WARUNKI_LIST
		{
			get { return (AK_STARE_WARUNKI_LISTDataTable)Tables["AK_STARE_WARUNKI_LIST"]; }
		}

		public class AK_LIMITY_LISTDataTable : DataTable
		{
			public AK_LIMITY_LISTDataTable()
			{
				TableName = "AK_LIMITY_LIST";
			}

			/// <summary>
			/// Returns a plain DataRow by position; an index outside 0..Rows.Count-1 throws, as it
			/// does on Rows.
			/// </summary>
			public DataRow this[int index] { get { return Rows[index]; } }

			/// <summary>
			/// DataTable.Clone and Copy build the copy through CreateInstance, so a cloned table
			/// can still be cast to AK_LIMITY_LISTDataTable.
			/// </summary>
			protected override DataTable CreateInstance() { return new AK_LIMITY_LISTDataTable(); }
		}

		public class AK_LIMITY_SEKCJE_WYBRANE_LISTDataTable : DataTable
		{
			public AK_LIMITY_SEKCJE_WYBRANE_LISTDataTable()
			{
				TableName = "AK_LIMITY_SEKCJE_WYBRANE_LIST";
				// the sections' keys are read back as Guid (the chosen sections' XML)
				Columns.Add("ID_SEKCJI", typeof(Guid));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_LIMITY_SEKCJE_WYBRANE_LISTDataTable(); }
		}

		public class AK_STARE_WARUNKI_LISTDataTable : DataTable
		{
			public AK_STARE_WARUNKI_LISTDataTable()
			{
				TableName = "AK_STARE_WARUNKI_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_STARE_WARUNKI_LISTDataTable(); }
		}
	}
}
