/*
 * A DataSet holding one table, S_ETATOW_LIST, that starts with no columns. Its columns come from
 * whatever fills it, and its indexer returns plain DataRow objects.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Słownik etatów (S_ETATOW_LIST z procedury S_ETATOW_LIST).
	/// </summary>
	public class DsEtaty : DataSet
	{
		public DsEtaty()
		{
			DataSetName = "DsEtaty";
			Tables.Add(new S_ETATOW_LISTDataTable());
		}

		public S_ETATOW_LISTDataTable S_ETATOW_LIST
		{
			get { return (S_ETATOW_LISTDataTable)Tables["S_ETATOW_LIST"]; }
		}

		public class S_ETATOW_LISTDataTable : DataTable
		{
			public S_ETATOW_LISTDataTable()
			{
				TableName = "S_ETATOW_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			/// <summary>
			/// Keeps Clone and Copy returning this table type.
			/// </summary>
			protected override DataTable CreateInstance() { return new S_ETATOW_LISTDataTable(); }
		}
	}
}
