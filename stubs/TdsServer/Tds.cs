// Stand-in for SQL Server (not the real product): one client connection speaking TDS 7.4 as
// System.Data.SqlClient uses it (pre-login without encryption, login, SQL batches, RPC
// sp_executesql) over one PostgreSQL connection. Every result comes from PostgreSQL.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Net.Sockets;
using System.Text;
using Npgsql;
using NpgsqlTypes;

namespace TdsServer;

class Session : IDisposable
{
    static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };  // Chinese_PRC_CI_AS (LCID 0x0804)
    static readonly DateTime Epoch = new(1900, 1, 1);
    const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;

    readonly TcpClient client;
    readonly Stream stream;
    readonly NpgsqlConnection pg;
    readonly Translator translator;
    int packetSize = 4096;
    string lastIdentity = "NULL";

    public Session(TcpClient client)
    {
        this.client = client;
        stream = client?.GetStream();
        pg = new NpgsqlConnection(Program.PgConnection);
        pg.Open();
        translator = new Translator(t => Program.Identity(pg, t), () => lastIdentity);
    }

    public void Dispose()
    {
        pg.Dispose();
        client?.Dispose();
    }

    // ------------------------------------------------------------------ packets

    async Task<(byte type, byte[] data, bool reset)> Receive()
    {
        var header = new byte[8];
        var body = new MemoryStream();
        byte type;
        bool reset = false;
        while (true)
        {
            await stream.ReadExactlyAsync(header);
            type = header[0];
            reset |= (header[1] & 0x18) != 0;
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            var payload = new byte[length - 8];
            await stream.ReadExactlyAsync(payload);
            body.Write(payload);
            if ((header[1] & 0x01) != 0) break;
        }
        return (type, body.ToArray(), reset);
    }

    async Task Send(byte type, byte[] data)
    {
        int max = packetSize - 8, offset = 0;
        byte id = 1;
        do
        {
            int n = Math.Min(max, data.Length - offset);
            var packet = new byte[n + 8];
            packet[0] = type;
            packet[1] = (byte)(offset + n >= data.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(n + 8));
            // The SPID field here holds the same fixed value for every connection, whereas SQL
            // Server puts each session's own id there.
            packet[5] = 0x33;
            packet[6] = id++;
            Array.Copy(data, offset, packet, 8, n);
            await stream.WriteAsync(packet);
            offset += n;
        } while (offset < data.Length);
        await stream.FlushAsync();
    }

    public async Task Run()
    {
        while (true)
        {
            var (type, data, reset) = await Receive();
            if (reset) lastIdentity = "NULL";
            var w = new Writer();
            switch (type)
            {
                case 0x12: await Send(0x04, PreLogin()); continue;
                case 0x10: Login(data, w); break;
                case 0x01:
                    {
                        int skip = (int)BinaryPrimitives.ReadUInt32LittleEndian(data);
                        await Execute(Encoding.Unicode.GetString(data, skip, data.Length - skip), new(), false, w);
                        break;
                    }
                case 0x03: await Rpc(data, w); break;
                case 0x06: w.Done(TokenDone, 0x20, 0, 0); break;
                default:
                    w.Error(50000, "Request type " + type + " is not supported by the stand-in.");
                    w.Done(TokenDone, 0x02, 0, 0);
                    break;
            }
            await Send(0x04, w.ToArray());
        }
    }

    static byte[] PreLogin()
    {
        // options: version, encryption (2 = not supported), instance, thread id, MARS; then their data
        var w = new Writer();
        byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            w.Byte((byte)i);
            w.UShortBE((ushort)offset);
            w.UShortBE((ushort)values[i].Length);
            offset += values[i].Length;
        }
        w.Byte(0xFF);
        foreach (var v in values) w.Bytes(v);
        return w.ToArray();
    }

    void Login(byte[] data, Writer w)
    {
        // Only the packet size is read from the login, so user name and password are never checked
        // and the requested database is ignored. SQL Server authenticates the login, refuses a
        // failed one with error 18456, and reports the database the client asked for, not a fixed
        // name.
        int size = (int)BinaryPrimitives.ReadUInt32LittleEndian(data.AsSpan(8));
        if (size >= 512 && size <= 32767) packetSize = size;
        w.EnvChange(1, "WebOA", "master");
        w.Byte(0xE3);
        w.UShort(1 + 1 + Collation.Length + 1);
        w.Byte(7);
        w.Byte((byte)Collation.Length);
        w.Bytes(Collation);
        w.Byte(0);
        var ack = new Writer();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.BVarChar("Microsoft SQL Server");
        ack.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
        var body = ack.ToArray();
        w.Byte(0xAD);
        w.UShort(body.Length);
        w.Bytes(body);
        w.EnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
        w.Done(TokenDone, 0, 0, 0);
    }

    // ------------------------------------------------------------------ RPC

    async Task Rpc(byte[] data, Writer w)
    {
        var r = new Reader(data);
        r.Skip((int)BinaryPrimitives.ReadUInt32LittleEndian(data));
        int nameLength = r.UShort();
        string proc = nameLength == 0xFFFF ? (r.UShort() == 10 ? "sp_executesql" : "?") : r.Chars(nameLength);
        r.UShort();
        var values = new List<(string name, object value)>();
        while (r.More && r.Peek != 0xFF && r.Peek != 0x80)
        {
            string name = r.Chars(r.Byte());
            r.Byte();
            values.Add((name, r.Value()));
        }
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
        {
            // Only sp_executesql is run. SQL Server executes any stored procedure, including the
            // other procedures that can be named by id, such as sp_prepare.
            w.Error(2812, "Could not find stored procedure '" + proc + "'.");
            w.Done(TokenDoneProc, 0x02, 0, 0);
            return;
        }
        var parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        // The parameter declaration string in the second value is skipped, and output parameters
        // never come back. SQL Server converts each value to its declared type and returns output
        // parameters in RETURNVALUE tokens.
        foreach (var (name, value) in values.Skip(2)) parameters[name] = value;
        await Execute(values[0].value as string ?? "", parameters, true, w);
    }

    // ------------------------------------------------------------------ execution

    /// <summary>Runs a script batch without a client (the load at start); returns the error or null.</summary>
    public async Task<string> RunScript(string batch)
    {
        var w = new Writer();
        return await Execute(batch, new(), false, w);
    }

    async Task<string> Execute(string batch, Dictionary<string, object> parameters, bool rpc, Writer w)
    {
        byte done = rpc ? TokenDoneInProc : TokenDone;
        string failure = null;
        try
        {
            foreach (var text in Translator.Split(batch))
            {
                var st = translator.Translate(text);
                if (st.Sql == null) continue;
                await using var cmd = new NpgsqlCommand(st.Sql, pg);
                foreach (var name in st.Params)
                {
                    if (!parameters.TryGetValue(name, out var value))
                        throw new TdsError(137, "Must declare the scalar variable \"" + name + "\".");
                    cmd.Parameters.Add(Parameter(value));
                }
                await Run(cmd, st, done, w);
                if (st.Created.Count > 0) Program.Remember(pg, st.Created);
            }
        }
        catch (PostgresException e)
        {
            failure = e.MessageText;
            Console.Error.WriteLine("error: " + e.MessageText + "\n  in: " + batch);
            w.Error(ErrorNumber(e.SqlState), e.MessageText);
        }
        catch (TdsError e)
        {
            failure = e.Message;
            w.Error(e.Number, e.Message);
        }
        if (rpc)
        {
            w.Byte(0x79);
            w.Int(failure == null ? 0 : -6);
            w.Done(TokenDoneProc, (ushort)(failure == null ? 0 : 0x02), 0, 0);
        }
        else w.Done(TokenDone, (ushort)(failure == null ? 0 : 0x02), 0, 0);
        return failure;
    }

    async Task Run(NpgsqlCommand cmd, Statement st, byte done, Writer w)
    {
        try
        {
            await Rows(cmd, st, done, w);
        }
        catch (PostgresException e) when (e.SqlState == "42P18" || e.SqlState == "42725")
        {
            // a parameter PostgreSQL could not type from its use: send the text ones as text
            foreach (NpgsqlParameter p in cmd.Parameters)
                if (p.NpgsqlDbType == NpgsqlDbType.Unknown) p.NpgsqlDbType = NpgsqlDbType.Text;
            await Rows(cmd, st, done, w);
        }
    }

    async Task Rows(NpgsqlCommand cmd, Statement st, byte done, Writer w)
    {
        await using var reader = await cmd.ExecuteReaderAsync();
        if (st.IdentityTable != null)
        {
            long count = 0;
            while (await reader.ReadAsync())
            {
                count++;
                lastIdentity = Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture);
            }
            w.Done(done, 0x11, st.CurCmd, count);
            return;
        }
        if (reader.FieldCount == 0)
        {
            bool counted = st.CurCmd is 0xC3 or 0xC4 or 0xC5;
            w.Done(done, (ushort)(counted ? 0x11 : 0x01), st.CurCmd, counted ? Math.Max(0, reader.RecordsAffected) : 0);
            return;
        }
        var rows = new List<object[]>();
        while (await reader.ReadAsync())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        var columns = new List<Column>();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            string name = reader.GetName(i);
            name = st.Names.TryGetValue(name, out var n) ? n : Program.Names.TryGetValue(name, out n) ? n : name == "?column?" ? "" : name;
            columns.Add(new Column(name, reader.GetFieldType(i), rows.Select(r => r[i])));
        }
        w.Byte(0x81);
        w.UShort(columns.Count);
        foreach (var c in columns) c.Meta(w);
        foreach (var row in rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < columns.Count; i++) columns[i].Write(w, row[i]);
        }
        w.Done(done, 0x11, 0xC1, rows.Count);
    }

    static NpgsqlParameter Parameter(object value)
    {
        // values go as untyped text so PostgreSQL types them from their use, as T-SQL converts them
        return value switch
        {
            null => new NpgsqlParameter { Value = DBNull.Value, NpgsqlDbType = NpgsqlDbType.Unknown },
            _ when value == Reader.NullBinary => new NpgsqlParameter { Value = DBNull.Value, NpgsqlDbType = NpgsqlDbType.Bytea },
            byte[] bytes => new NpgsqlParameter { Value = bytes, NpgsqlDbType = NpgsqlDbType.Bytea },
            bool b => new NpgsqlParameter { Value = b ? "1" : "0", NpgsqlDbType = NpgsqlDbType.Unknown },
            DateTime d => new NpgsqlParameter { Value = d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture), NpgsqlDbType = NpgsqlDbType.Unknown },
            _ => new NpgsqlParameter { Value = Convert.ToString(value, CultureInfo.InvariantCulture), NpgsqlDbType = NpgsqlDbType.Unknown },
        };
    }

    static int ErrorNumber(string state) => state switch
    {
        "42P01" => 208,     // invalid object name
        "42703" => 207,     // invalid column name
        "42601" => 102,     // incorrect syntax
        "42883" => 195,     // not a recognized function
        "23505" => 2627,    // duplicate key
        "23502" => 515,     // cannot insert NULL
        "22P02" => 245,     // conversion failed
        "22001" => 8152,    // string or binary data would be truncated
        "22012" => 8134,    // divide by zero
        _ => 50000,
    };

    // ------------------------------------------------------------------ result columns

    class Column
    {
        readonly string name;
        readonly byte type, length, scale;

        public Column(string name, Type clr, IEnumerable<object> values)
        {
            this.name = name;
            // Date, datetimeoffset and timestamp columns all go out as datetime, while SQL Server
            // sends date, datetime2 and datetimeoffset columns as their own types.
            if (clr == typeof(int)) (type, length) = (0x26, 4);
            else if (clr == typeof(long)) (type, length) = (0x26, 8);
            else if (clr == typeof(short)) (type, length) = (0x26, 2);
            else if (clr == typeof(bool)) (type, length) = (0x68, 1);
            else if (clr == typeof(double) || clr == typeof(float)) (type, length) = (0x6D, 8);
            else if (clr == typeof(DateTime) || clr == typeof(DateTimeOffset) || clr == typeof(DateOnly)) (type, length) = (0x6F, 8);
            else if (clr == typeof(decimal))
            {
                (type, length) = (0x6C, 17);
                // Precision is always sent as 38, and the scale is the largest one in the returned
                // rows. SQL Server sends the column's declared precision and scale.
                scale = (byte)values.OfType<decimal>().Select(d => (int)d.Scale).DefaultIfEmpty(0).Max();
            }
            else if (clr == typeof(byte[])) type = 0xA5;
            else type = 0xE7;
        }

        public void Meta(Writer w)
        {
            w.Int(0);
            // Every column is marked nullable, while SQL Server reports each column's real
            // nullability.
            w.UShort(0x0001);
            w.Byte(type);
            if (type == 0xE7 || type == 0xA5)
            {
                w.UShort(0xFFFF);
                if (type == 0xE7) w.Bytes(Collation);
            }
            else
            {
                w.Byte(length);
                if (type == 0x6C) { w.Byte(38); w.Byte(scale); }
            }
            w.BVarChar(name);
        }

        public void Write(Writer w, object value)
        {
            if (value == null || value is DBNull)
            {
                if (type == 0xE7 || type == 0xA5) w.Long(-1);
                else w.Byte(0);
                return;
            }
            switch (type)
            {
                case 0x26:
                    w.Byte(length);
                    if (length == 4) w.Int(Convert.ToInt32(value));
                    else if (length == 8) w.Long(Convert.ToInt64(value));
                    else w.UShort((ushort)Convert.ToInt16(value));
                    break;
                case 0x68: w.Byte(1); w.Byte((byte)((bool)value ? 1 : 0)); break;
                case 0x6D: w.Byte(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(value))); break;
                case 0x6F:
                    {
                        var d = value switch { DateTimeOffset o => o.LocalDateTime, DateOnly o => o.ToDateTime(TimeOnly.MinValue), _ => (DateTime)value };
                        int days = (int)Math.Floor((d - Epoch).TotalDays);
                        long ticks = (long)Math.Round((d - Epoch.AddDays(days)).Ticks / (TimeSpan.TicksPerSecond / 300.0));
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.Byte(8); w.Int(days); w.Int((int)ticks);
                        break;
                    }
                case 0x6C:
                    {
                        var d = (decimal)value;
                        var units = new BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, scale));
                        w.Byte(17);
                        w.Byte((byte)(d < 0 ? 0 : 1));
                        var bytes = new byte[16];
                        units.TryWriteBytes(bytes, out _, isUnsigned: true);
                        w.Bytes(bytes);
                        break;
                    }
                default:
                    {
                        var bytes = value as byte[] ?? Encoding.Unicode.GetBytes(value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value.ToString());
                        w.Long(bytes.Length);
                        for (int o = 0; o < bytes.Length; o += 8000)
                        {
                            int n = Math.Min(8000, bytes.Length - o);
                            w.Int(n);
                            w.Bytes(bytes.AsSpan(o, n));
                        }
                        w.Int(0);
                        break;
                    }
            }
        }
    }
}

