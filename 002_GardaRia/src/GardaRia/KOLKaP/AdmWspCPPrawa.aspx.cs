/*
 * Lets the user pick a permissions schema, applications and cost centres for the cooperation
 * record kept in the session under WSP_CP_ROW, and carries those choices between requests in
 * session lists. On the first request the schema dropdown, the applications grid and the cost
 * centre grid are filled in that order. Each grid is filled from its session list when one exists
 * and from a stored procedure otherwise. On a postback only the schema description script is
 * rebuilt and the grids keep their posted state, except that cb_CheckedChanged re-reads the cost
 * centres with a different filter and lays the saved ticks back over them. The return button
 * writes the schema choice and both grids back to the session and redirects to the details page.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace GardaRia.KOLKaP
{
    /// <summary>
    /// The session keys WSP_CP_ROW, WSP_CP_APLIKACJE_PRAWA and WSP_CP_MPZ_PRAWA carry the state
    /// between this page and the rest of the flow, while the typed dataset lives for one request
    /// only.
    /// </summary>
    public class AdmWspCPPrawa : System.Web.UI.Page
    {
        /// <summary>
        /// Created afresh in OnInit on every request, so its tables are empty until an Odswiez or
        /// Przepisz method fills them. The three tables used here are
        /// STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, AK_ZMIANA_WARUNKOW_APLIKACJE_LIST and
        /// AK_ZMIANA_WARUNKOW_MPZ_LIST.
        /// </summary>
        protected DsWspolpraca dsWspolpraca;
        protected HtmlForm form1;
        protected HtmlGenericControl textAreaPopUp;
        protected Button btnPowrot;
        protected Button Button1;
        protected Button btnZatwierdz;
        protected Label lblError;
        protected DropDownList ddlSchematyUprawnien;
        protected Label Label2;
        /// <summary>
        /// Read back by position. Cell 0 holds the application id, shown as "&amp;nbsp;" when
        /// empty, and cell 3 holds the name. A cell's second child control may be the
        /// cePrawoAplikacja checkbox (PRAWO_NOWE) or the cePrawoAplikacjaStare checkbox
        /// (PRAWO_STARE).
        /// </summary>
        protected DataGrid dgAplikacje;
        protected Label Label1;
        /// <summary>
        /// Read back by position. Cell 0 holds the cost centre id, cell 3 the code and cell 4 the
        /// name. The checkboxes are cbPrawoJednostka, whose Enabled state is saved as well, and
        /// cbPrawoJednostkaStare.
        /// </summary>
        protected DataGrid dgJednostki;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string nothing can be read, so the page writes the no-session
            // message and stops before touching any control.
            if( Session["CONNECTION_STRING"] == null)
            {
                Response.Write( KOLKaP.Class.Wspolne.noSession );
                return;
            }

            // Grids and dropdown are filled only on the first request. Postbacks do not reload
            // them, so the ticks the user posted stay in the controls.
            if( !IsPostBack )
            {
                // The two buttons look like tabs: btnPowrot gets the unselected tab image and
                // Button1 the selected one, which marks this page as the current tab.
                btnPowrot.Attributes.Add( "style", "BACKGROUND: url(../img/TabUnselect.jpg)" );
                Button1.Attributes.Add( "style", "BACKGROUND: url(../img/TabSelect.jpg)" );

                // The order matters. OdswiezMpz calls JestZENDERIO, which reads the checkbox states out
                // of dgAplikacje, so the applications grid must be bound before the cost centres
                // are loaded.
                OdswiezSchematy();
                OdswiezAplikacje();
                OdswiezMpz( false );

                // In either browse mode both grids are handed to Wspolne.UstawGridDoPrzegladaj and
                // the schema dropdown is disabled. This happens after the data is bound.
                if( this.Request["AKCJA"] == "PRZEGLADAJ" || this.Request["AKCJA"] == "PRZEGLADAJ_PRAWA" )
                {
                    KOLKaP.Class.Wspolne.UstawGridDoPrzegladaj( dgAplikacje );
                    KOLKaP.Class.Wspolne.UstawGridDoPrzegladaj( dgJednostki );
                    ddlSchematyUprawnien.Enabled = false;
                }
            }
            else
            {
                // A startup script is emitted only for the response that registers it, so the
                // description script has to be rebuilt on every postback. The dropdown itself is
                // not touched here.
                OdswiezSchematyPostback();
            }
            // Added on every request, so the $.blockUI wait overlay covers the page while the
            // return click posts back and the redirect runs.
            btnPowrot.Attributes.Add("OnClick", "javascript:$.blockUI({ message: '<div style=\"heigth:20px;\">&nbsp;<div><span style=\"font-size:12pt;\"> Proszę czekać ...</span><br /><div style=\"heigth:20px;\">&nbsp;<div>' }); ");

        }

        protected override void OnInit(EventArgs e)
        {
            // Created before base.OnInit, so the dataset exists before any load or bind step of
            // the page uses it.
            this.dsWspolpraca = new DsWspolpraca();

            base.OnInit(e);
        }

        /// <summary>
        /// Fills the schema dropdown for the position ID_STANOWISKA_NEW and registers
        /// PokazOpisSchematu, which shows the selected schema's description in lblSchematOpis.
        /// Without WSP_CP_ROW nothing is read or bound. On a read error the message goes to
        /// lblError and neither the dropdown nor the script is set up.
        /// </summary>
        private void OdswiezSchematy()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection( HttpContext.Current.Session[ "CONNECTION_STRING" ].ToString() );

            cmd.Parameters.Add(new SqlParameter("@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier));
            cmd.Parameters.Add(new SqlParameter("@P_AKTYWNE", SqlDbType.Char, 1));

            // Only the schemas the procedure returns for @P_AKTYWNE = "T" are listed, so the
            // schema saved in the row can be missing from the list. The end of this method handles
            // that case.
            cmd.Parameters["@P_AKTYWNE"].Value = "T";

            if( Session[ "WSP_CP_ROW" ] != null )
            {
                KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspolpracaRow = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow) Session[ "WSP_CP_ROW" ];
                cmd.Parameters["@P_ID_STANOWISKA"].Value = wspolpracaRow.ID_STANOWISKA_NEW;

                string err = "";
                if( !DataMod.Data.GetTable( cmd, dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref err ) )
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas odczytu schematów uprawnień: " + err );
                    return;
                }

                // pokazywanie odpowiedniego opisu w zależności od schematu uprawnieñ (wybranego w ddlSchematyUprawnien)
                string s = "";
                // The script holds one if per schema id, and both sides are upper-cased before the
                // comparison. This first if clears the description when the empty-guid placeholder
                // is selected.
                s = s + " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + System.Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

                if( dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
                {
                    for( int i = 0; i < dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count; i++ )
                    {
                        ddlSchematyUprawnien.Items.Add( new ListItem( dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i][ "NAZWA" ].ToString(), dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i][ "ID_SCHEMATU" ].ToString() ) );

                        // The description is escaped for a single-quoted JavaScript string.
                        // Backslashes are doubled first, so the backslash added before each quote
                        // is not doubled again. Line feeds then become <br /> and carriage returns
                        // are dropped. For example, A'b followed by CR LF and c becomes A\'b<br
                        // />c.
                        s = s + " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i][ "ID_SCHEMATU" ].ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i][ "OPIS" ].ToString().Replace( "\\", "\\\\" ).Replace( "'", "\\'" ).Replace( "\n", "<br />" ).Replace( "\r", "" ) + "';} ";
                    }
                }
                            
                s = "<script type=\"text/javascript\"> function PokazOpisSchematu() {" + s + "}</script>";
                Type cstype = this.GetType();
                if( !ClientScript.IsStartupScriptRegistered( "PokazOpisSchematu" ) )
                {
                    ClientScript.RegisterStartupScript( cstype, "PokazOpisSchematu", s );
                }

                // The placeholder row with Guid.Empty is added after the script is built, so the
                // script's first if covers it. Its label asks the user to choose a schema.
                DsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow pustyWiersz = dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();
                pustyWiersz.ID_SCHEMATU = Guid.Empty;
                pustyWiersz.ID_STANOWISKA = wspolpracaRow.ID_STANOWISKA_NEW;
                pustyWiersz[ "NAZWA" ] = "-Wybierz schemat uprawnień-";
                dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow( pustyWiersz );
                ddlSchematyUprawnien.DataBind();

                // Rows.Count == 2 means the procedure returned exactly one schema besides the
                // placeholder. If no schema is saved yet and AKCJA is not PRZEGLADAJ, the first
                // item is selected and the saved-schema steps below are skipped.
                if( wspolpracaRow.ID_SCHEMATU == Guid.Empty && dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count == 2 && Request[ "AKCJA" ] != "PRZEGLADAJ" )
                {
                    ddlSchematyUprawnien.SelectedIndex = 0;
                    return;
                }

                // When the saved id is not among the listed items, a row with that id and
                // NAZWA_SCHEMATU is added and the dropdown is rebound. The current choice still
                // shows, and setting SelectedValue does not fail on an unknown value.
                if( DataMod.Data.DdlZawieraWartosc(ddlSchematyUprawnien, wspolpracaRow.ID_SCHEMATU ) )
                {
                    ddlSchematyUprawnien.SelectedValue = wspolpracaRow.ID_SCHEMATU.ToString();
                }
                else
                {
                    DsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow nowyWiersz = dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.NewSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow();
                    nowyWiersz.ID_SCHEMATU = wspolpracaRow.ID_SCHEMATU;
                    nowyWiersz.ID_STANOWISKA = wspolpracaRow.ID_STANOWISKA_NEW;
                    nowyWiersz[ "NAZWA" ] = wspolpracaRow.NAZWA_SCHEMATU;

                    dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.AddSTANOWISKA_SCHEMATY_UPRAWNIEN_LISTRow( nowyWiersz );
                    ddlSchematyUprawnien.DataBind();
                    ddlSchematyUprawnien.SelectedValue = wspolpracaRow.ID_SCHEMATU.ToString();
                }
            }
        }

        /// <summary>
        /// Postback counterpart of OdswiezSchematy. It re-reads the same list only to rebuild the
        /// PokazOpisSchematu script, and leaves the dropdown's items and selection as posted.
        /// Without WSP_CP_ROW, or on a read error, no script is registered for this response.
        /// </summary>
        private void OdswiezSchematyPostback()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection( HttpContext.Current.Session[ "CONNECTION_STRING" ].ToString() );

            cmd.Parameters.Add( new SqlParameter( "@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier ) );
            cmd.Parameters.Add( new SqlParameter( "@P_AKTYWNE", SqlDbType.Char, 1 ) );

            cmd.Parameters[ "@P_AKTYWNE" ].Value = "T";

            if( Session[ "WSP_CP_ROW" ] != null )
            {
                KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspolpracaRow = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session[ "WSP_CP_ROW" ];
                cmd.Parameters[ "@P_ID_STANOWISKA" ].Value = wspolpracaRow.ID_STANOWISKA_NEW;

                string err = "";
                if( !DataMod.Data.GetTable( cmd, dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref err ) )
                {
                    lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas odczytu schematów uprawnień: " + err );
                    return;
                }

                // pokazywanie odpowiedniego opisu w zależności od schematu uprawnieñ (wybranego w ddlSchematyUprawnien)
                string s = "";
                s = s + " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + System.Guid.Empty.ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='';} ";

                if( dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
                {
                    for( int i = 0; i < dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count; i++ )
                    {
                        // Uses the same escaping as OdswiezSchematy, so descriptions shown after a
                        // postback read the same as on the first request.
                        s = s + " if(document.getElementById('ddlSchematyUprawnien').value.toUpperCase() == '" + dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i][ "ID_SCHEMATU" ].ToString().ToUpper() + "' ){ document.getElementById('lblSchematOpis').innerHTML='" + dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows[i][ "OPIS" ].ToString().Replace( "\\", "\\\\" ).Replace( "'", "\\'" ).Replace( "\n", "<br />" ).Replace( "\r", "" ) + "';} ";
                    }
                }

                s = "<script language=JavaScript> function PokazOpisSchematu() {" + s + "}</script>";
                Type cstype = this.GetType();
                if( !ClientScript.IsStartupScriptRegistered( "PokazOpisSchematu" ) )
                {
                    ClientScript.RegisterStartupScript( cstype, "PokazOpisSchematu", s );
                }
            }
        }


        /// <summary>
        /// A session list takes priority over the database, so ticks saved when the user last left
        /// the page come back on return. Otherwise the procedure is called with the row's ID_ZMIANY
        /// and Session["ID_FIRMY"]. On a read error the method returns before DataBind and the grid
        /// stays unbound. Without WSP_CP_ROW the empty table is bound.
        /// </summary>
        private void OdswiezAplikacje()
        {
            if( Session[ "WSP_CP_ROW" ] != null )
            {
                KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspolpracaRow = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session[ "WSP_CP_ROW" ];

                if( Session[ "WSP_CP_APLIKACJE_PRAWA" ] != null )
                {
                    PrzepiszAplikacjeZSesji();
                }
                else
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_APLIKACJE_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = new SqlConnection( HttpContext.Current.Session[ "CONNECTION_STRING" ].ToString() ),
                        Parameters = {
                                         new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier),
                                         new SqlParameter("@P_ID_FIRMY",  SqlDbType.UniqueIdentifier)
                                     }
                    };

                    cmd.Parameters[ "@P_ID_ZMIANY" ].Value = wspolpracaRow.ID_ZMIANY;
                    cmd.Parameters[ "@P_ID_FIRMY" ].Value = Session[ "ID_FIRMY" ];

                    string err = "";
                    if( !DataMod.Data.GetTable( cmd, dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref err ) )
                    {
                        lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas odczytu aplikacji: " + err );
                        return;
                    }
                }
            }
            // The checkboxes this bind creates are what JestZENDERIO reads in the later OdswiezMpz
            // call.
            dgAplikacje.DataBind();
        }

        /// <summary>
        /// Like the applications, an existing session list beats the database, unless poZmianie is
        /// set. The list is always written back to the session after binding, so the session copy
        /// matches what the grid now shows.
        /// </summary>
        private void OdswiezMpz( bool poZmianie )
        {
            if( Session[ "WSP_CP_ROW" ] != null )
            {
                KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspolpracaRow = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session[ "WSP_CP_ROW" ];

                if( Session[ "WSP_CP_MPZ_PRAWA" ] != null && !poZmianie )
                {
                    PrzepiszJednostkiZSesji();
                }
                else
                {
                    // A fresh read happens on the first request when there is no session list, and
                    // always when poZmianie is set.
                    SqlCommand cmd = new SqlCommand();
                    cmd.CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_MPZ_LIST";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = new SqlConnection( HttpContext.Current.Session[ "CONNECTION_STRING" ].ToString() );
                    cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier));
                    cmd.Parameters.Add(new SqlParameter("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier));
                    cmd.Parameters.Add(new SqlParameter("@P_AKTYWNE", SqlDbType.Char,1));
                    cmd.Parameters.Add(new SqlParameter("@P_MPZ", SqlDbType.Char,1));
                    // @P_FUNKCJA carries the active function that
                    // WspolpracaCPRow.ZwrocAktywnaFunkcje returns for the row, in a 20-character
                    // char parameter.
                    cmd.Parameters.Add(new SqlParameter("@P_FUNKCJA", SqlDbType.Char,20));

                    // When the ZENDERIO application is checked, @P_MPZ is sent as NULL instead of "T".
                    // The procedure receives a different filter for the cost centres in that case.
                    if( JestZENDERIO() )
                    {
                        cmd.Parameters[ "@P_MPZ" ].Value = DBNull.Value;
                    }
                    else
                    {
                        cmd.Parameters[ "@P_MPZ" ].Value = "T";
                    }
                    cmd.Parameters["@P_ID_ZMIANY"].Value = wspolpracaRow.ID_ZMIANY;
                    cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    cmd.Parameters["@P_AKTYWNE"].Value = "T";

                    cmd.Parameters[ "@P_FUNKCJA" ].Value = KOLKaP.Class.Wspolpraca.WspolpracaCPRow.ZwrocAktywnaFunkcje( wspolpracaRow );
                                         
                    string err = "";
                    // On a read error the method returns before binding and before
                    // ZapiszJednostkiDoSesji, so the session list keeps its earlier content.
                    if( !DataMod.Data.GetTable(cmd,dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref err ) )
                    {
                        lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas odczytu jednostek: " + err );
                        return;
                    }

                    // After a change the ticks just saved to the session are laid back over the
                    // re-read list, so the choices made on the page are kept.
                    if( Session[ "WSP_CP_MPZ_PRAWA" ] != null && poZmianie )
                    {
                        KOLKaP.Class.ZmianaPraw.PrzywrocPrawaNowe( (ArrayList) Session[ "WSP_CP_MPZ_PRAWA" ], dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST );
                    }
                }
            }
            // Also runs when WSP_CP_ROW is missing, which binds whatever the table holds, normally
            // nothing.
            dgJednostki.DataBind();
            
            ZapiszJednostkiDoSesji();
            
        }

        /// <summary>
        /// This returns true only if the ZENDERIO row in dgAplikacje has its new-right checkbox
        /// cePrawoAplikacja ticked. When there is no such row, or the grid is empty, it returns
        /// false.
        /// </summary>
        private bool JestZENDERIO()
        {
            for( int i = 0; i < dgAplikacje.Items.Count; i++ )
            {
                // Header, footer and pager rows are skipped. Only item, alternating and selected
                // rows carry data.
                if( dgAplikacje.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.Item
                 || dgAplikacje.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                 || dgAplikacje.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem
                  )
                {
                    // A DataGrid shows an empty bound cell as "&nbsp;", so that text means there
                    // is no id in column 0.
                    if( dgAplikacje.Items[ i ].Cells[ 0 ].Text != "&nbsp;" && dgAplikacje.Items[ i ].Cells[ 0 ].Text.ToLower() == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0" ) // ZENDERIO
                    {
                        // Each control of a DataGridItem is a cell, and the checkbox is expected
                        // as the cell's second child. A cell with fewer children throws, and the
                        // empty catch moves on to the next cell.
                        for( int j = 0; j < dgAplikacje.Items[ i ].Controls.Count; j++ )
                        {
                            try
                            {
                                // Both the id and the exact type name must match. A control
                                // derived from CheckBox has a different type name and is passed
                                // over.
                                if( dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ].ID == "cePrawoAplikacja"
                                 && dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ].GetType().ToString() == "System.Web.UI.WebControls.CheckBox" )
                                {
                                    CheckBox cb = (CheckBox)dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ];
                                    if( cb.Checked )
                                    {
                                        return true;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Saves all three choices before the page is left. The schema id goes into the WSP_CP_ROW
        /// object only when the dropdown has a non-empty value, because new Guid("") throws. The
        /// placeholder's value parses to Guid.Empty. If parsing the value throws, the outer catch
        /// reports it and both grid saves are skipped.
        /// </summary>
        private void ZapiszDoSesji()
        {
            try
            {
                if( Session[ "WSP_CP_ROW" ] != null )
                {
                    KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspolpracaRow = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)Session[ "WSP_CP_ROW" ];

                    // schemat uprawnieñ
                    if( ddlSchematyUprawnien.SelectedValue != null && ddlSchematyUprawnien.SelectedValue != "" )
                    {
                        wspolpracaRow.ID_SCHEMATU = new Guid( ddlSchematyUprawnien.SelectedValue );
                    }
                }

                ZapiszAplikacjeDoSesji();
                ZapiszJednostkiDoSesji();
            }
            catch( Exception exc )
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas zapisu do sesji: " + exc.ToString() );
            }
        }

        /// <summary>
        /// Builds a new list from every data row of dgAplikacje and replaces
        /// Session["WSP_CP_APLIKACJE_PRAWA"] with it, keeping grid order. A row whose id cell is
        /// empty is still added, with only its checkbox states set. If an id does not parse as a
        /// Guid, the outer catch reports it and the session keeps its previous list.
        /// </summary>
        private void ZapiszAplikacjeDoSesji()
        {
            try
            {
                ArrayList aplikacjePrawa = new ArrayList();

                for( int i = 0; i < dgAplikacje.Items.Count; i++ )
                {
                    if( dgAplikacje.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.Item
                     || dgAplikacje.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                     || dgAplikacje.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem
                      )
                    {
                        KOLKaP.Class.ZmianaPraw.AplikacjePrawaRow aplRow = new KOLKaP.Class.ZmianaPraw.AplikacjePrawaRow();

                        if( dgAplikacje.Items[ i ].Cells[ 0 ].Text != "&nbsp;" )
                        {
                            aplRow.ID_APLIKACJI = new Guid( dgAplikacje.Items[ i ].Cells[ 0 ].Text.ToString() );
                            aplRow.NAZWA = dgAplikacje.Items[ i ].Cells[ 3 ].Text;
                        }

                        for( int j = 0; j < dgAplikacje.Items[ i ].Controls.Count; j++ )
                        {
                            try
                            {
                                // Cells are probed the same way as in JestZENDERIO. The inner
                                // empty catch skips cells that have no second child.
                                if( dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ].GetType().ToString() == "System.Web.UI.WebControls.CheckBox" )
                                {
                                    if( dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ].ID == "cePrawoAplikacja" )
                                    {
                                        CheckBox cb = (CheckBox)dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ];
                                        aplRow.PRAWO_NOWE = cb.Checked;
                                    }
                                    else if( dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ].ID == "cePrawoAplikacjaStare" )
                                    {
                                        CheckBox cb = (CheckBox)dgAplikacje.Items[ i ].Controls[ j ].Controls[ 1 ];
                                        aplRow.PRAWO_STARE = cb.Checked;
                                    }
                                }
                            }
                            catch { }
                        }
                        aplikacjePrawa.Add( aplRow );
                    }            
                }
                Session[ "WSP_CP_APLIKACJE_PRAWA" ] = aplikacjePrawa;
            }
            catch( Exception exc )
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas zapisu aplikacji do sesji: " + exc.ToString() );
            }
        }

        /// <summary>
        /// Works like ZapiszAplikacjeDoSesji but for the cost centres. It also stores
        /// cbPrawoJednostka.Enabled, which PrzepiszJednostkiZSesji later puts into
        /// PRAWO_NOWE_ENABLED. It runs after every bind in OdswiezMpz and before the re-read in
        /// cb_CheckedChanged.
        /// </summary>
        private void ZapiszJednostkiDoSesji()
        {
            try
            {
                ArrayList jednostkiPrawa = new ArrayList();

                for( int i = 0; i < dgJednostki.Items.Count; i++ )
                {
                    if( dgJednostki.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.Item
                     || dgJednostki.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem
                     || dgJednostki.Items[ i ].ItemType == System.Web.UI.WebControls.ListItemType.SelectedItem
                      )
                    {
                        KOLKaP.Class.ZmianaPraw.JednostkiPrawaRow jRow = new KOLKaP.Class.ZmianaPraw.JednostkiPrawaRow();

                        if( dgJednostki.Items[ i ].Cells[ 0 ].Text != "&nbsp;" )
                        {
                            jRow.ID_MPZ = new Guid( dgJednostki.Items[ i ].Cells[ 0 ].Text.ToString() );
                            jRow.KOD_MPZ = dgJednostki.Items[ i ].Cells[ 3 ].Text;
                            jRow.NAZWA = dgJednostki.Items[ i ].Cells[ 4 ].Text;
                        }

                        for( int j = 0; j < dgJednostki.Items[ i ].Controls.Count; j++ )
                        {
                            try
                            {
                                if( dgJednostki.Items[ i ].Controls[ j ].Controls[ 1 ].GetType().ToString() == "System.Web.UI.WebControls.CheckBox" )
                                {
                                    if( dgJednostki.Items[ i ].Controls[ j ].Controls[ 1 ].ID == "cbPrawoJednostka" )
                                    {
                                        CheckBox cb = (CheckBox)dgJednostki.Items[ i ].Controls[ j ].Controls[ 1 ];
                                        jRow.PRAWO_NOWE = cb.Checked;
                                        jRow.PRAWO_NOWE_ENABLED = cb.Enabled;
                                    }
                                    else if( dgJednostki.Items[ i ].Controls[ j ].Controls[ 1 ].ID == "cbPrawoJednostkaStare" )
                                    {
                                        CheckBox cb = (CheckBox)dgJednostki.Items[ i ].Controls[ j ].Controls[ 1 ];
                                        jRow.PRAWO_STARE = cb.Checked;
                                    }
                                }
                            }
                            catch { }
                        }
                        jednostkiPrawa.Add( jRow );
                    }            
                }
                Session[ "WSP_CP_MPZ_PRAWA" ] = jednostkiPrawa;
            }
            catch( Exception exc )
            {
                lblError.Text = KOLKaP.Class.Wspolne.FormatError( "Błąd podczas zapisu jednostek do sesji: " + exc.ToString() );
            }
            
        } 

        /// <summary>
        /// Rebuilds the applications table from the session list. The table is cleared first so
        /// rows are not doubled, then one row per saved entry is added in list order, copying id,
        /// name and both rights.
        /// </summary>
        private void PrzepiszAplikacjeZSesji()
        {
            if( Session[ "WSP_CP_APLIKACJE_PRAWA" ] != null )
            {
                ArrayList aplikacjePrawa = (ArrayList) Session[ "WSP_CP_APLIKACJE_PRAWA" ];

                dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Clear();
                for( int i = 0; i < aplikacjePrawa.Count; i++ )
                {
                    KOLKaP.Class.ZmianaPraw.AplikacjePrawaRow aplRow = (KOLKaP.Class.ZmianaPraw.AplikacjePrawaRow)aplikacjePrawa[ i ];
                    DsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow aplWiersz = dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.NewAK_ZMIANA_WARUNKOW_APLIKACJE_LISTRow();
                    aplWiersz.ID_APLIKACJI = aplRow.ID_APLIKACJI;
                    aplWiersz.NAZWA = aplRow.NAZWA;
                    aplWiersz.PRAWO_NOWE = aplRow.PRAWO_NOWE;
                    aplWiersz.PRAWO_STARE = aplRow.PRAWO_STARE;
                    dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Add( aplWiersz );
                }
            }
        }

        /// <summary>
        /// Does the same for the cost centres. A session entry keeps only one code, taken from grid
        /// cell 3, so that code goes into both KOD_FK and KOD_UZYJ.
        /// </summary>
        private void PrzepiszJednostkiZSesji()
        {
            if( Session[ "WSP_CP_MPZ_PRAWA" ] != null )
            {
                ArrayList jednostkiPrawa = (ArrayList) Session[ "WSP_CP_MPZ_PRAWA" ];

                dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Clear();
                for( int i = 0; i < jednostkiPrawa.Count; i++ )
                {
                    KOLKaP.Class.ZmianaPraw.JednostkiPrawaRow jRow = (KOLKaP.Class.ZmianaPraw.JednostkiPrawaRow)jednostkiPrawa[ i ];
                    DsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LISTRow jWiersz = dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.NewAK_ZMIANA_WARUNKOW_MPZ_LISTRow();
                    jWiersz.ID_MPZ = jRow.ID_MPZ;
                    jWiersz.KOD_FK = jRow.KOD_MPZ;
                    jWiersz.KOD_UZYJ = jRow.KOD_MPZ;
                    jWiersz.NAZWA = jRow.NAZWA;
                    jWiersz.PRAWO_NOWE = jRow.PRAWO_NOWE;
                    jWiersz.PRAWO_STARE = jRow.PRAWO_STARE;
                    jWiersz.PRAWO_NOWE_ENABLED = jRow.PRAWO_NOWE_ENABLED;
                    dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Add( jWiersz );

                }
            }
        }

        /// <summary>
        /// The session is written only while lblError is empty, so a page that showed a load or
        /// save error does not overwrite the saved lists with its grids. Only AKCJA=PRZEGLADAJ is
        /// passed on to the details page. Every other action, PRZEGLADAJ_PRAWA included, returns
        /// with AKCJA=ODSWIEZ. Passing true ends the response at once.
        /// </summary>
        protected void btnPowrot_Click(object sender, EventArgs e)
        {
            if( lblError.Text == "" )
            {
                ZapiszDoSesji();
            }

            if( Request[ "AKCJA" ] == "PRZEGLADAJ" )
            {
                Response.Redirect( "AdmWspCPSzczegoly.aspx?AKCJA=PRZEGLADAJ", true );
            }
            else
            {
                Response.Redirect( "AdmWspCPSzczegoly.aspx?AKCJA=ODSWIEZ", true );
            }
        }

        /// <summary>
        /// Only the checkbox in the ZENDERIO row posts back at once, because ticking it changes which
        /// cost centres OdswiezMpz asks for.
        /// </summary>
        protected void dgAplikacje_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if( Session[ "WSP_CP_ROW" ] != null )
            {
                KOLKaP.Class.Wspolpraca.WspolpracaCPRow wspolpracaRow = (KOLKaP.Class.Wspolpraca.WspolpracaCPRow)this.Session[ "WSP_CP_ROW" ];

                if( e.Item.ItemType == ListItemType.Item
                 || e.Item.ItemType == ListItemType.AlternatingItem
                 || e.Item.ItemType == ListItemType.SelectedItem
                  )
                {
                    // Each cell's second child is checked for a CheckBox. Cells with fewer
                    // children throw and are skipped by the empty catch. Rows other than data rows
                    // were already filtered out above.
                    for( int i = 0; i < e.Item.Controls.Count; i++ )
                    {
                        try
                        {
                            if( e.Item.Controls[ i ].Controls[ 1 ].GetType().ToString() == "System.Web.UI.WebControls.CheckBox" )
                            {
                                CheckBox cb = (CheckBox)e.Item.Controls[ i ].Controls[ 1 ];

                                // "&nbsp;" again stands for an empty id cell. The id text is
                                // lower-cased before it is compared with the ZENDERIO id.
                                if( e.Item.Cells[ 0 ].Text != "&nbsp;" && e.Item.Cells[ 0 ].Text.ToLower() == "ebab1a82-4be6-46e3-8e88-3cdc98892cd0" ) // ZENDERIO
                                {
                                    cb.AutoPostBack = true;
                                }
                            }
                        }
                        catch{}
                    }
                }
            }
        }

        /// <summary>
        /// The cost centre choices are saved first. OdswiezMpz is called with poZmianie set, so it
        /// re-queries the cost centres with the new filter and lays the saved choices back over
        /// them.
        /// </summary>
        public void cb_CheckedChanged(Object sender, EventArgs e)
        {
            // The ticks must be saved before OdswiezMpz(true) re-reads the table, or the re-read
            // would replace them. JestZENDERIO inside OdswiezMpz sees the checkbox state that was
            // just posted.
            ZapiszJednostkiDoSesji();
            OdswiezMpz(true);
        }

    }

}
