/*
 * Holds one typed table of downloadable document-template groups and files. Its columns come only
 * from the code that fills it, since the constructor adds none.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP.DsOkna
{
	/// <summary>
	/// Grupy i pliki wzorów dokumentów do pobrania (S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LIST).
	/// </summary>
	public class DsWzoryDokumentowDoPobrania : DataSet
	{
		public DsWzoryDokumentowDoPobrania()
		{
			DataSetName = "DsWzoryDokumentowDoPobrania";
			Tables.Add(new S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable());
		}

		public S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LIST
		{
			get { return (S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable)Tables["S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LIST"]; }
		}

		public class S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable : TypedTableBase<S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow>
		{
			public S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable()
			{
				TableName = "S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LIST";
			}

			/// <summary>
			/// Casts the row at index to the typed row; foreach over the table also yields typed
			/// rows.
			/// </summary>
			public S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow this[int index] { get { return (S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow)Rows[index]; } }

			protected override DataTable CreateInstance() { return new S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable(); }

			/// <summary>
			/// Makes filled rows instances of the row class, so the indexer cast succeeds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow(builder); }

			protected override Type GetRowType() { return typeof(S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow); }
		}

		public class S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow : DataRow
		{
			internal S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow(DataRowBuilder builder) : base(builder) { }

			/// <summary>
			/// Reads by column name, so it throws ArgumentException while no ID_GRUPY column has
			/// been added; ToString turns DBNull into an empty string.
			/// </summary>
			public string ID_GRUPY { get { return this["ID_GRUPY"].ToString(); } }

			public string NAZWA { get { return this["NAZWA"].ToString(); } }
		}
	}
}
