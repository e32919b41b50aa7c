/*
 * Saves the rights selected for one change record, taken from session state, first to the database
 * and then to SYNORIX. Zapisz runs ZapiszWniosek and ZapiszWybrane, then opens its own connection
 * and transaction for ZapiszPrawa. ZapiszPrawa turns the session lists of application and MPZ
 * rights into XML DataSets and passes new and old sets to batch stored procedures on the caller's
 * transaction, which Zapisz commits or rolls back. ZapiszPrawaDoSYNORIX uses the page's conn to
 * read the stored rights back, fetches the employee's current rights from SYNORIX, merges them
 * with the ZmianaPraw.Scal* methods as of DATA_ZMIANY, writes the merged lists to SYNORIX and,
 * when a schema is set, records it. Failures are reported by setting lblError to a formatted
 * message and returning false.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using GardaRia.KOLKaP;
using GardaRia.KOLKaP.Class;
using SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using GardaRia.DataMod;

namespace GardaRia.KOLKaP
{
    public partial class AdmWspCPSzczegoly : System.Web.UI.Page
    {
        #region Zapis danych
        /// <summary>
        /// Writes the session's application and MPZ right lists for row.ID_ZMIANY using the
        /// caller's connection and transaction; committing or rolling back is left to the caller.
        /// Each of the two parts runs only when its session list exists, and within a part the
        /// new-state procedure runs before the old-state one.
        /// </summary>
        private bool ZapiszPrawa(System.Data.SqlClient.SqlConnection tconn,
            System.Data.SqlClient.SqlTransaction transakcja, string etap)
        {
            // A missing action is treated as an error, not as a no-op, and it is caught before any
            // database work.
            if (Session["WSP_CP_AKCJA"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError("Brak parametru AKCJA podczas zapisu praw");
                return false;
            }

            // For USUN and PRZEGLADAJ nothing is written and success is returned, so Zapisz then
            // commits a transaction that holds no changes from this method.
            if (Session["WSP_CP_AKCJA"].ToString() == "USUN" ||
                Session["WSP_CP_AKCJA"].ToString() == "PRZEGLADAJ")
                return true;

            if (Session["WSP_CP_ROW"] == null)
            {
                lblError.Text = Wspolne.FormatJQueryError(
                    "Brak parametru ZATRUDNIENIE_ROW podczas zapisu praw");
                return false;
            }

            // An InvalidCastException here is outside the try blocks below, so it propagates to
            // the handler in Zapisz.
            Class.Wspolpraca.WspolpracaCPRow row = (Class.Wspolpraca.WspolpracaCPRow)Session["WSP_CP_ROW"];
            // A null list leaves the stored application rights untouched; an empty list still
            // calls both procedures with an empty XML set.
            if (Session["WSP_CP_APLIKACJE_PRAWA"] != null)
            {
                try
                {
                    // Both commands are bound to the caller's transaction, so a rollback in Zapisz
                    // also undoes whichever of them already ran.
                    SqlCommand scmd = new SqlCommand();
                    scmd.CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_APLIKACJE_BATCH";
                    scmd.CommandType = CommandType.StoredProcedure;
                    scmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                    scmd.Parameters.Add("@P_APLIKACJE_XML", SqlDbType.Text);
                    scmd.Parameters.Add("@P_ID_STANOWISKA_APLIKACJI", SqlDbType.UniqueIdentifier);
                    scmd.Connection = tconn;
                    scmd.Transaction = transakcja;

                    SqlCommand scmdStare = new SqlCommand();
                    scmdStare.CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_APLIKACJE_STARE_BATCH";
                    scmdStare.CommandType = CommandType.StoredProcedure;
                    scmdStare.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                    scmdStare.Parameters.Add("@P_APLIKACJE_XML", SqlDbType.Text);
                    scmdStare.Connection = tconn;
                    scmdStare.Transaction = transakcja;

                    // Every element must be an AplikacjePrawaRow; any other type throws here, and
                    // the catch below turns that into an error message.
                    ArrayList lista = (ArrayList)Session["WSP_CP_APLIKACJE_PRAWA"];
                    // GetXml on this set produces a DS root with one APLIKACJE element per row,
                    // each holding an ID_APLIKACJI child; this is the shape sent in
                    // @P_APLIKACJE_XML.
                    DataSet dsUS = new DataSet("DS");
                    DataTable dt = new DataTable("APLIKACJE");
                    dt.Columns.Add("ID_APLIKACJI", typeof(System.Guid));
                    dsUS.Tables.Add(dt);

                    //Stan poprzedni
                    DataSet dsUSStare = new DataSet("DS");
                    DataTable dtStare = new DataTable("APLIKACJE");
                    dtStare.Columns.Add("ID_APLIKACJI", typeof(System.Guid));
                    dsUSStare.Tables.Add(dtStare);

                    // The two flags are checked independently, so one entry can go into both sets.
                    // Example: PRAWO_NOWE=true and PRAWO_STARE=false puts the ID only in the new
                    // XML, while both flags true puts it in both. Application IDs are not
                    // de-duplicated in either set.
                    for (int j = 0; j < lista.Count; j++)
                    {
                        GardaRia.KOLKaP.Class.ZmianaPraw.AplikacjePrawaRow prow =
                            (GardaRia.KOLKaP.Class.ZmianaPraw.AplikacjePrawaRow)(lista[j]);

                        if (prow.PRAWO_NOWE)
                        {
                            DataRow r = dt.NewRow();
                            r["ID_APLIKACJI"] = prow.ID_APLIKACJI;
                            dt.Rows.Add(r);
                        }

                        if (prow.PRAWO_STARE)
                        {
                            DataRow r = dtStare.NewRow();
                            r["ID_APLIKACJI"] = prow.ID_APLIKACJI;
                            dtStare.Rows.Add(r);
                        }
                    }

                    // Values are assigned only after both tables are filled, because GetXml takes
                    // a snapshot of the rows present at that moment.
                    scmd.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                    scmd.Parameters["@P_ID_STANOWISKA_APLIKACJI"].Value = row.ID_STANOWISKA_APLIKACJI;
                    scmd.Parameters["@P_APLIKACJE_XML"].Value = dsUS.GetXml();

                    scmdStare.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                    scmdStare.Parameters["@P_APLIKACJE_XML"].Value = dsUSStare.GetXml();

                    // WykonajCommand reports failure by making err non-empty, so an empty string
                    // is the success test.
                    string err = "";
                    // If the new-state call fails, the method returns before the old-state command
                    // is run.
                    DataMod.Data.WykonajCommand(scmd, ref err);
                    if (err != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania praw do aplikacji do bazy: " +
                            err);
                        return false;
                    }

                    //Obsługa starego stanu
                    DataMod.Data.WykonajCommand(scmdStare, ref err);
                    // err is still empty at this point because the first call succeeded, so a
                    // non-empty value comes from the old-state call.
                    if (err != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(
                            "Błąd podczas zapisywania starych praw do aplikacji do bazy: " +
                            err);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // Only ex.Message is shown; no rollback happens here because the transaction
                    // belongs to the caller.
                    lblError.Text = Wspolne.FormatJQueryError(
                        "Błąd podczas zapisywania praw do aplikacji: " + ex.Message);
                    return false;
                }
            }

            // Follows the same pattern as the application part, but the table carries KOD_MPZ next
            // to ID_MPZ, and the new-state call receives ID_MPZ_PRAW instead of
            // ID_STANOWISKA_APLIKACJI.
            if (Session["WSP_CP_MPZ_PRAWA"] != null)
            {
                try
                {
                    SqlCommand scmd = new SqlCommand();
                    scmd.CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_MPZ_BATCH";
                    scmd.CommandType = CommandType.StoredProcedure;
                    scmd.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                    scmd.Parameters.Add("@P_MPZ_XML", SqlDbType.Text);
                    scmd.Parameters.Add("@P_ID_MPZ_PRAW", SqlDbType.UniqueIdentifier);
                    scmd.Connection = tconn;
                    scmd.Transaction = transakcja;

                    SqlCommand scmdStare = new SqlCommand();
                    scmdStare.CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_MPZ_STARE_BATCH";
                    scmdStare.CommandType = CommandType.StoredProcedure;
                    scmdStare.Parameters.Add("@P_ID_ZMIANY", SqlDbType.UniqueIdentifier);
                    scmdStare.Parameters.Add("@P_MPZ_XML", SqlDbType.Text);
                    scmdStare.Connection = tconn;
                    scmdStare.Transaction = transakcja;

                    // Elements must be JednostkiPrawaRow; a cast failure lands in the catch of
                    // this block.
                    ArrayList lista = (ArrayList)Session["WSP_CP_MPZ_PRAWA"];
                    DataSet dsUS = new DataSet("DS");
                    DataTable dt = new DataTable("MPZ");
                    dt.Columns.Add("ID_MPZ", typeof(System.Guid));
                    dt.Columns.Add("KOD_MPZ", typeof(string));
                    dsUS.Tables.Add(dt);

                    DataSet dsUSStare = new DataSet("DS");
                    DataTable dtStare = new DataTable("MPZ");
                    dtStare.Columns.Add("ID_MPZ", typeof(System.Guid));
                    dtStare.Columns.Add("KOD_MPZ", typeof(string));
                    dsUSStare.Tables.Add(dtStare);

                    for (int j = 0; j < lista.Count; j++)
                    {
                        GardaRia.KOLKaP.Class.ZmianaPraw.JednostkiPrawaRow prow =
                            (GardaRia.KOLKaP.Class.ZmianaPraw.JednostkiPrawaRow)(lista[j]);

                        // The new set keeps every flagged row, including rows that repeat a
                        // KOD_MPZ.
                        if (prow.PRAWO_NOWE)
                        {
                            DataRow r = dt.NewRow();

                            r["ID_MPZ"] = prow.ID_MPZ;
                            r["KOD_MPZ"] = prow.KOD_MPZ;
                            dt.Rows.Add(r);
                        }

                        if (prow.PRAWO_STARE)
                        {
                            // The old set keeps only the first row for each KOD_MPZ. Single quotes
                            // are doubled so a code such as O'K gives the filter KOD_MPZ = 'O''K'
                            // instead of breaking the expression, and a null code is looked up as
                            // ''. Example: two old rows with code A1 leave one row carrying the
                            // first row's ID_MPZ.
                            if (dtStare.Select("KOD_MPZ = '" + (prow.KOD_MPZ ?? "").Replace("'", "''") + "'").Length == 0)
                            {
                                DataRow r = dtStare.NewRow();

                                r["ID_MPZ"] = prow.ID_MPZ;
                                r["KOD_MPZ"] = prow.KOD_MPZ;
                                dtStare.Rows.Add(r);
                            }
                        }
                    }

                    scmd.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                    scmd.Parameters["@P_MPZ_XML"].Value = dsUS.GetXml();
                    // Unlike the old-state command, the new-state command also receives
                    // ID_MPZ_PRAW from the session row.
                    scmd.Parameters["@P_ID_MPZ_PRAW"].Value = row.ID_MPZ_PRAW;

                    scmdStare.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                    scmdStare.Parameters["@P_MPZ_XML"].Value = dsUSStare.GetXml();

                    string err = "";
                    DataMod.Data.WykonajCommand(scmd, ref err);
                    if (err != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(
                            "Błąd podczas zapisywania praw do jednostek do bazy: " + err);
                        return false;
                    }

                    // err is still empty after the successful first call, so any text here comes
                    // from the old-state command.
                    DataMod.Data.WykonajCommand(scmdStare, ref err);
                    if (err != "")
                    {
                        lblError.Text = Wspolne.FormatJQueryError(
                            "Błąd podczas zapisywania praw do jednostek do bazy: " + err);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    lblError.Text = Wspolne.FormatJQueryError(
                        "Błąd podczas zapisywania praw do jednostek: " + ex.Message);
                    return false;
                }
            }

            // Reached when each present list was saved or when both session lists were null.
            return true;
        }

        /// <summary>
        /// Synchronises rights with SYNORIX for the session row, outside any SqlTransaction and
        /// through the page field conn. It returns true and does nothing when there is no session
        /// row or when DATA_USTAWIENIA_PRAW is already set. The order is fixed: read from the
        /// database, read current SYNORIX state, build lists, merge, write to SYNORIX, then record
        /// the schema.
        /// </summary>
        private bool ZapiszPrawaDoSYNORIX()
        {
            if (Session["WSP_CP_ROW"] != null)
            {
                Class.Wspolpraca.WspolpracaCPRow row =
                    (Class.Wspolpraca.WspolpracaCPRow)(Session["WSP_CP_ROW"]);

                // No DateTime is earlier than MinValue, so this test is true only when the date
                // equals MinValue, meaning it has not been set.
                if (row.DATA_USTAWIENIA_PRAW <= DateTime.MinValue)
                {
                    try
                    {
                        string err = "";

                        // Schema groups are loaded only when a schema is set; the group merge and
                        // the group write below use the same condition, so the group list matters
                        // only in that case.
                        if (row.ID_SCHEMATU != System.Guid.Empty)
                        {
                            SqlCommand cmdPrawa = new SqlCommand
                            {
                                CommandText = "dbo.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST",
                                CommandType = System.Data.CommandType.StoredProcedure,
                                Connection = conn,
                                Parameters =
                                {
                                    {"@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier}                                    
                                }
                            };
                            cmdPrawa.Parameters["@P_ID_SCHEMATU"].Value = row.ID_SCHEMATU;

                            // GetTable fills the typed table in dsWspolpraca; on failure err is
                            // shown without any added prefix.
                            if (!Data.GetTable(cmdPrawa, dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST, ref err))
                            {
                                lblError.Text = Wspolne.FormatJQueryError(err);
                                return false;
                            }
                        }

                        // Reads the stored application rights for this change and for the firm in
                        // Session["ID_FIRMY"], which is passed as an object without conversion.
                        SqlCommand cmd = new SqlCommand
                        {
                            CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_APLIKACJE_LIST",
                            CommandType = System.Data.CommandType.StoredProcedure,
                            Connection = conn,
                            Parameters =
                            {
                                { "@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier },
                                { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier }
                            }
                        };
                        cmd.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                        cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];

                        if (!Data.GetTable(cmd, dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST, ref err))
                        {
                            lblError.Text =
                                Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji: " + err);
                            return false;
                        }

                        // @P_MPZ is sent as NULL and @P_AKTYWNE as 'T'; the MPZ='T' filter is
                        // applied later in the loop, not in this call.
                        cmd = new SqlCommand
                        {
                            CommandText = "dbo.AK_ZMIANA_WARUNKOW_CP_MPZ_LIST",
                            CommandType = System.Data.CommandType.StoredProcedure,
                            Connection = conn,
                            Parameters =
                            {
                                { "@P_ID_ZMIANY", System.Data.SqlDbType.UniqueIdentifier },
                                { "@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier },
                                { "@P_AKTYWNE", System.Data.SqlDbType.Char, 1 },
                                { "@P_MPZ", System.Data.SqlDbType.Char, 1 }
                            }
                        };
                        cmd.Parameters["@P_MPZ"].Value = DBNull.Value;
                        cmd.Parameters["@P_ID_ZMIANY"].Value = row.ID_ZMIANY;
                        cmd.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                        cmd.Parameters["@P_AKTYWNE"].Value = "T";

                        if (!Data.GetTable(cmd, dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST, ref err))
                        {
                            lblError.Text =
                                Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek: " + err);
                            return false;
                        }

                        // These start empty and are filled through ref by the SYNORIXMetody
                        // readers; each reader is keyed by ID_KTH_ALT as a string.
                        ListaPrawDoAplikacji listaApp = new ListaPrawDoAplikacji();
                        ListaPrawMpz listaMpz = new ListaPrawMpz();
                        ListaGrupUprawnienPracownika listaGrupyPrawa =
                            new ListaGrupUprawnienPracownika();

                        try
                        {
                            // The current SYNORIX state is read before any write so that the merge
                            // can combine it with the database state.
                            if (!SYNORIXMetody.AplikacjaPracownikPobierz(ref listaApp, row.ID_KTH_ALT.ToString(),
                                ref err))
                            {
                                lblError.Text =
                                    Wspolne.FormatJQueryError("Błąd podczas odczytu aplikacji z SYNORIX: " +
                                        err);
                                return false;
                            }

                            if (!SYNORIXMetody.MpzPrawaPobierz(ref listaMpz, row.ID_KTH_ALT.ToString(),
                                ref err))
                            {
                                lblError.Text =
                                    Wspolne.FormatJQueryError("Błąd podczas odczytu jednostek z SYNORIX: " +
                                        err);
                                return false;
                            }

                            if (!SYNORIXMetody.GrupyUprawnienPracownikPobierz(ref listaGrupyPrawa,
                                    row.ID_KTH_ALT.ToString(),
                                    ref err))
                            {
                                lblError.Text =
                                    Wspolne.FormatJQueryError(
                                        "Błąd podczas odczytu grup uprawnień pracownika z SYNORIX: " + err);
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // ex.ToString() includes the stack trace in the message, unlike
                            // ZapiszPrawa, which shows only Message.
                            lblError.Text =
                                Wspolne.FormatJQueryError("Błąd podczas odczytu praw z SYNORIX: " + ex.ToString());
                            return false;
                        }

                        // The lists hold upper-cased strings, and Contains compares strings, so
                        // IDs that differ only by case collapse into one entry. Example: "ab12"
                        // and "AB12" give a single "AB12".
                        ArrayList listAid = new ArrayList();
                        ArrayList listMpz = new ArrayList();
                        ArrayList listGrupyPrawId = new ArrayList();

                        try
                        {
                            //Przepisanie do list
                            for (int i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows.Count; i++)
                            {
                                // The DBNull test must come before the bool cast, because casting
                                // DBNull to bool throws. A row is taken only when PRAWO_NOWE is
                                // true, the ID is not blank, and the ID is not already in the
                                // list.
                                if (dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_NOWE"] !=
                                        System.DBNull.Value &&
                                    (bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["PRAWO_NOWE"] &&
                                    dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"].
                                        ToString().Trim() != "" &&
                                    !listAid.Contains(dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]
                                        ["ID_APLIKACJI"].ToString().ToUpper()))
                                {
                                    listAid.Add(
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_APLIKACJE_LIST.Rows[i]["ID_APLIKACJI"].
                                            ToString().ToUpper());
                                }
                            }

                            // An MPZ row is taken only when PRAWO_NOWE is true, MPZ is 'T' in any
                            // case, and KOD_UZYJ is not blank, not the literal "&nbsp;" and not
                            // already listed. The code comes from KOD_UZYJ, not KOD_MPZ.
                            for (int i = 0; i < dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows.Count; i++)
                            {
                                if (dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE"] !=
                                        System.DBNull.Value &&
                                    dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["MPZ"].ToString().ToUpper() ==
                                        "T" &&
                                    (bool)dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["PRAWO_NOWE"] &&
                                    dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().Trim() !=
                                        "" &&
                                    !listMpz.Contains(
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].
                                            ToString().ToUpper()) &&
                                    dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().Trim() !=
                                        "" &&
                                    dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().Trim() !=
                                    "&nbsp;")
                                {
                                    listMpz.Add(
                                        dsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LIST.Rows[i]["KOD_UZYJ"].ToString().
                                            ToUpper());
                                }
                            }
                            // Group IDs from the schema are only de-duplicated; no flag is checked
                            // for them.
                            for (int i = 0; i < dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows.Count; i++)
                            {
                                if (dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows[i]["ID_GRUPY_UPRAWNIEN"] !=
                                        System.DBNull.Value &&
                                    !listGrupyPrawId.Contains(dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows[i][
                                        "ID_GRUPY_UPRAWNIEN"].ToString().ToUpper()))
                                {
                                    listGrupyPrawId.Add(
                                        dsWspolpraca.S_SCHEMATOW_UPRAWNIEN_GRUPY_LIST.Rows[i][
                                            "ID_GRUPY_UPRAWNIEN"].ToString().ToUpper());
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            lblError.Text = Wspolne.FormatJQueryError(
                                "Błąd podczas przepisywania praw do list: " + ex.ToString());
                            return false;
                        }

                        // Combines the wanted application IDs with the current SYNORIX list as of
                        // DATA_ZMIANY; a non-empty err after the call stops the method before any
                        // SYNORIX write.
                        ListaPrawDoAplikacji lista =
                            GardaRia.KOLKaP.Class.ZmianaPraw.ScalPrawaDoAplikacji(listAid, listaApp, row.DATA_ZMIANY, ref err);
                        if (err != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError(err);
                            return false;
                        }

                        ListaPrawMpz listaMpzMerge = GardaRia.KOLKaP.Class.ZmianaPraw.ScalPrawaDoMpz(listMpz, listaMpz,
                            row.DATA_ZMIANY, ref err);
                        if (err != "")
                        {
                            lblError.Text = Wspolne.FormatJQueryError(err);
                            return false;
                        }

                        // Stays an empty list when there is no schema; it is then never written,
                        // because the write below is also guarded by ID_SCHEMATU.
                        ListaGrupUprawnienPracownika listaGrupyMerge = new ListaGrupUprawnienPracownika();

                        if (row.ID_SCHEMATU != System.Guid.Empty)
                        {
                            listaGrupyMerge = GardaRia.KOLKaP.Class.ZmianaPraw.ScalPrawaDoGrup(listGrupyPrawId,
                                listaGrupyPrawa,
                                row.DATA_ZMIANY, ref err);
                            if (err != "")
                            {
                                lblError.Text = Wspolne.FormatJQueryError(err);
                                return false;
                            }
                        }

                        try
                        {
                            // Writes happen in the order applications, MPZ, groups, and the first
                            // failure stops the writes that follow it.
                            if (!SYNORIXMetody.AplikacjaPracownikDodaj(lista, row.ID_KTH_ALT.ToString(), ref err))
                            {
                                lblError.Text =
                                    Wspolne.FormatJQueryError("Błąd podczas zapisu aplikacji z SYNORIX: " + err);
                                return false;
                            }

                            if (!SYNORIXMetody.MpzPrawaDodaj(listaMpzMerge, row.ID_KTH_ALT.ToString(), ref err))
                            {
                                lblError.Text = Wspolne.FormatJQueryError(
                                    "Błąd podczas zapisu jednostek z SYNORIX: " + err);
                                return false;
                            }

                            // Because && short-circuits, GrupyUprawnienPracownikDodaj runs only
                            // when a schema is set.
                            if (row.ID_SCHEMATU != System.Guid.Empty &&
                                !SYNORIXMetody.GrupyUprawnienPracownikDodaj(listaGrupyMerge, row.ID_KTH_ALT.ToString(),
                                    ref err))
                            {
                                lblError.Text =
                                    Wspolne.FormatJQueryError(
                                        "Błąd podczas zapisu grup uprawnień pracownika z SYNORIX: " + err);
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            lblError.Text =
                                Wspolne.FormatJQueryError("Błąd podczas zapisu praw do SYNORIX: " + ex.ToString());
                            return false;
                        }

                        // The schema assignment is recorded only after all SYNORIX writes have
                        // succeeded.
                        if (row.ID_SCHEMATU != System.Guid.Empty)
                        {
                            SqlCommand cmdSchematy = new SqlCommand
                            {
                                CommandText = "dbo.KONTRAHENCI_SCHEMATY_BATCH",
                                CommandType = System.Data.CommandType.StoredProcedure,
                                Connection = conn,
                                Parameters =
                                {
                                    {"@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier},
                                    {"@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier},
                                    {"@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier},
                                    {"@P_DATA_OD", System.Data.SqlDbType.DateTime},
                                    {"@P_OPERACJA", System.Data.SqlDbType.Char, 6}
                                }
                            };
                            cmdSchematy.Parameters["@P_ID_KTH_ALT"].Value = row.ID_KTH_ALT;
                            cmdSchematy.Parameters["@P_ID_FIRMY"].Value = Session["ID_FIRMY"];
                            cmdSchematy.Parameters["@P_ID_SCHEMATU"].Value = row.ID_SCHEMATU;
                            // Only the date part is sent, so a change at 14:30 is recorded as
                            // starting from midnight of that day.
                            cmdSchematy.Parameters["@P_DATA_OD"].Value = row.DATA_ZMIANY.Date;
                            cmdSchematy.Parameters["@P_OPERACJA"].Value = "INSERT";

                            err = "";
                            DataMod.Data.WykonajCommand(cmdSchematy, ref err);
                        }
                    }
                    catch (Exception ex)
                    {
                        lblError.Text = Wspolne.FormatJQueryError(
                            "Błąd w metodzie ZapiszPrawaDoSYNORIX(): " + ex.ToString());
                        return false;
                    }
                }
            }
            // Also returned when there is no session row or the rights date is already set, and in
            // those cases nothing is done.
            return true;
        }

        /// <summary>
        /// Runs ZapiszWniosek and ZapiszWybrane first and stops at the first one that returns
        /// false. Only after both succeed does it open a separate connection, built from the
        /// session connection string, and run ZapiszPrawa inside one transaction.
        /// </summary>
        private bool Zapisz()
        {
            if (!ZapiszWniosek()) return false;
            if (!ZapiszWybrane()) return false;

            try
            {
                // A missing CONNECTION_STRING throws on ToString(), and the outer catch reports
                // it.
                System.Data.SqlClient.SqlConnection tconn =
                    new System.Data.SqlClient.SqlConnection(
                        Session["CONNECTION_STRING"].ToString());
                System.Data.SqlClient.SqlTransaction transakcja = null;
                tconn.Open();
                // The transaction is passed to ZapiszPrawa so that all four batch procedures share
                // it.
                transakcja = tconn.BeginTransaction();

                try
                {
                    // ZapiszPrawa already set lblError when it returns false; this branch only
                    // undoes its work and closes the connection.
                    if (!ZapiszPrawa(tconn, transakcja, ""))
                    {
                        transakcja.Rollback();
                        tconn.Close();
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // This handler sees exceptions thrown outside ZapiszPrawa's own try blocks,
                    // such as a failed cast of the session row.
                    lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania: " + ex.Message);
                    return false;
                }

                // Commit is reached only after ZapiszPrawa returns true, which includes the USUN
                // and PRZEGLADAJ cases that wrote nothing.
                transakcja.Commit();
                tconn.Close();
            }
            catch (Exception ex)
            {
                // Covers failures in creating or opening the connection, starting the transaction,
                // committing and closing.
                lblError.Text = Wspolne.FormatJQueryError("Błąd podczas zapisywania (ex2): " + ex.Message);
                return false;
            }

            return true;
        }
        #endregion
    }
}
