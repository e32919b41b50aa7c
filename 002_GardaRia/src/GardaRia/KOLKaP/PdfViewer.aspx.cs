/*
 * Prepares the parameters for an attendance-card PDF in session, and handles the card's close and
 * approve actions and month navigation. Page_Load fills the parameter object from the ID_KARTY
 * request value, or from the session employee and a year and month. Those come from session on
 * first load and from the text boxes on postback. UstawPrzyciski then shows only the permitted
 * controls. The action handlers call one batch procedure with different operations and then re-run
 * UstawPrzyciski. The navigation handlers shift the month held in session.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace GardaRia.KOLKaP
{
    public partial class PdfViewer : System.Web.UI.Page
    {
        /// <summary>
        /// On a postback this runs before any button handler, so the session parameters are rebuilt
        /// from the current text boxes before a month shift or card action is applied.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Formularz KartaEwidencjiObecnosci


            // Przygotowywanie xml z parametrami wydruku karty ewidencji obecnosci

            try
            {

                // Any exception in this block ends in the catch below and leaves the session
                // values unchanged for this request. Examples are a malformed ID_KARTY, a missing
                // NAZWA_FIRMY session value or a missing ZAPISANA request value.
                brineBex.KartaEwidencjiObecnosciParametry kartaEwidencjiObecnosciParametry = new brineBex.KartaEwidencjiObecnosciParametry();

                // Id karty
                if (Request["ID_KARTY"] != null)
                {
                    // With a card ID, the employee and month are not read at all; new Guid throws
                    // on text that is not a GUID.
                    kartaEwidencjiObecnosciParametry.IdKarty = new Guid(Request["ID_KARTY"].ToString());
                }
                // Id pracownika
                else
                {
                    // Without a card ID the employee must come from session.
                    if (Session["H_HARM_PRACOWNIK"] == null)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak pracownika.");
                        return;
                    }

                    HarmPracownik HarmPracownik = (HarmPracownik)Session["H_HARM_PRACOWNIK"];
                    kartaEwidencjiObecnosciParametry.IdPracownika = HarmPracownik.ID_PRACOWNIKA;


                    // Miesiac
                    if (!IsPostBack)                   
                    {
                        // On first load the month comes from session and is copied into the text
                        // boxes, which then carry it across postbacks.
                        if (Session["H_HARM_AKTUALNY_MIESIAC"] == null)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak miesiąca.");
                            return;
                        }
                        DateTime aktualnyMiesiac = (DateTime)Session["H_HARM_AKTUALNY_MIESIAC"];
                        kartaEwidencjiObecnosciParametry.Rok = aktualnyMiesiac.Year;
                        kartaEwidencjiObecnosciParametry.Miesiac = aktualnyMiesiac.Month;

                        tbMiesiac.Text = kartaEwidencjiObecnosciParametry.Miesiac.ToString();
                        tbRok.Text = kartaEwidencjiObecnosciParametry.Rok.ToString();

                    }
                    else // Postback
                    {
                        int? inttmp = null;
                        try
                        {
                            // On postback the year and month come from the text boxes;
                            // Convert.ToInt32 throws on empty or non-numeric text, and each case
                            // gets its own message.
                            inttmp = Convert.ToInt32(tbRok.Text);
                        }
                        catch (Exception)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowy rok.");
                            return;
                        }
                        int? intmiesiac = null;
                        try
                        {
                            intmiesiac = Convert.ToInt32(tbMiesiac.Text);

                        }
                        catch (Exception)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowy miesiąc.");
                            return;
                        }
                        try
                        {
                            // The DateTime constructor validates the pair: month 13 or 0 throws
                            // ArgumentOutOfRangeException. The first day of the month is used only
                            // to run that check.
                            DateTime dt = new DateTime(inttmp.Value, intmiesiac.Value, 1);
                            kartaEwidencjiObecnosciParametry.Rok = dt.Year;                            
                            kartaEwidencjiObecnosciParametry.Miesiac = dt.Month;

                        }
                        catch (Exception)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowa data (rok, miesiąc).");
                            return;
                        }
                    }
                    // Writes the parsed numbers back, so input such as "03" is shown as "3".
                    tbMiesiac.Text = kartaEwidencjiObecnosciParametry.Miesiac.ToString();
                    tbRok.Text = kartaEwidencjiObecnosciParametry.Rok.ToString();

                }

                // Nazwa firmy
                kartaEwidencjiObecnosciParametry.NazwaFirmy = HttpContext.Current.Session["NAZWA_FIRMY"].ToString();


                // Czy karta jest zapisana
                kartaEwidencjiObecnosciParametry.Zapisana = (Request["ZAPISANA"].ToString() == "T" ? true : false);


                // The object stored here is later changed in place by ZmienMiesiac;
                // PobierzPlikRodzaj is set to this key's name.
                Session["KartaEwidencjiObecnosciPobierzPdf"] = kartaEwidencjiObecnosciParametry;               
                Session["PobierzPlikRodzaj"] = "KartaEwidencjiObecnosciPobierzPdf";

            }
            catch (Exception ex)
            {
                // The error goes both to lblError and straight into the response. The return skips
                // the confirm setup and UstawPrzyciski, so the controls keep their markup
                // visibility.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                Response.Write("Błąd podczas tworzenia xml z parametrami: " + ex.Message.ToString());
                return;
            }

            // Attributes on web controls are kept in view state, so confirms added on first load
            // carry over to postbacks. Answering no to a confirm returns false and cancels that
            // button's postback.
            if (!IsPostBack)
            {
                // Confirm do Zamknij - dodaj confirma                        
                btnZamknij.Attributes.Add("OnClick", "javascript: return confirm('Zaakceptować kartę?');");
                // Confirm do Zatwierdź - dodaj confirma
                btnZatwierdz.Attributes.Add("OnClick", "javascript: return confirm('Zatwierdzić kartę?');");
                
            }


            // Ustawienia wywietlania przyciskow
            UstawPrzyciski();
        }


        // Przyciski zamknij, zatwierdz - wyswietlanie w zaleznosci od uprawnien i statusu
        private void UstawPrzyciski()
        {

            // Every action and navigation control starts hidden, so each request shows only what
            // the branches below turn on.
            btnZamknij.Visible = false;
            btnZatwierdz.Visible = false;
            btnZatwierdzPomimo.Visible = false;

            btnPoprzedni.Visible = false;
            btnNastepny.Visible = false;
            tbMiesiac.Visible = false;
            tbRok.Visible = false;


            // KARTY_EWIDENCJI_OBECNOSCI_LIST - wyswietlenie przyciskow zamknij lub zatwierdz
            if (Request["ID_KARTY"] != null)
            {
                // Ustawienie parametrów wywołania SqlCommand a
                SqlCommand cmd = new SqlCommand();
                // With a card ID, the list procedure is queried for that card and the session
                // firm, with @P_UWZGLEDNIAJ_ADMINA set to T, to read rights and status.
                cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_LIST]";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
                cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
                cmd.Parameters.Add(new SqlParameter("@P_UWZGLEDNIAJ_ADMINA", SqlDbType.VarChar, 1));

                try
                {
                    cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                    // A malformed ID_KARTY throws here and leaves every control hidden.
                    cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                    cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmd.Parameters["@P_UWZGLEDNIAJ_ADMINA"].Value = "T";
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                    return;
                }

                string msg = "";
                DataMod.DsHarmonogram.KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable dt = new DataMod.DsHarmonogram.KARTY_EWIDENCJI_OBECNOSCI_LISTDataTable();
                // GetTable returns false and fills msg on failure; the controls then stay hidden.
                if (!DataMod.Data.GetTable(cmd, dt, ref msg))
                {
                    lblError.Text = Wspolne.FormatJQueryError(msg);
                    return;
                }
                // Only the first row is used; with no rows every action stays hidden.
                if (dt.Rows.Count > 0)
                {                    
                    // Close depends only on PRAWO_ZAMKNIECIA. Both approve controls need
                    // PRAWO_AKCEPTACJI and are split by STATUS: ZAM shows btnZatwierdz, WPR shows
                    // btnZatwierdzPomimo, and any other status shows neither.
                    btnZamknij.Visible = dt[0]["PRAWO_ZAMKNIECIA"].ToString() == "T";
                    btnZatwierdz.Visible = dt[0]["PRAWO_AKCEPTACJI"].ToString() == "T" && dt[0]["STATUS"].ToString() == "ZAM";
                    btnZatwierdzPomimo.Visible = dt[0]["PRAWO_AKCEPTACJI"].ToString() == "T" && dt[0]["STATUS"].ToString() == "WPR";
                }
            }
            // Wyswietlamy przyciski powrotu
            else
            {
                // Without a card ID, the navigation controls appear only when both the employee
                // and the month are in session.
                if (Session["H_HARM_PRACOWNIK"] != null && Session["H_HARM_AKTUALNY_MIESIAC"] != null)
                {
                    btnPoprzedni.Visible = true;
                    btnNastepny.Visible = true;
                    tbMiesiac.Visible = true;
                    tbRok.Visible = true;
                }
            }
        }


        // Zamknij - nalezy przekazac id_karty
        protected void btnZamknij_Click(object sender, EventArgs e)
        {
            // Sprawdzenie czy sa potrzebne dane w sesji ( czy user jest zalogowany )
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Ustawienie parametrów wywołania SqlCommand a
            SqlCommand cmd = new SqlCommand();
            // Closes the card with operation ZAMKNIJ. ID_KARTY must be in the request, since new
            // Guid throws on a missing or malformed value and the catch reports it.
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_BATCH]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));

            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                cmd.Parameters["@P_OPERACJA"].Value = "ZAMKNIJ";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            // Wykonanie SqlCommand i  obsługa błędów
            string msg = "";
            // Page_Load already ran UstawPrzyciski before this handler, so it runs again after
            // success to show controls for the card's new status.
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return;
            }


            // Ustawienia wyswietlania przyciskow
            UstawPrzyciski();
        }



        // Zatwierdź - nalezy przekazac id_karty
        protected void btnZatwierdz_Click(object sender, EventArgs e)
        {
            // Sprawdzenie czy sa potrzebne dane w sesji ( czy user jest zalogowany )
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Ustawienie parametrów wywołania SqlCommand a
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_BATCH]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            // Approval without a reason: @P_POWOD_ZATWIERDZENIA is sent as DBNull.
            cmd.Parameters.Add(new SqlParameter("@P_POWOD_ZATWIERDZENIA", SqlDbType.VarChar, 4000));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));

            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                cmd.Parameters["@P_POWOD_ZATWIERDZENIA"].Value = DBNull.Value;
                cmd.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            // Wykonanie SqlCommand i  obsługa błędów
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return;
            }


            // Ustawienia wyswietlania przyciskow
            UstawPrzyciski();
        }


        // FormZatwierdź - nalezy przekazac id_karty
        protected void btnFormZatwierdz_Click(object sender, EventArgs e)
        {
            // Sprawdzenie czy sa potrzebne dane w sesji ( czy user jest zalogowany )
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            // Ustawienie parametrów wywołania SqlCommand a
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.[KARTY_EWIDENCJI_OBECNOSCI_BATCH]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(new SqlParameter("@P_ID_KARTY", SqlDbType.UniqueIdentifier, 16));
            cmd.Parameters.Add(new SqlParameter("@P_POWOD_ZATWIERDZENIA", SqlDbType.VarChar, 4000));
            cmd.Parameters.Add(new SqlParameter("@P_OPERACJA", SqlDbType.VarChar, 10));

            try
            {
                cmd.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
                cmd.Parameters["@P_ID_KARTY"].Value = new Guid(Request.Params["ID_KARTY"]);
                // Same ZATWIERDZ operation as btnZatwierdz_Click, but the reason is taken from
                // tbPowod.
                cmd.Parameters["@P_POWOD_ZATWIERDZENIA"].Value = tbPowod.Text;
                cmd.Parameters["@P_OPERACJA"].Value = "ZATWIERDZ";
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas inicjowania SqlCommand: " + ex.Message);
                return;
            }

            // Wykonanie SqlCommand i  obsługa błędów
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return;
            }


            // Ustawienia wyswietlania przyciskow
            UstawPrzyciski();
        }


        // FormAnuluj
        protected void btnFormAnuluj_Click(object sender, EventArgs e)
        {
        }


        protected void btnNastepny_Click(object sender, EventArgs e)
        {
            // Moves one month forward; btnPoprzedni_Click passes -1 to move back.
            ZmienMiesiac(1);
           
        }

        protected void btnPoprzedni_Click(object sender, EventArgs e)
        {
            ZmienMiesiac(-1);
        }

        /// <summary>
        /// Reads year and month from the text boxes, shifts them with AddMonths, writes the result
        /// back and updates the session parameter object. For example, month 1 with -1 gives month
        /// 12 of the previous year, and month 12 with +1 gives month 1 of the next.
        /// </summary>
        private void ZmienMiesiac(int przesuniecie)
        {
            int? inttmp = null;
            try
            {
                inttmp = Convert.ToInt32(tbRok.Text);
            }
            catch (Exception)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowy rok.");
                return;
            }
            int? intmiesiac = null;
            try
            {
                intmiesiac = Convert.ToInt32(tbMiesiac.Text);

            }
            catch (Exception)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowy miesiąc.");
                return;
            }
            try
            {
                DateTime dt = new DateTime(inttmp.Value, intmiesiac.Value, 1);
                dt = dt.AddMonths(przesuniecie);
                tbRok.Text = dt.Year.ToString();
                tbMiesiac.Text = dt.Month.ToString();


                // Page_Load has already rebuilt this object from the unshifted text boxes. If no
                // object is in session, the cast yields null and the next assignment throws into
                // the catch.
                brineBex.KartaEwidencjiObecnosciParametry kartaEwidencjiObecnosciParametry = (brineBex.KartaEwidencjiObecnosciParametry)Session["KartaEwidencjiObecnosciPobierzPdf"];
                kartaEwidencjiObecnosciParametry.Rok = dt.Year;
                kartaEwidencjiObecnosciParametry.Miesiac = dt.Month;
                Session["KartaEwidencjiObecnosciPobierzPdf"] = kartaEwidencjiObecnosciParametry;

            }
            catch (Exception)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nieprawidłowa data (rok, miesiąc).");

            }
        }
    }
}
