// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): one client connection, that is its
// login, its requests (SQL batches, RPC calls, transactions) and the MariaDB connection that does the work.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
	/// <summary>
	/// Serves one client connection on its own thread. Obsluz reads each TDS message, hands it by
	/// type to the login, batch, RPC or transaction handler, and sends back the tokens they wrote
	/// into one buffer. Every statement runs on the MariaDB connection opened at login, and its
	/// transaction and session variables carry across requests. Parametr holds one decoded RPC
	/// parameter.
	/// </summary>
	class Parametr
	{
		public string Nazwa;
		public bool Wyjsciowy;
		public TypInfo Typ;
		public object Wartosc;
		public int Pozycja;
		public string NazwaBezMalpy => (Nazwa ?? "").TrimStart('@');
	}

	class Sesja
	{
		const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
		const int DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;

		readonly TcpClient klient;
		readonly TdsPolaczenie tds;
		MySqlConnection baza;
		long transakcja;
		long licznikTransakcji;
		DateTime ostatnio = DateTime.UtcNow;

		public Sesja(TcpClient klient)
		{
			this.klient = klient;
			tds = new TdsPolaczenie(klient.GetStream());
		}

		public void Obsluz()
		{
			try
			{
				while (tds.Czytaj(out byte typ, out byte status, out byte[] dane))
				{
					if (baza != null && (DateTime.UtcNow - ostatnio).TotalMinutes > 5 && !baza.Ping())
					{
						// MariaDB ends connections idle for long (wait_timeout); a pooled client connection outlives them
						baza.Close();
						baza.Open();
						transakcja = 0;
					}
					ostatnio = DateTime.UtcNow;
					if ((status & 0x18) != 0 && transakcja != 0)
					{
						// A pooled connection handed to a new user: what it left open is rolled back.
						Wykonaj("ROLLBACK");
						transakcja = 0;
					}
					var odp = new TdsZapis();
					switch (typ)
					{
						case 0x12: PreLogin(odp); break;
						case 0x10:
							if (!Login(dane, odp)) { tds.Wyslij(0x04, odp.ToArray()); return; }
							break;
						case 0x01: Batch(dane, odp); break;
						case 0x03: Rpc(dane, odp); break;
						case 0x0E: Transakcja(dane, odp); break;
						// Attention is only acknowledged. Requests are handled one at a time, so
						// the request it was meant to cancel has already finished and its answer
						// has been sent. SQL Server, by contrast, stops a running request.
						case 0x06: Done(odp, DONE, DONE_ATTN, 0); break;
						default:
							Blad(odp, 40000, 16, "Nieobsługiwany typ żądania TDS 0x" + typ.ToString("X2"));
							Done(odp, DONE, DONE_ERROR, 0);
							break;
					}
					tds.Wyslij(0x04, odp.ToArray());
				}
			}
			catch (IOException) { }
			catch (SocketException) { }
			catch (Exception ex) { Console.Error.WriteLine(ex); }
			finally
			{
				try { baza?.Dispose(); } catch { }
				klient.Close();
			}
		}

		// ---------------------------------------------------------------- login

		void PreLogin(TdsZapis w)
		{
			// VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator
			var opcje = new (int token, byte[] dane)[] {
				(0, new byte[] { 12, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
			int p = opcje.Length * 5 + 1;
			foreach (var o in opcje)
			{
				w.U8(o.token); w.U8(p >> 8); w.U8(p); w.U8(o.dane.Length >> 8); w.U8(o.dane.Length);
				p += o.dane.Length;
			}
			w.U8(0xFF);
			foreach (var o in opcje) w.Bajty(o.dane);
		}

		static string Pole(byte[] d, int poz)
		{
			int od = d[poz] | (d[poz + 1] << 8), znakow = d[poz + 2] | (d[poz + 3] << 8);
			return znakow == 0 ? "" : Encoding.Unicode.GetString(d, od, znakow * 2);
		}

		bool Login(byte[] d, TdsZapis w)
		{
			int rozmiarPakietu = BitConverter.ToInt32(d, 8);
			string uzytkownik = Pole(d, 40);
			int od = d[44] | (d[45] << 8), znakow = d[46] | (d[47] << 8);
			var haslo = new byte[znakow * 2];
			for (int i = 0; i < haslo.Length; i++)
			{
				// The login packet carries the password with each byte's halves swapped and XOR 0xA5.
				int b = d[od + i] ^ 0xA5;
				haslo[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
			}
			string bazaDanych = Pole(d, 68);
			var csb = new MySqlConnectionStringBuilder
			{
				Server = Program.HostMariaDb,
				Port = Program.PortMariaDb,
				UserID = uzytkownik,
				Password = Encoding.Unicode.GetString(haslo),
				Database = bazaDanych,
				GuidFormat = MySqlGuidFormat.Char36,
				AllowUserVariables = true,
				Pooling = false,
				ConvertZeroDateTime = true,
				DefaultCommandTimeout = 0,
				IgnoreCommandTransaction = true,
				CharacterSet = "utf8mb4",
				SslMode = MySqlSslMode.None,
				AllowPublicKeyRetrieval = true,
			};
			try
			{
				baza = new MySqlConnection(csb.ConnectionString);
				baza.Open();
				// SQL Server's APP_NAME(): the connection's application name, for procedures as @APP_NAME
				using (var k = new MySqlCommand("SET @APP_NAME = @n", baza))
				{
					k.Parameters.AddWithValue("@n", Pole(d, 48));
					k.ExecuteNonQuery();
				}
			}
			catch (MySqlException ex)
			{
				Blad(w, 18456, 14, ex.Message);
				Done(w, DONE, DONE_ERROR, 0);
				return false;
			}
			if (rozmiarPakietu < 512 || rozmiarPakietu > 32767) rozmiarPakietu = 4096;

			var e = new TdsZapis();
			e.U8(1); e.BVarchar(bazaDanych); e.BVarchar("master");
			w.Token(0xE3, e);
			e = new TdsZapis();
			e.U8(7); e.U8(5); e.Bajty(TypInfo.DomyslneSortowanie); e.U8(0);
			w.Token(0xE3, e);
			e = new TdsZapis();
			e.U8(2); e.BVarchar("us_english"); e.BVarchar("");
			w.Token(0xE3, e);
			var ack = new TdsZapis();
			ack.U8(1); ack.U8(0x74); ack.U8(0); ack.U8(0); ack.U8(4);
			ack.BVarchar("Microsoft SQL Server"); ack.U8(12); ack.U8(0); ack.U8(0x07); ack.U8(0xD0);
			w.Token(0xAD, ack);
			e = new TdsZapis();
			e.U8(4); e.BVarchar(rozmiarPakietu.ToString()); e.BVarchar("4096");
			w.Token(0xE3, e);
			Done(w, DONE, 0, 0);
			tds.RozmiarPakietu = rozmiarPakietu;
			return true;
		}

		// ---------------------------------------------------------------- tokens

		static void Blad(TdsZapis w, int numer, int klasa, string tekst, string procedura = "")
		{
			var t = new TdsZapis();
			// The server name is always HR and the line number always 1. A SqlException's Server
			// and LineNumber therefore do not point into the routine, as SQL Server's would.
			t.I32(numer); t.U8(1); t.U8(klasa); t.UsVarchar(tekst); t.BVarchar("HR"); t.BVarchar(procedura); t.I32(1);
			w.Token(0xAA, t);
		}

		void Done(TdsZapis w, byte token, int status, long ile, int polecenie = 0)
		{
			if (transakcja != 0) status |= 0x04;
			w.U8(token); w.U16(status); w.U16(polecenie); w.I64(ile);
		}

		/// <summary>A MariaDB error as SQL Server would give it: SIGNAL '45000' is a user error 50000.</summary>
		static void BladBazy(TdsZapis w, Exception ex, string procedura = "")
		{
			if (ex is MySqlException m)
				Blad(w, m.SqlState == "45000" || m.Number == 1644 ? 50000 : m.Number, 16, m.Message, procedura);
			else
			{
				Console.Error.WriteLine(ex);
				Blad(w, 50000, 16, ex.Message, procedura);
			}
		}

		// ---------------------------------------------------------------- requests

		void Batch(byte[] d, TdsZapis w)
		{
			var r = new TdsOdczyt(d);
			r.PominNaglowki();
			string tekst = Encoding.Unicode.GetString(d, r.P, d.Length - r.P);
			try
			{
				using (var cmd = Polecenie(Tlumacz.Tekst(tekst)))
				using (var rd = cmd.ExecuteReader())
				{
					ZapiszWyniki(rd, w, DONE);
					long ile = rd.RecordsAffected;
					Done(w, DONE, ile >= 0 ? DONE_COUNT : 0, Math.Max(0, ile));
				}
			}
			catch (Exception ex)
			{
				BladBazy(w, ex);
				Done(w, DONE, DONE_ERROR, 0);
			}
		}

		MySqlCommand Polecenie(string tekst)
		{
			var cmd = baza.CreateCommand();
			cmd.CommandText = tekst;
			cmd.CommandTimeout = 0;
			return cmd;
		}

		void Wykonaj(string tekst)
		{
			using (var cmd = Polecenie(tekst)) cmd.ExecuteNonQuery();
		}

		void Rpc(byte[] d, TdsZapis w)
		{
			var r = new TdsOdczyt(d);
			r.PominNaglowki();
			while (!r.Koniec)
			{
				string nazwa;
				int dl = r.U16();
				if (dl == 0xFFFF)
				{
					int id = r.U16();
					// Of the procedures a client can call by number, only sp_executesql (10) is
					// run here. The others, such as sp_prepare or sp_execute, get an error,
					// whereas SQL Server runs them.
					nazwa = id == 10 ? "sp_executesql" : "#" + id;
				}
				else nazwa = r.Ucs2(dl);
				r.U16();
				var parametry = new List<Parametr>();
				while (!r.Koniec)
				{
					int nastepny = d[r.P];
					if (nastepny == 0xFF || nastepny == 0x80) { r.P++; break; }
					var p = new Parametr { Pozycja = parametry.Count };
					p.Nazwa = r.BVarchar();
					p.Wyjsciowy = (r.U8() & 0x01) != 0;
					p.Typ = TypInfo.Czytaj(r);
					p.Wartosc = p.Typ.CzytajWartosc(r);
					parametry.Add(p);
				}
				if (nazwa.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
					WykonajTekst(parametry, w);
				else if (nazwa.StartsWith("#"))
				{
					Blad(w, 40000, 16, "Procedura systemowa " + nazwa + " nie jest obsługiwana");
					Done(w, DONEPROC, DONE_ERROR, 0);
				}
				else
					WykonajProcedure(nazwa, parametry, w);
			}
		}

		static object WartoscDlaBazy(object v)
		{
			if (v is Guid g) return g.ToString();
			if (v is DateTimeOffset o) return o.DateTime;
			return v;
		}

		void WykonajTekst(List<Parametr> parametry, TdsZapis w)
		{
			try
			{
				string tekst = parametry.Count > 0 ? parametry[0].Wartosc as string : null;
				if (tekst == null) throw new InvalidOperationException("sp_executesql bez tekstu polecenia");
				using (var cmd = Polecenie(Tlumacz.Tekst(tekst)))
				{
					// The first two values are the statement and its declaration list. The
					// declared types are not used: each value is bound by name, with the type that
					// AddWithValue infers from its .NET value.
					foreach (var p in parametry.Skip(2))
						cmd.Parameters.AddWithValue(p.Nazwa.StartsWith("@") ? p.Nazwa : "@" + p.Nazwa, WartoscDlaBazy(p.Wartosc));
					using (var rd = cmd.ExecuteReader())
					{
						ZapiszWyniki(rd, w, DONEINPROC);
						long ile = rd.RecordsAffected;
						if (ile >= 0) Done(w, DONEINPROC, DONE_MORE | DONE_COUNT, ile);
					}
				}
				w.U8(0x79); w.I32(0);
				Done(w, DONEPROC, 0, 0);
			}
			catch (Exception ex)
			{
				BladBazy(w, ex);
				Done(w, DONEPROC, DONE_ERROR, 0);
			}
		}

		class ParametrProcedury { public string Nazwa, Tryb, Typ; }

		/// <summary>The name of a routine without its schema and brackets: dbo.[AK_X] is AK_X.</summary>
		static string NazwaProcedury(string nazwa)
		{
			var czesci = new List<string>();
			var sb = new StringBuilder();
			bool wNawiasie = false;
			foreach (char c in nazwa)
			{
				if (c == '[') wNawiasie = true;
				else if (c == ']') wNawiasie = false;
				else if (c == '.' && !wNawiasie) { czesci.Add(sb.ToString()); sb.Clear(); }
				else if (c != '"' && c != '`') sb.Append(c);
			}
			czesci.Add(sb.ToString());
			string n = czesci.Last().Trim();
			int sr = n.IndexOf(';');
			return sr >= 0 ? n.Substring(0, sr) : n;
		}

		void WykonajProcedure(string nazwaWywolania, List<Parametr> parametry, TdsZapis w)
		{
			string nazwa = NazwaProcedury(nazwaWywolania);
			try
			{
				string rodzaj = null;
				var wlasne = new List<ParametrProcedury>();
				using (var cmd = Polecenie("SELECT r.ROUTINE_TYPE, p.PARAMETER_NAME, p.PARAMETER_MODE, p.DTD_IDENTIFIER, r.DTD_IDENTIFIER " +
					"FROM information_schema.ROUTINES r LEFT JOIN information_schema.PARAMETERS p ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA " +
					"AND p.SPECIFIC_NAME = r.ROUTINE_NAME AND p.ROUTINE_TYPE = r.ROUTINE_TYPE AND p.ORDINAL_POSITION > 0 " +
					"WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_NAME = @n ORDER BY r.ROUTINE_TYPE DESC, p.ORDINAL_POSITION"))
				{
					cmd.Parameters.AddWithValue("@n", nazwa);
					using (var rd = cmd.ExecuteReader())
						while (rd.Read())
						{
							string t = rd.GetString(0);
							if (rodzaj != null && rodzaj != t) break;
							rodzaj = t;
							if (t == "FUNCTION") typFunkcji = rd.IsDBNull(4) ? "" : rd.GetString(4);
							if (!rd.IsDBNull(1))
								wlasne.Add(new ParametrProcedury { Nazwa = rd.GetString(1), Tryb = rd.IsDBNull(2) ? "IN" : rd.GetString(2), Typ = rd.IsDBNull(3) ? "" : rd.GetString(3) });
						}
				}
				if (rodzaj == null)
				{
					Blad(w, 2812, 16, "Could not find stored procedure '" + nazwa + "'.", nazwa);
					Done(w, DONEPROC, DONE_ERROR, 0);
					return;
				}

				// the caller's parameters matched to the routine's by name (or by position when unnamed)
				var dopasowane = new Parametr[wlasne.Count];
				foreach (var p in parametry)
				{
					int i = string.IsNullOrEmpty(p.NazwaBezMalpy) ? p.Pozycja
						: wlasne.FindIndex(x => x.Nazwa.Equals(p.NazwaBezMalpy, StringComparison.OrdinalIgnoreCase));
					if (i < 0 || i >= wlasne.Count)
					{
						Blad(w, 8145, 16, p.Nazwa + " is not a parameter for procedure " + nazwa + ".", nazwa);
						Done(w, DONEPROC, DONE_ERROR, 0);
						return;
					}
					dopasowane[i] = p;
				}

				var wywolanie = new StringBuilder();
				var przed = new StringBuilder();
				var wyjscia = new List<int>();
				using (var cmd = Polecenie(""))
				{
					for (int i = 0; i < wlasne.Count; i++)
					{
						if (i > 0) wywolanie.Append(", ");
						var p = dopasowane[i];
						// A routine parameter the caller did not send gets NULL. SQL Server would
						// instead use the parameter's default, or fail with error 201 when there
						// is none.
						cmd.Parameters.AddWithValue("@p" + i, p == null ? DBNull.Value : WartoscDlaBazy(p.Wartosc));
						if (wlasne[i].Tryb != "IN")
						{
							przed.Append("SET @_w" + i + " = @p" + i + "; ");
							wywolanie.Append("@_w" + i);
							wyjscia.Add(i);
						}
						else wywolanie.Append("@p" + i);
					}
					bool funkcja = rodzaj == "FUNCTION";
					cmd.CommandText = przed + (funkcja ? "SELECT " : "CALL ") + "`" + nazwa + "`(" + wywolanie + ")";
					object zwrocona = null;
					using (var rd = cmd.ExecuteReader())
					{
						if (funkcja)
						{
							while (rd.FieldCount == 0 && rd.NextResult()) { }
							zwrocona = rd.Read() ? rd.GetValue(0) : DBNull.Value;
							while (rd.NextResult()) { }
						}
						else
						{
							bool wyniki = ZapiszWyniki(rd, w, DONEINPROC);
							long ile = rd.RecordsAffected;
							if (!wyniki && ile >= 0) Done(w, DONEINPROC, DONE_MORE | DONE_COUNT, ile);
						}
					}

					// output parameters, read from the session variables the call filled
					var wartosci = new Dictionary<int, object>();
					if (wyjscia.Count > 0)
					{
						using (var c2 = Polecenie("SELECT " + string.Join(", ", wyjscia.Select(i => "@_w" + i))))
						using (var rd = c2.ExecuteReader())
							if (rd.Read())
								for (int k = 0; k < wyjscia.Count; k++) wartosci[wyjscia[k]] = rd.GetValue(k);
					}
					if (!funkcja)
					{
						int status = 0;
						int iRet = wlasne.FindIndex(x => x.Nazwa.Equals("RETURN_VALUE", StringComparison.OrdinalIgnoreCase));
						if (iRet >= 0 && dopasowane[iRet] == null && wartosci.TryGetValue(iRet, out object rv) && !(rv is DBNull))
						{
							if (rv is long || rv is int || rv is short || rv is sbyte || rv is byte || rv is ulong || rv is uint || rv is ushort || rv is bool)
								status = Convert.ToInt32(rv);
							else
							{
								// a RETURN_VALUE of another type (e.g. CHAR(36)) is given back as a function's value
								zwrocona = rv;
								typFunkcji = wlasne[iRet].Typ;
								funkcja = true;
							}
						}
						w.U8(0x79); w.I32(status);
					}
					for (int i = 0; i < wlasne.Count; i++)
					{
						var p = dopasowane[i];
						if (p == null || !p.Wyjsciowy) continue;
						object v = wartosci.TryGetValue(i, out object x) ? x : p.Wartosc;
						ZwrocWartosc(w, p.Pozycja, p.Nazwa, 0x01, TypZwrotny(p.Typ, v, null), v);
					}
					foreach (var p in parametry)
						if (p.Wyjsciowy && Array.IndexOf(dopasowane, p) < 0)
							ZwrocWartosc(w, p.Pozycja, p.Nazwa, 0x01, TypZwrotny(p.Typ, p.Wartosc, null), p.Wartosc);
					if (funkcja)
						ZwrocWartosc(w, 0, "", 0x02, TypZwrotny(null, zwrocona, typFunkcji), zwrocona);
				}
				Done(w, DONEPROC, 0, 0);
			}
			catch (Exception ex)
			{
				BladBazy(w, ex, nazwa);
				Done(w, DONEPROC, DONE_ERROR, 0);
			}
		}

		string typFunkcji;

		void ZwrocWartosc(TdsZapis w, int pozycja, string nazwa, int status, TypInfo typ, object v)
		{
			w.U8(0xAC); w.U16(pozycja); w.BVarchar(nazwa); w.U8(status); w.I32(0); w.U16(0x01);
			typ.Zapisz(w);
			typ.ZapiszWartosc(w, v);
		}

		/// <summary>
		/// The type an output value is sent back in: the caller's own type, except text (sent as nvarchar,
		/// so no code page is involved) and decimal (with the scale of the value).
		/// </summary>
		static TypInfo TypZwrotny(TypInfo wywolania, object v, string typBazy)
		{
			if (wywolania == null)
			{
				string t = (typBazy ?? "").ToLowerInvariant();
				if (t.StartsWith("char(36)") || v is Guid) return TypInfo.Guid();
				if (t.StartsWith("tinyint(1)") || t.StartsWith("bool") || v is bool) return TypInfo.Bit();
				if (t.StartsWith("bigint") || v is long || v is ulong) return TypInfo.Int(8);
				if (t.StartsWith("smallint") || v is short) return TypInfo.Int(2);
				if (t.StartsWith("int") || t.StartsWith("tinyint") || t.StartsWith("mediumint") || v is int) return TypInfo.Int(4);
				if (t.StartsWith("decimal") || v is decimal) return TypInfo.Decimal(38, v is decimal m ? (int)((decimal.GetBits(m)[3] >> 16) & 0xFF) : 4);
				if (t.StartsWith("double") || t.StartsWith("float") || v is double || v is float) return TypInfo.Float(8);
				if (t.StartsWith("date") || t.StartsWith("timestamp") || v is DateTime) return new TypInfo(TypInfo.DATETIME2N, 0, 0, 7);
				if (t.Contains("blob") || t.Contains("binary") || v is byte[]) return TypInfo.VarBinary(0);
				return TypInfo.NVarchar(v is string s ? s.Length : 4000);
			}
			if (wywolania.Znakowy || wywolania.Typ == TypInfo.XML)
			{
				string s = v is DBNull || v == null ? "" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
				return TypInfo.NVarchar(Math.Max(s.Length, 1));
			}
			if (wywolania.Typ == TypInfo.DECIMALN || wywolania.Typ == TypInfo.NUMERICN)
			{
				int skala = wywolania.Skala;
				if (v is decimal m) skala = Math.Max(skala, (decimal.GetBits(m)[3] >> 16) & 0xFF);
				return TypInfo.Decimal(38, skala);
			}
			if (wywolania.Typ == TypInfo.GUID && v is string g && !Guid.TryParse(g, out _)) return TypInfo.NVarchar(Math.Max(g.Length, 1));
			return wywolania;
		}

		// ---------------------------------------------------------------- result sets

		static object Wartosc(MySqlDataReader rd, int i)
		{
			try { return rd.GetValue(i); }
			catch (FormatException)
			{
				// a CHAR(36) column holding something that is no GUID
				return DBNull.Value;
			}
		}

		/// <summary>Writes every result set of the reader; true when there was at least one.</summary>
		bool ZapiszWyniki(MySqlDataReader rd, TdsZapis w, byte tokenDone)
		{
			bool byly = false;
			do
			{
				if (rd.FieldCount == 0) continue;
				byly = true;
				var schemat = rd.GetColumnSchema();
				// Rows are read in full before the column metadata is written, because types and
				// lengths are taken from the values. SQL Server streams rows instead, so here a
				// large result is held in memory.
				var wiersze = new List<object[]>();
				while (rd.Read())
				{
					var wiersz = new object[rd.FieldCount];
					for (int i = 0; i < wiersz.Length; i++) wiersz[i] = Wartosc(rd, i);
					wiersze.Add(wiersz);
				}
				var typy = new TypInfo[schemat.Count];
				w.U8(0x81); w.U16(schemat.Count);
				for (int i = 0; i < schemat.Count; i++)
				{
					typy[i] = TypKolumny((MySqlDbColumn)schemat[i], wiersze, i);
					bool nullowa = schemat[i].AllowDBNull ?? true;
					if (!nullowa && wiersze.Any(x => x[i] is DBNull)) nullowa = true;
					if (!nullowa) typy[i] = typy[i].BezNull();
					w.I32(0); w.U16((nullowa ? 0x01 : 0) | 0x08);
					typy[i].Zapisz(w);
					string nazwa = schemat[i].ColumnName ?? "";
					w.BVarchar(nazwa.Length > 128 ? nazwa.Substring(0, 128) : nazwa);
				}
				foreach (var wiersz in wiersze)
				{
					w.U8(0xD1);
					for (int i = 0; i < wiersz.Length; i++) typy[i].ZapiszWartosc(w, wiersz[i]);
				}
				Done(w, tokenDone, DONE_MORE | DONE_COUNT, wiersze.Count, 0xC1);
			} while (rd.NextResult());
			return byly;
		}

		static TypInfo TypKolumny(MySqlDbColumn c, List<object[]> wiersze, int i)
		{
			int rozmiar = c.ColumnSize ?? 0;
			switch (c.ProviderType)
			{
				case MySqlDbType.Guid: return TypInfo.Guid();
				case MySqlDbType.Bool: return TypInfo.Bit();
				case MySqlDbType.Bit: return rozmiar <= 1 ? TypInfo.Bit() : TypInfo.Int(8);
				case MySqlDbType.Byte: return TypInfo.Int(2);
				case MySqlDbType.UByte: return TypInfo.Int(1);
				case MySqlDbType.Int16: return TypInfo.Int(2);
				case MySqlDbType.UInt16: case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.Year:
				case MySqlDbType.Null:
					return TypInfo.Int(4);
				case MySqlDbType.UInt32: case MySqlDbType.Int64: return TypInfo.Int(8);
				case MySqlDbType.UInt64: return TypInfo.Decimal(20, 0);
				case MySqlDbType.Decimal: case MySqlDbType.NewDecimal:
					{
						// the scale of the values where MariaDB names a smaller one (an expression)
						int skala = Math.Max(c.NumericScale ?? 0, wiersze.Select(x => x[i] is decimal m ? (decimal.GetBits(m)[3] >> 16) & 0xFF : 0).DefaultIfEmpty(0).Max());
						return TypInfo.Decimal(Math.Max(c.NumericPrecision ?? 38, skala + 1), skala);
					}
				case MySqlDbType.Float: return TypInfo.Float(4);
				case MySqlDbType.Double: return TypInfo.Float(8);
				case MySqlDbType.Date: case MySqlDbType.Newdate: return new TypInfo(TypInfo.DATEN, 3);
				case MySqlDbType.DateTime: case MySqlDbType.Timestamp: return new TypInfo(TypInfo.DATETIME2N, 0, 0, 7);
				case MySqlDbType.Time: return new TypInfo(TypInfo.TIMEN, 0, 0, 7);
				case MySqlDbType.TinyBlob: case MySqlDbType.Blob: case MySqlDbType.MediumBlob: case MySqlDbType.LongBlob:
				case MySqlDbType.Binary: case MySqlDbType.VarBinary: case MySqlDbType.Geometry:
					return TypInfo.VarBinary(rozmiar);
				default:
					// text: a column 36 long that holds only GUIDs is a uniqueidentifier
					if (rozmiar == 36 && wiersze.Count > 0 && wiersze.All(x => x[i] is DBNull || (x[i] is string s && s.Length == 36 && Guid.TryParse(s, out _)))
						&& wiersze.Any(x => !(x[i] is DBNull)))
						return TypInfo.Guid();
					int najdluzszy = wiersze.Select(x => x[i] is string s ? s.Length : 0).DefaultIfEmpty(0).Max();
					return TypInfo.NVarchar(Math.Max(rozmiar, najdluzszy));
			}
		}

		// ---------------------------------------------------------------- transactions

		void Transakcja(byte[] d, TdsZapis w)
		{
			var r = new TdsOdczyt(d);
			r.PominNaglowki();
			int rodzaj = r.U16();
			try
			{
				switch (rodzaj)
				{
					case 5: // begin
						{
							int poziom = r.U8();
							// The TDS levels 1 to 5 are read uncommitted, read committed,
							// repeatable read, serializable and snapshot. Snapshot becomes
							// REPEATABLE READ here. Level 0, which asks to keep the current level,
							// becomes READ COMMITTED.
							string izolacja = poziom == 1 ? "READ UNCOMMITTED" : poziom == 3 ? "REPEATABLE READ" : poziom == 4 ? "SERIALIZABLE"
								: poziom == 5 ? "REPEATABLE READ" : "READ COMMITTED";
							Wykonaj("SET TRANSACTION ISOLATION LEVEL " + izolacja + "; START TRANSACTION");
							transakcja = ++licznikTransakcji;
							var e = new TdsZapis();
							e.U8(8); e.U8(8); e.I64(transakcja); e.U8(0);
							w.Token(0xE3, e);
							break;
						}
					case 7: // commit
					case 8: // rollback
						{
							string nazwa = r.Koniec ? "" : r.BVarchar();
							if (rodzaj == 8 && nazwa != "")
							{
								Wykonaj("ROLLBACK TO SAVEPOINT `" + nazwa.Replace("`", "") + "`");
								break;
							}
							Wykonaj(rodzaj == 7 ? "COMMIT" : "ROLLBACK");
							var e = new TdsZapis();
							e.U8(rodzaj == 7 ? 9 : 10); e.U8(0); e.U8(8); e.I64(transakcja);
							transakcja = 0;
							w.Token(0xE3, e);
							break;
						}
					case 9: // save
						Wykonaj("SAVEPOINT `" + r.BVarchar().Replace("`", "") + "`");
						break;
					// The other request types, which SQL Server uses for distributed (DTC)
					// transactions, are refused.
					default:
						Blad(w, 40000, 16, "Rozproszone transakcje nie są obsługiwane");
						Done(w, DONE, DONE_ERROR, 0);
						return;
				}
				Done(w, DONE, 0, 0);
			}
			catch (Exception ex)
			{
				BladBazy(w, ex);
				Done(w, DONE, DONE_ERROR, 0);
			}
		}
	}
}
