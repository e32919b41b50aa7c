/*
 * Runs DataMod.Data's GetTable and WykonajCommand against a live database through
 * System.Data.SqlClient, over the connection string below. Wykonaj seeds rows, binding its values
 * to @P0, @P1 and so on by position. NowaFirma gives each test a company under a fresh Guid, with
 * three units and one option, so tests never read each other's rows. Mpz builds the unit-list
 * stored-procedure command the tests hand to GetTable. The tests check the rows read, the output
 * parameters filled, the procedure's own error text, and a refused login that surfaces as
 * SqlException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using GardaRia.DataMod;
using Xunit;

/// <summary>
/// GardaRia's DataMod.Data against the database through the SQL Server stand-in (127.0.0.1:1433, over
/// MariaDB), logged in with the test account of db/00_konta.sql.
/// </summary>
public class SqlServerTests {
	/// <summary>
	/// Every connection in the file uses this string, both for seeding and for the commands under
	/// test; the refused-login test copies it and swaps only the password text.
	/// </summary>
	const string Polaczenie = "data source=127.0.0.1;initial catalog=KADRY;user id=HR_TEST;password=Test.1234";

	static void Wykonaj(string sql, params object[] wartosci) {
		using (var c = new SqlConnection(Polaczenie)) {
			c.Open();
			var cmd = new SqlCommand(sql, c);
			for (int i = 0; i < wartosci.Length; i++) cmd.Parameters.AddWithValue("@P" + i, wartosci[i]);
			cmd.ExecuteNonQuery();
		}
	}

	/// <summary>A company of its own with two active units and one closed, and its option TEST_OPCJA.</summary>
	static Guid NowaFirma() {
		// A new Guid on every call keeps each test's units and option apart from rows left by
		// earlier runs or by other tests.
		var firma = Guid.NewGuid();
		// Two units are seeded active (T) and one closed (N), so the filters under test have
		// something to keep and something to drop.
		foreach (var (nazwa, aktywne) in new[] { ("Magazyn", "T"), ("Biuro Łódź", "T"), ("Zamknięta", "N") })
			Wykonaj("INSERT INTO MPZ (ID_MPZ, ID_FIRMY, NAZWA, AKTYWNE) VALUES (@P0, @P1, @P2, @P3)", Guid.NewGuid().ToString(), firma.ToString(), nazwa, aktywne);
		Wykonaj("INSERT INTO OPCJE (ID_FIRMY, NAZWA, TYP_WARTOSCI, WARTOSC, ONLINE_WYMAGANE) VALUES (@P0, 'TEST_OPCJA', 'S', 'wartość opcji', 'T')", firma.ToString());
		return firma;
	}

	/// <summary>The command of Data.Mpz: a key missing from its parameters leaves the value null.</summary>
	static SqlCommand Mpz(object idFirmy, object wszystkie, object aktywne) {
		// The command holds a new, unopened connection, and the method under test opens it. The
		// arguments are plain objects, so a test can pass a Guid, 0 or 1, a string, DBNull.Value
		// or null.
		SqlCommand cmd = new SqlCommand();
		cmd.Connection = new SqlConnection(Polaczenie);
		cmd.CommandText = "dbo.[MPZ_LIST]";
		cmd.CommandType = CommandType.StoredProcedure;
		cmd.Parameters.Add(new SqlParameter("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16));
		cmd.Parameters.Add(new SqlParameter("@P_WSZYSTKIE", SqlDbType.Bit, 1));
		cmd.Parameters.Add(new SqlParameter("@P_AKTYWNE", SqlDbType.Char, 1));
		cmd.Parameters["@P_ID_FIRMY"].Value = idFirmy;
		cmd.Parameters["@P_WSZYSTKIE"].Value = wszystkie;
		cmd.Parameters["@P_AKTYWNE"].Value = aktywne;
		return cmd;
	}

	[Fact]
	public void GetTableReadsTheActiveUnitsOfTheCompany() {
		var firma = NowaFirma();
		var dt = new DataTable();
		string err = "";
		// Passing err as the assert message shows the database's text if GetTable returns false.
		Assert.True(Data.GetTable(Mpz(firma, 0, "T"), dt, ref err), err);
		Assert.Equal("", err);
		// The closed unit is absent, and the two active names are expected in alphabetical order.
		Assert.Equal(new[] { "Biuro Łódź", "Magazyn" }, new[] { dt.Rows[0]["NAZWA"].ToString(), dt.Rows[1]["NAZWA"].ToString() });
		Assert.Equal(2, dt.Rows.Count);
		Assert.True(Guid.TryParse(dt.Rows[0]["ID_MPZ"].ToString(), out _));
	}

	[Fact]
	public void WithAllTheFirstRowHasNoUnitAndNullKeepsTheClosedOnes() {
		var firma = NowaFirma();
		var dt = new DataTable();
		string err = "";
		// Four rows are expected with all set to 1 and a DBNull filter: a leading row with no unit
		// id, then all three units, with the closed one last.
		Assert.True(Data.GetTable(Mpz(firma, 1, DBNull.Value), dt, ref err), err);
		Assert.Equal(4, dt.Rows.Count);
		Assert.Equal(DBNull.Value, dt.Rows[0]["ID_MPZ"]);
		Assert.Equal("Zamknięta", dt.Rows[3]["NAZWA"]);
	}

	[Fact]
	public void WykonajCommandGivesBackTheOptionInItsOutputParameters() {
		var firma = NowaFirma();
		// the command of Data.OdczytajOpcje
		SqlCommand cmd = new SqlCommand();
		cmd.Connection = new SqlConnection(Polaczenie);
		cmd.CommandType = CommandType.StoredProcedure;
		cmd.CommandText = "W_OPCJA_ODCZYT";
		cmd.Parameters.Add("@P_ID_FIRMY", SqlDbType.UniqueIdentifier, 16);
		cmd.Parameters.Add("@P_NAZWA", SqlDbType.VarChar, 50);
		cmd.Parameters.Add("@P_TYP_WARTOSCI", SqlDbType.VarChar, 4);
		cmd.Parameters.Add("@P_ONLINE_WYMAGANE", SqlDbType.Char, 1);
		cmd.Parameters.Add("@P_WARTOSC", SqlDbType.VarChar, 2000);
		cmd.Parameters["@P_ID_FIRMY"].Value = firma;
		cmd.Parameters["@P_NAZWA"].Value = "TEST_OPCJA";
		cmd.Parameters["@P_TYP_WARTOSCI"].Value = "S";
		// Only these two parameters are outputs; the company, name and value type go in as inputs.
		cmd.Parameters["@P_WARTOSC"].Direction = ParameterDirection.Output;
		cmd.Parameters["@P_ONLINE_WYMAGANE"].Direction = ParameterDirection.Output;
		string err = "";
		Assert.True(Data.WykonajCommand(cmd, ref err), err);
		// These are the values NowaFirma wrote into the option row.
		Assert.Equal("wartość opcji", cmd.Parameters["@P_WARTOSC"].Value);
		Assert.Equal("T", cmd.Parameters["@P_ONLINE_WYMAGANE"].Value);
	}

	[Fact]
	public void TheErrorThatTheProcedureRaisesIsTheMessage() {
		var dt = new DataTable();
		string err = "";
		// With no company given, the procedure raises its own error; GetTable returns false and
		// puts that text into err.
		Assert.False(Data.GetTable(Mpz(null, 0, "T"), dt, ref err));
		Assert.StartsWith("Nie wskazano firmy.", err);
	}

	[Fact]
	public void AWrongPasswordIsRefusedWithTheDatabasesMessage() {
		var cmd = Mpz(Guid.NewGuid(), 0, "T");
		// Only the password part of the connection string changes, so the login name in the
		// server's refusal stays the test account's.
		cmd.Connection = new SqlConnection(Polaczenie.Replace("Test.1234", "zle-haslo"));
		string err = "";
		// Data.GetTable opens the connection outside its try, so the refusal comes out as SqlException
		var ex = Assert.Throws<SqlException>(() => Data.GetTable(cmd, new DataTable(), ref err));
		Assert.Contains("Access denied for user 'HR_TEST'", ex.Message);
		// Both the message text and the exception's error number are checked.
		Assert.Equal(18456, ex.Number);
	}
}
