/*
 * Exposes a SOAP method that returns the caller's task list as XML, built by
 * eZadania.Zadania.ListaZadanXML from the SOAP header that the runtime binds into
 * Naglowek_eZadania before the method runs.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using eZadania;

[WebService(Namespace = "urn:IKPeZadaniaWebService")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class IKPeZadaniaWebService : WebService {

    /// <summary>
    /// Filled from the incoming header named in the SoapHeader attribute; it stays null when the
    /// request carries no such header.
    /// </summary>
    public eZadaniaNaglowek Naglowek_eZadania;

    public IKPeZadaniaWebService()
    {
    }

    /// <summary>
    /// Metoda zwraca listę zadań użytkownika. Wymagany nagłówek SOAP o odpowiedniej strukturze.<br>Wynik: XML
    /// </summary>
    [WebMethod(Description = "Metoda zwraca listę zadań użytkownika. Wymagany nagłówek SOAP o odpowiedniej strukturze.<br>Wynik: XML")]
    [SoapHeaderAttribute("Naglowek_eZadania", Direction = SoapHeaderDirection.In)]
    public string eZadaniaListaZadan(string Parametry)
    {
        if (Naglowek_eZadania == null) throw new SoapException("Brak nagłówka SOAP. Nagłówek SOAP jest wymagany.", SoapException.ClientFaultCode);
        return eZadania.Zadania.ListaZadanXML(Naglowek_eZadania);
    }
}