class TdsError : Exception
{
    public readonly int Number;
    public TdsError(int number, string message) : base(message) { Number = number; }
}

/// <summary>Little-endian token writer.</summary>
class Writer
{
    readonly MemoryStream ms = new();
    public byte[] ToArray() => ms.ToArray();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(ReadOnlySpan<byte> b) => ms.Write(b);
    public void UShort(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); ms.Write(b); }
    public void UShortBE(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16BigEndian(b, v); ms.Write(b); }
    public void Int(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); ms.Write(b); }
    public void Long(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); ms.Write(b); }
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void USVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string value, string old)
    {
        Byte(0xE3);
        UShort(3 + 2 * (value.Length + old.Length));
        Byte(type);
        BVarChar(value);
        BVarChar(old);
    }

    public void Done(byte token, ushort status, ushort curCmd, long count)
    {
        Byte(token);
        UShort(status);
        UShort(curCmd);
        Long(count);
    }

    public void Error(int number, string message)
    {
        var body = new Writer();
        body.Int(number);
        body.Byte(1);
        body.Byte(16);
        body.USVarChar(message);
        body.BVarChar("WebOA");
        body.BVarChar("");
        body.Int(1);
        var bytes = body.ToArray();
        Byte(0xAA);
        UShort(bytes.Length);
        Bytes(bytes);
    }
}

