/*
 * Web page that lets the user tick employees in a grid and hands the choice to another page
 * through the session. The first load fills the unit list and calls Odswiez. Each refresh reruns
 * the stored procedure with the name and unit filters and re-ticks employees already stored in the
 * session. On Wybierz, the ticked rows replace the stored list, and the request's ZRODLO picks
 * both the session key and the page to redirect to, carrying ROK and MIESIAC along.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
	/// <summary>
	/// Wybór pracowników dla eksportu zbiorczego (HarmRealizujZbiorczo), zbiorczej karty ewidencji
	/// (HarmKartaEwidencjiZbiorczoWydruk2, ZRODLO=btnKartaEwidencjiZbiorczo) i zastępstwa
	/// (ZastepstwaSzczegoly, ZRODLO=ZastepstwaSzczegoly.aspx). Wybrani trafiają do sesji jako SortedList
	/// o kluczach 0..n-1 i wartościach object[] { ID_PRACOWNIKA (Guid), NAZWISKO, IMIE }.
	/// </summary>
	public partial class HarmRealizujZbiorczoPracownicyWybierz : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Label lblOpis;
		protected Label lblError;
		protected TextBox tbNazwisko;
		protected TextBox tbImie;
		protected Label lblJednostka;
		protected DropDownList ddlJednostka;
		protected Button btnOdswiez;
		protected Button btnWybierz;
		protected Button btnPowrot;
		protected Label lblPracownicy;
		protected DataGrid dgPracownicy;

		/// <summary>
		/// These values are compared with Request["ZRODLO"]; any other value, or none, follows the
		/// export path.
		/// </summary>
		private const string KartaZbiorczo = "btnKartaEwidencjiZbiorczo";
		private const string Zastepstwa = "ZastepstwaSzczegoly.aspx";

		protected void Page_Load(object sender, EventArgs e)
		{
			// Without a connection string in the session no query can run, so Page_Load writes the
			// shared no-session message and stops.
			if (Session["CONNECTION_STRING"] == null)
			{
				Response.Write(Wspolne.noSession);
				return;
			}

			if (!IsPostBack)
			{
				string error = "";
				SortedList parametry = new SortedList();
				parametry["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
				parametry["P_WSZYSTKIE"] = 1;
				parametry["P_AKTYWNE"] = "T";
				DataTable dt = new DataTable();
				if (!Data.Mpz(parametry, dt, ref error))
				{
					// If the unit list fails, the page stops before Odswiez and the grid stays
					// empty.
					lblError.Text = Wspolne.FormatError(error);
					return;
				}
				ddlJednostka.DataSource = dt;
				ddlJednostka.DataTextField = "NAZWA";
				ddlJednostka.DataValueField = "ID_MPZ";
				ddlJednostka.DataBind();
				// The blank first item, with value "", is the default selection. Odswiez sends it
				// as DBNull for @P_ID_MPZ, so this page does not limit the first listing to a
				// unit.
				ddlJednostka.Items.Insert(0, new ListItem("", ""));

				Odswiez();
			}
		}

		protected void btnOdswiez_Click(object sender, EventArgs e)
		{
			Odswiez();
		}

		/// <summary>Pracownicy firmy z obowiązującą umową (lista HarmPracownicy); zaznaczeni ci, którzy są już w sesji.</summary>
		private void Odswiez()
		{
			SqlCommand cmd = new SqlCommand("dbo.[HARM_PRACOWNICY_LIST]", new SqlConnection(Session["CONNECTION_STRING"].ToString()));
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier).Value = (Guid)Session["ID_FIRMY"];
			// An empty box is sent as DBNull rather than an empty string. The VarChar sizes 20 and
			// 30 cap what is sent.
			cmd.Parameters.Add("@P_IMIE", SqlDbType.VarChar, 20).Value = tbImie.Text != "" ? (object)tbImie.Text : DBNull.Value;
			cmd.Parameters.Add("@P_NAZWISKO", SqlDbType.VarChar, 30).Value = tbNazwisko.Text != "" ? (object)tbNazwisko.Text : DBNull.Value;
			cmd.Parameters.Add("@P_NR_KARTOTEKI", SqlDbType.VarChar, 50).Value = DBNull.Value;
			cmd.Parameters.Add("@P_PESEL", SqlDbType.VarChar, 11).Value = DBNull.Value;
			cmd.Parameters.Add("@P_ID_KONTRAHENTA", SqlDbType.VarChar, 100).Value = DBNull.Value;
			cmd.Parameters.Add("@P_ID_UZYTKOWNIKA", SqlDbType.UniqueIdentifier).Value = (Guid)Session["ID_UZYTKOWNIKA"];
			cmd.Parameters.Add("@P_ROK", SqlDbType.Decimal).Value = DBNull.Value;
			cmd.Parameters.Add("@P_MIESIAC", SqlDbType.Decimal).Value = DBNull.Value;
			cmd.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier).Value = ddlJednostka.SelectedValue != "" ? (object)new Guid(ddlJednostka.SelectedValue) : DBNull.Value;
			// P_AKTUALNE "T", P_ZAKONCZONE "N" and P_BEZ_UMOWY "N" are the same on every call;
			// only the names and the unit change with the form.
			cmd.Parameters.Add("@P_AKTUALNE", SqlDbType.VarChar, 1).Value = "T";
			cmd.Parameters.Add("@P_PRAWA", SqlDbType.VarChar, 1).Value = DBNull.Value;
			cmd.Parameters.Add("@P_ZAKONCZONE", SqlDbType.VarChar, 1).Value = "N";
			cmd.Parameters.Add("@P_BEZ_UMOWY", SqlDbType.VarChar, 1).Value = "N";
			cmd.Parameters.Add("@P_ID_MPZ_ZAKONCZONEJ", SqlDbType.UniqueIdentifier).Value = DBNull.Value;

			DsHarmonogram dsHarmonogram = new DsHarmonogram();
			string error = "";
			// On failure the grid keeps its previous content and the error is shown.
			if (!Data.GetTable(cmd, dsHarmonogram.PRACOWNICY_LIST, ref error))
			{
				lblError.Text = Wspolne.FormatError(error);
				return;
			}

			dgPracownicy.DataSource = dsHarmonogram.PRACOWNICY_LIST.DefaultView;
			dgPracownicy.DataBind();
			// The count is the number of rows returned; for example, 12 rows give "Pracownicy
			// (12)".
			lblPracownicy.Text = "Pracownicy (" + dsHarmonogram.PRACOWNICY_LIST.Rows.Count.ToString() + ")";

			// The card source keeps its choice under HARM_PRACOWNICY_KEW. The export and
			// substitution sources share EXPORT_ZBIORCZY_PRACOWNICY, so their ticks reflect the
			// last choice made for either of them.
			SortedList wybrani = Session[Request["ZRODLO"] == KartaZbiorczo ? "HARM_PRACOWNICY_KEW" : "EXPORT_ZBIORCZY_PRACOWNICY"] as SortedList;
			// With nothing stored yet, every box stays as the grid rendered it.
			if (wybrani == null) return;
			ArrayList idWybranych = new ArrayList();
			// Both sides are upper-cased, so a stored Guid matches the grid key whatever the
			// letter case of its text.
			foreach (object[] prac in wybrani.Values) idWybranych.Add(prac[0].ToString().ToUpper());
			foreach (DataGridItem item in dgPracownicy.Items)
			{
				((CheckBox)item.FindControl("cbWybrany")).Checked = idWybranych.Contains(dgPracownicy.DataKeys[item.ItemIndex].ToString().ToUpper());
			}
		}

		protected void btnWybierz_Click(object sender, EventArgs e)
		{
			SortedList wybrani = new SortedList();
			// Only rows now in the grid are read, so an employee chosen earlier but filtered out
			// now is dropped from the new list.
			foreach (DataGridItem item in dgPracownicy.Items)
			{
				if (((CheckBox)item.FindControl("cbWybrany")).Checked)
				{
					// Using Count as the key numbers entries in grid order; for example, three
					// ticked rows get keys 0, 1 and 2. The names are HTML-decoded so that entities
					// in the cell text, such as &amp;, come back as plain characters.
					wybrani.Add(wybrani.Count, new object[] { new Guid(dgPracownicy.DataKeys[item.ItemIndex].ToString()),
						HttpUtility.HtmlDecode(item.Cells[1].Text), HttpUtility.HtmlDecode(item.Cells[2].Text) });
				}
			}

			// An empty choice leaves the session untouched and keeps the user on the page.
			if (wybrani.Count == 0)
			{
				lblError.Text = Wspolne.FormatError("Nie wybrano pracowników.");
				return;
			}

			// A missing ROK or MIESIAC becomes an empty value. Uri.EscapeDataString keeps a value
			// such as "a&b" from splitting the query by turning it into "a%26b".
			string rokMiesiac = "?ROK=" + Uri.EscapeDataString(Request["ROK"] ?? "") + "&MIESIAC=" + Uri.EscapeDataString(Request["MIESIAC"] ?? "");
			if (Request["ZRODLO"] == KartaZbiorczo)
			{
				Session["HARM_PRACOWNICY_KEW"] = wybrani;
				// Redirect with true ends the response, so nothing after the session assignment
				// runs.
				Response.Redirect("HarmKartaEwidencjiZbiorczoWydruk2.aspx" + rokMiesiac, true);
			}
			else if (Request["ZRODLO"] == Zastepstwa)
			{
				Session["EXPORT_ZBIORCZY_PRACOWNICY"] = wybrani;
				// The substitution page gets AKCJA=ODSWIEZ instead of ROK and MIESIAC.
				Response.Redirect(Zastepstwa + "?AKCJA=ODSWIEZ", true);
			}
			else
			{
				Session["EXPORT_ZBIORCZY_PRACOWNICY"] = wybrani;
				Response.Redirect("HarmRealizujZbiorczo.aspx" + rokMiesiac, true);
			}
		}

		protected void btnPowrot_Click(object sender, EventArgs e)
		{
			// Going back without choosing leaves the stored list as it was.
			if (Request["ZRODLO"] == Zastepstwa) Response.Redirect(Zastepstwa + "?AKCJA=ODSWIEZ", true);
			else Response.Redirect("HarmPracownicy.aspx", true);
		}
	}
}
