/*
 * Shows the specifications that match the unit, year, month, stage and name filters. Page_Load
 * fills the unit list first, then restores the filters from session (or defaults them to the
 * previous month) and calls Odswiez. Odswiez is the only place that queries the database and binds
 * the grid. It leaves the filtered DataView in session, and the row commands later look up the
 * clicked row there, copy it into the parameters object and redirect.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using static GardaRia.KOLKaP.Class.Specyfikacje;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Lista specyfikacji (Menu2): specyfikacje jednostki i miesiąca (SPECYFIKACJE_LIST) z filtrami zapamiętanymi w
	/// sesji (SPECYFIKACJE_PARAMETRY). Widok listy stoi w sesji jako "Specyfikacje" (poprzednia/następna na
	/// szczegółach), wybrana specyfikacja jako SPECYFIKACJE_SKLADNIKI_PARAMETRY, z którą otwierane są
	/// SpecyfikacjeSzczegoly (dodaj, edytuj, przeglądaj, usuń, korekta) i wydruk.
	/// </summary>
	public partial class SpecyfikacjeStrona : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblError;
		protected System.Web.UI.WebControls.DropDownList ddlMpz;
		protected System.Web.UI.WebControls.TextBox tbRok;
		protected System.Web.UI.WebControls.DropDownList ddlMiesiac;
		protected System.Web.UI.WebControls.DropDownList ddlEtap;
		protected System.Web.UI.WebControls.TextBox tbNazwisko;
		protected System.Web.UI.WebControls.TextBox tbImie;
		protected System.Web.UI.WebControls.CheckBox cbPokazKwoty;
		protected System.Web.UI.WebControls.GridView gvSpecyfikacje;

		protected void Page_Load(object sender, EventArgs e)
		{
			// When Wspolne.SprawdzSesje returns false, nothing else on the page runs.
			if (!Wspolne.SprawdzSesje(this, this.ViewState))
			{
				return;
			}

			// Controls are filled only on the first request; on postbacks they keep their
			// ViewState, and the grid is rebound only through Odswiez.
			if (!IsPostBack)
			{
				OdswiezMpz();
				// Saved filters bring back the same list after returning from the details or print
				// page.
				SpecyfikacjeParametry p = Session["SPECYFIKACJE_PARAMETRY"] as SpecyfikacjeParametry;
				if (p != null)
				{
					// An empty value means no filter; Odswiez reads an empty selection back the
					// same way.
					ddlMpz.SelectedValue = p.ID_MPZ_JEST ? p.ID_MPZ.ToString() : "";
					tbRok.Text = p.ROK > 0 ? p.ROK.ToString() : "";
					ddlMiesiac.SelectedValue = p.wybranyMiesiac ? p.MIESIAC.ToString() : "";
					ddlEtap.SelectedValue = p.Etap ?? "";
					cbPokazKwoty.Checked = p.PokazKwoty;
					tbNazwisko.Text = p.Nazwisko;
					tbImie.Text = p.Imie;
				}
				else
				{
					// Without saved filters the list opens on the previous month; in January both
					// the year and the month come from December of the year before.
					tbRok.Text = DateTime.Now.AddMonths(-1).Year.ToString();
					ddlMiesiac.SelectedValue = DateTime.Now.AddMonths(-1).Month.ToString();
				}
				Odswiez();
			}
		}

		private void OdswiezMpz()
		{
			SortedList parametry = new SortedList();
			parametry.Add("P_ID_FIRMY", Session["ID_FIRMY"]);
			parametry.Add("P_WSZYSTKIE", true);
			DataTable dt = new DataTable();
			string err = "";
			// On failure the error is shown and the unit list stays unbound.
			if (!Data.Mpz(parametry, dt, ref err))
			{
				lblError.Text = Wspolne.FormatJQueryError(err);
				return;
			}
			ddlMpz.DataSource = dt;
			ddlMpz.DataBind();
		}

		/// <summary>Filtry do sesji, lista z bazy, jej widok (z filtrem nazwiska i imienia) do sesji i do siatki.</summary>
		private void Odswiez()
		{
			int rok = 0;
			// An empty year is allowed and leaves rok at 0, which is sent as NULL. A non-numeric
			// year stops here, before the saved filters are overwritten.
			if (tbRok.Text.Trim() != "" && !int.TryParse(tbRok.Text.Trim(), out rok))
			{
				lblError.Text = Wspolne.FormatJQueryError("Niepoprawny rok.");
				return;
			}
			// With no month selected MIESIAC becomes 0 and wybranyMiesiac false, so @P_MIESIAC is
			// sent as NULL.
			bool wybranyMiesiac = ddlMiesiac.SelectedValue != "";
			SpecyfikacjeParametry p = new SpecyfikacjeParametry(ddlMpz.SelectedValue, ddlMpz.SelectedItem != null ? ddlMpz.SelectedItem.Text : "", rok,
				wybranyMiesiac ? Convert.ToByte(ddlMiesiac.SelectedValue) : (byte)0, wybranyMiesiac, ddlEtap.SelectedValue, cbPokazKwoty.Checked,
				tbNazwisko.Text.Trim(), tbImie.Text.Trim());
			// The filters are saved before the query runs, so they survive a failed query.
			Session["SPECYFIKACJE_PARAMETRY"] = p;

			// The connection is not opened here; SqlDataAdapter.Fill opens a closed connection and
			// closes it again.
			SqlCommand cmd = new SqlCommand("dbo.[SPECYFIKACJE_LIST]", new SqlConnection(Session["CONNECTION_STRING"].ToString()));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier).Value = p.ID_MPZ_JEST ? (object)p.ID_MPZ : DBNull.Value;
			cmd.Parameters.Add("@P_ROK", SqlDbType.Decimal).Value = p.ROK > 0 ? (object)p.ROK : DBNull.Value;
			cmd.Parameters.Add("@P_MIESIAC", SqlDbType.Decimal).Value = p.wybranyMiesiac ? (object)p.MIESIAC : DBNull.Value;
			cmd.Parameters.Add("@P_ETAP", SqlDbType.VarChar, 20).Value = p.Etap != "" ? (object)p.Etap : DBNull.Value;
			cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier).Value = Session["ID_FIRMY"];
			DsSpecyfikacje ds = new DsSpecyfikacje();
			try
			{
				// Only SqlException is caught and shown; other exceptions propagate.
				new SqlDataAdapter(cmd).Fill(ds.SPECYFIKACJE_LIST);
			}
			catch (SqlException ex)
			{
				lblError.Text = Wspolne.FormatJQueryError(ex.Message);
				return;
			}
			// LoadDataRow szczegółów odświeża wiersz o tym kluczu
			ds.SPECYFIKACJE_LIST.PrimaryKey = new DataColumn[] { ds.SPECYFIKACJE_LIST.Columns["ID_SPECYFIKACJI"] };

			DataView dv = new DataView(ds.SPECYFIKACJE_LIST);
			string filtr = "";
			// The name filters are applied in memory, not by the procedure. PRACOWNIK must start
			// with the surname and contain a space followed by the first name. Quotes are doubled
			// for the RowFilter literal; for example, surname Ab and first name Cd give PRACOWNIK
			// LIKE 'Ab*' AND PRACOWNIK LIKE '* Cd*'.
			if (p.Nazwisko != "") filtr = "PRACOWNIK LIKE '" + p.Nazwisko.Replace("'", "''") + "*'";
			if (p.Imie != "") filtr += (filtr != "" ? " AND " : "") + "PRACOWNIK LIKE '* " + p.Imie.Replace("'", "''") + "*'";
			dv.RowFilter = filtr;
			// The filtered view itself is stored, so row commands and the details page see exactly
			// the rows shown in the grid.
			Session["Specyfikacje"] = dv;

			// Indexes 5 and 6 depend on the column order in the markup; those columns show only
			// when amounts are requested.
			gvSpecyfikacje.Columns[5].Visible = p.PokazKwoty;
			gvSpecyfikacje.Columns[6].Visible = p.PokazKwoty;
			gvSpecyfikacje.DataSource = dv;
			gvSpecyfikacje.DataBind();
		}

		protected void btnOdswiez_Click(object sender, EventArgs e)
		{
			Odswiez();
		}

		protected void btnDodaj_Click(object sender, EventArgs e)
		{
			SpecyfikacjeParametry p = Session["SPECYFIKACJE_PARAMETRY"] as SpecyfikacjeParametry;
			// A new specification gets only the unit from the current filter; every other field is
			// null.
			Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] = new SpecyfikacjeSkladnikiParametry(null, null, null, null, p != null && p.ID_MPZ_JEST ? (object)p.ID_MPZ : null,
				p != null ? p.MPZ : "", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
				null, null, null, null, null, null, null, null, null, null);
			Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=DODAJ");
		}

		/// <summary>Wiersz listy jako wybrana specyfikacja i strona dla polecenia (EDYTUJ, USUN, KOREKTA, WYDRUK).</summary>
		protected void gvSpecyfikacje_RowCommand(object sender, GridViewCommandEventArgs e)
		{
			// If the stored view is gone, the list is reloaded instead of running the command.
			DataView dv = Session["Specyfikacje"] as DataView;
			if (dv == null)
			{
				Odswiez();
				return;
			}
			DataRowView row = null;
			// IDs are compared as strings against the CommandArgument, and only rows in the
			// filtered view are searched.
			foreach (DataRowView r in dv)
			{
				if (r["ID_SPECYFIKACJI"].ToString() == e.CommandArgument.ToString())
				{
					row = r;
				}
			}
			if (row == null)
			{
				lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono specyfikacji.");
				return;
			}

			SpecyfikacjeSkladnikiParametry ssp = new SpecyfikacjeSkladnikiParametry(row["ID_SPECYFIKACJI"],
				row["ID_SPECYFIKACJI_KORYGOWANEJ"], row["ID_ZAMYKAJACEGO"], row["ID_AKCEPTUJACEGO"], row["ID_MPZ"],
				row["NAZWA_MPZ"].ToString(), row["ID_UMOWY"], row["ZAMKNIECIE"].ToString(), row["AKCEPTACJA"].ToString(),
				row["ID_ZATWIERDZAJACEGO"], row["ZATWIERDZENIE"].ToString(), row["ID_ODRZUCAJACEGO"],
				row["DATA_KSIEGOWANIA"], row["ZAMYKAJACY"], row["AKCEPTUJACY"], row["ZATWIERDZAJACY"], row["ODRZUCAJACY"],
				row["DATA_ZAMKNIECIA"], row["DATA_AKCEPTACJI"], row["DATA_ZATWIERDZENIA"], row["DATA_ODRZUCENIA"],
				row["ID_PRACOWNIKA"], row["MENADZERSKA"], row["MENADZERSKA_DZIALALNOSC"], row["ROK"], row["MIESIAC"],
				row["DATA_SPRAWDZENIA"], row["DATA_ODRZUCENIA_SPR"], row["SPRAWDZAJACY"], row["LICZBA_GODZIN"],
				row["ZATRUDNIA_PRACOWNIKOW"], row["LICZBA_GODZIN_MAX"], row["MIN_GODZ"], row["SPLIT_PAYMENT"], row["KSEF"],
				row["NUMER"]);
			Session["SPECYFIKACJE_SKLADNIKI_PARAMETRY"] = ssp;
			// The selected component is cleared so the details page does not pick up one left from
			// an earlier specification.
			Session["SPECYFIKACJE_SKLADNIKI_SKLADNIK"] = null;

			switch (e.CommandName)
			{
				case "EDYTUJ":
					// When DATA_ZATWIERDZENIA differs from DateTime.MinValue, the page opens with
					// PRZEGLADAJ instead of EDYTUJ.
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=" + (ssp.DATA_ZATWIERDZENIA != DateTime.MinValue ? "PRZEGLADAJ" : "EDYTUJ"));
					break;
				case "USUN":
				case "KOREKTA":
					// The command name is passed on unchanged as the AKCJA value.
					Response.Redirect("SpecyfikacjeSzczegoly.aspx?AKCJA=" + e.CommandName);
					break;
				case "WYDRUK":
					Response.Redirect("SpecyfikacjeWydrukNew.aspx");
					break;
			}
		}

		/// <summary>Usunąć można specyfikację niezamkniętą, skorygować zamkniętą.</summary>
		protected void gvSpecyfikacje_RowDataBound(object sender, GridViewRowEventArgs e)
		{
			if (e.Row.RowType == DataControlRowType.DataRow)
			{
				bool zamknieta = ((DataRowView)e.Row.DataItem)["DATA_ZAMKNIECIA"] != DBNull.Value;
				// Both link IDs must exist in the row template, otherwise FindControl returns null
				// here.
				e.Row.FindControl("lbUsun").Visible = !zamknieta;
				e.Row.FindControl("lbKorekta").Visible = zamknieta;
			}
		}
	}
}
