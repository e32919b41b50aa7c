/*
 * Finds superiors of employees through stored procedures and turns each result row into
 * serializable list types. Przelozeni loads one employee's superiors either by unit management or
 * by superior positions. The position-based list can be narrowed through PrawaDoAplikacji, which
 * asks the SYNORIX service, one candidate at a time, for a right to the application valid today.
 * PrzelozeniPracownikow and PrzelozeniJednostki pair each superior with an employee or a unit. Row
 * mapping goes through Przelozony.Pole and ZWiersza, and each loading method appends without
 * clearing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace brineBex
{
    /// <summary>
    /// Przełożeni pracownika (kierownicy jednostek lub osoby na stanowiskach przełożonych).
    /// </summary>
    [XmlRoot("Przelozeni")]
    public class Przelozeni : List<Przelozony>
    {
        public Przelozeni()
        {
        }

        /// <summary>
        /// Kierownicy jednostek, w których pracownik ma umowę.
        /// </summary>
        public void Pobierz(string connString, string idFirmy, string idKthAltPracownika, string idAplikacji)
        {
            // Company, employee and application ids arrive as strings and are parsed with new
            // Guid, so a null or malformed id throws before the procedure runs.
            SqlCommand command = new SqlCommand("dbo.PRZELOZENI_PRACOWNIKA_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_PRACOWNIKA", new Guid(idKthAltPracownika));
            command.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier).Value = new Guid(idAplikacji);
            Wczytaj(command);
        }

        /// <summary>
        /// Przełożeni użytkownika wg stanowisk przełożonych ustawionych dla jednostek.
        /// </summary>
        public void StanowiskaPobierz(string connString, string idFirmy, string login, string idAplikacji)
        {
            // Shares its command with the filtered variant through KomendaStanowiska, so both send
            // the same company, login and application.
            Wczytaj(KomendaStanowiska(connString, idFirmy, login, idAplikacji));
        }

        /// <summary>
        /// Jak StanowiskaPobierz, ale zostają tylko przełożeni z ważnym dziś prawem do aplikacji w SYNORIX.
        /// </summary>
        public void StanowiskaPobierzZPrawamiDoAplikacji(string connString, string idFirmy, string login, string idAplikacji)
        {
            // Candidates are loaded into a separate list first, and only those the service
            // confirms are appended to this one, in the procedure's order; a candidate listed
            // twice is kept twice, because each is checked with Contains.
            Przelozeni wszyscy = new Przelozeni();
            wszyscy.Wczytaj(KomendaStanowiska(connString, idFirmy, login, idAplikacji));

            // ConvertAll collects the candidates' ids, and the same login is used to read the
            // SYNORIX connection settings.
            List<string> zPrawem = PrawaDoAplikacji.PracownicyZPrawem(connString, idFirmy, login, idAplikacji,
                wszyscy.ConvertAll(p => p.IdKthAlt));
            foreach (Przelozony p in wszyscy)
            {
                if (zPrawem.Contains(p.IdKthAlt))
                {
                    base.Add(p);
                }
            }
        }

        private static SqlCommand KomendaStanowiska(string connString, string idFirmy, string login, string idAplikacji)
        {
            SqlCommand command = new SqlCommand("dbo.PRZELOZENI_PRACOWNIKA_STANOWISKA_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            // The login is sent as VarChar(256), the same size PrawaDoAplikacji uses for its
            // settings lookup.
            command.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256).Value = login;
            command.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier).Value = new Guid(idAplikacji);
            return command;
        }

        /// <summary>
        /// Appends one Przelozony per row; used by all three loading methods of Przelozeni.
        /// </summary>
        private void Wczytaj(SqlCommand command)
        {
            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                base.Add(Przelozony.ZWiersza(r));
            }
        }
    }

    public class Przelozony
    {
        public string IdKthAlt { get; set; }
        public string Synorix { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }

        public Przelozony()
        {
        }

        internal static string Pole(DataRow r, string kolumna)
        {
            // Checking the column first lets one mapper serve procedures with different column
            // sets: a missing column and a database NULL both give null, and any other value gives
            // its ToString text.
            return (!r.Table.Columns.Contains(kolumna) || r[kolumna] == DBNull.Value) ? null : r[kolumna].ToString();
        }

        internal static Przelozony ZWiersza(DataRow r)
        {
            Przelozony p = new Przelozony();
            p.IdKthAlt = Pole(r, "ID_KTH_ALT");
            // Synorix comes from ID_KONTRAHENTA and Login from WWW_LOGIN.
            p.Synorix = Pole(r, "ID_KONTRAHENTA");
            p.Imie = Pole(r, "IMIE");
            p.Nazwisko = Pole(r, "NAZWISKO");
            p.Login = Pole(r, "WWW_LOGIN");
            p.Email = Pole(r, "EMAIL");
            return p;
        }
    }

    /// <summary>
    /// Przełożeni bezpośredni wszystkich pracowników firmy (z jednostki najniżej w drzewie).
    /// </summary>
    [XmlRoot("PrzelozeniPracownikow")]
    public class PrzelozeniPracownikow : List<PrzelozonyPracownika>
    {
        public PrzelozeniPracownikow()
        {
        }

        public void StanowiskaPobierz(string connString, string idFirmy, string idAplikacjiPrzelozonych)
        {
            SqlCommand command = new SqlCommand("dbo.PRZELOZENI_PRACOWNIKOW_STANOWISKA_BEZP_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            // A blank application id is sent as NULL; a non-blank one must parse as a Guid.
            command.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier).Value =
                string.IsNullOrWhiteSpace(idAplikacjiPrzelozonych) ? (object)DBNull.Value : new Guid(idAplikacjiPrzelozonych);

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                PrzelozonyPracownika p = new PrzelozonyPracownika();
                p.IdKthAltPracownika = Przelozony.Pole(r, "ID_KTH_ALT_PRACOWNIKA");
                // The same row holds the employee's id and the superior's columns, so ZWiersza
                // reads the superior straight from it.
                p.Przelozony = Przelozony.ZWiersza(r);
                base.Add(p);
            }
        }
    }

    public class PrzelozonyPracownika
    {
        public string IdKthAltPracownika { get; set; }
        public Przelozony Przelozony { get; set; }
    }

    /// <summary>
    /// Przełożeni w jednostkach firmy; z podanym idMpz tylko z tej jednostki i jej podrzędnych.
    /// </summary>
    [XmlRoot("PrzelozeniJednostki")]
    public class PrzelozeniJednostki : List<PrzelozonyJednostki>
    {
        public PrzelozeniJednostki()
        {
        }

        public void Pobierz(string connString, string idFirmy, string idMpz, string idAplikacji)
        {
            SqlCommand command = new SqlCommand("dbo.PRZELOZENI_JEDNOSTKI_LIST", new SqlConnection(connString));
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            // A blank idMpz is sent as NULL; idAplikacji has no such case and must parse as a
            // Guid.
            command.Parameters.Add("@P_ID_MPZ", SqlDbType.UniqueIdentifier).Value =
                string.IsNullOrWhiteSpace(idMpz) ? (object)DBNull.Value : new Guid(idMpz);
            command.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier).Value = new Guid(idAplikacji);

            DataTable tabela = new DataTable();
            GalleLio.Data.GetTable(command, tabela);
            foreach (DataRow r in tabela.Rows)
            {
                PrzelozonyJednostki p = new PrzelozonyJednostki();
                p.IdMpz = Przelozony.Pole(r, "ID_MPZ");
                p.Jednostka = Przelozony.Pole(r, "JEDNOSTKA");
                p.Przelozony = Przelozony.ZWiersza(r);
                base.Add(p);
            }
        }
    }

    public class PrzelozonyJednostki
    {
        public string IdMpz { get; set; }
        public string Jednostka { get; set; }
        public Przelozony Przelozony { get; set; }
    }

    /// <summary>
    /// Sprawdzenie w SYNORIX (usługa AplikacjaPracownik.Pobierz), którzy pracownicy mają dziś ważne prawo do aplikacji.
    /// </summary>
    internal static class PrawaDoAplikacji
    {
        public static List<string> PracownicyZPrawem(string connString, string idFirmy, string login, string idAplikacji, List<string> idKthAltPracownikow)
        {
            // Reads, for this login, the SYNORIX service address, the company id there and the
            // caller's own id there; only the first row is used, and with no row all three stay
            // empty, the URL included.
            SqlCommand cmdWSCSK = new SqlCommand("dbo.USLUGA_PODWLADNI_PARAM_SYNORIX_POBIERZ", new SqlConnection(connString));
            cmdWSCSK.CommandType = CommandType.StoredProcedure;
            cmdWSCSK.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            cmdWSCSK.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256).Value = login;
            DataTable dtWSCSK = new DataTable();
            GalleLio.Data.GetTable(cmdWSCSK, dtWSCSK);

            string idFirmySynorix = "";
            string idKthAltPrac = "";
            string urlSynorix = "";
            if (dtWSCSK.Rows.Count > 0)
            {
                idFirmySynorix = dtWSCSK.Rows[0]["ID_FIRMY_SYNORIX"].ToString();
                idKthAltPrac = dtWSCSK.Rows[0]["ID_KTH_ALT_PRAC"].ToString();
                urlSynorix = dtWSCSK.Rows[0]["SYNORIX_URL"].ToString();
            }

            Uslugi.Uslugi synorix = new Uslugi.Uslugi();
            synorix.Url = urlSynorix;
            // Timeout is in milliseconds: 120000 allows two minutes for each service call, and
            // there is one call per candidate.
            synorix.Timeout = 120000;

            List<string> wynik = new List<string>();
            // An empty candidate list makes no service calls and returns an empty list, though the
            // settings query above has already run.
            foreach (string idKthAlt in idKthAltPracownikow)
            {
                SYNORIX.Klient.WebService.ObiektyXml.Metoda.Metoda metoda = new SYNORIX.Klient.WebService.ObiektyXml.Metoda.Metoda();
                metoda.Nazwa = "AplikacjaPracownik.Pobierz";
                metoda.IuProgramu = idAplikacji;
                // Each call runs as the caller's SYNORIX id and asks for the candidate's
                // application rights within the SYNORIX company id.
                metoda.IuUzytkownika = idKthAltPrac;
                SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr parametrPracownik = new SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr();
                parametrPracownik.Nazwa = "IuPracownika";
                parametrPracownik.Wartosc = idKthAlt;
                SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr parametrFirmy = new SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr();
                parametrFirmy.Nazwa = "IuFirmy";
                parametrFirmy.Wartosc = idFirmySynorix;
                metoda.Parametry.Add(parametrPracownik);
                metoda.Parametry.Add(parametrFirmy);

                Uslugi.RezultatMetody rezultat = synorix.Wykonaj(SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(metoda.GetType(), metoda), string.Empty);
                // The first service error aborts the whole check with no partial result: each
                // reported error adds its message, a line break and its number in brackets to the
                // thrown text.
                if (rezultat.Blad)
                {
                    string bledy = "";
                    if (!string.IsNullOrEmpty(rezultat.Bledy))
                    {
                        SYNORIX.Klient.WebService.ObiektyXml.Bledy.Bledy bledySynorix = (SYNORIX.Klient.WebService.ObiektyXml.Bledy.Bledy)
                            SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Bledy.Bledy), rezultat.Bledy);
                        for (int i = 0; i < bledySynorix.Count; i++)
                        {
                            bledy += bledySynorix[i].komunikat + " \n[" + bledySynorix[i].numer + "] ";
                        }
                    }
                    throw new Exception("Błąd z SYNORIX: " + bledy);
                }

                SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji lista = (SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji)
                    SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji), rezultat.Dane);
                for (int j = 0; j < lista.Count; j++)
                {
                    // Only rights to the requested application count, and ids are compared
                    // upper-cased so letter case does not matter.
                    if (lista[j].IuAplikacji.ToString().ToUpper() != idAplikacji.ToUpper()) continue;
                    DateTime dataOd = Convert.ToDateTime(lista[j].DataOd);
                    // An empty DataDo means no end date and is stored as DateTime.MinValue;
                    // Convert.ToDateTime parses both dates using the current culture.
                    DateTime dataDo = lista[j].DataDo.Trim() == "" ? DateTime.MinValue : Convert.ToDateTime(lista[j].DataDo);
                    // Both ends are inclusive against today's date: a right that started yesterday
                    // and has no end, or ends today, is valid, while one that ended yesterday is
                    // not. The first valid right adds the candidate once and stops the scan.
                    if (dataOd <= DateTime.Now.Date && (dataDo >= DateTime.Now.Date || dataDo == DateTime.MinValue))
                    {
                        wynik.Add(idKthAlt);
                        break;
                    }
                }
            }
            return wynik;
        }
    }
}
