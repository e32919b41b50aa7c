using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Lista wypowiedzeń i rozwiązań umów o pracę (AK_ROZWIAZANIA_UMOWY_LIST); kolumny przychodzą z procedury.
	/// </summary>
	public partial class DsWspolpraca
	{
		public DataTable AK_ROZWIAZANIA_UMOWY_LIST
		{
			get
			{
				if (!Tables.Contains("AK_ROZWIAZANIA_UMOWY_LIST"))
				{
					Tables.Add("AK_ROZWIAZANIA_UMOWY_LIST");
				}
				return Tables["AK_ROZWIAZANIA_UMOWY_LIST"];
			}
		}
	}
}
