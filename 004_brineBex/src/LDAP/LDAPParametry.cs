using System;
using System.Collections;

namespace LDAP
{
    /// <summary>
    /// Parametry jednego katalogu LDAP odczytane z konfiguracji (LDAP_n_...): serwer, katalog
    /// główny i połączenia do baz firm, które z tego katalogu korzystają.
    /// </summary>
    public class LDAPParametry
    {
        private string serwer = "";
        private string katalogGlowny = "";
        private ArrayList connectionStrings = new ArrayList();

        public LDAPParametry()
        {
        }

        public string Serwer { get { return this.serwer; } set { this.serwer = value; } }
        public string KatalogGlowny { get { return this.katalogGlowny; } set { this.katalogGlowny = value; } }
        public ArrayList ConnectionStrings { get { return this.connectionStrings; } set { this.connectionStrings = value; } }
    }
}
