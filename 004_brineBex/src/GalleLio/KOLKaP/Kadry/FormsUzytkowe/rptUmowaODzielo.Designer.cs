using DevExpress.XtraReports.UI;

namespace GalleLio.KOLKaP.Kadry.FormsUzytkowe
{
	public partial class rptUmowaODzielo
	{
		private System.ComponentModel.IContainer components = null;
		private bool bezPotwierdzen;
		private Forms.FormRapSzczegoly frmRapSzczegoly;

		private GroupHeaderBand GroupHeader1;
		private DetailBand Detail;
		private DetailBand Detail2;
		private DetailReportBand drUmowaPostanowienia;
		private DetailReportBand drRachunek;
		private DetailBand drRachunekDetail;
		private DetailReportBand drRachunekPPK;
		private DetailBand drRachunekPPKDetail;
		private DetailReportBand drRachunekPotwierdzenia;
		private DetailBand drRachunekPotwierdzeniaDetail;
		private DetailReportBand drRachunekWystawiajacyZatwierdzajacy;
		private DetailBand drRachunekWystawiajacyZatwierdzajacyDetail;
		private XRLabel lblTytul;
		private XRLabel lblNazwaPracodawcy;
		private XRLabel lblDataPodpisania;
		private XRLabel lblDataOd;
		private XRLabel lblDataZakonczenia;
		private XRLabel lblPracownik;
		private XRLabel lblZakresPrac;
		private XRLabel lblWynagrodzenie;
		private XRLabel lblSlownie;
		private XRLabel lblInnePostanowienia;
		private XRLabel lblRachunekTytul;
		private XRLabel lblNazwaPracodawcyRachunek;
		private XRLabel lblDataPodpisaniaRach;
		private XRTable tblIdentyfikator;
		private XRTableRow trNip;
		private XRTableRow trPesel;
		private XRLabel lblKwotaWydruk;
		private XRLabel lblRKoszty;
		private XRLabel lblRPodstawa;
		private XRLabel lblRUlgaPodatkowa;
		private XRLabel lblRPodatek;
		private XRLabel lblRPotracenia;
		private XRLabel lblRRentowa;
		private XRLabel lblRZdrowotna;
		private XRLabel lblRZdrowotnaOdDochodu;
		private XRLabel lblPPK;
		private XRLabel lblPotwierdzenia;
		private XRLabel lblWystawiajacyZatwierdzajacy;

		/// <param name="bezPotwierdzen">Rachunek z wystawiającym i zatwierdzającym zamiast potwierdzeń.</param>
		public rptUmowaODzielo(bool bezPotwierdzen)
		{
			this.bezPotwierdzen = bezPotwierdzen;
			InitializeComponent();
		}

