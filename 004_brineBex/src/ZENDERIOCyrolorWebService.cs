/*
 * Exposes a SOAP method that returns one company's employee data as XML, with an int status (0 on
 * success, 1 on any failure) and an error message in out parameters. DanePracownikow validates
 * both GUIDs, resolves the connection string through two appSettings lookups, appends the
 * decrypted database password, checks the application id and password hash, then lets
 * Cyrolor.Pracownicy load the data before serializing it. UTF8ByteArrayToString turns each
 * serialized buffer into the returned string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using System.Data;
using System.Data.SqlClient;


using System.Configuration;
using System.Xml.Serialization;
using System.IO;

[WebService(Namespace = "urn:ZENDERIOCyrolorWebService")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class ZENDERIOCyrolorWebService : System.Web.Services.WebService {


    public ZENDERIOCyrolorWebService()
    {
    }


    [WebMethod(Description = "Metoda zwraca dane pracowników z aktualną umową (stanowisko, jednostkę, adresy, przełożonych) dla podanej firmy. Umowa ustalana na podstawie sekwencji 1-praca, 2-menadżerska,konsulting, 3-zlecenie, 4-dzieło.")]
    public int DanePracownikow(string idAplikacji, string hasloAplikacji, string idFirmy, string deneWejscioweXml, out string daneXml, out string komunikatBledu)
    {

        Cyrolor.Pracownicy pracownicy = new Cyrolor.Pracownicy();

        // daneXml is first set to the XML of an empty Pracownicy, serialized with an empty default
        // namespace, so every early return still hands back a document.
        System.Xml.Serialization.XmlSerializer serializerzpliku = new System.Xml.Serialization.XmlSerializer(typeof(Cyrolor.Pracownicy), "");
        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
        serializerzpliku.Serialize(memStream, pracownicy);
        daneXml = UTF8ByteArrayToString(memStream.ToArray());
        komunikatBledu = "";

        if(idFirmy == null || idFirmy.Trim() == "" )
        {
            komunikatBledu = "Nie podano idFirmy";
            return 1;
        }

        if (idAplikacji == null || idAplikacji.Trim() == "")
        {
            komunikatBledu = "Nie podano idAplikacji";
            return 1;
        }

        // Parsing only checks the format; the Guid value is discarded and the original string is
        // used from here on.
        try
        {
            Guid _idAplikacji = new Guid(idAplikacji);
        }
        catch
        {
            komunikatBledu = "Podany identyfikator aplikacji nie jest prawidłowym guidem: " + idAplikacji.ToString();
            return 1;
        }

        try
        {
            Guid id_Firmy = new Guid(idFirmy);
        }
        catch
        {
            komunikatBledu = "Podany identyfikator firmy nie jest prawidłowym guidem: " + idFirmy.ToString();
            return 1;
        }

        // The upper-case form is used both as the appSettings key and as the company id passed to
        // Pobierz.
        idFirmy = idFirmy.ToUpper();

        if (System.Configuration.ConfigurationManager.AppSettings[idFirmy] == null)
        {
            komunikatBledu = "Nie odnaleziono konfiguracji dla firmy o id: " + idFirmy;
            return 1;
        }

        // Lookup in two steps: if the company id's setting has the value K, then AppSettings[K]
        // must exist and holds the connection string.
        if (System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]] == null)
        {
            komunikatBledu = "Nie odnaleziono w konfiguracji polączenia: " + System.Configuration.ConfigurationManager.AppSettings[idFirmy].ToString();
            return 1;
        }

        string connectionString = System.Configuration.ConfigurationManager.AppSettings[System.Configuration.ConfigurationManager.AppSettings[idFirmy]].ToString();
        string strHaslo = System.Configuration.ConfigurationManager.AppSettings["HASLO_DO_BAZY"];
        string strHasloDeszyfr = "";

        try
        {
            strHasloDeszyfr = SzyfrowanieHasel.DeszyfrujHaslo(strHaslo);
        }
        catch (Exception ex)
        {
            komunikatBledu = "Błąd podczas odczytu hasła bazy: " + ex.ToString();
            return 1;
        }

        // The password comes from the decrypted HASLO_DO_BAZY setting and is appended here
        // together with the packet size and persist security info options.
        connectionString = connectionString + ";packet size=4096;persist security info=True;password=" + strHasloDeszyfr + ";";

        // These checks run after the configuration lookups, so a missing company configuration is
        // reported before a wrong application id or password.
        if (idAplikacji.ToUpper() != "<APPLICATION_ID>")
        {
            komunikatBledu = "Aplikacja nie posiada prawa do wykonania tej metody: " + idAplikacji.ToString();
            return 1;
        }

        // The supplied password is hashed and compared with a single fixed expected hash.
        if (GardaRia.KOLKaP.Class.HashFunkcje.getHash(hasloAplikacji) != "<APPLICATION_PASSWORD_HASH>")
        {
            komunikatBledu = "Nieprawidłowe hasło dla podanej aplikacji: " + idAplikacji.ToString();
            return 1;
        }


        try
        {
            pracownicy.Pobierz(connectionString, idFirmy, deneWejscioweXml);
        }
        catch (Exception ex)
        {
            komunikatBledu = "Błąd podczas pobierania danych: " + ex.Message.ToString();
            return 1;
        }

        // This serializer is built without the empty default namespace used for the initial XML,
        // so the namespace declarations in the success XML may differ.
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Cyrolor.Pracownicy));
        memStream = new System.IO.MemoryStream();
        serializer.Serialize(memStream, pracownicy);
        daneXml = UTF8ByteArrayToString(memStream.ToArray());                      
        return 0;

    }

    /// <summary>
    /// A leading byte-order mark in the stream is not carried into the returned string.
    /// </summary>
    public static string UTF8ByteArrayToString(byte[] bytes)
    {
        // TrimStart removes every leading U+FEFF, not only the first one.
        return new string(System.Text.Encoding.UTF8.GetChars(bytes)).TrimStart('\uFEFF');
    }

}
