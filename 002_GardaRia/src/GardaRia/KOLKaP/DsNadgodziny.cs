/*
 * Defines the overtime tables: hours of an overtime order, hours of a time-off request, the link
 * from each requested hour to the overtime hours it draws on, and two column-less tables for the
 * request printout. The three typed tables share the static Kolumny helper for their name/type
 * pairs. Each of them has a row class that exposes the ID, date and RODZAJ columns as read-only
 * properties. The two printout tables are plain DataTables added by name, so their columns come
 * only from whatever fills them.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Nadgodziny: godziny polecenia pracy w nadgodzinach (WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LIST), godziny odbioru
	/// (WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LIST) i nadgodziny, z których je odebrano
	/// (WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LIST) i wydruk wniosku o odbiór; kolumny takie, jakie czytają strony nadgodzin.
	/// </summary>
	public class DsNadgodziny : DataSet
	{
		public DsNadgodziny()
		{
			DataSetName = "DsNadgodziny";
			Tables.Add(new WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTDataTable());
			Tables.Add(new WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTDataTable());
			Tables.Add(new WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTDataTable());
			// Adds plain DataTables with no columns; DataTableCollection.Add(string) throws
			// DuplicateNameException if the name is already taken.
			Tables.Add("WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_NAGLOWEK");
			Tables.Add("WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_LIST");
		}

		/// <summary>Wydruk wniosku o odbiór (RAP_WNIOSEK_O_ODBIOR_NADGODZIN): dane wniosku; kolumny przychodzą z procedury.</summary>
		public DataTable WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_NAGLOWEK { get { return Tables["WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_NAGLOWEK"]; } }

		/// <summary>Wydruk wniosku o odbiór: godziny odbioru; kolumny przychodzą z procedury.</summary>
		public DataTable WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_LIST { get { return Tables["WNIOSEK_O_ODBIOR_GODZIN_NADLICZBOWYCH_LIST"]; } }

		/// <summary>
		/// Reads kolumny as name/type pairs, so it needs an even count. The nested table classes
		/// can call it because nested types see the private static members of the enclosing class.
		/// For example, the first table passes 16 values and gets 8 columns, ID_GODZINY through
		/// MINUTY.
		/// </summary>
		static void Kolumny(DataTable t, params object[] kolumny)
		{
			for (int i = 0; i < kolumny.Length; i += 2) t.Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
		}

		/// <summary>
		/// Deriving from TypedTableBase lets foreach over the table yield typed rows, which matters
		/// because these tables have no int indexer.
		/// </summary>
		public class WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTDataTable : TypedTableBase<WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTRow>
		{
			public WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTDataTable()
			{
				TableName = "WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LIST";
				Kolumny(this, "ID_GODZINY", typeof(Guid), "ID_WNIOSKU", typeof(Guid), "DATA_OD", typeof(DateTime), "DATA_DO", typeof(DateTime),
					"RODZAJ", typeof(string), "RODZAJ_NAZWA", typeof(string), "UZASADNIENIE", typeof(string), "MINUTY", typeof(int));
			}
			protected override DataTable CreateInstance() { return new WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTDataTable(); }
			/// <summary>
			/// Makes every row of this table, including rows added by a fill, an instance of the
			/// matching row class.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTRow(builder); }
			protected override Type GetRowType() { return typeof(WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTRow); }
		}

		public class WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTRow : DataRow
		{
			internal WNIOSKI_POLECENIE_NADGODZIN_GODZINY_LISTRow(DataRowBuilder builder) : base(builder) { }
			/// <summary>
			/// Guid and DateTime getters cast directly and throw InvalidCastException on DBNull.
			/// </summary>
			public Guid ID_GODZINY { get { return (Guid)this["ID_GODZINY"]; } }
			public Guid ID_WNIOSKU { get { return (Guid)this["ID_WNIOSKU"]; } }
			public DateTime DATA_OD { get { return (DateTime)this["DATA_OD"]; } }
			public DateTime DATA_DO { get { return (DateTime)this["DATA_DO"]; } }
			/// <summary>
			/// RODZAJ goes through ToString, so DBNull reads as an empty string instead of
			/// throwing. RODZAJ_NAZWA, UZASADNIENIE and MINUTY have no property and must be read by
			/// name.
			/// </summary>
			public string RODZAJ { get { return this["RODZAJ"].ToString(); } }
		}

		public class WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTDataTable : TypedTableBase<WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTRow>
		{
			public WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTDataTable()
			{
				TableName = "WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LIST";
				// Same columns as the order table, without UZASADNIENIE.
				Kolumny(this, "ID_GODZINY", typeof(Guid), "ID_WNIOSKU", typeof(Guid), "DATA_OD", typeof(DateTime), "DATA_DO", typeof(DateTime),
					"RODZAJ", typeof(string), "RODZAJ_NAZWA", typeof(string), "MINUTY", typeof(int));
			}
			protected override DataTable CreateInstance() { return new WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTRow(builder); }
			protected override Type GetRowType() { return typeof(WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTRow); }
		}

		public class WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTRow : DataRow
		{
			internal WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_LISTRow(DataRowBuilder builder) : base(builder) { }
			public Guid ID_GODZINY { get { return (Guid)this["ID_GODZINY"]; } }
			public Guid ID_WNIOSKU { get { return (Guid)this["ID_WNIOSKU"]; } }
			public DateTime DATA_OD { get { return (DateTime)this["DATA_OD"]; } }
			public DateTime DATA_DO { get { return (DateTime)this["DATA_DO"]; } }
			public string RODZAJ { get { return this["RODZAJ"].ToString(); } }
		}

		public class WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTDataTable : TypedTableBase<WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTRow>
		{
			public WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTDataTable()
			{
				TableName = "WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LIST";
				// This table has DATA_OD but no DATA_DO, and it adds ID_GODZINY_NADGODZIN, the
				// Guid of the overtime hour a requested hour is taken from.
				Kolumny(this, "ID_GODZINY", typeof(Guid), "ID_WNIOSKU", typeof(Guid), "ID_GODZINY_NADGODZIN", typeof(Guid), "RODZAJ", typeof(string),
					"RODZAJ_NAZWA", typeof(string), "MINUTY", typeof(int), "DATA_OD", typeof(DateTime));
			}
			protected override DataTable CreateInstance() { return new WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTDataTable(); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTRow(builder); }
			protected override Type GetRowType() { return typeof(WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTRow); }
		}

		public class WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTRow : DataRow
		{
			internal WNIOSKI_O_ODBIOR_NADGODZIN_GODZINY_NADGODZIN_LISTRow(DataRowBuilder builder) : base(builder) { }
			public Guid ID_GODZINY { get { return (Guid)this["ID_GODZINY"]; } }
			public Guid ID_WNIOSKU { get { return (Guid)this["ID_WNIOSKU"]; } }
			/// <summary>
			/// Only the three Guid keys and RODZAJ have properties; MINUTY and DATA_OD are read by
			/// name.
			/// </summary>
			public Guid ID_GODZINY_NADGODZIN { get { return (Guid)this["ID_GODZINY_NADGODZIN"]; } }
			public string RODZAJ { get { return this["RODZAJ"].ToString(); } }
		}
	}
}
