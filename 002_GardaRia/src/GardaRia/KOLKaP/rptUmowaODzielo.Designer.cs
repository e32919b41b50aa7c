using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
	public partial class rptUmowaODzielo
	{
		/// <summary>
		/// Umowa o dzieło (nagłówek z tytułem, stronami i datami, zakres prac, okres, wynagrodzenie, inne postanowienia)
		/// i rachunek do niej (pracodawca, NIP lub PESEL, kwoty składników z ich opisami, do wypłaty słownie) z wiersza
		/// RAP_UMOWA_O_DZIELO.
		/// </summary>
		private void InitializeComponent()
		{
			this.GroupHeader1 = new GroupHeaderBand();
			this.Detail = new DetailBand();
			this.drRachunek = new DetailReportBand();
			this.Detail1 = new DetailBand();
			this.xrTable9 = new XRTable();
			this.trNip = new XRTableRow();
			this.trPesel = new XRTableRow();
			this.xrTable10 = new XRTable();
			this.xrTableRow36 = new XRTableRow();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// GroupHeader1 - strony umowy
			// 
			this.xrLabel1 = Etykieta(this.GroupHeader1, "xrLabel1", 0F, 0F, 650F, "UMOWA O DZIEŁO");
			this.xrLabel1.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
			this.lblNazwaUmowy = Etykieta(this.GroupHeader1, "lblNazwaUmowy", 0F, 20F, 650F, "[NAZWA_UMOWY]");
			this.lblDataPodpisania = Etykieta(this.GroupHeader1, "lblDataPodpisania", 150F, 45F, 200F, null);
			this.lblNazwaPracodawcy = Etykieta(this.GroupHeader1, "lblNazwaPracodawcy", 150F, 65F, 500F, null);
			this.lblNazwaPracodawcy.Multiline = true;
			this.lblReprezentant = Etykieta(this.GroupHeader1, "lblReprezentant", 150F, 140F, 500F, "[REPREZENTANT]");
			this.lblImieNazwisko = Etykieta(this.GroupHeader1, "lblImieNazwisko", 150F, 160F, 500F, null);
			this.lblAdres = Etykieta(this.GroupHeader1, "lblAdres", 150F, 180F, 500F, null);
			this.lblDowodTozsamosciINr = Etykieta(this.GroupHeader1, "lblDowodTozsamosciINr", 150F, 200F, 500F, null);
			this.GroupHeader1.HeightF = 220F;
			// 
			// Detail - zakres prac, okres, wynagrodzenie, inne postanowienia
			// 
			this.lblZAKRES_PRAC = Etykieta(this.Detail, "lblZAKRES_PRAC", 0F, 0F, 650F, "[ZAKRES_PRAC]");
			this.lblZAKRES_PRAC.Multiline = true;
			this.lblDataOd = Etykieta(this.Detail, "lblDataOd", 0F, 20F, 150F, null);
			this.lblDataZakonczenia = Etykieta(this.Detail, "lblDataZakonczenia", 160F, 20F, 150F, null);
			this.lblIloscDni = Etykieta(this.Detail, "lblIloscDni", 320F, 20F, 150F, null);
			this.lblKwota = Etykieta(this.Detail, "lblKwota", 0F, 40F, 650F, null);
			this.lblSlownie = Etykieta(this.Detail, "lblSlownie", 0F, 60F, 650F, null);
			this.lblINNE_POSTANOWIENIA = Etykieta(this.Detail, "lblINNE_POSTANOWIENIA", 0F, 80F, 650F, "[INNE_POSTANOWIENIA]");
			this.lblINNE_POSTANOWIENIA.Multiline = true;
			this.Detail.HeightF = 100F;
			// 
			// drRachunek - rachunek do umowy
			// 
			this.drRachunek.DataMember = "RAP_UMOWA_O_DZIELO";
			this.drRachunek.Level = 0;
			this.drRachunek.PageBreak = PageBreak.BeforeBand;
			this.drRachunek.Bands.Add(this.Detail1);
			this.xrLabel39 = Etykieta(this.Detail1, "xrLabel39", 0F, 0F, 650F, "RACHUNEK");
			this.xrLabel39.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
			this.lblNazwaPracodawcyRachunek = Etykieta(this.Detail1, "lblNazwaPracodawcyRachunek", 0F, 20F, 400F, null);
			this.lblNazwaPracodawcyRachunek.Multiline = true;
			this.lblDataPodpisaniaRach = Etykieta(this.Detail1, "lblDataPodpisaniaRach", 450F, 20F, 200F, null);
			this.lblImiona = Komorka("", 400F);
			this.xrTableRow36.Cells.Add(Komorka("Imiona i nazwisko:", 200F));
			this.xrTableRow36.Cells.Add(this.lblImiona);
			this.xrTable10.LocationFloat = new DevExpress.Utils.PointFloat(0F, 95F);
			this.xrTable10.SizeF = new System.Drawing.SizeF(600F, 18F);
			this.xrTable10.Rows.Add(this.xrTableRow36);
			this.Detail1.Controls.Add(this.xrTable10);
			this.trNip.Name = "trNip";
			this.trNip.Cells.Add(Komorka("NIP:", 200F));
			this.trNip.Cells.Add(Komorka("[NIP]", 400F));
			this.trPesel.Name = "trPesel";
			this.trPesel.Cells.Add(Komorka("PESEL:", 200F));
			this.trPesel.Cells.Add(Komorka("[PESEL]", 400F));
			this.xrTable9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 115F);
			this.xrTable9.SizeF = new System.Drawing.SizeF(600F, 36F);
			this.xrTable9.Rows.Add(this.trNip);
			this.xrTable9.Rows.Add(this.trPesel);
			this.Detail1.Controls.Add(this.xrTable9);
			this.lblRKwotaBruttoNapis = Etykieta(this.Detail1, "lblRKwotaBruttoNapis", 0F, 160F, 300F, "Kwota brutto:");
			this.lblRKwota = Etykieta(this.Detail1, "lblRKwota", 300F, 160F, 150F, null);
			this.lblREmerytalnaNapis = Etykieta(this.Detail1, "lblREmerytalnaNapis", 0F, 180F, 300F, "Składka emerytalna:");
			this.lblREmerytalna = Etykieta(this.Detail1, "lblREmerytalna", 300F, 180F, 150F, null);
			this.lblRRentowaNapis = Etykieta(this.Detail1, "lblRRentowaNapis", 0F, 200F, 300F, "Składka rentowa:");
			this.lblRRentowa = Etykieta(this.Detail1, "lblRRentowa", 300F, 200F, 150F, null);
			this.lblRChorobowaNapis = Etykieta(this.Detail1, "lblRChorobowaNapis", 0F, 220F, 300F, "Składka chorobowa:");
			this.lblRChorobowa = Etykieta(this.Detail1, "lblRChorobowa", 300F, 220F, 150F, null);
			this.lblRZdrowotnaNapis = Etykieta(this.Detail1, "lblRZdrowotnaNapis", 0F, 240F, 300F, "Składka zdrowotna:");
			this.lblRZdrowotna = Etykieta(this.Detail1, "lblRZdrowotna", 300F, 240F, 150F, null);
			this.lblRZdrowotnaOdDochodowNapis = Etykieta(this.Detail1, "lblRZdrowotnaOdDochodowNapis", 0F, 260F, 300F, "Składka zdrowotna odliczona od podatku:");
			this.lblRZdrowotna_Od_Doch = Etykieta(this.Detail1, "lblRZdrowotna_Od_Doch", 300F, 260F, 150F, null);
			this.lblRKosztyNapis = Etykieta(this.Detail1, "lblRKosztyNapis", 0F, 280F, 300F, "Koszty uzyskania przychodu:");
			this.lblRKoszty = Etykieta(this.Detail1, "lblRKoszty", 300F, 280F, 150F, null);
			this.lblRPodstawaNapis = Etykieta(this.Detail1, "lblRPodstawaNapis", 0F, 300F, 300F, "Podstawa opodatkowania:");
			this.lblRPodstawa = Etykieta(this.Detail1, "lblRPodstawa", 300F, 300F, 150F, null);
			this.lblRUlgaPodatkowaNapis = Etykieta(this.Detail1, "lblRUlgaPodatkowaNapis", 0F, 320F, 300F, "Ulga podatkowa:");
			this.lblRUlgaPodatkowa = Etykieta(this.Detail1, "lblRUlgaPodatkowa", 300F, 320F, 150F, null);
			this.lblRPodatekNapis = Etykieta(this.Detail1, "lblRPodatekNapis", 0F, 340F, 300F, "Podatek:");
			this.lblRPodatek = Etykieta(this.Detail1, "lblRPodatek", 300F, 340F, 150F, null);
			this.lblRPotraceniaNapis = Etykieta(this.Detail1, "lblRPotraceniaNapis", 0F, 360F, 300F, "Potrącenia:");
			this.lblRPotracenia = Etykieta(this.Detail1, "lblRPotracenia", 300F, 360F, 150F, null);
			this.lblRKwotaDoWyplatyNapis = Etykieta(this.Detail1, "lblRKwotaDoWyplatyNapis", 0F, 380F, 300F, "Kwota do wypłaty:");
			this.lblRDo_Wyplaty = Etykieta(this.Detail1, "lblRDo_Wyplaty", 300F, 380F, 150F, null);
			this.lblRSlownie = Etykieta(this.Detail1, "lblRSlownie", 0F, 400F, 650F, null);
			this.Detail1.HeightF = 420F;
			// 
			// zdarzenia
			// 
			this.drRachunek.BeforePrint += this.drRachunek_BeforePrint;
			this.lblImieNazwisko.BeforePrint += this.lblImieNazwisko_BeforePrint;
			this.lblAdres.BeforePrint += this.lblAdres_BeforePrint;
			this.lblSlownie.BeforePrint += this.lblSlownie_BeforePrint;
			this.lblRSlownie.BeforePrint += this.lblRSlownie_BeforePrint;
			this.lblDowodTozsamosciINr.BeforePrint += this.lblDowodTozsamosciINr_BeforePrint;
			this.lblIloscDni.BeforePrint += this.lblIloscDni_BeforePrint;
			this.lblKwota.BeforePrint += this.lblKwota_BeforePrint;
			this.lblImiona.BeforePrint += this.lblImiona_BeforePrint;
			this.lblRKwota.BeforePrint += this.lblRKwotaBrutto_BeforePrint;
			this.lblRDo_Wyplaty.BeforePrint += this.lblRKwotaDoWyplaty_BeforePrint;
			this.lblNazwaPracodawcy.BeforePrint += this.lblNazwaPracodawcy_BeforePrint;
			this.lblNazwaPracodawcyRachunek.BeforePrint += this.lblNazwaPracodawcyRachunek_BeforePrint;
			this.lblDataPodpisania.BeforePrint += this.lblDataPodpisania_BeforePrint;
			this.lblDataOd.BeforePrint += this.lblDataOd_BeforePrint;
			this.lblDataZakonczenia.BeforePrint += this.lblDataZakonczenia_BeforePrint;
			this.lblDataPodpisaniaRach.BeforePrint += this.lblDataPodpisaniaRach_BeforePrint;
			this.lblREmerytalnaNapis.BeforePrint += this.lblREmerytalnaNapis_BeforePrint;
			this.lblREmerytalna.BeforePrint += this.lblREmerytalna_BeforePrint;
			this.lblRChorobowaNapis.BeforePrint += this.lblRChorobowaNapis_BeforePrint;
			this.lblRChorobowa.BeforePrint += this.lblRChorobowa_BeforePrint;
			this.lblRKosztyNapis.BeforePrint += this.lblRKosztyNapis_BeforePrint;
			this.lblRKoszty.BeforePrint += this.lblRKoszty_BeforePrint;
			this.lblRPodstawaNapis.BeforePrint += this.lblRPodstawaNapis_BeforePrint;
			this.lblRPodstawa.BeforePrint += this.lblRPodstawa_BeforePrint;
			this.lblRUlgaPodatkowa.BeforePrint += this.lblRUlgaPodatkowa_BeforePrint;
			this.lblRPodatekNapis.BeforePrint += this.lblRPodatekNapis_BeforePrint;
			this.lblRPodatek.BeforePrint += this.lblRPodatek_BeforePrint;
			this.lblRPotraceniaNapis.BeforePrint += this.lblRPotraceniaNapis_BeforePrint;
			this.lblRPotracenia.BeforePrint += this.lblRPotracenia_BeforePrint;
			this.lblRRentowaNapis.BeforePrint += this.lblRRentowaNapis_BeforePrint;
			this.lblRRentowa.BeforePrint += this.lblRRentowa_BeforePrint;
			this.lblRZdrowotnaNapis.BeforePrint += this.lblRZdrowotnaNapis_BeforePrint;
			this.lblRZdrowotna.BeforePrint += this.lblRZdrowotna_BeforePrint;
			this.lblRZdrowotnaOdDochodowNapis.BeforePrint += this.lblRZdrowotnaOdDochodowNapis_BeforePrint;
			this.lblRZdrowotna_Od_Doch.BeforePrint += this.lblRZdrowotnaOdDochodow_BeforePrint;
			// 
			// rptUmowaODzielo
			// 
			this.Bands.AddRange(new Band[] { this.GroupHeader1, this.Detail, this.drRachunek });
			this.DataMember = "RAP_UMOWA_O_DZIELO";
			this.Margins = new DevExpress.Drawing.DXMargins(50F, 50F, 50F, 50F);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		/// <summary>Etykieta w paśmie; tekst "[KOLUMNA]" wiąże ją z kolumną wiersza.</summary>
		private static XRLabel Etykieta(Band pasmo, string nazwa, float x, float y, float szerokosc, string tekst)
		{
			XRLabel etykieta = new XRLabel();
			etykieta.Name = nazwa;
			etykieta.LocationFloat = new DevExpress.Utils.PointFloat(x, y);
			etykieta.SizeF = new System.Drawing.SizeF(szerokosc, 18F);
			etykieta.Font = new DevExpress.Drawing.DXFont("Arial", 9F);
			if (tekst != null && tekst.StartsWith("["))
				etykieta.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", tekst));
			else if (tekst != null)
				etykieta.Text = tekst;
			pasmo.Controls.Add(etykieta);
			return etykieta;
		}

		private static XRTableCell Komorka(string tekst, float szerokosc)
		{
			XRTableCell komorka = new XRTableCell();
			komorka.WidthF = szerokosc;
			if (tekst.StartsWith("["))
				komorka.ExpressionBindings.Add(new ExpressionBinding("BeforePrint", "Text", tekst));
			else
				komorka.Text = tekst;
			return komorka;
		}
	}
}
