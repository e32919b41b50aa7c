/*
 * Serves a page that lists a company's downloadable document templates as a menu of groups and
 * files, lets users download them, and, for users holding the execute right, add, replace, delete
 * and reorder them. Every request runs Page_Load, which calls UstawPlikiDoPobrania to read the
 * group-and-file list through a stored procedure and rebuild the menu controls, each carrying its
 * group or file GUID in its control ID. Click handlers get that GUID back from the sender's ID or
 * from a text box filled on the client, then call a batch stored procedure with an operation code.
 * On success they call UstawPlikiDoPobrania again so the menu shows the change. Database calls
 * take their connection string and company id from session state, and failures are reported as
 * text in lblError.
 */
using DevExpress.Utils;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GardaRia.KOLKaP.Class;
using GardaRia.DataMod;
using GardaRia.KOLKaP.DsOkna;
using System.Data.SqlClient;
using System.Data;

namespace GardaRia.KOLKaP
{
    public class WzoryDokumentowDoPobrania : System.Web.UI.Page
    {
        /// <summary>
        /// Server controls bound by ID from the page markup. lblError receives the error messages
        /// the handlers produce, and divWzoryDokPodmenu is the container that UstawPlikiDoPobrania
        /// empties and refills with the menu.
        /// </summary>
        protected HtmlForm form1;
        protected Label lblError;
        protected HtmlButton btnDodajGrupe;
        protected HtmlGenericControl divWzoryDokPodmenu;
        protected TextBox tbNazwaGrupy;
        /// <summary>
        /// Lists the parent-group choices for a new group. It is filled only while empty, so
        /// between postbacks it keeps its items and the user's selection through view state until a
        /// handler clears it.
        /// </summary>
        protected DropDownList ddlGrupaNadrzedna;
        protected Button btnGrupaZapisz;
        protected Button btnGrupaAnuluj;
        protected TextBox tbPlikNazwaDoWyswietlenia;
        protected FileUpload fuPlik;
        /// <summary>
        /// Holds the id of the group that a new file is added to. btnPlikZapisz_Click rejects it
        /// when it is blank and parses it with new Guid, stopping with a message if the text is not
        /// a GUID.
        /// </summary>
        protected TextBox tbPlikDodajIdGrupy;
        protected Button btnPlikZapisz;
        protected Button btnPlikAnuluj;
        protected TextBox tbPlikZmienNazwaDoWyswietlenia;
        protected FileUpload fuPlikZmien;
        protected Label lblPlikZmienNazwaPliku;
        /// <summary>
        /// Holds the id of the file being replaced. btnPlikZmienZapisz_Click rejects it when it is
        /// blank and parses it with new Guid before sending it as P_ID_PLIKU.
        /// </summary>
        protected TextBox tbPlikZmienIdPliku;
        protected Button btnPlikZmienZapisz;
        protected Button btnPlikZmienAnuluj;

        /// <summary>
        /// Runs on the first request and on every postback. ASP.NET raises postback events after
        /// Load, so rebuilding the menu here recreates the dynamic LinkButtons with the same IDs as
        /// before, which is what lets a click on one of them reach its handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a connection string in session no query can run, so the page writes the
            // shared no-session text and skips building the menu.
            if (Session["CONNECTION_STRING"] == null)
            {
                Response.Write(Wspolne.noSession);
                return;
            }

