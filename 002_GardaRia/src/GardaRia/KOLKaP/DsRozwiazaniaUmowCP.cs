/*
 * Holds the civil-contract termination dictionary in one table added by the constructor; the table
 * declares no columns, so its schema comes from the fill.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Słownik sposobów rozwiązania umów cywilnoprawnych (S_ROZWIAZAN_UMOWY_FAKTURA_LIST z procedury S_ROZWIAZAN_UMOWY_FAKTURA_LIST).
	/// </summary>
	public class DsRozwiazaniaUmowCP : DataSet
	{
		public DsRozwiazaniaUmowCP()
		{
			DataSetName = "DsRozwiazaniaUmowCP";
			Tables.Add(new S_ROZWIAZAN_UMOWY_FAKTURA_LISTDataTable());
		}

		public S_ROZWIAZAN_UMOWY_FAKTURA_LISTDataTable S_ROZWIAZAN_UMOWY_FAKTURA_LIST
		{
			get { return (S_ROZWIAZAN_UMOWY_FAKTURA_LISTDataTable)Tables["S_ROZWIAZAN_UMOWY_FAKTURA_LIST"]; }
		}

		public class S_ROZWIAZAN_UMOWY_FAKTURA_LISTDataTable : DataTable
		{
			public S_ROZWIAZAN_UMOWY_FAKTURA_LISTDataTable()
			{
				TableName = "S_ROZWIAZAN_UMOWY_FAKTURA_LIST";
			}

			/// <summary>
			/// Index shortcut over Rows; an index outside 0 to Rows.Count-1 throws
			/// IndexOutOfRangeException.
			/// </summary>
			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new S_ROZWIAZAN_UMOWY_FAKTURA_LISTDataTable(); }
		}
	}
}
