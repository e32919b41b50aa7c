/*
 * Lets a signed-in user pick an application, lists the people they may stand in for in it, and
 * switches the session so the user acts as the chosen person. On first load the default
 * application is fetched and selected, and then the grid is filled for it. Changing the dropdown
 * refills the grid. Choosing a row rewrites the session connection string so that its U: entry
 * names the substituted login and a Z: entry names the substituting one. It then runs W_LOGIN_ZAST
 * over that connection and copies the procedure's output parameters into session, relying on
 * session keys such as CONNECTION_STRING, ID_FIRMY and LOGIN that are set elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Data;

namespace GardaRia.KOLKaP
{
    public partial class UzytkownicyZastepowani : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // No query on this page can run without a connection string, so a notice is written
            // and the page stops before touching any control.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Class.Wspolne.noSession);
                return;
            }

            // On postbacks the dropdown keeps its selection from view state, and the grid is
            // rebound only by the dropdown event.
            if (!IsPostBack)
            {
                // This must run before OdswiezPodwladnych, which turns the dropdown's selected
                // value into a Guid for its query.
                UstawDomyslnaAplikacje();
                OdswiezPodwladnych();
            }
        }

        /// <summary>
        /// Asks the database for the user's default application in the current company and
        /// preselects it in the dropdown. When no default comes back, or the call fails (the
        /// message goes to lblError), the dropdown keeps its existing selection.
        /// </summary>
        private void UstawDomyslnaAplikacje()
        {
            SqlCommand SQLCom = new SqlCommand();
            SQLCom.CommandText = "dbo.PRACOWNICY_ZASTEPSTWA_APLIKACJA_DOMYSLNA_LIST";
            SQLCom.CommandType = System.Data.CommandType.StoredProcedure;
            SQLCom.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());

            //Parametry:
            SQLCom.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
            SQLCom.Parameters.Add("@P_LOGIN", System.Data.SqlDbType.VarChar, 265);
            SQLCom.Parameters.Add("@P_ID_APLIKACJI", System.Data.SqlDbType.UniqueIdentifier);
            // The procedure returns the application id only through this output parameter, and
            // null or DBNull means the user has no default.
            SQLCom.Parameters["@P_ID_APLIKACJI"].Direction = ParameterDirection.Output;

            SQLCom.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            SQLCom.Parameters["@P_LOGIN"].Value = Session["LOGIN"].ToString();

            string error = "";
            DataMod.Data.WykonajCommand(SQLCom, ref error);
            if (error != "")
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania domyślnej aplikacji: " + error);
            }
            else
            {
                if (SQLCom.Parameters["@P_ID_APLIKACJI"].Value != null && SQLCom.Parameters["@P_ID_APLIKACJI"].Value != DBNull.Value)
                {
                    // A returned Guid turns into lowercase text, so an exact match is tried first
                    // and an uppercase form second. Checking first means SelectedValue is set only
                    // to a value the list actually holds.
                    if (DataMod.Data.DdlZawieraWartosc(ddlAplikacja, SQLCom.Parameters["@P_ID_APLIKACJI"].Value.ToString()))
                    {
                        ddlAplikacja.SelectedValue = SQLCom.Parameters["@P_ID_APLIKACJI"].Value.ToString();
                    }
                    else
                    {
                        if (DataMod.Data.DdlZawieraWartosc(ddlAplikacja, SQLCom.Parameters["@P_ID_APLIKACJI"].Value.ToString().ToUpper()))
                        {
                            ddlAplikacja.SelectedValue = SQLCom.Parameters["@P_ID_APLIKACJI"].Value.ToString().ToUpper();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the people the user may substitute in the selected application and binds them to
        /// the grid. On a reported error or an exception, the message goes to lblError and the
        /// method returns before binding, so the grid keeps what it showed before.
        /// </summary>
        private void OdswiezPodwladnych()
        {
            DsUzytkownicyZastepowani.PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable dtPodwladni = new DsUzytkownicyZastepowani.PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LISTDataTable();
            
            try
            {
                SqlCommand SQLCom = new SqlCommand()
                {
                    CommandText = "dbo.PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters = {
                            {"@P_ID_KTH_ALT_FIRMY", System.Data.SqlDbType.UniqueIdentifier}, 
                            {"@P_LOGIN", System.Data.SqlDbType.VarChar, 265},
                            {"@P_ID_APLIKACJI", System.Data.SqlDbType.UniqueIdentifier}
                        }
                };
                // This query filters by ID_KTH_ALT_FIRMY from session, while the
                // default-application query uses ID_FIRMY.
                SQLCom.Parameters["@P_ID_KTH_ALT_FIRMY"].Value = Session["ID_KTH_ALT_FIRMY"];
                SQLCom.Parameters["@P_LOGIN"].Value = Session["LOGIN"].ToString();
                // An empty or non-Guid selection throws here and ends in the catch below with the
                // refresh error message.
                SQLCom.Parameters["@P_ID_APLIKACJI"].Value = new Guid(ddlAplikacja.SelectedValue);

                string err = "";
                DataMod.Data.GetTable(SQLCom, dtPodwladni, ref err);
                if (err != "")
                {
                    lblError.Text = Class.Wspolne.FormatError("Błąd podczas pobierania podwładnych / zastępowanych: " + err);
                    return;
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas odświeżania podwładnych / zastępowanych: " + ex.ToString());
                return;
            }

            gvZstepstwa.DataSource = dtPodwladni;
            gvZstepstwa.DataBind();

            // An empty result gets an explanatory message instead of a bare empty grid.
            if (dtPodwladni.Rows.Count > 0)
            {
                lblLiczbaWierszy.Text = "";
            }
            else
            {
                lblLiczbaWierszy.Text = "Nie możesz nikogo zastępować w wybranej aplikacji.";
            }
        }

        /// <summary>
        /// Reacts only to the Wybierz button in a row. It reads that row's WWW_LOGIN data key and
        /// passes it as the login to substitute.
        /// </summary>
        protected void gvZstepstwa_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Wybierz" && e.CommandSource is Button)
            {
                //Pobierz wiersz tabeli:
                GridViewRow row = (GridViewRow)((Button)e.CommandSource).NamingContainer;

                //Odczytaj login wybranego użytkownika:
                string login = gvZstepstwa.DataKeys[row.DataItemIndex]["WWW_LOGIN"].ToString();

                // The user is redirected only when both the connection string rewrite and the
                // W_LOGIN_ZAST call succeed. Otherwise lblError already holds the reason and the
                // page stays.
                if (UstawParametryZastepstwa(login))
                {
                    // Stores the application the substitution was started for, as the dropdown
                    // value text.
                    Session["ID_APLIKACJI_ZAST"] = ddlAplikacja.SelectedValue;
                    Response.Redirect("default2.aspx");
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.Redirect("WyborFirmy.aspx");
        }

        /// <summary>
        /// Rebuilds the U: and Z: entries inside the session connection string and then reloads the
        /// user data under it. Example with the segment "U:jan,O:1,Z:ola;" and login "ewa": the old
        /// Z: is cut to give "U:jan,O:1;", the old U: value is cut to give ",O:1;", and the new
        /// login is inserted to give "U:ewa,O:1;". Finally Z: with the substituting login is added,
        /// giving "U:ewa,O:1,Z:jan;".
        /// </summary>
        private bool UstawParametryZastepstwa(string login)
        {
            //Ustaw parametry zastępstwa, aby wywołać procedurę "W_LOGIN_ZAST", która ustawi parametry w sesji.
            object poprzedniCs = Session["CONNECTION_STRING"];
            try
            {
                //Pobierz connection string
                string cs = Session["CONNECTION_STRING"].ToString();

                //Zastąp login użytkownika loginem zastępowanej osoby
                int uPos = cs.IndexOf("U:");
                int oPos = cs.IndexOf("O:");
                int sPos = cs.IndexOf("S:");
                int zPos = cs.IndexOf("Z:");

                // When U: is missing or at position 0, the string is left as it is, but
                // UstawParametry below still runs under the current connection string.
                if (uPos > 0)
                {
                    int endPos = cs.IndexOf(";", uPos);

                    //Lokalizacja sekwencji "Z:"
                    if (zPos > 0)
                    {
                        // Removes from the comma before "Z:" up to, but not including, the ';'
                        // that closes the U: segment. This expects the Z: entry to sit inside that
                        // same segment.
                        cs = cs.Remove((zPos - 1), (endPos - zPos) + 1);
                    }

                    endPos = cs.IndexOf(";", uPos);
                    // The old U: value ends at the comma before a following O: or S: entry. When
                    // neither follows, it ends at the segment's ';'.
                    if (oPos > 0 && oPos > uPos)
                    {
                        cs = cs.Remove(uPos, ((oPos - uPos) - 1));
                    }
                    else if (sPos > 0 && sPos > uPos)
                    {
                        cs = cs.Remove(uPos, ((sPos - uPos) - 1));
                    }
                    else
                    {
                        cs = cs.Remove(uPos, (endPos - uPos));
                    }

                    //Wstaw zastępowany login
                    cs = cs.Insert(uPos, "U:" + login.Trim());

                    //Dodaj login zastępującego
                    endPos = cs.IndexOf(";", uPos);
                    // The rewritten string is stored in session only when a ';' follows the new U:
                    // entry.
                    if (endPos > 0)
                    {
                        // When the session is already a substitution, LOGIN_ZAST holds the
                        // substituting login and is kept as Z:. Otherwise the current LOGIN
                        // becomes Z:.
                        if (Session["LOGIN_ZAST"] != null)
                        {
                            cs = cs.Insert(endPos, ",Z:" + Session["LOGIN_ZAST"].ToString());
                        }
                        else
                        {
                            cs = cs.Insert(endPos, ",Z:" + Session["LOGIN"].ToString());
                        }

                        Session["CONNECTION_STRING"] = cs;
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd podczas aktualizacji connection string: " + ex.ToString());
                return false;
            }

            // If the procedure call fails, the connection string saved at the start is put back so
            // that the session does not point at the substituted login.
            if (!UstawParametry())
            {
                Session["CONNECTION_STRING"] = poprzedniCs;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs W_LOGIN_ZAST over the session connection string and, on success, copies the user
        /// and substitute details it returns into session. It returns false and fills lblError when
        /// reading the network address or calling the procedure fails.
        /// </summary>
        private bool UstawParametry()
        {
            //Ustawienia parametrów sesji:
            SqlCommand SQLCom = new SqlCommand();
            SQLCom.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            SQLCom.CommandType = System.Data.CommandType.StoredProcedure;
            SQLCom.CommandText = "W_LOGIN_ZAST";

            //Parametry:
            SQLCom.Parameters.Add("@P_ID_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16);
            SQLCom.Parameters.Add("@P_IMIE", System.Data.SqlDbType.VarChar, 20);
            SQLCom.Parameters.Add("@P_NAZWISKO", System.Data.SqlDbType.VarChar, 30);
            SQLCom.Parameters.Add("@P_ADMINISTRATORZY", System.Data.SqlDbType.Char, 1);
            SQLCom.Parameters.Add("@P_LOGIN", System.Data.SqlDbType.VarChar, 256);
            SQLCom.Parameters.Add("@P_EMAIL", System.Data.SqlDbType.VarChar, 256);
            SQLCom.Parameters.Add("@P_ID_KTH_ALT_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16);
            SQLCom.Parameters.Add("@P_ID_PRACOWNIKA_UZYTKOWNIKA", System.Data.SqlDbType.UniqueIdentifier, 16);
            SQLCom.Parameters.Add("@P_ID_UZYTKOWNIKA_ZAST", System.Data.SqlDbType.UniqueIdentifier, 16);
            SQLCom.Parameters.Add("@P_IMIE_ZAST", System.Data.SqlDbType.VarChar, 20);
            SQLCom.Parameters.Add("@P_NAZWISKO_ZAST", System.Data.SqlDbType.VarChar, 30);
            SQLCom.Parameters.Add("@P_ADMINISTRATORZY_ZAST", System.Data.SqlDbType.Char, 1);
            SQLCom.Parameters.Add("@P_LOGIN_ZAST", System.Data.SqlDbType.VarChar, 256);
            SQLCom.Parameters.Add("@P_EMAIL_ZAST", System.Data.SqlDbType.VarChar, 256);
            SQLCom.Parameters.Add("@P_ID_KTH_ALT_UZYTKOWNIKA_ZAST", System.Data.SqlDbType.UniqueIdentifier, 16);
            SQLCom.Parameters.Add("@P_ID_PRACOWNIKA_UZYTKOWNIKA_ZAST", System.Data.SqlDbType.UniqueIdentifier, 16);
            SQLCom.Parameters.Add("@P_ADRES_IP", System.Data.SqlDbType.VarChar, 40);
            SQLCom.Parameters.Add("@P_ADRES_MAC", System.Data.SqlDbType.VarChar, 40);
            SQLCom.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier, 16);

            SQLCom.Parameters["@P_ID_UZYTKOWNIKA"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_IMIE"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_NAZWISKO"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ADMINISTRATORZY"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_LOGIN"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_EMAIL"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ID_KTH_ALT_UZYTKOWNIKA"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ID_PRACOWNIKA_UZYTKOWNIKA"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ID_UZYTKOWNIKA_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_IMIE_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_NAZWISKO_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ADMINISTRATORZY_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_LOGIN_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_EMAIL_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ID_KTH_ALT_UZYTKOWNIKA_ZAST"].Direction = System.Data.ParameterDirection.Output;
            SQLCom.Parameters["@P_ID_PRACOWNIKA_UZYTKOWNIKA_ZAST"].Direction = System.Data.ParameterDirection.Output;

            
            // ID_FIRMY and the IP and MAC values set below are the inputs; every other parameter
            // added above is an output.
            SQLCom.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

            try
            {
                // The first adapter whose status is Up supplies the MAC address and its first
                // unicast IP, and the loop stops there. These addresses belong to the machine
                // running this code, not to the browser.
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (adapter.OperationalStatus == OperationalStatus.Up)
                    {
                        SQLCom.Parameters["@P_ADRES_MAC"].Value = adapter.GetPhysicalAddress().ToString();

                        UnicastIPAddressInformationCollection unicastAddresses = adapter.GetIPProperties().UnicastAddresses;

                        // If indexing this collection throws, the catch below reports an IP/MAC
                        // read error and the procedure is not called.
                        if (unicastAddresses != null && unicastAddresses[0] != null)
                        {
                            SQLCom.Parameters["@P_ADRES_IP"].Value = unicastAddresses[0].Address.ToString();
                        }

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd odczytu adresu IP/MAC: " + ex.ToString());
                return false;
            }

            try
            {
                // Only SqlException is caught here. The finally block closes the connection
                // whether or not the call succeeds.
                SQLCom.Connection.Open();
                SQLCom.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                lblError.Text = Class.Wspolne.FormatError("Błąd odczytu danych użytkownika: " + ex.ToString());
                return false;
            }
            finally
            {
                SQLCom.Connection.Close();
            }

            // These outputs overwrite the identity keys in session, such as ID_UZYTKOWNIKA, LOGIN
            // and ID_PRACOWNIKA, so later pages see the user described by the procedure. The _ZAST
            // keys hold the substituting user's details.
            Session["ID_UZYTKOWNIKA"] = new Guid(SQLCom.Parameters["@P_ID_UZYTKOWNIKA"].Value.ToString());
            Session["IMIE"] = SQLCom.Parameters["@P_IMIE"].Value.ToString();
            Session["NAZWISKO"] = SQLCom.Parameters["@P_NAZWISKO"].Value.ToString();
            Session["GRUPA_ADMIN"] = SQLCom.Parameters["@P_ADMINISTRATORZY"].Value.ToString();
            Session["LOGIN"] = SQLCom.Parameters["@P_LOGIN"].Value.ToString();
            Session["EMAIL"] = SQLCom.Parameters["@P_EMAIL"].Value.ToString();
            Session["ID_KTH_ALT"] = new Guid(SQLCom.Parameters["@P_ID_KTH_ALT_UZYTKOWNIKA"].Value.ToString());
            Session["ID_PRACOWNIKA"] = new Guid(SQLCom.Parameters["@P_ID_PRACOWNIKA_UZYTKOWNIKA"].Value.ToString());
            Session["ID_UZYTKOWNIKA_ZAST"] = new Guid(SQLCom.Parameters["@P_ID_UZYTKOWNIKA_ZAST"].Value.ToString());
            Session["IMIE_ZAST"] = SQLCom.Parameters["@P_IMIE_ZAST"].Value.ToString();
            Session["NAZWISKO_ZAST"] = SQLCom.Parameters["@P_NAZWISKO_ZAST"].Value.ToString();
            Session["GRUPA_ADMIN_ZAST"] = SQLCom.Parameters["@P_ADMINISTRATORZY_ZAST"].Value.ToString();
            Session["LOGIN_ZAST"] = SQLCom.Parameters["@P_LOGIN_ZAST"].Value.ToString();
            Session["EMAIL_ZAST"] = SQLCom.Parameters["@P_EMAIL_ZAST"].Value.ToString();
            Session["ID_KTH_ALT_ZAST"] = new Guid(SQLCom.Parameters["@P_ID_KTH_ALT_UZYTKOWNIKA_ZAST"].Value.ToString());
            Session["ID_PRACOWNIKA_ZAST"] = new Guid(SQLCom.Parameters["@P_ID_PRACOWNIKA_UZYTKOWNIKA_ZAST"].Value.ToString());

            return true;
        }

        /// <summary>
        /// A new application choice needs a new list, because the allowed substitutions are looked
        /// up per application.
        /// </summary>
        protected void ddlAplikacja_SelectedIndexChanged(object sender, EventArgs e)
        {
            OdswiezPodwladnych();
        }
    }
}
