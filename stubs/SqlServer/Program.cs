// SQL Server stand-in (not SQL Server): listens on 127.0.0.1 and speaks as much TDS 7.4 as
// Mono's System.Data.SqlClient needs, without TLS. Every statement is translated from the T-SQL
// spellings this project sends and handed to PostgreSQL; each SQL Server database is a PostgreSQL
// database of the same name ("master" is "postgres").
// Usage: SqlServer <port> <PostgreSQL connection string without Database>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

static class Program
{
    public static string Pg;

    static void Main(string[] args)
    {
        Pg = args[1];
        var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }
}

class Session
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    readonly TcpClient client;
    readonly NetworkStream net;
    string loginDb = "master", db = "master";
    NpgsqlConnection pg;
    NpgsqlTransaction tx;
    long txId;

    public Session(TcpClient c) { client = c; net = c.GetStream(); }

    /// The PostgreSQL database of a SQL Server database name, whose letter case does not matter.
    static string PgName(string name)
    {
        if (string.IsNullOrEmpty(name) || name.Equals("master", StringComparison.OrdinalIgnoreCase)) return "postgres";
        using var c = new NpgsqlConnection(Program.Pg + ";Pooling=false;Database=postgres");
        c.Open();
        using var cmd = new NpgsqlCommand("SELECT datname::text FROM pg_database WHERE lower(datname) = lower(@n) ORDER BY datname = @n DESC LIMIT 1", c);
        cmd.Parameters.AddWithValue("n", name);
        return cmd.ExecuteScalar() as string ?? name;
    }

    NpgsqlConnection Open(string name)
    {
        var c = new NpgsqlConnection(Program.Pg + ";Pooling=false;Database=" + PgName(name));
        c.Open();
        return c;
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, status, data) = ReadMessage();
                if (type < 0) break;
                // A reset flag only drops the open transaction and returns to the login database;
                // SQL Server also resets session settings and temporary tables, and keeps the
                // transaction when the skip-transaction flag is set.
                if ((status & 0x18) != 0) Reset();
                var w = new TdsWriter();
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: if (!Login(data, w)) { Send(w); return; } break;
                    case 0x01: Batch(data, w); break;
                    case 0x03: Rpc(data, w); break;
                    case 0x0E: Transaction(data, w); break;
                    // Attention is acknowledged at once: SQL Server cancels the running request,
                    // but here each request has been answered before the next message is read.
                    case 0x06: w.Done(0x20, 0); break;
                    default: w.Error("Unsupported TDS message " + type); w.Done(2, 0); break;
                }
                Send(w);
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { pg?.Dispose(); client.Close(); }
    }

    (int, int, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        int type = -1, first = -1;
        while (true)
        {
            var head = new byte[8];
            if (!ReadFull(head)) return (-1, 0, null);
            type = head[0];
            if (first < 0) first = head[1];
            var chunk = new byte[((head[2] << 8) | head[3]) - 8];
            if (!ReadFull(chunk)) return (-1, 0, null);
            body.Write(chunk);
            if ((head[1] & 1) != 0) return (type, first, body.ToArray());
        }
    }

    bool ReadFull(byte[] b)
    {
        int n = 0;
        while (n < b.Length)
        {
            int r = net.Read(b, n, b.Length - n);
            if (r <= 0) return false;
            n += r;
        }
        return true;
    }

    void Send(TdsWriter w)
    {
        var data = w.ToArray();
        const int size = 4088;
        int off = 0;
        do
        {
            int len = Math.Min(size, data.Length - off);
            bool last = off + len >= data.Length;
            var packet = new byte[len + 8];
            packet[0] = 4; packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((len + 8) >> 8); packet[3] = (byte)(len + 8);
            packet[6] = 1;
            Array.Copy(data, off, packet, 8, len);
            net.Write(packet);
            off += len;
        } while (off < data.Length);
    }

    void Reset()
    {
        tx?.Dispose(); tx = null;
        if (!string.Equals(db, loginDb, StringComparison.OrdinalIgnoreCase)) SwitchDb(loginDb, null);
    }

    void SwitchDb(string name, TdsWriter w)
    {
        var c = Open(name);
        pg?.Dispose();
        pg = c;
        w?.EnvChange(1, name, db);
        db = name;
    }

    void PreLogin(TdsWriter w)
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS, terminator.
        byte[] opts = { 0, 1, 2, 3, 4 };
        int[] lens = { 6, 1, 1, 4, 1 };
        int off = opts.Length * 5 + 1;
        foreach (var (o, l) in opts.Zip(lens)) { w.B(o); w.B((byte)(off >> 8)); w.B((byte)off); w.B(0); w.B((byte)l); off += l; }
        w.B(0xFF);
        w.Raw(new byte[] { 15, 0, 0x07, 0xD0, 0, 0 });
        w.B(2); w.B(0); w.I32(0); w.B(0);
    }

    /// <summary>
    /// Any login is accepted and only the packet size and database name are read; SQL Server checks
    /// the user name and password.
    /// </summary>
    bool Login(byte[] d, TdsWriter w)
    {
        int packetSize = BitConverter.ToInt32(d, 8);
        string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        string name = Str(68);
        loginDb = db = string.IsNullOrEmpty(name) ? "master" : name;
        try { pg = Open(db); }
        catch (Exception e)
        {
            w.Error("Cannot open database \"" + db + "\" requested by the login. " + e.Message, 4060, 11);
            w.Done(2, 0);
            return false;
        }
        w.EnvChange(1, db, "master");
        w.EnvChangeBytes(7, Collation, new byte[0]);
        w.EnvChange(2, "us_english", "");
        var ack = new TdsWriter();
        ack.B(1); ack.Raw(new byte[] { 0x74, 0, 0, 4 }); ack.BVarChar("SQL Server stand-in"); ack.Raw(new byte[] { 15, 0, 0x07, 0xD0 });
        w.B(0xAD); w.U16(ack.Length); w.Raw(ack.ToArray());
        // The client's packet size is confirmed, yet Send always uses packets of at most 4096
        // bytes, where SQL Server uses the confirmed size.
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(0, 0);
        return true;
    }

    static int SkipHeaders(byte[] d) => BitConverter.ToInt32(d, 0);

    void Batch(byte[] d, TdsWriter w)
    {
        int at = SkipHeaders(d);
        Execute(Encoding.Unicode.GetString(d, at, d.Length - at), new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase), w, false);
    }

    void Rpc(byte[] d, TdsWriter w)
    {
        var r = new TdsReader(d, SkipHeaders(d));
        int nameLen = r.U16();
        string proc = nameLen == 0xFFFF ? "#" + r.U16() : r.Str(nameLen);
        r.U16();
        var list = new List<Param>();
        while (r.Pos < d.Length) list.Add(r.Param());
        // Only sp_executesql runs, named or by procedure id, where SQL Server runs any procedure;
        // its declaration list is never read, each value keeps the type it was sent with, and no
        // output parameters come back.
        if (proc != "#10" && !proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            w.Error("Only sp_executesql is supported, not " + proc); w.Done(2, 0);
            return;
        }
        var ps = new Dictionary<string, Param>(StringComparer.OrdinalIgnoreCase);
        foreach (var p in list.Skip(2)) ps[p.Name.TrimStart('@')] = p;
        Execute((string)list[0].Value, ps, w, true);
    }

    void Transaction(byte[] d, TdsWriter w)
    {
        int at = SkipHeaders(d);
        int request = BitConverter.ToUInt16(d, at);
        var id = BitConverter.GetBytes(txId);
        try
        {
            // Only begin, commit and rollback act, and a begin's isolation level is ignored; other
            // requests, such as a save point, get a plain done, unlike SQL Server.
            if (request == 5)
            {
                tx = pg.BeginTransaction();
                id = BitConverter.GetBytes(++txId);
                w.EnvChangeBytes(8, id, new byte[0]);
            }
            else if (request == 7 || request == 8)
            {
                if (request == 7) tx?.Commit(); else tx?.Rollback();
                tx?.Dispose(); tx = null;
                w.EnvChangeBytes(request == 7 ? 9 : 10, new byte[0], id);
            }
            w.Done(0, 0);
        }
        catch (Exception e) { w.Error(e.Message); w.Done(2, 0); }
    }

    void Execute(string sql, Dictionary<string, Param> ps, TdsWriter w, bool rpc)
    {
        try
        {
            // Every IF OBJECT_ID block is settled before the batch runs, so a table created
            // earlier in the same batch is not seen; SQL Server tests the condition when it
            // reaches it.
            foreach (var stmt in Split(ResolveIf(sql)))
            {
                Statement(stmt, ps, w, rpc);
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("stand-in: " + e.Message + "\n  in: " + sql.Trim());
            w.Error(e is PostgresException pe ? pe.MessageText : e.Message);
            w.Done(2, 0, rpc ? 0xFF : 0xFD, more: true);
        }
        if (rpc)
        {
            w.B(0x79); w.I32(0);
            w.Done(0, 0, 0xFE);
        }
        else w.Done(0, 0);
    }

    string ResolveIf(string sql)
    {
        var re = new Regex(@"IF\s+OBJECT_ID\s*\(\s*'([^']*)'\s*\)\s+IS\s+NOT\s+NULL\s+BEGIN(.*?)\bEND\s+ELSE\s+BEGIN(.*?)\bEND", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        return re.Replace(sql, m =>
        {
            using var cmd = new NpgsqlCommand("SELECT to_regclass(@n) IS NOT NULL", pg);
            cmd.Parameters.AddWithValue("n", Unbracket(m.Groups[1].Value).ToLowerInvariant());
            return (bool)cmd.ExecuteScalar() ? m.Groups[2].Value : m.Groups[3].Value;
        });
    }

    static readonly Regex Starter = new Regex(@"\G(USE|CREATE|ALTER|INSERT|DROP|SET\s+(ANSI_NULLS|QUOTED_IDENTIFIER|NOCOUNT))\b", RegexOptions.IgnoreCase);

    /// Splits a batch at semicolons and before statement keywords outside parentheses and quotes.
    static List<string> Split(string sql)
    {
        var list = new List<string>();
        var cur = new StringBuilder();
        int depth = 0;
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i];
            if (c == '\'' || c == '"' || c == '[')
            {
                char end = c == '[' ? ']' : c;
                int j = sql.IndexOf(end, i + 1);
                if (j < 0) j = sql.Length - 1;
                cur.Append(sql, i, j - i + 1);
                i = j;
                continue;
            }
            if (c == '(') depth++;
            if (c == ')') depth--;
            bool boundary = i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_' || sql[i - 1] == '@');
            // Without semicolons, statements split only where a Starter keyword begins, so a
            // SELECT, UPDATE or DELETE after another statement stays joined to it; SQL Server
            // needs no separators.
            if (depth == 0 && (c == ';' || (boundary && cur.ToString().Trim().Length > 0 && Starter.IsMatch(sql, i))))
            {
                list.Add(cur.ToString());
                cur.Clear();
                if (c == ';') continue;
            }
            cur.Append(c);
        }
        list.Add(cur.ToString());
        return list.Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
    }

    static string Unbracket(string s) => Regex.Replace(s, @"\[([^\]]*)\]", "$1").Replace("dbo.", "");

    static string Name(string s) => Unbracket(s.Trim()).Trim('"');

    static string Translate(string s)
    {
        // Only the spellings below are rewritten; other T-SQL, such as TOP or GETDATE(), reaches
        // PostgreSQL unchanged.
        s = Regex.Replace(s, @"\[dbo\]\.|\bdbo\.", "", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\[(\w+)\]", "$1");
        s = Regex.Replace(s, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", "serial", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bnvarchar\b", "varchar", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bvarchar\s*\(\s*MAX\s*\)", "text", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bdatetime\b", "timestamp", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bFLOAT\b", "float8", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bCLUSTERED\b", "", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\(\s*(\w+)\s+ASC\s*\)", "($1)", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\)\s*WITH\s*\([^)]*\)", ")", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bON\s+PRIMARY\b", "", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"ALTER\s+TABLE\s+(\w+)\s+ADD\s+CONSTRAINT\s+\w+\s+DEFAULT\s+\(\((.*?)\)\)\s+FOR\s+(\w+)",
            "ALTER TABLE $1 ALTER COLUMN $3 SET DEFAULT $2", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bSCOPE_IDENTITY\s*\(\s*\)", "lastval()", RegexOptions.IgnoreCase);
        s = Regex.Replace(s, @"\bAS\s+'(\w+)'", "AS $1", RegexOptions.IgnoreCase);
        return s;
    }

    void Admin(string sql)
    {
        using var c = Open("master");
        using var cmd = new NpgsqlCommand(sql, c);
        cmd.ExecuteNonQuery();
    }

    void Statement(string stmt, Dictionary<string, Param> ps, TdsWriter w, bool rpc)
    {
        int done = rpc ? 0xFF : 0xFD;
        Match m;
        if ((m = Regex.Match(stmt, @"^USE\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
        {
            SwitchDb(Name(m.Groups[1].Value), w);
            w.Done(1, 0, done, more: true);
            return;
        }
        if (Regex.IsMatch(stmt, @"^SET\s", RegexOptions.IgnoreCase)) return;
        if ((m = Regex.Match(stmt, @"^(CREATE|DROP)\s+DATABASE\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success)
        {
            string name = PgName(Name(m.Groups[2].Value));
            bool create = m.Groups[1].Value.Equals("CREATE", StringComparison.OrdinalIgnoreCase);
            // Dropping the current database moves the session to master and FORCE ends other
            // connections; SQL Server refuses to drop a database in use.
            if (!create && PgName(db) == name) SwitchDb("master", w);
            Admin(create ? $"CREATE DATABASE \"{name}\"" : $"DROP DATABASE \"{name}\" WITH (FORCE)");
            w.Done(1, 0, done, more: true);
            return;
        }
        string text = stmt.Contains("sysdatabases", StringComparison.OrdinalIgnoreCase)
            ? "SELECT datname::text AS database_name, oid::int AS dbid, now()::timestamp AS create_date FROM pg_database WHERE NOT datistemplate AND (datname = @Name OR @Name IS NULL) ORDER BY 1"
            : Translate(stmt);
        using var cmd = new NpgsqlCommand(text, pg, tx);
        foreach (Match pm in Regex.Matches(text, @"@(\w+)"))
        {
            if (ps.TryGetValue(pm.Groups[1].Value, out var p) && !cmd.Parameters.Contains(pm.Groups[1].Value))
                cmd.Parameters.Add(p.ToNpgsql(pm.Groups[1].Value));
        }
        using var reader = cmd.ExecuteReader();
        if (reader.FieldCount > 0)
        {
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            var cols = Enumerable.Range(0, reader.FieldCount).Select(i => Column.For(reader.GetName(i), reader.GetFieldType(i), rows.Select(r => r[i]))).ToList();
            w.ColMetadata(cols, Collation);
            foreach (var row in rows)
            {
                w.B(0xD1);
                for (int i = 0; i < cols.Count; i++) w.Value(cols[i], row[i]);
            }
            w.Done(0x11, rows.Count, done, more: true);
        }
        else
        {
            int n = reader.RecordsAffected;
            w.Done(n >= 0 ? 0x11 : 1, Math.Max(n, 0), done, more: true);
        }
    }
}

class Column
{
    public string Name;
    public byte Type;
    public int Size, Scale;

    public static Column For(string name, Type t, IEnumerable<object> values)
    {
        var c = new Column { Name = name };
        if (t == typeof(short)) { c.Type = 0x26; c.Size = 2; }
        else if (t == typeof(int)) { c.Type = 0x26; c.Size = 4; }
        else if (t == typeof(long) || t == typeof(uint)) { c.Type = 0x26; c.Size = 8; }
        else if (t == typeof(bool)) { c.Type = 0x68; c.Size = 1; }
        else if (t == typeof(double)) { c.Type = 0x6D; c.Size = 8; }
        else if (t == typeof(float)) { c.Type = 0x6D; c.Size = 4; }
        else if (t == typeof(DateTime)) { c.Type = 0x6F; c.Size = 8; }
        else if (t == typeof(decimal))
        {
            c.Type = 0x6A; c.Size = 17;
            // The scale is the largest among the values sent and ColMetadata always gives
            // precision 38; SQL Server reports the column's declared precision and scale.
            c.Scale = values.OfType<decimal>().Select(v => (int)((decimal.GetBits(v)[3] >> 16) & 0xFF)).DefaultIfEmpty(0).Max();
        }
        else { c.Type = 0xE7; c.Size = 8000; }
        return c;
    }
}

class Param
{
    public string Name;
    public object Value;
    public NpgsqlDbType? Type;

    public NpgsqlParameter ToNpgsql(string name)
    {
        var p = new NpgsqlParameter { ParameterName = name, Value = Value ?? DBNull.Value };
        // A null sent as a string has no real type: PostgreSQL infers it from where it is used.
        if (Type != null && !(Value == null && Type == NpgsqlDbType.Text)) p.NpgsqlDbType = Type.Value;
        return p;
    }
}

class TdsReader
{
    readonly byte[] d;
    public int Pos;
    public TdsReader(byte[] data, int pos) { d = data; Pos = pos; }
    public byte B() => d[Pos++];
    public int U16() { int v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public string Str(int chars) { var s = Encoding.Unicode.GetString(d, Pos, chars * 2); Pos += chars * 2; return s; }
    byte[] Bytes(int n) { var b = d.Skip(Pos).Take(n).ToArray(); Pos += n; return b; }

    public Param Param()
    {
        var p = new Param { Name = Str(B()) };
        B();
        byte type = B();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x6E:
            {
                B();
                int len = B();
                if (len == 0) { p.Type = type == 0x6F ? NpgsqlDbType.Timestamp : NpgsqlDbType.Integer; return p; }
                var b = Bytes(len);
                (p.Value, p.Type) = type switch
                {
                    0x26 => len switch
                    {
                        1 => ((object)(short)b[0], NpgsqlDbType.Smallint),
                        2 => (BitConverter.ToInt16(b), NpgsqlDbType.Smallint),
                        4 => (BitConverter.ToInt32(b), NpgsqlDbType.Integer),
                        _ => (BitConverter.ToInt64(b), NpgsqlDbType.Bigint)
                    },
                    0x68 => (b[0] != 0, NpgsqlDbType.Boolean),
                    0x6D => len == 4 ? ((object)(double)BitConverter.ToSingle(b), NpgsqlDbType.Double) : (BitConverter.ToDouble(b), NpgsqlDbType.Double),
                    0x6E => (len == 4 ? BitConverter.ToInt32(b) / 10000m : ((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m, NpgsqlDbType.Numeric),
                    _ => (new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10.0 / 3), NpgsqlDbType.Timestamp)
                };
                return p;
            }
            case 0x6A: case 0x6C:
            {
                B(); B(); int scale = B();
                int len = B();
                p.Type = NpgsqlDbType.Numeric;
                if (len == 0) return p;
                int sign = B();
                var mag = new BigInteger(Bytes(len - 1).Concat(new byte[] { 0 }).ToArray());
                decimal v = (decimal)mag;
                for (int i = 0; i < scale; i++) v /= 10;
                p.Value = sign == 1 ? v : -v;
                return p;
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:
            {
                int max = U16();
                Bytes(5);
                p.Type = NpgsqlDbType.Text;
                var enc = type == 0xE7 || type == 0xEF ? Encoding.Unicode : Encoding.Latin1;
                if (max == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(d, Pos); Pos += 8;
                    if (total == ulong.MaxValue) return p;
                    var all = new MemoryStream();
                    while (true)
                    {
                        int chunk = BitConverter.ToInt32(d, Pos); Pos += 4;
                        if (chunk == 0) break;
                        all.Write(Bytes(chunk));
                    }
                    p.Value = enc.GetString(all.ToArray());
                }
                else
                {
                    int len = U16();
                    if (len != 0xFFFF) p.Value = enc.GetString(Bytes(len));
                }
                return p;
            }
            default:
                throw new NotSupportedException("TDS parameter type 0x" + type.ToString("X2"));
        }
    }
}

class TdsWriter
{
    readonly MemoryStream m = new MemoryStream();
    public int Length => (int)m.Length;
    public byte[] ToArray() => m.ToArray();
    public void B(byte b) => m.WriteByte(b);
    public void Raw(byte[] b) => m.Write(b);
    public void U16(int v) => Raw(BitConverter.GetBytes((ushort)v));
    public void I32(int v) => Raw(BitConverter.GetBytes(v));
    public void BVarChar(string s) { B((byte)s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(int type, string now, string old)
    {
        B(0xE3); U16(3 + 2 * now.Length + 2 * old.Length); B((byte)type); BVarChar(now); BVarChar(old);
    }

    public void EnvChangeBytes(int type, byte[] now, byte[] old)
    {
        B(0xE3); U16(3 + now.Length + old.Length); B((byte)type);
        B((byte)now.Length); Raw(now); B((byte)old.Length); Raw(old);
    }

    public void Done(int status, long rows, int token = 0xFD, bool more = false)
    {
        B((byte)token); U16(status | (more ? 1 : 0)); U16(0); Raw(BitConverter.GetBytes(rows));
    }

    public void Error(string msg, int number = 50000, byte cls = 16)
    {
        if (msg.Length > 2000) msg = msg.Substring(0, 2000);
        var e = new TdsWriter();
        e.I32(number); e.B(1); e.B(cls); e.USVarChar(msg); e.BVarChar("stand-in"); e.BVarChar(""); e.I32(1);
        B(0xAA); U16(e.Length); Raw(e.ToArray());
    }

    public void ColMetadata(List<Column> cols, byte[] collation)
    {
        B(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            // Every column is flagged nullable; SQL Server reports each column's real nullability.
            I32(0); U16(1); B(c.Type);
            if (c.Type == 0xE7) { U16(c.Size); Raw(collation); }
            else if (c.Type == 0x6A) { B(17); B(38); B((byte)c.Scale); }
            else B((byte)c.Size);
            BVarChar(c.Name);
        }
    }

    public void Value(Column c, object v)
    {
        bool isNull = v == null || v is DBNull;
        if (c.Type == 0xE7)
        {
            if (isNull) { U16(0xFFFF); return; }
            var b = Encoding.Unicode.GetBytes(v is DateTime dt ? dt.ToString("s") : Convert.ToString(v, CultureInfo.InvariantCulture));
            // Strings are cut at 8000 bytes, 4000 UTF-16 units; SQL Server would send a longer
            // column as nvarchar(max), whole.
            U16(Math.Min(b.Length, 8000)); m.Write(b, 0, Math.Min(b.Length, 8000));
            return;
        }
        if (isNull) { B(0); return; }
        switch (c.Type)
        {
            case 0x26:
                B((byte)c.Size);
                if (c.Size == 2) Raw(BitConverter.GetBytes(Convert.ToInt16(v)));
                else if (c.Size == 4) I32(Convert.ToInt32(v));
                else Raw(BitConverter.GetBytes(Convert.ToInt64(v)));
                break;
            case 0x68: B(1); B((byte)((bool)v ? 1 : 0)); break;
            case 0x6D:
                B((byte)c.Size);
                if (c.Size == 4) Raw(BitConverter.GetBytes((float)v)); else Raw(BitConverter.GetBytes((double)v));
                break;
            case 0x6F:
            {
                var t = (DateTime)v;
                var day = new DateTime(1900, 1, 1);
                int days = (int)(t.Date - day).TotalDays;
                long ticks = (long)Math.Round((t - t.Date).TotalMilliseconds * 0.3);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                B(8); I32(days); Raw(BitConverter.GetBytes((uint)ticks));
                break;
            }
            case 0x6A:
            {
                var d = (decimal)v;
                var digits = BigInteger.Parse(Math.Abs(d).ToString("F" + c.Scale, CultureInfo.InvariantCulture).Replace(".", ""));
                var mag = digits.ToByteArray();
                B(17); B((byte)(d < 0 ? 0 : 1));
                var buf = new byte[16];
                Array.Copy(mag, buf, Math.Min(16, mag.Length));
                Raw(buf);
                break;
            }
        }
    }
}
