using System;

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
	}
}
