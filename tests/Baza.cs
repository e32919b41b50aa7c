using MySqlConnector;
using Xunit;

/// <summary>The tests' own statements on KADRY (MariaDB, as the test account HR_TEST of db/00_konta.sql).</summary>
public static class Baza {
	public const string Kadry = "Server=127.0.0.1;Port=3306;Database=KADRY;User ID=HR_TEST;Password=Test.1234;SslMode=None;CharSet=utf8mb4";

	public static void Sql(string sql, params object[] wartosci) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@P" + i, wartosci[i]);
			cmd.ExecuteNonQuery();
		}
	}

	public static object Wartosc(string sql, params object[] wartosci) {
		using (var db = new MySqlConnection(Kadry)) {
			db.Open();
			var cmd = new MySqlCommand(sql, db);
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@P" + i, wartosci[i]);
			return cmd.ExecuteScalar();
		}
	}

	/// <summary>The tests' user in slapd (Tomasz Testowy, employee 0000901): made with the password, or given it.</summary>
	public static void KontoLdap(string login, string haslo) {
		var ldap = new LDAP.LDAPMetody { Server = "127.0.0.1", SciezkaKataloguGlownego = "ou=users,dc=hr,dc=local", LoginZalogowanegoUzytkownika = "cn=admin,dc=hr,dc=local", Haslo = "hr-admin" };
		string komunikat = "";
		if (ldap.CzyIstniejeLogin(login, ref komunikat))
			Assert.True(ldap.ZmienHaslo(login, haslo, ref komunikat), komunikat);
		else
			Assert.True(ldap.DodajPracownika("0000901", login, "Tomasz", "Testowy", "hr.test@hr.local", haslo, false, "", "", ref komunikat), komunikat);
	}
}
