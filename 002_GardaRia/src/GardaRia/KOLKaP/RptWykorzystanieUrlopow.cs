/*
 * Defines a DevExpress report that lists each employee's leave balances for a given year, with a
 * fixed left part (row number, file number, unit, name) and a variable set of numeric columns on
 * the right. The caller sets the flag properties, Firma, Rok and optionally Sort, then calls
 * PrzygotujDokument. That method builds the list of columns from the flags, and dodajKolumny
 * appends the matching header and data cells to the two tables. CreateDocument then renders the
 * report. While it renders, the BeforePrint handlers number the rows, drop the hours rows when
 * hours are hidden, and fill in the report date.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using System.Data;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// Zestawienie stanu urlopu.
    /// </summary>
	public class RptWykorzystanieUrlopow : DevExpress.XtraReports.UI.XtraReport
	{
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.ReportHeaderBand ReportHeader;
        private DevExpress.XtraReports.UI.XRLabel lblFirma;
        private DsUrlopy dsUrlopy;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel lblRok;
        /// <summary>
        /// Header table in the page header: row xrTableRow3 holds column titles and row xrTableRow4
        /// holds the "Godziny" sub-titles.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell tcLbNaglowek;
        private DevExpress.XtraReports.UI.XRTableCell tcLpPuste;
        private DevExpress.XtraReports.UI.XRTableCell tcNrKartotekiNaglowek;
        private DevExpress.XtraReports.UI.XRTableCell tcNrKarotetkiPuste;
        private DevExpress.XtraReports.UI.XRTableCell tcJednostkaNaglowek;
        private DevExpress.XtraReports.UI.XRTableCell tcJednostkaPuste;
        private DevExpress.XtraReports.UI.XRTableCell tcNazwiskoNaglowek;
        private DevExpress.XtraReports.UI.XRTableCell tcNazwiskoNaglowekPuste;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
	/// <summary>
	/// Detail table: row xrTableRow1 holds day values and row xrTableRow2 holds hour values for
	/// each data row.
	/// </summary>
	private DevExpress.XtraReports.UI.XRTable xrTable1;
	private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
	private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
	private DevExpress.XtraReports.UI.XRTableCell tcLp;
	private DevExpress.XtraReports.UI.XRTableCell tcLpDolne;
	private DevExpress.XtraReports.UI.XRTableCell tcNrKartoteki;
	private DevExpress.XtraReports.UI.XRTableCell tcNrKarotekiDolne;
	private DevExpress.XtraReports.UI.XRTableCell tcJednostka;
	private DevExpress.XtraReports.UI.XRTableCell tcJednostkaDolne;
	private DevExpress.XtraReports.UI.XRTableCell tcNazwisko;
	private DevExpress.XtraReports.UI.XRTableCell tcNazwiskoDolne;
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Column switches set through the Pokaz* properties; they must be set before
        /// PrzygotujDokument, because it and the BeforePrint handlers read them.
        /// </summary>
        private bool PokazywacGodziny;
        private bool PokazywacPozostaly;
        private bool PokazywacBiezacy;
        private bool PokazywacZalegly;
        private bool PokazywacWykorzystane;
        private bool PokazywacZdrowotny;
        private bool PokazywacOpiekaDziecko;
        private bool PokazywacEkwiwalent;

        /// <summary>
        /// Width in report units (tenths of a millimetre) given to each added column; the
        /// constructor seeds it and dodajKolumny recalculates it.
        /// </summary>
        private int columnWidth = 0;
        /// <summary>
        /// Only stored and returned through Aktualni; nothing in this class reads it otherwise.
        /// </summary>
        private bool aktualni;

        // zmienna pomocnicza - będzie przechowywać numer aktualnego wiersza
        private int LP = 1;
        /// <summary>
        /// Hidden by default in the designer; shown only when UrlopyNierozliczoneVisible is set to
        /// true.
        /// </summary>
        private DevExpress.XtraReports.UI.XRLabel lblNieRozliczone;
        private DevExpress.XtraReports.UI.XRLabel lblStanNaDzien;
        private DevExpress.XtraReports.UI.XRLabel lblStanNaDzienData;
        private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
        private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;


		public RptWykorzystanieUrlopow()
		{
			// Wymagana obsługa projektanta
			InitializeComponent();
            // Starts with the width of the last designed cell of the first detail row, the name
            // cell.
            columnWidth = xrTable1.Rows[0].Cells[xrTable1.Rows[0].Cells.Count-1].Width;
        }

        public string Firma
        {
            set { lblFirma.Text = value; }
        }

        /// <summary>
        /// Backed directly by the header label, so the column titles built in PrzygotujDokument use
        /// whatever text the label holds at that moment.
        /// </summary>
        public string Rok
        {
            set { lblRok.Text = value; ; }
            get { return lblRok.Text; }
        }

        public bool PokazGodziny
        {
            set { PokazywacGodziny = value; }
        }

        public bool PokazPozostaly
        {
            set { PokazywacPozostaly = value; }
        }

        public bool PokazBiezacy
        {
            set { PokazywacBiezacy = value; }
        }

        public bool PokazZalegly
        {
            set { PokazywacZalegly = value; }
        }

        public bool PokazWykorzystany
        {
            set { PokazywacWykorzystane = value; }
        }

        public bool PokazZdrowotny
        {
            get { return PokazywacZdrowotny; }
            set { PokazywacZdrowotny = value; }
        }

        public bool PokazOpiekaDziecko
        {
            get { return PokazywacOpiekaDziecko; }
            set { PokazywacOpiekaDziecko = value; }
        }

        public bool PokazEkwiwalent
        {
            get { return PokazywacEkwiwalent; }
            set { PokazywacEkwiwalent = value; }
        }

        public bool UrlopyNierozliczoneVisible
        {
            get { return lblNieRozliczone.Visible; }
            set { lblNieRozliczone.Visible = value; }
        }

        /// <summary>
        /// Toggles every control in the page header and footer; the footer has no controls here, so
        /// in practice this shows or hides the header table.
        /// </summary>
        public bool PokazNaglowkiIStopki
        {
            set {
                for (int i = 0; i < PageHeader.Controls.Count; i++)
                {
                    PageHeader.Controls[i].Visible = value;
                }

                for (int i = 0; i < PageFooter.Controls.Count; i++)
                {
                    PageFooter.Controls[i].Visible = value;
                }
            }
        }

        public bool Aktualni
        {
            get { return aktualni; }
            set { aktualni = value; }
        }

        /// <summary>
        /// Określenie pól po których mają być sortowane dane w raporcie.
        /// </summary>
        public ArrayList Sort
        {
            // Replaces all grouping fields. GroupHeader1 has zero height, so grouping on these
            // fields only sorts the rows ascending and prints no group headers.
            set {
                GroupHeader1.GroupFields.Clear();

                for (int i = 0; i < value.Count; i++)
                {
                    GroupHeader1.GroupFields.Add(new GroupField(value[i].ToString(), XRColumnSortOrder.Ascending));
                }
            }
        }

        private void tcLp_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Post-increment prints the current number and then advances it, so rows read 1, 2, 3
            // in print order.
            tcLp.Text = Convert.ToString(LP++);
        }

        /// <summary>
        /// Runs for every detail row at print time and keeps the detail table to a single row when
        /// hours are hidden.
        /// </summary>
        private void Detail_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            int index = -1;

            // PrzygotujDokument normally removes the hours row already, so the Contains check
            // keeps this from removing it a second time.
            if (!PokazywacGodziny)
            {
                //usuń wiersz "godziny" - jeżeli istnieje i nie wybrano opcji pokazywania godzin
                if (xrTable1.Rows.Contains(xrTableRow2))
                {
                    index = xrTable1.Rows.IndexOf(xrTableRow2);                    
                    xrTable1.Rows.RemoveAt(index);
                }

                //trzeba dostosować obramowanie bo wiersz zmienia sie w ostatni
                tcNrKartoteki.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;

                // With the lower row gone, the upper cells need bottom borders; the name cell also
                // keeps its right border because it closes the fixed part.
                tcNazwisko.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                tcLp.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
                tcJednostka.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
             
            }
        }

        private void xrTable2_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            int index = -1;

            // Runs only while the hours row is still present. The removal and the 30-unit (3 mm)
            // downward shift therefore happen at most once rather than on every page.
            if ((!PokazywacGodziny) && (xrTable2.Rows.Contains(xrTableRow4)))
            {
                //usuń wiersz "godziny" - jeżeli istnieje i nie wybrano opcji pokazywania godzin
                index = xrTable2.Rows.IndexOf(xrTableRow4);
                xrTable2.Rows.RemoveAt(index);

                //trzeba dostosować obramowanie bo wiersz zmienia sie w ostatni
                tcNrKartotekiNaglowek.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;

                tcNazwiskoNaglowek.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                tcLbNaglowek.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;
                tcJednostkaNaglowek.Borders = DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Bottom;

                // opuść tabele nagłówka
                xrTable2.Location = new Point(xrTable2.Location.X, xrTable2.Location.Y + 30);
            }
        }

        /// <summary>
        /// Adds one day cell per column to the detail table and one title cell to the header table,
        /// plus hour cells when hours are shown. It relies on the report's DataSource already being
        /// set for the bindings.
        /// </summary>
        private void dodajKolumny(RptWykorzystanieUrlopowKolumny kolumny)
        {
            // Splits the 985 units to the right of the 605-unit fixed part with integer division.
            // For example, 5 columns get 197 each (605 + 985 = 1590), and 3 columns get 328 each,
            // leaving 1 unit unused.
            if (kolumny.Count > 0)
            {
                // wymiarujemy kolumny 
                columnWidth = Convert.ToInt32(985 / kolumny.Count);
            } else {
                columnWidth = 985;
            }

            // optymalizacja raportowania dla dużej liczby kolumn
            xrTable1.SuspendLayout();
            // Paired with the PerformLayout calls at the end, so the tables recalculate cell
            // layout once rather than after every added cell.
            xrTable2.SuspendLayout();

            // Index i in all four arrays refers to the same column. cel3 and cel4 stay unfilled
            // when hours are hidden, and in that case they are never added.
            DevExpress.XtraReports.UI.XRTableCell[] cel1 = new XRTableCell[kolumny.Count];
            DevExpress.XtraReports.UI.XRTableCell[] cel2 = new XRTableCell[kolumny.Count];
            DevExpress.XtraReports.UI.XRTableCell[] cel3 = new XRTableCell[kolumny.Count];
            DevExpress.XtraReports.UI.XRTableCell[] cel4 = new XRTableCell[kolumny.Count];

            for (int i = 0; i < kolumny.Count; i++)
            {
                //cele w pierwszym tabelu - Wiersz nagłówka       
                //cell naglowka
                DevExpress.XtraReports.UI.XRTableCell cellNaglowek = new XRTableCell();
                cellNaglowek.WidthF = columnWidth;
                cellNaglowek.Text = kolumny[i].Naglowek;
                cellNaglowek.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                // With more than 7 columns each cell is under 141 units wide (985 / 8 = 123), so a
                // smaller font is used.
                if (kolumny.Count > 7)
                {
                    cellNaglowek.Font = new System.Drawing.Font("Times New Roman", 7.9F);
                }
                cel1[i] = cellNaglowek;

                // -- dodawanie komórki z dniami dla kolumny
                DevExpress.XtraReports.UI.XRTableCell cellDni = new XRTableCell();
                cellDni.WidthF = columnWidth;
                // Binds the cell text to the day field of this column in the URLOPY_LIST table,
                // with no format string.
                cellDni.DataBindings.Add("Text", this.DataSource, "URLOPY_LIST" + "." + kolumny[i].KolumnaDni, "");

                cellDni.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                cellDni.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                if (kolumny.Count > 7)
                {
                    cellDni.Font = new System.Drawing.Font("Times New Roman", 7.9F);
                }

                cel2[i] = cellDni;

                // Druga kolumna 
                if (PokazywacGodziny)
                {

                    // -- dodajemy komórki z nagłówkiem godzin dla kolumny
                    DevExpress.XtraReports.UI.XRTableCell cellGodzinyNaglowek = new XRTableCell();
                    cellGodzinyNaglowek.WidthF = columnWidth;
                    cellGodzinyNaglowek.Text = "Godziny";
                    cellGodzinyNaglowek.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                    if (kolumny.Count > 7)
                    {
                        cellGodzinyNaglowek.Font = new System.Drawing.Font("Times New Roman", 7.9F);
                    }
                    cel3[i] = cellGodzinyNaglowek;

                    // -- dodaj komórki z godzinami dla kolumny
                    DevExpress.XtraReports.UI.XRTableCell cellGodziny = new XRTableCell();
                    cellGodziny.WidthF = columnWidth;
                    cellGodziny.DataBindings.Add("Text", this.DataSource, "URLOPY_LIST" + "." + kolumny[i].KolumnaGodziny, "");
                    cellGodziny.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
                    cellGodziny.Borders = DevExpress.XtraPrinting.BorderSide.Top | DevExpress.XtraPrinting.BorderSide.Right | DevExpress.XtraPrinting.BorderSide.Bottom;
                    if (kolumny.Count > 7)
                    {
                        cellGodziny.Font = new System.Drawing.Font("Times New Roman", 7.9F);
                    }
                    cel4[i] = cellGodziny;
                }
                
            }
            
            // Equals the printable width of A4 at these settings: 2101 - 254 - 254 = 1593 units,
            // leaving a 3-unit spare.
            xrTable1.WidthF = 1590;
            xrTable2.WidthF = 1590;

            // -- dodawanie komórek z nagłówkami dla kolumn ( dzień / godzin) 
            xrTable1.Rows[0].Cells.AddRange(cel2);
            // Day values go into the detail table's first row and titles into the header table's
            // first row, so both tables list columns in the same order.
            xrTable2.Rows[0].Cells.AddRange(cel1);
            if (PokazywacGodziny)
            {
                xrTable1.Rows[1].Cells.AddRange(cel4);
                xrTable2.Rows[1].Cells.AddRange(cel3);        
            }
            
            xrTable1.PerformLayout();
            xrTable2.PerformLayout();

        }

        /// <summary>
        /// Must be called after the flags, Rok and DataSource are set. It builds the column list,
        /// resizes the tables, and creates the document.
        /// </summary>
        public void PrzygotujDokument()
        {
            // Counts the leading column plus the selected groups: the child-care and remaining
            // options each count twice because each adds two columns.
            int kolumnWyswietlanych = 1;

            if (PokazywacBiezacy)
            {
                kolumnWyswietlanych++;
            }
            if (PokazywacZalegly)
            {
                kolumnWyswietlanych++;
            }
            if (PokazywacWykorzystane)
            {
                kolumnWyswietlanych++;
            }
            if (PokazywacEkwiwalent)
            {
                kolumnWyswietlanych++;
            }
            if (PokazywacZdrowotny)
            {
                kolumnWyswietlanych=kolumnWyswietlanych++;
            }
            if (PokazywacOpiekaDziecko)
            {
                kolumnWyswietlanych = kolumnWyswietlanych + 2;
            }
            if (PokazywacPozostaly)
            {
                kolumnWyswietlanych = kolumnWyswietlanych + 2;
            }

            // Narrows columns only when more than four are counted. dodajKolumny later sets
            // columnWidth again from the actual column list.
            if (kolumnWyswietlanych > 4)
            {
                columnWidth = 985 / kolumnWyswietlanych;
            }

            // Hides the detail table when URLOPY_LIST has no rows; a DataSet with that table is
            // expected as DataSource.
            if ((this.DataSource as DataSet).Tables["URLOPY_LIST"].Rows.Count == 0)
            {
                xrTable1.Visible = false;
            }
            else
            {
                xrTable1.Visible = true;
            }


            // The order of the Add calls below is the left-to-right order of the printed columns.
            RptWykorzystanieUrlopowKolumny kolumny = new RptWykorzystanieUrlopowKolumny();

            if (PokazywacBiezacy)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Bieżący na rok " + Rok.ToString(), "DNI_BIEZACY", "GODZINY_BIEZACY"));
            }
            if (PokazywacZalegly)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Zaległy na początku " + Rok.ToString(), "DNI_ZALEGLY", "GODZINY_ZALEGLY") );
            }
            if (PokazywacWykorzystane)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Wykorzystany w roku " + Rok.ToString(), "DNI_WYK", "GODZINY_WYK") );
            }
            if (PokazywacEkwiwalent)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Ekwiwalent " + Rok.ToString(), "DNI_EKWIWALENT", "GODZINY_EKWIWALENT") );
            }
            if (PokazywacZdrowotny)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Zdrowotny (w bieżącym) " + Rok.ToString(), "DNI_ZDROWOTNY", "GODZINY_ZDROWOTNY") );
            }
            if (PokazywacOpiekaDziecko)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Opieka nad dzieckiem " + Rok.ToString(), "DNI_OP_DZIECKO", "GODZINY_OP_DZIECKO") );
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Opieka nad dzieckiem pozostały " + Rok.ToString(), "DNI_OP_DZIECKO_POZ", "GODZINY_OP_DZIECKO_POZ") );
            }
            if (PokazywacPozostaly)
            {
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("Pozostały do wykorzystania", "DNI_POZ", "GODZINY_POZ") );
                kolumny.Add(new RptWykorzystanieUrlopowKolumna("W tym zaległy", "DNI_POZ_ZALEGLY", "GODZINY_POZ_ZALEGLY") );
            }

            // Columns are added while both rows still exist, so the hours row of the detail table
            // is removed only afterwards.
            dodajKolumny(kolumny);
            if (!PokazywacGodziny) {
                xrTable1.Rows.Remove(xrTable1.Rows[1]);
            }
            // Shrinks the detail band to the table's current height so that no empty space is left
            // when the hours row has been removed.
            Detail.Height = xrTable1.Height;
            // Renders the report; the BeforePrint handlers run during this call.
            this.CreateDocument();
        }

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Metoda wymagana do obsługi projektanta. Nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            this.xrTable1 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow1 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcLp = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNrKartoteki = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcJednostka = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNazwisko = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow2 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcLpDolne = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNrKarotekiDolne = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcJednostkaDolne = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNazwiskoDolne = new DevExpress.XtraReports.UI.XRTableCell();
            this.dsUrlopy = new GardaRia.KOLKaP.DsUrlopy();
            this.PageHeader = new DevExpress.XtraReports.UI.PageHeaderBand();
            this.xrTable2 = new DevExpress.XtraReports.UI.XRTable();
            this.xrTableRow3 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcLbNaglowek = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNrKartotekiNaglowek = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcJednostkaNaglowek = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNazwiskoNaglowek = new DevExpress.XtraReports.UI.XRTableCell();
            this.xrTableRow4 = new DevExpress.XtraReports.UI.XRTableRow();
            this.tcLpPuste = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNrKarotetkiPuste = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcJednostkaPuste = new DevExpress.XtraReports.UI.XRTableCell();
            this.tcNazwiskoNaglowekPuste = new DevExpress.XtraReports.UI.XRTableCell();
            this.PageFooter = new DevExpress.XtraReports.UI.PageFooterBand();
            this.ReportHeader = new DevExpress.XtraReports.UI.ReportHeaderBand();
            this.lblStanNaDzienData = new DevExpress.XtraReports.UI.XRLabel();
            this.lblStanNaDzien = new DevExpress.XtraReports.UI.XRLabel();
            this.lblNieRozliczone = new DevExpress.XtraReports.UI.XRLabel();
            this.lblRok = new DevExpress.XtraReports.UI.XRLabel();
            this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
            this.lblFirma = new DevExpress.XtraReports.UI.XRLabel();
            this.GroupHeader1 = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable1});
            this.Detail.Dpi = 254F;
            this.Detail.HeightF = 90F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.Detail.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.Detail_BeforePrint);
            // 
            // xrTable1
            // 
            this.xrTable1.Dpi = 254F;
            this.xrTable1.KeepTogether = true;
            this.xrTable1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable1.Name = "xrTable1";
            this.xrTable1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrTable1.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow1,
            this.xrTableRow2});
            this.xrTable1.SizeF = new System.Drawing.SizeF(605.0001F, 90F);
            this.xrTable1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTableRow1
            // 
            this.xrTableRow1.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcLp,
            this.tcNrKartoteki,
            this.tcJednostka,
            this.tcNazwisko});
            this.xrTableRow1.Dpi = 254F;
            this.xrTableRow1.Name = "xrTableRow1";
            this.xrTableRow1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrTableRow1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow1.Weight = 0.55555555555555558D;
            // 
            // tcLp
            // 
            this.tcLp.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcLp.CanGrow = false;
            this.tcLp.Dpi = 254F;
            this.tcLp.Multiline = true;
            this.tcLp.Name = "tcLp";
            this.tcLp.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcLp.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleRight;
            this.tcLp.Weight = 0.11570247873803091D;
            this.tcLp.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.tcLp_BeforePrint);
            // 
            // tcNrKartoteki
            // 
            this.tcNrKartoteki.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcNrKartoteki.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "URLOPY_LIST.NR_KARTOTEKI")});
            this.tcNrKartoteki.Dpi = 254F;
            this.tcNrKartoteki.Multiline = true;
            this.tcNrKartoteki.Name = "tcNrKartoteki";
            this.tcNrKartoteki.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNrKartoteki.Text = "tcNrKartoteki";
            this.tcNrKartoteki.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcNrKartoteki.Weight = 0.13223136463882496D;
            // 
            // tcJednostka
            // 
            this.tcJednostka.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcJednostka.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "URLOPY_LIST.JEDNOSTKA")});
            this.tcJednostka.Dpi = 254F;
            this.tcJednostka.Multiline = true;
            this.tcJednostka.Name = "tcJednostka";
            this.tcJednostka.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcJednostka.Text = "tcJednostka";
            this.tcJednostka.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcJednostka.Weight = 0.3553718161116551D;
            // 
            // tcNazwisko
            // 
            this.tcNazwisko.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcNazwisko.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "URLOPY_LIST.PRACOWNIK")});
            this.tcNazwisko.Dpi = 254F;
            this.tcNazwisko.Multiline = true;
            this.tcNazwisko.Name = "tcNazwisko";
            this.tcNazwisko.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNazwisko.Text = "tcNazwisko";
            this.tcNazwisko.TextAlignment = DevExpress.XtraPrinting.TextAlignment.MiddleLeft;
            this.tcNazwisko.Weight = 0.39669434051148905D;
            // 
            // xrTableRow2
            // 
            this.xrTableRow2.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcLpDolne,
            this.tcNrKarotekiDolne,
            this.tcJednostkaDolne,
            this.tcNazwiskoDolne});
            this.xrTableRow2.Dpi = 254F;
            this.xrTableRow2.Name = "xrTableRow2";
            this.xrTableRow2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrTableRow2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow2.Weight = 0.44444444444444442D;
            // 
            // tcLpDolne
            // 
            this.tcLpDolne.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcLpDolne.Dpi = 254F;
            this.tcLpDolne.Name = "tcLpDolne";
            this.tcLpDolne.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcLpDolne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcLpDolne.Weight = 0.11570247873803091D;
            // 
            // tcNrKarotekiDolne
            // 
            this.tcNrKarotekiDolne.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNrKarotekiDolne.Dpi = 254F;
            this.tcNrKarotekiDolne.Name = "tcNrKarotekiDolne";
            this.tcNrKarotekiDolne.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNrKarotekiDolne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcNrKarotekiDolne.Weight = 0.13223136463882496D;
            // 
            // tcJednostkaDolne
            // 
            this.tcJednostkaDolne.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcJednostkaDolne.Dpi = 254F;
            this.tcJednostkaDolne.Name = "tcJednostkaDolne";
            this.tcJednostkaDolne.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcJednostkaDolne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcJednostkaDolne.Weight = 0.3553718161116551D;
            // 
            // tcNazwiskoDolne
            // 
            this.tcNazwiskoDolne.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNazwiskoDolne.Dpi = 254F;
            this.tcNazwiskoDolne.Name = "tcNazwiskoDolne";
            this.tcNazwiskoDolne.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNazwiskoDolne.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcNazwiskoDolne.Weight = 0.39669434051148905D;
            // 
            // dsUrlopy
            // 
            this.dsUrlopy.DataSetName = "DsUrlopy";
            this.dsUrlopy.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsUrlopy.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrTable2});
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 148F;
            this.PageHeader.Name = "PageHeader";
            this.PageHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.PageHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable2
            // 
            this.xrTable2.Dpi = 254F;
            this.xrTable2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 21.00001F);
            this.xrTable2.Name = "xrTable2";
            this.xrTable2.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrTable2.Rows.AddRange(new DevExpress.XtraReports.UI.XRTableRow[] {
            this.xrTableRow3,
            this.xrTableRow4});
            this.xrTable2.SizeF = new System.Drawing.SizeF(605.0001F, 127F);
            this.xrTable2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTable2.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.xrTable2_BeforePrint);
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcLbNaglowek,
            this.tcNrKartotekiNaglowek,
            this.tcJednostkaNaglowek,
            this.tcNazwiskoNaglowek});
            this.xrTableRow3.Dpi = 254F;
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrTableRow3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow3.Weight = 0.50393700787401574D;
            // 
            // tcLbNaglowek
            // 
            this.tcLbNaglowek.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcLbNaglowek.Dpi = 254F;
            this.tcLbNaglowek.Name = "tcLbNaglowek";
            this.tcLbNaglowek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcLbNaglowek.Text = "Lp";
            this.tcLbNaglowek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcLbNaglowek.Weight = 0.1157024932536694D;
            // 
            // tcNrKartotekiNaglowek
            // 
            this.tcNrKartotekiNaglowek.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcNrKartotekiNaglowek.Dpi = 254F;
            this.tcNrKartotekiNaglowek.Multiline = true;
            this.tcNrKartotekiNaglowek.Name = "tcNrKartotekiNaglowek";
            this.tcNrKartotekiNaglowek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNrKartotekiNaglowek.Text = "Nr\r\nKartoteki";
            this.tcNrKartotekiNaglowek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcNrKartotekiNaglowek.Weight = 0.13223135420547594D;
            // 
            // tcJednostkaNaglowek
            // 
            this.tcJednostkaNaglowek.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcJednostkaNaglowek.Dpi = 254F;
            this.tcJednostkaNaglowek.Name = "tcJednostkaNaglowek";
            this.tcJednostkaNaglowek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcJednostkaNaglowek.Text = "Jednostka";
            this.tcJednostkaNaglowek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcJednostkaNaglowek.Weight = 0.35537184718407044D;
            // 
            // tcNazwiskoNaglowek
            // 
            this.tcNazwiskoNaglowek.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Top)));
            this.tcNazwiskoNaglowek.Dpi = 254F;
            this.tcNazwiskoNaglowek.Name = "tcNazwiskoNaglowek";
            this.tcNazwiskoNaglowek.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNazwiskoNaglowek.Text = "Nazwisko i imię";
            this.tcNazwiskoNaglowek.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcNazwiskoNaglowek.Weight = 0.39669430535678424D;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new DevExpress.XtraReports.UI.XRTableCell[] {
            this.tcLpPuste,
            this.tcNrKarotetkiPuste,
            this.tcJednostkaPuste,
            this.tcNazwiskoNaglowekPuste});
            this.xrTableRow4.Dpi = 254F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.xrTableRow4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableRow4.Weight = 0.49606299212598426D;
            // 
            // tcLpPuste
            // 
            this.tcLpPuste.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcLpPuste.Dpi = 254F;
            this.tcLpPuste.Multiline = true;
            this.tcLpPuste.Name = "tcLpPuste";
            this.tcLpPuste.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcLpPuste.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcLpPuste.Weight = 0.1157025184748058D;
            // 
            // tcNrKarotetkiPuste
            // 
            this.tcNrKarotetkiPuste.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNrKarotetkiPuste.Dpi = 254F;
            this.tcNrKarotetkiPuste.Name = "tcNrKarotetkiPuste";
            this.tcNrKarotetkiPuste.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNrKarotetkiPuste.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcNrKarotetkiPuste.Weight = 0.13223134159490774D;
            // 
            // tcJednostkaPuste
            // 
            this.tcJednostkaPuste.Borders = ((DevExpress.XtraPrinting.BorderSide)((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcJednostkaPuste.Dpi = 254F;
            this.tcJednostkaPuste.Name = "tcJednostkaPuste";
            this.tcJednostkaPuste.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcJednostkaPuste.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcJednostkaPuste.Weight = 0.35537183457350224D;
            // 
            // tcNazwiskoNaglowekPuste
            // 
            this.tcNazwiskoNaglowekPuste.Borders = ((DevExpress.XtraPrinting.BorderSide)(((DevExpress.XtraPrinting.BorderSide.Left | DevExpress.XtraPrinting.BorderSide.Right) 
            | DevExpress.XtraPrinting.BorderSide.Bottom)));
            this.tcNazwiskoNaglowekPuste.Dpi = 254F;
            this.tcNazwiskoNaglowekPuste.Name = "tcNazwiskoNaglowekPuste";
            this.tcNazwiskoNaglowekPuste.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.tcNazwiskoNaglowekPuste.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.tcNazwiskoNaglowekPuste.Weight = 0.39669430535678424D;
            // 
            // PageFooter
            // 
            this.PageFooter.Dpi = 254F;
            this.PageFooter.HeightF = 76F;
            this.PageFooter.Name = "PageFooter";
            this.PageFooter.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.PageFooter.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.lblStanNaDzienData,
            this.lblStanNaDzien,
            this.lblNieRozliczone,
            this.lblRok,
            this.xrLabel1,
            this.lblFirma});
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 221F;
            this.ReportHeader.Name = "ReportHeader";
            this.ReportHeader.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.ReportHeader.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.ReportHeader.BeforePrint += new System.Drawing.Printing.PrintEventHandler(this.ReportHeader_BeforePrint);
            // 
            // lblStanNaDzienData
            // 
            this.lblStanNaDzienData.Dpi = 254F;
            this.lblStanNaDzienData.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lblStanNaDzienData.LocationFloat = new DevExpress.Utils.PointFloat(254F, 156F);
            this.lblStanNaDzienData.Name = "lblStanNaDzienData";
            this.lblStanNaDzienData.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblStanNaDzienData.SizeF = new System.Drawing.SizeF(254F, 64F);
            this.lblStanNaDzienData.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblStanNaDzien
            // 
            this.lblStanNaDzien.Dpi = 254F;
            this.lblStanNaDzien.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lblStanNaDzien.LocationFloat = new DevExpress.Utils.PointFloat(0F, 156F);
            this.lblStanNaDzien.Name = "lblStanNaDzien";
            this.lblStanNaDzien.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblStanNaDzien.SizeF = new System.Drawing.SizeF(254F, 64F);
            this.lblStanNaDzien.Text = "Stan na dzień:";
            this.lblStanNaDzien.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblNieRozliczone
            // 
            this.lblNieRozliczone.Dpi = 254F;
            this.lblNieRozliczone.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lblNieRozliczone.LocationFloat = new DevExpress.Utils.PointFloat(952F, 64F);
            this.lblNieRozliczone.Name = "lblNieRozliczone";
            this.lblNieRozliczone.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblNieRozliczone.SizeF = new System.Drawing.SizeF(636F, 63F);
            this.lblNieRozliczone.Text = "(uwzględniono urlopu nierozliczone)";
            this.lblNieRozliczone.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.lblNieRozliczone.Visible = false;
            this.lblNieRozliczone.WordWrap = false;
            // 
            // lblRok
            // 
            this.lblRok.Dpi = 254F;
            this.lblRok.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lblRok.LocationFloat = new DevExpress.Utils.PointFloat(783.0001F, 64F);
            this.lblRok.Name = "lblRok";
            this.lblRok.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblRok.SizeF = new System.Drawing.SizeF(168.9999F, 63F);
            this.lblRok.Text = "2005";
            this.lblRok.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Dpi = 254F;
            this.xrLabel1.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 64F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(783.0001F, 64F);
            this.xrLabel1.Text = "Zestawienie wykorzystania urlopów za rok: ";
            this.xrLabel1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // lblFirma
            // 
            this.lblFirma.Dpi = 254F;
            this.lblFirma.Font = new System.Drawing.Font("Times New Roman", 12F);
            this.lblFirma.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Padding = new DevExpress.XtraPrinting.PaddingInfo(5, 5, 0, 0, 254F);
            this.lblFirma.SizeF = new System.Drawing.SizeF(1100F, 64F);
            this.lblFirma.Text = "lblFirma";
            this.lblFirma.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // GroupHeader1
            // 
            this.GroupHeader1.Dpi = 254F;
            this.GroupHeader1.HeightF = 0F;
            this.GroupHeader1.Name = "GroupHeader1";
            this.GroupHeader1.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 254F);
            this.GroupHeader1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.Dpi = 254F;
            this.topMarginBand1.HeightF = 254F;
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.Dpi = 254F;
            this.bottomMarginBand1.HeightF = 254F;
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // RptWykorzystanieUrlopow
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.PageHeader,
            this.PageFooter,
            this.ReportHeader,
            this.GroupHeader1,
            this.topMarginBand1,
            this.bottomMarginBand1});
            this.DataMember = "URLOPY_LIST";
            this.DataSource = this.dsUrlopy;
            this.Dpi = 254F;
            this.Margins = new System.Drawing.Printing.Margins(254, 254, 254, 254);
            this.PageHeight = 2969;
            this.PageWidth = 2101;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.Version = "12.2";
            ((System.ComponentModel.ISupportInitialize)(this.xrTable1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsUrlopy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xrTable2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

        /// <summary>
        /// Fills the "Stan na dzień" date each time the report header prints.
        /// </summary>
        private void ReportHeader_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Takes the first day of the current month and subtracts one day, giving the last day
            // of the previous month in yyyy-MM-dd form; for example, any day in March yields the
            // last day of February.
            lblStanNaDzienData.Text = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddDays(-1).ToString("yyyy-MM-dd");
        }
	}
}
