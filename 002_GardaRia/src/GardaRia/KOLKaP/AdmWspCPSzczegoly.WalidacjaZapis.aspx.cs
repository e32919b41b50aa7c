/*
 * Checks a cooperation-agreement change request entered on the page and writes it to the database
 * through stored procedures. PoprawneDane gathers every validation problem into one comma-joined
 * message in lblError, and it may stop a valid save by opening the rights dialog through
 * PrzejdzNaPrawa. ZapiszWybrane sends the checked sections of dlSekcje as XML. ZapiszWniosek sends
 * the request row with an INSERT, UPDATE or DELETE operation taken from the session action. All
 * three methods share session state: the request row (WSP_CP_ROW), the stage (WSP_CP_ETAP) and the
 * action (WSP_CP_AKCJA), and ZapiszWniosek changes the action from DODAJ to EDYTUJ after a
 * successful insert.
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
using System.Data.SqlTypes;
using System.Data.SqlClient;
using GardaRia.KOLKaP.Class;
using GardaRia.KOLKaP.Class.Wspolpraca;
using GardaRia.DataMod;

//Strona wyświetlająca szczegóły Umowy o współpracę dla określonej firmy
//edycja umowy, informacje dodatkowe
namespace GardaRia.KOLKaP
{
    public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Returns true only when every check passes and PrzejdzNaPrawa did not open the rights
        /// dialog. The akcja argument matters only for the justification check: with "ZAPISZ" a
        /// missing justification is not an error. Checks never stop early, so the user sees every
        /// problem in one message.
        /// </summary>
        private bool PoprawneDane(string akcja)
        {
            bool wynik = true;
            // Messages build up in err. A comma goes in front of each message after the first, so
            // two failures give " Zły format kwoty, Zły format limitu kilometrów".
            string err = "";

            // These format checks only test whether parsing throws, and the parsed value is thrown
            // away. Empty text skips the check, so an empty field is never a format error here.
            // Convert.ToDecimal(string) uses the current culture, so the decimal separator follows
            // the server culture.
            if (tbKwotaNew.Text != "")
            {
                try
                {
                    System.Convert.ToDecimal(tbKwotaNew.Text);
                }
                catch
                {
                    if (err != "") err += ",";
                    err += " Zły format kwoty";
                    wynik = false;
                }
            }
            if (tbLimitTelefonNew.Text != "")
            {
                try
                {
                    System.Convert.ToDecimal(tbLimitTelefonNew.Text);
                }
                catch
                {
                    if (err != "") err += ",";
                    err += " Zły format limitu na rozmowy telefoniczne";
                    wynik = false;
                }
            }
            if (tbLimitTelefonModemNew.Text != "")
            {
                try
                {
                    System.Convert.ToDecimal(tbLimitTelefonModemNew.Text);
                }
                catch
                {
                    if (err != "") err += ",";
                    err += " Zły format limitu na rozmowy telefoniczne + modem";
                    wynik = false;
                }
            }
            if (tbLimitKilometrowNew.Text != "")
            {
                try
                {
                    // The kilometre limit must parse as Int32, so "12.5" or a number above
                    // 2147483647 is reported as a bad format.
                    System.Convert.ToInt32(tbLimitKilometrowNew.Text);
                }
                catch
                {
                    if (err != "") err += ",";
                    err += " Zły format limitu kilometrów";
                    wynik = false;
                }
            }
            //Sprawdzanie zaznaczenia pól opcji limitów
            for(int i =0; i < dlSekcje.Items.Count; i++)
            {
                // Each dlSekcje item is expected to hold its checkbox at Controls[1]. Only rows
                // with that box checked are checked for required limits. DataKeys[i] is the
                // section key, and it is matched case-insensitively (both sides upper-cased)
                // against the section ids kept in the session for the phone, phone+modem and
                // kilometre limits.
                if (dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null
                    && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox && ((System.Web.UI.WebControls.CheckBox)(dlSekcje.Items[i].Controls[1])).Checked
                    && dlSekcje.DataKeys != null && dlSekcje.DataKeys[i] != null && dlSekcje.Items[i] != null)
                {
                    //Rozmowy telefoniczne
                    if (divLimityTelefon.Style["display"] != "none"
                         && Session["WSP_CP_LTEL"] != null
                        && dlSekcje.DataKeys[i].ToString().ToUpper() == Session["WSP_CP_LTEL"].ToString().ToUpper())
                    {
                        // A limit is required only when its section is checked and its panel is
                        // visible. Both empty text and the literal "&nbsp;" count as empty.
                        if (tbLimitTelefonNew.Text == "" || tbLimitTelefonNew.Text == "&nbsp;")
                        {
                            if (err != "") err += ",";
                            err += " Limit na rozmowy telefoniczne nie może być pusty";
                            wynik = false;
                        }                        
                    }
                    //Rozmowy telefoniczne + modem
                    if (divLimityTelefonModem.Style["display"] != "none"
                            && Session["WSP_CP_LTEMMOD"] != null
                            && dlSekcje.DataKeys[i].ToString().ToUpper() == Session["WSP_CP_LTEMMOD"].ToString().ToUpper())
                    {
                        // Same rule as the phone limit, applied to the phone+modem section and its
                        // panel.
                        if (tbLimitTelefonModemNew.Text == "" || tbLimitTelefonModemNew.Text == "&nbsp;")
                        {
                            if (err != "") err += ",";
                            err += " Limit na rozmowy telefoniczne + moden nie może być pusty";
                            wynik = false;
                        }
                    }
                    //Kilometry
                    if (divLimityKilometry.Style["display"] != "none"
                            && Session["WSP_CP_LKM"] != null
                            && dlSekcje.DataKeys[i].ToString().ToUpper() == Session["WSP_CP_LKM"].ToString().ToUpper())
                    {
                        // Same rule again, applied to the kilometre section and its panel.
                        if (tbLimitKilometrowNew.Text == "" || tbLimitKilometrowNew.Text == "&nbsp;")
                        {
                            if (err != "") err += ",";
                            err += " Limit kilometrów nie może być pusty";
                            wynik = false;
                        }
                    }
                }
            }

            //data zmiany
            if (tbDataZmiany.Text != "")
            {
                try
                {
                    // An empty change date is not rejected here. A missing date is caught later
                    // through DATA_ZMIANY on the session row.
                    System.Convert.ToDateTime(tbDataZmiany.Text);
                }
                catch
                {
                    if (err != "") err += ",";
                    err += " Zły format daty zmiany";
                    wynik = false;
                }
            }

            // Both missing session values are reported. The row and stage checks below run only
            // when both exist, so without them the user sees only the format and limit messages.
            if (Session["WSP_CP_ROW"] == null)
            {
                if (err != "") err += ",";
                err += "Brak parametru WSP_CP_ROW zapis nie będzie możliwy";
                wynik = false;

            }
            if (Session["WSP_CP_ETAP"] == null)
            {
                if (err != "") err += ",";
                err += "Brak parametru WSP_CP_ETAP zapis nie będzie możliwy";
                wynik = false;
            }
            if(Session["WSP_CP_ROW"] != null && Session["WSP_CP_ETAP"] != null)
            {
                // Both session objects are cast directly, so an object of another type would throw
                // InvalidCastException here.
                WspolpracaCPRow drZ = (WspolpracaCPRow)Session["WSP_CP_ROW"];
                Etap currentEtapObj = (Etap)Session["WSP_CP_ETAP"];

                //stanowisko->schemat uprawnień->komórki schematu (IDTab)
                if(drZ.ID_STANOWISKA_NEW != Guid.Empty)
                {
                    // When a new position is set, the active ("T") permission schemes for that
                    // position are loaded into dsWspolpraca. If the position has any scheme, the
                    // row must have one chosen (ID_SCHEMATU not empty).
                    SqlCommand cmdSchematy = new SqlCommand();
                    cmdSchematy.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
                    cmdSchematy.CommandType = CommandType.StoredProcedure;
                    cmdSchematy.Connection = this.conn;
                    cmdSchematy.Parameters.Add("@P_ID_STANOWISKA",SqlDbType.UniqueIdentifier);
                    cmdSchematy.Parameters.Add("@P_AKTYWNE", SqlDbType.Char, 1);
                    //konwersja
                    cmdSchematy.Parameters["@P_AKTYWNE"].Value = "T";
                    
                    cmdSchematy.Parameters["@P_ID_STANOWISKA"].Value = drZ.ID_STANOWISKA_NEW;                
                    string komunikat = "";
                    // A read failure adds the error text returned by Data.GetTable. The row-count
                    // test below still runs on whatever the table holds.
                    if (!Data.GetTable(cmdSchematy, this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref komunikat))
                    {
                        if (err != "") err += ",";
                        err += "Błąd podczas odczytu schematów uprawnień: " + komunikat;
                        wynik = false;
                    }
                    if (this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0
                        && drZ.ID_SCHEMATU == Guid.Empty)
                    {//nie ustawiono schematu uprawnień
                        if (err != "") err += ",";
                        err += " Brak schematu uprawnień na zakładce prawa";
                        wynik = false;
                    }
                }

                //SPRAWDZANIE CZY ZAZNACZONO ADRESATÓW W PRZYPADKU PRZEW. DO PZ(PZ LUB ZA)
                string KODL1 = "";
                string KODL2 = "";
                string KODL3 = "";
                string KODL4 = "";

                // KODL1 keeps the current stage code. KODL2 starts with the same code and is
                // passed by ref, with the next-stage codes, to KolejnyEtapAktualizuj, which may
                // change it. The justification check below therefore looks at both the original
                // and the adjusted code.
                KODL1 = currentEtapObj.KOD;
                KODL2 = currentEtapObj.KOD;
                KODL3 = currentEtapObj.KOD_KOLEJNEGO;                
                KODL4 = currentEtapObj.KOD_KOLEJNEGO2;

                KolejnyEtapAktualizuj(ref KODL2, ref KODL3, ref KODL4);
                
                        //czy idzie do ZA
                        //Sprawdzanie uzasadnienia
                        if ((drZ.UZASADNIENIE == null || drZ.UZASADNIENIE == ""))
                        {    
                            // A justification (null and "" both count as missing) is required only
                            // when either code is "ZAT_KJ" and the action is not "ZAPISZ".
                            if((KODL1 == "ZAT_KJ" || KODL2 == "ZAT_KJ"))
                            {                                
                                if(akcja != "ZAPISZ")
                                {
                                    if (err != "") err += ",";
                                    err += " Brak uzasadnienia";
                                    wynik = false;
                                }
                            }
                        }
                            
                        // DateTime.MinValue marks an unset change date on the row, so any value at
                        // or below it counts as missing.
                        if (drZ.DATA_ZMIANY <= DateTime.MinValue)
                        {
                            if (err != "") err += ",";
                            err += " Brak daty zmiany";
                            wynik = false;
                        }

                        //DEF_CP_PRZEWIDYWANE_ADRESATA_PZ  PZ
                        //DEF_CP_PRZEWIDV_ADRESATA_ZARZAD  ZA
                        bool pz = false;
                        bool za = false;
                        //przypadki drogowe rezerwy itp.
                        CzyMailePzZa(currentEtapObj, drZ, ref pz, ref za);
                    
                        // When both flags are set, exactly one of the two lists must have a
                        // selection: none fails and both fail. When only one flag is set, that
                        // list needs at least one item. When neither is set, recipients are not
                        // checked. SelectedItem is the first selected item or null, so one checked
                        // item is enough.
                        if(pz && za)
                        {
                            if(this.cblPZ.SelectedItem == null && this.cblZarz.SelectedItem == null)
                            {
                                if (err != "") err += ",";
                                err += " Nie wybrano adresata wiadomości";
                                wynik = false;
                            }
                            else if(this.cblPZ.SelectedItem != null && this.cblZarz.SelectedItem != null)
                            {
                                if (err != "") err += ",";
                                err += " Można wybrać tylko adresatów PZ lub tylko ZA";
                                wynik = false;
                            }
                        }
                        else if(pz)
                        {
                            if(this.cblPZ.SelectedItem == null)
                            {
                                if (err != "") err += ",";
                                err += " Nie wybrano adresata wiadomości";
                                wynik = false;
                            }
                        }
                        else if (za)
                        {
                            if(this.cblZarz.SelectedItem == null)
                            {
                                if (err != "") err += ",";
                                err += " Nie wybrano adresata wiadomości";
                                wynik = false;
                            }
                        }
            }
            // lblError is written only when there is something to show, so an earlier message
            // stays when this pass finds no errors.
            if (err != "")
                lblError.Text = Wspolne.FormatJQueryError(err);         
            // When validation passes, the result is the negation of PrzejdzNaPrawa. If that method
            // opens the rights dialog, this returns false and the save stops. Because
            // PrzejdzNaPrawa then sets a session flag, the next submission passes.
            if(wynik)
                return !PrzejdzNaPrawa();
            else
                return wynik;
        }

        /// <summary>
        /// Opens the rights dialog at most once per session, and only when adding (WSP_CP_AKCJA
        /// "DODAJ"), a row is in the session, the dialog has not been shown yet, and
        /// ZmianaPraw.PrzejdzNaPrawa returns true for the rights list kept in the session. Returns
        /// true when it opened the dialog.
        /// </summary>
        private bool PrzejdzNaPrawa()
        {
            if (Session["WSP_CP_AKCJA"] != null && Session["WSP_CP_ROW"] != null
                    && Session["WSP_CP_MPZ_PRAWA_PYTANO"] == null
                    && Session["WSP_CP_AKCJA"].ToString() == "DODAJ"
                    && Session["WSP_CP_MPZ_PRAWA"] != null && ZmianaPraw.PrzejdzNaPrawa((ArrayList)Session["WSP_CP_MPZ_PRAWA"]))
            {
                string strScript = "";
                // The script moves the dialog element back into the first form before opening it.
                // jQuery UI moves dialog content outside the form, so without this its inputs
                // would not post back.
                strScript += " $( \"#dialog-form-prawa\" ).parent().appendTo(jQuery(\"form:first\")); ";
                strScript += " $( \"#dialog-form-prawa\" ).dialog( \"open\" ); ";

                // The script only defines PytajOPrawa and does not run it. It runs through the
                // body onLoad attribute added below.
                strScript = "<script type=\"text/javascript\"> function PytajOPrawa() {" + strScript + "}</script>";

                Type cstype = this.GetType();
                // Registration under the key "PytajOPrawa" is skipped if a script with that key is
                // already registered on this page.
                if (!ClientScript.IsStartupScriptRegistered("PytajOPrawa"))
                {
                    ClientScript.RegisterStartupScript(cstype, "PytajOPrawa", strScript);
                }
                //musi byc!
                this.body.Attributes.Add("onLoad", "PytajOPrawa();");
                // The flag is never cleared in these methods, so later saves in the same session
                // skip the dialog even while the action is still DODAJ.
                Session["WSP_CP_MPZ_PRAWA_PYTANO"] = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the checked sections of the change. It returns true without writing anything once
        /// KJ acceptance is recorded (DATA_AKCEPTACJI_KJ set) or when the action is USUN. On any
        /// failure it puts a message in lblError and returns false.
        /// </summary>
        private bool ZapiszWybrane()
        {
            //akceptacja 3.5 nie zapisujemy wybranych
            if (Session["WSP_CP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WSP_CP_ROW podczas zapisu wybranych sekcji");
                return false;
            }
            WspolpracaCPRow drZ = (WspolpracaCPRow)Session["WSP_CP_ROW"];

            if (drZ.DATA_AKCEPTACJI_KJ > DateTime.MinValue)
            {
                return true;
            }

            if (Session["WSP_CP_AKCJA"].ToString() == "USUN") return true;

            SqlCommand commDodaj = new SqlCommand();
            commDodaj.Connection = this.conn;
            commDodaj.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_SEKCJE_WYBRANE_BATCH]";
            commDodaj.CommandType = CommandType.StoredProcedure;
            commDodaj.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            commDodaj.Parameters.Add("@P_SEKCJE_XML", System.Data.SqlDbType.Text);


            //strukturka sekcji
            DataSet ds = new DataSet("Ds");
            DataTable dt = new DataTable("SEKCJE");
            DataColumn idsec = new DataColumn("ID_SEKCJI", typeof(Guid));

            ds.Tables.Add(dt);
            dt.Columns.Add(idsec);

            //ktore wybrane, id sekcji = guid = datakeys
            try
            {
                for (int i = 0; i < dlSekcje.Items.Count; i++)
                {
                    if (dlSekcje.DataKeys[i] != null && dlSekcje.Items[i].Controls != null && dlSekcje.Items[i].Controls[1] != null
                        && dlSekcje.Items[i].Controls[1] is System.Web.UI.WebControls.CheckBox
                        && (dlSekcje.Items[i].Controls[1] as System.Web.UI.WebControls.CheckBox).Checked)
                    {
                        DataRow dr = dt.NewRow();

                        // The data key is cast to Guid, so a key of another type throws. The catch
                        // below turns that into an error message instead of a crash.
                        dr["ID_SEKCJI"] = (Guid)dlSekcje.DataKeys[i];

                        dt.Rows.Add(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zbierania wybranych:" + ex.Message);
                return false;
            }

            // At least one section must be checked, so an empty selection stops the save before
            // any database call.
            if (dt.Rows.Count <= 0)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie wybrano żadnej sekcji aneksu");
                return false;
            }

            try
            {
                commDodaj.Parameters["@P_ID_ZMIANY"].Value = drZ.ID_ZMIANY;

                commDodaj.Parameters["@P_SEKCJE_XML"].Value = ds.GetXml();
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd inicjacji parametrów podczas zapisu wybranych sekcji:" + e.Message);
                return false;
            }

            string err = "";
            // The return value of WykonajCommand is not used here. Failure is judged only by err
            // being filled.
            Data.WykonajCommand(commDodaj, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd zapisu wybranych sekcji: " + err);
                return false;
            }

            return true;            
        }

        /// <summary>
        /// Saves the request row. The session action picks the operation: DODAJ gives INSERT,
        /// EDYTUJ gives UPDATE and also sends the three opinions, and USUN gives DELETE. For any
        /// other action no operation value is assigned. Returns false, with a message in lblError,
        /// on missing session data, a parameter error or a failed command.
        /// </summary>
        private bool ZapiszWniosek()
        {
            if (Session["WSP_CP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WSP_CP_ROW podczas zapisu wniosku");
                return false;
            }
            if (Session["WSP_CP_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak WSP_CP_AKCJA podczas zapisu wniosku");
                return false;
            }
            WspolpracaCPRow drZ = (WspolpracaCPRow)Session["WSP_CP_ROW"];

            SqlCommand cdadj = new SqlCommand();
            cdadj.Connection = this.conn;
            cdadj.CommandText = "dbo.[AK_ZMIANA_WARUNKOW_CP_BATCH]";
            cdadj.CommandType = CommandType.StoredProcedure;
            cdadj.Parameters.Add("@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cdadj.Parameters.Add("@P_ID_UMOWY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cdadj.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);
            cdadj.Parameters.Add("@P_KWOTA", System.Data.SqlDbType.Money, 4);
            cdadj.Parameters.Add("@P_UZASADNIENIE", System.Data.SqlDbType.VarChar, 4000);
            cdadj.Parameters.Add("@P_OPERACJA", System.Data.SqlDbType.Char, 12);
            cdadj.Parameters.Add("@P_DATA_ZMIANY", System.Data.SqlDbType.DateTime, 8);
            cdadj.Parameters.Add("@P_OPINIA_ZA", System.Data.SqlDbType.NVarChar, -1);
            cdadj.Parameters.Add("@P_OPINIA_PRW", System.Data.SqlDbType.NVarChar, -1);
            cdadj.Parameters.Add("@P_DO_PZ_ZA", System.Data.SqlDbType.VarChar, 12);
            cdadj.Parameters.Add("@P_ADRESACI_XML", System.Data.SqlDbType.Xml);
            cdadj.Parameters.Add("@P_TELEFON", System.Data.SqlDbType.Decimal);
            cdadj.Parameters.Add("@P_TELEFON_MODEM", System.Data.SqlDbType.Decimal);
            cdadj.Parameters.Add("@P_KILOMETRY", System.Data.SqlDbType.Int);
            cdadj.Parameters.Add("@P_ID_MPZ_NEW", System.Data.SqlDbType.UniqueIdentifier, 16);
            cdadj.Parameters.Add("@P_ID_STANOWISKA_NEW", System.Data.SqlDbType.UniqueIdentifier, 16);
            cdadj.Parameters.Add("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier, 16);
            cdadj.Parameters.Add("@P_OPINIA_AP", System.Data.SqlDbType.NVarChar);
            
            if (Session["WSP_CP_AKCJA"].ToString() == "DODAJ")
            {
                 cdadj.Parameters["@P_OPERACJA"].Value = "INSERT";
            }
            else
            {
                if (Session["WSP_CP_AKCJA"].ToString() == "EDYTUJ")
                {
                    cdadj.Parameters["@P_OPERACJA"].Value = "UPDATE";                    
                    cdadj.Parameters["@P_OPINIA_ZA"].Value = drZ.OPINIA_ZA; 
				    cdadj.Parameters["@P_OPINIA_PRW"].Value = drZ.OPINIA_PRW;
                    cdadj.Parameters["@P_OPINIA_AP"].Value = drZ.OPINIA_AP;
                }
                else if(Session["WSP_CP_AKCJA"].ToString() == "USUN")
                {
                    cdadj.Parameters["@P_OPERACJA"].Value = "DELETE";                    
                }
            }

            //MPZ i ID_STANOWISKA
            try
            {
                // The new MPZ and position ids come from ViewState, not from the row. Each goes as
                // DBNull unless ViewState holds a non-empty Guid.
                cdadj.Parameters["@P_ID_ZMIANY"].Value = drZ.ID_ZMIANY;
                cdadj.Parameters["@P_ID_MPZ_NEW"].Value = DBNull.Value; 
                if (this.ViewState["ID_MPZ_NEW"] != null && this.ViewState["ID_MPZ_NEW"] is Guid
                                                    && ((Guid)this.ViewState["ID_MPZ_NEW"]) != Guid.Empty)                        
                        cdadj.Parameters["@P_ID_MPZ_NEW"].Value = (Guid)this.ViewState["ID_MPZ_NEW"];

                cdadj.Parameters["@P_ID_STANOWISKA_NEW"].Value = DBNull.Value; 
                if (this.ViewState["ID_STANOWISKA_NEW"] != null && this.ViewState["ID_STANOWISKA_NEW"] is Guid
                    && ((Guid)this.ViewState["ID_STANOWISKA_NEW"]) != Guid.Empty)
                    cdadj.Parameters["@P_ID_STANOWISKA_NEW"].Value = (Guid)this.ViewState["ID_STANOWISKA_NEW"];

                // An empty Guid in the row means "not set" and is sent as DBNull, for the scheme
                // here and for the agreement id below.
                if (drZ.ID_SCHEMATU != Guid.Empty) cdadj.Parameters["@P_ID_SCHEMATU"].Value = drZ.ID_SCHEMATU;
                else cdadj.Parameters["@P_ID_SCHEMATU"].Value = DBNull.Value;

                // The amount is sent only while its panel is visible. When the panel is hidden, no
                // value is assigned to @P_KWOTA here.
                if (divKwota.Style["display"] != "none")
                {
                    // decimal.MinValue marks an unset amount in the row. Nothing is below it, so
                    // only exactly MinValue becomes DBNull, and any real amount, even negative, is
                    // sent.
                    if (drZ.KWOTA_NEW <= decimal.MinValue)
                    {
                        cdadj.Parameters["@P_KWOTA"].Value = DBNull.Value;
                    }
                    else
                    {
                        cdadj.Parameters["@P_KWOTA"].Value = drZ.KWOTA_NEW;
                    }
                }

                // Each limit goes as DBNull when its panel is hidden. A limit typed into a hidden
                // panel is therefore never saved.
                if(divLimityTelefon.Style["display"] != "none")
                {
                    if (drZ.TELEFON_NEW <= decimal.MinValue)
                    {
                        cdadj.Parameters["@P_TELEFON"].Value = DBNull.Value;
                    }
                    else
                    {
                        cdadj.Parameters["@P_TELEFON"].Value = drZ.TELEFON_NEW;
                    }
                }
                else
                {
                    cdadj.Parameters["@P_TELEFON"].Value = DBNull.Value;
                }

                if(divLimityTelefonModem.Style["display"] != "none")
                {
                    if (drZ.TELEFON_MODEM_NEW <= decimal.MinValue)
                    {
                        cdadj.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value;
                    }
                    else
                    {
                        cdadj.Parameters["@P_TELEFON_MODEM"].Value = drZ.TELEFON_MODEM_NEW;
                    }
                }
                else
                {
                    cdadj.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value;
                }

                if (divLimityKilometry.Style["display"] != "none")
                {
                    // int.MinValue plays the same "unset" role for kilometres as decimal.MinValue
                    // does for the money values.
                    if (drZ.KILOMETRY_NEW <= int.MinValue)
                    {
                        cdadj.Parameters["@P_KILOMETRY"].Value = DBNull.Value;
                    }
                    else
                    {
                        cdadj.Parameters["@P_KILOMETRY"].Value = drZ.KILOMETRY_NEW;
                    }
                }
                else
                {
                    cdadj.Parameters["@P_KILOMETRY"].Value = DBNull.Value;
                }

                cdadj.Parameters["@P_UZASADNIENIE"].Value = drZ.UZASADNIENIE;
                // The company id comes from the session key ID_FIRMY, not from the request row.
                cdadj.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

                if (drZ.ID_UMOWY != Guid.Empty) cdadj.Parameters["@P_ID_UMOWY"].Value = drZ.ID_UMOWY;
                else cdadj.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;
                if (drZ.DATA_ZMIANY != DateTime.MinValue) cdadj.Parameters["@P_DATA_ZMIANY"].Value = drZ.DATA_ZMIANY;
                else cdadj.Parameters["@P_DATA_ZMIANY"].Value = DBNull.Value;

                string IDZMIANY = drZ.ID_ZMIANY.ToString();

                // Recipient data is built only when one of the lists has a selection. Otherwise
                // @P_DO_PZ_ZA and @P_ADRESACI_XML get no value here.
                if ((this.cblPZ != null && this.cblPZ.SelectedItem != null) || (this.cblZarz != null && this.cblZarz.SelectedItem != null))
                {//PZ lub ZA
                    string doPZ_ZA = "";
                    string adresaciXML = "";
                    DataTable dtAdresaci = new DataTable("ADRESACI");
                    DataSet dsAdresaci = new DataSet("DS");
                    DataColumn dcIDU = new DataColumn("ID_UZYTKOWNIKA", typeof(System.Guid));
                    DataColumn dcEMAIL = new DataColumn("EMAIL", typeof(System.String));
                    dtAdresaci.Columns.AddRange(new DataColumn[] { dcIDU, dcEMAIL });
                    dsAdresaci.Tables.Add(dtAdresaci);

                    // If both lists have selections, PZ wins, because this method does not recheck
                    // the rule that only one list may be used.
                    if (this.cblPZ.SelectedItem != null)
                    {
                        doPZ_ZA = "PZ";
                        for (int i = 0; i < cblPZ.Items.Count; i++)
                        {
                            // Each selected item with a non-empty Value becomes one row. The Value
                            // is parsed as a Guid (a bad format throws and is reported by the
                            // catch), and the text, with the <small> tags removed and trimmed, is
                            // stored as the email.
                            if (cblPZ.Items[i].Selected && cblPZ.Items[i].Value != null && cblPZ.Items[i].Value != "")
                            {
                                DataRow drA = dtAdresaci.NewRow();
                                drA["ID_UZYTKOWNIKA"] = new Guid(cblPZ.Items[i].Value);
                                drA["EMAIL"] = cblPZ.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                dtAdresaci.Rows.Add(drA);
                            }
                        }
                    }
                    else if (this.cblZarz.SelectedItem != null)
                    {
                        doPZ_ZA = "ZA";
                        for (int i = 0; i < cblZarz.Items.Count; i++)
                        {
                            if (cblZarz.Items[i].Selected && cblZarz.Items[i].Value != null && cblZarz.Items[i].Value != "")
                            {
                                DataRow drA = dtAdresaci.NewRow();
                                drA["ID_UZYTKOWNIKA"] = new Guid(cblZarz.Items[i].Value);
                                drA["EMAIL"] = cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                dtAdresaci.Rows.Add(drA);
                            }
                        }
                    }

                    adresaciXML = dsAdresaci.GetXml();

                    if (doPZ_ZA != "")
                        cdadj.Parameters["@P_DO_PZ_ZA"].Value = doPZ_ZA;
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                        return false;
                    }
                    // The code treats "<DS />" as the XML of an empty table. This catches a
                    // selection whose items all had empty values, which would leave no recipients.
                    if (adresaciXML != "" && adresaciXML != "<DS />")
                        cdadj.Parameters["@P_ADRESACI_XML"].Value = adresaciXML;
                    else
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Brak adresów email(XML).");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów przed zapisem wniosku: " + e.Message);
                return false;
            }

            string err = "";
            // Unlike ZapiszWybrane, this method uses the return value of WykonajCommand to detect
            // failure, and shows the returned error text.
            if(!Data.WykonajCommand(cdadj, ref err))
            {
                lblError.Text = Wspolne.FormatJQueryError(err);                
                return false;
            }            

            // After a successful insert the action becomes EDYTUJ, so saving the same row again
            // sends UPDATE instead of a second INSERT. It also means PrzejdzNaPrawa no longer
            // offers the rights dialog for this row.
            if (Session["WSP_CP_AKCJA"].ToString() == "DODAJ") //po dodaniu zmieniam na edytuj
                Session["WSP_CP_AKCJA"] = "EDYTUJ";            

            return true;
        }  
    }
}
