/*
 * Typed DataSet with a single table, AK_ZMIANA_STRUKTURY_LIST, which the constructor adds and the
 * property returns by name. The table declares no columns and takes them from the fill. It
 * overrides CreateInstance so that Clone and Copy keep its type.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Wnioski o zmianę struktury (AK_ZMIANA_STRUKTURY_LIST).
	/// </summary>
	public class DsZmianaStruktury : DataSet
	{
		public DsZmianaStruktury()
		{
			DataSetName = "DsZmianaStruktury";
			Tables.Add(new AK_ZMIANA_STRUKTURY_LISTDataTable());
		}

		public AK_ZMIANA_STRUKTURY_LISTDataTable AK_ZMIANA_STRUKTURY_LIST
		{
			get { return (AK_ZMIANA_STRUKTURY_LISTDataTable)Tables["AK_ZMIANA_STRUKTURY_LIST"]; }
		}

		public class AK_ZMIANA_STRUKTURY_LISTDataTable : DataTable
		{
			public AK_ZMIANA_STRUKTURY_LISTDataTable()
			{
				TableName = "AK_ZMIANA_STRUKTURY_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_STRUKTURY_LISTDataTable(); }
		}
	}
}
