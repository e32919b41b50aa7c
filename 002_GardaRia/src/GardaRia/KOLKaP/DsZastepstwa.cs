/*
 * Defines the DsZastepstwa data set, which holds one table of applications with an id, a name and
 * a bool flag. The table is added in the constructor, so the getter's cast always succeeds.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Zastępstwa: aplikacje, które obejmuje zastępstwo (PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST, z procedur
	/// PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST i APLIKACJE_LIST); WYBRANA mówi, czy aplikacja jest w zastępstwie.
	/// </summary>
	public class DsZastepstwa : DataSet
	{
		public DsZastepstwa()
		{
			DataSetName = "DsZastepstwa";
			Tables.Add(new PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable());
		}

		public PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST
		{
			get { return (PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable)Tables["PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST"]; }
		}

		public class PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable : DataTable
		{
			public PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable()
			{
				TableName = "PRACOWNICY_ZASTEPSTWA_APLIKACJE_LIST";
				Columns.Add("ID_APLIKACJI", typeof(Guid));
				Columns.Add("NAZWA", typeof(string));
				// WYBRANA is bool, so a cell that was never set holds DBNull rather than false and
				// must be checked before casting.
				Columns.Add("WYBRANA", typeof(bool));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new PRACOWNICY_ZASTEPSTWA_APLIKACJE_LISTDataTable(); }
		}
	}
}
