/*
 * Each test makes a new directory account through the admin bind, changes its state where needed,
 * and then calls AutoryzujWLDAP. It checks the connection list that a good login returns, or the
 * message of the exception a refused login throws. A random login for each account means tests
 * never share an account, and reruns never meet accounts left from earlier runs.
 */
using System;
using System.Collections;
using Xunit;

// The password check of brineBex (FirmyUzytkownika.AutoryzujWLDAP, used by its login web methods)
// against the started slapd, through the LDAP classes compiled in by path. The accounts are added
// by the test with the admin bind.
public class LdapTests
{
    const string Serwer = "127.0.0.1";
    const string Uzytkownicy = "ou=users,dc=hr,dc=local";
    /// <summary>
    /// Assert.Contains on the returned array compares whole elements, so one returned connection
    /// string must equal this text exactly, with nothing after the empty user id.
    /// </summary>
    const string Polaczenie = "data source=127.0.0.1;initial catalog=KADRY;user id=";

    /// <summary>
    /// A new admin-bound instance is made on each call, so no bind or message state passes from one
    /// call or test to the next.
    /// </summary>
    static LDAP.LDAPMetody Administrator()
    {
        return new LDAP.LDAPMetody { Server = Serwer, SciezkaKataloguGlownego = Uzytkownicy, LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" };
    }

    static string DodajKonto(string haslo)
    {
        // The login is "t" plus the first 12 hex digits of a new GUID, 13 characters in all.
        string login = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
        string komunikat = "";
        // DodajPracownika reports failure by returning false and filling komunikat through ref, so
        // komunikat serves as the assertion's message.
        Assert.True(Administrator().DodajPracownika("K-" + login, login, "Jan", "Testowy", login + "@hr.local", haslo, false, "", "", ref komunikat), komunikat);
        return login;
    }

    [Fact]
    public void Logowanie_PrawidloweHasloPrzyjete_BledneOdrzucone()
    {
        string login = DodajKonto("Dobre123");

        ArrayList polaczenia = brineBex.FirmyUzytkownika.AutoryzujWLDAP(login, "Dobre123", true);
        Assert.Contains(Polaczenie, polaczenia.ToArray());

        // Assert.Throws<Exception> needs the exact type Exception, so a subclass thrown for a bad
        // password would fail this test.
        Exception blad = Assert.Throws<Exception>(() => brineBex.FirmyUzytkownika.AutoryzujWLDAP(login, "Zle12345", true));
        Assert.Contains("niepoprawna nazwa użytkownika lub hasło", blad.Message);
        // An unknown login is expected to give the same message as a wrong password.
        blad = Assert.Throws<Exception>(() => brineBex.FirmyUzytkownika.AutoryzujWLDAP(login + "x", "Dobre123", true));
        Assert.Contains("niepoprawna nazwa użytkownika lub hasło", blad.Message);
    }

    [Theory]
    [InlineData("wygasle", "Minęła data ważności hasła")]
    [InlineData("zablokowane", "Użytkownik nieaktywny")]
    [InlineData("doZmiany", "Przed zalogowaniem należy zmienić hasło")]
    public void Logowanie_KontoBezDostepuOdrzucone(string stan, string oczekiwany)
    {
        string login = DodajKonto("Dobre123");
        LDAP.LDAPMetody admin = Administrator();
        string komunikat = "";
        // Moving the password expiry to yesterday makes the password already out of date today.
        if (stan == "wygasle") Assert.True(admin.ZmienDateWaznosciHasla(login, DateTime.Today.AddDays(-1), ref komunikat), komunikat);
        if (stan == "zablokowane") Assert.True(admin.ZablokujKontoMailowe(login, ref komunikat), komunikat);
        if (stan == "doZmiany") Assert.True(admin.HasloMusiZostacZmienione(login, true, ref komunikat), komunikat);

        // The password is the right one, so only the account state set above can cause the
        // refusal.
        Exception blad = Assert.Throws<Exception>(() => brineBex.FirmyUzytkownika.AutoryzujWLDAP(login, "Dobre123", true));
        Assert.Contains(oczekiwany, blad.Message);
    }

    [Fact]
    public void ZmianaHasla_NoweHasloPrzyjete_StareOdrzucone()
    {
        string login = DodajKonto("Dobre123");
        LDAP.LDAPMetody admin = Administrator();
        string komunikat = "";
        Assert.True(admin.HasloMusiZostacZmienione(login, true, ref komunikat), komunikat);
        // The strength check fails with the short lowercase "nowe" and passes with "Nowe4567",
        // which is then used as the new password.
        Assert.False(admin.SprawdzPoprawnoscHasla("nowe", ref komunikat));
        Assert.True(admin.SprawdzPoprawnoscHasla("Nowe4567", ref komunikat), komunikat);

        Assert.True(admin.ZmienHaslo(login, "Nowe4567", 30, ref komunikat), komunikat);

        Assert.NotEmpty(brineBex.FirmyUzytkownika.AutoryzujWLDAP(login, "Nowe4567", true));
        Assert.Throws<Exception>(() => brineBex.FirmyUzytkownika.AutoryzujWLDAP(login, "Dobre123", true));
        LDAP.LDAPPracownik pracownik = admin.PobierzPracownika(login, ref komunikat);
        // The new password was given 30 days of validity, so its expiry date must be today plus 30
        // days.
        Assert.Equal(DateTime.Today.AddDays(30), pracownik.DataWaznosciHasla);
    }
}
