/*
 * Lists agency workers from a SqlDataSource whose connection string is taken from the session on
 * every request. The filter checkboxes become SQL parameters in sdsListy_Selecting. The name
 * filters are kept in session when a row is opened, and restored on the next first load unless
 * PARAMETRY_PRZEKIEROWANIA is set. Choosing a row stores a PracownicyAgencyjniRow under
 * PRACOWNICY_AGENCYJNI_ROW and redirects to the details page with an action of EDYTUJ or
 * PRZEGLADAJ. Adding clears that entry first. Odswiez can instead bind the grid to a SYNORIX
 * employee search, which returns either of two result types.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using System.Collections.Generic;
using SYNORIX.Klient.WebService.ObiektyXml.Prac;

using GardaRia.xsd;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class PracownicyAgencyjniLista : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string the data source cannot run, so the page writes only the
            // no-session message and stops.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // This is assigned on every request, postbacks included, because the value exists only
            // in session and the data source needs it before it selects.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                Wspolne.PageSize(ref gvListy);

                // PARAMETRY_PRZEKIEROWANIA being present skips the restore from session, so the
                // textboxes keep their markup values.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] == null)
                {
                    UstawFiltry();
                }

                UstawPrzyciski();
            }

            // These blockUI overlays are attached on every request, so they hold after postbacks
            // too.
            btnDodaj.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
            btnOdswiez.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Pobieranie danych ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
        }

        protected override void OnInit(EventArgs e)
        {
            // The dataset is created before base.OnInit so that it already exists while the
            // controls initialize.
            dsPracownicyAgencyjni = new DsPracownicyAgencyjni();
            base.OnInit(e);
        }

        private void UstawFiltry()
        {
            if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                tbNazwisko.Text = Session["PRACOWNICY_WYBIERZ_NAZWISKO"].ToString();
            }

            if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                tbImie.Text = Session["PRACOWNICY_WYBIERZ_IMIE"].ToString();
            }
        }

        /// <summary>
        /// An empty textbox removes its session key rather than storing "", so UstawFiltry will not
        /// restore a blank filter later.
        /// </summary>
        private void ZapiszFiltry()
        {
            if (tbNazwisko.Text != "")
            {
                Session["PRACOWNICY_WYBIERZ_NAZWISKO"] = tbNazwisko.Text;
            }
            else if (Session["PRACOWNICY_WYBIERZ_NAZWISKO"] != null)
            {
                Session.Remove("PRACOWNICY_WYBIERZ_NAZWISKO");
            }

            if (tbImie.Text != "")
            {
                Session["PRACOWNICY_WYBIERZ_IMIE"] = tbImie.Text;
            }
            else if (Session["PRACOWNICY_WYBIERZ_IMIE"] != null)
            {
                Session.Remove("PRACOWNICY_WYBIERZ_IMIE");
            }
        }

        private void UstawPrzyciski()
        {
            // A single err string is passed to both rights reads, and any non-empty value stops
            // the method. A failure on the first read leaves both the button and the column in
            // their markup state.
            string err = "";

            bool d = false;
            d = DataMod.Prawa.Odczytaj("KA#PRACOWNICY_AGENCYJNI", DataMod.Prawa.Rodzaj.PRAWO_DODAWANIE, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Bład podczas odczytu praw: " + err);
                return;
            }

            bool z = false;
            z = DataMod.Prawa.Odczytaj("KA#PRACOWNICY_AGENCYJNI", DataMod.Prawa.Rodzaj.PRAWO_ZMIANA, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Bład podczas odczytu praw: " + err);
                return;
            }

            btnDodaj.Visible = d;

            // Column 0 holds the edit link, which is shown only with the change right.
            gvListy.Columns[0].Visible = z; //EDYTUJ

        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            OdswiezZENDERIO();
        }

        private void OdswiezZENDERIO()
        {
            // Rebinding the data source runs Selecting again, so the current checkbox states are
            // applied.
            sdsListy.DataBind();
        }

        private void Odswiez()
        {
            string error = "";

            string imie = tbImie.Text;

            string nazwisko = tbNazwisko.Text;

            // Only trailing spaces are trimmed from the document number, while the names are
            // passed exactly as typed.
            string nrSynorixStrony = tbNrDokTozsamosci.Text.TrimEnd();

            object pracownicy = null;
            
            // The result is typed as object because it may be a Prac_v2.Pracownicy or a
            // Prac.Pracownicy. Both types are handled below.
            pracownicy = SYNORIXMetody.PracownikWyszukaj(nazwisko, imie, string.Empty, string.Empty, string.Empty, string.Empty, ref error, true, nrSynorixStrony);

            if (error != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(error);
                return;
            }

            // Null and empty results of either type end with an informational message, and the
            // grid is not rebound.
            if (pracownicy == null || (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy && ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy).Count <= 0) ||
                (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy && ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).Count <= 0))
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("W SYNORIX nie odnaleziono pracowników spełniających zadane kryteria.");
                return;
            }

            try
            {
                // A v2 result is bound directly. For the older type, its PracownikCollection is
                // bound instead.
                if (pracownicy is SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)
                {
                    lblError.Text = Wspolne.FormatJQueryKomunikat("W SYNORIX odnaleziono " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy).Count.ToString() + " pracowników spełniających zadane kryteria.");
                    gvListy.DataSource = (SYNORIX.Klient.WebService.ObiektyXml.Prac_v2.Pracownicy)pracownicy;
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryKomunikat("W SYNORIX odnaleziono " + ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).Count.ToString() + " pracowników spełniających zadane kryteria.");
                    gvListy.DataSource = ((SYNORIX.Klient.WebService.ObiektyXml.Prac.Pracownicy)pracownicy).PracownikCollection;
                }

                gvListy.DataBind();
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryKomunikat("Błąd podczas ustawiania danych do listy: " + exp.Message);
            }
        }

        protected void gvListy_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName != null && (e.CommandName == "OTWORZ" || e.CommandName == "PRZEGLADAJ"))
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak CommandArgument podczas wybierania wiersza.");
                    return;
                }
                else
                {
                    int idx = -1;
                    try
                    {
                        idx = Convert.ToInt32(e.CommandArgument);
                        // The argument is treated as a row number across all pages and turned into
                        // an index on the current page. For example, 23 on PageIndex 2 with
                        // PageSize 10 gives 3. An index outside DataKeys throws in the catch block
                        // below.
                        idx = idx - (gvListy.PageIndex * gvListy.PageSize);
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza wczasie wybierania wiersza: " + exp.Message.ToString());
                        return;
                    }

                    // The filters are saved before the redirect so that UstawFiltry can restore
                    // them when the user comes back.
                    ZapiszFiltry();

                    try
                    {
                        Session["PRACOWNICY_AGENCYJNI_ROW"] = new PracownicyAgencyjniRow((DataKey)gvListy.DataKeys[idx]);
                    }
                    catch (Exception exp)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania parametrów: " + exp.Message.ToString());
                        return;
                    }

                    if (e.CommandName == "OTWORZ")
                    {
                        // Response.Redirect with its default overload ends the response here, so
                        // nothing after this line runs.
                        Response.Redirect("PracownicyAgencyjniSzczegoly.aspx?AKCJA=EDYTUJ");
                    }
                    else
                    {
                        Response.Redirect("PracownicyAgencyjniSzczegoly.aspx?AKCJA=PRZEGLADAJ");
                    }
                }
            }
        }

        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row != null && e.Row.RowType == DataControlRowType.DataRow)
            {
                // The overlay is added only when rows come from a DataRowView, as SqlDataSource
                // rows do. Rows bound from SYNORIX objects skip this step.
                if (e.Row.DataItem != null && e.Row.DataItem is System.Data.DataRowView)
                {

                    object btnGridEdytuj = e.Row.FindControl("lbOtworzGrid");
                    if (btnGridEdytuj != null && btnGridEdytuj is LinkButton)
                    {
                        ((LinkButton)btnGridEdytuj).Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                    }

                    object lbPodgladGrid = e.Row.FindControl("lbPodgladGrid");
                    if (lbPodgladGrid != null && lbPodgladGrid is LinkButton)
                    {
                        ((LinkButton)lbPodgladGrid).Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");
                    }
                }
            }
        }

        protected void btnDodaj_Click(object sender, EventArgs e)
        {
            // The entry is cleared so that the details page is not left holding a row from an
            // earlier selection.
            Session["PRACOWNICY_AGENCYJNI_ROW"] = null;

            Response.Redirect("PracownicyAgencyjniSzczegoly.aspx?AKCJA=DODAJ");
        }

        protected void sdsListy_Selecting(object sender, System.Web.UI.WebControls.SqlDataSourceSelectingEventArgs e)
        {
            if (cbTylkoDodaniPrzezUzytkownika.Checked)
            {
                // The current user's ID restricts the list to records that user created. DBNull is
                // sent when the box is unchecked.
                e.Command.Parameters["@P_ID_UTWORZYL"].Value = Session["ID_UZYTKOWNIKA"];
            }
            else
            {
                e.Command.Parameters["@P_ID_UTWORZYL"].Value = DBNull.Value;
            }


            if (cbAktywni.Checked)
            {
                // Ticking the active-only box sends "T". Otherwise DBNull is passed.
                e.Command.Parameters["@P_AKTYWNY"].Value = "T";
            }
            else
            {
                e.Command.Parameters["@P_AKTYWNY"].Value = DBNull.Value; ;
            }
        }

        protected void sdsListy_Selected(object sender, System.Web.UI.WebControls.SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania pracowników agencyjnych: " + e.Exception.ToString());
                // Marking the exception as handled stops it from propagating, so the page still
                // renders and shows the error in the label.
                e.ExceptionHandled = true;
                return;
            }
        }
    }
}
