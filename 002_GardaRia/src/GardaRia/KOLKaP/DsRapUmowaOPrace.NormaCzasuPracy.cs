using System;
using System.Data;

namespace GalleLio.KOLKaP.Kadry.Forms
{
	public partial class DsRapUmowaOPrace
	{
		/// <summary>
		/// Informacja o normach czasu pracy umowy (RAP_NORMA_CZASU_PRACY), wydruk AdmZatrudnienieNormaCzasuPracyWydruk;
		/// tabela dodawana do zestawu przy pierwszym użyciu, kolumny przychodzą z procedury.
		/// </summary>
		public DataTable RAP_NORMA_CZASU_PRACY
		{
			get
			{
				if (!Tables.Contains("RAP_NORMA_CZASU_PRACY"))
					Tables.Add(new DataTable("RAP_NORMA_CZASU_PRACY"));
				return Tables["RAP_NORMA_CZASU_PRACY"];
			}
		}
	}
}
