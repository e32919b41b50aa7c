using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using GardaRia.KOLKaP.Class;
using brineBex;

namespace ePaski
{
    /// <summary>
    /// Klasa strony definiującej pobranie PIT-ów
    /// </summary>
    public partial class Pity : System.Web.UI.Page
    {
        /// <summary>
        /// Czy PIT-y wymagają potwierdzenia
        /// </summary>
        private Boolean potwierdzenie;

        /// <summary>
        /// Obsługa zdarzenia załadowania strony
        /// </summary>
        /// <param name="sender">
        /// Kontrola występująca w bloku źródłowym kodu strony używa tej procedury
        /// jako zdarzenia (event handler), event handler deklaruje parametry
        /// zdarzeń dla takich zdarzeń jak OnClick i OnSelectedIndexChanged.
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>        
        protected void Page_Load(object sender, EventArgs e)
        {

            ParametrFirmy parametrFirmy;

            if (!IsPostBack)
            {
                int i;
                // Years run from the current one down to 2020, newest first.
                for (i = DateTime.Now.Year; i >= 2020; i--)
                {
                    ddlRokOd.Items.Add(i.ToString());
                }
                // The default is the year five months back: in March the previous year is
                // preselected, and from June the current one. This is set only on the first load,
                // so the user's choice survives postbacks.
                ddlRokOd.SelectedValue = DateTime.Now.AddMonths(-5).Year.ToString();

            }

            parametrFirmy = null;

            try
            {
                // Read on every request because potwierdzenie is a plain field and RowDataBound
                // needs it at each binding. On failure it stays false and the error is shown.
                parametrFirmy = ParametrFirmy.PobierzWs("WWW_PIT_EPASKI_POTWIERDZENIE");
                potwierdzenie = parametrFirmy.Wartosc.ToUpper() == "T";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd odczytu parameru firmy WWW_PIT_EPASKI_POTWIERDZENIE: " + ex.Message.ToString());
            }

            if (!IsPostBack)
            {
                // Column indexes follow the column order in the markup. Visible is kept in view
                // state, so setting it on the first load is enough.
                gvPity.Columns[5].Visible = potwierdzenie;
                gvPity.Columns[6].Visible = potwierdzenie;
                gvPity.Columns[7].Visible = potwierdzenie;
                gvPity.Columns[8].Visible = potwierdzenie;

            }

        }

        /// <summary>
        /// Odśwież dane w PIT-ach		
        /// </summary>
        /// <param name="sender">
        /// Kontrola występująca w bloku źródłowym kodu strony używa tej procedury
        /// jako zdarzenia (event handler), event handler deklaruje parametry
        /// zdarzeń dla takich zdarzeń jak OnClick i OnSelectedIndexChanged.
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            gvPity.DataBind();
        }

