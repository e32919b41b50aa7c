namespace STService {
  using System.Data;
  using System.Linq;
  using System;
  using DataMod = GardaRia.DataMod;

  public class STMetody
  {
    public static Boolean ZwrocLiczbeElementow(Guid idKthAlt, ref StanKartotekiUzytkownikaIloscZENDERIO liczbyElementow, ref string err)
    {
      // adres usługi WebSerwis IST
      string ADRESIST = "";

      // parametry używane do komunikacji z usługą WebSerwis IST
      // login
      string LOGINIST = "";

      // hasło do usługi WebSerwis IST
      string PASSIST = "";

      if (!DataMod.Data.OdczytajOpcje("ST_URL", ref err, ref ADRESIST))
        return false;

      if (!DataMod.Data.OdczytajOpcje("ST_LOGIN", ref err, ref LOGINIST))
        return false;

      if (!DataMod.Data.OdczytajOpcje("ST_HASLO", ref err, ref PASSIST))
        return false;

      Kadry kadryService = new Kadry();

      // limit czasu zostawiamy na 1 minutę, może jest za dużo, może za mało, na razie zostawiamy
      kadryService.Timeout = 60000;

      kadryService.Url = ADRESIST;

      // parametry funkcji

      // do zbadania stanu przekazujemy id firmy oddelegowanego użytkownika

      StanKartotekiUzytkownikaIloscParametry parametry = new StanKartotekiUzytkownikaIloscParametry();
      parametry.IdKthAltUzytkownikaST = idKthAlt;

      kadryService.KadryNaglowekValue = new KadryNaglowek();
      kadryService.KadryNaglowekValue.haslo = PASSIST;
      kadryService.KadryNaglowekValue.login = LOGINIST;
      kadryService.KadryNaglowekValue.idKthAltFirmy = System.Web.HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString();


      StanKartotekiUzytkownikaIloscRezultat rezultat = null;

      try
      {

        rezultat = kadryService.StanKartotekiUzytkownikaIlosc(parametry);
      }
      catch (Exception e)
      {
        err = "Błąd podczas pobierania stanu kartoteki uzytkownika: " + e.Message;
        return false;
      }

      if (rezultat == null)
      {
        err = "Brak wyniku metody podczas pobierania stanu kartoteki uzytkownika.";
        return false;
      }

      if (rezultat.NumerBledu == 2)
      {
        // nie znaleziono oddelegowanego uzytkownika w IST
        // zwracamy wszytkie wartości zerowe
        liczbyElementow = new StanKartotekiUzytkownikaIloscZENDERIO();
        liczbyElementow.IloscElementowProtokolow = 0;
        liczbyElementow.IloscElementowST = 0;
        liczbyElementow.IloscSrodkowTrwalych = 0;
        liczbyElementow.IloscWyposazenia = 0;
        liczbyElementow.IdKthAltFirmy = new Guid(System.Web.HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString()); // uzupełniamy IdKthAltFirmy, żeby na tej podstawie móc rozpoznać, na której firmie wykonana była operacja
        return true;
      }

      if (!string.IsNullOrWhiteSpace(rezultat.KomunikatBledu))
      {
        err = rezultat.KomunikatBledu + " (" + rezultat.NumerBledu + ")";
        return false;
      }

      // OK, ale może coś nie przyszło?
      if (rezultat.StanKartotekiUzytkownikaIloscZENDERIOLista == null)
      {
        err = "Brak wyniku podczas pobierania stanu kartoteki uzytkownika.";
        return false;
      }

      if (rezultat.StanKartotekiUzytkownikaIloscZENDERIOLista.Length != 1)
      {
        err = "Lista elementow kartoteki uzytkownika ma dłuść: " + rezultat.StanKartotekiUzytkownikaIloscZENDERIOLista.Length;
        return false;
      }

      // hurra! udało się sprawdzić liczbę elementów
      liczbyElementow = rezultat.StanKartotekiUzytkownikaIloscZENDERIOLista[0];

      return true;
    }

    public static Boolean ZwrocLink(string IP, Guid? idKthAltPodwladnego, ref string linkDoIST, ref string err)
    {
      // adres usługi WebSerwis IST
      string ADRESIST = "";
      
      // parametry używane do komunikacji z usługą WebSerwis IST
      // login
      string LOGINIST = "";

      // hasło do usługi WebSerwis IST
      string PASSIST = "";

      if (!DataMod.Data.OdczytajOpcje("ST_URL", ref err, ref ADRESIST))
        return false;

      if (!DataMod.Data.OdczytajOpcje("ST_LOGIN", ref err, ref LOGINIST))
        return false;

      if (!DataMod.Data.OdczytajOpcje("ST_HASLO", ref err, ref PASSIST))
        return false;

      Kadry kadryService = new Kadry();

      // limit czasu zostawiamy na 1 minutę, może jest za dużo, może za mało, na razie zostawiamy
      kadryService.Timeout = 60000;

      kadryService.Url = ADRESIST;

      // parametry funkcji
      StanKartotekiUzytkownikaLinkParametry parametry = new StanKartotekiUzytkownikaLinkParametry();
      // jeżeli jest to zastępca to wysyłamy numer zastępcy, jeżeli zastępstwa nie ma to wysyłamy normalny numer pracownika
      if (System.Web.HttpContext.Current.Session["LOGIN_ZAST"] != null)
      {
        parametry.LoginUzytkownikaST = System.Web.HttpContext.Current.Session["LOGIN_ZAST"].ToString();
      }
      else
      {
        parametry.LoginUzytkownikaST = System.Web.HttpContext.Current.Session["LOGIN"].ToString();
      }
      parametry.IP = IP;
      if (idKthAltPodwladnego.HasValue && idKthAltPodwladnego != Guid.Empty) parametry.IdKthAltPodwladnego = idKthAltPodwladnego;

      kadryService.KadryNaglowekValue = new KadryNaglowek();
      kadryService.KadryNaglowekValue.haslo = PASSIST;
      kadryService.KadryNaglowekValue.login = LOGINIST;
      kadryService.KadryNaglowekValue.idKthAltFirmy = System.Web.HttpContext.Current.Session["ID_KTH_ALT_FIRMY"].ToString();


      StanKartotekiUzytkownikaLinkRezultat rezultat = null;

      try
      {

        rezultat = kadryService.StanKartotekiUzytkownikaLink(parametry);
      }
      catch (Exception e)
      {
        err = "Błąd podczas pobierania linku do IST: " + e.Message;
        return false;
      }

      if (rezultat == null)
      {
        err = "Brak wyniku metody podczas pobierania linku do IST.";
        return false;
      }
      
      if (!string.IsNullOrWhiteSpace(rezultat.KomunikatBledu))
      {
        err = rezultat.KomunikatBledu + " (" + rezultat.NumerBledu + ")";
        return false;
      }

      // OK, ale może coś nie przyszło?
      if (rezultat.Strona == null)
      {
        err = "Brak wyniku (Strona) podczas pobierania linku do IST.";
        return false;
      }

      try
      {
        linkDoIST = string.Join("?",
          rezultat.Strona,
          string.Join("&", rezultat.ParametryStrony.Select(p => string.Join("=", p.Nazwa, p.Wartosc))));
      }
      catch (Exception e)
      {
        err = "Błąd podczas tworzenia linku do IST: " + e.Message;
        return false;

      }

      // hurra! udało się zrobić link
      return true;
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaIloscZENDERIO {
    
    private System.Guid idKthAltFirmyField;
    
    private int iloscSrodkowTrwalychField;
    
    private int iloscElementowSTField;
    
    private int iloscWyposazeniaField;
    
    private int iloscElementowProtokolowField;
    
    /// <remarks/>
    public System.Guid IdKthAltFirmy {
      get {
        return this.idKthAltFirmyField;
      }
      set {
        this.idKthAltFirmyField = value;
      }
    }
    
    /// <remarks/>
    public int IloscSrodkowTrwalych {
      get {
        return this.iloscSrodkowTrwalychField;
      }
      set {
        this.iloscSrodkowTrwalychField = value;
      }
    }
    
    /// <remarks/>
    public int IloscElementowST {
      get {
        return this.iloscElementowSTField;
      }
      set {
        this.iloscElementowSTField = value;
      }
    }
    
    /// <remarks/>
    public int IloscWyposazenia {
      get {
        return this.iloscWyposazeniaField;
      }
      set {
        this.iloscWyposazeniaField = value;
      }
    }
    
    /// <remarks/>
    public int IloscElementowProtokolow {
      get {
        return this.iloscElementowProtokolowField;
      }
      set {
        this.iloscElementowProtokolowField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class KodZENDERIO {
    
    private string symbolField;
    
    private string numerField;
    
    /// <remarks/>
    public string Symbol {
      get {
        return this.symbolField;
      }
      set {
        this.symbolField = value;
      }
    }
    
    /// <remarks/>
    public string Numer {
      get {
        return this.numerField;
      }
      set {
        this.numerField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementBazowyZENDERIO))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetodaAppWebServiceISTRezultat))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetodaAppWebServiceISTParametry))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(SoapHeaderST))]
  [System.Web.Services.WebServiceBindingAttribute(Name="KadrySoap", Namespace="http://iST.WebService/Kadry/")]
  public class Kadry : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private KadryNaglowek kadryNaglowekValueField;
    
    private System.Threading.SendOrPostCallback StanKartotekiUzytkownikaOperationCompleted;
    
    private System.Threading.SendOrPostCallback StanKartotekiUzytkownikaIloscOperationCompleted;
    
    private System.Threading.SendOrPostCallback StanKartotekiUzytkownikaLinkOperationCompleted;
    
    private System.Threading.SendOrPostCallback StanObiegowkiUzytkownikaOperationCompleted;
    
    private System.Threading.SendOrPostCallback StanObiegowkiUzytkownikaZmienOperationCompleted;
    
    private System.Threading.SendOrPostCallback GrupaSrodkowNaStanieOperationCompleted;
    
    /// <remarks/>
    public Kadry() {
      this.Url = "http://203.0.113.85/iST.WebService.TEST/Kadry.asmx";
    }
    
    /// <remarks/>
    public KadryNaglowek KadryNaglowekValue {
      get {
        return this.kadryNaglowekValueField;
      }
      set {
        this.kadryNaglowekValueField = value;
      }
    }
    
    /// <remarks/>
    public event StanKartotekiUzytkownikaCompletedEventHandler StanKartotekiUzytkownikaCompleted;
    
    /// <remarks/>
    public event StanKartotekiUzytkownikaIloscCompletedEventHandler StanKartotekiUzytkownikaIloscCompleted;
    
    /// <remarks/>
    public event StanKartotekiUzytkownikaLinkCompletedEventHandler StanKartotekiUzytkownikaLinkCompleted;
    
    /// <remarks/>
    public event StanObiegowkiUzytkownikaCompletedEventHandler StanObiegowkiUzytkownikaCompleted;
    
    /// <remarks/>
    public event StanObiegowkiUzytkownikaZmienCompletedEventHandler StanObiegowkiUzytkownikaZmienCompleted;
    
    /// <remarks/>
    public event GrupaSrodkowNaStanieCompletedEventHandler GrupaSrodkowNaStanieCompleted;

    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("KadryNaglowekValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://iST.WebService/Kadry/StanKartotekiUzytkownika", RequestNamespace="http://iST.WebService/Kadry/", ResponseNamespace="http://iST.WebService/Kadry/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public StanKartotekiUzytkownikaRezultat StanKartotekiUzytkownika(StanKartotekiUzytkownikaParametry parametry) {
      object[] results = this.Invoke("StanKartotekiUzytkownika", new object[] {
                        parametry});
      return ((StanKartotekiUzytkownikaRezultat)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStanKartotekiUzytkownika(StanKartotekiUzytkownikaParametry parametry, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("StanKartotekiUzytkownika", new object[] {
                        parametry}, callback, asyncState);
    }
    
    /// <remarks/>
    public StanKartotekiUzytkownikaRezultat EndStanKartotekiUzytkownika(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((StanKartotekiUzytkownikaRezultat)(results[0]));
    }
    
    /// <remarks/>
    public void StanKartotekiUzytkownikaAsync(StanKartotekiUzytkownikaParametry parametry) {
      this.StanKartotekiUzytkownikaAsync(parametry, null);
    }
    
    /// <remarks/>
    public void StanKartotekiUzytkownikaAsync(StanKartotekiUzytkownikaParametry parametry, object userState) {
      if ((this.StanKartotekiUzytkownikaOperationCompleted == null)) {
        this.StanKartotekiUzytkownikaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStanKartotekiUzytkownikaOperationCompleted);
      }
      this.InvokeAsync("StanKartotekiUzytkownika", new object[] {
                        parametry}, this.StanKartotekiUzytkownikaOperationCompleted, userState);
    }
    
    private void OnStanKartotekiUzytkownikaOperationCompleted(object arg) {
      if ((this.StanKartotekiUzytkownikaCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.StanKartotekiUzytkownikaCompleted(this, new StanKartotekiUzytkownikaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("KadryNaglowekValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://iST.WebService/Kadry/StanKartotekiUzytkownikaIlosc", RequestNamespace="http://iST.WebService/Kadry/", ResponseNamespace="http://iST.WebService/Kadry/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public StanKartotekiUzytkownikaIloscRezultat StanKartotekiUzytkownikaIlosc(StanKartotekiUzytkownikaIloscParametry parametry) {
      object[] results = this.Invoke("StanKartotekiUzytkownikaIlosc", new object[] {
                        parametry});
      return ((StanKartotekiUzytkownikaIloscRezultat)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStanKartotekiUzytkownikaIlosc(StanKartotekiUzytkownikaIloscParametry parametry, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("StanKartotekiUzytkownikaIlosc", new object[] {
                        parametry}, callback, asyncState);
    }
    
    /// <remarks/>
    public StanKartotekiUzytkownikaIloscRezultat EndStanKartotekiUzytkownikaIlosc(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((StanKartotekiUzytkownikaIloscRezultat)(results[0]));
    }
    
    /// <remarks/>
    public void StanKartotekiUzytkownikaIloscAsync(StanKartotekiUzytkownikaIloscParametry parametry) {
      this.StanKartotekiUzytkownikaIloscAsync(parametry, null);
    }
    
    /// <remarks/>
    public void StanKartotekiUzytkownikaIloscAsync(StanKartotekiUzytkownikaIloscParametry parametry, object userState) {
      if ((this.StanKartotekiUzytkownikaIloscOperationCompleted == null)) {
        this.StanKartotekiUzytkownikaIloscOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStanKartotekiUzytkownikaIloscOperationCompleted);
      }
      this.InvokeAsync("StanKartotekiUzytkownikaIlosc", new object[] {
                        parametry}, this.StanKartotekiUzytkownikaIloscOperationCompleted, userState);
    }
    
    private void OnStanKartotekiUzytkownikaIloscOperationCompleted(object arg) {
      if ((this.StanKartotekiUzytkownikaIloscCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.StanKartotekiUzytkownikaIloscCompleted(this, new StanKartotekiUzytkownikaIloscCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("KadryNaglowekValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://iST.WebService/Kadry/StanKartotekiUzytkownikaLink", RequestNamespace="http://iST.WebService/Kadry/", ResponseNamespace="http://iST.WebService/Kadry/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public StanKartotekiUzytkownikaLinkRezultat StanKartotekiUzytkownikaLink(StanKartotekiUzytkownikaLinkParametry parametry) {
      object[] results = this.Invoke("StanKartotekiUzytkownikaLink", new object[] {
                        parametry});
      return ((StanKartotekiUzytkownikaLinkRezultat)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStanKartotekiUzytkownikaLink(StanKartotekiUzytkownikaLinkParametry parametry, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("StanKartotekiUzytkownikaLink", new object[] {
                        parametry}, callback, asyncState);
    }
    
    /// <remarks/>
    public StanKartotekiUzytkownikaLinkRezultat EndStanKartotekiUzytkownikaLink(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((StanKartotekiUzytkownikaLinkRezultat)(results[0]));
    }
    
    /// <remarks/>
    public void StanKartotekiUzytkownikaLinkAsync(StanKartotekiUzytkownikaLinkParametry parametry) {
      this.StanKartotekiUzytkownikaLinkAsync(parametry, null);
    }
    
    /// <remarks/>
    public void StanKartotekiUzytkownikaLinkAsync(StanKartotekiUzytkownikaLinkParametry parametry, object userState) {
      if ((this.StanKartotekiUzytkownikaLinkOperationCompleted == null)) {
        this.StanKartotekiUzytkownikaLinkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStanKartotekiUzytkownikaLinkOperationCompleted);
      }
      this.InvokeAsync("StanKartotekiUzytkownikaLink", new object[] {
                        parametry}, this.StanKartotekiUzytkownikaLinkOperationCompleted, userState);
    }
    
    private void OnStanKartotekiUzytkownikaLinkOperationCompleted(object arg) {
      if ((this.StanKartotekiUzytkownikaLinkCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.StanKartotekiUzytkownikaLinkCompleted(this, new StanKartotekiUzytkownikaLinkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("KadryNaglowekValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://iST.WebService/Kadry/StanObiegowkiUzytkownika", RequestNamespace="http://iST.WebService/Kadry/", ResponseNamespace="http://iST.WebService/Kadry/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public StanObiegowkiUzytkownikaRezultat StanObiegowkiUzytkownika(StanObiegowkiUzytkownikaParametry parametry) {
      object[] results = this.Invoke("StanObiegowkiUzytkownika", new object[] {
                        parametry});
      return ((StanObiegowkiUzytkownikaRezultat)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStanObiegowkiUzytkownika(StanObiegowkiUzytkownikaParametry parametry, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("StanObiegowkiUzytkownika", new object[] {
                        parametry}, callback, asyncState);
    }
    
    /// <remarks/>
    public StanObiegowkiUzytkownikaRezultat EndStanObiegowkiUzytkownika(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((StanObiegowkiUzytkownikaRezultat)(results[0]));
    }
    
    /// <remarks/>
    public void StanObiegowkiUzytkownikaAsync(StanObiegowkiUzytkownikaParametry parametry) {
      this.StanObiegowkiUzytkownikaAsync(parametry, null);
    }
    
    /// <remarks/>
    public void StanObiegowkiUzytkownikaAsync(StanObiegowkiUzytkownikaParametry parametry, object userState) {
      if ((this.StanObiegowkiUzytkownikaOperationCompleted == null)) {
        this.StanObiegowkiUzytkownikaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStanObiegowkiUzytkownikaOperationCompleted);
      }
      this.InvokeAsync("StanObiegowkiUzytkownika", new object[] {
                        parametry}, this.StanObiegowkiUzytkownikaOperationCompleted, userState);
    }
    
    private void OnStanObiegowkiUzytkownikaOperationCompleted(object arg) {
      if ((this.StanObiegowkiUzytkownikaCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.StanObiegowkiUzytkownikaCompleted(this, new StanObiegowkiUzytkownikaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("KadryNaglowekValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://iST.WebService/Kadry/StanObiegowkiUzytkownikaZmien", RequestNamespace="http://iST.WebService/Kadry/", ResponseNamespace="http://iST.WebService/Kadry/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public StanObiegowkiUzytkownikaZmienRezultat StanObiegowkiUzytkownikaZmien(StanObiegowkiUzytkownikaZmienParametry parametry) {
      object[] results = this.Invoke("StanObiegowkiUzytkownikaZmien", new object[] {
                        parametry});
      return ((StanObiegowkiUzytkownikaZmienRezultat)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStanObiegowkiUzytkownikaZmien(StanObiegowkiUzytkownikaZmienParametry parametry, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("StanObiegowkiUzytkownikaZmien", new object[] {
                        parametry}, callback, asyncState);
    }
    
    /// <remarks/>
    public StanObiegowkiUzytkownikaZmienRezultat EndStanObiegowkiUzytkownikaZmien(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((StanObiegowkiUzytkownikaZmienRezultat)(results[0]));
    }
    
    /// <remarks/>
    public void StanObiegowkiUzytkownikaZmienAsync(StanObiegowkiUzytkownikaZmienParametry parametry) {
      this.StanObiegowkiUzytkownikaZmienAsync(parametry, null);
    }
    
    /// <remarks/>
    public void StanObiegowkiUzytkownikaZmienAsync(StanObiegowkiUzytkownikaZmienParametry parametry, object userState) {
      if ((this.StanObiegowkiUzytkownikaZmienOperationCompleted == null)) {
        this.StanObiegowkiUzytkownikaZmienOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStanObiegowkiUzytkownikaZmienOperationCompleted);
      }
      this.InvokeAsync("StanObiegowkiUzytkownikaZmien", new object[] {
                        parametry}, this.StanObiegowkiUzytkownikaZmienOperationCompleted, userState);
    }
    
    private void OnStanObiegowkiUzytkownikaZmienOperationCompleted(object arg) {
      if ((this.StanObiegowkiUzytkownikaZmienCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.StanObiegowkiUzytkownikaZmienCompleted(this, new StanObiegowkiUzytkownikaZmienCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapHeaderAttribute("KadryNaglowekValue")]
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://iST.WebService/Kadry/GrupaSrodkowNaStanie", RequestNamespace="http://iST.WebService/Kadry/", ResponseNamespace="http://iST.WebService/Kadry/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public GrupaSrodkowNaStanieRezultat GrupaSrodkowNaStanie(GrupaSrodkowNaStanieParametry parametry) {
      object[] results = this.Invoke("GrupaSrodkowNaStanie", new object[] {
                        parametry});
      return ((GrupaSrodkowNaStanieRezultat)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGrupaSrodkowNaStanie(GrupaSrodkowNaStanieParametry parametry, System.AsyncCallback callback, object asyncState) {
      return this.BeginInvoke("GrupaSrodkowNaStanie", new object[] {
                        parametry}, callback, asyncState);
    }
    
    /// <remarks/>
    public GrupaSrodkowNaStanieRezultat EndGrupaSrodkowNaStanie(System.IAsyncResult asyncResult) {
      object[] results = this.EndInvoke(asyncResult);
      return ((GrupaSrodkowNaStanieRezultat)(results[0]));
    }
    
    /// <remarks/>
    public void GrupaSrodkowNaStanieAsync(GrupaSrodkowNaStanieParametry parametry) {
      this.GrupaSrodkowNaStanieAsync(parametry, null);
    }
    
    /// <remarks/>
    public void GrupaSrodkowNaStanieAsync(GrupaSrodkowNaStanieParametry parametry, object userState) {
      if ((this.GrupaSrodkowNaStanieOperationCompleted == null)) {
        this.GrupaSrodkowNaStanieOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGrupaSrodkowNaStanieOperationCompleted);
      }
      this.InvokeAsync("GrupaSrodkowNaStanie", new object[] {
                        parametry}, this.GrupaSrodkowNaStanieOperationCompleted, userState);
    }
    
    private void OnGrupaSrodkowNaStanieOperationCompleted(object arg) {
      if ((this.GrupaSrodkowNaStanieCompleted != null)) {
        System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
        this.GrupaSrodkowNaStanieCompleted(this, new GrupaSrodkowNaStanieCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
      }
    }
    
    /// <remarks/>
    public new void CancelAsync(object userState) {
      base.CancelAsync(userState);
    }
  }
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlInclude(typeof(KadryNaglowek))]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public abstract class SoapHeaderST : System.Web.Services.Protocols.SoapHeader {
    
    private System.Xml.XmlAttribute[] anyAttrField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAnyAttributeAttribute()]
    public System.Xml.XmlAttribute[] AnyAttr {
      get {
        return this.anyAttrField;
      }
      set {
        this.anyAttrField = value;
      }
    }
  }
  
  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementProtokoluBazowyZENDERIO))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementProtokoluZENDERIO))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementWyposazeniaZENDERIO))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(ElementStZENDERIO))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(SrodekTrwalyZENDERIO))]
  public abstract class ElementBazowyZENDERIO {
    
    private string nazwaField;
    
    private string lokalizacjaField;
    
    private string lokalizacjaPelnaField;
    
    private string imieUzytkownikaSTField;
    
    private string nazwiskoUzytkownikaSTField;
    
    private bool wybranyField;
    
    private KodZENDERIO[] kodyField;
    
    /// <remarks/>
    public string Nazwa {
      get {
        return this.nazwaField;
      }
      set {
        this.nazwaField = value;
      }
    }
    
    /// <remarks/>
    public string Lokalizacja {
      get {
        return this.lokalizacjaField;
      }
      set {
        this.lokalizacjaField = value;
      }
    }
    
    /// <remarks/>
    public string LokalizacjaPelna {
      get {
        return this.lokalizacjaPelnaField;
      }
      set {
        this.lokalizacjaPelnaField = value;
      }
    }
    
    /// <remarks/>
    public string ImieUzytkownikaST {
      get {
        return this.imieUzytkownikaSTField;
      }
      set {
        this.imieUzytkownikaSTField = value;
      }
    }
    
    /// <remarks/>
    public string NazwiskoUzytkownikaST {
      get {
        return this.nazwiskoUzytkownikaSTField;
      }
      set {
        this.nazwiskoUzytkownikaSTField = value;
      }
    }
    
    /// <remarks/>
    public bool Wybrany {
      get {
        return this.wybranyField;
      }
      set {
        this.wybranyField = value;
      }
    }
    
    /// <remarks/>
    public KodZENDERIO[] Kody {
      get {
        return this.kodyField;
      }
      set {
        this.kodyField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  [System.Xml.Serialization.XmlRootAttribute(Namespace="http://iST.WebService/Kadry/", IsNullable=false)]
  public class KadryNaglowek : SoapHeaderST {
    
    private string loginField;
    
    private string hasloField;
    
    private string idKthAltFirmyField;
    
    /// <remarks/>
    public string login {
      get {
        return this.loginField;
      }
      set {
        this.loginField = value;
      }
    }
    
    /// <remarks/>
    public string haslo {
      get {
        return this.hasloField;
      }
      set {
        this.hasloField = value;
      }
    }
    
    /// <remarks/>
    public string idKthAltFirmy {
      get {
        return this.idKthAltFirmyField;
      }
      set {
        this.idKthAltFirmyField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class ParametrStrony {
    
    private string nazwaField;
    
    private string wartoscField;
    
    /// <remarks/>
    public string Nazwa {
      get {
        return this.nazwaField;
      }
      set {
        this.nazwaField = value;
      }
    }
    
    /// <remarks/>
    public string Wartosc {
      get {
        return this.wartoscField;
      }
      set {
        this.wartoscField = value;
      }
    }
  }
}
