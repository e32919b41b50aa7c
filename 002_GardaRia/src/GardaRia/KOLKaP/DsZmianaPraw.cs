/*
 * Typed DataSet grouping six tables for a rights-change request; the constructor adds each one and
 * its property returns it by name. Most columns come from the fill. Only the application and unit
 * tables declare PRAWO_STARE and PRAWO_NOWE as bool, and AK_STARE_WARUNKI_LIST declares ZP as
 * string. Each table overrides CreateInstance so that Clone and Copy give back the same derived
 * type.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Wnioski o zmianę praw: lista wniosków (AK_ZMIANA_PRAW_LIST), wnioski o inne prawa (AK_ZMIANA_PRAW_INNE_LIST),
	/// prawa do aplikacji i jednostek z ich starym i nowym stanem (AK_ZMIANA_PRAW_APLIKACJE_LIST, AK_ZMIANA_PRAW_MPZ_LIST: PRAWO_STARE, PRAWO_NOWE),
	/// obecne warunki pracownika (AK_STARE_WARUNKI_LIST) i funkcje użytkownika (AK_FUNKCJE_UZYTKOWNIK_LIST).
	/// </summary>
	public class DsZmianaPraw : DataSet
	{
		public DsZmianaPraw()
		{
			DataSetName = "DsZmianaPraw";
			Tables.Add(new AK_ZMIANA_PRAW_LISTDataTable());
			Tables.Add(new AK_ZMIANA_PRAW_INNE_LISTDataTable());
			Tables.Add(new AK_ZMIANA_PRAW_APLIKACJE_LISTDataTable());
			Tables.Add(new AK_ZMIANA_PRAW_MPZ_LISTDataTable());
			// This AK_STARE_WARUNKI_LISTDataTable is nested in DsZmianaPraw and is a different
			// type from the one of the same name in DsZmianaLimitow. The two are not
			// interchangeable even though their table names match.
			Tables.Add(new AK_STARE_WARUNKI_LISTDataTable());
			Tables.Add(new AK_FUNKCJE_UZYTKOWNIK_LISTDataTable());
		}

		public AK_ZMIANA_PRAW_LISTDataTable AK_ZMIANA_PRAW_LIST
		{
			get { return (AK_ZMIANA_PRAW_LISTDataTable)Tables["AK_ZMIANA_PRAW_LIST"]; }
		}

		public AK_ZMIANA_PRAW_INNE_LISTDataTable AK_ZMIANA_PRAW_INNE_LIST
		{
			get { return (AK_ZMIANA_PRAW_INNE_LISTDataTable)Tables["AK_ZMIANA_PRAW_INNE_LIST"]; }
		}

		public AK_ZMIANA_PRAW_APLIKACJE_LISTDataTable AK_ZMIANA_PRAW_APLIKACJE_LIST
		{
			get { return (AK_ZMIANA_PRAW_APLIKACJE_LISTDataTable)Tables["AK_ZMIANA_PRAW_APLIKACJE_LIST"]; }
		}

		public AK_ZMIANA_PRAW_MPZ_LISTDataTable AK_ZMIANA_PRAW_MPZ_LIST
		{
			get { return (AK_ZMIANA_PRAW_MPZ_LISTDataTable)Tables["AK_ZMIANA_PRAW_MPZ_LIST"]; }
		}

		public AK_STARE_WARUNKI_LISTDataTable AK_STARE_WARUNKI_LIST
		{
			get { return (AK_STARE_WARUNKI_LISTDataTable)Tables["AK_STARE_WARUNKI_LIST"]; }
		}

		public AK_FUNKCJE_UZYTKOWNIK_LISTDataTable AK_FUNKCJE_UZYTKOWNIK_LIST
		{
			get { return (AK_FUNKCJE_UZYTKOWNIK_LISTDataTable)Tables["AK_FUNKCJE_UZYTKOWNIK_LIST"]; }
		}

		/// <summary>
		/// The request list itself; it declares no columns and takes them all from the fill.
		/// </summary>
		public class AK_ZMIANA_PRAW_LISTDataTable : DataTable
		{
			public AK_ZMIANA_PRAW_LISTDataTable()
			{
				TableName = "AK_ZMIANA_PRAW_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_PRAW_LISTDataTable(); }
		}

		public class AK_ZMIANA_PRAW_INNE_LISTDataTable : DataTable
		{
			public AK_ZMIANA_PRAW_INNE_LISTDataTable()
			{
				TableName = "AK_ZMIANA_PRAW_INNE_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_PRAW_INNE_LISTDataTable(); }
		}

		public class AK_ZMIANA_PRAW_APLIKACJE_LISTDataTable : DataTable
		{
			public AK_ZMIANA_PRAW_APLIKACJE_LISTDataTable()
			{
				TableName = "AK_ZMIANA_PRAW_APLIKACJE_LIST";
				// Declaring the type before the fill makes incoming values convert to bool, so the
				// old and new state of a right can be compared directly. Either column may still
				// hold DBNull.
				Columns.Add("PRAWO_STARE", typeof(bool));
				Columns.Add("PRAWO_NOWE", typeof(bool));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_PRAW_APLIKACJE_LISTDataTable(); }
		}

		public class AK_ZMIANA_PRAW_MPZ_LISTDataTable : DataTable
		{
			public AK_ZMIANA_PRAW_MPZ_LISTDataTable()
			{
				TableName = "AK_ZMIANA_PRAW_MPZ_LIST";
				// Same pair of bool columns as the application table, with the same conversion and
				// the same DBNull rule.
				Columns.Add("PRAWO_STARE", typeof(bool));
				Columns.Add("PRAWO_NOWE", typeof(bool));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_PRAW_MPZ_LISTDataTable(); }
		}

		public class AK_STARE_WARUNKI_LISTDataTable : DataTable
		{
			public AK_STARE_WARUNKI_LISTDataTable()
			{
				TableName = "AK_STARE_WARUNKI_LIST";
				// the user's function of rights administrator, read for a new request (empty when the list does not give it)
				Columns.Add("ZP", typeof(string));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_STARE_WARUNKI_LISTDataTable(); }
		}

		public class AK_FUNKCJE_UZYTKOWNIK_LISTDataTable : DataTable
		{
			public AK_FUNKCJE_UZYTKOWNIK_LISTDataTable()
			{
				TableName = "AK_FUNKCJE_UZYTKOWNIK_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new AK_FUNKCJE_UZYTKOWNIK_LISTDataTable(); }
		}
	}
}
