/*
 * Checks and fills the limit fields of an agreement-extension form against ranges that the stored
 * procedure STANOWISKA_LIMITY_LIST returns for a position, and validates the whole form before it
 * is saved. The position id comes each time from the PrzedluzenieRow kept in
 * Session["WSP_PU_ROW"]: its new position id if set, otherwise its current one, otherwise a
 * database null. LimityVisible shows or hides the limit panels, OdswiezLimityDlaStanowiska copies
 * the maximum limits into the text boxes and the row, and LimityWidelki compares the typed limits
 * with the ranges. PoprawneDane runs every format, range, session and row check, writes the
 * collected messages to lblError, and may then open the rights dialog through PrzejdzNaPrawa.
 * WarunkiZatrudnienia checks the new amount and the headcount against the pay-grade data for the
 * position.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data.SqlClient;
using System.Data;


namespace GardaRia.KOLKaP
{
    public partial class AdmWspPrzedluzenieSzczegoly : System.Web.UI.Page
    {
        /// <summary>
        /// Decides which limit panels are visible from the first row that STANOWISKA_LIMITY_LIST
        /// returns; it reads only the minimum and maximum columns and does not touch the text boxes
        /// or the session row.
        /// </summary>
        private void LimityVisible()
        {
            //czy wyświetlać, czy ukrywać i czy wyświetlać info o limitach
            SqlCommand cmdLimityWidelki = new SqlCommand();
            // The same procedure, with the same two parameters, is set up in each of the three
            // limit methods here, so a change to its signature has to be made in all three.
            cmdLimityWidelki.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cmdLimityWidelki.CommandType = System.Data.CommandType.StoredProcedure;
            cmdLimityWidelki.Connection = conn;

            // A return-value parameter for the procedure's integer result; nothing in these
            // methods reads it back.
            cmdLimityWidelki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // The value of this parameter is set only when the session row exists; without that
            // row it is left unset when the command runs.
            cmdLimityWidelki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));

            // Position id order: ID_STANOWISKA_NEW wins when it is not Guid.Empty, then
            // ID_STANOWISKA, and if both are empty the procedure receives a database null.
            if (Session["WSP_PU_ROW"] != null)
            {
                Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                if (row.ID_STANOWISKA_NEW != Guid.Empty)
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;
                else if (row.ID_STANOWISKA != Guid.Empty)
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA;
                else
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = System.DBNull.Value;
            }

            System.Data.DataTable dtLimityWidelki = new System.Data.DataTable();
            string error = "";
            // On a failed read only the error label is set, and the panels keep whatever display
            // state they had before.
            if (DataMod.Data.GetTable(cmdLimityWidelki, dtLimityWidelki, ref error) == false)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(error);
            }
            else
            {
                // An empty result means the position has no limits at all, and the else branch
                // hides every panel including the summary info.
                if (dtLimityWidelki.Rows.Count > 0)
                {
                    bool showTelefon = true;
                    bool showTelefonModem = true;
                    bool showKilometry = true;

                    // A limit counts as present when either its minimum or its maximum is not
                    // null; for example TELEFON_MIN null and TELEFON_MAX 200 still shows the phone
                    // panel.
                    if (dtLimityWidelki.Rows[0]["TELEFON_MIN"] != System.DBNull.Value || dtLimityWidelki.Rows[0]["TELEFON_MAX"] != System.DBNull.Value)
                    {
                        divLimityTelefon.Style["display"] = "block";
                    }
                    else
                    {
                        divLimityTelefon.Style["display"] = "none";
                        showTelefon = false;
                    }

                    if (dtLimityWidelki.Rows[0]["TELEFON_MODEM_MIN"] != System.DBNull.Value || dtLimityWidelki.Rows[0]["TELEFON_MODEM_MAX"] != System.DBNull.Value)
                    {
                        divLimityTelefonModem.Style["display"] = "block";
                    }
                    else
                    {
                        divLimityTelefonModem.Style["display"] = "none";
                        showTelefonModem = false;
                    }

                    if (dtLimityWidelki.Rows[0]["KILOMETRY_MIN"] != System.DBNull.Value || dtLimityWidelki.Rows[0]["KILOMETRY_MAX"] != System.DBNull.Value)
                    {
                        divLimityKilometry.Style["display"] = "block";
                    }
                    else
                    {
                        divLimityKilometry.Style["display"] = "none";
                        showKilometry = false;
                    }

                    // The info panel is shown when at least one of the three limit panels is shown
                    // and hidden only when all three are hidden.
                    if (showTelefon == false && showTelefonModem == false && showKilometry == false)
                        divLimityInfo.Style["display"] = "none";
                    else
                        divLimityInfo.Style["display"] = "block";
                }
                else
                {
                    // No limit row at all: all four panels are hidden, which matches the case
                    // where every column is null.
                    divLimityTelefon.Style["display"] = "none";
                    divLimityTelefonModem.Style["display"] = "none";
                    divLimityKilometry.Style["display"] = "none";
                    divLimityInfo.Style["display"] = "none";
                }
            }
        }

        /// <summary>
        /// Pre-fills the new limit text boxes with the maximum of each range and stores the same
        /// maxima in the session row, so the row and the form start from the same values.
        /// </summary>
        private void OdswiezLimityDlaStanowiska()
        {
            // Without the session row nothing is queried and the text boxes are left as they are.
            if (Session["WSP_PU_ROW"] != null)
            {
                Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                //szukam wartości max
                SqlCommand cmdLimityWidelki = new SqlCommand();
                cmdLimityWidelki.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
                cmdLimityWidelki.CommandType = System.Data.CommandType.StoredProcedure;
                cmdLimityWidelki.Connection = conn;

                cmdLimityWidelki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
                cmdLimityWidelki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));

                // Same fallback as in the other limit methods: new position, then current
                // position, then a database null.
                if (row.ID_STANOWISKA_NEW != Guid.Empty)
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;
                else if (row.ID_STANOWISKA != Guid.Empty)
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA;
                else
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = System.DBNull.Value;

                System.Data.DataTable dtLimityWidelki = new System.Data.DataTable();
                string error = "";
                if (DataMod.Data.GetTable(cmdLimityWidelki, dtLimityWidelki, ref error) == false)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError(error);
                }
                else
                {
                    // When no limit row comes back the row's new limit fields are not changed at
                    // all, not even to the MinValue markers.
                    if (dtLimityWidelki.Rows.Count > 0)
                    {
                        // When a maximum is null the text box keeps its previous text, but the row
                        // field is set to Decimal.MinValue (or int.MinValue for kilometres) to
                        // mark that no limit applies.
                        if (dtLimityWidelki.Rows[0]["TELEFON_MAX"] != System.DBNull.Value)
                        {
                            // The value goes through a string and back, then is formatted with two
                            // decimals in the current culture, for example 150 becomes "150.00" or
                            // "150,00" depending on the decimal separator.
                            tbLimitTelefonNew.Text = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MAX"].ToString()).ToString("0.00");
                            // The row gets the full decimal value, while the text box shows it
                            // rounded to two places by the format string.
                            row.TELEFON_NEW = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MAX"].ToString());
                        }
                        else
                            row.TELEFON_NEW = Decimal.MinValue;

                        if (dtLimityWidelki.Rows[0]["TELEFON_MODEM_MAX"] != System.DBNull.Value)
                        {
                            tbLimitTelefonModemNew.Text = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MODEM_MAX"].ToString()).ToString("0.00");
                            row.TELEFON_MODEM_NEW = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MODEM_MAX"].ToString());
                        }
                        else
                            row.TELEFON_MODEM_NEW = Decimal.MinValue;

                        // Kilometres are whole numbers, so Int32 and the "0" format are used; a
                        // stored value with a fractional part would make Convert.ToInt32 on its
                        // string throw here, which nothing in this method catches.
                        if (dtLimityWidelki.Rows[0]["KILOMETRY_MAX"] != System.DBNull.Value)
                        {
                            tbLimitKilometrowNew.Text = Convert.ToInt32(dtLimityWidelki.Rows[0]["KILOMETRY_MAX"].ToString()).ToString("0");
                            row.KILOMETRY_NEW = Convert.ToInt32(dtLimityWidelki.Rows[0]["KILOMETRY_MAX"].ToString());
                        }
                        else
                            row.KILOMETRY_NEW = int.MinValue;
                    }
                }
            }
        }

        /// <summary>
        /// Compares the three typed limits with the min and max of the position's range and clears
        /// a ref flag when a value falls outside it. The flags are only ever set to false, never
        /// back to true, so the caller must pass them in as true. It returns false on a failed
        /// query or on any conversion error, leaving the flags as they were at that point.
        /// </summary>
        private bool LimityWidelki(ref bool telefonMiesciSie, ref bool telefonModemMiesciSie, ref bool kilometryMiesciSie)
        {
            SqlCommand cmdLimityWidelki = new SqlCommand();
            cmdLimityWidelki.CommandText = "dbo.[STANOWISKA_LIMITY_LIST]";
            cmdLimityWidelki.CommandType = System.Data.CommandType.StoredProcedure;
            cmdLimityWidelki.Connection = conn;

            cmdLimityWidelki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmdLimityWidelki.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier, 16));

            // Same position-id choice as in LimityVisible; without a session row the id parameter
            // stays unset.
            if (Session["WSP_PU_ROW"] != null)
            {
                Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];
                if (row.ID_STANOWISKA_NEW != Guid.Empty)
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;
                else if (row.ID_STANOWISKA != Guid.Empty)
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA;
                else
                    cmdLimityWidelki.Parameters["@P_ID_STANOWISKA"].Value = System.DBNull.Value;
            }

            System.Data.DataTable dtLimityWidelki = new System.Data.DataTable();
            string error = "";
            // A failed read returns false at once, so the caller sees no range result and keeps
            // its flags unchanged.
            if (DataMod.Data.GetTable(cmdLimityWidelki, dtLimityWidelki, ref error) == false)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(error);
                return false;
            }

            // An empty result returns true with all three flags untouched, so every typed value
            // counts as within range.
            if (dtLimityWidelki.Rows.Count > 0)
            {
                // Example: TELEFON_MIN 50 and TELEFON_MAX 200 with "250" typed passes this minimum
                // check but fails the maximum check below, so telefonMiesciSie becomes false and
                // the method still returns true.
                if (dtLimityWidelki.Rows[0]["TELEFON_MIN"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal d = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MIN"].ToString());

                        // The text "&nbsp;" is treated like an empty box, so an empty value passes
                        // every range check. A value that is not a number throws, and the catch
                        // turns that into a failed check instead of an out-of-range result.
                        if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonNew.Text) < d)
                            telefonMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                // The minimum and maximum checks are independent, so a range with only a maximum
                // still tests the upper bound.
                if (dtLimityWidelki.Rows[0]["TELEFON_MAX"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal d = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MAX"].ToString());

                        if (tbLimitTelefonNew.Text != "" && tbLimitTelefonNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonNew.Text) > d)
                            telefonMiesciSie = false;

                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (dtLimityWidelki.Rows[0]["TELEFON_MODEM_MIN"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal d = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MODEM_MIN"].ToString());

                        if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonModemNew.Text) < d)
                            telefonModemMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (dtLimityWidelki.Rows[0]["TELEFON_MODEM_MAX"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal d = Convert.ToDecimal(dtLimityWidelki.Rows[0]["TELEFON_MODEM_MAX"].ToString());

                        if (tbLimitTelefonModemNew.Text != "" && tbLimitTelefonModemNew.Text != "&nbsp;" && Convert.ToDecimal(tbLimitTelefonModemNew.Text) > d)
                            telefonModemMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                // Kilometre limits are compared as Int32, so a typed value such as "12.5" throws
                // in Convert.ToInt32 and ends the method through the catch with false.
                if (dtLimityWidelki.Rows[0]["KILOMETRY_MIN"] != System.DBNull.Value)
                {
                    try
                    {
                        int d = Convert.ToInt32(dtLimityWidelki.Rows[0]["KILOMETRY_MIN"].ToString());

                        if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;" && Convert.ToInt32(tbLimitKilometrowNew.Text) < d)
                            kilometryMiesciSie = false;
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej limitów: " + ex.ToString());
                        return false;
                    }
                }

                if (dtLimityWidelki.Rows[0]["KILOMETRY_MAX"] != System.DBNull.Value)
                {
                    try
                    {
                        int d = Convert.ToInt32(dtLimityWidelki.Rows[0]["KILOMETRY_MAX"].ToString());

                        if (tbLimitKilometrowNew.Text != "" && tbLimitKilometrowNew.Text != "&nbsp;" && Convert.ToInt32(tbLimitKilometrowNew.Text) > d)
                            kilometryMiesciSie = false;

                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej limitów: " + ex.ToString());
                        return false;
                    }
                }
            }

            // Reached only when every check that ran converted without error; the flags tell the
            // caller which limits fail.
            return true;
        }

        /// <summary>
        /// Runs all checks without stopping at the first failure, collects every message in one
        /// comma-separated text, and returns true only when no check failed and PrzejdzNaPrawa did
        /// not open the rights dialog.
        /// </summary>
        private bool PoprawneDane()
        {
            // bledneDane gathers the messages, each starting with a space and joined by commas;
            // for example an empty amount and an empty start date give " Brak kwoty, Brak daty
            // rozpoczęcia".
            bool poprawneDane = true;
            string bledneDane = "";

            // The amount is required: an empty box is an error and a non-numeric one is a format
            // error, so exactly one of the two messages can appear.
            if (tbKwotaNew.Text != "")
            {
                try
                {
                    Convert.ToDecimal(tbKwotaNew.Text);
                }
                catch
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Zły format kwoty";
                    poprawneDane = false;
                }
            }
            else
            {
                if (bledneDane != "")
                    bledneDane += ",";
                bledneDane += " Brak kwoty";
                poprawneDane = false;
            }

            // The limit boxes are optional here; only non-empty text is parsed, and the range
            // check comes later through LimityWidelki.
            if (tbLimitTelefonNew.Text != "")
            {
                try
                {
                    Convert.ToDecimal(tbLimitTelefonNew.Text);
                }
                catch
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Zły format limitu na rozmowy telefoniczne";
                    poprawneDane = false;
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
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Zły format limitu na rozmowy telefoniczne + modem";
                    poprawneDane = false;
                }
            }

            if (tbLimitKilometrowNew.Text != "")
            {
                try
                {
                    Convert.ToInt32(tbLimitKilometrowNew.Text);
                }
                catch
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Zły format limitu kilometrów";
                    poprawneDane = false;
                }
            }

            // The flags start as true because LimityWidelki can only clear them.
            bool miesciSieTelefon = true;
            bool miesciSieTelefonModem = true;
            bool miesciSieKilometry = true;            

            //[STANOWISKA_LIMITY_LIST]
            if (LimityWidelki(ref miesciSieTelefon, ref miesciSieTelefonModem, ref miesciSieKilometry))
            {
                // These messages are added only when LimityWidelki returned true; when it returned
                // false its own error text is in lblError, but the label is overwritten at the end
                // whenever any other message was collected.
                if (miesciSieTelefon == false)
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Przekroczony limit na rozmowy telefoniczne";
                    poprawneDane = false;
                }

                if (miesciSieTelefonModem == false)
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Przekroczony limit na rozmowy telefoniczne + modem";
                    poprawneDane = false;
                }

                if (miesciSieKilometry == false)
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Przekroczony limit kilometrów";
                    poprawneDane = false;
                }
            }

            // The start date must be present and must parse with Convert.ToDateTime in the current
            // culture.
            if (tbDataRozpoczecia.Text != "")
            {
                try
                {
                    Convert.ToDateTime(tbDataRozpoczecia.Text);
                }
                catch
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Zły format daty rozpoczęcia";
                    poprawneDane = false;
                }
            }
            else
            {
                if (bledneDane != "")
                    bledneDane += ",";
                bledneDane += " Brak daty rozpoczęcia";
                poprawneDane = false;
            }


            //sprawdzanie parametrów
            if (Session["WSP_PU_ROW"] == null)
            {
                // A missing session row or stage blocks saving, and the row-based checks below are
                // skipped when the row is missing.
                if (bledneDane != "")
                    bledneDane += ",";
                bledneDane += " Brak parametru WSP_PU_ROW zapis nie będzie możliwy";
                poprawneDane = false;
            }

            if (Session["WSP_PU_ETAP"] == null)
            {
                if (bledneDane != "")
                    bledneDane += ",";
                bledneDane += "Brak parametru WSP_PU_ETAP zapis nie będzie możliwy";
                poprawneDane = false;
            }



            // All checks from here on read the session row rather than the form controls.
            if (Session["WSP_PU_ROW"] != null)
            {
                Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

                // The permission-schema query runs only when a new position is chosen; its result
                // fills the shared dsWspolpraca table.
                if (row.ID_STANOWISKA_NEW != Guid.Empty)
                {
                    SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST";
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_STANOWISKA", System.Data.SqlDbType.UniqueIdentifier));
                    cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_AKTYWNE", System.Data.SqlDbType.Char, 1));

                    // "T" asks for active schemas only.
                    cmd.Parameters["@P_AKTYWNE"].Value = "T";
                    cmd.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;

                    string error = "";
                    if (DataMod.Data.GetTable(cmd, dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST, ref error) == false)
                    {
                        if (bledneDane != "")
                            bledneDane += ",";
                        bledneDane += "Błąd podczas odczytu schematów uprawnień: " + error;
                        poprawneDane = false;
                    }

                    // Even when the query above failed, this row-count test still runs against
                    // whatever the table holds; a position with at least one active schema
                    // requires the row to have ID_SCHEMATU set.
                    if (dsWspolpraca.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST.Rows.Count > 0 && row.ID_SCHEMATU == Guid.Empty)
                    {
                        if (bledneDane != "")
                            bledneDane += ",";
                        bledneDane += " Brak schematu uprawnień na zakładce prawa";
                        poprawneDane = false;

                    }
                } //if (row.ID_STANOWISKA_NEW != Guid.Empty

                // The new unit and the new position are both required, each with its own message.
                if (row.ID_MPZ_NEW == Guid.Empty)
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Brak nowej jednostki";
                    poprawneDane = false;
                }

                if (row.ID_STANOWISKA_NEW == Guid.Empty)
                {
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Brak nowego stanowiska";
                    poprawneDane = false;
                }

                //rozpoczęcie pracy
                if (tbDataRozpoczecia.Text != "" && row.DATA_PRZEDLUZENIA <= DateTime.MinValue)
                {
                    // Catches the case where the date box has text but the row's DATA_PRZEDLUZENIA
                    // is still unset (DateTime.MinValue), so both the box and the row must hold a
                    // date.
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Brak daty rozpoczęcia umowy";
                    poprawneDane = false;
                }

                //okres trwania umowy
                if (row.ID_OKRESU_UMOWY == Guid.Empty)
                {
                    // The contract period is required, and for the two period ids tested next the
                    // duration ID_OKRESU is also required.
                    if (bledneDane != "")
                        bledneDane += ",";
                    bledneDane += " Brak okresu umowy";
                    poprawneDane = false;
                }

                //sprawdzanie czy jest czas trwania umowy
                if (row.ID_OKRESU_UMOWY == new Guid("0E636CC2-410B-4986-A4CC-3C73ED04A3B1") || row.ID_OKRESU_UMOWY == new Guid("AA436983-B27A-4C92-A5D8-99107453FDAE"))
                {
                    // For either of the two listed period ids, an empty ID_OKRESU adds the
                    // missing-duration message.
                    if (row.ID_OKRESU == Guid.Empty)
                    {
                        if (bledneDane != "")
                            bledneDane += ",";
                        bledneDane += " Brak czasu trwania umowy";
                        poprawneDane = false;
                    }
                }
            } //if (Session["WSP_PU_ROW"] != null)


            // The label is written only when messages exist, so an earlier error set by
            // LimityWidelki survives only when nothing else failed.
            if (bledneDane != "")
                lblError.Text = Class.Wspolne.FormatJQueryError(bledneDane);

            // When all checks pass, the result is the opposite of PrzejdzNaPrawa: if the rights
            // dialog is opened the data counts as not ready, so saving stops while the user is
            // asked.
            if (poprawneDane == true)
                return (!PrzejdzNaPrawa());

            return poprawneDane;
        }

        /// <summary>
        /// Opens the rights dialog at most once per session: it returns true and sets the asked
        /// flag only when the action is "DODAJ", the unit rights list exists and
        /// Class.ZmianaPraw.PrzejdzNaPrawa approves it.
        /// </summary>
        private bool PrzejdzNaPrawa()
        {
            // Once WSP_PU_MPZ_PRAWA_PYTANO is set, this method returns false, so the next
            // PoprawneDane call can pass and saving continues.
            if (Session["WSP_PU_AKCJA"] != null && Session["WSP_PU_ROW"] != null && Session["WSP_PU_MPZ_PRAWA_PYTANO"] == null)
            {
                if (Session["WSP_PU_AKCJA"].ToString() == "DODAJ")
                {

                    // The unit's rights are read from the session as an ArrayList; without them
                    // the dialog is not offered.
                    if (Session["WSP_PU_MPZ_PRAWA"] != null)    //czy są prawa dla tej jednostki
                    {
                        if (Class.ZmianaPraw.PrzejdzNaPrawa((ArrayList)Session["WSP_PU_MPZ_PRAWA"]))
                        {
                            string script = "";
                            // The dialog's parent is moved into the first form so that the
                            // dialog's controls sit inside the form and can post back.
                            script += " $( \"#dialog-form-prawa\" ).parent().appendTo(jQuery(\"form:first\")); ";
                            script += " $( \"#dialog-form-prawa\" ).dialog( \"open\" ); ";

                            // The script only defines the function PytajOPrawa; it runs when the
                            // body onLoad handler added below calls it.
                            script = "<script type=\"text/javascript\"> function PytajOPrawa() {" + script + "}</script>";


                            Type cstype = this.GetType();
                            // Check to see if the startup script is already registered.
                            if (!ClientScript.IsStartupScriptRegistered("PytajOPrawa"))
                            {
                                ClientScript.RegisterStartupScript(cstype, "PytajOPrawa", script); // Register the script
                            }

                            // body must be a server-side control on the page for this attribute to
                            // be rendered.
                            body.Attributes.Add("onLoad", "PytajOPrawa();");

                            // Marks the question as asked so that later validations in the same
                            // session do not open the dialog again.
                            Session["WSP_PU_MPZ_PRAWA_PYTANO"] = true;

                            // True here makes PoprawneDane return false.
                            return true;
                        }
                    } //if (Session["WSP_PU_MPZ_PRAWA"] != null)    //czy są prawa dla tej jednostki
                }
            }

            // Any unmet condition, including a rights check that says no, lets validation pass
            // without a dialog.
            return false;
        }


        /// <summary>
        /// Checks the new amount against the pay-grade range, scaled by the job fraction, and the
        /// headcount against the position's allowed number, clearing miesciSie or
        /// niePrzekraczLiczby when a check fails; both flags are only cleared, so the caller starts
        /// them at true. It returns false when the query or a conversion fails.
        /// </summary>
        private bool WarunkiZatrudnienia(ref bool miesciSie, ref bool niePrzekraczLiczby)
        {
            // Expects Session["WSP_PU_ROW"] to be set, because the row's members are read without
            // a null test.
            Class.Wspolpraca.PrzedluzenieRow row = (Class.Wspolpraca.PrzedluzenieRow)Session["WSP_PU_ROW"];

            // The command object cmdGrupyZaszeregowaniaStanowiskaKwoty is a page member whose
            // parameters are filled here; every empty id or MinValue date is sent as a database
            // null.
            if (row.ID_STANOWISKA_NEW != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_STANOWISKA"].Value = row.ID_STANOWISKA_NEW;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_STANOWISKA"].Value = System.DBNull.Value;

            if (row.ID_UMOWY_SLOWNIK != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = row.ID_UMOWY_SLOWNIK;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_UMOWY_SLOWNIK"].Value = System.DBNull.Value;

            if(row.DATA_PRZEDLUZENIA != DateTime.MinValue)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = row.DATA_PRZEDLUZENIA;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_DATA_ZATRUDNIENIA"].Value = System.DBNull.Value;

            if (row.ID_MPZ_NEW != Guid.Empty)
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_MPZ"].Value = row.ID_MPZ_NEW;
            else
                cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_ID_MPZ"].Value = System.DBNull.Value;



            string error = "";
            // A job fraction of 0 is treated as a full job, so ulamek falls back to 1.
            System.Decimal ulamek = 1;
            if (row.ULAMEK_ETAT_NEW != 0)
                ulamek = row.ULAMEK_ETAT_NEW;

            // The result goes into the shared dataset table
            // dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY, replacing or adding to its
            // earlier contents as GetTable does.
            if (DataMod.Data.GetTable(cmdGrupyZaszeregowaniaStanowiskaKwoty, dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY, ref error) == false)
            {
                lblError.Text = Class.Wspolne.FormatJQueryError(error);
                return false;
            }

            // With no pay-grade row the amount check is skipped and miesciSie is left as passed
            // in.
            if (dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows.Count > 0)
            {
                if (dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal d = Convert.ToDecimal(dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MIN"].ToString());

                        // The bounds scale with the job fraction; for example KWOTA_MIN 4000 with
                        // ULAMEK_ETAT_NEW 0.5 gives a minimum of 2000, so a new amount of 1800
                        // fails.
                        if (row.NEW_KWOTA < d * ulamek)
                            miesciSie = false;

                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości minimalnej: " + ex.ToString());
                        return false;
                    }
                }

                if (dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"] != System.DBNull.Value)
                {
                    try
                    {
                        decimal d = Convert.ToDecimal(dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows[0]["KWOTA_MAX"].ToString());

                        if (row.NEW_KWOTA > d * ulamek)
                            miesciSie = false;

                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania wartości maksymalnej: " + ex.ToString());
                        return false;
                    }
                }
            } //if (dsPrzedluzenie.GRUPY_ZASZEREGOWANIA_STANOWISKA_KWOTY.Rows.Count > 0)


            //sprawdzanie limitu liczby wykonawców
            if (cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_PRACOWNIKOW"].Value != System.DBNull.Value)
            {
                try
                {
                    // The headcount limit and the current count are read from the command's two
                    // parameters after the query has run; a null current count is taken as zero.
                    decimal liczbaOstatnia = 0;
                    decimal d = Convert.ToDecimal(cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_PRACOWNIKOW"].Value.ToString());

                    if (cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_ZATRUDNONYCH"].Value != System.DBNull.Value)
                    {
                        try
                        {
                            liczbaOstatnia = Convert.ToDecimal(cmdGrupyZaszeregowaniaStanowiskaKwoty.Parameters["@P_LICZBA_ZATRUDNONYCH"].Value.ToString());
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania liczby zatrudnionych: " + ex.ToString());
                            return false;
                        }
                    }

                    // The new person's fraction is added to the current count; for example a limit
                    // of 5 and a count of 4.5 fail with a full job (5.5 > 5) but pass with 0.5 (5
                    // is not greater than 5).
                    if (liczbaOstatnia + ulamek > d)
                        niePrzekraczLiczby = false;

                }
                catch (Exception ex)
                {
                    lblError.Text = Class.Wspolne.FormatJQueryError("Błąd podczas sprawdzania liczby pracowników: " + ex.ToString());
                    return false;
                }
            }

            // True means both checks ran; the ref flags carry the outcome.
            return true;
        }

    }
}
