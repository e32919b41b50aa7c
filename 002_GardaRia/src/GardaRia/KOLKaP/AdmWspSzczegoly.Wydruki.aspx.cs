/*
 * Serves two PDF downloads from this page: a document-template printout chosen by a link button,
 * and a contract-change annex. Both handlers start from the record kept in session under WSP_ROW.
 * Both branch on whether the ZENDERIO_URL app setting exists. When it does, parameters are
 * serialised to XML and sent to a remote service that returns the PDF as base64. Without it, only
 * the template print works: it fills a typed data set from stored procedures and exports a report
 * to PDF in memory. A produced PDF replaces the page output as an attachment, while failures
 * report into lblError or the response and send no file.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient ;
using System.IO;
using SYNORIX.Klient.WebService;
using System.Configuration;
using GardaRia;
using GardaRia.DataMod;
using GardaRia.KOLKaP;
using GardaRia.KOLKaP.Class;
using GalleLio.KOLKaP.Slowniki.Forms;

namespace GardaRia.KOLKaP 
{
    public partial class AdmWspSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Template-print handler shared by link buttons whose ID carries the template GUID after
        /// its first two characters. It produces a byte buffer by one of two paths, then streams
        /// that buffer as a download.
        /// </summary>
        private void Lb_Click(Object sender, EventArgs e)
        {
            // Both paths need the contract id from this row, so without it the click stops with an
            // error written straight into the response.
            if (Session["WSP_ROW"] == null)
            {
                Response.Write(Wspolne.FormatJQueryError("Brak WSP_ROW"));
                return; 
            }

            Class.Wspolpraca.WspolpracaRow wsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]; 
            // A sender that is not a LinkButton is ignored with no message.
            if ((sender != null) && (sender is LinkButton))
            {
                LinkButton linkButton = (LinkButton)sender;
                // Stays null whenever no PDF was produced, and the send step below is skipped in
                // that case.
                byte[] buffer = null;
                try
                {
                    // The length check only rejects short IDs. A long ID whose tail is not a GUID
                    // still gets through and fails later in new Guid, inside one of the catch
                    // blocks.
                    if ((linkButton.ID == null) || (linkButton.ID.ToString() == "") || (linkButton.ID.Length < 10))
                    {
                        Response.Write(Wspolne.FormatJQueryError("Nie przekazano ID_WZORU"));
                        return;
                    }
                    // Drops the first two characters. For example, an ID of two letters followed
                    // by a 36-character GUID leaves just that GUID text.
                    string sID_WZORU = linkButton.ID.Substring(2);

                    // The presence of the ZENDERIO_URL setting alone decides the path: the remote
                    // document service when it is set, the local database data and report when it
                    // is not.
                    if (ConfigurationManager.AppSettings["ZENDERIO_URL"] != null)
                    {
                        string xml;
                        try
                        {
                           // An invalid GUID tail or a serialisation failure lands in the catch
                           // right below, with its own message.
                           brineBex.WzorDokumentuParametry par = new brineBex.WzorDokumentuParametry();
                            par.IdUmowy = wsp.ID_UMOWY_NEW;
                            par.IdWzoru = new Guid(sID_WZORU);
                            par.ZamianaSpacjiIPolskichZnakow = true;
                            xml = Uzytki.ObiektDoXml(typeof(brineBex.WzorDokumentuParametry), par);
                        }
                        catch (Exception err)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + err.Message.ToString());
                            return;
                        }
                        string PDF;
                        try
                        {
                            // Asks the remote service for the WzorDokumentuPdf output, passing the
                            // XML and "www". The service returns the PDF as a base64 string.
                            PDF = brineBex.Pobierz.PobierzPdfWs(xml, "WzorDokumentuPdf", "www");
                        }
                        catch (Exception err)
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + err.Message.ToString());
                            return;
                        }
                        // A null or blank reply leaves buffer null, so the click ends with no file
                        // and no message.
                        if (PDF != null && PDF.Trim()!="")
                        {
                            try
                            {
                                // Throws FormatException if the reply is not valid base64, which
                                // the catch reports as a read error.
                                buffer = Convert.FromBase64String(PDF);
                            }
                            catch (Exception err)
                            {
                                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pdf: " + err.Message.ToString());
                                return;
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            string errMes = "";

                            // The four commands all run on the page's conn. Each one gets a
                            // return-value parameter first, and its input parameters are filled in
                            // below.
                            SqlCommand sc1 = new System.Data.SqlClient.SqlCommand();
                            sc1.CommandText = "dbo.[RAP_WZOR_DOKUMENTU]";
                            sc1.CommandType = System.Data.CommandType.StoredProcedure;
                            sc1.Connection = conn;
                            sc1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));

                            SqlCommand sc2 = new System.Data.SqlClient.SqlCommand();
                            sc2.CommandText = "dbo.[RAP_DOKUMENT_WWW]";
                            sc2.CommandType = System.Data.CommandType.StoredProcedure;
                            sc2.Connection = conn;
                            sc2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                            sc2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16));

                            SqlCommand sc3 = new System.Data.SqlClient.SqlCommand();
                            sc3.CommandText  =  "dbo.[RAP_DOKUMENT_UMOWA]";
                            sc3.CommandType  =  System.Data.CommandType.StoredProcedure;
                            sc3.Connection   =  conn;
                            sc3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE",System.Data.SqlDbType.Int,4,System.Data.ParameterDirection.ReturnValue,false,((byte)(0)), ((byte)(0)),"",System.Data.DataRowVersion.Current,null));
                            sc3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY",System.Data.SqlDbType.UniqueIdentifier,16));
                            sc3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WNIOSKU", System.Data.SqlDbType.UniqueIdentifier, 16));

                            SqlCommand sc4 = new System.Data.SqlClient.SqlCommand();
                            sc4.CommandText = "dbo.[S_WZOROW_DOKUMENTOW_KONFIG_LIST]";
                            sc4.CommandType = System.Data.CommandType.StoredProcedure;
                            sc4.Connection = conn;
                            sc4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                            sc4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_TYPU", System.Data.SqlDbType.UniqueIdentifier, 16));
                            sc4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WZORU", System.Data.SqlDbType.UniqueIdentifier, 16));

                            // sc1's template parameter is added here, after all four commands are
                            // built, and is filled at once together with the others.
                            sc1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_WZORU", System.Data.SqlDbType.UniqueIdentifier, 16));
                            sc1.Parameters["@P_ID_WZORU"].Value = new Guid(sID_WZORU);
                            // Unboxing throws when ID_FIRMY is missing from session. The catch
                            // further down then reports it as a report error.
                            sc2.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"]; 
                            sc4.Parameters["@P_ID_WZORU"].Value = new Guid(sID_WZORU);
                            // An empty new-contract id is sent as DBNull, and the application id
                            // is always DBNull. The branch below runs sc3 only in the non-empty
                            // case.
                            if (wsp.ID_UMOWY_NEW != Guid.Empty)
                            {
                                sc3.Parameters["@P_ID_UMOWY"].Value = wsp.ID_UMOWY_NEW;
                            }
                            else
                            {
                                sc3.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                            }
                            sc3.Parameters["@P_ID_WNIOSKU"].Value = DBNull.Value;
                        
                            // Every table is cleared, so it holds only the rows returned by the
                            // calls below.
                            DsWzoryDokumentow dsWzorow = new DsWzoryDokumentow();
                            dsWzorow.RAP_WZOR_DOKUMENTU_SEKCJE.Rows.Clear();
                            dsWzorow.RAP_DOKMENT_WWW.Rows.Clear();
                            dsWzorow.RAP_DOKUMENT_UMOWA.Rows.Clear();
                            dsWzorow.S_WZOROW_DOKUMENTOW_KONFIG_LIST.Rows.Clear();
                            sc1.Connection = conn;
                            sc2.Connection = conn;
                            // Each GetTable reports failure through errMes. The variable is reused
                            // across the calls, which works because every check returns as soon as
                            // the text is non-empty.
                            errMes = "";
                            Data.GetTable(sc1, dsWzorow.RAP_WZOR_DOKUMENTU_SEKCJE, ref errMes);
                            if (errMes != "")
                            {
                                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + errMes));
                                return;
                            }
                            // Only one document-data source is loaded: contract data when a new
                            // contract id exists, otherwise the firm's data by ID_FIRMY. The other
                            // table stays empty for the report.
                            if (wsp.ID_UMOWY_NEW != Guid.Empty)
                            {
                                Data.GetTable(sc3, dsWzorow.RAP_DOKUMENT_UMOWA, ref errMes);
                                if (errMes != "")
                                {
                                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKUMENT_UMOWA): " + errMes));
                                    return;
                                }
                            }
                            else
                            {
                                Data.GetTable(sc2, dsWzorow.RAP_DOKMENT_WWW, ref errMes);
                                if (errMes != "")
                                {
                                    Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych (RAP_DOKMENT_WWW): " + errMes));
                                    return;
                                }
                            }
                            // Loads the configuration rows for the chosen template. A failure here
                            // also ends the request with the error written into the response.
                            Data.GetTable(sc4, dsWzorow.S_WZOROW_DOKUMENTOW_KONFIG_LIST, ref errMes);
                            if (errMes != "")
                            {
                                Response.Write(Wspolne.FormatError("Błąd podczas pobierania danych: " + errMes));
                                return;
                            }
                            {
                                // Receives the filled data set by ref together with the contract
                                // id, and runs before the report is bound to that data.
                                AdmZatrudnienieSzczegoly.UsunZnaczniki(ref dsWzorow, wsp.ID_UMOWY_NEW);
                            }
                            RptWzorDokumentu rptWzorDokumentu1 = new RptWzorDokumentu();
                            rptWzorDokumentu1.DataSource = dsWzorow;

                            MemoryStream ms = new MemoryStream();

                            // The report renders the whole PDF into the memory stream, and ToArray
                            // then copies those bytes out.
                            rptWzorDokumentu1.ExportToPdf(ms);

                            buffer = ms.ToArray(); // Ładujemy na jego podstawie tabelę bufora;
                        }
                        catch (Exception err)
                        {
                            // There is no return here, but buffer is still null, so the send step
                            // is skipped. Unlike the other messages, this one shows the full
                            // exception text, including its stack trace.
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia raportu: " + err.ToString());
                        }
                    }
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf wzoru dokumentu: " + err.Message.ToString());
                    return;
                }

                if (buffer != null)
                {
                    try
                    { 
                        Response.ClearContent(); // Czyścimy strumień wyjściowy
                        Response.ClearHeaders();
                    
                        // The download name is the link's visible text with .pdf appended.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=" + linkButton.Text + ".pdf");
                        Response.AppendHeader("Content-Length", buffer.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(buffer);
                        // Ends the response so that no page markup follows the PDF bytes.
                        Response.End();
                    }
                    catch (Exception err)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf wzoru dokumentu: " + err.Message.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Builds the contract-change annex PDF through the remote service only. With no ZENDERIO_URL
        /// setting or no session record, the click does nothing and shows no message.
        /// </summary>
        protected void btnAneksUOP_Click(Object sender, EventArgs e)
        {
            if ((ConfigurationManager.AppSettings["ZENDERIO_URL"] != null) && (Session["WSP_ROW"] != null))
            { 
                GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow wsp = (GardaRia.KOLKaP.Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]; 
                // The annex needs the new contract id, because it is both compared with the
                // previous contract and sent to the service.
                if (wsp.ID_UMOWY_NEW == Guid.Empty)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak id nowej umowy");
                    return;
                }
                
                // Defaults apply when the options below are absent: no extra information, unit
                // shown in the header, an empty header text, and a change mask of 0.
                bool DodatkowaInformacja = false;
                bool JednostkaWNaglowku = true;
                string AneksNaglowek="";
                int? Typ = 0;
                try
                {
                    string errText = "";
                    String wartoscOpcji = ""; 
	                // The result of this read is not checked, and only an exact "T" turns the
	                // extra information on. errText is shared by all three reads and is never
	                // reset between them.
	                Data.OdczytajOpcje("ANEKS_DODATKOWA_INFORMACJA", ref errText, ref wartoscOpcji); 
	                if ((wartoscOpcji != null) && (wartoscOpcji == "T"))
	                {
	                    DodatkowaInformacja = true;
	                }

                    String wartoscJednostki = ""; 
	                Data.OdczytajOpcje("ANEKS_JEDNOSTKA_W_NAGLOWKU", ref errText, ref wartoscJednostki); 
	                // A blank value keeps the default of true. Any non-blank value other than "T"
	                // turns the unit off.
	                if (!String.IsNullOrWhiteSpace(wartoscJednostki))
	                {
	                    JednostkaWNaglowku = (wartoscJednostki == "T");
	                }

                    // Of the three option reads, only a failure to read the header stops the
                    // annex.
                    if (!Data.OdczytajOpcje("ANEKS_NAGLOWEK", ref errText, ref AneksNaglowek)) 
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd odc zytu nagłówka aneksu: " + errText);
                        return; 
                    }

                    // UMOWY_ZMIANY receives the previous contract (ID_UMOWY) and the new one
                    // (ID_UMOWY_NEW). It answers with six one-character output flags, one for each
                    // kind of change.
                    SqlCommand sCommand = new SqlCommand();
                    sCommand.CommandText = "dbo.[UMOWY_ZMIANY]";
                    sCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    sCommand.Connection = conn;
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY_POPRZEDNIEJ", System.Data.SqlDbType.UniqueIdentifier, 16));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16));

                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_PLACA", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_STANOWISKO", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ETAT", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_MIEJSCE_WYKONYWANIA", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_POCHODNE_PLACY", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    sCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_OKRES", System.Data.SqlDbType.VarChar, 1, System.Data.ParameterDirection.Output, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                    
                    sCommand.Parameters["@P_ID_UMOWY_POPRZEDNIEJ"].Value = wsp.ID_UMOWY; 
                    sCommand.Parameters["@P_ID_UMOWY"].Value = wsp.ID_UMOWY_NEW;
                    // WykonajCommand reports failure through errText, and a non-empty value ends
                    // the click with the error written into the response.
                    Data.WykonajCommand(sCommand, ref errText);
                    if (errText != "")
                    {
                        Response.Write(Wspolne.FormatError("Błąd podczas pobierania zmienionych danych: " + errText));
                        return;
                    }
                    // A flag left as DBNull turns into "" here, so it counts the same as any other
                    // value that is not "T".
                    string strPLACA = sCommand.Parameters["@P_PLACA"].Value.ToString();
                    string strETAT = sCommand.Parameters["@P_ETAT"].Value.ToString();
                    string strSTANOWISKO = sCommand.Parameters["@P_STANOWISKO"].Value.ToString();
                    string strMIEJSCE_WYKONYWANIA = sCommand.Parameters["@P_MIEJSCE_WYKONYWANIA"].Value.ToString();
                    string strPOCHODNE_PLACY = sCommand.Parameters["@P_POCHODNE_PLACY"].Value.ToString();
                    string strOKRES = sCommand.Parameters["@P_OKRES"].Value.ToString();

                    // Each "T" flag adds its own bit to Typ: pay 1, position 2, working time 4,
                    // place of work 8, period 16, pay components 32. For example, a change of pay
                    // and position gives 1 + 2 = 3, and all six flags give 63.
                    if (strSTANOWISKO=="T")
                    {
                        Typ += 2;
                    }
                    if (strPLACA == "T")
                    {
                        Typ     += 1;
                    }
                    if (strETAT == "T")
                    {
                        Typ     += 4;
                    }
                    if (strMIEJSCE_WYKONYWANIA == "T")
                    {
                        Typ     += 8;
                    }
                    if (strPOCHODNE_PLACY == "T")
                    {
                        Typ     += 32;
                    }
                    if (strOKRES == "T")
                    {
                        Typ     += 16;
                    }
                    
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas ustalania parametrów wydruku: " + err.Message);
                    return; 
                }

            

                string xml;
                try
                {
                    brineBex.ZmianaWarunkowParametry par = new brineBex.ZmianaWarunkowParametry();
                    par.IdUmowy = wsp.ID_UMOWY_NEW; 
                    par.IdZmiany = wsp.ID_ZMIANY;
                    // Typ starts at 0 and only ever has values added, so this cast never meets
                    // null.
                    par.Typ = (int)Typ;
                    par.JednostkaWNaglowku = JednostkaWNaglowku;
                    par.AneksNaglowek = AneksNaglowek;
                    par.DodatkowaInformacja = DodatkowaInformacja;
                    // Set to true on every annex request sent from this page.
                    par.OznaczJakoWydrukowana = true;
                    xml = Uzytki.ObiektDoXml(typeof(brineBex.ZmianaWarunkowParametry), par);
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia xml z parametrami: " + err.Message.ToString());
                    return;
                }
                string PDF;
                try
                {
                    // Asks the service for the ZmianaWarunkowPobierzPdf output, and the PDF comes
                    // back as base64 as in the template path.
                    PDF = brineBex.Pobierz.PobierzPdfWs(xml, "ZmianaWarunkowPobierzPdf", "www");
                }
                catch (Exception err)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas tworzenia pdf: " + err.Message.ToString());
                    return;
                }
                // A null or blank reply sends nothing and shows no message.
                if (PDF != null && PDF.Trim() != "")
                {
                    try
                    {
                        // Invalid base64 throws here, and the catch below reports it as a display
                        // error.
                        byte[] buffer = Convert.FromBase64String(PDF);

                        Response.ClearContent(); // Czyścimy strumień wyjściowy
                        Response.ClearHeaders();

                        // The file name is built from the employee's surname and first name taken
                        // from the session row.
                        Response.AppendHeader("Content-Disposition", "attachment;filename=ZmianaWarunkow_" + wsp.NAZWISKO + "_" + wsp.IMIE + ".pdf");
                        Response.AppendHeader("Content-Length", buffer.Length.ToString());
                        Response.ContentType = "application/pdf";
                        Response.BinaryWrite(buffer);
                        // Ending the response keeps the page's own markup from being appended to
                        // the PDF bytes.
                        Response.End();
                    }
                    catch (Exception err)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas wyswietlania pdf: " + err.Message.ToString());
                    }
                }
            }
        }



    }
}
