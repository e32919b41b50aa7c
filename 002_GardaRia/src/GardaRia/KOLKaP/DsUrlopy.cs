using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Urlopy: stan urlopów pracowników (URLOPY_LIST, z procedur URLOPY_LIST, RAP_WYKORZYSTANIE_URLOPOW i ZZSU_LIST),
	/// jednostki (MPZ_LIST) i rodzaje umów (S_UMOW_LIST) filtrów wydruku; kolumny takie, jakie czytają UrlopyLista,
	/// UrlopyWydrukFiltry, UrlopyWydruk, ZZSU_LISTA i RptWykorzystanieUrlopow.
	/// </summary>
	public class DsUrlopy : DataSet
	{
		public DsUrlopy()
		{
			DataSetName = "DsUrlopy";
			Tables.Add(new URLOPY_LISTDataTable());
			Tabela("MPZ_LIST", "ID_MPZ", typeof(Guid), "NAZWA", typeof(string), "AKTYWNE", typeof(string));
			Tabela("S_UMOW_LIST", "ID_UMOWY", typeof(Guid), "KOD", typeof(string), "NAZWA", typeof(string), "PRACA", typeof(string),
				"SELECTED", typeof(string), "SELECTED_BOOL", typeof(bool));
		}

		private void Tabela(string nazwa, params object[] kolumny)
		{
			DataTable t = Tables.Add(nazwa);
			for (int i = 0; i < kolumny.Length; i += 2) t.Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
		}

		public URLOPY_LISTDataTable URLOPY_LIST { get { return (URLOPY_LISTDataTable)Tables["URLOPY_LIST"]; } }
		public DataTable MPZ_LIST { get { return Tables["MPZ_LIST"]; } }
		public DataTable S_UMOW_LIST { get { return Tables["S_UMOW_LIST"]; } }

		/// <summary>Wiersz na pracownika i rok: dni i godziny urlopu bieżącego, zaległego, wykorzystanego, ekwiwalentu,
		/// zdrowotnego, opieki nad dzieckiem i pozostałego (DNI_POZ_TEKST: pozostałe dni jako tekst, z '*' przy skróconej
		/// normie).</summary>
		public class URLOPY_LISTDataTable : TypedTableBase<URLOPY_LISTRow>
		{
			public URLOPY_LISTDataTable()
			{
				TableName = "URLOPY_LIST";
				foreach (string kolumna in new[] { "NR_KARTOTEKI", "NAZWISKO", "IMIE", "PRACOWNIK", "JEDNOSTKA", "DNI_POZ_TEKST" })
					Columns.Add(kolumna, typeof(string));
				foreach (string kolumna in new[] { "ROK", "DNI_BIEZACY", "GODZINY_BIEZACY", "DNI_ZALEGLY", "GODZINY_ZALEGLY", "DNI_WYK", "GODZINY_WYK",
					"DNI_EKWIWALENT", "GODZINY_EKWIWALENT", "DNI_ZDROWOTNY", "GODZINY_ZDROWOTNY", "DNI_OP_DZIECKO", "GODZINY_OP_DZIECKO",
					"DNI_OP_DZIECKO_POZ", "GODZINY_OP_DZIECKO_POZ", "DNI_POZ", "GODZINY_POZ", "DNI_POZ_ZALEGLY", "GODZINY_POZ_ZALEGLY" })
					Columns.Add(kolumna, typeof(decimal));
			}

			public URLOPY_LISTRow this[int index] { get { return (URLOPY_LISTRow)Rows[index]; } }

			protected override DataTable CreateInstance() { return new URLOPY_LISTDataTable(); }

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new URLOPY_LISTRow(builder); }

			protected override Type GetRowType() { return typeof(URLOPY_LISTRow); }
		}

		public class URLOPY_LISTRow : DataRow
		{
			internal URLOPY_LISTRow(DataRowBuilder builder) : base(builder) { }

			public string DNI_POZ_TEKST
			{
				get { return IsNull("DNI_POZ_TEKST") ? "" : (string)this["DNI_POZ_TEKST"]; }
				set { this["DNI_POZ_TEKST"] = value; }
			}
		}
	}
}
