/*
 * Holds two typed tables for job-position requests and their duties. Neither table declares any
 * columns, so whatever fills them supplies the columns. The constructor registers both tables, and
 * the properties find them again by name. The name each table constructor sets must therefore
 * match the string its property looks up.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Wnioski o utworzenie nowego stanowiska (AK_STANOWISKA_LIST) i obowiązki stanowiska z wniosku
	/// (AK_STANOWISKA_OBOWIAZKI_LIST), wypełniane procedurami o tych nazwach.
	/// </summary>
	public class DsStanowiska : DataSet
	{
		public DsStanowiska()
		{
			DataSetName = "DsStanowiska";
			Tables.Add(new AK_STANOWISKA_LISTDataTable());
			Tables.Add(new AK_STANOWISKA_OBOWIAZKI_LISTDataTable());
		}

		public AK_STANOWISKA_LISTDataTable AK_STANOWISKA_LIST
		{
			get { return (AK_STANOWISKA_LISTDataTable)Tables["AK_STANOWISKA_LIST"]; }
		}

		public AK_STANOWISKA_OBOWIAZKI_LISTDataTable AK_STANOWISKA_OBOWIAZKI_LIST
		{
			get { return (AK_STANOWISKA_OBOWIAZKI_LISTDataTable)Tables["AK_STANOWISKA_OBOWIAZKI_LIST"]; }
		}

		public class AK_STANOWISKA_LISTDataTable : DataTable
		{
			public AK_STANOWISKA_LISTDataTable()
			{
				TableName = "AK_STANOWISKA_LIST";
			}

			/// <summary>
			/// DataTable.Clone and Copy build the new table through CreateInstance. Returning this
			/// subclass keeps the copy typed instead of a plain DataTable.
			/// </summary>
			protected override DataTable CreateInstance() { return new AK_STANOWISKA_LISTDataTable(); }
		}

		public class AK_STANOWISKA_OBOWIAZKI_LISTDataTable : DataTable
		{
			public AK_STANOWISKA_OBOWIAZKI_LISTDataTable()
			{
				TableName = "AK_STANOWISKA_OBOWIAZKI_LIST";
			}

			protected override DataTable CreateInstance() { return new AK_STANOWISKA_OBOWIAZKI_LISTDataTable(); }
		}
	}
}
