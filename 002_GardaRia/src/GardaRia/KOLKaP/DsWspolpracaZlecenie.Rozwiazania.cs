using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Tabele rozwiązań umów zlecenia, które czytają strony GardaRii: lista rozwiązań (AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST)
	/// i dotychczasowe warunki umowy (AK_STARE_WARUNKI_LIST); kolumny przychodzą z procedur.
	/// </summary>
	public partial class DsWspolpracaZlecenie
	{
		public DataTable AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST { get { return Tabela("AK_ROZWIAZANIE_UMOWY_ZLECENIE_LIST"); } }

		public DataTable AK_STARE_WARUNKI_LIST { get { return Tabela("AK_STARE_WARUNKI_LIST"); } }

		private DataTable Tabela(string nazwa)
		{
			if (!Tables.Contains(nazwa))
			{
				Tables.Add(nazwa);
			}
			return Tables[nazwa];
		}
	}
}
