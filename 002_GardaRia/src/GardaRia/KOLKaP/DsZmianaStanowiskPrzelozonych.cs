/*
 * Typed DataSet for a change of supervisors' positions, with four tables that the constructor adds
 * and the properties return by name. The positions table and the two application tables declare
 * their columns up front. The application tables share ID_STANOWISKA with the positions table and
 * also carry ID_APLIKACJI, NAZWA and WYBRANA. No DataRelation is declared, so rows are matched to
 * a position by comparing ID_STANOWISKA values.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Wniosek o zmianę stanowisk przełożonych jednostki: stanowiska (AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST),
	/// aplikacje każdego stanowiska po zmianie (AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST) i przed nią
	/// (MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST), aplikacje firmy (APLIKACJE_LIST); WYBRANA mówi, czy stanowisko ma aplikację.
	/// </summary>
	public class DsZmianaStanowiskPrzelozonych : DataSet
	{
		public DsZmianaStanowiskPrzelozonych()
		{
			DataSetName = "DsZmianaStanowiskPrzelozonych";
			Tables.Add(new AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable());
			Tables.Add(new AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable());
			Tables.Add(new MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable());
			Tables.Add(new APLIKACJE_LISTDataTable());
		}

		public AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST
		{
			get { return (AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable)Tables["AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST"]; }
		}

		public AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST
		{
			get { return (AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable)Tables["AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST"]; }
		}

		public MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST
		{
			get { return (MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable)Tables["MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST"]; }
		}

		public APLIKACJE_LISTDataTable APLIKACJE_LIST
		{
			get { return (APLIKACJE_LISTDataTable)Tables["APLIKACJE_LIST"]; }
		}

		public class AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable : DataTable
		{
			public AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable()
			{
				TableName = "AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LIST";
				// Declaring ID_STANOWISKA as Guid makes loaded or assigned values convert to Guid,
				// the same type the application tables use for this key.
				Columns.Add("ID_STANOWISKA", typeof(Guid));
				Columns.Add("KOD_STANOWISKA", typeof(string));
				Columns.Add("NAZWA_STANOWISKA", typeof(string));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			/// <summary>
			/// The cast succeeds only because NewRowFromBuilder below creates this row type. The
			/// new row stays detached until it is added to Rows.
			/// </summary>
			public AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow NewAK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow() { return (AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow)NewRow(); }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow(builder); }

			protected override Type GetRowType() { return typeof(AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow); }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTDataTable(); }
		}

		/// <summary>
		/// Adds no typed accessors; values are read and set through the string indexer with the
		/// column names declared in the table.
		/// </summary>
		public class AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow : DataRow
		{
			internal AK_ZMIANA_STANOWISK_PRZELOZONYCH_STANOWISKA_LISTRow(DataRowBuilder builder) : base(builder) { }
		}

		public class AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable : DataTable
		{
			public AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable()
			{
				TableName = "AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LIST";
				// ID_STANOWISKA ties each row to a position and ID_APLIKACJI names the
				// application, so one position may have several rows.
				Columns.Add("ID_STANOWISKA", typeof(Guid));
				Columns.Add("ID_APLIKACJI", typeof(Guid));
				Columns.Add("NAZWA", typeof(string));
				// WYBRANA is bool, so a checkbox state can be stored and compared without text
				// conversion. An unset value is DBNull, not false.
				Columns.Add("WYBRANA", typeof(bool));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			public AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow NewAK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow() { return (AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow)NewRow(); }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow(builder); }

			protected override Type GetRowType() { return typeof(AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow); }

			protected override DataTable CreateInstance() { return new AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTDataTable(); }
		}

		public class AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow : DataRow
		{
			internal AK_ZMIANA_STANOWISK_PRZELOZONYCH_APLIKACJE_LISTRow(DataRowBuilder builder) : base(builder) { }
		}

		/// <summary>
		/// Same four columns and types as the after-change table, which keeps the two comparable
		/// position by position. Rows here are plain DataRow, with no typed row class.
		/// </summary>
		public class MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable : DataTable
		{
			public MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable()
			{
				TableName = "MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LIST";
				Columns.Add("ID_STANOWISKA", typeof(Guid));
				Columns.Add("ID_APLIKACJI", typeof(Guid));
				Columns.Add("NAZWA", typeof(string));
				Columns.Add("WYBRANA", typeof(bool));
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new MPZ_STANOWISKA_PRZELOZONYCH_APLIKACJE_MPZ_LISTDataTable(); }
		}

		/// <summary>
		/// Declares no columns; they come from the fill.
		/// </summary>
		public class APLIKACJE_LISTDataTable : DataTable
		{
			public APLIKACJE_LISTDataTable()
			{
				TableName = "APLIKACJE_LIST";
			}

			public DataRow this[int index] { get { return Rows[index]; } }

			protected override DataTable CreateInstance() { return new APLIKACJE_LISTDataTable(); }
		}
	}
}
