/*
 * Defines the DsZakresyPrac data set with a single table that declares no columns, so its schema
 * is whatever the loaded data supplies.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Słownik zakresów prac stanowiska (S_ZAKRESOW_PRAC_LIST z procedury S_ZAKRESOW_PRAC_LIST).
	/// </summary>
	public class DsZakresyPrac : DataSet
	{
		public DsZakresyPrac()
		{
			DataSetName = "DsZakresyPrac";
			Tables.Add(new S_ZAKRESOW_PRAC_LISTDataTable());
		}

		public S_ZAKRESOW_PRAC_LISTDataTable S_ZAKRESOW_PRAC_LIST
		{
			get { return (S_ZAKRESOW_PRAC_LISTDataTable)Tables["S_ZAKRESOW_PRAC_LIST"]; }
		}

		public class S_ZAKRESOW_PRAC_LISTDataTable : DataTable
		{
			public S_ZAKRESOW_PRAC_LISTDataTable()
			{
				TableName = "S_ZAKRESOW_PRAC_LIST";
			}

			/// <summary>
			/// Plain DataRow indexer; an index out of range throws IndexOutOfRangeException.
			/// </summary>
			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new S_ZAKRESOW_PRAC_LISTDataTable(); }
		}
	}
}
