/*
 * SOAP client proxy: Uslugi extends SoapHttpClientProtocol, sends each call to its Url and unwraps
 * the response into RezultatMetody, whose Blad flag and Dane and Bledy strings carry the outcome.
 * Wykonaj sends an XML body, while WykonajZapiszPlik sends a file as base64 to its own SOAP
 * action. BeginWykonaj and EndWykonaj split Wykonaj into an asynchronous pair, where the
 * IAsyncResult returned by Begin must be passed to End.
 */
namespace Uslugi {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UslugiSoap", Namespace="http://SYNORIX.WebService/")]
    public class Uslugi : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public Uslugi() {
            // Set once at construction; a caller can assign another Url before calling, because
            // each Invoke reads the property at call time.
            this.Url = "http://203.0.113.26/synorix.webservice.test/uslugi.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://SYNORIX.WebService/Wykonaj", RequestNamespace="http://SYNORIX.WebService/", ResponseNamespace="http://SYNORIX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RezultatMetody Wykonaj(string metodaXml, string daneXml) {
            // The array order must match the parameter order, because the values are written as
            // wrapped literal elements under the operation's request element.
            object[] results = this.Invoke("Wykonaj", new object[] {
                        metodaXml,
                        daneXml});
            // The wrapped response has a single return value, so it is the first element of the
            // results.
            return ((RezultatMetody)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://SYNORIX.WebService/WykonajZapiszPlik", RequestNamespace="http://SYNORIX.WebService/", ResponseNamespace="http://SYNORIX.WebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RezultatMetody WykonajZapiszPlik(string metodaXml, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] plik) {
            // Like Wykonaj, but the payload is a file sent as base64 instead of an XML body.
            object[] results = this.Invoke("WykonajZapiszPlik", new object[] {
                        metodaXml,
                        plik});
            return ((RezultatMetody)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWykonaj(string metodaXml, string daneXml, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState are passed through unchanged and reach the callback when
            // the call completes.
            return this.BeginInvoke("Wykonaj", new object[] {
                        metodaXml,
                        daneXml}, callback, asyncState);
        }
        
        /// <remarks/>
        public RezultatMetody EndWykonaj(System.IAsyncResult asyncResult) {
            // EndInvoke waits for completion, and a SOAP fault from the server is thrown here
            // rather than in BeginWykonaj.
            object[] results = this.EndInvoke(asyncResult);
            return ((RezultatMetody)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://SYNORIX.WebService/")]
    public class RezultatMetody {
        
        /// <remarks/>
        public bool Blad;
        
        /// <remarks/>
        public string Dane;
        
        /// <remarks/>
        public string Bledy;
    }
}
