using System;
using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Lista wypowiedzeń i rozwiązań umów o pracę (AK_ROZWIAZANIA_UMOWY_LIST): daty z typem, bo wiersz RozwiazaniaRow czyta je
	/// jako DateTime; pozostałe kolumny przychodzą z procedury.
	/// </summary>
	public partial class DsWspolpraca
	{
		public DataTable AK_ROZWIAZANIA_UMOWY_LIST
		{
			get
			{
				if (!Tables.Contains("AK_ROZWIAZANIA_UMOWY_LIST"))
				{
					DataTable tabela = Tables.Add("AK_ROZWIAZANIA_UMOWY_LIST");
					foreach (string data in new string[] { "DATA_ROZWIAZANIA", "BLOKADA_APLIKACJI_DATA", "BLOKADA_EMAIL_DATA", "DATA_PODPISANIA", "DATA_ANULOWANIA",
						"DATA_ZLOZENIA_WYPOWIEDZENIA", "DATA_WYDRUKOWANIA", "DATA_ZATWIERDZENIA_OBIEGOWKI", "DATA_WYDRUKOWANIA_OBIEGOWKI", "DATA_WYSLANIA_DO_PRW",
						"DATA_AKCEPTACJI_PRW", "DATA_REALIZACJI", "PRZEKIEROWANIE_EMAIL_DATA_DO", "AUTOODPOWIEDZ_DATA", "DATA_AKCEPTACJI_ZA", "DATA_ODRZUCENIA_ZA",
						"DATA_GENEROWANIA_OBIEGOWKI", "DATA_ALERTU_O_OBIEGOWCE" })
					{
						tabela.Columns.Add(data, typeof(DateTime));
					}
				}
				return Tables["AK_ROZWIAZANIA_UMOWY_LIST"];
			}
		}
	}
}
