/*
 * These are server-side actions on a cooperation change request, written as methods of the page
 * class AdmWspSzczegoly. Each action fills the shared command cmdZmianaWarunkowBatch with the
 * company id from Session["ID_FIRMY"], the change id from the session row WSP_ROW and an operation
 * code, then runs it through Data.WykonajCommand. Every failure puts a formatted message into
 * lblError and makes the method return false; success returns true. Akceptuj and Podpisana first
 * save rights with ZapiszPrawa in their own transaction and commit it before the batch command
 * runs. Podpisana also pushes merged rights out through ZapiszPrawaDoSYNORIX before it changes the
 * status. AdresaciXml turns checked recipients into a semicolon list and XML for the acceptance
 * mail.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;
using System.Collections.Generic;
namespace GardaRia.KOLKaP
{
	public partial class AdmWspSzczegoly : System.Web.UI.Page
	{
        #region "Akceptuj"

        /// <summary>
        /// Akceptacja zmiany przez administratora
        /// </summary>
        private Boolean Akceptuj()
        {
            // The stage object in Session["WSP_ETAP"] decides the opinion source, the agreement id
            // and the mail recipients below. Without it the method stops here, before any
            // connection is opened.
            if (Session["WSP_ETAP"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak informacji o etapie ścieżki");
                return false;
            }

            // A dedicated connection and transaction cover only the ZapiszPrawa call. The empty
            // third argument is the status passed to it, whereas Podpisana passes "PODPISANY".
            SqlConnection connTransakcja = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            SqlTransaction trans = null;
            connTransakcja.Open();
            trans = connTransakcja.BeginTransaction();

            String strErrorMessage;

            try
            {
                // When ZapiszPrawa reports false, the transaction is rolled back so no partial
                // rights stay, and the connection is closed before returning.
                if (!ZapiszPrawa(connTransakcja, trans, ""))
                {
                    trans.Rollback();
                    connTransakcja.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw: " + ex.Message);
                return false;
            }
            // The rights are committed here, before the batch command is built. If a later step in
            // Akceptuj fails, the saved rights stay in the database even though the method returns
            // false.
            trans.Commit();
            connTransakcja.Close();


            try
            {
                // The session values are cast directly. A missing or wrongly typed entry throws,
                // and the outer catch turns that into the "przypisywania parametrów (Akceptuj)"
                // message.
                Etap etap = ((Etap)Session["WSP_ETAP"]);
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);

                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "AKC";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;

                // Only stages flagged DODANIE_UMOWY get a freshly generated agreement id in
                // @P_ID_UMOWY. Other stages leave that parameter untouched.
                if (etap.DODANIE_UMOWY)
                {
                    Guid id_umowy = Guid.NewGuid();
                    cmdZmianaWarunkowBatch.Parameters["@P_ID_UMOWY"].Value = id_umowy;
                }

                // The opinion source depends on the stage code. "ZAT_ZA" passes the opinion
                // already stored on the row, "ZAT_PZ" passes the text typed into tbOpiniaPZ, and
                // any other code sets neither opinion parameter.
                if (etap.KOD == "ZAT_ZA")
                {
                    cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_ZA"].Value = row.OPINIA_ZA;
                }
                else if (etap.KOD == "ZAT_PZ")
                {
                    cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_PZ"].Value = this.tbOpiniaPZ.Text;
                }

                try
                {
                    // Both flags start false, and CzyMailePzZa sets them through ref, so they stay
                    // false unless that method turns them on.
                    Boolean mailePz = false, maileZa = false;
                    //uzupelnij listy adresow PZ i ZA
                    CzyMailePzZa(etap, row, ref mailePz, ref maileZa);

                    String emails = "", ap_do = "", xmlAdresaci = "";

                    // PZ takes precedence. ZA is used only when the PZ branch fails, either
                    // because mailePz is false or because nothing is checked in cblPZ. Example:
                    // mailePz true with no PZ box checked, plus maileZa true with one box checked
                    // in cblZarz, gives ap_do "ZA".
                    if (mailePz == true && cblPZ.SelectedItem != null)
                    {
                        ap_do = "PZ";
                        xmlAdresaci = AdresaciXml(cblPZ, ref emails);
                    }
                    else if (maileZa == true && cblZarz.SelectedItem != null)
                    {
                        ap_do = "ZA";
                        xmlAdresaci = AdresaciXml(cblZarz, ref emails);
                    }

                    // When either mail flag is set, the request must carry a recipient group, a
                    // non-empty address string and non-empty XML. Each missing piece stops the
                    // method with its own message before the command is executed.
                    if ((mailePz || maileZa))
                    {
                        if (ap_do != "")
                            cmdZmianaWarunkowBatch.Parameters["@P_AP_DO"].Value = ap_do;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                            return false;
                        }

                        if (emails != "")
                            cmdZmianaWarunkowBatch.Parameters["@P_EMAIL"].Value = emails;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak adresów email.");
                            return false;
                        }
                        // "<DS />" is what DataSet.GetXml returns for the DS dataset built by
                        // AdresaciXml when no row was added, so it counts as having no recipients.
                        if (xmlAdresaci != "" && xmlAdresaci != "<DS />")
                            cmdZmianaWarunkowBatch.Parameters["@P_ADRESACI_XML"].Value = xmlAdresaci;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak adresów email PZ/ZA (XML).");
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania adresów PZ/ZA: " + ex.Message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Akceptuj): " + ex.Message);               
                return false;
            }

            // WykonajCommand reports failure by returning false and writing the reason into
            // strErrorMessage, which is then shown as the error.
            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage))
            {
                lblError.Text = Wspolne.FormatJQueryError(strErrorMessage); return false;
            }

            return true;
        }

        #endregion

        #region "generowanie XML z adresami"
        private String AdresaciXml(System.Web.UI.WebControls.CheckBoxList cbl, ref String emails)
        {
            DataTable dt = new DataTable("ADRESACI");
            DataSet ds = new DataSet("DS");
            DataColumn dc1 = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
            DataColumn dc2 = new DataColumn("EMAIL", typeof(String));
            dt.Columns.AddRange(new DataColumn[] { dc1, dc2 });
            ds.Tables.Add(dt);
            for (Int32 i = 0; i < cbl.Items.Count; i++)
            {
                // Unchecked items and items with an empty Value are skipped. If none remain, the
                // XML has no rows and emails is left unchanged.
                if (cbl.Items[i].Selected && cbl.Items[i].Value != null && cbl.Items[i].Value != "")
                {
                    emails += cbl.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                    DataRow dr = dt.NewRow();
                    // The item Value must parse as a Guid. Otherwise the Guid constructor throws
                    // FormatException and the exception propagates to the caller.
                    dr["ID_UZYTKOWNIKA"] = new Guid(cbl.Items[i].Value);
                    dr["EMAIL"] = cbl.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                    dt.Rows.Add(dr);
                }
            }
            // The XML root element is the dataset name DS, and each added row becomes an ADRESACI
            // element with the two column values.
            return ds.GetXml();
        }
        #endregion

        #region "Odrzuc"
        private Boolean Odrzuc()
        {
            String strErrorMessage;
            try
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);

                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "ODRZUC_OST";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;

                cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_ZA"].Value = this.tbOpiniaZA.Text;
            }
            catch(Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Odrzuc): " + ex.Message); 
                return false; 
            }

            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage))
            {
                lblError.Text = Wspolne.FormatJQueryError(strErrorMessage); return false;
            }

            return true;
        }
        #endregion

        #region "Odrzuc PZ"
        private Boolean OdrzucPZ()
        {
            String strErrorMessage;
            try
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);

                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "ODRZUC_PZ";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;

                cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_PZ"].Value = this.tbOpiniaPZ.Text;
            }
            catch (Exception ex) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (OdrzucPZ): " + ex.Message); return false; }

            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage)) { lblError.Text = Wspolne.FormatJQueryError(strErrorMessage); return false; }

            return true;
        }
        #endregion

        #region "Wydrukowana"
        /// <summary>
        /// Marks the request with operation "WYDRUKOWANA", setting only the company id, the
        /// operation code and the change id on the shared command before running it.
        /// </summary>
        private Boolean Wydrukowana()
        {
            String strErrorMessage;
            try
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);

                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
            }
            catch (Exception ex) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Wydrukowana()): " + ex.Message); return false; }

            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage)) { lblError.Text = Wspolne.FormatJQueryError(strErrorMessage); return false; }

            return true;
        }
        #endregion

        #region "Mail do pracownika"
        /// <summary>
        /// Sends operation "MAIL_DO_PRA" for the current change, with only the company id, the
        /// operation code and the change id set. The effect of that operation is left to the
        /// command.
        /// </summary>
        private Boolean MailDoPracownika()
        {
            String strErrorMessage;
            try
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);

                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "MAIL_DO_PRA";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
            }
            catch (Exception ex) { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (MailDoPracownika()): " + ex.Message); return false; }

            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage)) { lblError.Text = Wspolne.FormatJQueryError(strErrorMessage); return false; }

            return true;
        }
        #endregion

        #region "Podpisana"
        /// <summary>
        /// Signing runs in three ordered stages. First it saves rights in a transaction with status
        /// "PODPISANY" and commits. Then it pushes rights outward with ZapiszPrawaDoSYNORIX. Last
        /// it sends operation "PODPISANA". A failure at any stage returns false and skips the later
        /// stages.
        /// </summary>
        private Boolean Podpisana()
        {

            SqlConnection connTransakcja = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            SqlTransaction trans = null;
            connTransakcja.Open();
            trans = connTransakcja.BeginTransaction();

            String strErrorMessage;

            try
            {
                // Unlike Akceptuj, this passes the status "PODPISANY" to ZapiszPrawa. A false
                // result rolls the transaction back and closes the connection.
                if (!ZapiszPrawa(connTransakcja, trans, "PODPISANY"))
                {
                    trans.Rollback();
                    connTransakcja.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                return false;
            }
            trans.Commit();
            connTransakcja.Close();


            // This runs only after the local commit. If it fails, the locally saved rights remain,
            // but the status change below is not sent.
            if(!ZapiszPrawaDoSYNORIX())
            {
                return false;
            }


            //zmien status wspolpracy i zapisz w logu zdarzen
            try
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);

                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "PODPISANA";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Podpisana()): " + ex.Message);
                return false;
            }

            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage)) { lblError.Text = Wspolne.FormatJQueryError(strErrorMessage); return false; }

            return true;
        }
        #endregion

        #region "Anulowana"
        /// <summary>
        /// Cancels the request with operation "ANULOWANA", setting only the company id, the
        /// operation code and the change id. It has no stage check and no opinion text.
        /// </summary>
        private Boolean Anulowana()
        {
            String strErrorMessage;

            try
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaRow row = ((Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"]);
                cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
                cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowana()): " + ex.Message); return false;
            }

            strErrorMessage = "";
            if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref strErrorMessage))
            {
                lblError.Text = Wspolne.FormatJQueryError(strErrorMessage);
                return false;
            }

            return true;
        }
        #endregion

        

        #region "Zapis praw do SYNORIX"

        /// <summary>
        /// Merges the rights of the current change with the rights the employee already has, and
        /// writes the result through SYNORIXMetody for the employee key ID_KTH_ALT. It returns true
        /// without doing anything when no WSP_ROW is in session or when DATA_USTAWIENIA_PRAW is
        /// later than DateTime.MinValue. Permission groups are read, merged and written only when
        /// the row has a schema id.
        /// </summary>
        private Boolean ZapiszPrawaDoSYNORIX()
        {
            if (Session["WSP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaRow wspRow = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];

                // sprawdz czy nie jest planowana jest zmiana praw, inaczej zawiesi wykonanie
                if (wspRow.DATA_USTAWIENIA_PRAW > DateTime.MinValue)
                    return true;

                try
                {
                    String strError = "";

                    //odczytaj prawa do grup uprawnien z schematu

                    if (wspRow.ID_SCHEMATU != Guid.Empty)
                    {
                        // The groups of the schema are loaded into
                        // dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST on the page's conn
                        // connection. When ID_SCHEMATU is Guid.Empty, this table is not refreshed
                        // here.
                        SqlCommand cmdGrupyList = new SqlCommand { CommandText = "dbo.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST", CommandType = System.Data.CommandType.StoredProcedure, Connection = conn, Parameters = { { "@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier } } };
                        cmdGrupyList.Parameters["@P_ID_SCHEMATU"].Value = wspRow.ID_SCHEMATU;

                        if (!Data.GetTable(cmdGrupyList, dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST, ref strError))
                        {
                            lblError.Text = Wspolne.FormatJQueryError(strError);
                            return false;
                        }
                    }

                    //pobierz z warunkow prawa do aplikacji
                    SqlCommand cmdListaApl = new SqlCommand { CommandText = "dbo.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST", CommandType = System.Data.CommandType.StoredProcedure, Connection = conn, Parameters = { { "@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier }, { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier } } };
                    // The application rights of this change are read for the change and company
                    // ids into AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, which the filtering loop below
                    // reads.
                    cmdListaApl.Parameters["@P_ID_ZMIANY"].Value = wspRow.ID_ZMIANY; cmdListaApl.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                    if (!Data.GetTable(cmdListaApl, dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref strError))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji: " + strError); return false;
                    }


                    //pobierz z warunkow prawa do komorek
                    SqlCommand cmdListaMPZ = new SqlCommand
                    {
                        CommandText = "dbo.AK_ZMIANA_WARUNKOW_MPZ_LIST",
                        CommandType = System.Data.CommandType.StoredProcedure,
                        Connection = conn,
                        Parameters = {{"@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier },
                                            { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                                            { "@P_AKTYWNE", System.Data.SqlDbType.Char, 1 },
                                            { "@P_MPZ", System.Data.SqlDbType.Char, 1 } }
                    };
                    // The unit list is requested with @P_AKTYWNE set to "T" and @P_MPZ passed as
                    // DBNull. The MPZ column is filtered again in code below.
                    cmdListaMPZ.Parameters["@P_MPZ"].Value = System.DBNull.Value; cmdListaMPZ.Parameters["@P_ID_ZMIANY"].Value = wspRow.ID_ZMIANY; cmdListaMPZ.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"]; cmdListaMPZ.Parameters["@P_AKTYWNE"].Value = "T";
                    if (!Data.GetTable(cmdListaMPZ, dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref strError))
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek: " + strError); return false;
                    }

                    //pobiera istniejace obecnie prawa z SYNORIX
                    SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji aplikacjameta;
                    SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz mpzmeta;
                    SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika grupymeta;


                    // The current rights are read for the employee key ID_KTH_ALT, passed as a
                    // string. Each reader fills its object through ref, and the first failing read
                    // stops the method with its own message.
                    aplikacjameta = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji();
                    mpzmeta = new SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz();
                    grupymeta = new SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika();
                    try
                    {
                        if (!SYNORIXMetody.AplikacjaPracownikPobierz(ref aplikacjameta, wspRow.ID_KTH_ALT.ToString(), ref strError))
                        { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " + strError); return false; }

                        if (!SYNORIXMetody.MpzPrawaPobierz(ref mpzmeta, wspRow.ID_KTH_ALT.ToString(), ref strError))
                        { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " + strError); return false; }

                        if (!SYNORIXMetody.GrupyUprawnienPracownikPobierz(ref grupymeta, wspRow.ID_KTH_ALT.ToString(), ref strError))
                        { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu grup uprawnień pracownika z SYNORIX: " + strError); return false; }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu praw z SYNORIX: " + ex.ToString());
                        return false;
                    }


                    //przepisanie do list (zostaja elementy z danymi przeznaczonymi do zapisu)
                    ArrayList listaLipApl = new ArrayList();
                    ArrayList listaMPZ = new ArrayList();
                    ArrayList listaGrupUprawnien = new ArrayList();

                    try
                    {
                        // An application id is kept only when PRAWO_NOWE is non-null and true and
                        // the id is not blank. Ids are stored in upper case, so "abc" and "ABC"
                        // collapse into one entry "ABC".
                        for (Int32 i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; i++)
                        {
                            if (dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_NOWE"] != System.DBNull.Value)
                                if ((Boolean)dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_NOWE"] &&
                                    (dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"].ToString().Trim() != "") &&
                                    (listaLipApl.Contains(dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"].ToString().ToUpper()) == false))
                                {
                                    listaLipApl.Add(dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"].ToString().ToUpper());
                                }
                        }

                        // A unit is kept only when MPZ is "T" (any case), PRAWO_NOWE is true, and
                        // KOD_UZYJ is neither blank nor the literal "&nbsp;". Codes are
                        // de-duplicated case-insensitively, the same way as application ids.
                        for (Int32 i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; i++)
                        {
                            if (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE"] != System.DBNull.Value)
                                if (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["MPZ"].ToString().ToUpper() == "T")
                                    if ((Boolean)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE"] &&
                                        (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().Trim() != "") &&
                                        (listaMPZ.Contains(dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().ToUpper()) == false) &&
                                        (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().Trim() != "") &&
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().Trim() != "&nbsp;")
                                    {
                                        listaMPZ.Add(dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().ToUpper());
                                    }
                        }

                        // Group ids need only be non-null. There is no PRAWO_NOWE filter here, so
                        // every group of the schema is kept, upper-cased and de-duplicated.
                        for (Int32 i = 0; i < dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows.Count; i++)
                        {
                            if (dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows[i]["ID_GRUPY_UPRAWNIEN"] != System.DBNull.Value)
                                if (listaGrupUprawnien.Contains(dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows[i]["ID_GRUPY_UPRAWNIEN"].ToString().ToUpper()) == false)
                                {
                                    listaGrupUprawnien.Add(dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows[i]["ID_GRUPY_UPRAWNIEN"].ToString().ToUpper());
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przepisywania praw do list: " + ex.ToString());
                        return false;
                    }

                    //dla Aplikacji
                    SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji aplikacjamod = ZmianaPraw.ScalPrawaDoAplikacji(listaLipApl, aplikacjameta, wspRow.DATA_ZMIANY, ref strError);
                    if (strError != "") { lblError.Text = Wspolne.FormatJQueryError(strError); return false; }

                    //dla MPZ
                    SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz mpzmod = ZmianaPraw.ScalPrawaDoMpz(listaMPZ, mpzmeta, wspRow.DATA_ZMIANY, ref strError);
                    if (strError != "") { lblError.Text = Wspolne.FormatJQueryError(strError); return false; }

                    // grupymod starts empty and is replaced by the merged groups only when a
                    // schema is set, which matches the guarded write below.
                    SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika grupymod = new SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika();

                    if (wspRow.ID_SCHEMATU != Guid.Empty)
                    {
                        //dla Grup Uprawnien
                        grupymod = ZmianaPraw.ScalPrawaDoGrup(listaGrupUprawnien, grupymeta, wspRow.DATA_ZMIANY, ref strError);
                        if (strError != "") { lblError.Text = Wspolne.FormatJQueryError(strError); return false; }
                    }
  

                    try
                    {
                        // The writes go in order: applications, then units, then groups when a
                        // schema is set. The first failure returns false, and writes already done
                        // by the earlier calls are not undone here.
                        if (!SYNORIXMetody.AplikacjaPracownikDodaj(aplikacjamod, wspRow.ID_KTH_ALT.ToString(), ref strError))
                        { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu aplikacji z SYNORIX: " + strError); return false; }

                        if (!SYNORIXMetody.MpzPrawaDodaj(mpzmod, wspRow.ID_KTH_ALT.ToString(), ref strError))
                        { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu jednostek z SYNORIX: " + strError); return false; }

                        if (wspRow.ID_SCHEMATU != Guid.Empty && !SYNORIXMetody.GrupyUprawnienPracownikDodaj(grupymod, wspRow.ID_KTH_ALT.ToString(), ref strError))
                        { lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu grup uprawnień pracownika z SYNORIX: " + strError); return false; }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu praw do SYNORIX: " + ex.ToString());
                        return false;
                    }

                    //zapisuje historie ustawienia schematu bazowego dla danego pracownika
                    if (wspRow.ID_SCHEMATU != Guid.Empty)
                    {
                        // A schema history row is inserted for the employee and company, starting
                        // on the date part of DATA_ZMIANY. Example: a DATA_ZMIANY of 14:30 on some
                        // day is sent as midnight of that day.
                        SqlCommand cmdHistSchemat = new SqlCommand
                        {
                            CommandText = "dbo.KONTRAHENCI_SCHEMATY_BATCH",
                            CommandType = System.Data.CommandType.StoredProcedure,
                            Connection = conn,
                            Parameters = {
                        { "@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier },
                        { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                        { "@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier },
                        { "@P_DATA_OD", System.Data.SqlDbType.DateTime },
                        { "@P_OPERACJA", System.Data.SqlDbType.Char, 6 } }
                        };
                        cmdHistSchemat.Parameters["@P_ID_KTH_ALT"].Value = wspRow.ID_KTH_ALT;
                        cmdHistSchemat.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                        cmdHistSchemat.Parameters["@P_ID_SCHEMATU"].Value = wspRow.ID_SCHEMATU;
                        cmdHistSchemat.Parameters["@P_DATA_OD"].Value = wspRow.DATA_ZMIANY.Date;
                        cmdHistSchemat.Parameters["@P_OPERACJA"].Value = "INSERT";

                        String strErrorMessage = "";
                        // The result of this call is not checked, so a failure here does not
                        // change the value the method returns.
                        Data.WykonajCommand(cmdHistSchemat, ref strErrorMessage);
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd w metodzie ZapiszPrawaDoSYNORIX(): " + ex.ToString());
                    return false;
                }
            }

            // True is returned both after a full push and when there was no WSP_ROW in session to
            // process.
            return true;
        }
        #endregion
		
	}
}
