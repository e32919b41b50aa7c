/*
 * Typed DataSet with two tables, PRACOWNICY_LIST and AK_ZMIANA_LOGINU_LIST, which the constructor
 * adds and the properties return by name. No columns are declared here; each table takes the
 * columns of whatever fills it.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Pracownicy do wyboru (PRACOWNICY_LIST z procedury AK_PRACOWNICY_LIST): wybór pracownika na stronach zatrudnienia, zmiany loginu i grup mailowych.
	/// Wnioski o zmianę loginu (AK_ZMIANA_LOGINU_LIST).
	/// </summary>
	public class DsZmianaLoginu : DataSet
	{
		public DsZmianaLoginu()
		{
			DataSetName = "DsZmianaLoginu";
			Tables.Add(new PRACOWNICY_LISTDataTable());
			Tables.Add(new AK_ZMIANA_LOGINU_LISTDataTable());
		}

		public AK_ZMIANA_LOGINU_LISTDataTable AK_ZMIANA_LOGINU_LIST
		{
			get { return (AK_ZMIANA_LOGINU_LISTDataTable)Tables["AK_ZMIANA_LOGINU_LIST"]; }
		}

		/// <summary>
		/// Unlike PRACOWNICY_LIST, this table has no indexer, so its rows are reached through Rows.
		/// </summary>
		public class AK_ZMIANA_LOGINU_LISTDataTable : DataTable
		{
			public AK_ZMIANA_LOGINU_LISTDataTable()
			{
				TableName = "AK_ZMIANA_LOGINU_LIST";
			}

			protected override DataTable CreateInstance() { return new AK_ZMIANA_LOGINU_LISTDataTable(); }
		}

		public PRACOWNICY_LISTDataTable PRACOWNICY_LIST
		{
			get { return (PRACOWNICY_LISTDataTable)Tables["PRACOWNICY_LIST"]; }
		}

		public class PRACOWNICY_LISTDataTable : DataTable
		{
			public PRACOWNICY_LISTDataTable()
			{
				TableName = "PRACOWNICY_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new PRACOWNICY_LISTDataTable(); }
		}
	}
}
