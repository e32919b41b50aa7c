using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using GardaRia.KOLKaP;
using UglyToad.PdfPig;
using Xunit;

namespace GardaRia.KOLKaP {
	/// <summary>The DataSet that RptUmowyKonczaceSie binds to: its table RAP_RAPORTY with the columns the report binds.</summary>
	public class DsUmowyKonczaceSie : DataSet {
		public readonly DataTable RAP_RAPORTY;
		public DsUmowyKonczaceSie() {
			RAP_RAPORTY = Tables.Add("RAP_RAPORTY");
			foreach (var c in new[] { "NAZWISKO", "IMIE", "JEDNOSTKA", "STANOWISKO", "RODZAJ_UMOWY" }) RAP_RAPORTY.Columns.Add(c);
			RAP_RAPORTY.Columns.Add("DATA_ROZWIAZANIA", typeof(DateTime));
		}
	}
}

/// <summary>002's report of ending contracts, run as UmowyKonczaceSieWydruk runs it, exported to PDF by the DevExpress stand-in.</summary>
public class DevExpressTests {
	static string PdfText(RptUmowyKonczaceSie report) {
		var ms = new MemoryStream();
		report.ExportToPdf(ms);
		using (var pdf = PdfDocument.Open(ms.ToArray()))
			return string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
	}

	static RptUmowyKonczaceSie Report(DsUmowyKonczaceSie ds) {
		// As the page does: the filled DataSet as DataSource, the heading, two sort fields.
		return new RptUmowyKonczaceSie {
			DataSource = ds,
			Naglowek = "Wykaz umów kończących się w okresie od 01.03.2024 do 31.03.2024",
			Sortowanie = new ArrayList { "NAZWISKO", "IMIE" }
		};
	}

	[Fact]
	public void EndingContractsPdfHoldsTheBoundRows() {
		var ds = new DsUmowyKonczaceSie();
		ds.RAP_RAPORTY.Rows.Add("Żółkiewska", "Zofia", "Księgowość", "Główna księgowa", "Umowa na czas określony", new DateTime(2024, 3, 31));
		var text = PdfText(Report(ds));
		Assert.Contains("Wykaz umów kończących się w okresie od 01.03.2024 do 31.03.2024", text);
		Assert.Contains("Nazwisko Imię Jednostka Stanowisko", text);
		foreach (var v in new[] { "Żółkiewska", "Zofia", "Księgowość", "Główna", "księgowa", "określony", "2024-03-31" })
			Assert.Contains(v, text);
	}

	[Fact]
	public void DetailRepeatsPerRowInSortOrderNumberedAsPrinted() {
		var ds = new DsUmowyKonczaceSie();
		ds.RAP_RAPORTY.Rows.Add("Żak", "Ewa", "Kadry", "Referent", "Umowa o pracę", new DateTime(2024, 3, 10));
		ds.RAP_RAPORTY.Rows.Add("Nowak", "Łukasz", "Kadry", "Specjalista", "Umowa o pracę", new DateTime(2024, 3, 15));
		ds.RAP_RAPORTY.Rows.Add("Nowak", "Adam", "Magazyn", "Magazynier", "Umowa o pracę", new DateTime(2024, 3, 20));
		var text = PdfText(Report(ds));
		// Sorted by surname, then first name; Lp. counts the rows in the order they print.
		int a = text.IndexOf("1 Nowak Adam", StringComparison.Ordinal);
		int b = text.IndexOf("2 Nowak Łukasz", StringComparison.Ordinal);
		int c = text.IndexOf("3 Żak Ewa", StringComparison.Ordinal);
		Assert.True(a >= 0 && b > a && c > b, text);
		Assert.DoesNotContain("4 ", text.Substring(c));
	}

	[Fact]
	public void NoRowsPrintsTheHeadingsOnly() {
		var text = PdfText(Report(new DsUmowyKonczaceSie()));
		Assert.Contains("Wykaz umów kończących się", text);
		Assert.DoesNotContain("tcNazwisko", text);
		Assert.DoesNotContain("1 ", text.Substring(text.IndexOf("umowy", text.IndexOf("Rodzaj", StringComparison.Ordinal), StringComparison.Ordinal)));
	}
}
