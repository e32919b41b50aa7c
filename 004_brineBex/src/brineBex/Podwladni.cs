/*
 * Builds a list of Podwladny records that dbo.PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST
 * returns for a firm, login and application. StanowiskaPobierz adds every returned row.
 * StanowiskaPobierzZPrawamiDoAplikacji first reads a remote service URL and two ids from another
 * procedure. Then, for each returned row, it asks that service for the person's application rights
 * and adds the row only when a right for the same application is active today. Both methods append
 * without clearing, take the firm and application ids as GUID strings, and close any connection
 * they opened in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Xml.Serialization;
using System.Data.SqlTypes;

namespace brineBex
{
    [XmlRoot("Podwladni")]
    public class Podwladni : List<Podwladny>
    {
        public Podwladni()
        {

        }

        /// <summary>
        /// idFirmy and idAplikacji are parsed with new Guid, which throws FormatException for text
        /// that is not a GUID, before any connection is opened.
        /// </summary>
        public void StanowiskaPobierz(string connString, string idFirmy, string login, string idAplikacji)
        {
            SqlCommand cmdPodwladni = new SqlCommand();
            cmdPodwladni.CommandText = "dbo.PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST";
            cmdPodwladni.CommandType = CommandType.StoredProcedure;
            cmdPodwladni.Connection = new SqlConnection(connString);
            cmdPodwladni.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            cmdPodwladni.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            cmdPodwladni.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier);

            cmdPodwladni.Parameters["@P_LOGIN"].Value = login;
            cmdPodwladni.Parameters["@P_ID_APLIKACJI"].Value = new Guid(idAplikacji);

            bool otwarto = false;
            try
            {
                if (cmdPodwladni.Connection.State != ConnectionState.Open)
                {
                    cmdPodwladni.Connection.Open();
                    otwarto = true;
                }
                SqlDataReader readPodwladni = cmdPodwladni.ExecuteReader();
                while (readPodwladni.Read())
                {
                    Podwladny p = new Podwladny();

                    // ID_KONTRAHENTA is stored in the Synorix property; IdKthAlt, from ID_KTH_ALT,
                    // is what the rights method later sends to the remote service as the person's
                    // id.
                    p.IdKthAlt = readPodwladni["ID_KTH_ALT"] == System.DBNull.Value ? null : readPodwladni["ID_KTH_ALT"].ToString();
                    p.Synorix = readPodwladni["ID_KONTRAHENTA"] == System.DBNull.Value ? null : readPodwladni["ID_KONTRAHENTA"].ToString();
                    p.Nazwisko = readPodwladni["NAZWISKO"] == System.DBNull.Value ? null : readPodwladni["NAZWISKO"].ToString();
                    p.Imie = readPodwladni["IMIE"] == System.DBNull.Value ? null : readPodwladni["IMIE"].ToString();
                    p.Login = readPodwladni["WWW_LOGIN"] == System.DBNull.Value ? null : readPodwladni["WWW_LOGIN"].ToString();
                    p.Email = readPodwladni["EMAIL"] == System.DBNull.Value ? null : readPodwladni["EMAIL"].ToString();

                    base.Add(p);
                }
            }
            finally
            {
                if (otwarto)
                {
                    cmdPodwladni.Connection.Close();
                }
            }
        }

        /// <summary>
        /// Makes one remote call per returned row while the reader stays open, so run time grows
        /// with the number of rows. The first error the service reports aborts the whole method
        /// with an Exception, and rows already added stay in the list.
        /// </summary>
        public void StanowiskaPobierzZPrawamiDoAplikacji(string connString, string idFirmy, string login, string idAplikacji)
        {

            //Pobranie adresu WS SYNORIX
            SqlCommand cmdWSCSK = new SqlCommand
            {
                CommandText = "dbo.USLUGA_PODWLADNI_PARAM_SYNORIX_POBIERZ",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(connString)
            };
            cmdWSCSK.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            cmdWSCSK.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            cmdWSCSK.Parameters["@P_LOGIN"].Value = login;

            // GetTable fills dtWSCSK from the command; only the first row is read, and with no
            // rows all three values stay empty strings.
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

            // Webservice z SYNORIX
            Uslugi.Uslugi synorix = new Uslugi.Uslugi();

            // Url and Timeout are set once here and reused for every call made in the loop below.
            synorix.Url = urlSynorix;
            synorix.Timeout = 120000;




            //Webserwis zendeRio
            SqlCommand cmdPodwladni = new SqlCommand
            {
                CommandText = "dbo.PODWLADNI_ZASTEPOWANI_PRACOWNIKA_STANOWISKA_LIST",
                CommandType = CommandType.StoredProcedure,
                Connection = new SqlConnection(connString)
            };
            cmdPodwladni.Parameters.AddWithValue("@P_ID_KTH_ALT_FIRMY", new Guid(idFirmy));
            cmdPodwladni.Parameters.Add("@P_LOGIN", SqlDbType.VarChar, 256);
            cmdPodwladni.Parameters.Add("@P_ID_APLIKACJI", SqlDbType.UniqueIdentifier);

            cmdPodwladni.Parameters["@P_LOGIN"].Value = login;
            cmdPodwladni.Parameters["@P_ID_APLIKACJI"].Value = new Guid(idAplikacji);

            bool otwarto = false;
            try
            {
                if (cmdPodwladni.Connection.State != ConnectionState.Open)
                {
                    cmdPodwladni.Connection.Open();
                    otwarto = true;
                }

                SqlDataReader readPodwladni = cmdPodwladni.ExecuteReader();
                while (readPodwladni.Read())
                {
                    Podwladny p = new Podwladny();

                    p.IdKthAlt = readPodwladni["ID_KTH_ALT"] == System.DBNull.Value ? null : readPodwladni["ID_KTH_ALT"].ToString();
                    p.Synorix = readPodwladni["ID_KONTRAHENTA"] == System.DBNull.Value ? null : readPodwladni["ID_KONTRAHENTA"].ToString();
                    p.Nazwisko = readPodwladni["NAZWISKO"] == System.DBNull.Value ? null : readPodwladni["NAZWISKO"].ToString();
                    p.Imie = readPodwladni["IMIE"] == System.DBNull.Value ? null : readPodwladni["IMIE"].ToString();
                    p.Login = readPodwladni["WWW_LOGIN"] == System.DBNull.Value ? null : readPodwladni["WWW_LOGIN"].ToString();
                    p.Email = readPodwladni["EMAIL"] == System.DBNull.Value ? null : readPodwladni["EMAIL"].ToString();


                    //Prawa

                    SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr parametrPracownik = new SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr();
                    // Each call names the method "AplikacjaPracownik.Pobierz" with two parameters:
                    // IuPracownika from the row's ID_KTH_ALT and IuFirmy from the first procedure.
                    // It is sent as user idKthAltPrac for program idAplikacji, and ObiektDoXml
                    // serializes it to XML before Wykonaj.
                    parametrPracownik.Nazwa = "IuPracownika";
                    parametrPracownik.Wartosc = p.IdKthAlt;

                    SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr parametrFirmy = new SYNORIX.Klient.WebService.ObiektyXml.Metoda.Parametr();
                    parametrFirmy.Nazwa = "IuFirmy";
                    parametrFirmy.Wartosc = idFirmySynorix;

                    SYNORIX.Klient.WebService.ObiektyXml.Metoda.Metoda metodaAplikacjipracownik = new SYNORIX.Klient.WebService.ObiektyXml.Metoda.Metoda();
                    metodaAplikacjipracownik.Nazwa = "AplikacjaPracownik.Pobierz";
                    metodaAplikacjipracownik.IuProgramu = idAplikacji;
                    metodaAplikacjipracownik.IuUzytkownika = idKthAltPrac;
                    metodaAplikacjipracownik.Parametry.Add(parametrPracownik);
                    metodaAplikacjipracownik.Parametry.Add(parametrFirmy);
                    string xmlAplikacjipracownik = SYNORIX.Klient.WebService.Uzytki.ObiektDoXml(metodaAplikacjipracownik.GetType(), metodaAplikacjipracownik);

                    Uslugi.RezultatMetody rezultatAplikacjipracownik = null;
                    try
                    {
                        // An exception from Wykonaj itself leaves the method as well, after the
                        // finally block closes the connection.
                        rezultatAplikacjipracownik = synorix.Wykonaj(xmlAplikacjipracownik, string.Empty);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }

                    // When Blad is set, each entry of the Bledy XML adds its komunikat followed by
                    // its numer in brackets; an empty Bledy string gives a message with only the
                    // prefix. The throw leaves the loop, and finally still closes the connection.
                    if (rezultatAplikacjipracownik.Blad)
                    {
                        string bledy = "";
                        if (rezultatAplikacjipracownik.Bledy != string.Empty)
                        {
                            SYNORIX.Klient.WebService.ObiektyXml.Bledy.Bledy bledySynorix =
                                (SYNORIX.Klient.WebService.ObiektyXml.Bledy.Bledy)
                                SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.Bledy.Bledy), rezultatAplikacjipracownik.Bledy);
                            for (int i = 0; i < bledySynorix.Count; i++)
                            {
                                bledy += bledySynorix[i].komunikat + " \n[" + bledySynorix[i].numer + "] ";
                            }
                        }
                        throw new Exception("Błąd z SYNORIX: " + bledy);
                    }
                    else
                    {
                        //Dodanie stanowiska

                        SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji listaPrawDoAplikacji =
                                (SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji)
                                SYNORIX.Klient.WebService.Uzytki.XmlDoObiekt(typeof(SYNORIX.Klient.WebService.ObiektyXml.ListaPrawDoAplikacji.ListaPrawDoAplikacji), rezultatAplikacjipracownik.Dane);


                        // Dane has been deserialized into this person's list of rights; the loop
                        // looks for an entry of the requested application.
                        for (int j = 0; j < listaPrawDoAplikacji.Count; j++)
                        {
                            // Ids are compared as upper-case text, so a lower-case GUID from the
                            // service still matches the caller's idAplikacji.
                            if (listaPrawDoAplikacji[j].IuAplikacji.ToString().ToUpper() == idAplikacji.ToString().ToUpper())
                            {
                                DateTime dataOd = Convert.ToDateTime(listaPrawDoAplikacji[j].DataOd);
                                // A blank or whitespace-only DataDo leaves dataDo at
                                // DateTime.MinValue, which the check below treats as having no end
                                // date.
                                DateTime dataDo = DateTime.MinValue;
                                if (listaPrawDoAplikacji[j].DataDo.Trim() != "")
                                {
                                    dataDo = Convert.ToDateTime(listaPrawDoAplikacji[j].DataDo);
                                }

                                // Both bounds are inclusive against today's date at midnight, so a
                                // right running from today until today counts. Example: DataOd
                                // yesterday with a blank DataDo passes, and DataOd tomorrow fails.
                                if (dataOd <= DateTime.Now.Date)
                                {
                                    if (dataDo >= DateTime.Now.Date || dataDo == DateTime.MinValue)
                                    {
                                        // break stops at the first active match, so each row is
                                        // added at most once even when several matching rights are
                                        // active.
                                        base.Add(p);
                                        break;
                                    }
                                }
                            }
                        }
                    }


                }
            }
            finally
            {
                if (otwarto)
                {
                    cmdPodwladni.Connection.Close();
                }
            }
        }
    }

    /// <summary>
    /// Holds one returned row as strings; every property may be null when its column was NULL.
    /// </summary>
    public class Podwladny
    {
        string idKthAlt;
        string synorix;
        string imie;
        string nazwisko;
        string login;
        string email;

        public Podwladny()
        {

        }

        public string IdKthAlt
        {
            get { return idKthAlt; }
            set { idKthAlt = value; }
        }
        public string Synorix
        {
            get { return synorix; }
            set { synorix = value; }
        }
        public string Imie
        {
            get { return imie; }
            set { imie = value; }
        }
        public string Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko = value; }
        }
        public string Login
        {
            get { return login; }
            set { login = value; }
        }
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
    }
}