/// <summary>Reader of RPC parameters (TYPE_INFO and value).</summary>
class Reader
{
    readonly byte[] data;
    int pos;
    public Reader(byte[] data) { this.data = data; }
    public bool More => pos < data.Length;
    public byte Peek => data[pos];
    public void Skip(int n) => pos += n;
    public byte Byte() => data[pos++];
    public int UShort() { int v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(pos)); pos += 2; return v; }
    public int Int() { int v = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(pos)); pos += 4; return v; }
    public byte[] Take(int n) { var b = data.AsSpan(pos, n).ToArray(); pos += n; return b; }
    public string Chars(int n) => Encoding.Unicode.GetString(Take(2 * n));

    byte[] Plp()
    {
        long total = BinaryPrimitives.ReadInt64LittleEndian(data.AsSpan(pos));
        pos += 8;
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n = Int(); n != 0; n = Int()) ms.Write(Take(n));
        return ms.ToArray();
    }

    /// <summary>A NULL binary parameter: it keeps its type, as PostgreSQL can't cast text to bytea.</summary>
    public static readonly object NullBinary = new();

    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x1F: return null;
            case 0x30: return (int)Byte();
            case 0x32: return Byte() != 0;
            case 0x34: return (int)(short)UShort();
            case 0x38: return Int();
            case 0x7F: return Fixed(0x26, 8);
            case 0x3B: return Fixed(0x6D, 4);
            case 0x3E: return Fixed(0x6D, 8);
            case 0x3D: return Fixed(0x6F, 8);
            case 0x3A: return Fixed(0x6F, 4);
            case 0x3C: return Fixed(0x6E, 8);
            case 0x7A: return Fixed(0x6E, 4);
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F:
                {
                    Byte();
                    int n = Byte();
                    return n == 0 ? null : Fixed(type, n);
                }
            case 0x6A: case 0x6C:
                {
                    Byte();
                    Byte();
                    int scale = Byte();
                    int n = Byte();
                    if (n == 0) return null;
                    bool positive = Byte() == 1;
                    var units = new BigInteger(Take(n - 1), isUnsigned: true);
                    var d = (decimal)units / (decimal)Math.Pow(10, scale);
                    return positive ? d : -d;
                }
            case 0x28:
                {
                    int n = Byte();
                    return n == 0 ? null : new DateTime(1, 1, 1).AddDays(Take(3).Select((b, i) => b << (8 * i)).Sum());
                }
            case 0x29: case 0x2A: case 0x2B:
                {
                    int scale = Byte();
                    int n = Byte();
                    if (n == 0) return null;
                    var b = Take(n);
                    int timeLength = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    long units = 0;
                    for (int i = timeLength - 1; i >= 0; i--) units = (units << 8) | b[i];
                    var time = TimeSpan.FromTicks(units * (long)Math.Pow(10, 7 - scale));
                    if (type == 0x29) return time;
                    int days = b[timeLength] | b[timeLength + 1] << 8 | b[timeLength + 2] << 16;
                    return new DateTime(1, 1, 1).AddDays(days).Add(time);
                }
            case 0xA5: case 0xA7: case 0xAD: case 0xAF: case 0xE7: case 0xEF:
                {
                    int max = UShort();
                    bool text = type is 0xA7 or 0xAF or 0xE7 or 0xEF;
                    if (text) Take(5);
                    byte[] bytes;
                    if (max == 0xFFFF) bytes = Plp();
                    else
                    {
                        int n = UShort();
                        bytes = n == 0xFFFF ? null : Take(n);
                    }
                    if (bytes == null) return text ? null : NullBinary;
                    if (!text) return bytes;
                    return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                }
            case 0x22: case 0x23: case 0x63:
                {
                    Int();
                    if (type != 0x22) Take(5);
                    int n = Int();
                    if (n == -1) return type == 0x22 ? NullBinary : null;
                    var bytes = Take(n);
                    return type == 0x22 ? bytes : type == 0x63 ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                }
            default:
                throw new TdsError(8016, "The stand-in does not read parameters of TDS type 0x" + type.ToString("X2") + ".");
        }
    }

    object Fixed(byte type, int n)
    {
        var b = Take(n);
        switch (type)
        {
            case 0x26: return n switch { 1 => (object)(int)b[0], 2 => (int)BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case 0x68: return b[0] != 0;
            case 0x6D: return n == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6E: return n == 4 ? BitConverter.ToInt32(b) / 10000m : ((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
            case 0x6F:
                return n == 4
                    ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (TimeSpan.TicksPerSecond / 300.0)));
            case 0x24: return new Guid(b);
        }
        return b;
    }
}
