// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): the few words of the code's T-SQL text
// queries that MariaDB reads otherwise. Text in quotes is left as it is.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
	static class Tlumacz
	{
		static readonly (Regex wzor, string zamiana)[] Zamiany =
		{
			(new Regex(@"\bdbo\s*\.\s*", RegexOptions.IgnoreCase), ""),
			(new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase), "NOW()"),
			(new Regex(@"\bNEWID\s*\(\s*\)", RegexOptions.IgnoreCase), "UUID()"),
			(new Regex(@"\bISNULL\s*\(", RegexOptions.IgnoreCase), "IFNULL("),
			(new Regex(@"\bLEN\s*\(", RegexOptions.IgnoreCase), "CHAR_LENGTH("),
			// table names are matched without regard to case in SQL Server, MariaDB's tables are upper case
			(new Regex(@"\b(FROM|JOIN|UPDATE|INTO)(\s+)([A-Za-z_][A-Za-z0-9_]*)\b", RegexOptions.IgnoreCase), null),
		};

		public static string Tekst(string sql)
		{
			var wynik = new StringBuilder();
			var kawalek = new StringBuilder();
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'')
				{
					wynik.Append(Kod(kawalek.ToString())); kawalek.Clear();
					int j = i + 1;
					while (j < sql.Length && !(sql[j] == '\'' && (j + 1 >= sql.Length || sql[j + 1] != '\''))) j += sql[j] == '\'' ? 2 : 1;
					wynik.Append(sql, i, System.Math.Min(j + 1, sql.Length) - i);
					i = j + 1;
				}
				else if (c == '[')
				{
					int j = sql.IndexOf(']', i);
					if (j < 0) j = sql.Length;
					kawalek.Append('`').Append(sql, i + 1, j - i - 1).Append('`');
					i = j + 1;
				}
				else { kawalek.Append(c); i++; }
			}
			wynik.Append(Kod(kawalek.ToString()));
			return wynik.ToString();
		}

		static string Kod(string s)
		{
			foreach (var (wzor, zamiana) in Zamiany)
				s = zamiana != null ? wzor.Replace(s, zamiana)
					: wzor.Replace(s, m => m.Groups[3].Value.Equals("SELECT", System.StringComparison.OrdinalIgnoreCase) ? m.Value
						: m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value.ToUpperInvariant());
			return s;
		}
	}
}
