/*
 * Holds a set of current values and a matching set of _OLD values as public fields. The DataRow
 * constructor fills only the current text fields and three Guids, looking each one up by column
 * name.
 */
using System;
using System.Web.UI.WebControls;
using System.Data;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    public class WspolpracaZmianaDanychAdresyRow
    {
		public Guid ID_ADRESU;
		public Guid ID_TYPU_ADRESU_PERSONEL;
		public String KRAJ;
		public String WOJEWODZTWO;
		public String POWIAT;
		public String GMINA;
		public String ULICA;
		public String NR_DOMU;
		public String NR_LOKALU;
		public String MIEJSCOWOSC;
		public String KOD_POCZTOWY;
		public String POCZTA;
		public String SKRYTKA_POCZTOWA;
		public String NR_TELEFONU;
		public String NR_FAKSU;
		/// <summary>
		/// No constructor in this class assigns the _OLD fields, so they stay null unless a caller
		/// sets them.
		/// </summary>
		public String KRAJ_OLD;
		public String WOJEWODZTWO_OLD;
		public String POWIAT_OLD;
		public String GMINA_OLD;
		public String ULICA_OLD;
		public String NR_DOMU_OLD;
		public String NR_LOKALU_OLD;
		public String MIEJSCOWOSC_OLD;
		public String KOD_POCZTOWY_OLD;
		public String POCZTA_OLD;
		public String SKRYTKA_POCZTOWA_OLD;
		public String NR_TELEFONU_OLD;
		public String NR_FAKSU_OLD;
        public Guid ID_KTH_ALT;

        public WspolpracaZmianaDanychAdresyRow() { }

        public WspolpracaZmianaDanychAdresyRow(DataRow row)
        {
			// A Guid column is unboxed only when it is not DBNull, so a null keeps Guid.Empty. A
			// non-null value of another type throws InvalidCastException, and a column name the
			// row lacks throws ArgumentException.
			if (row["ID_ADRESU"] != DBNull.Value) this.ID_ADRESU = (Guid)row["ID_ADRESU"];
            if (row["ID_TYPU_ADRESU_PERSONEL"] != DBNull.Value) this.ID_TYPU_ADRESU_PERSONEL = (Guid)row["ID_TYPU_ADRESU_PERSONEL"];	
            if (row["ID_KTH_ALT"] != DBNull.Value) this.ID_KTH_ALT = (Guid)row["ID_KTH_ALT"];	
        
			// Text columns use ToString, so DBNull becomes "" rather than null.
			this.KRAJ =  row["KRAJ"].ToString();
			this.WOJEWODZTWO =  row["WOJEWODZTWO"].ToString();
			this.POWIAT =  row["POWIAT"].ToString();
			this.GMINA =  row["GMINA"].ToString();
			this.ULICA =  row["ULICA"].ToString();
			this.NR_DOMU =  row["NR_DOMU"].ToString();
			this.NR_LOKALU =  row["NR_LOKALU"].ToString();
			this.MIEJSCOWOSC =  row["MIEJSCOWOSC"].ToString();
			this.KOD_POCZTOWY =  row["KOD_POCZTOWY"].ToString();
			this.POCZTA =  row["POCZTA"].ToString();
			this.SKRYTKA_POCZTOWA =  row["SKRYTKA_POCZTOWA"].ToString();
			this.NR_TELEFONU =  row["NR_TELEFONU"].ToString();
			this.NR_FAKSU =  row["NR_FAKSU"].ToString();
        }
    }
}
