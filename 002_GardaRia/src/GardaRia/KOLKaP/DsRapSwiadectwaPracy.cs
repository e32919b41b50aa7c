using System.Data;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Zestaw danych świadectwa pracy, który strona rozwiązania umowy o pracę tylko tworzy (bez tabel, których ktoś by używał).
	/// </summary>
	public class DsRapSwiadectwaPracy : DataSet
	{
	}
}