        /// <summary>
        /// Obsługa związana z wierszem GridView		
        /// </summary>
        /// <param name="sender">
        /// Kontrola (GridView) generująca afekt zdarzenia
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia
        /// </param>
        protected void gvPity_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.FindControl("btnWyslij") != null)
                {
                    Button btn = (Button)e.Row.FindControl("btnWyslij");
                    // The row index lets gvPity_RowCommand pick this row's DataKeys.
                    btn.CommandArgument = e.Row.RowIndex.ToString();
                    // Only with confirmation enabled does the button get a client script;
                    // otherwise the click posts back and the download goes through
                    // gvPity_RowCommand.
                    if (e.Row.DataItem != null && e.Row.DataItem is Pit && potwierdzenie == true)
                    {
                        Pit element = (Pit)e.Row.DataItem;
                        // This must match what PitPlik.aspx parses: Base64 of UTF-8
                        // "IdDeklaracji=…|IdPracownika=…|Wersja=…|Rok=…".
                        string idDeklaracji = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("IdDeklaracji=" + element.IdDeklaracji + "|" +
                            "IdPracownika=" + element.IdPracownika + "|" +
                            "Wersja=" + element.Wersja + "|" +
                            "Rok=" + element.Rok));

                        // Until a download date is recorded, the confirmation dialog opens
                        // alongside the PDF window. Returning false stops the postback.
                        if (string.IsNullOrWhiteSpace(element.DataPotwierdzeniaPobrania))
                        {
                            btn.Attributes.Add("onClick", "javascript:window.open('PitPlik.aspx?PARAMETRY=" + idDeklaracji + "','_blank');" +
                                    "OtworzOkienkoPotwierdzenia('" + element.IdDeklaracji + "');" +
                                    "return false;");
                        }
                        else
                        {
                            btn.Attributes.Add("onClick", "javascript:window.open('PitPlik.aspx?PARAMETRY=" + idDeklaracji + "','_blank');" +
                                "return false;");
                        }

                    }
                }

                if (e.Row.FindControl("btnPotwierdz") != null)
                {
                    Button btn = (Button)e.Row.FindControl("btnPotwierdz");
                    btn.CommandArgument = e.Row.RowIndex.ToString();

                    if (e.Row.DataItem != null && e.Row.DataItem is Pit)
                    {
                        Pit element = (Pit)e.Row.DataItem;
                        // Opens the client dialog for this declaration instead of posting back.
                        btn.Attributes.Add("onClick", "javascript:OtworzOkienkoPotwierdzenia('" + element.IdDeklaracji + "')" +
                            ";return false;");
                    }
                }
            }
        }

        /// <summary>
        /// Obsługa związana z wyborem obiektu
        /// </summary>
        /// <param name="sender">
        /// Kontrola (ObjectDataSource) generująca afekt zdarzenia
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia
        /// </param>
        protected void odsPity_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                if (e.Exception.InnerException != null && e.Exception.InnerException.Message != null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy PIT: " + e.Exception.Message.ToString() +
                                                                " " + e.Exception.InnerException.Message.ToString());
                }
                else
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania listy PIT: " + e.Exception.Message.ToString());
                }
                // Marks the exception as handled so the page shows the message instead of failing.
                e.ExceptionHandled = true;
            }

            // The default text stays when the result is null, of another type or empty. Otherwise
            // it is replaced by the count, for example " ( 4 )".
            lblLiczbaWierszy.Text = "Brak deklaracji PIT do pobrania w wybranym okresie.";
            if (e.ReturnValue != null)
            {
                int numrow = 0;
                if (e.ReturnValue is brineBex.Pity)
                {
                    numrow = ((brineBex.Pity)e.ReturnValue).Count;
                }
                else if (e.ReturnValue is IOrderedEnumerable<Pit>)
                {
                    numrow = ((IOrderedEnumerable<Pit>)e.ReturnValue).Count();
                }
                if (numrow > 0)
                {
                    lblLiczbaWierszy.Text = " ( " + numrow.ToString() + " )";
                }
            }
        }

        /// <summary>
        /// Obsługa związana z załadowaniem danych do listy		
        /// </summary>
        /// <param name="sender">
        /// Kontrola (GridView) generująca afekt zdarzenia
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia
        /// </param>
        protected void gvPity_DataBound(object sender, EventArgs e)
        {
            if (gvPity.SelectedIndex < 0 && gvPity.Rows.Count > 0)
                gvPity.SelectedIndex = 0;
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia w obiekt
        /// </summary>
        /// <param name="sender">
        /// Kontrola (GridView) generująca afekt zdarzenia
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia
        /// </param>
        protected void gvPity_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "WYSLIJ")
            {
                int numerWiersza = -1;

                try
                {
                    // CommandArgument holds the row index set in gvPity_RowDataBound.
                    numerWiersza = Convert.ToInt32(e.CommandArgument);
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji numeru wiersza: " + ex.Message.ToString());
                    return;
                }

                string wynik = "";
                try
                {
                    brineBex.Pit pit = new brineBex.Pit();
                    // DataKeys must include IdPracownika, IdDeklaracji and Wersja here, and Rok
                    // for the file name below.
                    wynik = pit.PobierzPdfWs(gvPity.DataKeys[numerWiersza].Values["IdPracownika"].ToString(), 
                        gvPity.DataKeys[numerWiersza].Values["IdDeklaracji"].ToString(), 
                        gvPity.DataKeys[numerWiersza].Values["Wersja"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pitu: " + ex.Message.ToString());
                    return;
                }

                if (wynik != null && wynik.Trim() != "")
                {

                    try
                    {
                        Byte[] myByteArray = Convert.FromBase64String(wynik);

                        Response.ClearContent();
                        Response.ClearHeaders();
                        Response.AppendHeader("Content-Disposition", "attachment;filename=Pit11_" + gvPity.DataKeys[numerWiersza].Values["Rok"].ToString() + ".pdf");
                        Response.AppendHeader("Content-Length", myByteArray.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(myByteArray);
                        Session["PIT_POTWIERDZENIE"] = "T";
                        // As in PitPlik, the ThreadAbortException from Response.End passes through
                        // the catch and is re-raised, so the PDF stays the response.
                        Response.End();
                    }
                    catch (Exception wyjatek)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania PIT-11: " + wyjatek.Message.ToString());
                    }
                }

            }
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia w obiekt (OK)
        /// </summary>
        /// <param name="sender">
        /// Kontrola (GridView) generująca afekt zdarzenia
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia
        /// </param>
        protected void btnOkForm_Click(object sender, EventArgs e)
        {

            Guid? idDeklaracji = null;

            try
            {
                // The text must parse as a Guid. Anything else stops here with a format error
                // before the service is called.
                idDeklaracji = new Guid(tbIdForm.Text.ToString());
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas konwersji id deklaracji: " + ex.Message.ToString());
                return;
            }

            try
            {
                brineBex.Pit pit = new brineBex.Pit();
                pit.PotwierdzWs(idDeklaracji.ToString());
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas potwierdzania pobrania pitu: " + ex.Message.ToString());
                return;
            }

            // Rebinding refreshes the download confirmation shown in the grid.
            gvPity.DataBind();
        }

        /// <summary>
        /// Obsługa zdarzenia kliknięcia w obiekt (Anuluj)
        /// </summary>
        /// <param name="sender">
        /// Kontrola (GridView) generująca afekt zdarzenia
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia
        /// </param>
        protected void btnAnulujForm_Click(object sender, EventArgs e)
        {
            // Cancel only rebinds the grid; nothing is confirmed.
            gvPity.DataBind();
        }

    }
}
