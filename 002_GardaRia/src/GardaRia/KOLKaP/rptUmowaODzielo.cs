/*
 * Declares the controls of a DevExpress XtraReport and the teardown that detaches it from its
 * data. The bands (Detail, Detail1, GroupHeader1 and others), labels, lines, panels and table
 * cells are held as private fields. The constructor calls InitializeComponent, and UnBind later
 * clears the data bindings on the XRLabel children of three bands, removes the BeforePrint
 * handlers from a fixed set of labels and ends with UstawDoEdycji(false). The lab table pairs
 * label field names with column names and band names as plain strings, and Dispose releases the
 * components container before the base report.
 */
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.XtraReports.UI;


using GalleLio.KOLKaP.Kadry.Forms;


namespace GardaRia.KOLKaP {
    /// <summary>
    /// Summary description for rptUmowaODzielo.
    /// </summary>
    public partial class rptUmowaODzielo : DevExpress.XtraReports.UI.XtraReport {

		/// <summary>
		/// Band and control fields for the report layout. UnBind reads Detail, Detail1 and
		/// GroupHeader1 and many of these labels without null checks, so they must be assigned
		/// before it is called.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailBand Detail;
		private DevExpress.XtraReports.UI.XRLabel xrLabel8;
		private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
		private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel2;
		private DevExpress.XtraReports.UI.XRLabel lblNazwaPracodawcy;
		private DevExpress.XtraReports.UI.XRLabel xrLabel4;
		private DevExpress.XtraReports.UI.XRLabel xrLabel3;
		private DevExpress.XtraReports.UI.XRLabel xrLabel5;
		private DevExpress.XtraReports.UI.XRLabel lblImieNazwisko;
		private DevExpress.XtraReports.UI.XRLabel xrLabel6;
		private DevExpress.XtraReports.UI.XRLabel lblAdres;
		private DevExpress.XtraReports.UI.XRLabel xrLabel7;
		private DevExpress.XtraReports.UI.XRLabel lblDowodTozsamosciINr;
		private DevExpress.XtraReports.UI.XRLabel xrLabel9;
		private DevExpress.XtraReports.UI.XRLabel xrLabel10;
		private DevExpress.XtraReports.UI.XRLabel xrLabel11;
		private DevExpress.XtraReports.UI.XRLabel xrLabel12;
		private DevExpress.XtraReports.UI.XRLabel lblIloscDni;
		private DevExpress.XtraReports.UI.XRLabel xrLabel15;
		private DevExpress.XtraReports.UI.XRLabel xrLabel16;
		private DevExpress.XtraReports.UI.XRLabel lblKwota;
		private DevExpress.XtraReports.UI.XRLabel lblSlownie;
		private DevExpress.XtraReports.UI.XRLabel xrLabel17;
		private DevExpress.XtraReports.UI.XRLabel xrLabel18;
		private DevExpress.XtraReports.UI.XRLabel xrLabel19;
		private DevExpress.XtraReports.UI.XRLabel xrLabel20;
		private DevExpress.XtraReports.UI.XRLabel xrLabel21;
		private DevExpress.XtraReports.UI.XRLabel xrLabel22;
		private DevExpress.XtraReports.UI.XRLabel xrLabel23;
		private DevExpress.XtraReports.UI.XRLabel xrLabel24;
		private DevExpress.XtraReports.UI.XRLine xrLine1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel25;
		private DevExpress.XtraReports.UI.XRLine xrLine2;
		private DevExpress.XtraReports.UI.XRLabel xrLabel26;
		/// <summary>
		/// Detail1, declared next, is the second band whose XRLabel children UnBind clears, next to
		/// Detail and GroupHeader1.
		/// </summary>
		private DevExpress.XtraReports.UI.DetailReportBand drRachunek;
		private DevExpress.XtraReports.UI.DetailBand Detail1;
		private DevExpress.XtraReports.UI.XRLabel xrLabel39;
		private DevExpress.XtraReports.UI.XRLine xrLine10;
		private DevExpress.XtraReports.UI.XRLabel xrLabel40;
		private DevExpress.XtraReports.UI.XRLabel lblNazwaPracodawcyRachunek;
		private DevExpress.XtraReports.UI.XRLabel xrLabel42;
		/// <summary>
		/// Most amounts on the bill come as a pair: a caption label ending in Napis and a value
		/// label, for example lblREmerytalnaNapis and lblREmerytalna. UnBind detaches a BeforePrint
		/// handler from both labels of each such pair.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel lblRKwotaBruttoNapis;
		private DevExpress.XtraReports.UI.XRLabel lblREmerytalnaNapis;
		private DevExpress.XtraReports.UI.XRLabel lblREmerytalna;
		private DevExpress.XtraReports.UI.XRLabel lblRRentowaNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRRentowa;
		private DevExpress.XtraReports.UI.XRLabel lblRChorobowaNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRChorobowa;
		private DevExpress.XtraReports.UI.XRLabel lblRZdrowotnaNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRZdrowotna;
		private DevExpress.XtraReports.UI.XRLabel lblRKosztyNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRKoszty;
		private DevExpress.XtraReports.UI.XRLabel lblRZdrowotnaOdDochodowNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRPodstawaNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRPodstawa;
		private DevExpress.XtraReports.UI.XRLabel lblRPodatekNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRPodatek;
		private DevExpress.XtraReports.UI.XRLabel lblRPotraceniaNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRPotracenia;
		private DevExpress.XtraReports.UI.XRLabel lblRKwotaDoWyplatyNapis;
		private DevExpress.XtraReports.UI.XRLabel lblRSlownie;
		private DevExpress.XtraReports.UI.XRLabel lblNazwaUmowy;

