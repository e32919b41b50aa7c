/*
 * Lists, adds, deletes and downloads the attachments of the ZatrudnienieRow held in session under
 * ZATRUDNIENIE_ROW, with every database call made through the connection string in session
 * CONNECTION_STRING. Page_Load binds the data source to that row's ID_WNIOSKU and sets which
 * buttons apply, using the row and session ZATRUDNIENIE_AKCJA. An upload is read into a byte array
 * and passed to AK_ZATRUDNIENIE_ZALACZNIKI_BATCH with operation INSERT. Each grid row stores its
 * own index as CommandArgument, and RowCommand maps that index back through DataKeys to
 * ID_ZALACZNIKA to either DELETE the attachment or fetch it through AK_ZATRUDNIENIE_ZALACZNIK_LIST
 * and stream it to the browser.
 */
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using System;
using System.Data;
using System.Data.SqlClient;

using System.Collections;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GardaRia.KOLKaP
{
    public class AdmZatrudnienieZalaczniki : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Button btnDaneOgolne;
        protected Button btnPrawa;
        protected Button btnZalaczniki;
        protected Label lblError;
        /// <summary>
        /// Shown and hidden through its inline display style rather than Visible, so the upload
        /// panel stays in the rendered page either way.
        /// </summary>
        protected HtmlGenericControl divZalaczniki;
        protected LinkButton btnDodajZalacznik;
        protected HtmlGenericControl divDodajZalacznik;
        /// <summary>
        /// Its posted file is read only by DodajZalacznik.
        /// </summary>
        protected FileUpload fuKlucz;
        protected LinkButton btnDodajZalacznikOk;
        protected LinkButton btnDodajZalacznikAnuluj;
        protected GridView gvAkZatrudnienieZalaczniki;
        /// <summary>
        /// Its connection string and P_ID_WNIOSKU parameter are set again on every request in
        /// Page_Load, before the grid binds.
        /// </summary>
        protected SqlDataSource sdsAkZatrudnienieZalaczniki;

        protected void Page_Load(object sender, EventArgs e)
        {
            // When the session check fails, only the noSession text is written and the method
            // returns before the data source or the buttons are set up.
            if (KOLKaP.Class.Wspolne.SprawdzSesje(this,ViewState))
            {
                sdsAkZatrudnienieZalaczniki.ConnectionString = Session["CONNECTION_STRING"].ToString();
            }
            else
            {
                Response.Write(KOLKaP.Class.Wspolne.noSession);
                return;
            }

            // Styling is set on the first request only, marking btnZalaczniki as the selected tab
            // and the other two as unselected.
            if (!IsPostBack)
            { 
                btnZalaczniki.Attributes.Add("style", "BACKGROUND: url(../img/TabSelect.jpg?2)");
                btnDaneOgolne.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg?2)");
                btnPrawa.Attributes.Add("style", "BACKGROUND: url(../img/TabUnselect.jpg?2)");           
            }       
            // Without a session row the select parameter keeps whatever default the markup gives
            // it, and btnPrawa keeps its previous visibility.
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                sdsAkZatrudnienieZalaczniki.SelectParameters["P_ID_WNIOSKU"].DefaultValue = ((Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).ID_WNIOSKU.ToString();
                // The comparison is made after ToUpper, so both "t" and "T" hide btnPrawa and any
                // other value shows it.
                if (((Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"]).NIE_ZMIENIAJ_PRAW.ToUpper() == "T")
                {
                    btnPrawa.Visible = false;
                }
                else
                {
                    btnPrawa.Visible = true;
                }
            }
            // Runs on postbacks too, so the enabled state of btnDodajZalacznik always follows the
            // current session values rather than view state.
            UstawPrzyciski(); 
        }
        protected void btnDaneOgolne_Click(object sender, EventArgs e)
        {
            // Any AKCJA other than PRZEGLADAJ, including a missing one, sends ODSWIEZ; passing
            // true ends the current response at the redirect.
            if (Request["AKCJA"] == "PRZEGLADAJ")
            {
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=PRZEGLADAJ",true);
            }
            else
            {
                Response.Redirect("AdmZatrudnienieSzczegoly.aspx?AKCJA=ODSWIEZ", true);
            }

        }
        protected void btnPrawa_Click(object sender, EventArgs e)
        {
            // With no ZATRUDNIENIE_AKCJA in session the click does nothing and the page simply
            // posts back.
            if (Session["ZATRUDNIENIE_AKCJA"] != null)
            {
                Response.Redirect("AdmZatrudnieniePrawa.aspx?AKCJA=" + Session["ZATRUDNIENIE_AKCJA"].ToString(), true);
            }
        }  
        /// <summary>
        /// Starts from disabled and enables btnDodajZalacznik only when the row and action are both
        /// in session, the action is not PRZEGLADAJ, and STATUS_KOD is WPR, DO_KJ or DO_PRW; for
        /// example a row with status WPR but no action in session leaves the button disabled.
        /// </summary>
        private void UstawPrzyciski()
        {
            btnDodajZalacznik.Enabled = false;
            if (Session["ZATRUDNIENIE_ROW"] != null && Session["ZATRUDNIENIE_AKCJA"] != null && Session["ZATRUDNIENIE_AKCJA"].ToString() != "PRZEGLADAJ")
            {
                Zatrudnienie.ZatrudnienieRow r = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (!String.IsNullOrEmpty( r.STATUS_KOD))
                {
                    if (r.STATUS_KOD == "WPR" || r.STATUS_KOD == "DO_KJ" || r.STATUS_KOD == "DO_PRW")
                    {
                        btnDodajZalacznik.Enabled = true;
                    }
                }
            }
        }


        /// <summary>
        /// Setting ExceptionHandled keeps a failed select from raising the exception further, so
        /// the page still renders, with the message in lblError and the grid empty.
        /// </summary>
        protected void sdsAkZatrudnienieZalaczniki_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if ( e.Exception != null )
            {
                lblError.Text=KOLKaP.Class.Wspolne.FormatError("Błąd podczas pobierania załączników: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
        }
        protected void btnDodajZalacznik_Click(object sender, EventArgs e)
        {
            divDodajZalacznik.Style["display"] = "block";
            // Hidden while the upload panel is open; the Ok and Anuluj handlers show it again.
            btnDodajZalacznik.Visible = false;

        }
        protected void btnDodajZalacznikOk_Click(object sender, EventArgs e)
        {
            // The panel is closed and the add button restored afterwards even when DodajZalacznik
            // stopped early with a message in lblError.
            DodajZalacznik();

            divDodajZalacznik.Style["display"] = "none";
            btnDodajZalacznik.Visible = true;

        }
        protected void btnDodajZalacznikAnuluj_Click(object sender, EventArgs e)
        {

            divDodajZalacznik.Style["display"] = "none";
            btnDodajZalacznik.Visible = true;

        }

        /// <summary>
        /// Checks run in order, request identifier, file present, size limit, file read, name
        /// length, and the first failure writes lblError and returns before anything reaches the
        /// database.
        /// </summary>
        private void DodajZalacznik()
        {
            if (Session["ZATRUDNIENIE_ROW"] != null)
            {
                Zatrudnienie.ZatrudnienieRow r = (Zatrudnienie.ZatrudnienieRow)Session["ZATRUDNIENIE_ROW"];
                if (r.ID_WNIOSKU == Guid.Empty)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak identyfikatora wniosku podczas dodawania załącznika.");
                    return;
                }
                if (!fuKlucz.HasFile)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nie podano pliku.");
                    return;
                }
                // odczyt ograniczenie wielkości załacznika
                Int32 ogr_zalacznik = 0;
                // When OGR_ZALACZNIK is absent the limit stays 0, so the check below rejects every
                // file with a ContentLength above 0; a value that does not parse as Int32 stops
                // the upload with an error.
                if (System.Configuration.ConfigurationManager.AppSettings["OGR_ZALACZNIK"] != null)
                {
                    try
                    {
                        ogr_zalacznik = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["OGR_ZALACZNIK"].ToString());
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu ograniczenia wielkości załacznika: " + ex.ToString());
                        return;
                    }
                }
                // odczyt załącznika
                byte[] P_ZALACZNIK = null;
                String P_ZALACZNIK_NAZWA=null;
                try
                {
                    System.Web.HttpPostedFile hpf = fuKlucz.PostedFile;
                    P_ZALACZNIK_NAZWA = hpf.FileName;
                    Int32 ll = hpf.ContentLength;
                    // The limit is inclusive: with OGR_ZALACZNIK set to 1048576, a file of exactly
                    // 1048576 bytes passes and one of 1048577 bytes is rejected.
                    if (ll > ogr_zalacznik )
                    {
                        lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Plik może mieć maksymalnie " + ogr_zalacznik.ToString() + " bajtów");
                        return;
                    }
                    // Stream.Read may return fewer bytes than requested; ReadBytes reads on until
                    // the ContentLength bytes are in or the stream ends.
                    P_ZALACZNIK = new System.IO.BinaryReader(hpf.InputStream).ReadBytes(ll);

                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu pliku: " + ex.ToString());
                    return;
                }
                // Matches the 256-character size given to @P_ZALACZNIK_NAZWA below.
                if (P_ZALACZNIK_NAZWA.Length > 256)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nazwa pliku może mieć maksymalnie 256 znaków.");
                    return;
                }

                // zapiszemy załącznik
                SqlCommand cmd=new SqlCommand {
                    CommandText="dbo.AK_ZATRUDNIENIE_ZALACZNIKI_BATCH",
                    CommandType=CommandType.StoredProcedure,
                    Connection=new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = {
                       {"@P_ID_ZALACZNIKA",SqlDbType.UniqueIdentifier},
                       {"@P_ID_WNIOSKU",SqlDbType.UniqueIdentifier},
                       {"@P_ZALACZNIK",SqlDbType.VarBinary},
                       {"@P_ZALACZNIK_NAZWA",SqlDbType.VarChar,256},
                       {"@P_OPERACJA",SqlDbType.Char,6}
                    }
                };

                // The attachment identifier is created here on the client side, so each INSERT
                // gets a new key.
                cmd.Parameters["@P_ID_ZALACZNIKA"].Value = Guid.NewGuid();
                cmd.Parameters["@P_ID_WNIOSKU"].Value = r.ID_WNIOSKU;
                cmd.Parameters["@P_ZALACZNIK"].Value = P_ZALACZNIK;
                cmd.Parameters["@P_ZALACZNIK_NAZWA"].Value = P_ZALACZNIK_NAZWA;
                cmd.Parameters["@P_OPERACJA"].Value = "INSERT";
                String m = "";
                // An empty m after the call is taken as success; any text in it is shown as the
                // save error and the grid is not rebound.
                DataMod.Data.WykonajCommand(cmd, ref m);
                if (m != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas zapisu załacznika: " + m);
                    return;
                }
                // Rebinding runs the select again so the new attachment appears in the grid on
                // this same response.
                gvAkZatrudnienieZalaczniki.DataBind();
            }
        }
        /// <summary>
        /// Relies on the grid's DataKeys holding ZALACZNIK_NAZWA, USUN_ENABLED and ID_ZALACZNIKA
        /// for each row, since these are read by name here and in RowCommand.
        /// </summary>
        protected void gvAkZatrudnienieZalaczniki_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                if (e.Row.FindControl("ibUsunZalacznik") != null)
                {
                    String da =((System.Collections.IDictionary)gvAkZatrudnienieZalaczniki.DataKeys[e.Row.RowIndex].Values)["ZALACZNIK_NAZWA"].ToString();
                    String usunEnabled=((System.Collections.IDictionary)gvAkZatrudnienieZalaczniki.DataKeys[e.Row.RowIndex].Values)["USUN_ENABLED"].ToString();

                    ImageButton ib = ((ImageButton)e.Row.FindControl("ibUsunZalacznik"));
                    // confirm podczas usuwania
                    ib.Attributes.Add("OnClick", "javascript: return confirm('Usunąć załącznik: " + HttpUtility.JavaScriptStringEncode(da) + " ?');");
                    // indeks wiersza ustawimy w commandargument - za chwiele go odczytamy
                    ib.CommandArgument = e.Row.RowIndex.ToString();
                    // Only the exact string "1" enables deletion; any other value, such as "0" or
                    // an empty string, disables the button and shows the grey icon.
                    if (usunEnabled == "1")
                    {
                        ib.Enabled = true;
                        ib.ImageUrl = "~/img/usun.png";
                    }
                    else
                    {
                        ib.Enabled = false;
                        ib.ImageUrl = "~/img/usun_disabled.png";

                    }

                }

                if (e.Row.FindControl("ibPodgladZalacznik") != null)
                {
                    // indeks wiersza ustawimy w commandargument - za chwiele go odczytamy
                    ((ImageButton)e.Row.FindControl("ibPodgladZalacznik")).CommandArgument = e.Row.RowIndex.ToString();
                }
            }
        }
        /// <summary>
        /// Both commands validate and convert CommandArgument the same way, then take ID_ZALACZNIKA
        /// from the DataKeys entry at that index, so the identifier comes from the server-side keys
        /// and not from the posted value.
        /// </summary>
        protected void gvAkZatrudnienieZalaczniki_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "USUN")
            {
                // usuwanie wiersza
                // w CommandArgument mamy nr wiersza - indeks w tablicy DataKeys
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak CommandArgument podczas usuwania załącznika.");
                    return;
                }
                int indeks = -1;
                try
                {
                    indeks = Convert.ToInt32(e.CommandArgument);

                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas konwersji numeru wiersza wczasie usuwania załacznika: " + ex.Message.ToString());
                    return;
                }
                // Deletion sends only the attachment identifier and the DELETE operation to the
                // same procedure that handles INSERT.
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "dbo.AK_ZATRUDNIENIE_ZALACZNIKI_BATCH",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = {
                       {"@P_ID_ZALACZNIKA",SqlDbType.UniqueIdentifier},                   
                       {"@P_OPERACJA",SqlDbType.Char,6}
                    }
                };

                cmd.Parameters["@P_ID_ZALACZNIKA"].Value = ((System.Collections.IDictionary)gvAkZatrudnienieZalaczniki.DataKeys[indeks].Values)["ID_ZALACZNIKA"];
                cmd.Parameters["@P_OPERACJA"].Value = "DELETE";

                String m = "";
                DataMod.Data.WykonajCommand(cmd, ref m);
                if (m != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas usuwania załacznika: " + m);
                    return;
                }

                // Rebinding removes the deleted row from the grid immediately; the return keeps
                // PODGLAD handling from running.
                gvAkZatrudnienieZalaczniki.DataBind();
                return;
            }

            if (e.CommandName == "PODGLAD")
            {
                if (e.CommandArgument == null || e.CommandArgument.ToString().Trim() == "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak CommandArgument podczas podglądu załącznika.");
                    return;
                }
                int indeks = -1;
                try
                {
                    indeks = Convert.ToInt32(e.CommandArgument);

                }
                catch (Exception ex)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas konwersji numeru wiersza wczasie podglądu załacznika: " + ex.Message.ToString());
                    return;
                }

                // The columns are declared up front so the fetched row lands in a byte array
                // column and a string column that the checks below can test by type.
                DataTable dt = new  DataTable();
                DataColumn dc1=new DataColumn("ZALACZNIK",typeof(Byte[]));
                DataColumn dc2=new DataColumn("ZALACZNIK_NAZWA",typeof(String));
                dt.Columns.Add(dc1);
                dt.Columns.Add(dc2);
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "dbo.AK_ZATRUDNIENIE_ZALACZNIK_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = {
                       {"@P_ID_ZALACZNIKA",SqlDbType.UniqueIdentifier}
                    }
                };

                cmd.Parameters["@P_ID_ZALACZNIKA"].Value = ((System.Collections.IDictionary)gvAkZatrudnienieZalaczniki.DataKeys[indeks].Values)["ID_ZALACZNIKA"];

                String m = "";
                DataMod.Data.GetTable(cmd, dt, ref m);
                if (m != "")
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błąd podczas odczytu załacznika: " + m);
                    return;
                }
                // The checks distinguish no row returned, a row whose ZALACZNIK is null, and a
                // value of some other type, each with its own message.
                if (dt.Rows.Count <= 0)
                {
                     lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Nie pobrano załącznika");
                    return;
                }
                if (dt.Rows[0]["ZALACZNIK"] == null || dt.Rows[0]["ZALACZNIK"] == DBNull.Value)
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Brak załącznika");
                    return;
                }
                if (!(dt.Rows[0]["ZALACZNIK"] is Byte[]))
                {
                    lblError.Text = GardaRia.KOLKaP.Class.Wspolne.FormatError("Błędny załącznik");
                    return;
                }
                Byte[] zb = (Byte[])dt.Rows[0]["ZALACZNIK"];
                // Goes into Content-Disposition as given, so the browser offers the stored name as
                // the download file name.
                String nazwa=dt.Rows[0]["ZALACZNIK_NAZWA"].ToString();
                //generowanie odpowiedzi z załącznikiem
                Response.ClearContent();
                // Clearing both the content and the headers removes anything the page had already
                // buffered, so the response carries only the file.
                Response.ClearHeaders();
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwa);
                Response.AppendHeader("Content-Length", zb.Length.ToString());
                Response.ContentType = "application/octet-stream";
                Response.BinaryWrite(zb);
                // Ends the request right after the bytes, so no page markup is appended to the
                // downloaded file.
                Response.End();
            }


        }
    }
}
