/*
 * Lists payroll lists for the session's company and signs the checked ones through a remote
 * document-signing web service. Page_Load sets the filter defaults from the previous month, the
 * user's functions and optional redirect parameters kept in session. The SqlDataSource fills the
 * grid, and its Selected handler shows the row count and enables signing for users who hold
 * function ZA. Signing takes two postbacks: btnPodpisz reveals the key upload and password panel,
 * then btnPodpiszOk calls Podpisz. Podpisz builds each selected list's XML, has PodpiszEDok sign
 * it and stores the signed text with a stored procedure, stopping at the first failure.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService;
using System.Text;
using GalleLio.KOLKaP.Slowniki.ClassEDok;

namespace GardaRia.KOLKaP
{
    public partial class ListyPlacLista : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in session the page writes only the no-session message
            // and stops, so no control gets a data source.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }
            // The grid's data source is re-pointed on every request, postbacks included, before
            // any bind runs.
            sdsListy.ConnectionString = Session["CONNECTION_STRING"].ToString();

            if (!IsPostBack)
            {
                // The client-side click handler shows a blocking "please wait" overlay while the
                // signing postback runs.
                btnPodpiszOk.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div>"
                            + "<span style=\"font-size:12pt;\"> Proszę czekać ...</span>"
                            + "<br />"
                            + "<span style=\"font-size:12pt;\"> Podpisywanie list w toku.</span>"
                            + "<div style=\"heigth:20px;\">&nbsp;<div>' }); ");

                // The units are loaded first, and then UstawStatus picks the status default from
                // the user's functions.
                OdswiezMPZ();
                UstawStatus();

                // The defaults are the previous month: in January, AddMonths(-1) gives the
                // previous year and month 12.
                tbRok.Text = DateTime.Now.AddMonths(-1).Year.ToString();
                ddlMiesiac.SelectedValue = DateTime.Now.AddMonths(-1).Month.ToString();

                // Redirect parameters override the defaults only where they are set: a zero year,
                // a zero month or a blank status leaves the earlier value.
                if (Session["PARAMETRY_PRZEKIEROWANIA"] != null)
                {
                    ParametryPrzekierowania ppd = (ParametryPrzekierowania)Session["PARAMETRY_PRZEKIEROWANIA"];
                    if (ppd.Rok > 0)
                    {
                        tbRok.Text = ppd.Rok.ToString();
                    }
                    if (ppd.Miesiac > 0)
                    {
                        ddlMiesiac.SelectedValue = ppd.Miesiac.ToString();
                    }
                    if (ppd.Status != null && ppd.Status.Trim() != "")
                    {
                        ddlStatus.SelectedValue = ppd.Status;
                        // Changing the status changes which date filters are visible, so
                        // visibility is recomputed here.
                        UstawVisibleFiltrow();
                    }
                }
            }
        }

        /// <summary>
        /// Picks the default status: ALL, then POD if the user has function KJ, then DO_POD if the
        /// user has ZA. ZA is tested last, so it wins when the user has both. A read error returns
        /// before the status or the filter visibility is set.
        /// </summary>
        private void UstawStatus()
        {
            string strBlad = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcje = DataMod.Data.OdswiezFunkcjeUzytkownika(ref strBlad);

            if (strBlad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania funkcji użytkownika:<br />" + strBlad);
                return;
            }

            ddlStatus.SelectedValue = "ALL";

            if (dtFunkcje != null && dtFunkcje.Rows.Count > 0)
            {
                if (dtFunkcje.Select("KOD = 'KJ'") != null && dtFunkcje.Select("KOD = 'KJ'").Length > 0)
                {
                    ddlStatus.SelectedValue = "POD";
                }
                if (dtFunkcje.Select("KOD = 'ZA'") != null && dtFunkcje.Select("KOD = 'ZA'").Length > 0)
                {
                    ddlStatus.SelectedValue = "DO_POD";
                }
            }

            UstawVisibleFiltrow();
        }

        /// <summary>
        /// Fills the unit drop-down from MpzFunkce for the company in session, with P_WSZYSTKIE set
        /// to 1. Session["ID_FIRMY"] must hold a Guid, or the cast throws.
        /// </summary>
        private void OdswiezMPZ()
        {
            string strBlad = "";
            SortedList slParametery = new SortedList();
            slParametery["P_ID_FIRMY"] = (Guid)Session["ID_FIRMY"];
            slParametery["P_WSZYSTKIE"] = 1;
            DataTable dtMPZ = new DataTable();
            if (!DataMod.Data.MpzFunkce(slParametery, dtMPZ, ref strBlad))
            {
                lblError.Text = Wspolne.FormatError(strBlad);
                return;
            }
            ddlJednostka.DataSource = dtMPZ;
            ddlJednostka.DataTextField = "NAZWA";
            ddlJednostka.DataValueField = "ID_MPZ";
            ddlJednostka.DataBind();
        }

        protected void btnOdswiez_Click(object sender, EventArgs e)
        {
            // Rebinding runs the data source's select again with the current filter values.
            gvListy.DataBind();
        }

        /// <summary>
        /// Runs after each grid select. A failed select shows the error and is marked handled, so
        /// the page still renders.
        /// </summary>
        protected void sdsListy_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            if (e.Exception != null)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania list płac: " + e.Exception.ToString());
                e.ExceptionHandled = true;
                return;
            }
            divLiczbaWierszy.Style["display"] = "block";
            // For example, 7 returned rows display " ( 7 )".
            lblLiczbaWierszy.Text = " ( " + e.AffectedRows.ToString() + " )";

            // The select-all and invert buttons appear only when there are rows to act on.
            if (e.AffectedRows > 0)
            {
                btnOdwrocZaznaczenie.Visible = true;
                btnZaznaczWszystko.Visible = true;
            }
            else
            {
                btnOdwrocZaznaczenie.Visible = false;
                btnZaznaczWszystko.Visible = false;
            }

            // This handler only ever enables the sign button, and only for a user with function ZA
            // and a non-empty result. It never disables it.
            string strBlad = "";
            DsWspolpraca.AK_FUNKCJE_UZYTKOWNIK_LISTDataTable dtFunkcje = DataMod.Data.OdswiezFunkcjeUzytkownika(ref strBlad);

            if (strBlad != "")
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas pobierania funkcji użytkownika: " + strBlad);
                return;
            }

            if (dtFunkcje != null && dtFunkcje.Rows.Count > 0)
            {
                if (dtFunkcje.Select("KOD = 'ZA'") != null && dtFunkcje.Select("KOD = 'ZA'").Length > 0)
                {
                    if (e.AffectedRows > 0)
                    {
                        btnPodpisz.Enabled = true;
                    }
                }
            }
        }

        protected bool ZaznaczEnabled(DataRowView drv)
        {
            // The row's ZAZNACZ_ENABLED column must convert to a bool; Convert.ToBoolean throws on
            // a DBNull value.
            return Convert.ToBoolean(drv["ZAZNACZ_ENABLED"]);
        }

        /// <summary>
        /// This is the first step of signing. It only validates the selection and reveals the key
        /// and password panel; the actual signing runs in btnPodpiszOk_Click.
        /// </summary>
        protected void btnPodpisz_Click(object sender, EventArgs e)
        {
            //czy jest cos zaznaczonego
            if (WybraneListy().Count <= 0)
            {
                lblError.Text = Wspolne.FormatError("Nie zaznaczono żadnej listy");
                return;
            }

            string strBlad = "";

            //pobranie opcji pokazywania pola hasla
            string strWartoscOpcj = "";
            if (!DataMod.Data.OdczytajOpcje("EDOK_LP_HASLO_POLE_POKAZ", ref strBlad, ref strWartoscOpcj))
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu parametru EDOK_LP_HASLO_POLE_POKAZ: " + strBlad);
                return;
            }
            // A blank option value counts as "T".
            if (String.IsNullOrWhiteSpace(strWartoscOpcj))
            {
                strWartoscOpcj = "T";
            }

            divPobierzKlucz.Style["display"] = "block";
            btnPodpisz.Visible = false;

            // The password field stays hidden only when a password is already in session and the
            // option is not T.
            if (Session["PASSWORD"] == null || strWartoscOpcj.ToUpper() == "T")
            {
                divHaslo.Style["display"] = "block";
            }
            else
            {
                divHaslo.Style["display"] = "none";
            }
        }

        protected void gvListy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // For each row's preview button, a client handler opens the print page in a new
            // window, passing the row key and PODPISANA=true only when the row's STATUS is POD.
            // The returned false cancels the postback.
            object objPodglad = e.Row.FindControl("btnPodglad");
            if (objPodglad != null && objPodglad is Button)
            {
                // STATUS is read from the grid's data keys by DataItemIndex, so it must be one of
                // the key fields.
                if (((IDictionary)gvListy.DataKeys[e.Row.DataItemIndex].Values)["STATUS"].ToString().ToUpper() == "POD")
                {
                    (objPodglad as Button).Attributes.Add("onClick", "window.open('ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + gvListy.DataKeys[e.Row.DataItemIndex].Value.ToString() + "&PODPISANA=true" + "',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=980,height=600,left=0,top=0');return false;");
                }
                else
                {
                    (objPodglad as Button).Attributes.Add("onClick", "window.open('ListyPlacPaskiWydruk2.aspx?ID_LISTY=" + gvListy.DataKeys[e.Row.DataItemIndex].Value.ToString() + "&PODPISANA=false" + "',null,'toolbar=1,scrollbars=1,location=0,statusbar=0,menubar=1,resizable=1,width=980,height=600,left=0,top=0');return false;");
                }
            }
        }

        /// <summary>
        /// Validates the selection, the key file, a case-insensitive .xml extension (for example
        /// "KEY.XML" passes) and the password, which is needed only when none is in session. It
        /// then signs and stores each selected list in turn.
        /// </summary>
        private void Podpisz()
        {
            //czy jest cos zaznaczonego
            List<string> lstIDListy = WybraneListy();
            if (lstIDListy.Count <= 0)
            {
                lblError.Text = Wspolne.FormatError("Nie zaznaczono żadnej listy");
                return;
            }

            //czy podano klucz
            if (!fuKlucz.HasFile)
            {
                lblError.Text = Wspolne.FormatError("Nie podano pliku z kluczem.");
                return;
            }
            //czy plik jest plikiem xml
            if (Path.GetExtension(fuKlucz.FileName).ToLower() != ".xml")
            {
                lblError.Text = Wspolne.FormatError("Podany plik nie jest plikiem xml.");
                return;
            }
            //czy podano haslo - jesli oczywiscie nie ma hasla w sesji
            if (Session["PASSWORD"] == null && tbHaslo.Text.Trim() == "")
            {
                lblError.Text = Wspolne.FormatError("Nie podano hasła (takie jak do poczty).");
                return;
            }

            //klucze
            string strKlucz = "";
            try
            {
                // The whole uploaded file is Base64-encoded unchanged, and that one encoded key is
                // sent with every list's signing call.
                HttpPostedFile f = fuKlucz.PostedFile;
                int iLen = f.ContentLength;
                byte[] bArray = new BinaryReader(f.InputStream).ReadBytes(iLen);
                UTF8Encoding uEnc = new UTF8Encoding();
                string strPlik = uEnc.GetString(bArray);
                strKlucz = Convert.ToBase64String(bArray);
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas formatowania podpisu:" + exc.ToString());
                return;
            }

            //komenda zapisu
            string strBlad = "";
            // One command serves all lists. The operation stays INSERT, and only the list id and
            // document parameters change on each pass.
            SqlCommand scmdZapis = new SqlCommand();
            scmdZapis.CommandText = "dbo.LISTY_PLAC_DOKUMENTY_BATCH";
            scmdZapis.CommandType = CommandType.StoredProcedure;
            scmdZapis.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());
            scmdZapis.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);
            scmdZapis.Parameters.Add("@P_ID_LISTY", SqlDbType.UniqueIdentifier);
            scmdZapis.Parameters.Add("@P_DOKUMENT", SqlDbType.NText);
            scmdZapis.Parameters["@P_OPERACJA"].Value = "INSERT";

            bool blBlad = false;
            int iPodpisane = 0;
            // The first failure in building, signing or saving stops the loop, and lists saved
            // earlier stay saved. For example, with 5 selected and the third failing to sign, 2
            // are stored and the message reports 2.
            for (int i = 0; i < lstIDListy.Count; i++)
            {
                ListaPlacPaskiDokumentXml lppd;
                try
                {
                    lppd = new ListaPlacPaskiDokumentXml(new Guid(lstIDListy[i]));
                }
                catch (Exception exc)
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas budowania dokumentu listy:<br />" + exc.ToString());
                    blBlad = true;
                    break;
                }

                // The list's XML text goes to PodpiszEDok by ref and comes back replaced with the
                // signed text.
                string lista = lppd.ListaPlac.InnerXml;

                //podpisz
                if (!PodpiszEDok(ref lista, strKlucz))
                {
                    blBlad = true;
                    break;
                }

                scmdZapis.Parameters["@P_ID_LISTY"].Value = lppd.IdListy;
                scmdZapis.Parameters["@P_DOKUMENT"].Value = lista;

                //zapisz
                strBlad = "";
                DataMod.Data.WykonajCommand(scmdZapis, ref strBlad);

                if (strBlad != "")
                {
                    lblError.Text = Wspolne.FormatError("Błąd podczas zapisu dokumentu listy:<br />" + strBlad);
                    blBlad = true;
                    break;
                }
                iPodpisane++;
            }

            if (!blBlad)
            {
                lblKomunikat.Text = Wspolne.FormatKomunikat("Wybrane listy płac zostały podpisane (" + iPodpisane.ToString() + ")");
            }
            else
            {
                lblKomunikat.Text = Wspolne.FormatKomunikat("Spośród wybranych list podpisano: " + iPodpisane.ToString());
            }

            // The grid is rebound so the stored lists show their new state.
            gvListy.DataBind();
        }

        /// <summary>
        /// Encodes the list XML as UTF-8 Base64 and wraps it with the key in a request object. It
        /// serializes that object to XML and calls the service's SignDocument with the session
        /// login and a password. The Base64 SignedDocument in the reply is decoded back into lista.
        /// Every failure sets lblError and returns false, leaving lista unchanged.
        /// </summary>
        private bool PodpiszEDok(ref string lista, string kluczBase64)
        {
            string lpb64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(lista));

            Method_SignDocument msd = new Method_SignDocument();
            msd.Document = lpb64;
            msd.Key = kluczBase64;

            eDokWS_Public da = new eDokWS_Public();

            string strBlad = "";
            string strUrl = "";
            string strUzytkownik = "";
            string strHaslo = "";

            // The service URL is read from the options on every call, once per signed list.
            DataMod.Data.OdczytajOpcje("EDOK_URL", ref strBlad, ref strUrl);
            if (strBlad != "")
            {
                lblError.Text = Wspolne.FormatError("Nie odczytano parametru EDOK_URL");
                return false;
            }
            //pobranie opcji pokazywania pola hasla
            string strWartoscOpcj = "";
            if (!DataMod.Data.OdczytajOpcje("EDOK_LP_HASLO_POLE_POKAZ", ref strBlad, ref strWartoscOpcj))
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas odczytu parametru EDOK_LP_HASLO_POLE_POKAZ: " + strBlad);
                return false;
            }
            if (String.IsNullOrWhiteSpace(strWartoscOpcj))
            {
                strWartoscOpcj = "T";
            }

            da.Url = strUrl;

            // The session password is used only when the option is N (case-insensitive). Otherwise
            // the typed password is sent.
            if (Session["PASSWORD"] != null && strWartoscOpcj.ToUpper() == "N")
            {
                strHaslo = Session["PASSWORD"].ToString();
            }
            else
            {
                strHaslo = tbHaslo.Text;
            }

            // The login must be present in session.
            strUzytkownik = Session["LOGIN"].ToString();

            string s = Uzytki.ObiektDoXmlWithEncoding(msd.GetType(), msd, Encoding.UTF8);
            string odp = "";
            string strBladXML = "";
            bool wykonano = false;
            try
            {
                wykonano = da.Execute(strUzytkownik, strHaslo, "SignDocument", s, out odp, out strBladXML);
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas wykonania metody SignDocument: " + exc.ToString());
                return false;
            }

            if (!wykonano)
            {
                // Null reply or error texts are shown as "null", so both parts always appear in
                // the message.
                lblError.Text = Wspolne.FormatError("Błąd podczas podpisywania: Błąd eDokumentów: " + Wspolne.IsNull(odp, "null").ToString() + "<br />" + Wspolne.IsNull(strBladXML, "null").ToString());
                return false;
            }

            Method_SignDocument_Result msdr = new Method_SignDocument_Result();
            try
            {
                msdr = (Method_SignDocument_Result)Uzytki.XmlDoObiekt(typeof(Method_SignDocument_Result), odp);
            }
            catch (Exception exc)
            {
                lblError.Text = Wspolne.FormatError("Błąd podczas konwersji wyniku SignDocument: " + exc.ToString());
                return false;
            }
            // The signed result is decoded the same way the input was encoded: Base64 first, then
            // UTF-8.
            byte[] b = Convert.FromBase64String(msdr.SignedDocument);
            string listaPodpisana = Encoding.UTF8.GetString(b);

            lista = listaPodpisana;

            return true;
        }

        /// <summary>
        /// Collects the keys of grid rows whose cbZaznacz box is checked, stripping any braces. For
        /// example, "{…}" becomes the bare GUID text. Only the rows in the grid's Rows collection
        /// are examined.
        /// </summary>
        private List<string> WybraneListy()
        {
            List<string> lstIDListy = new List<string>();
            for (int i = 0; i < gvListy.Rows.Count; i++)
            {
                object objWybrane = gvListy.Rows[i].FindControl("cbZaznacz");
                if (objWybrane != null && objWybrane is CheckBox && (objWybrane as CheckBox).Checked)
                {
                    lstIDListy.Add(gvListy.DataKeys[gvListy.Rows[i].DataItemIndex].Value.ToString().Replace("}", "").Replace("{",""));
                }
            }

            return lstIDListy;
        }

        protected void btnPodpiszOk_Click(object sender, EventArgs e)
        {
            // The panel is hidden and the sign button restored whatever the signing result was;
            // errors remain in lblError.
            Podpisz();
            divPobierzKlucz.Style["display"] = "none";
            btnPodpisz.Visible = true;
        }

        protected void btnPodpiszAnuluj_Click(object sender, EventArgs e)
        {
            divPobierzKlucz.Style["display"] = "none";
            btnPodpisz.Visible = true;
        }

        protected void btnZaznaczWszystko_Click(object sender, EventArgs e)
        {
            // Only enabled, unchecked boxes are ticked, so rows with a disabled checkbox never
            // join the selection.
            for (int i = 0; i < gvListy.Rows.Count; i++)
            {
                object objWybrane = gvListy.Rows[i].FindControl("cbZaznacz");
                if (objWybrane != null && objWybrane is CheckBox && !(objWybrane as CheckBox).Checked && (objWybrane as CheckBox).Enabled)
                {
                    (objWybrane as CheckBox).Checked = true;
                }
            }
        }

        protected void btnOdwrocZaznaczenie_Click(object sender, EventArgs e)
        {
            // The inversion skips disabled boxes, which keep their current state.
            for (int i = 0; i < gvListy.Rows.Count; i++)
            {
                object objWybrane = gvListy.Rows[i].FindControl("cbZaznacz");
                if (objWybrane != null && objWybrane is CheckBox && (objWybrane as CheckBox).Enabled)
                {
                    (objWybrane as CheckBox).Checked = !(objWybrane as CheckBox).Checked;
                }
            }
        }

        protected void ddlStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            UstawVisibleFiltrow();
        }

        /// <summary>
        /// The DO_POD status hides the month type, year and month filters. Every other status shows
        /// them.
        /// </summary>
        private void UstawVisibleFiltrow()
        {
            lblRodzajMiesiaca.Visible = ddlStatus.SelectedValue != "DO_POD";
            ddlRodzajMiesiaca.Visible = ddlStatus.SelectedValue != "DO_POD";
            lblRok.Visible = ddlStatus.SelectedValue != "DO_POD";
            tbRok.Visible = ddlStatus.SelectedValue != "DO_POD";
            lblMiesiac.Visible = ddlStatus.SelectedValue != "DO_POD";
            ddlMiesiac.Visible = ddlStatus.SelectedValue != "DO_POD";
        }
    }
}
