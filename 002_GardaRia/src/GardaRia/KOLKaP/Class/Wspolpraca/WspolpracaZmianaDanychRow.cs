/*
 * Holds a set of current values paired with _OLD values as public fields. The grid constructor
 * fills them from the cells of one grid row by fixed position, turning text into Guids and dates
 * as it goes.
 */
using System;
using System.Web.UI.WebControls;

namespace GardaRia.KOLKaP.Class.Wspolpraca
{
    public class WspolpracaZmianaDanychRow
    {
		public Guid ID_ZMIANY;
		public Guid ID_ADRESU;
		public String IMIE;
		public String NAZWISKO;
		public String IMIE_OLD;
		public String NAZWISKO_OLD;
		public String NAZWA_SKR;
		public String NAZWA_SKR_OLD;
		public String LOGIN;
		public String LOGIN_OLD;
		public String EMAIL;
		public String EMAIL_OLD;
		public String NAZA_PELNA_1;
		public String NAZA_PELNA_1_OLD;
		public String NAZWA_PELNA_2;
		public String NAZWA_PELNA_2_OLD;
		public DateTime DATA_AKCEPTACJI;
		public Guid ID_PRAWA;
		public Guid ID_KTH_ALT;
		public DateTime DATA_ZMIANY;

        public WspolpracaZmianaDanychRow() { }

        public WspolpracaZmianaDanychRow(TableCellCollection gridRow)
        {
			// "&nbsp;" marks an empty cell and keeps the field default; other non-Guid text
			// throws.
			if (gridRow[ 1].Text != "&nbsp;") this.ID_ZMIANY =  new Guid(gridRow[1].Text);
			if (gridRow[ 2].Text != "&nbsp;") this.ID_ADRESU =  new Guid(gridRow[2].Text);
			
			// Cell 3 is ID_KTH_ALT and cell 4 is ID_PRAWA, which is the reverse of their
			// declaration order. Positions follow the grid columns.
			if (gridRow[ 3].Text != "&nbsp;") this.ID_KTH_ALT =  new Guid(gridRow[3].Text);
			if (gridRow[ 4].Text != "&nbsp;") this.ID_PRAWA =  new Guid(gridRow[4].Text);
			if (gridRow[ 5].Text != "&nbsp;") this.IMIE_OLD =  gridRow[5].Text;
			if (gridRow[ 6].Text != "&nbsp;") this.NAZWISKO_OLD =  gridRow[6].Text;
			if (gridRow[ 7].Text != "&nbsp;") this.IMIE =  gridRow[7].Text;
			if (gridRow[ 8].Text != "&nbsp;") this.NAZWISKO =  gridRow[8].Text;
			if (gridRow[ 9].Text != "&nbsp;") this.NAZWA_SKR_OLD =  gridRow[9].Text;
			if (gridRow[10].Text != "&nbsp;") this.NAZWA_SKR =  gridRow[10].Text;
			if (gridRow[11].Text != "&nbsp;") this.LOGIN_OLD =  gridRow[11].Text;
			if (gridRow[12].Text != "&nbsp;") this.LOGIN =  gridRow[12].Text;
			if (gridRow[13].Text != "&nbsp;") this.EMAIL_OLD =  gridRow[13].Text;
			if (gridRow[14].Text != "&nbsp;") this.EMAIL =  gridRow[14].Text;

			// Cells 0, 16 and 17 are never read. The cells for the paired fields are not in pair
			// order: cell 20 is NAZA_PELNA_1 and 21 its _OLD value, cell 22 is NAZWA_PELNA_2 and
			// 19 its _OLD value.
			if (gridRow[20].Text != "&nbsp;") this.NAZA_PELNA_1 =  gridRow[20].Text;
			if (gridRow[21].Text != "&nbsp;") this.NAZA_PELNA_1_OLD =  gridRow[21].Text;
			if (gridRow[22].Text != "&nbsp;") this.NAZWA_PELNA_2 =  gridRow[22].Text;
			if (gridRow[19].Text != "&nbsp;") this.NAZWA_PELNA_2_OLD =  gridRow[19].Text;
			
			// Cell 18 is DATA_AKCEPTACJI and cell 15 is DATA_ZMIANY. Both are parsed with the
			// current culture and throw on text that is not a date.
			if (gridRow[18].Text != "&nbsp;") this.DATA_AKCEPTACJI = Convert.ToDateTime(gridRow[18].Text);
			if (gridRow[15].Text != "&nbsp;") this.DATA_ZMIANY = Convert.ToDateTime(gridRow[15].Text);
        }
    }
}
