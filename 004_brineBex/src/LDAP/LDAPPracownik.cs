using System;
using System.Collections.Generic;

namespace LDAP
{
    /// <summary>
    /// Konto pracownika w katalogu LDAP (wpis inetOrgPerson z klasą hrKonto).
    /// </summary>
    public class LDAPPracownik
    {
        public LDAPPracownik()
        {
            this.Login = "";
            this.Imie = "";
            this.Nazwisko = "";
            this.Email = "";
            this.IdKontrahenta = "";
            this.Haslo = "";
            this.KontoAktywne = true;
            this.DataWaznosciHasla = DateTime.MinValue;
            this.TrescAutoodpowiedzi = "";
            this.DataOdAutoodpowiedz = DateTime.MinValue;
            this.DataDoAutoodpowiedz = DateTime.MinValue;
            this.VacationRepeat = -1;
            this.Przekierowania = new List<LDAPAdres>();
            this.Aliasy = new List<LDAPAdres>();
            this.GrupyMailowe = new List<LDAPGrupaMailowa>();
            this.ListyMailowe = new List<LDAPListaMailowa>();
        }

        public string Login { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Email { get; set; }
        /// <summary>Identyfikator kontrahenta (pracownika), do którego należy konto; "" gdy brak.</summary>
        public string IdKontrahenta { get; set; }
        /// <summary>Hasło zapisane w katalogu (czytelne tylko dla administratora katalogu).</summary>
        public string Haslo { get; set; }
        public bool KontoAktywne { get; set; }
        public bool HasloDoZmiany { get; set; }
        /// <summary>Data ważności hasła; DateTime.MinValue gdy hasło nie wygasa.</summary>
        public DateTime DataWaznosciHasla { get; set; }
        public string TrescAutoodpowiedzi { get; set; }
        public DateTime DataOdAutoodpowiedz { get; set; }
        public DateTime DataDoAutoodpowiedz { get; set; }
        /// <summary>Co ile dni autoodpowiedź jest wysyłana ponownie; -1 gdy nie ustawiono.</summary>
        public int VacationRepeat { get; set; }
        public List<LDAPAdres> Przekierowania { get; set; }
        public List<LDAPAdres> Aliasy { get; set; }
        public List<LDAPGrupaMailowa> GrupyMailowe { get; set; }
        public List<LDAPListaMailowa> ListyMailowe { get; set; }
    }

    /// <summary>Adres e-mail: alias konta albo adres przekierowania.</summary>
    public class LDAPAdres
    {
        public LDAPAdres(string adres)
        {
            this.Adres = adres;
        }

        public string Adres { get; set; }
    }

    /// <summary>Grupa mailowa (jej adres), do której należy konto.</summary>
    public class LDAPGrupaMailowa
    {
        public LDAPGrupaMailowa(string nazwaGrupy)
        {
            this.NazwaGrupy = nazwaGrupy;
        }

        public string NazwaGrupy { get; set; }
    }

    /// <summary>Lista mailowa (jej adres), do której zapisane jest konto.</summary>
    public class LDAPListaMailowa
    {
        public LDAPListaMailowa(string nazwaListy)
        {
            this.NazwaListy = nazwaListy;
        }

        public string NazwaListy { get; set; }
    }
}