		/// <summary>
		/// UnBind and the other members rely on the band and label fields, so InitializeComponent
		/// has to run here, before anything else touches the report.
		/// </summary>
		public rptUmowaODzielo() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The body has no statements, so a call changes nothing. UnBind still calls it with false
		/// as its last step.
		/// </summary>
		public void UstawDoEdycji(bool doEdycji) {
		}

		/// <summary>
		///  Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Undoes the report's data wiring in two stages: first the DataBindings of every direct
		/// XRLabel child of Detail, Detail1 and GroupHeader1 are cleared, then the named
		/// BeforePrint handlers are removed. Only the Controls collection of each band is walked,
		/// so a label placed inside a panel or table is not reached by these loops. Calling it a
		/// second time is harmless: the collections are already empty and each removal finds no
		/// match.
		/// </summary>
		public void UnBind() {
			// With zero controls the for loop would not run anyway; the Count check only skips it
			// early.
			if (Detail.Controls.Count > 0) {
				for (int i = 0; i < Detail.Controls.Count; i++) {
					// The type test leaves lines, panels and tables in the band untouched; only
					// labels lose their bindings.
					if (Detail.Controls[i] is DevExpress.XtraReports.UI.XRLabel)
						Detail.Controls[i].DataBindings.Clear();
				}
			}

			// Same pass for Detail1.
			if (Detail1.Controls.Count > 0) {
				for (int i = 0; i < Detail1.Controls.Count; i++) {
					if (Detail1.Controls[i] is DevExpress.XtraReports.UI.XRLabel)
						Detail1.Controls[i].DataBindings.Clear();
				}
			}

			// Same pass for GroupHeader1.
			if (GroupHeader1.Controls.Count > 0) {
				for (int i = 0; i < GroupHeader1.Controls.Count; i++) {
					if (GroupHeader1.Controls[i] is DevExpress.XtraReports.UI.XRLabel)
						GroupHeader1.Controls[i].DataBindings.Clear();
				}
			}

			// Each -= builds a new delegate, but delegates compare equal by target object and
			// method, so the matching subscription is still removed. If the handler was never
			// attached, the removal does nothing and throws no exception.
			lblImieNazwisko.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblImieNazwisko_BeforePrint);
			lblAdres.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblAdres_BeforePrint);
			lblSlownie.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblSlownie_BeforePrint);
			lblRSlownie.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRSlownie_BeforePrint);
			lblDowodTozsamosciINr.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblDowodTozsamosciINr_BeforePrint);
			lblIloscDni.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblIloscDni_BeforePrint);
			lblKwota.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblKwota_BeforePrint);
			// The handler removed here is lblRKwotaBrutto_BeforePrint, even though the label is
			// lblRKwota. Any attach code must use this same handler and label pairing, or the
			// removal will not match.
			lblRKwota.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRKwotaBrutto_BeforePrint);
			lblRDo_Wyplaty.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRKwotaDoWyplaty_BeforePrint);
			lblNazwaPracodawcy.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblNazwaPracodawcy_BeforePrint);
			lblNazwaPracodawcyRachunek.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblNazwaPracodawcyRachunek_BeforePrint);
			lblDataPodpisania.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblDataPodpisania_BeforePrint);
			lblDataOd.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblDataOd_BeforePrint);
			lblDataZakonczenia.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblDataZakonczenia_BeforePrint);
			lblDataPodpisaniaRach.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblDataPodpisaniaRach_BeforePrint);

			// Second group: the deduction lines of the bill, with a caption (Napis) label and a
			// value label for each amount.
			lblREmerytalnaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblREmerytalnaNapis_BeforePrint);
			lblREmerytalna.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblREmerytalna_BeforePrint);
			lblRChorobowaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRChorobowaNapis_BeforePrint);
			lblRChorobowa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRChorobowa_BeforePrint);
			lblRKosztyNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRKosztyNapis_BeforePrint);
			lblRKoszty.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRKoszty_BeforePrint);
			lblRPodstawaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRPodstawaNapis_BeforePrint);
			lblRPodstawa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRPodstawa_BeforePrint);
			lblRUlgaPodatkowa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRUlgaPodatkowa_BeforePrint);
			lblRPodatekNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRPodatekNapis_BeforePrint);
			lblRPodatek.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRPodatek_BeforePrint);
			lblRPotraceniaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRPotraceniaNapis_BeforePrint);
			lblRPotracenia.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRPotracenia_BeforePrint);
			lblRRentowaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRRentowaNapis_BeforePrint);
			lblRRentowa.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRRentowa_BeforePrint);
			lblRZdrowotnaNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRZdrowotnaNapis_BeforePrint);
			lblRZdrowotna.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRZdrowotna_BeforePrint);
			lblRZdrowotnaOdDochodowNapis.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRZdrowotnaOdDochodowNapis_BeforePrint);
			// The label is lblRZdrowotna_Od_Doch, but the handler removed is
			// lblRZdrowotnaOdDochodow_BeforePrint.
			lblRZdrowotna_Od_Doch.BeforePrint -= new System.Drawing.Printing.PrintEventHandler(this.lblRZdrowotnaOdDochodow_BeforePrint);


			// Runs only after all bindings and handlers are gone.
			UstawDoEdycji(false);
		}
		/// <summary>
		/// Thirteen rows of three strings each: index 0 is the name of a label field declared in
		/// this class, index 1 a column name in capitals, and index 2 the name of the band field
		/// holding that label. One row names Detail and the other twelve name Detail1. Because
		/// these are plain strings, renaming a label or band field does not update them.
		/// </summary>
		string[,] lab = new string[,] {
			{"lblReprezentant", "REPREZENTANT", "Detail"},
			{"lblRKwota", "KWOTA", "Detail1"},
			{"lblRDo_Wyplaty", "DO_WYPLATY", "Detail1"},
			{"lblREmerytalna", "EMERYTALNA", "Detail1"},
			{"lblRChorobowa", "CHOROBOWA", "Detail1"},
			{"lblRKoszty", "KOSZTY", "Detail1"},
			{"lblRPodstawa", "PODSTAWA", "Detail1"},
			{"lblRUlgaPodatkowa", "ULGA_PODATKOWA", "Detail1"},
			{"lblRPodatek", "PODATEK", "Detail1"},
			{"lblRPotracenia", "POTRACENIA", "Detail1"},
			{"lblRRentowa", "RENTOWA", "Detail1"},
			{"lblRZdrowotna", "ZDROWOTNA", "Detail1"},
			{"lblRZdrowotna_Od_Doch", "ZDROWOTNA_OD_DOCH", "Detail1"},
		};
		/// <summary>
		/// Typed dataset object of type DsZatrudnienie from the Kadry.Forms namespace.
		/// </summary>
		private GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie dsZatrudnienie;
		private DevExpress.XtraReports.UI.XRLabel lblINNE_POSTANOWIENIA;
		private DevExpress.XtraReports.UI.XRLabel lblZAKRES_PRAC;
		private int nr;
		private DevExpress.XtraReports.UI.XRLabel lblDataPodpisania;
		private DevExpress.XtraReports.UI.XRLabel lblDataOd;
		private DevExpress.XtraReports.UI.XRLabel lblDataZakonczenia;
		private DevExpress.XtraReports.UI.XRLabel lblDataPodpisaniaRach;
		private DevExpress.XtraReports.UI.XRLabel lblReprezentant;
		private DevExpress.XtraReports.UI.XRPanel xrPanel1;
		private DevExpress.XtraReports.UI.XRPanel xrPanel2;
		private DevExpress.XtraReports.UI.ReportFooterBand ReportFooter;
		private DevExpress.XtraReports.UI.XRLabel xrLabel13;
		private DevExpress.XtraReports.UI.XRPanel xrPanel3;
		private DevExpress.XtraReports.UI.XRLabel lblRZdrowotna_Od_Doch;
		private DevExpress.XtraReports.UI.XRLabel lblRKwota;
		private DevExpress.XtraReports.UI.XRLabel lblRDo_Wyplaty;
		private DevExpress.XtraReports.UI.XRPanel xrPanel5;
		private DevExpress.XtraReports.UI.XRPanel xrPanel6;
		private DevExpress.XtraReports.UI.XRLabel xrLabel44;
		private DevExpress.XtraReports.UI.XRLine xrLine13;
		private DevExpress.XtraReports.UI.XRLine xrLine15;
		private DevExpress.XtraReports.UI.XRLabel xrLabel46;
		private DevExpress.XtraReports.UI.XRLabel xrLabel45;
		private DevExpress.XtraReports.UI.XRLabel xrLabel47;
		private DevExpress.XtraReports.UI.XRLabel xrLabel32;
		private DevExpress.XtraReports.UI.XRLine xrLine17;
		private DevExpress.XtraReports.UI.XRLabel xrLabel43;
		private DevExpress.XtraReports.UI.XRLine xrLine16;
		private DevExpress.XtraReports.UI.XRLine xrLine11;
		private DevExpress.XtraReports.UI.XRLabel xrLabel41;
		private DevExpress.XtraReports.UI.XRLine xrLine12;
		private DevExpress.XtraReports.UI.XRLine xrLine14;
		private DevExpress.XtraReports.UI.XRPanel xrPanel7;
		private DevExpress.XtraReports.UI.XRPanel xrPanel9;
		private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
		private DevExpress.XtraReports.UI.TopMarginBand topMarginBand1;
		private DevExpress.XtraReports.UI.BottomMarginBand bottomMarginBand1;
		private DevExpress.XtraReports.UI.XRTable xrTable10;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow36;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell107;
		private DevExpress.XtraReports.UI.XRTableCell lblImiona;
		private DevExpress.XtraReports.UI.XRTableRow trDataUrodzenia;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell109;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell110;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow37;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell113;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell114;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell115;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell116;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow38;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell117;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell118;
		private DevExpress.XtraReports.UI.XRTable xrTable9;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow13;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
		private DevExpress.XtraReports.UI.XRTableRow trNip;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell100;
		private DevExpress.XtraReports.UI.XRTableRow trPesel;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell101;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell102;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow34;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell103;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell104;
		private DevExpress.XtraReports.UI.XRTableRow xrTableRow35;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell105;
		private DevExpress.XtraReports.UI.XRTableCell xrTableCell106;
		private DevExpress.XtraReports.UI.XRLabel lblRUlgaPodatkowa;
		private DevExpress.XtraReports.UI.XRLabel lblRUlgaPodatkowaNapis;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// components starts as null and is only disposed when something has assigned it.
			// base.Dispose runs in every case, including when disposing is false.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