            UstawPlikiDoPobrania();

        }
        /// <summary>
        /// Reads the company's groups and files and turns each row, in the order the procedure
        /// returns them, into a DIV inside divWzoryDokPodmenu. A row with a file name becomes a
        /// download link, and a row without one becomes a group header. Delete, change, add and
        /// move links are added only when the user holds the execute right. Event handlers call
        /// this again after their change, so it must cope with running twice in one request.
        /// </summary>
        private void UstawPlikiDoPobrania()
        {
            SqlCommand command = new SqlCommand()
            {
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LIST]",
                CommandType = CommandType.StoredProcedure,
                Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    { "@P_PUSTE_GRUPY", SqlDbType.Char, 1},
                    { "@P_RODZAJ", SqlDbType.VarChar, 10},
                }
            };

            // P_PUSTE_GRUPY 'T' and P_RODZAJ 'GLOWNE' are fixed flags. 'GLOWNE' is the same kind
            // that btnGrupaZapisz_Click stores for new groups.
            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            command.Parameters["@P_PUSTE_GRUPY"].Value = "T";
            command.Parameters["@P_RODZAJ"].Value = "GLOWNE";

            // The typed table gives rows the named accessors NAZWA and ID_GRUPY that the dropdown
            // uses. The rendering loop reads the same columns, plus STYLE, FONT_SIZE, ID_PLIKU and
            // the move flags, by name.
            DsWzoryDokumentowDoPobrania.S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable dataCobranding = new DsWzoryDokumentowDoPobrania.S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTDataTable();
            string err = "";
            DataMod.Data.GetTable(command, dataCobranding, ref err);

            // GetTable leaves a message in err on failure, and the method then returns before the
            // container is cleared, so whatever it already holds stays rendered. After a
            // successful read the container is cleared, which also removes the controls that an
            // earlier call in the same request added, so no control ID is added twice.
            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas pobierania danych: " + err);
                return;
            }

            //Clear
            divWzoryDokPodmenu.Controls.Clear();
            // The first item has an empty value, which btnGrupaZapisz_Click turns into a top-level
            // group. Groups are the rows whose NAZWA_PLIKU is blank or whitespace, offered with
            // NAZWA as text and ID_GRUPY as value. Handlers that add or delete groups clear the
            // list first to force this refill.
            if (ddlGrupaNadrzedna.Items.Count == 0)
            {
                ddlGrupaNadrzedna.Items.Clear();
                ListItem l = new ListItem("Dodaj jako grupa główna", "");
                ddlGrupaNadrzedna.Items.Add(l);
                foreach (DsWzoryDokumentowDoPobrania.S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_LISTRow dataRow in dataCobranding.Where(x => string.IsNullOrWhiteSpace(x["NAZWA_PLIKU"].ToString())).ToList())
                {
                    ListItem l1 = new ListItem(dataRow.NAZWA, dataRow.ID_GRUPY);
                    ddlGrupaNadrzedna.Items.Add(l1);
                }
            }

            // The execute right on this module decides whether any editing controls are rendered.
            // err is still empty here because a data error would already have returned above.
            bool ActionEnabled = DataMod.Prawa.Odczytaj("KA#DOK_DO_POBRANIA", DataMod.Prawa.Rodzaj.PRAWO_WYKONANIE, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu prawa do edycji: " + err);
                return;
            }

            // Setting Visible to false keeps the add-group button out of the output entirely, and
            // the display style is set to match.
            btnDodajGrupe.Style["display"] = ActionEnabled ? "block" : "none";
            btnDodajGrupe.Visible = ActionEnabled;

            // Each row gets one DIV whose CSS class comes from its STYLE column. FONT_SIZE is a
            // number turned into a pixel size; for example, 12 becomes the FontUnit "12px".
            for (int i = 0; i < dataCobranding.Rows.Count; i++)
            {

                HtmlGenericControl menuDIV = new HtmlGenericControl();
                menuDIV.TagName = "DIV";
                menuDIV.Attributes.Add("class", dataCobranding.Rows[i]["STYLE"].ToString());
                if (dataCobranding.Rows[i]["NAZWA_PLIKU"].ToString() != "")//plik w menu
                {
                    LinkButton linkPlik = new LinkButton();
                    // Names are HTML-encoded because LinkButton and Label write their Text into
                    // the markup unencoded.
                    linkPlik.Text = HttpUtility.HtmlEncode(dataCobranding.Rows[i]["NAZWA"].ToString());
                    // Each control ID is a fixed prefix followed by the file GUID; for example,
                    // btnPokazPlik followed by the GUID string. The matching handler strips that
                    // prefix to get the id back, so a prefix and its handler must change together.
                    // The distinct prefixes keep the IDs unique inside the container even though a
                    // file id appears in several links.
                    linkPlik.ID = "btnPokazPlik" + dataCobranding.Rows[i]["ID_PLIKU"].ToString();
                    linkPlik.Click += new EventHandler(this.btnPokazPlik_Click);
                    linkPlik.CssClass = "btnPokazPlikClass";
                    linkPlik.Font.Size = new FontUnit(dataCobranding.Rows[i]["FONT_SIZE"].ToString() + "px");
                    menuDIV.Controls.Add(linkPlik);
                    if (ActionEnabled)
                    {
                        LinkButton linkUsunPlik = new LinkButton();
                        linkUsunPlik.Text = "Usuń dokument";
                        linkUsunPlik.ID = "btnUsunPlik" + dataCobranding.Rows[i]["ID_PLIKU"].ToString();
                        linkUsunPlik.Click += new EventHandler(btnUsunPlik_Click);
                        linkUsunPlik.CssClass = "btnUsunPlikClass";
                        // Returning the confirm result from onclick cancels the postback when the
                        // user answers no, so the delete handler never runs.
                        linkUsunPlik.Attributes.Add("OnClick", "javascript: return confirm('Usunąć dokument?');");
                        menuDIV.Controls.Add(linkUsunPlik);
                        HyperLink linkZmienPlik = new HyperLink();
                        linkZmienPlik.Text = "Zmień dokument";
                        linkZmienPlik.ID = "btnZmienPlik" + dataCobranding.Rows[i]["ID_PLIKU"].ToString();
                        linkZmienPlik.CssClass = "btnZmienPlikClass";
                        // This HyperLink does not post back. Its onclick calls the client script
                        // showZmienPlikDialog with the file id, the stored file name and the
                        // display name. The names go through JavaScriptStringEncode so that quotes
                        // or backslashes in them cannot break the single-quoted script arguments.
                        linkZmienPlik.Attributes.Add("OnClick", "javascript: showZmienPlikDialog('" + dataCobranding.Rows[i]["ID_PLIKU"].ToString()
                            + "', '" + HttpUtility.JavaScriptStringEncode(dataCobranding.Rows[i]["NAZWA_PLIKU"].ToString())
                            + "', '" + HttpUtility.JavaScriptStringEncode(dataCobranding.Rows[i]["NAZWA"].ToString())
                            + "');");
                        menuDIV.Controls.Add(linkZmienPlik);

                        LinkButton linkUp = new LinkButton();
                        linkUp.Text = "Wyżej";
                        linkUp.ID = "btnPlikUp" + dataCobranding.Rows[i]["ID_PLIKU"].ToString();
                        // UP_ENABLED from the procedure decides whether the link gets a Click
                        // handler. Without one, a click still posts back but only rebuilds the
                        // menu, and the link carries the Disabled CSS class instead.
                        if (dataCobranding.Rows[i]["UP_ENABLED"].ToString() == "T")
                        {
                            linkUp.Click += new EventHandler(btnPlikUp_Click);
                            linkUp.CssClass = "btnPlikUpClass";
                        }
                        else
                        {
                            linkUp.CssClass = "btnPlikUpDisabledClass";
                        }
                        menuDIV.Controls.Add(linkUp);

                        LinkButton linkDown = new LinkButton();
                        linkDown.Text = "Niżej";
                        linkDown.ID = "btnPlikDown" + dataCobranding.Rows[i]["ID_PLIKU"].ToString();
                        // Same rule as for moving up, driven by DOWN_ENABLED.
                        if (dataCobranding.Rows[i]["DOWN_ENABLED"].ToString() == "T")
                        {
                            linkDown.Click += new EventHandler(btnPlikDown_Click);
                            linkDown.CssClass = "btnPlikDownClass";
                        }
                        else
                        {
                            linkDown.CssClass = "btnPlikDownDisabledClass";
                        }
                        menuDIV.Controls.Add(linkDown);
                    }
                }
                else//header w menu
                {
                    // A header row shows only its name. For editors it also gets delete, add-file
                    // and move links whose IDs end with ID_GRUPY instead of ID_PLIKU.
                    Label l = new Label();
                    l.Text = HttpUtility.HtmlEncode(dataCobranding.Rows[i]["NAZWA"].ToString());
                    l.Font.Size = new FontUnit(dataCobranding.Rows[i]["FONT_SIZE"].ToString() + "px");
                    menuDIV.Controls.Add(l);
                    if (ActionEnabled)
                    {
                        LinkButton linkUsunGrupe = new LinkButton();
                        linkUsunGrupe.Text = "Usuń grupę";
                        linkUsunGrupe.ID = "btnUsunGrupe" + dataCobranding.Rows[i]["ID_GRUPY"].ToString();
                        linkUsunGrupe.Click += new EventHandler(btnUsunGrupe_Click);
                        linkUsunGrupe.CssClass = "btnUsunGrupeClass";
                        // As with files, a "no" answer to the confirm cancels the postback to
                        // btnUsunGrupe_Click.
                        linkUsunGrupe.Attributes.Add("OnClick", "javascript: return confirm('Usunąć grupę?');");
                        menuDIV.Controls.Add(linkUsunGrupe);
                        HyperLink linkDodajPlik = new HyperLink();
                        linkDodajPlik.Text = "Dodaj dokument";
                        linkDodajPlik.ID = "btnDodajPlik" + dataCobranding.Rows[i]["ID_GRUPY"].ToString();
                        linkDodajPlik.CssClass = "btnDodajPlikClass";
                        // Calls the client script showDodajPlikDialog with the group id. This link
                        // makes no postback itself; the file is saved later by
                        // btnPlikZapisz_Click.
                        linkDodajPlik.Attributes.Add("OnClick", "javascript: showDodajPlikDialog('" + dataCobranding.Rows[i]["ID_GRUPY"].ToString()
                            + "');");
                        menuDIV.Controls.Add(linkDodajPlik);

                        LinkButton linkUp = new LinkButton();
                        linkUp.Text = "Wyżej";
                        linkUp.ID = "btnGrupaUp" + dataCobranding.Rows[i]["ID_GRUPY"].ToString();
                        // Group links follow the same enablement rule as file links, using the
                        // group move handlers.
                        if (dataCobranding.Rows[i]["UP_ENABLED"].ToString() == "T")
                        {
                            linkUp.Click += new EventHandler(btnGrupaUp_Click);
                            linkUp.CssClass = "btnGrupaUpClass";
                        }
                        else
                        {
                            linkUp.CssClass = "btnGrupaUpDisabledClass";
                        }
                        menuDIV.Controls.Add(linkUp);

                        LinkButton linkDown = new LinkButton();
                        linkDown.Text = "Niżej";
                        linkDown.ID = "btnGrupaDown" + dataCobranding.Rows[i]["ID_GRUPY"].ToString();
                        if (dataCobranding.Rows[i]["DOWN_ENABLED"].ToString() == "T")
                        {
                            linkDown.Click += new EventHandler(btnGrupaDown_Click);
                            linkDown.CssClass = "btnGrupaDownClass";
                        }
                        else
                        {
                            linkDown.CssClass = "btnGrupaDownDisabledClass";
                        }
                        menuDIV.Controls.Add(linkDown);
                    }
                }

                // The DIV is added after all its children, so the menu order follows the row
                // order.
                divWzoryDokPodmenu.Controls.Add(menuDIV);
            }
        }

        /// <summary>
        /// Checks the execute right inside a handler, independently of which controls were
        /// rendered. It returns false, with a message in lblError that includes any read error,
        /// both when the read fails and when the right is not held.
        /// </summary>
        private bool MaPrawoWykonania()
        {
            string err = "";
            bool prawo = DataMod.Prawa.Odczytaj("KA#DOK_DO_POBRANIA", DataMod.Prawa.Rodzaj.PRAWO_WYKONANIE, ref err);
            if (err != "" || !prawo)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak uprawnień do wykonania operacji. " + err);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Dodanie nowej grupy.
        /// Grupa nadrzędna wybierana z listy ddlGrupaNadrzedna
        /// </summary>
        protected void btnGrupaZapisz_Click(object sender, EventArgs e)
        {
            // Stops before any database call when the right check fails.
            if (!MaPrawoWykonania()) return;
            SqlCommand command = new SqlCommand();
            command.Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString());
            command.CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_BATCH]";
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_ID_GRUPY", SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_ID_GRUPY_PRZODKA", SqlDbType.UniqueIdentifier);
            command.Parameters.Add("@P_NAZWA", SqlDbType.VarChar, 256);
            command.Parameters.Add("@P_RODZAJ", SqlDbType.VarChar, 10);
            command.Parameters.Add("@P_OPERACJA", SqlDbType.VarChar, 10);

            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            // The new group's GUID is generated here and not by the database.
            command.Parameters["@P_ID_GRUPY"].Value = System.Guid.NewGuid();
            // The first dropdown item has an empty value, so choosing it sends DBNull as the
            // parent and the group is created at the top level. Any other value is a parent's
            // ID_GRUPY.
            if (!string.IsNullOrWhiteSpace(ddlGrupaNadrzedna.SelectedValue))
            {
                command.Parameters["@P_ID_GRUPY_PRZODKA"].Value = new Guid(ddlGrupaNadrzedna.SelectedValue);
            }
            else
            {
                command.Parameters["@P_ID_GRUPY_PRZODKA"].Value = DBNull.Value;
            }
            command.Parameters["@P_NAZWA"].Value = tbNazwaGrupy.Text;
            // 'GLOWNE' matches the kind requested by UstawPlikiDoPobrania, and 'INSERT' selects
            // the operation in the shared group batch procedure.
            command.Parameters["@P_RODZAJ"].Value = "GLOWNE";
            command.Parameters["@P_OPERACJA"].Value = "INSERT";

            string err = "";
            DataMod.Data.WykonajCommand(command, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas dodawania grupy: " + err);
                return;
            }
            // Clearing the dropdown makes UstawPlikiDoPobrania refill it, so the new group becomes
            // selectable as a parent. The menu built during Page_Load is replaced by one read
            // after the insert.
            ddlGrupaNadrzedna.Items.Clear();
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Rezygnacja z dodawania grupy
        /// </summary>
        protected void btnGrupaAnuluj_Click(object sender, EventArgs e)
        {
            // Cancel saves nothing. Clearing drops the user's parent selection and refills the
            // list from the database.
            ddlGrupaNadrzedna.Items.Clear();
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Operacja usuwania grupy.
        /// Id grupy przechowywane w ID przycisku (LinkButton) przekazanego jako sender
        /// </summary>
        protected void btnUsunGrupe_Click(object sender, EventArgs e)
        {
            // The group GUID is taken from the sender's ID by removing the btnUsunGrupe prefix. A
            // GUID string holds only hex digits and hyphens, so Replace cannot remove anything
            // else. A malformed remainder makes new Guid throw, and the exception is turned into a
            // message.
            if (sender != null && sender is LinkButton)
            {
                Guid idGrupy;
                try
                {
                    idGrupy = new Guid((sender as LinkButton).ID.Replace("btnUsunGrupe", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id grupy do usunięcia: " + ex.Message);
                    return;
                }
                // Only the company, group and operation are sent; DELETE picks the removal branch
                // of the group batch procedure.
                SqlCommand command = new SqlCommand()
                {
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    { "@P_ID_GRUPY", SqlDbType.UniqueIdentifier},
                    { "@P_OPERACJA", SqlDbType.VarChar, 10},
                }
                };

                command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                command.Parameters["@P_ID_GRUPY"].Value = idGrupy;
                command.Parameters["@P_OPERACJA"].Value = "DELETE";

                string err = "";
                DataMod.Data.WykonajCommand(command, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania grupy: " + err);
                    return;
                }
            }

            // Runs even when the sender is not a LinkButton. Clearing the dropdown removes the
            // deleted group from the parent choices.
            ddlGrupaNadrzedna.Items.Clear();
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// zapisanie pliku do pobrania
        /// </summary>
        protected void btnPlikZapisz_Click(object sender, EventArgs e)
        {
            // The checks run in order: right, uploaded file, group id text, group id format, size
            // limit, reading the stream and name length. The first failure writes lblError and
            // stops without a database call.
            if (!MaPrawoWykonania()) return;
            if (!fuPlik.HasFile)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie podano pliku.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbPlikDodajIdGrupy.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak identyfikatora grupy.");
                return;
            }

            Guid idGrupy;
            int ogran;
            byte[] fileContent;
            string fileName;

            try
            {
                idGrupy = new Guid(tbPlikDodajIdGrupy.Text);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id grupy: " + ex.Message);
                return;
            }

            // The limit in bytes comes from the appSettings key OGR_PLIKU_WD. When the key is
            // missing the limit stays 0, and because HasFile already required at least one byte,
            // every upload is then rejected. A non-numeric value stops with the conversion error.
            ogran = 0;
            if (System.Configuration.ConfigurationManager.AppSettings["OGR_PLIKU_WD"] != null)
            {
                try
                {
                    ogran = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["OGR_PLIKU_WD"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu ograniczenia wielkości pliku: " + ex.ToString());
                    return;
                }
            }

            fileContent = null;
            fileName = null;
            try
            {
                HttpPostedFile file = fuPlik.PostedFile;
                fileName = file.FileName;
                int fileSize = file.ContentLength;
                // For example, with OGR_PLIKU_WD set to 1048576, a file of 1048576 bytes passes
                // and one of 1048577 bytes is rejected, because only sizes strictly greater than
                // the limit fail.
                if (fileSize > ogran)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Plik może mieć maksymalnie " + ogran.ToString() + " bajtów");
                    return;
                }
                // ReadBytes with ContentLength reads the whole upload into memory, and it is then
                // sent as a single parameter value.
                fileContent = new System.IO.BinaryReader(file.InputStream).ReadBytes(fileSize);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pliku: " + ex.ToString());
                return;
            }

            // The stored file name is limited to 256 characters. This check comes after the
            // content has been read.
            if (fileName.Length > 256)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nazwa pliku może mieć maksymalnie 256 znaków.");
                return;
            }

            // P_DANE has size -1, which maps to VarBinary(max), so the whole file fits in one
            // parameter. The operation codes INSERT, UPDATE and DELETE each fill the six-character
            // Char parameter exactly.
            SqlCommand command = new SqlCommand()
            {
                CommandText = "dbo.S_WZOROW_DOKUMENTOW_PLIKI_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                    { "@P_NAZWA_PLIKU", SqlDbType.VarChar, 255},
                    { "@P_NAZWA", SqlDbType.VarChar, 255},
                    { "@P_ID_GRUPY", SqlDbType.UniqueIdentifier},
                    { "@P_DANE", SqlDbType.VarBinary, -1},
                    { "@P_OPERACJA", SqlDbType.Char, 6},
                    { "@P_ID_PLIKU", SqlDbType.UniqueIdentifier},
                }
            };

            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            // The file's GUID is generated here. P_NAZWA_PLIKU is the uploaded name, which later
            // becomes the download file name, while P_NAZWA is the text shown in the menu.
            command.Parameters["@P_ID_PLIKU"].Value = System.Guid.NewGuid();
            command.Parameters["@P_NAZWA_PLIKU"].Value = fileName;
            command.Parameters["@P_NAZWA"].Value = tbPlikNazwaDoWyswietlenia.Text;
            command.Parameters["@P_ID_GRUPY"].Value = idGrupy;
            command.Parameters["@P_DANE"].Value = fileContent;
            command.Parameters["@P_OPERACJA"].Value = "INSERT";

            string err = "";
            DataMod.Data.WykonajCommand(command, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu pliku: " + err);
                return;
            }
            // Groups are unchanged, so the dropdown keeps its items and only the menu is rebuilt
            // to show the new file.
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Rezygnacja z dodawania do grupy
        /// </summary>
        protected void btnPlikAnuluj_Click(object sender, EventArgs e)
        {
            // Rebuilds the menu from the database without saving anything.
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Odczyt pliku po guid z ID przycisku
        /// </summary>
        protected void btnPokazPlik_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, nothing is rebuilt here. On success the response is
            // replaced by the file, and on failure the menu built in Page_Load stays, with
            // lblError set.
            if (sender is LinkButton)
            {
                Guid idPliku;
                try
                {
                    idPliku = new Guid(((LinkButton)sender).ID.Replace("btnPokazPlik", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id pliku: " + ex.Message);
                    return;
                }

                // The table is built with three named columns, DANE as a byte array and the two
                // names as strings, for GetTable to fill from the download procedure's result.
                DataTable dt = new DataTable();
                DataColumn column1 = new DataColumn("DANE", typeof(byte[]));
                DataColumn column2 = new DataColumn("NAZWA", typeof(String));
                DataColumn column3 = new DataColumn("NAZWA_PLIKU", typeof(String));
                dt.Columns.Add(column1);
                dt.Columns.Add(column2);
                dt.Columns.Add(column3);

                SqlCommand command = new SqlCommand()
                {
                    CommandText = "dbo.S_WZOROW_DOKUMENTOW_PLIKI_POBIERZ",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters =
                    {
                        { "@P_ID_PLIKU", SqlDbType.UniqueIdentifier }
                    }
                };

                command.Parameters["@P_ID_PLIKU"].Value = idPliku;

                string err = "";
                DataMod.Data.GetTable(command, dt, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pliku: " + err);
                    return;
                }
                // Only the first row is used. An empty result, a null or DBNull DANE, and a DANE
                // value that is not a byte array each end with their own message.
                if (dt.Rows.Count <= 0)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Nie pobrano pliku");
                    return;
                }
                if (dt.Rows[0]["DANE"] == null || dt.Rows[0]["DANE"] == DBNull.Value)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Brak pliku");
                    return;
                }
                if (!(dt.Rows[0]["DANE"] is byte[]))
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błędny plik");
                    return;
                }
                byte[] bytes = (byte[])dt.Rows[0]["DANE"];
                string nazwaPliku = dt.Rows[0]["NAZWA_PLIKU"].ToString();
                // Clearing the content and headers drops the page output buffered so far, so the
                // body holds only the file bytes. Content-Length is the array length, and the
                // attachment disposition names the download after NAZWA_PLIKU.
                Response.ClearContent();
                Response.ClearHeaders();
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + nazwaPliku);
                Response.AppendHeader("Content-Length", bytes.Length.ToString());
                Response.ContentType = "application/octet-stream";
                Response.BinaryWrite(bytes);
                // Response.End stops the page, so no HTML is rendered after the file.
                Response.End();
            }
        }

        /// <summary>
        /// Operacja usuwania pliku.
        /// Id pliku przechowywane w ID przycisku (LinkButton) przekazanego jako sender
        /// </summary>
        protected void btnUsunPlik_Click(object sender, EventArgs e)
        {
            // Uses the same ID scheme with the btnUsunPlik prefix. The command declares all seven
            // parameters of the file batch procedure but gives values only to the company, the
            // file id and DELETE.
            if (sender != null && sender is LinkButton)
            {
                Guid idPliku;
                try
                {
                    idPliku = new Guid((sender as LinkButton).ID.Replace("btnUsunPlik", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id pliku do usunięcia: " + ex.Message);
                    return;
                }
                SqlCommand command = new SqlCommand()
                {
                    CommandText = "dbo.S_WZOROW_DOKUMENTOW_PLIKI_BATCH",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    Parameters =
                    {
                        { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                        { "@P_NAZWA_PLIKU", SqlDbType.VarChar, 255},
                        { "@P_NAZWA", SqlDbType.VarChar, 255},
                        { "@P_ID_GRUPY", SqlDbType.UniqueIdentifier},
                        { "@P_DANE", SqlDbType.VarBinary, -1},
                        { "@P_OPERACJA", SqlDbType.Char, 6},
                        { "@P_ID_PLIKU", SqlDbType.UniqueIdentifier},
                    }
                };

                command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                command.Parameters["@P_ID_PLIKU"].Value = idPliku;
                command.Parameters["@P_OPERACJA"].Value = "DELETE";

                string err = "";
                DataMod.Data.WykonajCommand(command, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas usuwania pliku: " + err);
                    return;
                }
            }

            // Runs even when the sender is not a LinkButton. Groups are unchanged, so the dropdown
            // is left as it is.
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// zmiana pliku do pobrania
        /// </summary>
        protected void btnPlikZmienZapisz_Click(object sender, EventArgs e)
        {
            // Follows the same checks and size rule as btnPlikZapisz_Click, but reads from
            // fuPlikZmien and identifies the target through tbPlikZmienIdPliku.
            if (!MaPrawoWykonania()) return;
            if (!fuPlikZmien.HasFile)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nie podano pliku.");
                return;
            }
            if (string.IsNullOrWhiteSpace(tbPlikZmienIdPliku.Text))
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak identyfikatora pliku.");
                return;
            }

            Guid idGrupy;
            int ogran;
            byte[] fileContent;
            string fileName;

            try
            {
                // idGrupy here holds the file GUID and is sent as P_ID_PLIKU.
                idGrupy = new Guid(tbPlikZmienIdPliku.Text);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id pliku podczas zmiany: " + ex.Message);
                return;
            }

            ogran = 0;
            if (System.Configuration.ConfigurationManager.AppSettings["OGR_PLIKU_WD"] != null)
            {
                try
                {
                    ogran = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["OGR_PLIKU_WD"].ToString());
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu ograniczenia wielkości pliku: " + ex.ToString());
                    return;
                }
            }

            fileContent = null;
            fileName = null;
            try
            {
                HttpPostedFile file = fuPlikZmien.PostedFile;
                fileName = file.FileName;
                int fileSize = file.ContentLength;
                if (fileSize > ogran)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Plik może mieć maksymalnie " + ogran.ToString() + " bajtów");
                    return;
                }
                fileContent = new System.IO.BinaryReader(file.InputStream).ReadBytes(fileSize);
            }
            catch (Exception ex)
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytu pliku: " + ex.ToString());
                return;
            }

            if (fileName.Length > 256)
            {
                lblError.Text = Wspolne.FormatJQueryError("Nazwa pliku może mieć maksymalnie 256 znaków.");
                return;
            }

            // UPDATE sends new content, a stored name and a display name for the file identified
            // by P_ID_PLIKU. No group parameter is declared, so the file's group is not passed.
            SqlCommand command = new SqlCommand()
            {
                CommandText = "dbo.S_WZOROW_DOKUMENTOW_PLIKI_BATCH",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier },
                    { "@P_NAZWA_PLIKU", SqlDbType.VarChar, 255},
                    { "@P_NAZWA", SqlDbType.VarChar, 255},
                    { "@P_DANE", SqlDbType.VarBinary, -1},
                    { "@P_OPERACJA", SqlDbType.Char, 6},
                    { "@P_ID_PLIKU", SqlDbType.UniqueIdentifier},
                }
            };

            command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
            command.Parameters["@P_ID_PLIKU"].Value = idGrupy;
            command.Parameters["@P_NAZWA_PLIKU"].Value = fileName;
            command.Parameters["@P_NAZWA"].Value = tbPlikZmienNazwaDoWyswietlenia.Text;
            command.Parameters["@P_DANE"].Value = fileContent;
            command.Parameters["@P_OPERACJA"].Value = "UPDATE";

            string err = "";
            DataMod.Data.WykonajCommand(command, ref err);

            if (err != "")
            {
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisu pliku: " + err);
                return;
            }
            // The rebuild renders the new display name and passes the new names to the change
            // link's script call.
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Rezygnacja ze zmiany pliku
        /// </summary>
        protected void btnPlikZmienAnuluj_Click(object sender, EventArgs e)
        {
            // Rebuilds the menu without saving anything.
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Przesunięcie grupy na górę
        /// </summary>
        protected void btnGrupaUp_Click(object sender, EventArgs e)
        {
            // Sends UP for the group whose GUID follows the btnGrupaUp prefix. The link only has
            // this handler when UP_ENABLED was 'T' while the menu was built.
            if (sender != null && sender is LinkButton)
            {
                Guid idGrupy;
                try
                {
                    idGrupy = new Guid((sender as LinkButton).ID.Replace("btnGrupaUp", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id grupy do usunięcia: " + ex.Message);
                    return;
                }
                SqlCommand command = new SqlCommand()
                {
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    { "@P_ID_GRUPY", SqlDbType.UniqueIdentifier},
                    { "@P_OPERACJA", SqlDbType.VarChar, 10},
                }
                };

                command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                command.Parameters["@P_ID_GRUPY"].Value = idGrupy;
                command.Parameters["@P_OPERACJA"].Value = "UP";

                string err = "";
                DataMod.Data.WykonajCommand(command, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przesuwania grupy: " + err);
                    return;
                }
            }

            // The rebuild reads the new order together with fresh UP_ENABLED and DOWN_ENABLED
            // values, so the enabled state of the move links follows the new positions.
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Przesunięcie grupy na dół
        /// </summary>
        protected void btnGrupaDown_Click(object sender, EventArgs e)
        {
            // Mirror of btnGrupaUp_Click with the btnGrupaDown prefix and the DOWN operation,
            // attached only when DOWN_ENABLED was 'T'.
            if (sender != null && sender is LinkButton)
            {
                Guid idGrupy;
                try
                {
                    idGrupy = new Guid((sender as LinkButton).ID.Replace("btnGrupaDown", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id grupy do usunięcia: " + ex.Message);
                    return;
                }
                SqlCommand command = new SqlCommand()
                {
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_GRUPY_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    { "@P_ID_GRUPY", SqlDbType.UniqueIdentifier},
                    { "@P_OPERACJA", SqlDbType.VarChar, 10},
                }
                };

                command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                command.Parameters["@P_ID_GRUPY"].Value = idGrupy;
                command.Parameters["@P_OPERACJA"].Value = "DOWN";

                string err = "";
                DataMod.Data.WykonajCommand(command, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przesuwania grupy: " + err);
                    return;
                }
            }

            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Przesunięcie pliku na górę
        /// </summary>
        protected void btnPlikUp_Click(object sender, EventArgs e)
        {
            // Sends UP to the file batch procedure with only the company and file id. Here the
            // operation parameter is VarChar(10), unlike the Char(6) used for insert, update and
            // delete.
            if (sender != null && sender is LinkButton)
            {
                Guid idPliku;
                try
                {
                    idPliku = new Guid((sender as LinkButton).ID.Replace("btnPlikUp", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id pliku: " + ex.Message);
                    return;
                }
                SqlCommand command = new SqlCommand()
                {
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    { "@P_ID_PLIKU", SqlDbType.UniqueIdentifier},
                    { "@P_OPERACJA", SqlDbType.VarChar, 10},
                }
                };

                command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                command.Parameters["@P_ID_PLIKU"].Value = idPliku;
                command.Parameters["@P_OPERACJA"].Value = "UP";

                string err = "";
                DataMod.Data.WykonajCommand(command, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przesuwania pliku: " + err);
                    return;
                }
            }
            UstawPlikiDoPobrania();
        }

        /// <summary>
        /// Przesunięcie pliku na dół
        /// </summary>
        protected void btnPlikDown_Click(object sender, EventArgs e)
        {
            // Mirror of btnPlikUp_Click with the btnPlikDown prefix and the DOWN operation,
            // attached only when DOWN_ENABLED was 'T'.
            if (sender != null && sender is LinkButton)
            {
                Guid idPliku;
                try
                {
                    idPliku = new Guid((sender as LinkButton).ID.Replace("btnPlikDown", ""));
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas odczytywania id pliku: " + ex.Message);
                    return;
                }
                SqlCommand command = new SqlCommand()
                {
                    Connection = new SqlConnection(Session["CONNECTION_STRING"].ToString()),
                    CommandText = "DBO.[S_WZOROW_DOKUMENTOW_PLIKI_BATCH]",
                    CommandType = CommandType.StoredProcedure,
                    Parameters =
                {
                    { "@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    { "@P_ID_PLIKU", SqlDbType.UniqueIdentifier},
                    { "@P_OPERACJA", SqlDbType.VarChar, 10},
                }
                };

                command.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                command.Parameters["@P_ID_PLIKU"].Value = idPliku;
                command.Parameters["@P_OPERACJA"].Value = "DOWN";

                string err = "";
                DataMod.Data.WykonajCommand(command, ref err);

                if (err != "")
                {
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas przesuwania pliku: " + err);
                    return;
                }
            }
            // Rebuilds the menu so the file appears in its new position with updated move links.
            UstawPlikiDoPobrania();
        }
    }

}
