/*
 * Typed DataSet with one table, UMOWY_ZLECENIA_RACHUNKI_LIST. Its rows are created as
 * UMOWY_ZLECENIA_RACHUNKI_LISTRow, which lets the table's indexer cast them and read ID_UMOWY. The
 * constructor adds the table, and the property finds it again by name.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Umowy zlecenia z rachunkami miesiąca (UMOWY_ZLECENIA_RACHUNKI_LIST), lista ZleceniaRachunki.
	/// </summary>
	public class DsZleceniaRachunki : DataSet
	{
		public DsZleceniaRachunki()
		{
			DataSetName = "DsZleceniaRachunki";
			Tables.Add(new UMOWY_ZLECENIA_RACHUNKI_LISTDataTable());
		}

		public UMOWY_ZLECENIA_RACHUNKI_LISTDataTable UMOWY_ZLECENIA_RACHUNKI_LIST
		{
			get { return (UMOWY_ZLECENIA_RACHUNKI_LISTDataTable)Tables["UMOWY_ZLECENIA_RACHUNKI_LIST"]; }
		}

		public class UMOWY_ZLECENIA_RACHUNKI_LISTDataTable : TypedTableBase<UMOWY_ZLECENIA_RACHUNKI_LISTRow>
		{
			public UMOWY_ZLECENIA_RACHUNKI_LISTDataTable()
			{
				TableName = "UMOWY_ZLECENIA_RACHUNKI_LIST";
			}

			public UMOWY_ZLECENIA_RACHUNKI_LISTRow this[int index] { get { return (UMOWY_ZLECENIA_RACHUNKI_LISTRow)Rows[index]; } }

			protected override DataTable CreateInstance() { return new UMOWY_ZLECENIA_RACHUNKI_LISTDataTable(); }

			/// <summary>
			/// Every row the table creates goes through this builder, which is what makes the cast
			/// in the indexer valid.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new UMOWY_ZLECENIA_RACHUNKI_LISTRow(builder); }

			protected override Type GetRowType() { return typeof(UMOWY_ZLECENIA_RACHUNKI_LISTRow); }
		}

		public class UMOWY_ZLECENIA_RACHUNKI_LISTRow : DataRow
		{
			internal UMOWY_ZLECENIA_RACHUNKI_LISTRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// The constructor declares no column, so ID_UMOWY exists only once a fill has added
			/// it. A DBNull value reads as an empty string.
			/// </summary>
			public string ID_UMOWY { get { return this["ID_UMOWY"].ToString(); } }
		}
	}
}
