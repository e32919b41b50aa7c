using System;
using System.ComponentModel;

namespace GalleLio.KOLKaP.Kadry.Forms
{
	public partial class DsZatrudnienie
	{
		/// <summary>
		/// Kwota z umowy zlecenia (kolumna KWOTA_UMOWA z RAP_UMOWA_ZLECENIE), którą wydruk umowy zamienia na słownie.
		/// </summary>
		public partial class RAP_UMOWA_ZLECENIERow
		{
			public decimal KWOTA_UMOWA
			{
				get { return Convert.ToDecimal(this["KWOTA_UMOWA"]); }
			}
		}

		/// <summary>
		/// Kolumny umowy zlecenia, które wydruki umowy (AdmZatrudnienieUmowaZlecenieWydruk2, rptUmowaZlecenie) czytają jako kwoty i daty; reszta
		/// przychodzi z procedury. Dodawane, gdy tabela dostaje nazwę (w konstruktorze), zanim GetTable utworzy brakujące.
		/// </summary>
		public partial class RAP_UMOWA_ZLECENIEDataTable
		{
			protected override void OnPropertyChanging(PropertyChangedEventArgs pcevent)
			{
				base.OnPropertyChanging(pcevent);
				if (pcevent.PropertyName == "TableName" && Columns.Count == 0)
				{
					Columns.Add("KWOTA_UMOWA", typeof(decimal));
					Columns.Add("KWOTA", typeof(decimal));
					Columns.Add("DO_WYPLATY", typeof(decimal));
					Columns.Add("DATA_PODPISANIA", typeof(DateTime));
					Columns.Add("DATA_OD", typeof(DateTime));
					Columns.Add("DATA_ZAKONCZENIA", typeof(DateTime));
				}
			}
		}

		/// <summary>
		/// Dane umowy CP do wydruku (RAP_UMOWA_CP, WYDRUKI_UMOW_SEKCJE_POLA_LIST); strony wydruku przepisują te kolumny
		/// do nowego zestawu, a znaczniki formatują daty i kwoty według typu kolumny.
		/// </summary>
		public partial class RAP_UMOWA_CPDataTable
		{
			protected override void OnPropertyChanging(PropertyChangedEventArgs pcevent)
			{
				base.OnPropertyChanging(pcevent);
				if (pcevent.PropertyName == "TableName" && Columns.Count == 0)
				{
					Columns.Add("ID_WYDRUKU", typeof(Guid));
					Columns.Add("DATA_OD", typeof(DateTime));
					Columns.Add("DATA_ZAWARCIA", typeof(DateTime));
					Columns.Add("FIRMA_NAZWA_PELNA", typeof(string));
					Columns.Add("FIRMA_ADRES", typeof(string));
					Columns.Add("REPREZENTANT", typeof(string));
					Columns.Add("MIEJSCE_ZAWARCIA", typeof(string));
					Columns.Add("ZLECENIOBIORCA_NAZWA_PELNA", typeof(string));
					Columns.Add("REGON_ZLECENIOBIORCY", typeof(string));
					Columns.Add("NIP_ZLECENIOBIORCY", typeof(string));
					Columns.Add("SIEDZIBA_ZLECENIOBIORCY", typeof(string));
					Columns.Add("REPREZENTANT_ZLECENIOBIORCY", typeof(string));
					Columns.Add("NAZWA_WYDRUK", typeof(string));
					Columns.Add("KWOTA", typeof(decimal));
					Columns.Add("KWOTA_DO_PREMII", typeof(decimal));
					Columns.Add("KWOTA_SLOWNIE", typeof(string));
					Columns.Add("KWOTA_DO_PREMII_SLOWNIE", typeof(string));
				}
			}
		}

		/// <summary>
		/// Sekcje wydruku umowy CP: strony wydruku dzielą je na wiersze (SEKWENCJA * 1000 + wiersz) z numerem punktu
		/// i przesunięciem.
		/// </summary>
		public partial class RAP_UMOWA_CP_SEKCJEDataTable
		{
			protected override void OnPropertyChanging(PropertyChangedEventArgs pcevent)
			{
				base.OnPropertyChanging(pcevent);
				if (pcevent.PropertyName == "TableName" && Columns.Count == 0)
				{
					Columns.Add("TRESC", typeof(string));
					Columns.Add("SEKWENCJA", typeof(int));
					Columns.Add("NAZWA_NA_WYDRUKU", typeof(string));
					Columns.Add("PRZESUNIECIE", typeof(string));
					Columns.Add("PUNKT", typeof(string));
				}
			}
		}

		/// <summary>
		/// Umowa o pracę do wydruku (AdmZatrudnienieWydruk, rptUmowaOPrace): płaca słownie tylko z kwoty, daty umowy.
		/// </summary>
		public partial class RAP_UMOWA_O_PRACEDataTable
		{
			protected override void OnPropertyChanging(PropertyChangedEventArgs pcevent)
			{
				base.OnPropertyChanging(pcevent);
				if (pcevent.PropertyName == "TableName" && Columns.Count == 0)
				{
					Columns.Add("PLACA_ZASADNICZA", typeof(decimal));
					Columns.Add("DATA_PODPISANIA", typeof(DateTime));
					Columns.Add("DATA_OD", typeof(DateTime));
					Columns.Add("DATA_DO", typeof(DateTime));
				}
			}
		}

		/// <summary>
		/// Umowa o dzieło z rachunkiem do wydruku (AdmZatrudnienieWydruk, rptUmowaODzielo): kwoty słownie, daty umowy.
		/// </summary>
		public partial class RAP_UMOWA_O_DZIELODataTable
		{
			protected override void OnPropertyChanging(PropertyChangedEventArgs pcevent)
			{
				base.OnPropertyChanging(pcevent);
				if (pcevent.PropertyName == "TableName" && Columns.Count == 0)
				{
					Columns.Add("KWOTA", typeof(decimal));
					Columns.Add("DO_WYPLATY", typeof(decimal));
					Columns.Add("DATA_PODPISANIA", typeof(DateTime));
					Columns.Add("DATA_OD", typeof(DateTime));
					Columns.Add("DATA_ZAKONCZENIA", typeof(DateTime));
				}
			}
		}

		/// <summary>
		/// Pochodna płacy umowy z tekstem na wydruk; znaczniki kwot "#$KS...KS$#" raport zamienia na kwotę słownie.
		/// </summary>
		public partial class UMOWA_POCHODNE_PLACY_LISTRow
		{
			public string NAZWA_WYDRUK
			{
				get { return Convert.ToString(this["NAZWA_WYDRUK"]); }
				set { this["NAZWA_WYDRUK"] = value; }
			}
		}
	}
}
