namespace STService {

  // Request, result and element types of the Kadry proxy (http://iST.WebService/Kadry/): each
  // method takes one ...Parametry and answers one ...Rezultat; a result carries NumerBledu and
  // KomunikatBledu (an empty KomunikatBledu means success).

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanKartotekiUzytkownikaParametry))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanKartotekiUzytkownikaIloscParametry))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanKartotekiUzytkownikaLinkParametry))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanObiegowkiUzytkownikaParametry))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanObiegowkiUzytkownikaZmienParametry))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(GrupaSrodkowNaStanieParametry))]
  public abstract class MetodaAppWebServiceISTParametry : object {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanKartotekiUzytkownikaRezultat))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanKartotekiUzytkownikaIloscRezultat))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanKartotekiUzytkownikaLinkRezultat))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanObiegowkiUzytkownikaRezultat))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(StanObiegowkiUzytkownikaZmienRezultat))]
  [System.Xml.Serialization.XmlIncludeAttribute(typeof(GrupaSrodkowNaStanieRezultat))]
  public abstract class MetodaAppWebServiceISTRezultat : object {
    private int numerBleduField;

    /// <remarks/>
    public int NumerBledu {
      get {
        return this.numerBleduField;
      }
      set {
        this.numerBleduField = value;
      }
    }

    private string komunikatBleduField;

    /// <remarks/>
    public string KomunikatBledu {
      get {
        return this.komunikatBleduField;
      }
      set {
        this.komunikatBleduField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaParametry : MetodaAppWebServiceISTParametry {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaRezultat : MetodaAppWebServiceISTRezultat {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaIloscParametry : MetodaAppWebServiceISTParametry {
    private System.Guid idKthAltUzytkownikaSTField;

    /// <remarks/>
    public System.Guid IdKthAltUzytkownikaST {
      get {
        return this.idKthAltUzytkownikaSTField;
      }
      set {
        this.idKthAltUzytkownikaSTField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaIloscRezultat : MetodaAppWebServiceISTRezultat {
    private StanKartotekiUzytkownikaIloscZENDERIO[] stanKartotekiUzytkownikaIloscZENDERIOListaField;

    /// <remarks/>
    public StanKartotekiUzytkownikaIloscZENDERIO[] StanKartotekiUzytkownikaIloscZENDERIOLista {
      get {
        return this.stanKartotekiUzytkownikaIloscZENDERIOListaField;
      }
      set {
        this.stanKartotekiUzytkownikaIloscZENDERIOListaField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaLinkParametry : MetodaAppWebServiceISTParametry {
    private string loginUzytkownikaSTField;

    /// <remarks/>
    public string LoginUzytkownikaST {
      get {
        return this.loginUzytkownikaSTField;
      }
      set {
        this.loginUzytkownikaSTField = value;
      }
    }

    private string iPField;

    /// <remarks/>
    public string IP {
      get {
        return this.iPField;
      }
      set {
        this.iPField = value;
      }
    }

    private System.Nullable<System.Guid> idKthAltPodwladnegoField;

    /// <remarks/>
    public System.Nullable<System.Guid> IdKthAltPodwladnego {
      get {
        return this.idKthAltPodwladnegoField;
      }
      set {
        this.idKthAltPodwladnegoField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanKartotekiUzytkownikaLinkRezultat : MetodaAppWebServiceISTRezultat {
    private string stronaField;

    /// <remarks/>
    public string Strona {
      get {
        return this.stronaField;
      }
      set {
        this.stronaField = value;
      }
    }

    private ParametrStrony[] parametryStronyField;

    /// <remarks/>
    public ParametrStrony[] ParametryStrony {
      get {
        return this.parametryStronyField;
      }
      set {
        this.parametryStronyField = value;
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanObiegowkiUzytkownikaParametry : MetodaAppWebServiceISTParametry {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanObiegowkiUzytkownikaRezultat : MetodaAppWebServiceISTRezultat {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanObiegowkiUzytkownikaZmienParametry : MetodaAppWebServiceISTParametry {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class StanObiegowkiUzytkownikaZmienRezultat : MetodaAppWebServiceISTRezultat {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class GrupaSrodkowNaStanieParametry : MetodaAppWebServiceISTParametry {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class GrupaSrodkowNaStanieRezultat : MetodaAppWebServiceISTRezultat {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public abstract class ElementProtokoluBazowyZENDERIO : ElementBazowyZENDERIO {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class ElementProtokoluZENDERIO : ElementProtokoluBazowyZENDERIO {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class ElementWyposazeniaZENDERIO : ElementProtokoluBazowyZENDERIO {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class ElementStZENDERIO : ElementBazowyZENDERIO {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.SerializableAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://iST.WebService/Kadry/")]
  public class SrodekTrwalyZENDERIO : ElementBazowyZENDERIO {
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class StanKartotekiUzytkownikaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

    private object[] results;

    internal StanKartotekiUzytkownikaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
        base(exception, cancelled, userState) {
      this.results = results;
    }

    /// <remarks/>
    public StanKartotekiUzytkownikaRezultat Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((StanKartotekiUzytkownikaRezultat)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class StanKartotekiUzytkownikaIloscCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

    private object[] results;

    internal StanKartotekiUzytkownikaIloscCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
        base(exception, cancelled, userState) {
      this.results = results;
    }

    /// <remarks/>
    public StanKartotekiUzytkownikaIloscRezultat Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((StanKartotekiUzytkownikaIloscRezultat)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class StanKartotekiUzytkownikaLinkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

    private object[] results;

    internal StanKartotekiUzytkownikaLinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
        base(exception, cancelled, userState) {
      this.results = results;
    }

    /// <remarks/>
    public StanKartotekiUzytkownikaLinkRezultat Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((StanKartotekiUzytkownikaLinkRezultat)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class StanObiegowkiUzytkownikaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

    private object[] results;

    internal StanObiegowkiUzytkownikaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
        base(exception, cancelled, userState) {
      this.results = results;
    }

    /// <remarks/>
    public StanObiegowkiUzytkownikaRezultat Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((StanObiegowkiUzytkownikaRezultat)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class StanObiegowkiUzytkownikaZmienCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

    private object[] results;

    internal StanObiegowkiUzytkownikaZmienCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
        base(exception, cancelled, userState) {
      this.results = results;
    }

    /// <remarks/>
    public StanObiegowkiUzytkownikaZmienRezultat Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((StanObiegowkiUzytkownikaZmienRezultat)(this.results[0]));
      }
    }
  }

  /// <remarks/>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ComponentModel.DesignerCategoryAttribute("code")]
  public class GrupaSrodkowNaStanieCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

    private object[] results;

    internal GrupaSrodkowNaStanieCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) :
        base(exception, cancelled, userState) {
      this.results = results;
    }

    /// <remarks/>
    public GrupaSrodkowNaStanieRezultat Result {
      get {
        this.RaiseExceptionIfNecessary();
        return ((GrupaSrodkowNaStanieRezultat)(this.results[0]));
      }
    }
  }
}
