/*
 * Turns grid rows and page filters for change-of-rights requests into typed holders, and reads
 * default rights from stored procedures. It also merges the chosen application, unit and group
 * rights with the ones a person already holds, as of one change date. Every query takes its
 * connection string, and most take the firm ID, from the HTTP session keys CONNECTION_STRING and
 * ID_FIRMY, so a live session is needed. UstawAplikacje and UstawJednostki rebuild ArrayLists of
 * row holders and carry each entry's old-right flag across. The three Scal methods then build the
 * outgoing XML lists. Errors come back through a ref string err rather than as exceptions, except
 * where a method has no try block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Collections;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji;
using SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz;
using GardaRia.DataMod;
using SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika;

namespace GardaRia.KOLKaP.Class
{
    /// <summary>
    /// Container for the request's nested holder types and static helpers; the instance constructor
    /// does nothing and all behaviour lives in static members.
    /// </summary>
    public class ZmianaPraw
    {
        public ZmianaPraw()
        { }

        /// <summary>
        /// Klucze sesji stron wniosków o zmianę praw.
        /// </summary>
        public static class S
        {
            public const string ZMIANA_PRAW_ROW = "ZMIANA_PRAW_ROW";
            public const string ZMIANA_PRAW_PARAMETRY = "ZMIANA_PRAW_PARAMETRY";
            public const string ZMIANA_PRAW_INNE_ROW = "ZMIANA_PRAW_INNE_ROW";
            public const string ZMIANA_PRAW_INNE_PARAMETRY = "ZMIANA_PRAW_INNE_PARAMETRY";
        }

        /// <summary>
        /// Filter values for the list of own-staff requests; ID_MPZ_JEST tells whether ID_MPZ
        /// carries a real unit, because a Guid field on its own cannot say "none".
        /// </summary>
        public class ZmianaPrawParametry
        {
            public Guid ID_MPZ;
            /// <summary>
            /// False means ID_MPZ was left at Guid.Empty and should not be used as a filter value.
            /// </summary>
            public bool ID_MPZ_JEST;
            public string IMIE;
            public string NAZWISKO;
            /// <summary>
            /// Kept as a plain object so whatever the page passes (a string, DBNull or null)
            /// reaches the caller unchanged.
            /// </summary>
            public object STATUS;
            public bool AKTUALNE;

            public ZmianaPrawParametry(object idMpz, bool aktualne, string imie, string nazwisko, object status)
            {
                // "&nbsp;" is what an empty grid cell holds, so it counts as no unit, just like
                // null, DBNull or an empty string.
                if (idMpz != null && idMpz != System.DBNull.Value && idMpz.ToString() != "&nbsp;" && idMpz.ToString() != "")
                {
                    // new Guid throws FormatException for text that is not a GUID, and nothing
                    // here catches it, so a bad cell value reaches whoever builds the filter.
                    ID_MPZ = new Guid(idMpz.ToString());
                    ID_MPZ_JEST = true;
                }
                else
                    ID_MPZ_JEST = false;
                // The remaining arguments are stored exactly as given, with no checks.
                AKTUALNE = aktualne;
                IMIE = imie;
                NAZWISKO = nazwisko;
                STATUS = status;
            }
        }

        /// <summary>
        /// One own-staff change request as shown in a grid row. A field whose cell was empty keeps
        /// its default: Guid.Empty, DateTime.MinValue or null. ZwrocAktywnaFunkcje treats
        /// DateTime.MinValue as "step not done yet".
        /// </summary>
        public class ZmianaPrawRow
        {
            public Guid ID_ZMIANY;
            public Guid ID_UMOWY;
            public Guid ID_SCHEMATU;
            public string IMIE;
            public string NAZWISKO;
            public string JEDNOSTKA;
            public string STANOWISKO;
            public string STATUS_KOD;
            public DateTime DATA_WPROWADZENIA;
            public DateTime DATA_WYSLANIA;
            public DateTime DATA_AKCEPTACJI_KJ;
            public DateTime DATA_AKCEPTACJI_ZP;
            public DateTime DATA_ODRZUCENIA_ZP;
            public string STATUS;
            public string PAK;
            public string KJ;
            public string ZP;
            public DateTime DATA_ZMIANY;
            public Guid ID_STANOWISKA;
            public Guid ID_KTH_ALT;
            public Guid ID_MPZ;
            public string NAZWA_SCHEMATU;

            public ZmianaPrawRow()
            { }

            /// <summary>
            /// Reads cells 1 to 22 strictly by position and skips cell 0, so the grid's column
            /// order must match this list exactly. Moving one column shifts every later field, and
            /// it can throw when text lands in a Guid or date field.
            /// </summary>
            public ZmianaPrawRow(TableCellCollection gridRow)
            {
                if (gridRow[1].Text != "&nbsp;")
                    ID_ZMIANY = new Guid(gridRow[1].Text);
                if (gridRow[2].Text != "&nbsp;")
                    ID_UMOWY = new Guid(gridRow[2].Text);
                if (gridRow[3].Text != "&nbsp;")
                    ID_SCHEMATU = new Guid(gridRow[3].Text);
                if (gridRow[4].Text != "&nbsp;")
                    IMIE = gridRow[4].Text;
                if (gridRow[5].Text != "&nbsp;")
                    NAZWISKO = gridRow[5].Text;
                if (gridRow[6].Text != "&nbsp;")
                    JEDNOSTKA = gridRow[6].Text;
                if (gridRow[7].Text != "&nbsp;")
                    STANOWISKO = gridRow[7].Text;
                if (gridRow[8].Text != "&nbsp;")
                    STATUS_KOD = gridRow[8].Text;
                // Convert.ToDateTime parses with the current thread culture, so the date text in
                // the grid must be in a format that culture accepts.
                if (gridRow[9].Text != "&nbsp;")
                    DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[9].Text);
                if (gridRow[10].Text != "&nbsp;")
                    DATA_WYSLANIA = Convert.ToDateTime(gridRow[10].Text);
                if (gridRow[11].Text != "&nbsp;")
                    DATA_AKCEPTACJI_KJ = Convert.ToDateTime(gridRow[11].Text);
                if (gridRow[12].Text != "&nbsp;")
                    DATA_AKCEPTACJI_ZP = Convert.ToDateTime(gridRow[12].Text);
                if (gridRow[13].Text != "&nbsp;")
                    DATA_ODRZUCENIA_ZP = Convert.ToDateTime(gridRow[13].Text);
                if (gridRow[14].Text != "&nbsp;")
                    STATUS = gridRow[14].Text;
                if (gridRow[15].Text != "&nbsp;")
                    PAK = gridRow[15].Text;
                if (gridRow[16].Text != "&nbsp;")
                    KJ = gridRow[16].Text;
                if (gridRow[17].Text != "&nbsp;")
                    ZP = gridRow[17].Text;
                if (gridRow[18].Text != "&nbsp;")
                    DATA_ZMIANY = Convert.ToDateTime(gridRow[18].Text);
                if (gridRow[19].Text != "&nbsp;")
                    ID_STANOWISKA = new Guid(gridRow[19].Text);
                if (gridRow[20].Text != "&nbsp;")
                    ID_KTH_ALT = new Guid(gridRow[20].Text);
                if (gridRow[21].Text != "&nbsp;")
                    ID_MPZ = new Guid(gridRow[21].Text);
                if (gridRow[22].Text != "&nbsp;")
                    NAZWA_SCHEMATU = gridRow[22].Text;
            }
        }

        /// <summary>
        /// Filter values for the list of requests of other people; unlike ZmianaPrawParametry it
        /// carries no unit.
        /// </summary>
        public class ZmianaPrawInneParametry
        {
            public string IMIE;
            public string NAZWISKO;
            public object STATUS;

            public ZmianaPrawInneParametry(string imie, string nazwisko,
                object status)
            {
                IMIE = imie;
                NAZWISKO = nazwisko;
                STATUS = status;
            }
        }

        public class ZmianaPrawInneRow
        {
            public Guid ID_ZMIANY;
            public Guid ID_FIRMY;
            public Guid ID_SCHEMATU;
            public Guid ID_KTH_ALT;
            public string IMIE;
            public string NAZWISKO;
            public string NAZWA_SKR;
            public DateTime DATA_ZMIANY;
            public DateTime DATA_WPROWADZENIA;
            public DateTime DATA_AKCEPTACJI_ZP;
            public string STATUS;
            public string ZP;
            public string LOGIN;
            public string NAZWA_FIRMY;
            public string NAZWA_SCHEMATU;

            public ZmianaPrawInneRow()
            { }

            /// <summary>
            /// Reads cells by fixed position but skips cells 0, 4, 9, 12 and 14, so those grid
            /// columns never reach this holder; for example, cell 5 becomes ID_KTH_ALT.
            /// </summary>
            public ZmianaPrawInneRow(TableCellCollection gridRow)
            {
                if (gridRow[1].Text != "&nbsp;")
                    ID_ZMIANY = new Guid(gridRow[1].Text);
                if (gridRow[2].Text != "&nbsp;")
                    ID_FIRMY = new Guid(gridRow[2].Text);
                if (gridRow[3].Text != "&nbsp;")
                    ID_SCHEMATU = new Guid(gridRow[3].Text);
                if (gridRow[5].Text != "&nbsp;")
                    ID_KTH_ALT = new Guid(gridRow[5].Text);
                if (gridRow[6].Text != "&nbsp;")
                    IMIE = gridRow[6].Text;
                if (gridRow[7].Text != "&nbsp;")
                    NAZWISKO = gridRow[7].Text;
                if (gridRow[8].Text != "&nbsp;")
                    NAZWA_SKR = gridRow[8].Text;
                if (gridRow[10].Text != "&nbsp;")
                    DATA_ZMIANY = Convert.ToDateTime(gridRow[10].Text);
                if (gridRow[11].Text != "&nbsp;")
                    DATA_WPROWADZENIA = Convert.ToDateTime(gridRow[11].Text);
                if (gridRow[13].Text != "&nbsp;")
                    DATA_AKCEPTACJI_ZP = Convert.ToDateTime(gridRow[13].Text);
                if (gridRow[15].Text != "&nbsp;")
                    STATUS = gridRow[15].Text;
                if (gridRow[16].Text != "&nbsp;")
                    ZP = gridRow[16].Text;
                if (gridRow[17].Text != "&nbsp;")
                    LOGIN = gridRow[17].Text;
                if (gridRow[18].Text != "&nbsp;")
                    NAZWA_FIRMY = gridRow[18].Text;
                if (gridRow[19].Text != "&nbsp;")
                    NAZWA_SCHEMATU = gridRow[19].Text;
            }
        }

        /// <summary>
        /// One application in the rights list: PRAWO_NOWE comes from the position's defaults, and
        /// PRAWO_STARE is carried over from the list that UstawAplikacje received.
        /// </summary>
        public class AplikacjePrawaRow
        {
            public Guid ID_APLIKACJI;
            public string NAZWA;
            public bool PRAWO_NOWE;
            public bool PRAWO_STARE;

            public AplikacjePrawaRow()
            { }
        }

        /// <summary>
        /// One unit in the rights list; PRAWO_NOWE_ENABLED comes from the database, and
        /// PrzejdzNaPrawa counts it against PRAWO_NOWE.
        /// </summary>
        public class JednostkiPrawaRow
        {
            public Guid ID_MPZ;
            public string KOD_MPZ;
            public string NAZWA;
            public bool PRAWO_NOWE;
            public bool PRAWO_STARE;
            public bool PRAWO_NOWE_ENABLED;

            public JednostkiPrawaRow()
            { }
        }

        /// <summary>
        /// Picks the permission schema. It reads the position's active schemas; if there is exactly
        /// one, that one is taken. If there are several, it asks for the contractor's schema on the
        /// change date and takes it only when it is among the position's schemas. In every other
        /// case idSchematu keeps the value passed in, and failures and exceptions land in err.
        /// </summary>
        public static void UstawGrupeUprawnien(Guid idStanowiska, ref Guid idSchematu,
            Guid idKthAlt, DateTime dataZmiany, ref string err)
        {
            // With no position there is nothing to look up: idSchematu and err stay as they were.
            if (idStanowiska == Guid.Empty)
                return;

            try
            {
                // The connection string is read from the session on each call; if the key is
                // missing, ToString throws NullReferenceException, which the catch below turns
                // into err.
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "dbo.STANOWISKA_SCHEMATY_UPRAWNIEN_LIST",
                    CommandType = CommandType.StoredProcedure,
                    Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString()),
                    Parameters = 
                {
                    {"@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier},
                    {"@P_AKTYWNE", SqlDbType.Char, 1},
                }
                };
                // "T" limits the list to active schemas only.
                cmd.Parameters["@P_AKTYWNE"].Value = "T";
                cmd.Parameters["@P_ID_STANOWISKA"].Value = idStanowiska;

                GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable dtPrawaGrup =
                    new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.STANOWISKA_SCHEMATY_UPRAWNIEN_LISTDataTable();
                // If the read fails, the method returns before any choice is made, so idSchematu
                // keeps its incoming value.
                if (!DataMod.Data.GetTable(cmd, dtPrawaGrup, ref err))
                    return;

                if (dtPrawaGrup.Rows.Count > 0)
                {
                    if (dtPrawaGrup.Rows.Count == 1)
                    {
                        // The is-Guid test leaves idSchematu unchanged when the single row holds
                        // DBNull.
                        if (dtPrawaGrup.Rows[0]["ID_SCHEMATU"] is Guid)
                            idSchematu = (Guid)dtPrawaGrup.Rows[0]["ID_SCHEMATU"];
                    }
                    else
                    {
                        // Several schemas can only be told apart through the contractor and the
                        // date; without both, no choice is made and idSchematu stays as passed in.
                        if (idKthAlt != Guid.Empty && dataZmiany > DateTime.MinValue)
                        {
                            SqlCommand cmdSz = new SqlCommand();

                            cmdSz.CommandText = "dbo.KONTRAHENCI_SCHEMAT_LIST";
                            cmdSz.CommandType = CommandType.StoredProcedure;
                            cmdSz.Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString());
                            cmdSz.Parameters.Add("@P_DATA", System.Data.SqlDbType.DateTime);
                            cmdSz.Parameters.Add("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier);
                            cmdSz.Parameters.Add("@P_ID_KTH_ALT", System.Data.SqlDbType.UniqueIdentifier);
                            cmdSz.Parameters.Add("@P_ID_SCHEMATU", System.Data.SqlDbType.UniqueIdentifier);
                            // Output parameter: the procedure's answer is read from it after the
                            // command has run.
                            cmdSz.Parameters["@P_ID_SCHEMATU"].Direction = ParameterDirection.Output;

                            cmdSz.Parameters["@P_DATA"].Value = dataZmiany;
                            cmdSz.Parameters["@P_ID_FIRMY"].Value = HttpContext.Current.Session["ID_FIRMY"];
                            cmdSz.Parameters["@P_ID_KTH_ALT"].Value = idKthAlt;

                            if (!DataMod.Data.WykonajCommand(cmdSz, ref err))
                                return;

                            // A null or DBNull answer means the contractor has no schema on that
                            // date, so nothing is chosen.
                            if (cmdSz.Parameters["@P_ID_SCHEMATU"].Value != null &&
                                cmdSz.Parameters["@P_ID_SCHEMATU"].Value != DBNull.Value)
                            {
                                for (int i = 0; i < dtPrawaGrup.Rows.Count; i++)
                                {
                                    // Both sides are compared as upper-cased text, so the match
                                    // ignores letter case. Example: the position has schemas A and
                                    // B and the contractor answer is B, so B is taken; if the
                                    // answer is C, idSchematu stays unchanged.
                                    if (dtPrawaGrup.Rows[i]["ID_SCHEMATU"].ToString().ToUpper() ==
                                        cmdSz.Parameters["@P_ID_SCHEMATU"].Value.ToString().ToUpper())
                                    {
                                        idSchematu = new Guid(cmdSz.Parameters["@P_ID_SCHEMATU"].Value.ToString());
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The whole exception text, stack trace included, goes to err; idSchematu keeps
                // whatever it held before the failure.
                err = ex.ToString();
            }
        }

        /// <summary>
        /// Replaces prawaDoAp with the position's default applications. Each new row keeps the
        /// PRAWO_STARE flag of the incoming entry with the same application ID, and incoming
        /// entries that are not among the defaults are dropped. There is no try block, so a missing
        /// session value, or an ArrayList item that is not an AplikacjePrawaRow, throws out of the
        /// method.
        /// </summary>
        public static void UstawAplikacje(Guid idStanowiska, ref Guid idStanowiskaAplikacji,
            ref ArrayList prawaDoAp, ref string err)
        {
            // An empty position leaves both ref arguments untouched.
            if (idStanowiska == Guid.Empty)
                return;
            // Set before the query, so even when GetTable fails this records the new position
            // while prawaDoAp stays the old list.
            idStanowiskaAplikacji = idStanowiska;

            SqlCommand cmd = new SqlCommand
            {
                CommandText = "dbo.STANOWISKA_APLIKACJE_DOMYSLNE_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString()),
                Parameters = 
                {
                    {"@P_ID_STANOWISKA", SqlDbType.UniqueIdentifier},
                    {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                }
            };
            cmd.Parameters["@P_ID_STANOWISKA"].Value = idStanowiska;
            cmd.Parameters["@P_ID_FIRMY"].Value = HttpContext.Current.Session["ID_FIRMY"];

            var dt = new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.STANOWISKA_APLIKACJE_DOMYSLNE_LISTDataTable();
            // On failure prawaDoAp is not replaced.
            if (!DataMod.Data.GetTable(cmd, dt, ref err))
                return;

            var lista = new ArrayList();
            if(dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Rows whose ID_PROGRAMU is not a Guid, for example DBNull, are skipped and
                    // never reach the new list.
                    if (dt.Rows[i]["ID_PROGRAMU"] is Guid)
                    {
                        var wiersz = new AplikacjePrawaRow();
                        // ustalenie czy istnialo prawo starego pracownika do aplikacji
                        for (int kk = 0; kk < prawaDoAp.Count; kk++)
                        {
                            // Linear search by application ID; the first matching entry supplies
                            // the old flag, and an application with no match gets PRAWO_STARE
                            // false.
                            if (((AplikacjePrawaRow)prawaDoAp[kk]).ID_APLIKACJI == (Guid)dt.Rows[i]["ID_PROGRAMU"])
                            {
                                wiersz.PRAWO_STARE = ((AplikacjePrawaRow)prawaDoAp[kk]).PRAWO_STARE;
                                break;
                            }
                        }

                        wiersz.ID_APLIKACJI = (Guid)dt.Rows[i]["ID_PROGRAMU"];
                        wiersz.NAZWA = dt.Rows[i]["NAZWA"].ToString();
                        // Only a value whose text is exactly "1" counts as granted; any other
                        // text, including DBNull's empty string, gives false.
                        if (dt.Rows[i]["PRAWO_NOWE"].ToString() == "1")
                            wiersz.PRAWO_NOWE = true;
                        else
                            wiersz.PRAWO_NOWE = false;
                        lista.Add(wiersz);
                    }
                }
            }
            // The caller's reference now points at the new list; if the query returned no rows,
            // the list becomes empty and every old flag is lost.
            prawaDoAp = lista;
        }

        /// <summary>
        /// Same pattern as UstawAplikacje, but for units. The old flag is matched by unit code
        /// (KOD_UZYJ against KOD_MPZ) without regard to case, not by ID. funkcja goes to the
        /// procedure as a varchar of at most 20 characters.
        /// </summary>
        public static void UstawJednostki(Guid idMpz, ref Guid idMpzPraw,
            ref ArrayList prawaDoMpz, string funkcja, ref string err)
        {
            if (idMpz == Guid.Empty)
                return;
            // Set before the query, so it changes even if the read below fails.
            idMpzPraw = idMpz;

            SqlCommand cmd = new SqlCommand
            {
                CommandText = "dbo.MPZ_NADRZEDNY_DOMYSLNE_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(HttpContext.Current.Session["CONNECTION_STRING"].ToString()),
                Parameters = 
                {
                    {"@P_ID_MPZ", SqlDbType.UniqueIdentifier},
                    {"@P_ID_FIRMY", SqlDbType.UniqueIdentifier},
                    {"@P_FUNKCJA", SqlDbType.VarChar, 20},
                }
            };
            cmd.Parameters["@P_ID_MPZ"].Value = idMpz;
            cmd.Parameters["@P_ID_FIRMY"].Value = HttpContext.Current.Session["ID_FIRMY"];
            cmd.Parameters["@P_FUNKCJA"].Value = funkcja;

            GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable dt =
                new GalleLio.KOLKaP.Kadry.Forms.DsZatrudnienie.MPZ_NADRZEDNY_DOMYSLNE_LISTDataTable();
            if (!DataMod.Data.GetTable(cmd, dt, ref err))
                return;

            var lista = new ArrayList();
            if(dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["ID_MPZ"] is Guid)
                    {
                        var wiersz = new JednostkiPrawaRow();
                        // ustalenie czy istnialo prawo starego pracownika do jednostek
                        for (int kk = 0; kk < prawaDoMpz.Count; kk++)
                        {
                            // The match is on codes, upper-cased on both sides; an incoming entry
                            // whose KOD_MPZ is null throws here.
                            if (((JednostkiPrawaRow)prawaDoMpz[kk]).KOD_MPZ.ToUpper() == dt.Rows[i]["KOD_UZYJ"].ToString().ToUpper())
                            {
                                wiersz.PRAWO_STARE = ((JednostkiPrawaRow)prawaDoMpz[kk]).PRAWO_STARE;
                                break;
                            }
                        }

                        wiersz.ID_MPZ = (Guid)dt.Rows[i]["ID_MPZ"];
                        wiersz.KOD_MPZ = dt.Rows[i]["KOD_UZYJ"].ToString();
                        wiersz.NAZWA = dt.Rows[i]["NAZWA"].ToString();
                        if (dt.Rows[i]["PRAWO_NOWE"].ToString() == "1")
                            wiersz.PRAWO_NOWE = true;
                        else
                            wiersz.PRAWO_NOWE = false;
                        // The same "1"-only rule decides whether the new-right tick may be
                        // changed.
                        if (dt.Rows[i]["PRAWO_NOWE_ENABLED"].ToString() == "1")
                            wiersz.PRAWO_NOWE_ENABLED = true;
                        else
                            wiersz.PRAWO_NOWE_ENABLED = false;
                        lista.Add(wiersz);
                    }
                }
            }
            // The caller's list is replaced; units that are absent from the defaults disappear
            // together with their old flags.
            prawaDoMpz = lista;
        }

        /// <summary>
        /// Derives which step a request is waiting on from its dates and its T/N flags, where
        /// DateTime.MinValue means "not done". The checks run in order and the first hit wins:
        /// "PAK_KJ", then "KJ", then "AU". Anything else, including an exception, gives "x".
        /// </summary>
        public static string ZwrocAktywnaFunkcje(ZmianaPrawRow zp)
        {
            try
            {
                // All three flags are computed before any check, so a null KJ, PAK or ZP throws,
                // lands in the catch and yields "x", even when an earlier branch would have
                // matched.
                bool genPakietu = zp.KJ.ToString().ToUpper() == "T";
                bool pakietPracodawca = zp.PAK.ToString().ToUpper() == "T";
                bool pracodawcaUzyszkodnik = zp.ZP.ToString().ToUpper() == "T";
                // Example: not sent and not accepted, with KJ "N" and PAK "t"; ToUpper makes "t"
                // count, so the result is "PAK_KJ".
                if (zp.DATA_WYSLANIA <= DateTime.MinValue
                    && zp.DATA_AKCEPTACJI_KJ <= DateTime.MinValue
                    && (genPakietu || pakietPracodawca))
                    return "PAK_KJ";
                else if ((zp.DATA_WYSLANIA > DateTime.MinValue && zp.DATA_AKCEPTACJI_KJ <= DateTime.MinValue && genPakietu))
                    return "KJ";
                else if ((zp.DATA_AKCEPTACJI_KJ > DateTime.MinValue
                    && zp.DATA_AKCEPTACJI_ZP <= DateTime.MinValue
                    && zp.DATA_ODRZUCENIA_ZP <= DateTime.MinValue
                    && pracodawcaUzyszkodnik))
                    return "AU";
                return "x";
            }
            catch (Exception) { }
            return "x";
        }

        /// <summary>
        /// Returns true when at most one unit is ticked as a new right and fewer units are ticked
        /// than are enabled. The two counts are independent, so a ticked unit need not be an
        /// enabled one.
        /// </summary>
        public static bool PrzejdzNaPrawa(ArrayList prawaDoMpz)
        {
            int iloscNowychAktywnychPozycji = 0;
            int iloscNowychPozycji = 0;
            for (int i = 0; i < prawaDoMpz.Count; i++)
            {
                JednostkiPrawaRow wiersz = (JednostkiPrawaRow)prawaDoMpz[i];

                if (wiersz.PRAWO_NOWE)
                    iloscNowychAktywnychPozycji++;
                if (wiersz.PRAWO_NOWE_ENABLED)
                    iloscNowychPozycji++;
            }

            // Examples: 3 enabled and 1 ticked gives true; 2 enabled and 2 ticked gives false; 0
            // enabled and 0 ticked gives false because 0 < 0 fails; 1 enabled and 0 ticked gives
            // true.
            if (iloscNowychAktywnychPozycji <= 1 && iloscNowychAktywnychPozycji < iloscNowychPozycji)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Lays the new-right ticks of the session's units back over a unit list read again, so
        /// the choices made on the page survive a change of its filter.
        /// </summary>
        public static void PrzywrocPrawaNowe(ArrayList prawaDoMpz, DsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LISTDataTable jednostki)
        {
            // Matching is by ID_MPZ; table rows with no entry in the list keep their own value,
            // and list entries missing from the table are ignored.
            foreach (JednostkiPrawaRow wiersz in prawaDoMpz)
            {
                foreach (DsWspolpraca.AK_ZMIANA_WARUNKOW_MPZ_LISTRow jednostka in jednostki.Rows)
                {
                    // If the list holds the same unit twice, the later entry's tick is the one
                    // that stays.
                    if (jednostka.ID_MPZ == wiersz.ID_MPZ)
                        jednostka.PRAWO_NOWE = wiersz.PRAWO_NOWE;
                }
            }
        }

        /// <summary>
        /// Builds the new application-rights list. A chosen application that already had a right
        /// keeps it with an open end and a start no later than the change date. A newly chosen
        /// application starts on the change date. A held application that was not chosen is closed
        /// by the change date. On any exception it returns null and fills err.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji ScalPrawaDoAplikacji(ArrayList apList,
            SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji prawaDoAplikacjiStare, DateTime dataZmiany, ref string err)
        {
            var lista = new ListaPrawDoAplikacji();

            try
            {
                for (int i = 0; i < apList.Count; i++)
                {
                    // istnieje and id mark the first old right whose ID matches the chosen one,
                    // ignoring case.
                    bool istnieje = false;
                    int id = 0;
                    for (int j = 0; j < prawaDoAplikacjiStare.Count; j++)
                    {
                        // Each apList item is compared through ToString, so items of any type work
                        // here.
                        if (prawaDoAplikacjiStare[j].IuAplikacji.ToUpper() == apList[i].ToString().ToUpper())
                        {
                            id = j;
                            istnieje = true;
                            break;
                        }
                    }

                    if (istnieje)
                    {
                        PrawoDoAplikacji praAp = new PrawoDoAplikacji();
                        praAp.IuAplikacji = prawaDoAplikacjiStare[id].IuAplikacji;
                        praAp.DataOd = prawaDoAplikacjiStare[id].DataOd;
                        praAp.DataDo = prawaDoAplikacjiStare[id].DataDo;
                        // A held end date that parses to a real date is cleared, because a chosen
                        // right must stay open.
                        if (praAp.DataDo.StringToDateTime() > DateTime.MinValue)
                            praAp.DataDo = "";
                        // Example: an old right starting five days after the change date now
                        // starts on the change date; an earlier start is kept as it is.
                        if (prawaDoAplikacjiStare[id].DataOd.StringToDateTime() > dataZmiany)
                            praAp.DataOd = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        lista.Add(praAp);
                    }

                    if (!istnieje)
                    {
                        PrawoDoAplikacji praAp = new PrawoDoAplikacji();
                        praAp.IuAplikacji = apList[i].ToString();
                        // The format writes the literal 00:00:00, so the right starts at midnight
                        // whatever the change date's time of day.
                        praAp.DataOd = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        praAp.DataDo = "";
                        lista.Add(praAp);
                    }
                }

                for (int i = 0; i < prawaDoAplikacjiStare.Count; i++)
                {
                    // Unlike the match above, this test uses exact Equals on the old ID in
                    // all-upper and in all-lower case. So apList entries must be strings in one of
                    // those two casings for a chosen right to be recognised here and not added
                    // again as closed.
                    if (!apList.Contains(prawaDoAplikacjiStare[i].IuAplikacji.ToUpper())
                        && !apList.Contains(prawaDoAplikacjiStare[i].IuAplikacji.ToLower()))
                    {
                        PrawoDoAplikacji praAp = new PrawoDoAplikacji();
                        praAp.IuAplikacji = prawaDoAplikacjiStare[i].IuAplikacji;
                        praAp.DataOd = prawaDoAplikacjiStare[i].DataOd;
                        // The old end is kept only when it is set and earlier than the change
                        // date; a blank end, or one on or after the change date, is closed on the
                        // change date instead.
                        if (prawaDoAplikacjiStare[i].DataDo.StringToDateTime() < dataZmiany && !string.IsNullOrWhiteSpace(prawaDoAplikacjiStare[i].DataDo))
                            praAp.DataDo = prawaDoAplikacjiStare[i].DataDo;
                        else
                            praAp.DataDo = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        lista.Add(praAp);
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything added so far is dropped; the caller has to check for a null result and
                // read err.
                err = "Błąd podczas scalania praw do aplikacji: " + ex.ToString();
                return null;
            }
            return lista;
        }

        /// <summary>
        /// Same merge rules as ScalPrawaDoAplikacji, applied to units, which are matched by their
        /// Mpz code.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz ScalPrawaDoMpz(ArrayList mpzList,
            SYNORIX.Klient.WebService.ObiektyXml.ListaPrawMpz.ListaPrawMpz prawaDoMpzStare, DateTime dataZmiany, ref string err)
        {
            var lista = new ListaPrawMpz();

            try
            {
                for (int i = 0; i < mpzList.Count; i++)
                {
                    bool istnieje = false;
                    int id = 0;
                    for (int j = 0; j < prawaDoMpzStare.Count; j++)
                    {
                        if (prawaDoMpzStare[j].Mpz.ToUpper() == mpzList[i].ToString().ToUpper())
                        {
                            id = j;
                            istnieje = true;
                            break;
                        }
                    }

                    if (istnieje)
                    {
                        PrawoMpz mpz = new PrawoMpz();
                        mpz.Mpz = prawaDoMpzStare[id].Mpz;
                        mpz.DataOd = prawaDoMpzStare[id].DataOd;
                        mpz.DataDo = prawaDoMpzStare[id].DataDo;
                        // A chosen unit loses its held end date, so the right stays open from here
                        // on.
                        if (mpz.DataDo.StringToDateTime() > DateTime.MinValue)
                            mpz.DataDo = "";
                        // An old start later than the change date is moved back to the change
                        // date.
                        if (prawaDoMpzStare[id].DataOd.StringToDateTime() > dataZmiany)
                            mpz.DataOd = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        lista.Add(mpz);
                    }

                    if (!istnieje)
                    {
                        PrawoMpz mpz = new PrawoMpz();
                        mpz.Mpz = mpzList[i].ToString();
                        mpz.DataOd = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        mpz.DataDo = "";
                        lista.Add(mpz);
                    }
                }

                for (int i = 0; i < prawaDoMpzStare.Count; i++)
                {
                    // The same precondition applies: mpzList entries must be strings in all-upper
                    // or all-lower case for this exact Equals test to find them.
                    if (!mpzList.Contains(prawaDoMpzStare[i].Mpz.ToUpper())
                        && !mpzList.Contains(prawaDoMpzStare[i].Mpz.ToLower()))
                    {
                        PrawoMpz mpz = new PrawoMpz();
                        mpz.Mpz = prawaDoMpzStare[i].Mpz;
                        mpz.DataOd = prawaDoMpzStare[i].DataOd;
                        // Example: an old right that already ended before the change date keeps
                        // its end; an open one, or one ending later, is closed on the change date.
                        if (prawaDoMpzStare[i].DataDo.StringToDateTime() < dataZmiany && !string.IsNullOrWhiteSpace(prawaDoMpzStare[i].DataDo))
                            mpz.DataDo = prawaDoMpzStare[i].DataDo;
                        else
                            mpz.DataDo = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        lista.Add(mpz);
                    }
                }
            }
            catch (Exception ex)
            {
                err = "Błąd podczas scalania praw do jednostek: " + ex.ToString();
                return null;
            }
            return lista;
        }

        /// <summary>
        /// Merges group permissions differently from the other two merges. Every old group row is
        /// copied as it is and none is ever closed. Each chosen group is then added from the change
        /// date, unless an old row for the same group already starts on that same day.
        /// </summary>
        public static SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika ScalPrawaDoGrup(ArrayList grupyList,
            SYNORIX.Klient.WebService.ObiektyXml.ListaGrupUprawnienPracownika.ListaGrupUprawnienPracownika prawaDoGrupStare, DateTime dataZmiany, ref string err)
        {
            var lista = new ListaGrupUprawnienPracownika();

            try
            {
                // PRAWA STARE - tak czy siak trzeba przepisac 
                for (int i = 0; i < prawaDoGrupStare.Count; i++)
                {
                    var wiersz = new GrupaUprawnienPracownika();
                    wiersz.IuGrupyUprawnien = prawaDoGrupStare[i].IuGrupyUprawnien;
                    wiersz.NazwaGrupy = prawaDoGrupStare[i].NazwaGrupy;
                    // Only the ID, the group name and the start date are copied; any other field
                    // of the old rows is not carried over.
                    wiersz.DataOd = prawaDoGrupStare[i].DataOd;
                    lista.Add(wiersz);
                }

                // nowe prawa
                for (int i = 0; i < grupyList.Count; i++)
                {
					// jesli istniala grupa od daty zmiany - nie dodaj
                    bool znaleziono = false;
                    for (int j = 0; j < prawaDoGrupStare.Count; j++)
                    {
                        if (prawaDoGrupStare[j].IuGrupyUprawnien.ToUpper() == grupyList[i].ToString().ToUpper())
                        {
                            // Only the calendar day is compared. Example: group G started ten days
                            // before the change date, so the list gets both that row and a new G
                            // row from the change date.
                            if (prawaDoGrupStare[j].DataOd.StringToDateTime().Date == dataZmiany.Date)
                            {
                                znaleziono = true;
                                break;
                            }
                        }
                    }

                    // The check looks only at old rows, so a group listed twice in grupyList is
                    // added twice.
                    if (!znaleziono)
                    {
                        var wiersz = new GrupaUprawnienPracownika();
                        wiersz.IuGrupyUprawnien = grupyList[i].ToString();
                        // New rows carry no group name.
                        wiersz.NazwaGrupy = string.Empty;
                        wiersz.DataOd = dataZmiany.ToString("yyyy-MM-dd 00:00:00");
                        lista.Add(wiersz);
                    }
                }
            }
            catch (Exception ex)
            {
                err = "Błąd podczas scalania praw do grup uprawnien: " + ex.ToString();
                // The partly built list is discarded, so a caller that sees null must read err.
                return null;
            }
            return lista;
        }
    }

    /// <summary>
    /// Daty praw z SYNORIX ("yyyy-MM-dd HH:mm:ss") jako DateTime; DateTime.MinValue dla pustej lub innej.
    /// </summary>
    public static class ZmianaPrawTekst
    {
        /// <summary>
        /// Extension form, so the merges above can write DataOd.StringToDateTime(); the whole
        /// conversion is done by Wspolne.StringToDateTime, and the callers compare its result with
        /// DateTime.MinValue and the change date.
        /// </summary>
        public static DateTime StringToDateTime(this string tekst)
        {
            return Wspolne.StringToDateTime(tekst);
        }
    }
}
