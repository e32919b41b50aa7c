using System.Collections;
using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
	public partial class RptBadaniaLekarskie : DevExpress.XtraReports.UI.XtraReport
	{
		private DevExpress.XtraReports.UI.XRTable tableDetale;
		private DevExpress.XtraReports.UI.XRTableRow trDetale;
		private DsBadaniaLekarskie dsBadaniaLekarskie;
		private DevExpress.XtraReports.UI.XRTable tableNaglowki;
		private DevExpress.XtraReports.UI.XRTableRow trNaglowki;
		private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
		private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader2;
		private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiLp;
		private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiNazwa;
		private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiDataUrodzenia;
		private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiDataWykonania;
		private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiMiejsceUrodzenia;
		private DevExpress.XtraReports.UI.XRTableCell tcnaglowkiDataWaznosci;
		private DevExpress.XtraReports.UI.XRTableCell tcLp;
		private DevExpress.XtraReports.UI.XRTableCell tcMiejsceUrodzenia;
		private DevExpress.XtraReports.UI.XRTableCell tcDataWykonania;
		private DevExpress.XtraReports.UI.XRTableCell tcNazwa;
		private DevExpress.XtraReports.UI.XRTableCell tcDataUrodzenia;
		private DevExpress.XtraReports.UI.XRTableCell tcDataWaznosci;
		private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiNazwisko;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiImie;
        private DevExpress.XtraReports.UI.XRTableCell tcNaglowkiJednostka;
        private DevExpress.XtraReports.UI.XRTableCell tcImie;
        private DevExpress.XtraReports.UI.XRTableCell tcJednostka;
        private DevExpress.XtraReports.UI.XRTableCell tcNazwisko;
        private int licznik;
        private TopMarginBand topMarginBand1;
        private BottomMarginBand bottomMarginBand1;

		public RptBadaniaLekarskie()
		{
			InitializeComponent();
		}

        public string Naglowek
        {
            get { return lblNaglowek.Text; }
            set { lblNaglowek.Text = value; }
        }

        public ArrayList Sortowanie
        {
            get 
            {
                ArrayList lista = new ArrayList();
                for (int i = 0; i < GroupHeader2.GroupFields.Count; i++)
                {
                    lista.Add(GroupHeader2.GroupFields[i].FieldName);
                }
                return lista;
            }
            set 
            {
                GroupHeader2.GroupFields.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    GroupHeader2.GroupFields.Add(new GroupField(value[i].ToString(), XRColumnSortOrder.Ascending));
                }
            }
        }

        private void tcLp_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            licznik++;
            if (sender is XRTableCell)
            {
                ((XRTableCell)sender).Text = licznik.ToString();
            }
        }
	}
}
