// Stand-in for Microsoft SQL Server: a small TDS server on 127.0.0.1:1433 that System.Data.SqlClient
// (the managed client of Mono) connects to, and that hands every call to MariaDB through MySqlConnector.
//
// What it does:
// - PRELOGIN: answers 'encryption not supported', so no TLS is used.
// - LOGIN7: opens a MariaDB connection (127.0.0.1:3306) with the user, the password and the database
//   (Initial Catalog) of the login; MariaDB checks them, and its refusal reaches the caller as a
//   SqlException (number 18456) with MariaDB's message.
// - RPC (CommandType.StoredProcedure, names like dbo.[AK_X] or AK_X): the routine of that name in the
//   database, its parameters matched by name (the code's @P_X is the routine's P_X); parameters the
//   caller does not send are passed as NULL; every result set in order, output parameters, the return
//   value.
// - RPC sp_executesql (CommandType.Text with parameters) and SQLBatch (text without parameters): the
//   text is run as it is; only [names], dbo. and a few T-SQL functions are put in MariaDB's words.
// - Transactions (SqlConnection.BeginTransaction, Commit, Rollback, Save): START TRANSACTION, COMMIT,
//   ROLLBACK, SAVEPOINT on the MariaDB connection.
// - An error raised in a routine (SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = '...') reaches the caller
//   as a SqlException with that message (number 50000, class 16); other MariaDB errors keep their
//   number.
//
// Conventions for db/ (MariaDB) that this stand-in rests on:
// - uniqueidentifier is stored as CHAR(36); such a column (and a text column 36 long holding only
//   GUIDs) is sent back as uniqueidentifier. GUID parameters reach MariaDB as text, lower case.
// - bit is BOOLEAN (TINYINT(1)); money is DECIMAL(19,4); xml, text and ntext are LONGTEXT; image and
//   varbinary(max) are LONGBLOB; datetime is DATETIME (sent back as datetime2).
// - Return value: a procedure that returns a value has an OUT parameter named RETURN_VALUE (INT); the
//   caller's ParameterDirection.ReturnValue parameter gets it (0 when there is none). A RETURN_VALUE of
//   another type (CHAR(36) for a uniqueidentifier) is handed back as it is, and so is the value of a
//   MariaDB FUNCTION called by its name (CHAR(36) as uniqueidentifier).
// - The database user of a session is MariaDB's USER() (SQL Server's SUSER_SNAME()).
// - The connection's application name (SQL Server's APP_NAME()) is the session variable @APP_NAME.
//
// Settings (environment): HR_TDS_PORT (1433), HR_MARIADB_HOST (127.0.0.1), HR_MARIADB_PORT (3306).
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
	static class Program
	{
		public static string HostMariaDb = "127.0.0.1";
		public static uint PortMariaDb = 3306;

		static int Main(string[] args)
		{
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			int port = int.Parse(Environment.GetEnvironmentVariable("HR_TDS_PORT") ?? "1433");
			HostMariaDb = Environment.GetEnvironmentVariable("HR_MARIADB_HOST") ?? HostMariaDb;
			PortMariaDb = uint.Parse(Environment.GetEnvironmentVariable("HR_MARIADB_PORT") ?? "3306");
			var nasluch = new TcpListener(IPAddress.Loopback, port);
			nasluch.Start();
			Console.WriteLine("SQL Server stand-in: 127.0.0.1:" + port + " -> MariaDB " + HostMariaDb + ":" + PortMariaDb);
			while (true)
			{
				var klient = nasluch.AcceptTcpClient();
				klient.NoDelay = true;
				var watek = new Thread(() => new Sesja(klient).Obsluz()) { IsBackground = true };
				watek.Start();
			}
		}
	}
}