		/// <summary>Odłącza raport od danych.</summary>
		public void UnBind()
		{
			this.DataSource = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Umowa o dzieło (nagłówek, zakres prac, wynagrodzenie, inne postanowienia) i rachunek do niej
		/// (kwoty składników, PPK, potwierdzenia lub wystawiający i zatwierdzający) z wiersza RAP_UMOWA_O_DZIELO.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.GroupHeader1 = new GroupHeaderBand();
			this.Detail = new DetailBand();
			this.Detail2 = new DetailBand();
			this.drUmowaPostanowienia = new DetailReportBand();
			this.drRachunek = new DetailReportBand();
			this.drRachunekDetail = new DetailBand();
			this.drRachunekPPK = new DetailReportBand();
			this.drRachunekPPKDetail = new DetailBand();
			this.drRachunekPotwierdzenia = new DetailReportBand();
			this.drRachunekPotwierdzeniaDetail = new DetailBand();
			this.drRachunekWystawiajacyZatwierdzajacy = new DetailReportBand();
			this.drRachunekWystawiajacyZatwierdzajacyDetail = new DetailBand();
			this.tblIdentyfikator = new XRTable();
			this.trNip = new XRTableRow();
			this.trPesel = new XRTableRow();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// GroupHeader1 - umowa
			// 
			this.GroupHeader1.GroupFields.Add(new GroupField("ID_UMOWY", XRColumnSortOrder.Ascending));
			this.lblTytul = Etykieta(this.GroupHeader1, "lblTytul", 0F, 0F, 790F, "Umowa o dzieło nr [NUMER]");
			this.lblTytul.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
			this.lblDataPodpisania = Etykieta(this.GroupHeader1, "lblDataPodpisania", 0F, 25F, 260F, null);
			this.lblDataOd = Etykieta(this.GroupHeader1, "lblDataOd", 270F, 25F, 250F, null);
			this.lblDataZakonczenia = Etykieta(this.GroupHeader1, "lblDataZakonczenia", 530F, 25F, 260F, null);
			this.lblNazwaPracodawcy = Etykieta(this.GroupHeader1, "lblNazwaPracodawcy", 0F, 45F, 390F, null);
			this.lblNazwaPracodawcy.Multiline = true;
			this.lblPracownik = Etykieta(this.GroupHeader1, "lblPracownik", 400F, 45F, 390F, "[PRACOWNIK_NAZWISKO_IMIE]");
			this.GroupHeader1.HeightF = 65F;
			// 
			// Detail - zakres prac i wynagrodzenie
			// 
			this.lblZakresPrac = Etykieta(this.Detail, "lblZakresPrac", 0F, 0F, 790F, null);
			this.lblZakresPrac.Multiline = true;
			this.lblWynagrodzenie = Etykieta(this.Detail, "lblWynagrodzenie", 0F, 20F, 790F, "[PRZYSLUGUJE_WYNAGRODZENIE_KWOTA]");
			this.lblSlownie = Etykieta(this.Detail, "lblSlownie", 0F, 40F, 790F, "[SLOWNIE]");
			this.Detail.HeightF = 60F;
			// 
			// Detail2 - inne postanowienia
			// 
			this.lblInnePostanowienia = Etykieta(this.Detail2, "lblInnePostanowienia", 0F, 0F, 790F, null);
			this.lblInnePostanowienia.Multiline = true;
			this.Detail2.HeightF = 20F;
			this.drUmowaPostanowienia.Bands.Add(this.Detail2);
			this.drUmowaPostanowienia.DataMember = "RAP_UMOWA_O_DZIELO";
			this.drUmowaPostanowienia.Level = 0;
			// 
			// drRachunek - rachunek do umowy
			// 
			this.drRachunek.DataMember = "RAP_UMOWA_O_DZIELO";
			this.drRachunek.Level = 1;
			this.drRachunek.PageBreak = PageBreak.BeforeBand;
			this.drRachunek.Bands.Add(this.drRachunekDetail);
			this.lblRachunekTytul = Etykieta(this.drRachunekDetail, "lblRachunekTytul", 0F, 0F, 790F, "Rachunek do umowy o dzieło nr [NUMER]");
			this.lblRachunekTytul.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
			this.lblNazwaPracodawcyRachunek = Etykieta(this.drRachunekDetail, "lblNazwaPracodawcyRachunek", 0F, 25F, 390F, null);
			this.lblNazwaPracodawcyRachunek.Multiline = true;
			this.lblDataPodpisaniaRach = Etykieta(this.drRachunekDetail, "lblDataPodpisaniaRach", 400F, 25F, 390F, null);
			this.trNip.Name = "trNip";
			this.trNip.Cells.Add(Komorka("NIP:"));
			this.trNip.Cells.Add(Komorka("[PRACOWNIK_NIP]"));
			this.trPesel.Name = "trPesel";
			this.trPesel.Cells.Add(Komorka("PESEL:"));
			this.trPesel.Cells.Add(Komorka("[PRACOWNIK_PESEL]"));
			this.tblIdentyfikator.Name = "tblIdentyfikator";
			this.tblIdentyfikator.LocationFloat = new DevExpress.Utils.PointFloat(0F, 45F);
			this.tblIdentyfikator.SizeF = new System.Drawing.SizeF(390F, 36F);
			this.tblIdentyfikator.Rows.Add(this.trNip);
			this.tblIdentyfikator.Rows.Add(this.trPesel);
			this.drRachunekDetail.Controls.Add(this.tblIdentyfikator);
			this.lblKwotaWydruk = Etykieta(this.drRachunekDetail, "lblKwotaWydruk", 0F, 85F, 790F, "[KWOTA_WYDRUK]");
			this.lblRKoszty = Kwota(this.drRachunekDetail, "lblRKoszty", 105F, "Koszty uzyskania przychodu:", "[KOSZTY]");
			this.lblRPodstawa = Kwota(this.drRachunekDetail, "lblRPodstawa", 125F, "Podstawa opodatkowania:", "[PODSTAWA]");
			this.lblRUlgaPodatkowa = Kwota(this.drRachunekDetail, "lblRUlgaPodatkowa", 145F, "Ulga podatkowa:", "[ULGA_PODATKOWA]");
			this.lblRPodatek = Kwota(this.drRachunekDetail, "lblRPodatek", 165F, "Podatek:", "[PODATEK]");
			this.lblRRentowa = Kwota(this.drRachunekDetail, "lblRRentowa", 185F, "Składka rentowa:", "[RENTOWA]");
			this.lblRZdrowotna = Kwota(this.drRachunekDetail, "lblRZdrowotna", 205F, "Składka zdrowotna:", "[ZDROWOTNA]");
			this.lblRZdrowotnaOdDochodu = Kwota(this.drRachunekDetail, "lblRZdrowotnaOdDochodu", 225F, "Składka zdrowotna od dochodu:", "[ZDROWOTNA_OD_DOCH]");
			this.lblRPotracenia = Kwota(this.drRachunekDetail, "lblRPotracenia", 245F, "Potrącenia:", "[POTRACENIA]");
			this.drRachunekDetail.HeightF = 265F;
			// 
			// drRachunekPPK, drRachunekPotwierdzenia, drRachunekWystawiajacyZatwierdzajacy
			// 
			this.drRachunekPPK.DataMember = "RAP_UMOWA_O_DZIELO";
			this.drRachunekPPK.Level = 0;
			this.drRachunekPPK.Bands.Add(this.drRachunekPPKDetail);
			this.lblPPK = Etykieta(this.drRachunekPPKDetail, "lblPPK", 0F, 0F, 790F, "PPK pracodawca: [PPK_PRACODAWCA], PPK pracownik: [PPK_PRACOWNIK]");
			this.drRachunekPPKDetail.HeightF = 20F;
			this.drRachunekPotwierdzenia.DataMember = "RAP_UMOWA_O_DZIELO";
			this.drRachunekPotwierdzenia.Level = 1;
			this.drRachunekPotwierdzenia.Bands.Add(this.drRachunekPotwierdzeniaDetail);
			this.lblPotwierdzenia = Etykieta(this.drRachunekPotwierdzeniaDetail, "lblPotwierdzenia", 0F, 10F, 790F, "Potwierdzam wykonanie dzieła / Sprawdzono pod względem merytorycznym / formalnym i rachunkowym");
			this.drRachunekPotwierdzeniaDetail.HeightF = 30F;
			this.drRachunekWystawiajacyZatwierdzajacy.DataMember = "RAP_UMOWA_O_DZIELO";
			this.drRachunekWystawiajacyZatwierdzajacy.Level = 2;
			this.drRachunekWystawiajacyZatwierdzajacy.Bands.Add(this.drRachunekWystawiajacyZatwierdzajacyDetail);
			this.lblWystawiajacyZatwierdzajacy = Etykieta(this.drRachunekWystawiajacyZatwierdzajacyDetail, "lblWystawiajacyZatwierdzajacy", 0F, 10F, 790F, "Wystawił: [WYSTAWIAJACY]   Zatwierdził: [ZATWIERDZAJACY]");
			this.drRachunekWystawiajacyZatwierdzajacyDetail.HeightF = 30F;
			this.drRachunek.Bands.AddRange(new Band[] { this.drRachunekPPK, this.drRachunekPotwierdzenia, this.drRachunekWystawiajacyZatwierdzajacy });
			// 
			// zdarzenia
			// 
			this.BeforePrint += this.rptUmowaODzielo_BeforePrint;
			this.drRachunek.BeforePrint += this.drRachunek_BeforePrint;
			this.lblNazwaPracodawcy.BeforePrint += this.lblNazwaPracodawcy_BeforePrint;
			this.lblNazwaPracodawcyRachunek.BeforePrint += this.lblNazwaPracodawcyRachunek_BeforePrint;
			this.lblDataPodpisania.BeforePrint += this.lblDataPodpisania_BeforePrint;
			this.lblDataPodpisaniaRach.BeforePrint += this.lblDataPodpisaniaRach_BeforePrint;
			this.lblDataOd.BeforePrint += this.lblDataOd_BeforePrint;
			this.lblDataZakonczenia.BeforePrint += this.lblDataZakonczenia_BeforePrint;
			this.lblZakresPrac.BeforePrint += this.lblZakresPrac_BeforePrint;
			this.lblInnePostanowienia.BeforePrint += this.lblInnePostanowienia_BeforePrint;
			this.lblKwotaWydruk.BeforePrint += this.lblKwotaWydruk_BeforePrint;
			this.lblRKoszty.PreviewMouseDown += this.lblRKoszty_PreviewMouseDown;
			this.lblRPodstawa.PreviewMouseDown += this.lblRPodstawa_PreviewMouseDown;
			this.lblRUlgaPodatkowa.PreviewMouseDown += this.lblRUlgaPodatkowa_PreviewMouseDown;
			this.lblRPodatek.PreviewMouseDown += this.lblRPodatek_PreviewMouseDown;
			this.lblRPotracenia.PreviewMouseDown += this.lblRPotracenia_PreviewMouseDown;
			this.lblRRentowa.PreviewMouseDown += this.lblRRentowa_PreviewMouseDown;
			this.lblRZdrowotna.PreviewMouseDown += this.lblRZdrowotna_PreviewMouseDown;
			this.lblRZdrowotnaOdDochodu.PreviewMouseDown += this.lblRZdrowotnaOdDochodu_PreviewMouseDown;
			// 
			// rptUmowaODzielo
			// 
			this.Bands.AddRange(new Band[] { this.GroupHeader1, this.Detail, this.drUmowaPostanowienia, this.drRachunek });
			this.DataMember = "RAP_UMOWA_O_DZIELO";
			this.Margins = new DevExpress.Drawing.DXMargins(30F, 30F, 30F, 30F);
			this.Version = "22.2";
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		/// <summary>Etykieta w pasmie; tekst z "[KOLUMNA]" wiąże ją z kolumnami wiersza.</summary>
		private static XRLabel Etykieta(Band pasmo, string nazwa, float x, float y, float szerokosc, string tekst)
		{
			XRLabel etykieta = new XRLabel();
			etykieta.Name = nazwa;
			etykieta.LocationFloat = new DevExpress.Utils.PointFloat(x, y);
			etykieta.SizeF = new System.Drawing.SizeF(szerokosc, 18F);
			etykieta.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
			if (tekst != null && tekst.Contains("["))
			{
				etykieta.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", tekst.StartsWith("[") && tekst.EndsWith("]") && tekst.IndexOf('[', 1) < 0 ? tekst : "'" + tekst.Replace("[", "' + [").Replace("]", "] + '") + "'"));
			}
			else if (tekst != null)
			{
				etykieta.Text = tekst;
			}
			pasmo.Controls.Add(etykieta);
			return etykieta;
		}

		/// <summary>Opis kwoty rachunku i etykieta kwoty powiązana z kolumną.</summary>
		private static XRLabel Kwota(Band pasmo, string nazwa, float y, string opis, string kolumna)
		{
			Etykieta(pasmo, nazwa + "Opis", 0F, y, 300F, opis);
			XRLabel kwota = Etykieta(pasmo, nazwa, 300F, y, 150F, kolumna);
			kwota.TextFormatString = "{0:0.00}";
			return kwota;
		}

		private static XRTableCell Komorka(string tekst)
		{
			XRTableCell komorka = new XRTableCell();
			komorka.WidthF = 195F;
			if (tekst.StartsWith("["))
			{
				komorka.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", tekst));
			}
			else
			{
				komorka.Text = tekst;
			}
			return komorka;
		}
	}
}
