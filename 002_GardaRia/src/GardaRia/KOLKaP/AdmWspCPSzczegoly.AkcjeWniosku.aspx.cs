/*
 * Each action method runs the stored procedure dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH] on the page
 * connection conn, and @P_OPERACJA chooses the action: AKC, ODRZ, WYDRUKOWANA, MAIL_DO_PRA,
 * PODPISANA, ANULOWANA or WYJATEK. All of them share state through Session: the change row in
 * WSP_CP_ROW, the current stage in WSP_CP_ETAP and the company Guid in ID_FIRMY. On any failure a
 * method writes a formatted message to lblError and returns false; it returns true only after
 * DataMod.Data.WykonajCommand succeeds. Akceptuj does extra checks before its call: it may load
 * the next stage, checks the employment structure, and builds recipient XML through AdresaciXml.
 * UstawDoPrzegladaj turns the form read-only and reveals opinion panels from the same session row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GardaRia.KOLKaP.Class;


namespace GardaRia.KOLKaP
{
    public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {
        #region Akceptuj
        /// <summary>
        /// Runs its steps in order: stage presence, optional next-stage load, structure check,
        /// parameter filling, then the procedure call. The first failing step returns false with
        /// lblError set, and only the final WykonajCommand call sends anything to the database, so
        /// an early exit leaves no change made by this method.
        /// </summary>
        private bool Akceptuj()
        {
            #region wstępna definicja

            // A missing stage stops acceptance before anything else is read, because every later
            // step branches on etap.
            if (Session["WSP_CP_ETAP"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak informacji o etapie ścieżki");
                return false;
            }
            Class.Wspolpraca.WspolpracaCPRow wsp =
                (Class.Wspolpraca.WspolpracaCPRow) Session["WSP_CP_ROW"];
            Etap etap = (Etap) Session["WSP_CP_ETAP"];

            // Stays null unless auto-acceptance applies below; when it is null, only the current
            // stage's structure flag decides whether the structure check runs.
            Etap etapKolejny = null;
            #endregion  wstępna definicja
            #region  automatyczna akceptacja etapu

            // The next stage is loaded only when the row flag that matches the next stage's code
            // is exactly "T". For example, wsp.PZ == "T" with KOD_KOLEJNEGO == "ZAT_PZ" loads it,
            // while wsp.PZ == "N" with the same code leaves etapKolejny null. These comparisons
            // are case-sensitive, unlike the ToUpper checks in UstawDoPrzegladaj.
            if (etap.AUTO_ZAT_ETAPU_DLA_FUNKCJI_KOLEJNEGO)
            {
                if (
                    (wsp.KJ == "T" && etap.KOD_KOLEJNEGO == "ZAT_KJ") ||
                    (wsp.PZ == "T" && etap.KOD_KOLEJNEGO == "ZAT_PZ") ||
                    (wsp.PRW == "T" && etap.KOD_KOLEJNEGO == "ZAT_PRW") ||
                    (wsp.AP == "T" && etap.KOD_KOLEJNEGO == "ZAT_AP") ||
                    (wsp.ZARZAD == "T" && etap.KOD_KOLEJNEGO == "ZAT_ZA"))
                {
                    try
                    {
                        // Built from the row's ID_UMOWY_SLOWNIK, the current stage's
                        // ID_ETAPU_SLOWNIK_KOLEJNEGO and the literal "WOZWCP". Any exception from
                        // the constructor is turned into an error message with its text appended.
                        etapKolejny = new Etap(wsp.ID_UMOWY_SLOWNIK,
                            etap.ID_ETAPU_SLOWNIK_KOLEJNEGO,
                            "WOZWCP");
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu kolejnego etapu dla automatycznej akceptacji: " + ex.Message);
                        return false;
                    }

                    // A loaded Etap whose ID_ETAPU is Guid.Empty counts as not found and blocks
                    // acceptance, even though no exception was thrown.
                    if (etapKolejny.ID_ETAPU == Guid.Empty)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie odnaleziono kolejnego etapu dla automatycznej akceptacji");
                        return false;
                    }
                }
            }

            #endregion  automatyczna akceptacja etapu
            #region sprawdzenie struktury zatrudnienia

            // Runs when either the current stage or the auto-accepted next stage requires it, so
            // the next stage's requirement is enforced at this acceptance.
            if (etap.SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA ||
                (etapKolejny != null && etapKolejny.SPRAWDZENIE_STRUKTURY_ZATRUDNIENIA))
            {
                // Both flags start true, and WarunkiZatrudnienia may clear them through ref. If
                // WarunkiZatrudnienia itself returns false, this method returns false without
                // writing any message of its own.
                bool strStrukturaWynagrodzeniaOk = true;
                bool strStrukturaLZatrOk = true;
                if (!WarunkiZatrudnienia(ref strStrukturaWynagrodzeniaOk, ref strStrukturaLZatrOk))
                {
                    return false;
                }
                // If either limit is exceeded, the structure-change button is shown and enabled
                // and acceptance stops. The message goes through FormatJQueryKomunikat rather than
                // FormatJQueryError.
                if (!strStrukturaWynagrodzeniaOk || !strStrukturaLZatrOk)
                {
                    btnZmianaStruktury.Visible = true;
                    btnZmianaStruktury.Enabled = true;
                    string kom = "";
                    // The text names whatever failed. Both flags false gives the combined wording;
                    // a single false flag names only that one.
                    if (!strStrukturaWynagrodzeniaOk && !strStrukturaLZatrOk)
                    {
                        kom += "Wynagrodzenie oraz liczba zatrudnionych";
                    }
                    else if (!strStrukturaWynagrodzeniaOk)
                    {
                        kom = "Wynagrodzenie";
                    }
                    else if (!strStrukturaLZatrOk)
                    {
                        kom = "Liczba zatrudnionych";
                    }
                    lblError.Text = Wspolne.FormatJQueryKomunikat(kom + " przekracza strukturę, należy wnioskować o zmianę struktury");
                    return false;
                }
            }
            #endregion  sprawdzenie struktury zatrudnienia

            // Every action method uses the same procedure on conn and differs only in @P_OPERACJA
            // and in which parameters it declares and fills.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // Any declared parameter that gets no value keeps a null Value, and ADO.NET then sends
            // it as the procedure's default rather than as SQL NULL. The size -1 on the NVarChar
            // opinions maps to nvarchar(max).
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            cmd.Parameters.Add("@P_DO_PZ_ZA", System.Data.SqlDbType.VarChar, 12);
            cmd.Parameters.Add("@P_ADRESACI_XML", System.Data.SqlDbType.Xml);
            cmd.Parameters.Add("@P_OPINIA_PZ", System.Data.SqlDbType.NVarChar, -1);
            cmd.Parameters.Add("@P_OPINIA_ZA", System.Data.SqlDbType.NVarChar, -1);
            cmd.Parameters.Add("@P_OPINIA_AP", System.Data.SqlDbType.NVarChar, -1);
            cmd.Parameters.Add("@P_OPINIA_PRW", System.Data.SqlDbType.NVarChar, -1);
            try
            {
                // Unboxing a missing ID_FIRMY throws, and the outer catch reports it as a
                // parameter assignment error.
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmd.Parameters["@P_OPERACJA"].Value = "AKC";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
                // Only the opinion that matches the current stage code is filled. Any other code,
                // such as ZAT_KJ, sends no opinion at all.
                if (etap.KOD == "ZAT_ZA")
                {
                    cmd.Parameters["@P_OPINIA_ZA"].Value = tbOpiniaZarzadu.Text;
                }
                else if (etap.KOD == "ZAT_PZ")
                {
                    cmd.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
                }
                else if (etap.KOD == "ZAT_AP")
                {
                    cmd.Parameters["@P_OPINIA_AP"].Value = tbOpiniaAP.Text;
                }
                else if (etap.KOD == "ZAT_PRW")
                {
                    cmd.Parameters["@P_OPINIA_PRW"].Value = tbOpiniaPrawnika.Text;
                }

                #region wypełnienie adresów PZ/ZA

                // This inner try gives recipient errors their own message prefix; returning false
                // from inside it also ends Akceptuj.
                try
                {
                    bool czyMailePz = false;
                    bool czyMaileZa = false;
                    // CzyMailePzZa sets through ref whether PZ or ZA recipients apply to this
                    // stage and row.
                    CzyMailePzZa(etap, wsp, ref czyMailePz, ref czyMaileZa);

                    string adresEmail = "";
                    string doPzZa = "";
                    string adresyXml = "";

                    // PZ wins when its flag is set and something is ticked in cblPZ; ZA is checked
                    // only otherwise. Example: czyMailePz true with nothing ticked in cblPZ, and
                    // czyMaileZa true with an item ticked in cblZarz, gives "ZA".
                    if (czyMailePz && this.cblPZ.SelectedItem != null)
                    {
                        doPzZa = "PZ";
                        adresyXml = AdresaciXml(this.cblPZ, ref adresEmail);
                    }
                    else if (czyMaileZa && this.cblZarz.SelectedItem != null)
                    {
                        doPzZa = "ZA";
                        adresyXml = AdresaciXml(this.cblZarz, ref adresEmail);
                    }

                    // When neither flag is set, @P_DO_PZ_ZA and @P_ADRESACI_XML stay unset. When a
                    // flag is set but the matching list has nothing ticked, doPzZa stays empty and
                    // acceptance stops.
                    if ((czyMailePz || czyMaileZa))
                    {
                        if (doPzZa != "")
                        {
                            cmd.Parameters["@P_DO_PZ_ZA"].Value = doPzZa;
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                            return false;
                        }
                        // "<DS />" is what GetXml returns for the DS data set with no rows. That
                        // can happen even with ticked items, because AdresaciXml skips items whose
                        // Value is empty.
                        if (adresyXml != "" && adresyXml != "<DS />")
                        {
                            cmd.Parameters["@P_ADRESACI_XML"].Value = adresyXml;
                        }
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Brak adresów email PZ/ZA (XML).");
                            return false;
                        }
                    }
                }
                catch (Exception ex_oi)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas uzupełniania adresów PZ/ZA: " + ex_oi.Message);
                    return false;
                }
                #endregion wypełnienie adresów PZ/ZA


            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Akceptuj): " + exp.Message);
                return false;
            }
            string msg = "";
            // WykonajCommand fills msg on failure, and that text is shown to the user as it is.
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Builds a DataSet named DS with one table ADRESACI (ID_UZYTKOWNIKA, EMAIL) and adds one
        /// row for each ticked item with a non-empty Value. The Value is parsed with new Guid, so a
        /// non-Guid value throws, and Akceptuj's recipient catch reports it. The email is the item
        /// Text with &lt;small&gt; and &lt;/small&gt; removed. For example, a ticked item with Text
        /// "&lt;small&gt;abc&lt;/small&gt;" gives EMAIL "abc" and adds "abc;" to emails. The string
        /// is appended to, so the caller should pass it in empty.
        /// </summary>
        private string AdresaciXml(CheckBoxList cbl, ref string emails)
        {
            System.Data.DataTable dtAdr = new System.Data.DataTable("ADRESACI");
            System.Data.DataSet dsAdr = new System.Data.DataSet("DS");
            System.Data.DataColumn dc_ID_UZYTKOWNIKA = new System.Data.DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
            System.Data.DataColumn dc_EMAIL = new System.Data.DataColumn("EMAIL", typeof(string));
            dtAdr.Columns.AddRange(new System.Data.DataColumn[] { dc_ID_UZYTKOWNIKA, dc_EMAIL });
            dsAdr.Tables.Add(dtAdr);

            for (int i = 0; i < cbl.Items.Count; i++)
            {
                if (cbl.Items[i].Selected && cbl.Items[i].Value != null && cbl.Items[i].Value != "")
                {
                    emails += cbl.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                    System.Data.DataRow dr = dtAdr.NewRow();
                    dr["ID_UZYTKOWNIKA"] = new Guid(cbl.Items[i].Value);
                    dr["EMAIL"] = cbl.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                    dtAdr.Rows.Add(dr);
                }
            }
            // The returned XML has the form
            // <DS><ADRESACI><ID_UZYTKOWNIKA>…</ID_UZYTKOWNIKA><EMAIL>…</EMAIL></ADRESACI>…</DS>,
            // which Akceptuj passes as @P_ADRESACI_XML.
            return dsAdr.GetXml();
        }

        #endregion

        #region OdrzucPZ/ZA
        /// <summary>
        /// Sends operation ODRZ. It declares only the ZA and PZ opinions, so a rejection at any
        /// other stage code sends just the change id, company id and operation. The session reads
        /// sit inside the try, so missing entries are reported as assignment errors.
        /// </summary>
        private bool OdrzucPZZA()
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            cmd.Parameters.Add("@P_OPINIA_ZA", System.Data.SqlDbType.NVarChar, -1);
            cmd.Parameters.Add("@P_OPINIA_PZ", System.Data.SqlDbType.NVarChar, -1);
            try
            {
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                Class.Etap etap = (Class.Etap)Session["WSP_CP_ETAP"];
                // The same company and change identifiers as in Akceptuj tie the rejection to the
                // change row held in session.
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
                cmd.Parameters["@P_OPERACJA"].Value = "ODRZ";
                if (etap.KOD == "ZAT_ZA")
                {
                    cmd.Parameters["@P_OPINIA_ZA"].Value = tbOpiniaZarzadu.Text;
                }
                else if (etap.KOD == "ZAT_PZ")
                {
                    cmd.Parameters["@P_OPINIA_PZ"].Value = tbOpiniaPZ.Text;
                }
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (OdrzucPZ/ZA): " + exp.Message);
                return false;
            }
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;

        }
        #endregion

        #region wydrukowana
        /// <summary>
        /// Has the minimal three-parameter form shared by MailDoPracownika, Podpisana, Anulowana
        /// and Wyjatek: company id, change id and an operation code, here WYDRUKOWANA.
        /// </summary>
        private bool Wydrukowana()
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            try
            {
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                // @P_OPERACJA is char(12), so shorter codes such as this one are padded to twelve
                // characters by the server.
                cmd.Parameters["@P_OPERACJA"].Value = "WYDRUKOWANA";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Wydrukowana): " + exp.Message);
                return false;
            }
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;

        }
        #endregion
        #region MailDoPracownika
        /// <summary>
        /// Same three-parameter form with operation MAIL_DO_PRA; nothing about the recipients is
        /// passed from the page.
        /// </summary>
        private bool MailDoPracownika()
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            try
            {
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "MAIL_DO_PRA";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (MailDoPracownika): " + exp.Message);
                return false;
            }
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;

        }
        #endregion
        #region podpisana
        /// <summary>
        /// Saves the SYNORIX rights before marking the request as signed. If that save fails, the
        /// signed status is not set.
        /// </summary>
        private bool Podpisana()
        {
            // This method writes no lblError text of its own on that path.
            if (!ZapiszPrawaDoSYNORIX())
            {
                return false;
            }
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            try
            {
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "PODPISANA";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Podpisana): " + exp.Message);
                return false;
            }
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;
        }
        #endregion
        #region anulowana
        /// <summary>
        /// Same three-parameter form with operation ANULOWANA.
        /// </summary>
        private bool Anulowana()
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            try
            {
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "ANULOWANA";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowana): " + exp.Message);
                return false;
            }
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;
        }
        #endregion

        #region wyjatek
        /// <summary>
        /// Same three-parameter form with operation WYJATEK.
        /// </summary>
        private bool Wyjatek()
        {
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
            cmd.Connection = conn;
            cmd.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cmd.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            try
            {
                cmd.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
                cmd.Parameters["@P_OPERACJA"].Value = "WYJATEK";
                cmd.Parameters["@P_ID_ZMIANY"].Value = wsp.ID_ZMIANY;
            }
            catch (Exception exp)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów (Anulowana): " + exp.Message);
                return false;
            }
            string msg = "";
            if (!DataMod.Data.WykonajCommand(cmd, ref msg))
            {
                lblError.Text = Wspolne.FormatJQueryError(msg);
                return false;
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Default form, which also locks the three new-limit fields.
        /// </summary>
        private void UstawDoPrzegladaj()
        {
            UstawDoPrzegladaj(true);
        }

        /// <summary>
        /// Only disables controls and reveals panels; it never re-enables or hides anything, so
        /// calling it after other setup cannot undo visibility set earlier. With limityTez false,
        /// the old limits are locked while tbLimitTelefonNew, tbLimitTelefonModemNew and
        /// tbLimitKilometrowNew stay editable.
        /// </summary>
        private void UstawDoPrzegladaj(bool limityTez)
        {
            lblAdresaciPZ.Visible = false;
            lblAdresaciZA.Visible = false;
            tbDataZmiany.Enabled = false;

            tbKwotaNew.Enabled = false;
            tbKwotaOld.Enabled = false;
            tbUzasadnienie.ReadOnly = true;
            tbOpiniaPrawnika.ReadOnly = true;
            tbOpiniaZarzadu.ReadOnly = true;
            tbOpiniaAP.ReadOnly = true;
            tbOpiniaPZ.ReadOnly = true;
            tbLimitTelefonOld.Enabled = false;
            tbLimitTelefonModemOld.Enabled = false;
            tbLimitKilometrowOld.Enabled = false;
            if (limityTez)
            {
                tbLimitTelefonNew.Enabled = false;
                tbLimitTelefonModemNew.Enabled = false;
                tbLimitKilometrowNew.Enabled = false;
            }

            // Expects the CheckBox at index 1 of each DataList item's controls; an item of any
            // other shape is skipped silently instead of throwing.
            for (int i = 0; i < dlSekcje.Items.Count; i++)
            {
                if (dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls.Count >= 2 && dlSekcje.Items[i].Controls[1] != null && dlSekcje.Items[i].Controls[1] as CheckBox != null)
                {
                    (dlSekcje.Items[i].Controls[1] as CheckBox).Enabled = false;
                }
            }

            // Without a session row, only the locking above happens and no panel is revealed.
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow wsp = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];

                // ToUpper makes a lowercase "t" count as well as "T".
                bool czyKJ = wsp.KJ.ToUpper() == "T";
                bool czyAP = wsp.AP.ToUpper() == "T";
                bool czyPZ = wsp.PZ.ToUpper() == "T";
                bool czyZA = wsp.ZARZAD.ToUpper() == "T";
                bool czyPrw = wsp.PRW.ToUpper() == "T";

                // The justification panel appears when any one of the five flags is set.
                if (czyKJ || czyAP || czyPZ || czyZA || czyPrw)
                {
                    divUzasadnienie.Style["display"] = "block";
                }
                // DateTime.MinValue stands for no date. The ZA and PZ panels appear after either
                // acceptance or rejection; the PRW and AP panels check only their acceptance
                // dates.
                if (wsp.DATA_ODRZUCENIA_ZA > DateTime.MinValue || wsp.DATA_AKCEPTACJI_ZA > DateTime.MinValue)
                {
                    divOpniaZarzadu.Style["display"] = "block";
                }
                if (wsp.DATA_AKCEPTACJI_PZ > DateTime.MinValue || wsp.DATA_ODRZUCENIA_PZ > DateTime.MinValue)
                {
                    divOpiniaPZ.Style["display"] = "block";
                }
                if (wsp.DATA_AKCEPTACJI_PRW > DateTime.MinValue)
                {
                    divOpiniaPrawnika.Style["display"] = "block";
                }
                if (wsp.DATA_AKCEPTACJI_AP > DateTime.MinValue)
                {
                    divOpiniaAP.Style["display"] = "block";
                }
            }
        }
    }
}
