// Stand-in for Microsoft SQL Server: listens on 127.0.0.1:1433, speaks the part of TDS that SqlClient
// uses (PRELOGIN, LOGIN7, SQL batch, RPC of a named procedure and of sp_executesql, attention) and hands
// every request on to PostgreSQL through Npgsql. A SQL batch runs as it is; a procedure call runs as
// SELECT * FROM name(param => value, ...); results come back as COLMETADATA/ROW/DONE tokens and a
// PostgreSQL error as an ERROR token, so SqlClient throws SqlException.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
var pg = Environment.GetEnvironmentVariable("PG_CONNECTION")
         ?? "Host=127.0.0.1;Port=5432;Username=oa;Password=oa;Database=oa";
int port = int.Parse(Environment.GetEnvironmentVariable("TDS_PORT") ?? "1433");
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}");
while (true)
{
    var client = await listener.AcceptTcpClientAsync();
    _ = Task.Run(() => new TdsSession(client, pg).Run());
}

class TdsSession
{
    static readonly Encoding Gbk = Encoding.GetEncoding(936);
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    readonly TcpClient client;
    readonly NetworkStream net;
    readonly string pgConn;
    NpgsqlConnection db;
    int packetSize = 4096;

    public TdsSession(TcpClient c, string pg) { client = c; net = c.GetStream(); pgConn = pg; }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                if (data == null) break;
                switch (type)
                {
                    case 0x12: Send(0x04, PreLoginReply()); break;
                    // Any LOGIN7 is accepted, because its user name and password are never read,
                    // whereas SQL Server checks the credentials and can refuse the login.
                    case 0x10: Send(0x04, LoginReply(data)); break;
                    case 0x01: Send(0x04, Execute(SqlBatch(data))); break;
                    case 0x03: Send(0x04, Execute(Rpc(data))); break;
                    // The attention gets an immediate DONE with the attention bit and nothing is
                    // cancelled, because each request already ran to completion before the next
                    // message was read; SQL Server instead stops the batch that is running.
                    case 0x06: { var w = new TokenWriter(); w.Done(0xFD, 0x20, 0, 0); Send(0x04, w.ToArray()); break; }
                    default:
                        { var w = new TokenWriter(); w.Error("unsupported request " + type); w.Done(0xFD, 0x02, 0, 0); Send(0x04, w.ToArray()); break; }
                }
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally { db?.Dispose(); client.Close(); }
    }

    (byte, byte[]) ReadMessage()
    {
        var ms = new MemoryStream();
        byte type = 0;
        while (true)
        {
            var head = new byte[8];
            if (!ReadFull(head)) return (0, null);
            type = head[0];
            int len = (head[2] << 8) | head[3];
            var body = new byte[len - 8];
            if (!ReadFull(body)) return (0, null);
            ms.Write(body);
            if ((head[1] & 0x01) != 0) return (type, ms.ToArray());
        }
    }

    bool ReadFull(byte[] buf)
    {
        int off = 0;
        while (off < buf.Length)
        {
            int n = net.Read(buf, off, buf.Length - off);
            if (n <= 0) return false;
            off += n;
        }
        return true;
    }

    void Send(byte type, byte[] payload)
    {
        int max = packetSize - 8, off = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, payload.Length - off);
            var pkt = new byte[n + 8];
            pkt[0] = type;
            pkt[1] = (byte)(off + n >= payload.Length ? 1 : 0);
            pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
            pkt[6] = id++;
            Array.Copy(payload, off, pkt, 8, n);
            net.Write(pkt);
            off += n;
        } while (off < payload.Length);
    }

    /// <summary>
    /// With this ENCRYPTION answer the whole session stays plain TCP, whereas SQL Server can
    /// negotiate TLS at this step.
    /// </summary>
    static byte[] PreLoginReply()
    {
        // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS, terminator
        var opts = new (byte, byte[])[] {
            (0, new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }),
            (3, new byte[0]), (4, new byte[] { 0 }) };
        var ms = new MemoryStream();
        int off = opts.Length * 5 + 1;
        foreach (var (tok, val) in opts)
        {
            ms.WriteByte(tok); ms.WriteByte((byte)(off >> 8)); ms.WriteByte((byte)off);
            ms.WriteByte((byte)(val.Length >> 8)); ms.WriteByte((byte)val.Length);
            off += val.Length;
        }
        ms.WriteByte(0xFF);
        foreach (var (_, val) in opts) ms.Write(val);
        return ms.ToArray();
    }

    byte[] LoginReply(byte[] login)
    {
        int asked = BitConverter.ToInt32(login, 8);
        if (asked >= 512 && asked <= 32767) packetSize = asked;
        var w = new TokenWriter();
        // The database is always reported as master, whatever database the login asked for, unlike
        // SQL Server, which switches to the requested one.
        w.EnvChange(1, Encoding.Unicode.GetBytes("oa"), Encoding.Unicode.GetBytes("master"), 2);
        w.EnvChangeBytes(7, Collation);
        w.EnvChange(4, Encoding.Unicode.GetBytes(packetSize.ToString()), Encoding.Unicode.GetBytes("4096"), 4);
        var name = Encoding.Unicode.GetBytes("SQL Server stand-in");
        w.Byte(0xAD); w.UShort(1 + 4 + 1 + name.Length + 4);
        w.Byte(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 });
        w.Byte((byte)(name.Length / 2)); w.Bytes(name);
        w.Bytes(new byte[] { 11, 0, 0x0B, 0xB8 });
        w.Done(0xFD, 0, 0, 0);
        return w.ToArray();
    }

    static int SkipHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

    Request SqlBatch(byte[] d)
    {
        int off = SkipHeaders(d);
        return new Request { Sql = Encoding.Unicode.GetString(d, off, d.Length - off) };
    }

    Request Rpc(byte[] d)
    {
        var r = new Reader(d) { Pos = SkipHeaders(d) };
        int nameLen = r.UShort();
        string proc = null;
        int procId = 0;
        if (nameLen == 0xFFFF) procId = r.UShort(); else proc = r.UStr(nameLen);
        r.UShort(); // option flags
        var ps = new List<(string, object, NpgsqlDbType?)>();
        while (r.Pos < d.Length && d[r.Pos] != 0xFF && d[r.Pos] != 0xFE)
        {
            string pname = r.UStr(r.Byte());
            // The status flags are skipped, so an output parameter is sent as a plain input and
            // its value never comes back; SQL Server returns such values in RETURNVALUE tokens.
            r.Byte(); // status flags
            var (val, t) = r.Value();
            ps.Add((pname, val, t));
        }
        var req = new Request();
        if (proc == null && procId == 10)
        {
            // sp_executesql: statement, declaration of the parameters, then the parameters
            req.Sql = (string)ps[0].Item2;
            foreach (var p in ps.Skip(2)) req.Params.Add(MakeParam(p.Item1, p.Item2, p.Item3));
            return req;
        }
        if (proc == null) throw new NotSupportedException("RPC procedure id " + procId);
        req.IsProc = true;
        var args = new List<string>();
        foreach (var p in ps)
        {
            string n = p.Item1.TrimStart('@');
            args.Add(n + " => @" + n);
            req.Params.Add(MakeParam(n, p.Item2, p.Item3));
        }
        req.Sql = "SELECT * FROM " + proc + "(" + string.Join(", ", args) + ")";
        return req;
    }

    static NpgsqlParameter MakeParam(string name, object val, NpgsqlDbType? t)
    {
        var p = new NpgsqlParameter(name.TrimStart('@'), val ?? DBNull.Value);
        if (t.HasValue) p.NpgsqlDbType = t.Value;
        return p;
    }

    byte[] Execute(Request req)
    {
        var w = new TokenWriter();
        byte inner = req.IsProc ? (byte)0xFF : (byte)0xFD;
        try
        {
            if (db == null) { db = new NpgsqlConnection(pgConn); db.Open(); }
            using var cmd = new NpgsqlCommand(req.Sql, db);
            cmd.Parameters.AddRange(req.Params.ToArray());
            using var rd = cmd.ExecuteReader();
            bool any = false;
            do
            {
                if (rd.FieldCount == 0 || (rd.FieldCount == 1 && rd.GetDataTypeName(0) == "void")) continue;
                any = true;
                long rows = 0;
                var kinds = w.ColMetadata(rd);
                while (rd.Read()) { w.Row(rd, kinds); rows++; }
                w.Done(inner, 0x11, 0xC1, rows);
            } while (rd.NextResult());
            rd.Close();
            if (!any && rd.RecordsAffected >= 0 && !req.IsProc) w.Done(0xFD, 0x10, 0xC3, rd.RecordsAffected);
            // The return status is always 0, not the value the procedure returned as on SQL
            // Server.
            if (req.IsProc) { w.Byte(0x79); w.Int(0); w.Done(0xFE, 0, 0xE0, 0); }
            else if (any || rd.RecordsAffected < 0) w.Done(0xFD, 0, 0, 0);
        }
        catch (Exception e) when (e is PostgresException || e is NpgsqlException || e is InvalidCastException || e is NotSupportedException)
        {
            Console.Error.WriteLine(e.Message + "\n  " + req.Sql);
            if (db != null && db.State != System.Data.ConnectionState.Open) { db.Dispose(); db = null; }
            w = new TokenWriter();
            w.Error(e.Message);
            w.Done(req.IsProc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
        }
        return w.ToArray();
    }

    class Request
    {
        public string Sql;
        public bool IsProc;
        public List<NpgsqlParameter> Params = new();
    }

    class Reader
    {
        readonly byte[] d;
        public int Pos;
        public Reader(byte[] data) { d = data; }
        public byte Byte() => d[Pos++];
        public int UShort() { int v = d[Pos] | (d[Pos + 1] << 8); Pos += 2; return v; }
        public int Int() { int v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
        public byte[] Take(int n) { var b = d.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
        public string UStr(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

        byte[] Plp()
        {
            ulong total = BitConverter.ToUInt64(d, Pos); Pos += 8;
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n = Int(); n != 0; n = Int()) ms.Write(Take(n));
            return ms.ToArray();
        }

        // one parameter's TYPE_INFO and value
        public (object, NpgsqlDbType?) Value()
        {
            byte t = Byte();
            switch (t)
            {
                case 0x26: // INTN
                    {
                        Byte(); int n = Byte();
                        return n switch
                        {
                            0 => (null, NpgsqlDbType.Integer),
                            1 => (Byte(), NpgsqlDbType.Smallint),
                            2 => ((short)UShort(), NpgsqlDbType.Smallint),
                            4 => (Int(), NpgsqlDbType.Integer),
                            _ => (BitConverter.ToInt64(Take(8)), NpgsqlDbType.Bigint)
                        };
                    }
                case 0x68: { Byte(); int n = Byte(); return (n == 0 ? null : Byte() != 0, NpgsqlDbType.Boolean); }
                case 0x6D: // FLTN
                    {
                        Byte(); int n = Byte();
                        if (n == 0) return (null, NpgsqlDbType.Double);
                        return n == 4 ? (BitConverter.ToSingle(Take(4)), NpgsqlDbType.Real) : (BitConverter.ToDouble(Take(8)), NpgsqlDbType.Double);
                    }
                case 0x6E: // MONEYN
                    {
                        Byte(); int n = Byte();
                        if (n == 0) return (null, NpgsqlDbType.Numeric);
                        long v = n == 4 ? Int() : ((long)(uint)BitConverter.ToInt32(Take(4)) << 32 | (uint)Int());
                        return (v / 10000m, NpgsqlDbType.Numeric);
                    }
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                    {
                        Byte(); Byte(); int scale = Byte(); int n = Byte();
                        if (n == 0) return (null, NpgsqlDbType.Numeric);
                        bool pos = Byte() == 1;
                        var mag = new System.Numerics.BigInteger(Take(n - 1), true);
                        var v = (decimal)mag / (decimal)Math.Pow(10, scale);
                        return (pos ? v : -v, NpgsqlDbType.Numeric);
                    }
                case 0x6F: // DATETIMN
                    {
                        Byte(); int n = Byte();
                        if (n == 0) return (null, NpgsqlDbType.Timestamp);
                        var day = new DateTime(1900, 1, 1);
                        if (n == 4) { int days = UShort(); int mins = UShort(); return (day.AddDays(days).AddMinutes(mins), NpgsqlDbType.Timestamp); }
                        int dd = Int(); uint ticks = (uint)Int();
                        return (day.AddDays(dd).AddMilliseconds(Math.Round(ticks * 10 / 3.0)), NpgsqlDbType.Timestamp);
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: // (N)VARCHAR, (N)CHAR
                    {
                        int max = UShort(); Take(5);
                        byte[] raw;
                        if (max == 0xFFFF) raw = Plp();
                        else { int n = UShort(); raw = n == 0xFFFF ? null : Take(n); }
                        bool wide = t == 0xE7 || t == 0xEF;
                        return (raw == null ? null : (wide ? Encoding.Unicode : Gbk).GetString(raw), NpgsqlDbType.Text);
                    }
                case 0x23: case 0x63: // TEXT, NTEXT
                    {
                        Int(); Take(5);
                        int n = Int();
                        if (n == -1) return (null, NpgsqlDbType.Text);
                        return ((t == 0x63 ? Encoding.Unicode : Gbk).GetString(Take(n)), NpgsqlDbType.Text);
                    }
                case 0xA5: case 0xAD: // VARBINARY, BINARY
                    {
                        int max = UShort();
                        if (max == 0xFFFF) return (Plp(), NpgsqlDbType.Bytea);
                        int n = UShort();
                        return (n == 0xFFFF ? null : Take(n), NpgsqlDbType.Bytea);
                    }
                case 0x22: // IMAGE
                    {
                        Int(); int n = Int();
                        return (n == -1 ? null : Take(n), NpgsqlDbType.Bytea);
                    }
                default:
                    throw new NotSupportedException("parameter type 0x" + t.ToString("X2"));
            }
        }
    }

    class TokenWriter
    {
        readonly MemoryStream ms = new();
        public byte[] ToArray() => ms.ToArray();
        public void Byte(byte b) => ms.WriteByte(b);
        public void Bytes(byte[] b) => ms.Write(b);
        public void UShort(int v) { ms.WriteByte((byte)v); ms.WriteByte((byte)(v >> 8)); }
        public void Int(int v) => ms.Write(BitConverter.GetBytes(v));
        public void Long(long v) => ms.Write(BitConverter.GetBytes(v));
        void BStr(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        void UsStr(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, byte[] nv, byte[] old, int _)
        {
            Byte(0xE3); UShort(1 + 1 + nv.Length + 1 + old.Length);
            Byte(type); Byte((byte)(nv.Length / 2)); Bytes(nv); Byte((byte)(old.Length / 2)); Bytes(old);
        }

        public void EnvChangeBytes(byte type, byte[] nv)
        {
            Byte(0xE3); UShort(1 + 1 + nv.Length + 1); Byte(type); Byte((byte)nv.Length); Bytes(nv); Byte(0);
        }

        public void Done(byte token, int status, int cmd, long rows)
        {
            Byte(token); UShort(status); UShort(cmd); Long(rows);
        }

        public void Error(string msg)
        {
            var server = "stand-in";
            Byte(0xAA);
            UShort(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            // Every error carries number 50000, state 1 and class 16, so SqlException.Number is
            // 50000 for each PostgreSQL failure instead of the specific number SQL Server would
            // report.
            Int(50000); Byte(1); Byte(16); UsStr(msg); BStr(server); BStr(""); Int(1);
        }

        // column kinds: i=int, b=bool, f=float, m=decimal, d=datetime, s=text, x=bytes
        public char[] ColMetadata(NpgsqlDataReader rd)
        {
            var kinds = new char[rd.FieldCount];
            Byte(0x81); UShort(rd.FieldCount);
            for (int i = 0; i < rd.FieldCount; i++)
            {
                // Decimal columns are always declared with precision 38 and scale 4, and Row
                // rounds their values to four places; any type not matched below becomes
                // nvarchar(max). SQL Server reports each column's own type, precision and scale.
                var t = rd.GetFieldType(i);
                Int(0); UShort(0x09); // user type; flags: nullable, updatable unknown
                if (t == typeof(int) || t == typeof(short) || t == typeof(long))
                { kinds[i] = 'i'; Byte(0x26); Byte((byte)(t == typeof(long) ? 8 : t == typeof(short) ? 2 : 4)); }
                else if (t == typeof(bool)) { kinds[i] = 'b'; Byte(0x68); Byte(1); }
                else if (t == typeof(double) || t == typeof(float)) { kinds[i] = 'f'; Byte(0x6D); Byte(8); }
                else if (t == typeof(decimal)) { kinds[i] = 'm'; Byte(0x6A); Byte(17); Byte(38); Byte(4); }
                else if (t == typeof(DateTime) || t == typeof(DateTimeOffset)) { kinds[i] = 'd'; Byte(0x6F); Byte(8); }
                else if (t == typeof(byte[])) { kinds[i] = 'x'; Byte(0xA5); UShort(0xFFFF); }
                else { kinds[i] = 's'; Byte(0xE7); UShort(0xFFFF); Bytes(Collation); }
                BStr(rd.GetName(i));
            }
            return kinds;
        }

        void Plp(byte[] b)
        {
            Long(b.Length);
            if (b.Length > 0) { Int(b.Length); Bytes(b); }
            Int(0);
        }

        public void Row(NpgsqlDataReader rd, char[] kinds)
        {
            Byte(0xD1);
            for (int i = 0; i < kinds.Length; i++)
            {
                bool nul = rd.IsDBNull(i);
                switch (kinds[i])
                {
                    case 'i':
                        if (nul) { Byte(0); break; }
                        var t = rd.GetFieldType(i);
                        if (t == typeof(long)) { Byte(8); Long(rd.GetInt64(i)); }
                        else if (t == typeof(short)) { Byte(2); UShort(rd.GetInt16(i)); }
                        else { Byte(4); Int(rd.GetInt32(i)); }
                        break;
                    case 'b': if (nul) Byte(0); else { Byte(1); Byte((byte)(rd.GetBoolean(i) ? 1 : 0)); } break;
                    case 'f': if (nul) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(rd.GetValue(i)))); } break;
                    case 'm':
                        if (nul) { Byte(0); break; }
                        {
                            decimal v = Math.Round(rd.GetDecimal(i), 4);
                            var mag = new System.Numerics.BigInteger(Math.Abs(v) * 10000m);
                            var bytes = new byte[16];
                            mag.TryWriteBytes(bytes, out _, true);
                            Byte(17); Byte((byte)(v >= 0 ? 1 : 0)); Bytes(bytes);
                        }
                        break;
                    case 'd':
                        if (nul) { Byte(0); break; }
                        {
                            var v = rd.GetValue(i) is DateTimeOffset o ? o.LocalDateTime : rd.GetDateTime(i);
                            var day = new DateTime(1900, 1, 1);
                            Byte(8); Int((int)(v.Date - day).TotalDays);
                            Int((int)Math.Round((v - v.Date).TotalMilliseconds * 0.3));
                        }
                        break;
                    case 'x': if (nul) Long(-1); else Plp((byte[])rd.GetValue(i)); break;
                    default:
                        if (nul) Long(-1); else Plp(Encoding.Unicode.GetBytes(Convert.ToString(rd.GetValue(i), System.Globalization.CultureInfo.InvariantCulture)));
                        break;
                }
            }
        }
    }
}
