/*
 * Validates and saves a change of cooperation terms on an ASP.NET page, working from objects held
 * in session state. PoprawneDane checks the format of the text boxes, then the session row
 * (WSP_ROW) and stage (WSP_ETAP) for required fields that depend on stage codes and mail
 * recipients, and writes every problem to lblError. When the checks pass, it may instead open a
 * rights dialog through PrzejdzNaPrawa. Zapisz fills cmdZmianaWarunkowBatch from the session row
 * and page controls, adds XML for recipients and derived pay items, and runs it. ZapiszPrawa
 * writes application and unit rights through stored procedures on a connection and transaction
 * passed in by the caller, and like the others signals failure by returning false with a message
 * in lblError.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GardaRia.DataMod;
using GardaRia.KOLKaP.Class;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspSzczegoly : System.Web.UI.Page
    {
        // Sprawdzenie, czy wszystko jest w pożądku
        private bool PoprawneDane(string akcja)
        {
            // wynik starts true and is cleared by any failed check, while blad gathers every
            // message. All problems are reported together instead of stopping at the first one.
            bool wynik = true;
            string blad = "";

            #region sprawdzenie wprowadzonych parametrów
            // Only non-empty fields are checked. The converted value is thrown away, so the
            // conversion serves only as a format test. Convert.ToDecimal uses the current thread
            // culture, so whether "12,50" or "12.50" is accepted depends on that culture.
            if (tbKwotaNew.Text != "")
            {
                try
                {
                    Convert.ToDecimal(tbKwotaNew.Text);
                }
                catch
                {
                    // The comma goes in only when blad already holds text. For example, a bad
                    // amount followed by a bad phone limit gives " Zły format kwoty, Zły format
                    // limitu na rozmowy telefoniczne".
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Zły format kwoty";
                    wynik = false;
                }
            }
            if (tbLimitTelefonNew.Text != "")
            {
                try
                {
                    Convert.ToDecimal(tbLimitTelefonNew.Text);
                }
                catch
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Zły format limitu na rozmowy telefoniczne";
                    wynik = false;
                }
            }
            if (tbLimitTelefonModemNew.Text != "")
            {
                try
                {
                    Convert.ToDecimal(tbLimitTelefonModemNew.Text);
                }
                catch
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Zły format limitu na rozmowy telefoniczne + modem";
                    wynik = false;
                }
            }
            // The kilometre limit must parse as Int32. "12.5" fails with a format error and
            // "99999999999" fails with an overflow, and the bare catch reports both as a format
            // error.
            if (tbLimitKilometrowNew.Text != "")
            {
                try
                {
                    Convert.ToInt32(tbLimitKilometrowNew.Text);
                }
                catch
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Zły format limitu kilometrów";
                    wynik = false;
                }
            }            
            // Convert.ToDateTime also depends on the thread culture, so the accepted day/month
            // order follows it.
            if (tbDataZmiany.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbDataZmiany.Text);
                }
                catch
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Zły format daty zmiany";
                    wynik = false;
                }
            }            
            #endregion sprawdzenie wprowadzonych parametrów

            // The tab checks below need both the stage and the row from session. If both are
            // missing, two messages are added.
            if (Session["WSP_ETAP"] == null)
            {
                if (blad != "")
                    blad = blad + ",";
                blad = blad + "Brak parametru WSP_ETAP zapis nie będzie możliwy";
                wynik = false;
            }
            if (Session["WSP_ROW"] == null)
            {
                if (blad != "")
                    blad = blad + ",";
                blad = blad + "Brak parametru WSP_ROW zapis nie będzie możliwy";
                wynik = false;
            }
            if (Session["WSP_ROW"] != null && Session["WSP_ETAP"] != null)
            {
                Class.Wspolpraca.WspolpracaRow RowWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                Etap Etap = (Etap)Session["WSP_ETAP"];

                #region walidacje według zakładek
                // Guid.Empty in the row marks a value the user has not chosen. The same sentinel
                // is turned into NULL in Zapisz.
                if (RowWsp.ID_MPZ_NEW == System.Guid.Empty)
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Brak nowej jednostki";
                    wynik = false;
                }
                if (RowWsp.ID_STANOWISKA_NEW == System.Guid.Empty)
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Brak nowego stanowiska";
                    wynik = false;
                }
                if (RowWsp.ID_OKRESU_UMOWY_NEW == System.Guid.Empty) // okres umowy
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Brak nowego okresu umowy";
                    wynik = false;
                }

                // The schema is required only when the new position has active schemas. This query
                // loads them, with "T" meaning active, into the dsWspolpraca table.
                if (RowWsp.ID_STANOWISKA_NEW != System.Guid.Empty)
                {
                    SqlCommand cmd = new SqlCommand
                    {
                        CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST",
                        CommandType = CommandType.StoredProcedure,
                        Connection = this.conn,
                        Parameters =
                        {
                            {
                                "@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier
                            },
                            {
                                "@P_AKTYWNE", SqlDbType.Char, 1
                            }
                        }
                    };
                    cmd.Parameters["@P_AKTYWNE"].Value = "T";
                    cmd.Parameters["@P_ID_STANOWISKA"].Value = RowWsp.ID_STANOWISKA_NEW;
                    string komunikat = "";
                    // A failed read adds an error but does not skip the row-count check that
                    // follows.
                    if (!Data.GetTable(cmd, this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref komunikat))
                    {
                        if (blad != "")
                            blad = blad + ",";

                        blad = blad + "Błąd podczas odczytu schematów uprawnień: " + komunikat;
                        wynik = false;
                    }
                    // If the position has at least one active schema, the row must carry
                    // ID_SCHEMATU. If it has none, the schema may stay empty.
                    if (this.dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0)
		            {
		                if(RowWsp.ID_SCHEMATU == System.Guid.Empty) // schemat uprawnień
                        {
                            if (blad != "")
                                blad = blad + ",";
                            blad = blad + " Brak schematu uprawnień na zakładce prawa";
                            wynik = false;
                        }		                
		            }
                }
                // kod keeps the current stage code. tkod and the two follow-up codes are copies
                // passed by ref to KolejnyEtapAktualizuj, which may overwrite them, so the checks
                // below fire when either the current code or the value tkod holds after that call
                // matches.
                string kod = Etap.KOD;
                string tkod = Etap.KOD;
                string tkolejny = Etap.KOD_KOLEJNEGO;
                string tkolejny2 = Etap.KOD_KOLEJNEGO2;
                KolejnyEtapAktualizuj(ref tkod, ref tkolejny, ref tkolejny2);

                // A justification is required only for the ZAT_KJ code and only when the action is
                // not "ZAPISZ". For example, with kod "ZAT_KJ", akcja "ZAPISZ" and an empty
                // UZASADNIENIE, no error is raised.
                if (RowWsp.UZASADNIENIE == null || RowWsp.UZASADNIENIE == "")
                {
                    if (kod == "ZAT_KJ" || tkod == "ZAT_KJ")
                    {
                        if (akcja != "ZAPISZ")
                        {
                            if (blad != "")
                                blad = blad + ",";
                            blad = blad + " Brak uzasadnienia";
                            wynik = false;
                        }
                    }
                }
                // The AP opinion is kept in OPINIA_ZP and is required for ZAT_AP whatever the
                // action.
                if (RowWsp.OPINIA_ZP == null || RowWsp.OPINIA_ZP == "")
                {
                    // wymuszenie wprowadzenia opinii przez AP
                    if (
                        (kod == "ZAT_AP" || tkod == "ZAT_AP")
                       )
                    {
                        if (blad != "")
                            blad = blad + ",";
                        blad = blad + " Brak opinii AP";
                        wynik = false;
                    }
                }
                if (RowWsp.OPINIA_PZ == null || RowWsp.OPINIA_PZ == "")
                {
                    // wymuszenie wprowadzenia opinii przez PZ
                    if (
                        (kod == "ZAT_PZ" || tkod == "ZAT_PZ")
                        )
                    {
                        if (blad != "")
                            blad = blad + ",";
                        blad = blad + " Brak opinii PZ";
                        wynik = false;
                    }
                }
                // A DATA_ZMIANY at or below DateTime.MinValue counts as not set. This matches the
                // sentinel Zapisz converts to NULL.
                if (RowWsp.DATA_ZMIANY <= DateTime.MinValue)
                {
                    if (blad != "")
                        blad = blad + ",";
                    blad = blad + " Brak daty zmiany";
                    wynik = false;
                }
                // CzyMailePzZa sets both flags by ref. If both are set, exactly one of the PZ and
                // ZA lists must have a checked item. If only one is set, that list must have one.
                // If neither is set, recipients are not checked. SelectedItem is null when no item
                // in the list is checked.
                bool mailePz = false;
                bool maileZa = false;
                CzyMailePzZa(Etap, RowWsp, ref mailePz, ref maileZa);
                if (mailePz && maileZa)
                {
                    if (this.cblPZ.SelectedItem == null && this.cblZarz.SelectedItem == null)
                    {
                        if (blad != "")
                            blad = blad + ",";
                        blad = blad + " Nie wybrano adresata wiadomości";
                        wynik = false;
                    }
                    else if (this.cblPZ.SelectedItem != null && this.cblZarz.SelectedItem != null)
                    {
                        if (blad != "")
                            blad = blad + ",";
                        blad = blad + " Można wybrać tylko adresatów PZ lub tylko ZA";
                        wynik = false;
                    }
                }
                else if (mailePz)
                {
                    if (this.cblPZ.SelectedItem == null)
                    {
                        if (blad != "")
                            blad = blad + ",";
                        blad = blad + " Nie wybrano adresata wiadomości";
                        wynik = false;
                    }
                }
                else if (maileZa)
                {
                    if (this.cblZarz.SelectedItem == null)
                    {
                        if (blad != "")
                            blad = blad + ",";
                        blad = blad + " Nie wybrano adresata wiadomości";
                        wynik = false;
                    }
                }
                #endregion walidacje według zakładek
            }
            // Messages are formatted by Wspolne.FormatJQueryError only when some check failed.
            if (blad != "")
            {
                lblError.Text = Wspolne.FormatJQueryError(blad);
            }

            // When the data is valid, the result is the negation of PrzejdzNaPrawa. If the rights
            // dialog is opened, validation reports false so the caller does not save yet. On the
            // next pass the WSP_MPZ_PRAWA_PYTANO flag stops the question, PrzejdzNaPrawa returns
            // false, and validation returns true.
            if (wynik)
                return !PrzejdzNaPrawa();
            else
                return wynik;
        }

        // odnośnie przejścia na prawa
        private bool PrzejdzNaPrawa()
        {
            // The question is asked only for the DODAJ action and only while WSP_MPZ_PRAWA_PYTANO
            // is absent. The null test on WSP_AKCJA comes first in the && chain, so ToString is
            // never called on null.
            if (
                Session["WSP_AKCJA"] != null
                && Session["WSP_ROW"] != null
                && Session["WSP_MPZ_PRAWA_PYTANO"] == null
                && Session["WSP_AKCJA"].ToString() == "DODAJ"
                )
            {
                // ZmianaPraw.PrzejdzNaPrawa decides from the unit rights list in session whether
                // the user should be asked.
                if (Session["WSP_MPZ_PRAWA"] != null && ZmianaPraw.PrzejdzNaPrawa((ArrayList)Session["WSP_MPZ_PRAWA"]))
                {
                    String skrypt = "";
                    skrypt += " $( \"#dialog-form-prawa\" ).parent().appendTo(jQuery(\"form:first\")); ";
                    skrypt += " $( \"#dialog-form-prawa\" ).dialog( \"open\" ); ";
                    // The script is wrapped in a function PytajOPrawa. It moves the dialog element
                    // inside the first form before opening it, so the dialog's controls sit inside
                    // the form.
                    skrypt = "<script type=\"text/javascript\"> function PytajOPrawa() {" + skrypt + "}</script>";
                    System.Type cstype = this.GetType();
                    // The key check prevents registering the same startup script twice. The body
                    // onLoad attribute then calls the function when the page loads.
                    if (!ClientScript.IsStartupScriptRegistered("PytajOPrawa"))
                    {
                        ClientScript.RegisterStartupScript(cstype, "PytajOPrawa", skrypt);
                    }
                    body.Attributes.Add("onLoad", "PytajOPrawa();");
                    // The flag is set before returning so that the next validation pass goes on to
                    // save instead of asking again.
                    Session["WSP_MPZ_PRAWA_PYTANO"] = true;
                    return true;
                }
            }
            return false;
        }

        //odnośnie zapisu wyników/zmian
        private bool Zapisz()
        {
            // Both the action and the row must be in session. Otherwise nothing is sent and the
            // "Brak parametru AKCJA" message is shown.
            if (Session["WSP_AKCJA"] != null && Session["WSP_ROW"] != null)
            {
                cmdZmianaWarunkowBatch.Parameters["@P_ID_FIRMY"].Value = (Guid)Session["ID_FIRMY"];

                Class.Wspolpraca.WspolpracaRow RowWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                // DODAJ maps to INSERT, EDYTUJ to UPDATE and USUN to DELETE. Any other action
                // leaves @P_OPERACJA with whatever value the command already holds.
                if (Session["WSP_AKCJA"].ToString() == "DODAJ")
                {
                    cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "INSERT";
                }
                else if (Session["WSP_AKCJA"].ToString() == "EDYTUJ")
                {
                    cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "UPDATE";
                }
                else if (Session["WSP_AKCJA"].ToString() == "USUN")
                {
                    cmdZmianaWarunkowBatch.Parameters["@P_OPERACJA"].Value = "DELETE";
                }

                try
                {
                    cmdZmianaWarunkowBatch.Parameters["@P_ID_ZMIANY"].Value = RowWsp.ID_ZMIANY;
                    cmdZmianaWarunkowBatch.Parameters["@P_KWOTA"].Value = RowWsp.KWOTA_NEW;
                    cmdZmianaWarunkowBatch.Parameters["@P_UZASADNIENIE"].Value = RowWsp.UZASADNIENIE;
                    cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_ZP"].Value = RowWsp.OPINIA_ZP;
                    cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_PZ"].Value = RowWsp.OPINIA_PZ;
                    cmdZmianaWarunkowBatch.Parameters["@P_OPINIA_ZA"].Value = RowWsp.OPINIA_ZA;
                    // Each optional key follows the same pattern: Guid.Empty (or DateTime.MinValue
                    // for the date) becomes DBNull.Value, so the procedure receives NULL instead
                    // of an all-zero identifier.
                    if (RowWsp.ID_UMOWY != Guid.Empty)
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_UMOWY"].Value = RowWsp.ID_UMOWY;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_UMOWY"].Value = DBNull.Value;

                    if (RowWsp.ID_MPZ_NEW != Guid.Empty)
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_MPZ"].Value = RowWsp.ID_MPZ_NEW;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_MPZ"].Value = DBNull.Value;


                    if (RowWsp.ID_STANOWISKA_NEW != Guid.Empty)
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_STANOWISKA"].Value = RowWsp.ID_STANOWISKA_NEW;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_STANOWISKA"].Value = DBNull.Value;

                    if (RowWsp.ID_ETATU_NEW != Guid.Empty)
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_ETATU"].Value = RowWsp.ID_ETATU_NEW;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_ETATU"].Value = DBNull.Value;

                    if (RowWsp.ID_OKRESU_UMOWY_NEW != Guid.Empty)
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_OKRESU_UMOWY_NEW"].Value = RowWsp.ID_OKRESU_UMOWY_NEW;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_OKRESU_UMOWY_NEW"].Value = DBNull.Value;

                    if (RowWsp.DATA_ZMIANY != DateTime.MinValue)
                        cmdZmianaWarunkowBatch.Parameters["@P_DATA_ZMIANY"].Value = RowWsp.DATA_ZMIANY;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_DATA_ZMIANY"].Value = DBNull.Value;

                    if (RowWsp.ID_SCHEMATU != Guid.Empty)
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_SCHEMATU"].Value = RowWsp.ID_SCHEMATU;
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ID_SCHEMATU"].Value = DBNull.Value;

                    // A limit is sent only while its div is visible. A hidden div sends NULL even
                    // when the row holds a value. Decimal.MinValue and Int32.MinValue in the row
                    // mean the limit was not entered.
                    if (this.divLimityTelefon.Style["display"] != "none")
                    {
                        if (RowWsp.TELEFON_NEW > Decimal.MinValue)
                            cmdZmianaWarunkowBatch.Parameters["@P_TELEFON"].Value = RowWsp.TELEFON_NEW;
                        else
                            cmdZmianaWarunkowBatch.Parameters["@P_TELEFON"].Value = DBNull.Value;
                    }
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_TELEFON"].Value = DBNull.Value;

                    if (this.divLimityTelefonModem.Style["display"] != "none")
                    {
                        if (RowWsp.TELEFON_MODEM_NEW > Decimal.MinValue)
                            cmdZmianaWarunkowBatch.Parameters["@P_TELEFON_MODEM"].Value = RowWsp.TELEFON_MODEM_NEW;
                        else
                            cmdZmianaWarunkowBatch.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value;
                    }
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_TELEFON_MODEM"].Value = DBNull.Value;

                    if (this.divLimityKilometry.Style["display"] != "none")
                    {
                        if (RowWsp.KILOMETRY_NEW > Int32.MinValue)
                            cmdZmianaWarunkowBatch.Parameters["@P_KILOMETRY"].Value = RowWsp.KILOMETRY_NEW;
                        else
                            cmdZmianaWarunkowBatch.Parameters["@P_KILOMETRY"].Value = DBNull.Value;
                    }
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_KILOMETRY"].Value = DBNull.Value;

                    // The PZ list wins. If both lists have checked items, only PZ recipients are
                    // collected and @P_AP_DO is "PZ". Validation in PoprawneDane normally rejects
                    // that case.
                    if ((this.cblPZ != null && this.cblPZ.SelectedItem != null) || (this.cblZarz != null && this.cblZarz.SelectedItem != null))
                    {
                        string adresaci = "";
                        string ap_do = "";
                        string xml = "";

                        DataTable dt = new DataTable("ADRESACI");
                        DataColumn dc = new DataColumn("ID_UZYTKOWNIKA", typeof(Guid));
                        DataColumn dce = new DataColumn("EMAIL", typeof(string));
                        dt.Columns.AddRange(new DataColumn[] { dc, dce });
                        DataSet ds = new DataSet("DS");
                        ds.Tables.Add(dt);

                        if (this.cblPZ.SelectedItem != null)
                        {
                            ap_do = "PZ";
                            for (int i = 0; i < this.cblPZ.Items.Count; ++i)
                            {
                                // Only checked items with a non-empty value become recipients. The
                                // value is parsed as the user Guid, and a bad value throws into
                                // the catch below. The item text, with <small> tags removed,
                                // becomes the email.
                                if (this.cblPZ.Items[i].Selected && this.cblPZ.Items[i].Value != null && this.cblPZ.Items[i].Value != "")
                                {
                                    adresaci = adresaci + this.cblPZ.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                                    DataRow dr = dt.NewRow();
                                    dr["ID_UZYTKOWNIKA"] = new Guid(this.cblPZ.Items[i].Value);
                                    dr["EMAIL"] = this.cblPZ.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                        else if (this.cblZarz.SelectedItem != null)
                        {
                            ap_do = "ZA";
                            for (int i = 0; i < this.cblZarz.Items.Count; ++i)
                            {
                                if (this.cblZarz.Items[i].Selected && this.cblZarz.Items[i].Value != null && this.cblZarz.Items[i].Value != "")
                                {
                                    adresaci = adresaci + this.cblZarz.Items[i].Text.Trim().Replace("<small>", "").Replace("</small>", "") + ";";
                                    DataRow dr = dt.NewRow();
                                    dr["ID_UZYTKOWNIKA"] = new Guid(this.cblZarz.Items[i].Value);
                                    dr["EMAIL"] = this.cblZarz.Items[i].Text.Replace("<small>", "").Replace("</small>", "").Trim();
                                    dt.Rows.Add(dr);
                                }
                            }
                        }

                        // GetXml yields a <DS> root with one <ADRESACI> element per row, holding
                        // ID_UZYTKOWNIKA and EMAIL. An empty table gives "<DS />", which is sent
                        // as NULL.
                        xml = ds.GetXml();

                        if (ap_do != "")
                            cmdZmianaWarunkowBatch.Parameters["@P_AP_DO"].Value = ap_do;
                        else
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Nie zidentyfikowano adresata (PZ/ZA).");
                            return false;
                        }
                        if(xml != "" && xml != "<DS />")
                            cmdZmianaWarunkowBatch.Parameters["@P_ADRESACI_XML"].Value = xml;
                        else
                            cmdZmianaWarunkowBatch.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value;
                    }
                    else
                        cmdZmianaWarunkowBatch.Parameters["@P_ADRESACI_XML"].Value = DBNull.Value;

                    // The derived-pay XML defaults to NULL and is built from the session table
                    // only when WSP_POCHODNE exists.
                    cmdZmianaWarunkowBatch.Parameters["@P_POCHODNE_XML"].Value = DBNull.Value;
                    if (Session["WSP_POCHODNE"] != null)
                    {
                        System.Text.StringBuilder sb = new System.Text.StringBuilder("<Pochodne>");
                        foreach (DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTRow srow in (DsWspolpraca.AK_ZMIANA_WARUNKOW_POCHODNE_PLACY_LISTDataTable)Session["WSP_POCHODNE"])
                        {
                            sb.AppendLine("<Pochodna>");
                            sb.AppendLine("<ID_POCHODNEJ>" + srow.ID_POCHODNEJ.ToString() + "</ID_POCHODNEJ>");
                            sb.AppendLine("<ID_ZMIANY>" + srow.ID_ZMIANY.ToString() + "</ID_ZMIANY>");
                            sb.AppendLine("<ID_POCHODNEJ_SLOWNIK>" + srow.ID_POCHODNEJ_SLOWNIK.ToString() + "</ID_POCHODNEJ_SLOWNIK>");
                            // A comma decimal separator is turned into a dot, so a value rendered
                            // as "1234,50" under a comma culture is written as "1234.50".
                            sb.AppendLine("<WARTOSC>" + srow.WARTOSC.ToString().Replace(',', '.') + "</WARTOSC>");
                            sb.AppendLine("</Pochodna>");
                        }
                        sb.AppendLine("</Pochodne>");

                        cmdZmianaWarunkowBatch.Parameters["@P_POCHODNE_XML"].Value = sb.ToString();
                    }
                }
                catch (Exception er)
                {
                    // Any exception while filling parameters, such as a bad cast or a Guid parse
                    // error, is reported and stops the save before the command runs.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przypisywania parametrów: " + er.Message);
                    return false;
                }

                string komunikat = "";

                // WykonajCommand reports failure through its return value, with the reason in
                // komunikat.
                if (!Data.WykonajCommand(cmdZmianaWarunkowBatch, ref komunikat))
                {
                    lblError.Text = Wspolne.FormatJQueryError(komunikat);
                    return false;
                }
                return true;
            }
            else
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA ");
                return false;
            }
        }
        // zapisz prawa
        private bool ZapiszPrawa(SqlConnection tconn, SqlTransaction transakcja, string etap)
        {
            // All commands here join the caller's transaction. This method neither commits nor
            // rolls back; on failure it only returns false, and the caller decides the outcome.
            if (Session["WSP_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA podczas zapisu praw");
                return false;
            }
            
            // The USUN and PRZEGLADAJ actions write no rights and count as success.
            if (Session["WSP_AKCJA"].ToString() != "USUN" && Session["WSP_AKCJA"].ToString() != "PRZEGLADAJ")
            {
                // operacje na prawach
                if (Session["WSP_ROW"] == null)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak parametru WSP_ROW podczas zapisu praw");
                    return false;
                }

                Class.Wspolpraca.WspolpracaRow RowWsp = (Class.Wspolpraca.WspolpracaRow)Session["WSP_ROW"];
                
                // Each rights list is optional. If its session entry is missing, that part is
                // skipped.
                if (Session["WSP_APLIKACJE_PRAWA"] != null)
                {
                    try
                    {
                        // do nowych
                        SqlCommand cmdNowe = new SqlCommand();
                        cmdNowe.CommandText = "dbo.AK_ZMIANA_WARUNKOW_APLIKACJE_BATCH";
                        cmdNowe.CommandType = CommandType.StoredProcedure;
                        cmdNowe.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                        cmdNowe.Parameters.Add("@P_APLIKACJE_XML", SqlDbType.Text);
                        cmdNowe.Parameters.Add("@P_ID_STANOWISKA_APLIKACJI", SqlDbType.UniqueIdentifier);
                        cmdNowe.Connection = tconn;
                        cmdNowe.Transaction = transakcja;
                        // do starych
                        SqlCommand cmdStare = new SqlCommand();
                        cmdStare.CommandText = "dbo.AK_ZMIANA_WARUNKOW_APLIKACJE_STARE_BATCH";
                        cmdStare.CommandType = CommandType.StoredProcedure;
                        cmdStare.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                        cmdStare.Parameters.Add("@P_APLIKACJE_XML", SqlDbType.Text);
                        cmdStare.Connection = tconn;
                        cmdStare.Transaction = transakcja;

                        ArrayList aplikacjePraw = (ArrayList)Session["WSP_APLIKACJE_PRAWA"];

                        DataSet dsAplikacjeNowe = new DataSet("DS");
                        DataTable dtAplikacjeNowe = new DataTable("APLIKACJE");
                        dtAplikacjeNowe.Columns.Add("ID_APLIKACJI", typeof(Guid));
                        dsAplikacjeNowe.Tables.Add(dtAplikacjeNowe);
                        DataSet dsAplikacjeStare = new DataSet("DS");
                        DataTable dtAplikacjeStare = new DataTable("APLIKACJE");
                        dtAplikacjeStare.Columns.Add("ID_APLIKACJI", typeof(Guid));
                        dsAplikacjeStare.Tables.Add(dtAplikacjeStare);

                        // One entry can go into both tables when PRAWO_NOWE and PRAWO_STARE are
                        // both true. New rights feed the APLIKACJE_BATCH procedure, and old rights
                        // feed the STARE_BATCH one.
                        for (int i = 0; i < aplikacjePraw.Count; ++i)
                        {
                            ZmianaPraw.AplikacjePrawaRow rowAplikacjiSystemowych = (ZmianaPraw.AplikacjePrawaRow)aplikacjePraw[i];
                            if (rowAplikacjiSystemowych.PRAWO_NOWE)
                            {
                                DataRow drAN = dtAplikacjeNowe.NewRow();                                
                                drAN["ID_APLIKACJI"] = rowAplikacjiSystemowych.ID_APLIKACJI;
                                dtAplikacjeNowe.Rows.Add(drAN);
                            }
                            if (rowAplikacjiSystemowych.PRAWO_STARE)
                            {
                                DataRow drAS = dtAplikacjeStare.NewRow();
                                drAS["ID_APLIKACJI"] = rowAplikacjiSystemowych.ID_APLIKACJI;
                                dtAplikacjeStare.Rows.Add(drAS);
                            }
                        }
                        cmdNowe.Parameters["@P_ID_ZMIANY"].Value = RowWsp.ID_ZMIANY;
                        cmdNowe.Parameters["@P_ID_STANOWISKA_APLIKACJI"].Value = RowWsp.ID_STANOWISKA_APLIKACJI;
                        // The XML has a <DS> root with one <APLIKACJE> element holding
                        // ID_APLIKACJI per row. An empty table still sends "<DS />" rather than
                        // NULL.
                        cmdNowe.Parameters["@P_APLIKACJE_XML"].Value = dsAplikacjeNowe.GetXml();
                        cmdStare.Parameters["@P_ID_ZMIANY"].Value = RowWsp.ID_ZMIANY;
                        cmdStare.Parameters["@P_APLIKACJE_XML"].Value = dsAplikacjeStare.GetXml();

                        string komunikat = "";
                        // Success is judged by komunikat being empty, not by the return value. The
                        // new-rights call runs first, and if it fails the old-rights call is not
                        // made.
                        Data.WykonajCommand(cmdNowe, ref komunikat);
                        if (komunikat != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji do bazy: " + komunikat);
                            return false;
                        }

                        Data.WykonajCommand(cmdStare, ref komunikat);
                        if (komunikat != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania starych praw do aplikacji do bazy: " + komunikat);
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji: " + ex.Message);
                        return false;
                    }
                }
                if (Session["WSP_MPZ_PRAWA"] != null)
                {
                    #region nowe/stare prawa do jednostek
                    try
                    {
                        // do nowych
                        SqlCommand cmdNowe = new SqlCommand();
                        cmdNowe.CommandText = "dbo.AK_ZMIANA_WARUNKOW_MPZ_BATCH";
                        cmdNowe.CommandType = CommandType.StoredProcedure;
                        cmdNowe.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                        cmdNowe.Parameters.Add("@P_MPZ_XML", SqlDbType.Text);
                        cmdNowe.Parameters.Add("@P_ID_MPZ_PRAW", SqlDbType.UniqueIdentifier);
                        cmdNowe.Connection = tconn;
                        cmdNowe.Transaction = transakcja;
                        // do starych
                        SqlCommand cmdStare = new SqlCommand();
                        cmdStare.CommandText = "dbo.AK_ZMIANA_WARUNKOW_MPZ_STARE_BATCH";
                        cmdStare.CommandType = CommandType.StoredProcedure;
                        cmdStare.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                        cmdStare.Parameters.Add("@P_MPZ_XML", SqlDbType.Text);
                        cmdStare.Connection = tconn;
                        cmdStare.Transaction = transakcja;

                        ArrayList jednostkiPraw = (ArrayList)Session["WSP_MPZ_PRAWA"];

                        DataSet dsJednostkiNowe = new DataSet("DS");
                        DataTable dtJednostkiNowe = new DataTable("MPZ");
                        dtJednostkiNowe.Columns.Add("ID_MPZ", typeof(Guid));
                        dtJednostkiNowe.Columns.Add("KOD_MPZ", typeof(string));
                        dsJednostkiNowe.Tables.Add(dtJednostkiNowe);
                        DataSet dsJednostkiStare = new DataSet("DS");
                        DataTable dtJednostkiStare = new DataTable("MPZ");
                        dtJednostkiStare.Columns.Add("ID_MPZ", typeof(Guid));
                        dtJednostkiStare.Columns.Add("KOD_MPZ", typeof(string));
                        dsJednostkiStare.Tables.Add(dtJednostkiStare);

                        // New units are added as listed. Old units are deduplicated by KOD_MPZ
                        // before sending.
                        for (int i = 0; i < jednostkiPraw.Count; ++i)
                        {
                            ZmianaPraw.JednostkiPrawaRow rowJednostki = (ZmianaPraw.JednostkiPrawaRow)jednostkiPraw[i];
                            if (rowJednostki.PRAWO_NOWE)
                            {
                                DataRow drJN = dtJednostkiNowe.NewRow();
                                drJN["ID_MPZ"] = rowJednostki.ID_MPZ;
                                drJN["KOD_MPZ"] = rowJednostki.KOD_MPZ;
                                dtJednostkiNowe.Rows.Add(drJN);
                            }
                            if (rowJednostki.PRAWO_STARE)
                            {
                                // Single quotes in the code are doubled for the Select filter. For
                                // example, two entries with KOD_MPZ "A'1" produce the filter
                                // KOD_MPZ = 'A''1'. That filter matches the first row, so the
                                // second entry is skipped.
                                if (dtJednostkiStare.Select("KOD_MPZ = '" + (rowJednostki.KOD_MPZ ?? "").Replace("'", "''") + "'").Length == 0)
                                {
                                    DataRow drJS = dtJednostkiStare.NewRow();
                                    drJS["ID_MPZ"] = rowJednostki.ID_MPZ;
                                    drJS["KOD_MPZ"] = rowJednostki.KOD_MPZ;
                                    dtJednostkiStare.Rows.Add(drJS);
                                }
                            }
                        }
                        cmdNowe.Parameters["@P_ID_ZMIANY"].Value = RowWsp.ID_ZMIANY;
                        cmdStare.Parameters["@P_ID_ZMIANY"].Value = RowWsp.ID_ZMIANY;
                        cmdNowe.Parameters["@P_MPZ_XML"].Value = dsJednostkiNowe.GetXml();
                        cmdStare.Parameters["@P_MPZ_XML"].Value = dsJednostkiStare.GetXml();
                        // Only the new-unit procedure receives ID_MPZ_PRAW.
                        cmdNowe.Parameters["@P_ID_MPZ_PRAW"].Value = RowWsp.ID_MPZ_PRAW;

                        string komunikat = "";
                        // The same order holds as for applications: new units first, then old
                        // units, and the second call is skipped once komunikat holds an error.
                        Data.WykonajCommand(cmdNowe, ref komunikat);
                        if (komunikat != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek do bazy: " + komunikat);
                            return false;
                        }
                        Data.WykonajCommand(cmdStare, ref komunikat);
                        if (komunikat != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek do bazy: " + komunikat);
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do jednostek: " + ex.Message);
                        return false;
                    }
                    #endregion nowe/stare prawa do jednostek
                }
                // Success is also reported when neither rights list was in session.
                return true;
            }
            return true;
        }
    }
}
