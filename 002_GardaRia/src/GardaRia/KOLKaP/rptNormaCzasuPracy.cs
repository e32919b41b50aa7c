using System;
using System.Data;
using GalleLio.KOLKaP.Slowniki.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Informacja dla pracownika o normach i wymiarze czasu pracy (RAP_NORMA_CZASU_PRACY), w wersji dla pracodawcy bez
	/// regulaminu pracy albo z regulaminem; szczegółowa informacja o urlopie na życzenie.
	/// </summary>
	public class rptNormaCzasuPracy : RaportDanych
	{
		public enum Rodzaj { BEZ_REGULAMINU, Z_REGULAMINEM }

		private readonly Rodzaj rodzaj;

		/// <summary>Drukuje też wiersze o urlopie (kolumny URLOP*).</summary>
		public bool PokazSzczegolowyUrlop { get; set; }

		public rptNormaCzasuPracy(Rodzaj rodzaj) : base("Informacja o warunkach zatrudnienia - normy czasu pracy", "RAP_NORMA_CZASU_PRACY")
		{
			this.rodzaj = rodzaj;
		}

		protected override void UstawNaglowek()
		{
			WierszeNaglowka.Clear();
			WierszeNaglowka.Add(rodzaj == Rodzaj.BEZ_REGULAMINU
				? "Pracodawca nie ma obowiązku ustalenia regulaminu pracy (art. 29 § 3 Kodeksu pracy)."
				: "Zgodnie z regulaminem pracy obowiązującym u pracodawcy.");
			DataSet ds = DataSource as DataSet;
			if (!PokazSzczegolowyUrlop && ds != null && ds.Tables.Contains("RAP_NORMA_CZASU_PRACY"))
			{
				DataTable tabela = ds.Tables["RAP_NORMA_CZASU_PRACY"];
				for (int i = tabela.Columns.Count - 1; i >= 0; i--)
					if (tabela.Columns[i].ColumnName.StartsWith("URLOP") && tabela.Columns[i].ColumnName != "URLOP_WYMIAR")
						tabela.Columns.RemoveAt(i);
			}
		}
	}
}
