/*
 * Holds one typed table for a company's grade groups. The table declares no columns, so its
 * columns are whatever the code that fills it supplies.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Grupy zaszeregowania firmy (procedura GRUPY_ZASZEREGOWANIA_LIST).
	/// </summary>
	public class DsGrupyZaszeregowania : DataSet
	{
		public DsGrupyZaszeregowania()
		{
			DataSetName = "DsGrupyZaszeregowania";
			Tables.Add(new GRUPY_ZASZEREGOWANIA_LISTDataTable());
		}

		public GRUPY_ZASZEREGOWANIA_LISTDataTable GRUPY_ZASZEREGOWANIA_LIST
		{
			get { return (GRUPY_ZASZEREGOWANIA_LISTDataTable)Tables["GRUPY_ZASZEREGOWANIA_LIST"]; }
		}

		public class GRUPY_ZASZEREGOWANIA_LISTDataTable : DataTable
		{
			public GRUPY_ZASZEREGOWANIA_LISTDataTable()
			{
				TableName = "GRUPY_ZASZEREGOWANIA_LIST";
			}

			/// <summary>
			/// Lets Clone and Copy return this typed class rather than a plain DataTable.
			/// </summary>
			protected override DataTable CreateInstance() { return new GRUPY_ZASZEREGOWANIA_LISTDataTable(); }
		}
	}
}
