using MySqlConnector;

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
}
