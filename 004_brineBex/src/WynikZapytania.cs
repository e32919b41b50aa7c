using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/Wynik.xsd")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/Wynik.xsd", IsNullable=false)]
public class WynikZapytania {
    
    private int liczbaDniWaznosciHaslaField;
    
    private string komunikatField;
    
    private bool nieograniczoneHasloField;
    
    public int LiczbaDniWaznosciHasla {
        get {
            return this.liczbaDniWaznosciHaslaField;
        }
        set {
            this.liczbaDniWaznosciHaslaField = value;
        }
    }
    
    public string Komunikat {
        get {
            return this.komunikatField;
        }
        set {
            this.komunikatField = value;
        }
    }
    
    public bool NieograniczoneHaslo {
        get {
            return this.nieograniczoneHasloField;
        }
        set {
            this.nieograniczoneHasloField = value;
        }
    }
}
