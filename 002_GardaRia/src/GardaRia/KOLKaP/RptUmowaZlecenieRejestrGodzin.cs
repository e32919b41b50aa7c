using System;
using System.Data;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Rejestr godzin realizacji zlecenia: zleceniobiorca i dni miesiąca z miejscem na liczbę godzin i podpis
	/// (AdmZatrudnienieUmowaZlecenieRejestrWydruk).
	/// </summary>
	public class RptUmowaZlecenieRejestrGodzin : RaportDanych
	{
		public RptUmowaZlecenieRejestrGodzin(string zleceniobiorca) : base("Rejestr godzin realizacji zlecenia")
		{
			WierszeNaglowka.Add("Zleceniobiorca: " + zleceniobiorca);
			WierszeNaglowka.Add("Miesiąc: ................ Rok: ........");
			DataTable dni = new DataTable("REJESTR_GODZIN");
			dni.Columns.Add("DZIEN", typeof(int));
			dni.Columns.Add("LICZBA_GODZIN", typeof(string));
			dni.Columns.Add("PODPIS", typeof(string));
			for (int dzien = 1; dzien <= 31; dzien++)
				dni.Rows.Add(dzien, "..........", "....................");
			DaneRaportu = dni;
		}
	}
}
