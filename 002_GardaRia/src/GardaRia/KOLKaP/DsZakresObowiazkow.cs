/*
 * Defines the DsZakresObowiazkow data set with one typed table, which the constructor adds so that
 * the getter's cast always finds it. Each row is one line of a scope of duties: the scope name, an
 * int order key, the text, an indent and a point marker. All of these are set and read through the
 * DataRow indexer, because the row class has no properties.
 */
using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Zakres obowiązków umowy (RAP_ZAKRES_OBOWIAZKOW) i jego linie z oznaczeniem punktów, wydruk AdmZakresObowiazkowWydruk3.
	/// </summary>
	public class DsZakresObowiazkow : DataSet
	{
		public DsZakresObowiazkow()
		{
			DataSetName = "DsZakresObowiazkow";
			Tables.Add(new RAP_ZAKRES_OBOWIAZKOWDataTable());
		}

		public RAP_ZAKRES_OBOWIAZKOWDataTable RAP_ZAKRES_OBOWIAZKOW
		{
			get { return (RAP_ZAKRES_OBOWIAZKOWDataTable)Tables["RAP_ZAKRES_OBOWIAZKOW"]; }
		}

		public class RAP_ZAKRES_OBOWIAZKOWDataTable : TypedTableBase<RAP_ZAKRES_OBOWIAZKOWRow>
		{
			public RAP_ZAKRES_OBOWIAZKOWDataTable()
			{
				TableName = "RAP_ZAKRES_OBOWIAZKOW";
				Columns.Add("NAZWA_ZAKRESU", typeof(string));
				// SEKWENCJA as int keeps the lines in numeric order when they are sorted.
				Columns.Add("SEKWENCJA", typeof(int));
				Columns.Add("TRESC", typeof(string));
				Columns.Add("PRZESUNIECIE", typeof(string));
				Columns.Add("PUNKT", typeof(string));
			}

			public RAP_ZAKRES_OBOWIAZKOWRow NewRAP_ZAKRES_OBOWIAZKOWRow() { return (RAP_ZAKRES_OBOWIAZKOWRow)NewRow(); }

			protected override DataTable CreateInstance() { return new RAP_ZAKRES_OBOWIAZKOWDataTable(); }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RAP_ZAKRES_OBOWIAZKOWRow(builder); }

			protected override Type GetRowType() { return typeof(RAP_ZAKRES_OBOWIAZKOWRow); }
		}

		public class RAP_ZAKRES_OBOWIAZKOWRow : DataRow
		{
			internal RAP_ZAKRES_OBOWIAZKOWRow(DataRowBuilder builder) : base(builder) { }
		}
	}
}
