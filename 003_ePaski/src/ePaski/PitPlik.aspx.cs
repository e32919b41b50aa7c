/*
 * Sends a PIT PDF as a download: the Base64 PARAMETRY query value is decoded into IdDeklaracji,
 * IdPracownika, Wersja and Rok, the PDF is fetched as Base64 from brineBex.Pit.PobierzPdfWs, and
 * its bytes are written as an attachment.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using GardaRia.KOLKaP.Class;

namespace ePaski
{
    /// <summary>
    /// Klasa strony definiującej pobranie pit-u na podstawie przekazanych parametrów
    /// </summary>
    public partial class PitPlik : System.Web.UI.Page
    {
        /// <summary>
        /// Obsługa zdarzenia załadowania strony
        /// </summary>
        /// <param name="sender">
        /// Kontroka występująca w polu "obsługuje" metody
        /// na zdarzenia wywoływanie przez kontrolkę serwera
        /// </param>
        /// <param name="e">
        /// Argument zdarzenia, zazwyczaj EventArgs
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
            string idDeklaracji = "";
            string idPracownika = "";
            string wersja = "";
            string rok = "";

            // A missing or blank parameter stops the page with a plain message.
            if (string.IsNullOrWhiteSpace(Request["PARAMETRY"]))
            {
                lblError.Text = "Brak parametrów deklaracji";
                return;
            }

            try
            {
                // The value is URL-decoded, Base64-decoded as UTF-8 and split on '|', so
                // "IdPracownika=7|Wersja=2" gives two name=value segments.
                string[] parametry = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(HttpUtility.UrlDecode(Request["PARAMETRY"]))).Split('|');

                for (int i = 0; i < parametry.Length; i++)
                {
                    // A segment without "=" makes Substring throw, which the catch reports;
                    // unknown names are ignored and absent ones stay empty strings.
                    string nazwaParametru = parametry[i].Substring(0, parametry[i].IndexOf("="));

                    switch (nazwaParametru)
                    {
                        case "IdDeklaracji":
                            // The value is everything after the first "=", so a value may itself
                            // contain "=".
                            idDeklaracji = parametry[i].Substring(parametry[i].IndexOf("=") + 1);
                            break;
                        case "IdPracownika":
                            idPracownika = parametry[i].Substring(parametry[i].IndexOf("=") + 1);
                            break;
                        case "Wersja":
                            wersja = parametry[i].Substring(parametry[i].IndexOf("=") + 1);
                            break;
                        case "Rok":
                            rok = parametry[i].Substring(parametry[i].IndexOf("=") + 1);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = "Błąd podczas konwersji parametrów: " + ex.ToString();
                return;
            }

            string wynik = "";

            try
            {
                brineBex.Pit pit = new brineBex.Pit();
                wynik = pit.PobierzPdfWs(idPracownika, idDeklaracji, wersja);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pitu: " + ex.Message.ToString());
                return;
            }

            // A null or blank result writes nothing, and the page renders without an error.
            if (wynik != null && wynik.Trim() != "")
            {

                try
                {
                    Byte[] myByteArray = Convert.FromBase64String(wynik);

                    Response.ClearContent();
                    Response.ClearHeaders();
                    // The year goes into the attachment file name, e.g. Rok "X" gives Pit11_X.pdf.
                    Response.AppendHeader("Content-Disposition", "attachment;filename=Pit11_" + rok + ".pdf");
                    Response.AppendHeader("Content-Length", myByteArray.Length.ToString());
                    Response.ContentType = "application/pdf";
                    Response.BinaryWrite(myByteArray);
                    Session["PIT_POTWIERDZENIE"] = "T";
                    // Ends the response so no page markup is added after the PDF bytes.
                    Response.End();
                }
                catch (Exception wyjatek)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania PIT-11: " + wyjatek.Message.ToString());
                }
            }
        }
    }
}
