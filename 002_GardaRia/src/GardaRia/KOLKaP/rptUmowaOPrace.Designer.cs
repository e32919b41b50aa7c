using DevExpress.XtraReports.UI;

namespace GardaRia.KOLKaP
{
	public partial class rptUmowaOPrace
	{
		/// <summary>
		/// Umowa o pracę z wiersza RAP_UMOWA_O_PRACE w jednym z trzech wariantów (zwykła, na zastępstwo, bez warunków
		/// regulaminu wynagradzania), z dniem zakończenia pracy, pochodnymi płacy (UMOWA_POCHODNE_PLACY_LIST), innymi
		/// warunkami zatrudnienia (RAP_UMOWA_O_PRACE_WYDRUK) i oświadczeniem pracownika.
		/// </summary>
		private void InitializeComponent()
		{
			this.phUmowaOPrace = new PageHeaderBand();
			this.dUmowaOPrace = new DetailBand();
			this.drUmowaOPraceZast = new DetailReportBand();
			this.dUmowaOPraceZast = new DetailBand();
			this.drUmowaOPraceBezWarunkow = new DetailReportBand();
			this.dUmowaOPraceBezWarunkow = new DetailBand();
			this.drDzienZakonczenia = new DetailReportBand();
			this.dDzienZakonczenia = new DetailBand();
			this.drPochodnePlacy = new DetailReportBand();
			this.Detail3 = new DetailBand();
			this.drInneWarunki = new DetailReportBand();
			this.Detail2 = new DetailBand();
			this.drOswiadczenia = new DetailReportBand();
			this.dOswiadczenia = new DetailBand();
			this.lnOswiadczeniePodpis1 = new XRLine();
			this.lnOswiadczeniePodpis2 = new XRLine();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// phUmowaOPrace - pracodawca
			// 
			this.lblNazwaPracodawcyNaglowek = Etykieta(this.phUmowaOPrace, "lblNazwaPracodawcyNaglowek", 0F, 0F, 400F, null);
			this.lblNazwaPracodawcyNaglowek.Multiline = true;
			this.phUmowaOPrace.HeightF = 80F;
			// 
			// dUmowaOPrace - umowa o pracę
			// 
			this.lblUmowaOPrace = Etykieta(this.dUmowaOPrace, "lblUmowaOPrace", 0F, 0F, 650F, "UMOWA O PRACĘ");
			this.lblUmowaOPrace.Font = new DevExpress.Drawing.DXFont("Arial", 12F, DevExpress.Drawing.DXFontStyle.Bold);
			this.lblNazwaUmowy = Etykieta(this.dUmowaOPrace, "lblNazwaUmowy", 0F, 20F, 650F, "[NAZWA_UMOWY]");
			this.lblDATA_PODPISANIA = Etykieta(this.dUmowaOPrace, "lblDATA_PODPISANIA", 0F, 40F, 650F, "[DATA_PODPISANIA]");
			this.lblDATA_PODPISANIA.TextFormatString = "zawarta w dniu {0:yyyy-MM-dd}";
			this.lblNazwaPracodawcy = Etykieta(this.dUmowaOPrace, "lblNazwaPracodawcy", 0F, 60F, 650F, null);
			this.lblNazwaPracodawcy.Multiline = true;
			this.lblReprezentant = Etykieta(this.dUmowaOPrace, "lblReprezentant", 0F, 130F, 650F, "[REPREZENTANT]");
			this.lblImieNazwisko = Etykieta(this.dUmowaOPrace, "lblImieNazwisko", 0F, 150F, 650F, null);
			this.lblAdres = Etykieta(this.dUmowaOPrace, "lblAdres", 0F, 170F, 650F, null);
			this.lblOKRES = Etykieta(this.dUmowaOPrace, "lblOKRES", 0F, 190F, 650F, "[OKRES]");
			this.lblDATA_OD = Etykieta(this.dUmowaOPrace, "lblDATA_OD", 0F, 210F, 200F, "[DATA_OD]");
			this.lblDATA_OD.TextFormatString = "od dnia {0:yyyy-MM-dd}";
			this.lblDoDnia = Etykieta(this.dUmowaOPrace, "lblDoDnia", 200F, 210F, 60F, "do dnia");
			this.lblDATA_DO = Etykieta(this.dUmowaOPrace, "lblDATA_DO", 260F, 210F, 200F, "[DATA_DO]");
			this.lblDATA_DO.TextFormatString = "{0:yyyy-MM-dd}";
			this.lblStanowisko = Etykieta(this.dUmowaOPrace, "lblStanowisko", 0F, 230F, 650F, "[STANOWISKO]");
			this.lblJEDNOSTKA = Etykieta(this.dUmowaOPrace, "lblJEDNOSTKA", 0F, 250F, 650F, "[JEDNOSTKA]");
			this.lblWYMIAR = Etykieta(this.dUmowaOPrace, "lblWYMIAR", 0F, 270F, 650F, "[WYMIAR]");
			this.lblMiejsce_Wykonywania = Etykieta(this.dUmowaOPrace, "lblMiejsce_Wykonywania", 0F, 290F, 650F, "[MIEJSCE_WYKONYWANIA]");
			this.lblPlacaZasadnicza = Etykieta(this.dUmowaOPrace, "lblPlacaZasadnicza", 0F, 310F, 650F, null);
			this.lblSlownie = Etykieta(this.dUmowaOPrace, "lblSlownie", 0F, 330F, 650F, null);
			this.dUmowaOPrace.HeightF = 350F;
			// 
			// drUmowaOPraceZast - umowa na zastępstwo
			// 
			this.drUmowaOPraceZast.DataMember = "RAP_UMOWA_O_PRACE";
			this.drUmowaOPraceZast.Level = 0;
			this.drUmowaOPraceZast.Bands.Add(this.dUmowaOPraceZast);
			this.lblNazwaPracodawcyZast = Etykieta(this.dUmowaOPraceZast, "lblNazwaPracodawcyZast", 0F, 0F, 650F, null);
			this.lblNazwaPracodawcyZast.Multiline = true;
			this.lblReprezentantZast = Etykieta(this.dUmowaOPraceZast, "lblReprezentantZast", 0F, 70F, 650F, "[REPREZENTANT]");
			this.lblImieNazwiskoZast = Etykieta(this.dUmowaOPraceZast, "lblImieNazwiskoZast", 0F, 90F, 650F, null);
			this.lblAdresZast = Etykieta(this.dUmowaOPraceZast, "lblAdresZast", 0F, 110F, 650F, null);
			this.lblDATA_PODPISANIA_Z = Etykieta(this.dUmowaOPraceZast, "lblDATA_PODPISANIA_Z", 0F, 130F, 650F, "[DATA_PODPISANIA]");
			this.lblDATA_PODPISANIA_Z.TextFormatString = "zawarta w dniu {0:yyyy-MM-dd}";
			this.lblDATA_OD_Z = Etykieta(this.dUmowaOPraceZast, "lblDATA_OD_Z", 0F, 150F, 650F, "[DATA_OD]");
			this.lblDATA_OD_Z.TextFormatString = "od dnia {0:yyyy-MM-dd}";
			this.lblPracownik_Zastepowany = Etykieta(this.dUmowaOPraceZast, "lblPracownik_Zastepowany", 0F, 170F, 650F, "[PRACOWNIK_ZASTEPOWANY]");
			this.lblMielscowosc_W = Etykieta(this.dUmowaOPraceZast, "lblMielscowosc_W", 0F, 190F, 650F, "[MIEJSCOWOSC_W]");
			this.dUmowaOPraceZast.HeightF = 210F;
			// 
			// drUmowaOPraceBezWarunkow - umowa bez warunków regulaminu wynagradzania
			// 
			this.drUmowaOPraceBezWarunkow.DataMember = "RAP_UMOWA_O_PRACE";
			this.drUmowaOPraceBezWarunkow.Level = 1;
			this.drUmowaOPraceBezWarunkow.Bands.Add(this.dUmowaOPraceBezWarunkow);
			this.lblNazwaPracodawcyBezRegulaminu = Etykieta(this.dUmowaOPraceBezWarunkow, "lblNazwaPracodawcyBezRegulaminu", 0F, 0F, 650F, null);
			this.lblNazwaPracodawcyBezRegulaminu.Multiline = true;
			this.lblImieNazwiskoBezRegulaminu = Etykieta(this.dUmowaOPraceBezWarunkow, "lblImieNazwiskoBezRegulaminu", 0F, 70F, 650F, null);
			this.lblAdresBezRegulaminu = Etykieta(this.dUmowaOPraceBezWarunkow, "lblAdresBezRegulaminu", 0F, 90F, 650F, null);
			this.lblDoDniaBezRegulaminu = Etykieta(this.dUmowaOPraceBezWarunkow, "lblDoDniaBezRegulaminu", 0F, 110F, 650F, "[DATA_DO]");
			this.lblDoDniaBezRegulaminu.TextFormatString = "do dnia {0:yyyy-MM-dd}";
			this.lblPlacaZasadniczaBezRegulaminu = Etykieta(this.dUmowaOPraceBezWarunkow, "lblPlacaZasadniczaBezRegulaminu", 0F, 130F, 650F, null);
			this.lblSlownieBezRegulaminu = Etykieta(this.dUmowaOPraceBezWarunkow, "lblSlownieBezRegulaminu", 0F, 150F, 650F, null);
			this.dUmowaOPraceBezWarunkow.HeightF = 170F;
			// 
			// drDzienZakonczenia, drPochodnePlacy, drInneWarunki
			// 
			this.drDzienZakonczenia.DataMember = "RAP_UMOWA_O_PRACE";
			this.drDzienZakonczenia.Level = 2;
			this.drDzienZakonczenia.Bands.Add(this.dDzienZakonczenia);
			this.lblDzienZakonczeniaPracy = Etykieta(this.dDzienZakonczenia, "lblDzienZakonczeniaPracy", 0F, 0F, 650F, "[DATA_DO]");
			this.lblDzienZakonczeniaPracy.TextFormatString = "Dzień zakończenia pracy: {0:yyyy-MM-dd}";
			this.dDzienZakonczenia.HeightF = 20F;
			this.drPochodnePlacy.DataMember = "UMOWA_POCHODNE_PLACY_LIST";
			this.drPochodnePlacy.Level = 3;
			this.drPochodnePlacy.Bands.Add(this.Detail3);
			this.xrLabel7 = Etykieta(this.Detail3, "xrLabel7", 0F, 0F, 650F, "[NAZWA_WYDRUK]");
			this.Detail3.HeightF = 20F;
			this.drInneWarunki.DataMember = "RAP_UMOWA_O_PRACE";
			this.drInneWarunki.Level = 4;
			this.drInneWarunki.Bands.Add(this.Detail2);
			this.lblInneWarunkiZatrudnienia = Etykieta(this.Detail2, "lblInneWarunkiZatrudnienia", 0F, 0F, 650F, null);
			this.lblInneWarunkiZatrudnienia.Multiline = true;
			this.Detail2.HeightF = 20F;
			// 
			// drOswiadczenia - oświadczenie pracownika
			// 
			this.drOswiadczenia.DataMember = "RAP_UMOWA_O_PRACE";
			this.drOswiadczenia.Level = 5;
			this.drOswiadczenia.PageBreak = PageBreak.BeforeBand;
			this.drOswiadczenia.Bands.Add(this.dOswiadczenia);
			this.lblOswiadczenieNaglowek = Etykieta(this.dOswiadczenia, "lblOswiadczenieNaglowek", 0F, 0F, 650F, "OŚWIADCZENIE PRACOWNIKA");
			this.lblOswiadczenie = Etykieta(this.dOswiadczenia, "lblOswiadczenie", 0F, 20F, 650F, "[OSWIADCZENIE]");
			this.lblOswiadczenie.Multiline = true;
			this.lblOswiadczenie_Stopka = Etykieta(this.dOswiadczenia, "lblOswiadczenie_Stopka", 0F, 40F, 650F, "[OSWIADCZENIE_STOPKA]");
			this.lblOswiadczenie_Stopka.Multiline = true;
			this.lnOswiadczeniePodpis1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 80F);
			this.lnOswiadczeniePodpis1.SizeF = new System.Drawing.SizeF(250F, 2F);
			this.lnOswiadczeniePodpis2.LocationFloat = new DevExpress.Utils.PointFloat(400F, 80F);
			this.lnOswiadczeniePodpis2.SizeF = new System.Drawing.SizeF(250F, 2F);
			this.dOswiadczenia.Controls.Add(this.lnOswiadczeniePodpis1);
			this.dOswiadczenia.Controls.Add(this.lnOswiadczeniePodpis2);
			this.lblOswiadczeniePodpis1 = Etykieta(this.dOswiadczenia, "lblOswiadczeniePodpis1", 0F, 85F, 250F, "miejscowość, data");
			this.lblOswiadczeniePodpis2 = Etykieta(this.dOswiadczenia, "lblOswiadczeniePodpis2", 400F, 85F, 250F, "podpis pracownika");
			this.dOswiadczenia.HeightF = 105F;
			// 
			// zdarzenia
			// 
			this.BeforePrint += this.rptUmowaOPrace_BeforePrint;
			this.lblNazwaPracodawcyNaglowek.BeforePrint += this.lblNazwaPracodawcyNaglowek_BeforePrint;
			this.lblNazwaPracodawcy.BeforePrint += this.lblNazwaPracodawcy_BeforePrint;
			this.lblNazwaPracodawcyZast.BeforePrint += this.lblNazwaPracodawcy_BeforePrint;
			this.lblNazwaPracodawcyBezRegulaminu.BeforePrint += this.lblNazwaPracodawcy_BeforePrint;
			this.lblImieNazwisko.BeforePrint += this.lblImieNazwisko_BeforePrint;
			this.lblImieNazwiskoZast.BeforePrint += this.lblImieNazwisko_BeforePrint;
			this.lblImieNazwiskoBezRegulaminu.BeforePrint += this.lblImieNazwisko_BeforePrint;
			this.lblAdres.BeforePrint += this.lblAdres_BeforePrint;
			this.lblAdresZast.BeforePrint += this.lblAdres_BeforePrint;
			this.lblAdresBezRegulaminu.BeforePrint += this.lblAdres_BeforePrint;
			this.lblPlacaZasadnicza.BeforePrint += this.lblPlacaZasadnicza_BeforePrint;
			this.lblPlacaZasadniczaBezRegulaminu.BeforePrint += this.lblPlacaZasadnicza_BeforePrint;
			this.lblSlownie.BeforePrint += this.lblSlownie_BeforePrint;
			this.lblSlownieBezRegulaminu.BeforePrint += this.lblSlownie_BeforePrint;
			this.lblInneWarunkiZatrudnienia.BeforePrint += this.lblInneWarunkiZatrudnienia_BeforePrint;
			// 
			// rptUmowaOPrace
			// 
			this.Bands.AddRange(new Band[] { this.phUmowaOPrace, this.dUmowaOPrace, this.drUmowaOPraceZast, this.drUmowaOPraceBezWarunkow,
				this.drDzienZakonczenia, this.drPochodnePlacy, this.drInneWarunki, this.drOswiadczenia });
			this.DataMember = "RAP_UMOWA_O_PRACE";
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
	}
}
