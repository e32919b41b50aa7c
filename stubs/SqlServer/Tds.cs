// Stand-in for Microsoft SQL Server (part of stubs/SqlServer): the TDS wire format, that is the
// packets, the little-endian reader and writer, and the data types (TYPE_INFO and values) that
// System.Data.SqlClient sends and reads.
using System;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>Packets of one TDS connection: a message is one or more packets, the last one marked EOM.</summary>
	class TdsPolaczenie
	{
		readonly Stream strumien;
		public int RozmiarPakietu = 4096;
		byte numerPakietu;

		public TdsPolaczenie(Stream strumien) { this.strumien = strumien; }

		bool CzytajDokladnie(byte[] b, int ile)
		{
			int p = 0;
			while (p < ile)
			{
				int n = strumien.Read(b, p, ile - p);
				if (n <= 0) return false;
				p += n;
			}
			return true;
		}

		/// <summary>Reads one whole message; false when the client closed the connection.</summary>
		public bool Czytaj(out byte typ, out byte status, out byte[] dane)
		{
			typ = 0; status = 0; dane = null;
			var wynik = new MemoryStream();
			var naglowek = new byte[8];
			bool pierwszy = true;
			while (true)
			{
				if (!CzytajDokladnie(naglowek, 8)) return false;
				int dlugosc = (naglowek[2] << 8) | naglowek[3];
				if (dlugosc < 8) return false;
				var tresc = new byte[dlugosc - 8];
				if (!CzytajDokladnie(tresc, tresc.Length)) return false;
				if (pierwszy) { typ = naglowek[0]; status = naglowek[1]; pierwszy = false; }
				wynik.Write(tresc, 0, tresc.Length);
				if ((naglowek[1] & 0x01) != 0) break;
			}
			dane = wynik.ToArray();
			return true;
		}

		/// <summary>Sends a message split into packets of the negotiated size.</summary>
		public void Wyslij(byte typ, byte[] dane)
		{
			int naPakiet = RozmiarPakietu - 8;
			int p = 0;
			var bufor = new MemoryStream();
			do
			{
				int n = Math.Min(naPakiet, dane.Length - p);
				bool ostatni = p + n >= dane.Length;
				int dlugosc = n + 8;
				bufor.WriteByte(typ);
				bufor.WriteByte((byte)(ostatni ? 0x01 : 0x00));
				bufor.WriteByte((byte)(dlugosc >> 8));
				bufor.WriteByte((byte)dlugosc);
				// The two bytes after the length are the SPID, which this stub writes as zero in
				// every packet; SQL Server puts the session's own id there.
				bufor.WriteByte(0); bufor.WriteByte(0);
				bufor.WriteByte(++numerPakietu);
				bufor.WriteByte(0);
				bufor.Write(dane, p, n);
				p += n;
			} while (p < dane.Length);
			var b = bufor.ToArray();
			strumien.Write(b, 0, b.Length);
			strumien.Flush();
		}
	}

	/// <summary>Little-endian writer of a TDS message.</summary>
	class TdsZapis
	{
		readonly MemoryStream ms = new MemoryStream();
		public int Dlugosc => (int)ms.Length;
		public byte[] ToArray() => ms.ToArray();
		public void U8(int v) => ms.WriteByte((byte)v);
		public void U16(int v) { U8(v); U8(v >> 8); }
		public void I32(int v) { U16(v); U16(v >> 16); }
		public void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
		public void Bajty(byte[] b) => ms.Write(b, 0, b.Length);
		public void Bajty(byte[] b, int od, int ile) => ms.Write(b, od, ile);
		public void BVarchar(string s) { s = s ?? ""; U8(s.Length); Bajty(Encoding.Unicode.GetBytes(s)); }
		public void UsVarchar(string s) { s = s ?? ""; U16(s.Length); Bajty(Encoding.Unicode.GetBytes(s)); }
		/// <summary>A token with a 2-byte length before its body (ENVCHANGE, LOGINACK, ERROR, INFO).</summary>
		public void Token(byte token, TdsZapis tresc) { U8(token); U16(tresc.Dlugosc); Bajty(tresc.ToArray()); }
	}

	/// <summary>Little-endian reader of a TDS message.</summary>
	class TdsOdczyt
	{
		readonly byte[] b;
		public int P;
		public TdsOdczyt(byte[] b, int p = 0) { this.b = b; P = p; }
		public bool Koniec => P >= b.Length;
		public int U8() => b[P++];
		public int U16() { int v = b[P] | (b[P + 1] << 8); P += 2; return v; }
		public int I32() { int v = BitConverter.ToInt32(b, P); P += 4; return v; }
		public uint U32() { uint v = BitConverter.ToUInt32(b, P); P += 4; return v; }
		public long I64() { long v = BitConverter.ToInt64(b, P); P += 8; return v; }
		public byte[] Bajty(int n) { var r = new byte[n]; Array.Copy(b, P, r, 0, n); P += n; return r; }
		public string Ucs2(int znakow) { var s = Encoding.Unicode.GetString(b, P, znakow * 2); P += znakow * 2; return s; }
		public string BVarchar() => Ucs2(U8());
		public string UsVarchar() => Ucs2(U16());
		/// <summary>Skips the ALL_HEADERS block that starts SQLBatch, RPC and transaction requests.</summary>
		public void PominNaglowki()
		{
			int p = P;
			uint dlugosc = U32();
			if (dlugosc >= 4 && p + dlugosc <= b.Length) P = p + (int)dlugosc; else P = p;
		}
	}

	/// <summary>TYPE_INFO of a column, a parameter or a returned value, with the reading and writing of its values.</summary>
	class TypInfo
	{
		public const byte NULLTYPE = 0x1F, INT1 = 0x30, BIT = 0x32, INT2 = 0x34, INT4 = 0x38, DATETIM4 = 0x3A, FLT4 = 0x3B,
			MONEY = 0x3C, DATETIME = 0x3D, FLT8 = 0x3E, MONEY4 = 0x7A, INT8 = 0x7F,
			GUID = 0x24, INTN = 0x26, DECIMAL = 0x37, NUMERIC = 0x3F, BITN = 0x68, DECIMALN = 0x6A, NUMERICN = 0x6C,
			FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, DATEN = 0x28, TIMEN = 0x29, DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B,
			CHAR = 0x2F, VARCHAR = 0x27, BINARY = 0x2D, VARBINARY = 0x25,
			BIGVARBIN = 0xA5, BIGVARCHR = 0xA7, BIGBINARY = 0xAD, BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF,
			XML = 0xF1, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, SSVARIANT = 0x62;

		/// <summary>Polish_CI_AS: LCID 0x0415, ignore case, kana and width; its code page is 1250.</summary>
		public static readonly byte[] DomyslneSortowanie = { 0x15, 0x04, 0xD0, 0x00, 0x00 };

		public byte Typ;
		public int Dlugosc;
		public byte Precyzja, Skala;
		public byte[] Sortowanie;

		public TypInfo(byte typ, int dlugosc = 0, byte precyzja = 0, byte skala = 0)
		{
			Typ = typ; Dlugosc = dlugosc; Precyzja = precyzja; Skala = skala;
			if (Znakowy) Sortowanie = DomyslneSortowanie;
		}

		public static TypInfo Guid() => new TypInfo(GUID, 16);
		public static TypInfo Int(int bajtow) => new TypInfo(INTN, bajtow);
		public static TypInfo Bit() => new TypInfo(BITN, 1);
		public static TypInfo Float(int bajtow) => new TypInfo(FLTN, bajtow);
		/// <summary>
		/// Every DECIMALN made here has a length of 17 whatever its precision, and ZapiszWartosc
		/// always writes 17-byte values to match. SQL Server sizes them by precision instead: 5
		/// bytes up to precision 9, 9 up to 19, 13 up to 28 and 17 above.
		/// </summary>
		public static TypInfo Decimal(int precyzja, int skala) => new TypInfo(DECIMALN, 17, (byte)Math.Max(1, Math.Min(38, precyzja)), (byte)Math.Max(0, Math.Min(38, skala)));
		public static TypInfo NVarchar(int znakow) => new TypInfo(NVARCHAR, znakow > 4000 ? 0xFFFF : Math.Max(1, znakow) * 2);
		public static TypInfo VarBinary(int bajtow) => new TypInfo(BIGVARBIN, bajtow > 8000 || bajtow <= 0 ? 0xFFFF : bajtow);

		/// <summary>The fixed-length type that SqlClient expects for a column without NULLs (INT4 for INTN 4, ...).</summary>
		public TypInfo BezNull()
		{
			switch (Typ)
			{
				case INTN: return new TypInfo(Dlugosc == 1 ? INT1 : Dlugosc == 2 ? INT2 : Dlugosc == 4 ? INT4 : INT8, Dlugosc);
				case BITN: return new TypInfo(BIT, 1);
				case FLTN: return new TypInfo(Dlugosc == 4 ? FLT4 : FLT8, Dlugosc);
				case MONEYN: return new TypInfo(Dlugosc == 4 ? MONEY4 : MONEY, Dlugosc);
				case DATETIMN: return new TypInfo(Dlugosc == 4 ? DATETIM4 : DATETIME, Dlugosc);
				default: return this;
			}
		}

		public bool Znakowy => Typ == BIGVARCHR || Typ == BIGCHAR || Typ == NVARCHAR || Typ == NCHAR || Typ == TEXT || Typ == NTEXT || Typ == CHAR || Typ == VARCHAR;
		public bool Unicode => Typ == NVARCHAR || Typ == NCHAR || Typ == NTEXT || Typ == XML;
		bool UShortLen => Typ == BIGVARBIN || Typ == BIGVARCHR || Typ == BIGBINARY || Typ == BIGCHAR || Typ == NVARCHAR || Typ == NCHAR;
		bool LongLen => Typ == TEXT || Typ == NTEXT || Typ == IMAGE;
		public bool Plp => Typ == XML || (UShortLen && Dlugosc == 0xFFFF);

		static int StalaDlugosc(byte typ)
		{
			switch (typ)
			{
				case NULLTYPE: return 0;
				case INT1: case BIT: return 1;
				case INT2: return 2;
				case INT4: case DATETIM4: case FLT4: case MONEY4: return 4;
				case MONEY: case DATETIME: case FLT8: case INT8: return 8;
				default: return -1;
			}
		}

		/// <summary>Reads a TYPE_INFO as SqlClient writes it for an RPC parameter.</summary>
		public static TypInfo Czytaj(TdsOdczyt r)
		{
			var t = new TypInfo((byte)r.U8());
			t.Sortowanie = null;
			int stala = StalaDlugosc(t.Typ);
			if (stala >= 0) { t.Dlugosc = stala; return t; }
			switch (t.Typ)
			{
				case DATEN: t.Dlugosc = 3; break;
				case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: t.Skala = (byte)r.U8(); break;
				case XML:
					if (r.U8() != 0) { r.BVarchar(); r.BVarchar(); r.UsVarchar(); }
					break;
				case SSVARIANT: t.Dlugosc = r.I32(); break;
				default:
					if (t.UShortLen) t.Dlugosc = r.U16();
					else if (t.LongLen) t.Dlugosc = r.I32();
					else t.Dlugosc = r.U8();
					if (t.Typ == DECIMALN || t.Typ == NUMERICN || t.Typ == DECIMAL || t.Typ == NUMERIC) { t.Precyzja = (byte)r.U8(); t.Skala = (byte)r.U8(); }
					if (t.Znakowy) t.Sortowanie = r.Bajty(5);
					break;
			}
			return t;
		}

		public void Zapisz(TdsZapis w)
		{
			w.U8(Typ);
			if (StalaDlugosc(Typ) >= 0) return;
			switch (Typ)
			{
				case DATEN: return;
				case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: w.U8(Skala); return;
				case XML: w.U8(0); return;
				default:
					if (UShortLen) w.U16(Dlugosc);
					else if (LongLen) w.I32(Dlugosc);
					else w.U8(Dlugosc);
					if (Typ == DECIMALN || Typ == NUMERICN || Typ == DECIMAL || Typ == NUMERIC) { w.U8(Precyzja); w.U8(Skala); }
					if (Znakowy) w.Bajty(Sortowanie ?? DomyslneSortowanie);
					return;
			}
		}

		/// <summary>The code page of a collation: Polish (0x0415) is 1250, Latin ones 1252.</summary>
		static Encoding Kodowanie(byte[] sortowanie)
		{
			if (sortowanie == null) return Encoding.GetEncoding(1250);
			int lcid = sortowanie[0] | (sortowanie[1] << 8) | ((sortowanie[2] & 0x0F) << 16);
			int strona;
			switch (lcid & 0x3FF)
			{
				case 0x15: case 0x05: case 0x0E: case 0x1B: case 0x1A: case 0x18: case 0x24: strona = 1250; break;
				case 0x19: case 0x22: case 0x23: case 0x02: strona = 1251; break;
				case 0x08: strona = 1253; break;
				case 0x1F: strona = 1254; break;
				default: strona = 1252; break;
			}
			if (sortowanie[4] != 0 && sortowanie[4] != 0xD0) strona = 1252;
			return Encoding.GetEncoding(strona);
		}

		string Tekst(byte[] b) => Unicode ? Encoding.Unicode.GetString(b) : Kodowanie(Sortowanie).GetString(b);

		static readonly DateTime Baza1900 = new DateTime(1900, 1, 1);

		/// <summary>Reads a value of this type; DBNull.Value for NULL.</summary>
		public object CzytajWartosc(TdsOdczyt r)
		{
			if (Plp)
			{
				ulong calosc = (ulong)r.I64();
				if (calosc == 0xFFFFFFFFFFFFFFFF) return DBNull.Value;
				var ms = new MemoryStream();
				while (true)
				{
					int n = r.I32();
					if (n == 0) break;
					ms.Write(r.Bajty(n), 0, n);
				}
				var b = ms.ToArray();
				// SqlClient sends xml with a byte order mark in front
				return Typ == BIGVARBIN ? (object)b : Tekst(b).TrimStart('\uFEFF');
			}
			if (UShortLen)
			{
				int n = r.U16();
				if (n == 0xFFFF) return DBNull.Value;
				var b = r.Bajty(n);
				return Znakowy ? (object)Tekst(b) : b;
			}
			if (LongLen)
			{
				int n = r.I32();
				if (n == -1) return DBNull.Value;
				var b = r.Bajty(n);
				return Znakowy ? (object)Tekst(b) : b;
			}
			int dl = StalaDlugosc(Typ);
			if (dl < 0) dl = r.U8();
			if (dl == 0) return DBNull.Value;
			var d = r.Bajty(dl);
			switch (Typ)
			{
				case GUID: return new System.Guid(d);
				case INT1: case INT2: case INT4: case INT8: case INTN:
					switch (dl) { case 1: return d[0]; case 2: return BitConverter.ToInt16(d, 0); case 4: return BitConverter.ToInt32(d, 0); default: return BitConverter.ToInt64(d, 0); }
				case BIT: case BITN: return d[0] != 0;
				case FLT4: case FLT8: case FLTN: return dl == 4 ? (object)(double)BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
				case MONEY: case MONEY4: case MONEYN:
					if (dl == 4) return BitConverter.ToInt32(d, 0) / 10000m;
					return (((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
				case DATETIME: case DATETIM4: case DATETIMN:
					if (dl == 4) return Baza1900.AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
					return Baza1900.AddDays(BitConverter.ToInt32(d, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (TimeSpan.TicksPerSecond / 300.0)));
				case DECIMAL: case NUMERIC: case DECIMALN: case NUMERICN:
					{
						var bajty = new byte[dl];
						Array.Copy(d, 1, bajty, 0, dl - 1);
						var liczba = new BigInteger(bajty);
						if (d[0] == 0) liczba = -liczba;
						return (decimal)liczba / Potega(Skala);
					}
				case DATEN: return DateTime.MinValue.AddDays(d[0] | (d[1] << 8) | (d[2] << 16));
				case TIMEN: return new TimeSpan(Tykniecia(d, 0, dl));
				case DATETIME2N:
					{
						int dlCzasu = dl - 3;
						return DateTime.MinValue.AddDays(d[dlCzasu] | (d[dlCzasu + 1] << 8) | (d[dlCzasu + 2] << 16)).AddTicks(Tykniecia(d, 0, dlCzasu));
					}
				case DATETIMEOFFSETN:
					{
						int dlCzasu = dl - 5;
						var utc = DateTime.MinValue.AddDays(d[dlCzasu] | (d[dlCzasu + 1] << 8) | (d[dlCzasu + 2] << 16)).AddTicks(Tykniecia(d, 0, dlCzasu));
						// SQL Server keeps the offset with a datetimeoffset value. This stub adds
						// it to the UTC time and returns only a DateTime of that local clock time,
						// so the offset itself is dropped.
						return utc.AddMinutes(BitConverter.ToInt16(d, dl - 2));
					}
				// In this stub, values of types with no case here, sql_variant among them, raise
				// NotSupportedException. SQL Server reads them.
				default:
					throw new NotSupportedException("Typ danych 0x" + Typ.ToString("X2") + " nie jest obsługiwany");
			}
		}

		static decimal Potega(int skala) { decimal p = 1; for (int i = 0; i < skala; i++) p *= 10; return p; }

		long Tykniecia(byte[] d, int od, int ile)
		{
			long v = 0;
			for (int i = ile - 1; i >= 0; i--) v = (v << 8) | d[od + i];
			for (int i = Skala; i < 7; i++) v *= 10;
			return v;
		}

		void ZapiszCzas(TdsZapis w, long tykniecia)
		{
			int bajtow = Skala <= 2 ? 3 : Skala <= 4 ? 4 : 5;
			for (int i = Skala; i < 7; i++) tykniecia /= 10;
			for (int i = 0; i < bajtow; i++) { w.U8((int)(tykniecia & 0xFF)); tykniecia >>= 8; }
		}

		public int DlugoscCzasu => Skala <= 2 ? 3 : Skala <= 4 ? 4 : 5;

		/// <summary>Writes a value in this type, converting it from what MariaDB gave.</summary>
		public void ZapiszWartosc(TdsZapis w, object v)
		{
			bool nul = v == null || v is DBNull;
			if (Plp)
			{
				if (nul) { w.I64(-1); return; }
				byte[] b = Typ == BIGVARBIN ? Binarne(v) : Encoding.Unicode.GetBytes(Napis(v));
				w.I64(b.Length);
				if (b.Length > 0) { w.I32(b.Length); w.Bajty(b); }
				w.I32(0);
				return;
			}
			if (UShortLen || LongLen)
			{
				if (nul) { if (LongLen) w.U8(0); else w.U16(0xFFFF); return; }
				byte[] b = Typ == BIGVARBIN || Typ == BIGBINARY || Typ == IMAGE ? Binarne(v)
					: Unicode ? Encoding.Unicode.GetBytes(Napis(v)) : Kodowanie(Sortowanie).GetBytes(Napis(v));
				if (LongLen)
				{
					// TEXT, NTEXT and IMAGE values get a text pointer and a timestamp of all zeros
					// in this stub, where SQL Server sends real ones.
					w.U8(16); w.Bajty(new byte[16]); w.Bajty(new byte[8]); w.I32(b.Length); w.Bajty(b);
					return;
				}
				if (b.Length > Dlugosc && Dlugosc != 0xFFFF) Array.Resize(ref b, Dlugosc);
				w.U16(b.Length); w.Bajty(b);
				return;
			}
			int stala = StalaDlugosc(Typ);
			if (nul)
			{
				if (stala >= 0) throw new InvalidOperationException("NULL w kolumnie typu bez NULL");
				w.U8(0);
				return;
			}
			switch (Typ)
			{
				case GUID:
					w.U8(16); w.Bajty((v is System.Guid g ? g : System.Guid.Parse(Napis(v))).ToByteArray());
					return;
				case INT1: case INT2: case INT4: case INT8: case INTN:
					{
						int dl = stala >= 0 ? stala : Dlugosc;
						long l = v is bool bl ? (bl ? 1 : 0) : Convert.ToInt64(v);
						if (stala < 0) w.U8(dl);
						for (int i = 0; i < dl; i++) { w.U8((int)(l & 0xFF)); l >>= 8; }
						return;
					}
				case BIT: case BITN:
					if (stala < 0) w.U8(1);
					w.U8(Convert.ToBoolean(v is string s0 ? (object)(s0 != "0" && s0 != "" && !s0.Equals("false", StringComparison.OrdinalIgnoreCase)) : v) ? 1 : 0);
					return;
				case FLT4: case FLT8: case FLTN:
					{
						int dl = stala >= 0 ? stala : Dlugosc;
						if (stala < 0) w.U8(dl);
						w.Bajty(dl == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v)));
						return;
					}
				case MONEY: case MONEY4: case MONEYN:
					{
						int dl = stala >= 0 ? stala : Dlugosc;
						long l = (long)decimal.Round(Convert.ToDecimal(v) * 10000m);
						if (stala < 0) w.U8(dl);
						if (dl == 4) w.I32((int)l); else { w.I32((int)(l >> 32)); w.I32((int)l); }
						return;
					}
				case DATETIME: case DATETIM4: case DATETIMN:
					{
						int dl = stala >= 0 ? stala : Dlugosc;
						var dt = Data(v);
						if (stala < 0) w.U8(dl);
						if (dl == 4)
						{
							w.U16((int)(dt.Date - Baza1900).TotalDays); w.U16((int)dt.TimeOfDay.TotalMinutes);
						}
						else
						{
							w.I32((int)(dt.Date - Baza1900).TotalDays);
							w.I32((int)(uint)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
						}
						return;
					}
				case DECIMAL: case NUMERIC: case DECIMALN: case NUMERICN:
					{
						decimal m = decimal.Round(Convert.ToDecimal(v), Skala, MidpointRounding.AwayFromZero);
						var liczba = new BigInteger(m * Potega(Skala));
						w.U8(17);
						w.U8(liczba.Sign < 0 ? 0 : 1);
						var bajty = BigInteger.Abs(liczba).ToByteArray();
						var b16 = new byte[16];
						Array.Copy(bajty, b16, Math.Min(16, bajty.Length));
						w.Bajty(b16);
						return;
					}
				case DATEN:
					{
						int dni = (int)(Data(v).Date - DateTime.MinValue).TotalDays;
						w.U8(3); w.U8(dni); w.U8(dni >> 8); w.U8(dni >> 16);
						return;
					}
				case TIMEN:
					{
						w.U8(DlugoscCzasu);
						ZapiszCzas(w, v is TimeSpan ts ? ts.Ticks : Data(v).TimeOfDay.Ticks);
						return;
					}
				case DATETIME2N:
					{
						var dt = Data(v);
						int dni = (int)(dt.Date - DateTime.MinValue).TotalDays;
						w.U8(DlugoscCzasu + 3);
						ZapiszCzas(w, dt.TimeOfDay.Ticks);
						w.U8(dni); w.U8(dni >> 8); w.U8(dni >> 16);
						return;
					}
				case DATETIMEOFFSETN:
					{
						var dt = Data(v);
						int dni = (int)(dt.Date - DateTime.MinValue).TotalDays;
						w.U8(DlugoscCzasu + 5);
						ZapiszCzas(w, dt.TimeOfDay.Ticks);
						w.U8(dni); w.U8(dni >> 8); w.U8(dni >> 16);
						// The offset is always written as zero, and the clock time of the value
						// goes in unchanged, so the offset of a DateTimeOffset is lost. SQL Server
						// writes the UTC time and the real offset.
						w.U16(0);
						return;
					}
				default:
					throw new NotSupportedException("Typ danych 0x" + Typ.ToString("X2") + " nie jest obsługiwany");
			}
		}

		static DateTime Data(object v)
		{
			if (v is DateTime d) return d;
			if (v is DateTimeOffset o) return o.DateTime;
			if (v is TimeSpan t) return DateTime.MinValue + t;
			return Convert.ToDateTime(v, System.Globalization.CultureInfo.InvariantCulture);
		}

		static string Napis(object v)
		{
			if (v is string s) return s;
			if (v is byte[] b) return Encoding.UTF8.GetString(b);
			if (v is IFormattable f) return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
			return v.ToString();
		}

		static byte[] Binarne(object v)
		{
			if (v is byte[] b) return b;
			if (v is System.Guid g) return g.ToByteArray();
			return Encoding.UTF8.GetBytes(Napis(v));
		}
	}
}
