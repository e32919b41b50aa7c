/*
 * Builds a DataSet holding two tables, one for contracts and one for annexes, with no declared
 * columns, so their columns take whatever shape the fill gives them. The tables override
 * CreateInstance so that copies keep their class. The indexers return plain DataRow objects, read
 * by column name.
 */
using System;
using System.Data;

namespace GardaRia.DataMod
{
	/// <summary>
	/// Umowy pracownika do przeglądania (UMOWY_LIST z UMOWY_PRZEGLADANIE_LIST) i aneksy umowy (ANEKSY_LISTY z UMOWY_ANEKSY_PRZEGLADANIE_LIST).
	/// </summary>
	public class DsUmowy : DataSet
	{
		public DsUmowy()
		{
			DataSetName = "DsUmowy";
			Tables.Add(new UMOWY_LISTDataTable());
			Tables.Add(new ANEKSY_LISTYDataTable());
		}

		/// <summary>
		/// Returns null if no table named UMOWY_LIST is in the set.
		/// </summary>
		public UMOWY_LISTDataTable UMOWY_LIST
		{
			get { return (UMOWY_LISTDataTable)Tables["UMOWY_LIST"]; }
		}

		public ANEKSY_LISTYDataTable ANEKSY_LISTY
		{
			get { return (ANEKSY_LISTYDataTable)Tables["ANEKSY_LISTY"]; }
		}

		public class UMOWY_LISTDataTable : DataTable
		{
			public UMOWY_LISTDataTable()
			{
				TableName = "UMOWY_LIST";
			}

			/// <summary>
			/// Rows[index] throws IndexOutOfRangeException for an index outside the row count.
			/// </summary>
			public DataRow this[int index] { get { return Rows[index]; } }

			/// <summary>
			/// Clone and Copy go through this, so the copy is a UMOWY_LISTDataTable again.
			/// </summary>
			protected override DataTable CreateInstance() { return new UMOWY_LISTDataTable(); }
		}

		public class ANEKSY_LISTYDataTable : DataTable
		{
			public ANEKSY_LISTYDataTable()
			{
				TableName = "ANEKSY_LISTY";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			/// <summary>
			/// Keeps copies of the annex table typed.
			/// </summary>
			protected override DataTable CreateInstance() { return new ANEKSY_LISTYDataTable(); }
		}
	}
}
