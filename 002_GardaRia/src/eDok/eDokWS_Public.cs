namespace GalleLio.KOLKaP.Slowniki.ClassEDok {

    // Client of the eDokumenty public web service (setting EDOK_URL): Execute runs one named method
    // for a user (login and password) with the method's parameters as XML and answers its result
    // as XML, or false with the error as XML.

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="eDokWS_PublicSoap", Namespace="http://eDok.WebService/Public/")]
    public class eDokWS_Public : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public eDokWS_Public() {
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://eDok.WebService/Public/Execute", RequestNamespace="http://eDok.WebService/Public/", ResponseNamespace="http://eDok.WebService/Public/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Execute(string login, string haslo, string metoda, string parametryXml, out string wynikXml, out string bladXml) {
            object[] results = this.Invoke("Execute", new object[] {
                        login,
                        haslo,
                        metoda,
                        parametryXml});
            wynikXml = ((string)(results[1]));
            bladXml = ((string)(results[2]));
            return ((bool)(results[0]));
        }
    }

    /// <summary>
    /// Parameters of SignDocument: the document and the signer's key file, both base64.
    /// </summary>
    public class Method_SignDocument {

        public string Document { get; set; }

        public string Key { get; set; }
    }

    /// <summary>
    /// Result of SignDocument: the signed document, base64.
    /// </summary>
    public class Method_SignDocument_Result {

        public string SignedDocument { get; set; }
    }
}
