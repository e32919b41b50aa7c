using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Tabele rozwiązań umów zlecenia, które czytają strony GardaRii: lista rozwiązań (AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST,
	/// daty z typem, bo wiersz RozwiazaniaZleceniaRow czyta je jako DateTime) i dotychczasowe warunki umowy
	/// (AK_STARE_WARUNKI_LIST); pozostałe kolumny przychodzą z procedur.
	/// </summary>
	public partial class DsWspolpracaZlecenie
	{
		public DataTable AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST
		{
			get
			{
				return Tabela("AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST", "DATA_OD", "DATA_DO", "DATA_PODPISANIA_UMOWY", "DATA_ROZWIAZANIA", "BLOKADA_EMAIL_DATA",
					"BLOKADA_APLIKACJI_DATA", "DATA_WPROWADZENIA", "DATA_PODPISANIA", "DATA_ANULOWANIA", "DATA_WYDRUKOWANIA", "DATA_ZATWIERDZENIA_OBIEGOWKI",
					"DATA_WYDRUKOWANIA_OBIEGOWKI", "DATA_GENEROWANIA_OBIEGOWKI", "DATA_ALERTU_O_OBIEGOWCE", "DATA_REALIZACJI", "PRZEKIEROWANIE_EMAIL_DATA_DO",
					"AUTOODPOWIEDZ_DATA", "DATA_AKCEPTACJI_ZA", "DATA_ODRZUCENIA_ZA");
			}
		}

		public DataTable AK_STARE_WARUNKI_LIST { get { return Tabela("AK_STARE_WARUNKI_LIST"); } }

		private DataTable Tabela(string nazwa, params string[] daty)
		{
			if (!Tables.Contains(nazwa))
			{
				DataTable tabela = Tables.Add(nazwa);
				foreach (string data in daty)
				{
					tabela.Columns.Add(data, typeof(DateTime));
				}
			}
			return Tables[nazwa];
		}
	}
}
