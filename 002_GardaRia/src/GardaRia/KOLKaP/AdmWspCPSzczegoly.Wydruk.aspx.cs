/*
 * Builds a PDF of a document template for the cooperation row kept in session and sends it to the
 * browser as a file download when a link button is clicked. The template id is taken from the
 * button's ID, minus its first two characters. If the ZENDERIO_URL app setting is present, the PDF
 * comes back as Base64 text from brineBex.Pobierz.PobierzPdfWs, which receives the parameters
 * serialized to XML. Otherwise four stored procedures fill a DsWzoryDokumentow dataset that
 * RptWzorDokumentu exports to PDF. Errors stop the handler and are shown through lblError or
 * Response.Write, and the PDF is written only when bytes were produced.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class.Wspolpraca;
using System.IO;
using GalleLio.KOLKaP.Slowniki.Forms;
using DevExpress.XtraPrinting;
using System.Configuration;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {

        private void Lb_Click(object sender, EventArgs e)
        {
            // The row has to be in session before the click; without it an error is written to the
            // response and nothing else runs.
            if (Session["WSP_CP_ROW"] == null)
            {
                Response.Write(Wspolne.FormatJQueryError("Brak WSP_CP_ROW"));
                return;
            }
            WspolpracaCPRow wsp_cp_row = (WspolpracaCPRow)Session["WSP_CP_ROW"];

            // Only LinkButton senders are handled; any other sender returns silently with no error
            // shown.
            if (sender == null)
                return;

            if (!(sender is LinkButton))
                return;

            LinkButton lb = (LinkButton)sender;
            byte[] documentContents = null;

            #region DOKUMENT
            #region przygotoanie danych
            try
            {
                // IDs shorter than 10 characters are rejected. Longer IDs are not checked further,
                // so if the text after the first two characters is not a GUID, new Guid throws and
                // a catch block reports it.
                if (lb.ID == null || lb.ID.ToString() == "" || lb.ID.Length<10)
                {
                    Response.Write(Wspolne.FormatJQueryError("Nie przekazano ID_WZORU"));
                    return;
                }
                // Example: an ID made of two prefix characters followed by 36 characters of GUID
                // text leaves just the GUID text here.
                string id_wzoru = lb.ID.Substring(2);


                // Only the presence of the setting is tested; its value is not read in this
                // method.
                if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                { 
                    string param, docSource;
                    try
                    { 
                        brineBex.WzorDokumentuParametry p = new brineBex.WzorDokumentuParametry();
                        p.IdUmowy = wsp_cp_row.ID_UMOWY_NEW;                   
                        p.IdWzoru = new Guid(id_wzoru);
                        p.ZamianaSpacjiIPolskichZnakow = true;

                        // The parameter object goes to the service as XML text; a serialization
                        // failure is shown in lblError and nothing is sent.
                        param = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(typeof(brineBex.WzorDokumentuParametry), p);
                    }
                    catch (Exception xmlEx)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + xmlEx.Message.ToString());
                        return;
                    }

                    try
                    {
                        // Both the XML parameters and the two string arguments are passed
                        // unchanged; a failing call is shown in lblError and the handler stops.
                        docSource = brineBex.Pobierz.PobierzPdfWs(param, "WzorDokumentuPdf", "www");
                    }
                    catch (Exception zenderioEx)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + zenderioEx.Message.ToString());
                        return;
                    }

                    // A null or blank reply leaves documentContents null, so no file is sent and
                    // no error is shown.
                    if (docSource != null && docSource.Trim() != "")
                    {
                        try
                        {
                            // The reply is decoded as Base64; invalid text is reported in lblError
                            // instead of being sent.
                            documentContents = System.Convert.FromBase64String(docSource);
                        }
                        catch (Exception base64Ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pdf: " + base64Ex.Message.ToString());
                            return;
                        }
                    }
                }
                else
                { 
                    try
                    {
                        string source = "";
                        // All four commands share the page's conn field and each one declares an
                        // integer return-value parameter.
                        SqlCommand sp_get_report_data_RAP_WZOR_DOKUMENTU = new SqlCommand();
                        sp_get_report_data_RAP_WZOR_DOKUMENTU.CommandText = "dbo.[RAP_WZOR_DOKUMENTU]";
                        sp_get_report_data_RAP_WZOR_DOKUMENTU.CommandType = CommandType.StoredProcedure;
                        sp_get_report_data_RAP_WZOR_DOKUMENTU.Connection = conn;
                        sp_get_report_data_RAP_WZOR_DOKUMENTU.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));

                        SqlCommand sp_get_report_data_RAP_DOKUMENT_WWW = new SqlCommand();
                        sp_get_report_data_RAP_DOKUMENT_WWW.CommandText = "dbo.[RAP_DOKUMENT_WWW]";
                        sp_get_report_data_RAP_DOKUMENT_WWW.CommandType = CommandType.StoredProcedure;
                        sp_get_report_data_RAP_DOKUMENT_WWW.Connection = conn;
                        sp_get_report_data_RAP_DOKUMENT_WWW.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                        sp_get_report_data_RAP_DOKUMENT_WWW.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));

                        SqlCommand sp_get_report_data_RAP_DOKUMENT_UMOWA = new SqlCommand();
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.CommandText = "dbo.[RAP_DOKUMENT_UMOWA]";
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.CommandType = CommandType.StoredProcedure;
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.Connection = conn;
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.Parameters.Add(new SqlParameter("@P_ID_UMOWY", SqlDbType.UniqueIdentifier, 16));
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.Parameters.Add(new SqlParameter("@P_ID_WNIOSKU", SqlDbType.UniqueIdentifier, 16));

                        SqlCommand sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST = new SqlCommand();
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.CommandText = "dbo.[S_WZOROW_DOKUMENTOW_KONFIG_LIST]";
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.CommandType = CommandType.StoredProcedure;
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.Connection = conn;
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.Parameters.Add(new SqlParameter("@P_ID_TYPU", SqlDbType.UniqueIdentifier, 16));
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.Parameters.Add(new SqlParameter("@P_ID_WZORU", SqlDbType.UniqueIdentifier, 16));

                        sp_get_report_data_RAP_WZOR_DOKUMENTU.Parameters.Add(new SqlParameter("@P_ID_WZORU", SqlDbType.UniqueIdentifier, 16));
                        sp_get_report_data_RAP_WZOR_DOKUMENTU.Parameters["@P_ID_WZORU"].Value = new Guid(id_wzoru);
                        // Session["ID_FIRMY"] is unboxed to Guid; if it is missing, the unboxing
                        // throws and the report catch below shows the error.
                        sp_get_report_data_RAP_DOKUMENT_WWW.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                        sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST.Parameters["@P_ID_WZORU"].Value = new Guid(id_wzoru);
                        // Guid.Empty means the row has no contract, so the procedure receives SQL
                        // NULL instead of an empty GUID.
                        if (wsp_cp_row.ID_UMOWY_NEW != Guid.Empty)
                            sp_get_report_data_RAP_DOKUMENT_UMOWA.Parameters["@P_ID_UMOWY"].Value = wsp_cp_row.ID_UMOWY_NEW;
                        else
                            sp_get_report_data_RAP_DOKUMENT_UMOWA.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                        // The application id is always sent as NULL from this page.
                        sp_get_report_data_RAP_DOKUMENT_UMOWA.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;

                        DsWzoryDokumentow ds_dx = new DsWzoryDokumentow();

                        ds_dx.RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Clear();
                        ds_dx.RAP_DOKMENT_WWW.Rows.Clear();
                        ds_dx.RAP_DOKUMENT_UMOWA.Rows.Clear();
                        ds_dx.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows.Clear();

                        sp_get_report_data_RAP_WZOR_DOKUMENTU.Connection = conn;
                        sp_get_report_data_RAP_DOKUMENT_WWW.Connection = conn;
                        source = "";
                        // GetTable reports failure by putting error text into source, and an empty
                        // string means success. Each failure here is written with FormatError
                        // rather than FormatJQueryError.
                        DataMod.Data.GetTable(sp_get_report_data_RAP_WZOR_DOKUMENTU, ds_dx.RAP_WZOR_DOKUMENTU_SEKCJE, ref source);
                        if (source != "")
                        {
                            Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + source));
                            return;
                        }

                        // Only one of the two header tables is filled: contract data when a
                        // contract id exists, otherwise company data keyed by ID_FIRMY from
                        // session.
                        if (wsp_cp_row.ID_UMOWY_NEW != Guid.Empty)
                        {
                            DataMod.Data.GetTable(sp_get_report_data_RAP_DOKUMENT_UMOWA, ds_dx.RAP_DOKUMENT_UMOWA, ref source);
                            if (source != "")
                            {
                                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKUMENT_UMOWA): " + source));
                                return;
                            }
                        }
                        else
                        {
                            DataMod.Data.GetTable(sp_get_report_data_RAP_DOKUMENT_WWW, ds_dx.RAP_DOKMENT_WWW, ref source);
                            if (source != "")
                            {
                                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKMENT_WWW): " + source));
                                return;
                            }
                        }

                        // source is still empty at this point, because every earlier failure has
                        // already returned.
                        DataMod.Data.GetTable(sp_get_report_data_S_WZOROW_DOKUMENTOW_KONFIG_LIST, ds_dx.S_WZOROW_DOKUMENTOW_KONFIG_LIST, ref source);
                        if (source != "")
                        {
                            Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + source));
                            return;
                        }

                        // Called after every table is filled and before the report is bound, so
                        // the report reads the dataset as this call leaves it.
                        AdmZatrudnienieSzczegoly.UsunZnaczniki(ref ds_dx, wsp_cp_row.ID_UMOWY_NEW);

                        RptWzorDokumentu wzor_dokumentu_rp = new RptWzorDokumentu();
                        wzor_dokumentu_rp.DataSource = ds_dx;

                        MemoryStream stream = new MemoryStream();
                        // The report renders into memory, and ToArray copies the written bytes
                        // into the array that is sent below.
                        wzor_dokumentu_rp.ExportToPdf(stream);
                        documentContents = stream.ToArray();
                    }
                    catch (Exception raportEx)
                    {
                        // Unlike the other catches this one does not return. It shows the full
                        // exception text, and documentContents stays null, so no file is sent.
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia raportu: " + raportEx.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures that escape the inner blocks, such as a template id that is not
                // a valid GUID.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf wzoru dokumentu: " + ex.Message.ToString());
                return;
            }
            #endregion
            #region wyswietlanie pdf
            // documentContents is null when the service returned nothing or report building
            // failed; in both cases the page renders normally.
            if (documentContents != null)
            {
                try
                {
                    // Clearing content and headers ensures the response carries only the PDF bytes
                    // and the headers set below.
                    Response.ClearContent();
                    Response.ClearHeaders();

                    // The download name is the button's text, e.g. text "Umowa" gives "Umowa.pdf".
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + lb.Text + ".pdf");
                    // Content-Length is the byte count of the PDF, e.g. a 48,000-byte array sends
                    // "48000".
                    Response.AppendHeader("Content-Length", documentContents.Length.ToString());
                    Response.ContentType = "application/pdf";

                    Response.BinaryWrite(documentContents);
                    // Ends the request right after the bytes, so no page markup is appended to the
                    // PDF.
                    Response.End();
                }
                catch (Exception ex)
                {
                    // A failure while writing the response is shown in lblError with only the
                    // exception message.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf wzoru dokumentu: " + ex.Message.ToString());
                }   
            }
            #endregion
            #endregion
        }
    }
}
