// Stand-in for SQL Server (instance MYMOVIES): answers the SQL Server Browser lookup on UDP 1434
// and speaks enough TDS for Mono's SqlClient and LINQ to SQL, running the statements on SQLite.
// Usage: SqlServer <data folder> <script>...  (a script belongs to the catalog its file name starts with, as
// MyMovies.sql and MyMovies.sample.sql; a new catalog runs its scripts in the order given)
using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

class Program
{
    static string dataFolder = "";
    static readonly Dictionary<string, List<string>> scripts = new(StringComparer.OrdinalIgnoreCase);
    static readonly object createLock = new();
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static void Main(string[] args)
    {
        dataFolder = Path.GetFullPath(args[0]);
        Directory.CreateDirectory(dataFolder);
        foreach (string script in args.Skip(1))
        {
            string catalog = Path.GetFileName(script).Split('.')[0];
            if (!scripts.ContainsKey(catalog)) scripts[catalog] = new List<string>();
            scripts[catalog].Add(File.ReadAllText(script));
        }

        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;

        var udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 1434));
        new Thread(() =>
        {
            byte[] answer = Encoding.ASCII.GetBytes($"ServerName;{Dns.GetHostName()};InstanceName;MYMOVIES;IsClustered;No;Version;10.50.1600.1;tcp;{port};;");
            byte[] reply = new byte[] { 0x05, (byte)answer.Length, (byte)(answer.Length >> 8) }.Concat(answer).ToArray();
            while (true)
            {
                IPEndPoint? from = null;
                byte[] request = udp.Receive(ref from);
                // Any of the three lookup requests gets the same one-instance reply. The instance
                // name that a 0x04 request carries is not read, whereas the SQL Server Browser
                // answers that request only for the instance it names.
                if (request.Length > 0 && (request[0] == 0x04 || request[0] == 0x03 || request[0] == 0x02))
                    udp.Send(reply, reply.Length, from);
            }
        }) { IsBackground = true }.Start();

        Console.WriteLine($"SQL Server stand-in: instance MYMOVIES on 127.0.0.1, TDS port {port}, data in {dataFolder}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    /// <summary>Opens a catalog's SQLite file, creating it from its schema script on first use.</summary>
    public static SqliteConnection OpenCatalog(string name)
    {
        string file = Path.Combine(dataFolder, name + ".db");
        lock (createLock)
        {
            bool create = !File.Exists(file);
            var connection = new SqliteConnection($"Data Source={file};Default Timeout=30");
            connection.Open();
            Execute(connection, "PRAGMA journal_mode=WAL");
            if (create && scripts.TryGetValue(name, out List<string>? catalogScripts))
                foreach (string statement in catalogScripts.SelectMany(Translator.Schema))
                    Execute(connection, statement);
            return connection;
        }
    }

    static void Execute(SqliteConnection connection, string sql)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }
}

/// <summary>One client connection: pre-login, login, then SQL batches, RPCs and transaction requests.</summary>
class Session
{
    readonly NetworkStream stream;
    SqliteConnection? db;
    SqliteTransaction? transaction;
    long transactionId;

    public Session(TcpClient client) { stream = client.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                (byte type, byte[] data) = ReadMessage();
                var response = new Tokens();
                switch (type)
                {
                    case 0x12: PreLogin(response); break;
                    case 0x10: Login(data, response); break;
                    case 0x01: Batch(data, response); break;
                    case 0x03: Rpc(data, response); break;
                    case 0x0E: TransactionManager(data, response); break;
                    default: response.Done(0, 0); break;
                }
                Send(response.ToArray());
            }
        }
        catch (EndOfStreamException) { }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            transaction?.Dispose();
            db?.Dispose();
        }
    }

    (byte, byte[]) ReadMessage()
    {
        var data = new MemoryStream();
        byte type;
        while (true)
        {
            byte[] header = ReadExactly(8);
            type = header[0];
            int length = BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2));
            data.Write(ReadExactly(length - 8));
            // Only the end-of-message bit of the status byte is read. A reset-connection bit is
            // ignored, so an open transaction and the session's state carry over to the next
            // request, where SQL Server would reset the session.
            if ((header[1] & 0x01) != 0) return (type, data.ToArray());
        }
    }

    byte[] ReadExactly(int count)
    {
        byte[] buffer = new byte[count];
        stream.ReadExactly(buffer, 0, count);
        return buffer;
    }

    void Send(byte[] payload)
    {
        // Responses are always cut into 4096-byte packets. The packet size the client asked for at
        // login is not read, and no packet-size change is sent back.
        const int max = 4096 - 8;
        int offset = 0;
        byte packetId = 1;
        do
        {
            int size = Math.Min(max, payload.Length - offset);
            bool last = offset + size >= payload.Length;
            byte[] packet = new byte[size + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(size + 8));
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, size);
            stream.Write(packet);
            offset += size;
        } while (offset < payload.Length);
    }

    static void PreLogin(Tokens response)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator; then the data.
        byte[][] values = { new byte[] { 10, 50, 0x06, 0x40, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, Array.Empty<byte>(), new byte[] { 0 } };
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            response.Byte((byte)i).UInt16BE(offset).UInt16BE(values[i].Length);
            offset += values[i].Length;
        }
        response.Byte(0xFF);
        foreach (byte[] value in values) response.Bytes(value);
    }

    void Login(byte[] data, Tokens response)
    {
        // The LOGIN7 user name and password are never read, so every login succeeds. A database
        // name with no file yet gets a new one, empty unless a script was given for it, where SQL
        // Server refuses an unknown database.
        int offset = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(68));
        int length = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(70));
        string database = Encoding.Unicode.GetString(data, offset, length * 2);
        if (database.Length == 0) database = "master";
        db = Program.OpenCatalog(database);

        byte[] name = Encoding.Unicode.GetBytes(database);
        response.Byte(0xE3).UInt16(3 + name.Length).Byte(1).Byte((byte)database.Length).Bytes(name).Byte(0);
        response.Byte(0xE3).UInt16(3 + 5).Byte(7).Byte(5).Bytes(Program.Collation).Byte(0);
        byte[] program = Encoding.Unicode.GetBytes("SQL Server");
        response.Byte(0xAD).UInt16(1 + 4 + 1 + program.Length + 4).Byte(1).Bytes(new byte[] { 0x74, 0, 0, 0x04 })
                .Byte((byte)(program.Length / 2)).Bytes(program).Bytes(new byte[] { 10, 50, 0x06, 0x40 });
        response.Done(0, 0);
    }

    static int SkipHeaders(byte[] data) => BinaryPrimitives.ReadInt32LittleEndian(data);

    void Batch(byte[] data, Tokens response)
    {
        int start = SkipHeaders(data);
        Execute(Encoding.Unicode.GetString(data, start, data.Length - start), new List<(string, object?)>(), response);
    }

    void Rpc(byte[] data, Tokens response)
    {
        var reader = new TdsReader(data, SkipHeaders(data));
        // Only requests by procedure id are taken, and the id is not checked: each one runs as
        // sp_executesql, with the first parameter as the statement text and the second, the
        // declarations, skipped. Output parameters get no return values.
        if (reader.UInt16() != 0xFFFF) throw new NotSupportedException("named procedure");
        reader.UInt16(); // procedure id: sp_executesql
        reader.UInt16(); // option flags
        var parameters = new List<(string, object?)>();
        while (!reader.AtEnd)
        {
            string name = reader.BVarChar();
            reader.Byte(); // status flags
            parameters.Add((name, reader.TypedValue()));
        }
        string sql = (string)parameters[0].Item2!;
        Execute(sql, parameters.Skip(2).ToList(), response);
    }

    void TransactionManager(byte[] data, Tokens response)
    {
        int request = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(SkipHeaders(data)));
        byte[] id = new byte[8];
        // Only begin (5), commit (7) and rollback (8) are acted on. The isolation level sent with
        // a begin is ignored, and any other request type, such as a save point, gets a bare DONE.
        if (request == 5)
        {
            transaction = db!.BeginTransaction(deferred: false);
            BinaryPrimitives.WriteInt64LittleEndian(id, ++transactionId);
            response.Byte(0xE3).UInt16(1 + 1 + 8 + 1).Byte(8).Byte(8).Bytes(id).Byte(0);
        }
        else if (request == 7 || request == 8)
        {
            if (request == 7) transaction?.Commit(); else transaction?.Rollback();
            transaction?.Dispose();
            transaction = null;
            BinaryPrimitives.WriteInt64LittleEndian(id, transactionId);
            response.Byte(0xE3).UInt16(1 + 1 + 1 + 8).Byte((byte)(request == 7 ? 9 : 10)).Byte(0).Byte(8).Bytes(id);
        }
        response.Done(0, 0);
    }

    void Execute(string sql, List<(string Name, object? Value)> parameters, Tokens response)
    {
        List<string> statements = Translator.Batch(sql);
        for (int i = 0; i < statements.Count; i++)
        {
            ushort more = (ushort)(i < statements.Count - 1 ? 0x01 : 0x00);
            try
            {
                using var command = db!.CreateCommand();
                command.Transaction = transaction;
                command.CommandText = statements[i];
                foreach (var (name, value) in parameters)
                    if (statements[i].Contains(name))
                        command.Parameters.AddWithValue(name, value ?? DBNull.Value);
                using var reader = command.ExecuteReader();
                if (reader.FieldCount == 0)
                {
                    response.Done((ushort)(more | 0x10), reader.RecordsAffected, 0xC5);
                    continue;
                }
                var rows = new List<object[]>();
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                var columns = new List<Column>();
                for (int c = 0; c < reader.FieldCount; c++)
                    columns.Add(Column.For(reader.GetName(c), reader.GetDataTypeName(c), rows.Select(r => r[c])));
                response.Result(columns, rows);
                response.Done((ushort)(more | 0x10), rows.Count);
            }
            catch (SqliteException e)
            {
                Console.Error.WriteLine($"{e.Message}\n{statements[i]}");
                response.Error(e.Message);
                response.Done(0x02, 0);
                return;
            }
        }
    }
}

/// <summary>A result column: its TDS type, taken from SQLite's declared type or from its values.</summary>
class Column
{
    public string Name = "";
    public byte Type;   // 0x26 INTN, 0x68 BITN, 0x6F DATETIMN, 0x6D FLTN, 0xE7 NVARCHAR(MAX), 0xA5 VARBINARY
    public byte Size;

    public static Column For(string name, string declared, IEnumerable<object> values)
    {
        string d = declared.ToLowerInvariant();
        if (declared is "INTEGER" or "REAL" or "TEXT" or "BLOB")
        {
            object? sample = values.FirstOrDefault(v => v is not DBNull);
            d = sample switch { double => "float", string => "nvarchar", byte[] => "varbinary", long l => l is > int.MaxValue or < int.MinValue ? "bigint" : "int", _ => "int" };
        }
        var column = new Column { Name = name };
        if (d.StartsWith("bigint")) (column.Type, column.Size) = (0x26, 8);
        else if (d.StartsWith("int")) (column.Type, column.Size) = (0x26, 4);
        else if (d.StartsWith("bit")) (column.Type, column.Size) = (0x68, 1);
        else if (d.StartsWith("datetime")) (column.Type, column.Size) = (0x6F, 8);
        else if (d.StartsWith("float") || d.StartsWith("real")) (column.Type, column.Size) = (0x6D, 8);
        else if (d.Contains("binary") || d.StartsWith("rowversion") || d.StartsWith("blob")) column.Type = 0xA5;
        else column.Type = 0xE7;
        return column;
    }
}

/// <summary>Builds a response's token stream.</summary>
class Tokens
{
    readonly MemoryStream buffer = new();

    public Tokens Byte(byte b) { buffer.WriteByte(b); return this; }
    public Tokens Bytes(byte[] b) { buffer.Write(b); return this; }
    public Tokens UInt16(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); buffer.Write(s); return this; }
    public Tokens UInt16BE(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16BigEndian(s, (ushort)v); buffer.Write(s); return this; }
    public Tokens Int32(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); buffer.Write(s); return this; }
    public Tokens Int64(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); buffer.Write(s); return this; }
    public byte[] ToArray() => buffer.ToArray();

    // curcmd 0xC1 marks a SELECT; SqlClient counts affected rows only from other commands (0xC5: UPDATE).
    public void Done(ushort status, long count, int command = 0xC1) => Byte(0xFD).UInt16(status).UInt16(command).Int64(count);

    public void Error(string message)
    {
        byte[] text = Encoding.Unicode.GetBytes(message);
        Byte(0xAA).UInt16(4 + 1 + 1 + 2 + text.Length + 1 + 1 + 4).Int32(50000).Byte(1).Byte(16)
            .UInt16(message.Length).Bytes(text).Byte(0).Byte(0).Int32(1);
    }

    public void Result(List<Column> columns, List<object[]> rows)
    {
        Byte(0x81).UInt16(columns.Count);
        foreach (Column c in columns)
        {
            // Every column is declared nullable with user type 0 and no other flags, whatever the
            // SQLite schema says about NOT NULL.
            Int32(0).UInt16(0x0001).Byte(c.Type);
            if (c.Type == 0xE7) UInt16(0xFFFF).Bytes(Program.Collation);
            else if (c.Type == 0xA5) UInt16(8000);
            else Byte(c.Size);
            Byte((byte)c.Name.Length).Bytes(Encoding.Unicode.GetBytes(c.Name));
        }
        foreach (object[] row in rows)
        {
            Byte(0xD1);
            for (int i = 0; i < columns.Count; i++) Value(columns[i], row[i]);
        }
    }

    void Value(Column c, object value)
    {
        bool isNull = value is DBNull;
        switch (c.Type)
        {
            case 0xE7:
                if (isNull) { Int64(-1); break; }
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)!);
                Int64(text.Length);
                if (text.Length > 0) Int32(text.Length).Bytes(text);
                Int32(0);
                break;
            case 0xA5:
                if (isNull) { UInt16(0xFFFF); break; }
                byte[] bytes = value as byte[] ?? Encoding.UTF8.GetBytes(value.ToString()!);
                UInt16(bytes.Length).Bytes(bytes);
                break;
            default:
                if (isNull) { Byte(0); break; }
                Byte(c.Size);
                if (c.Type == 0x26 && c.Size == 4) Int32(Convert.ToInt32(value));
                else if (c.Type == 0x26) Int64(Convert.ToInt64(value));
                else if (c.Type == 0x68) Byte((byte)(Convert.ToInt64(value) != 0 ? 1 : 0));
                else if (c.Type == 0x6D) Int64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(value)));
                else
                {
                    // A datetime value that is neither null nor text is sent as 1900-01-01 00:00,
                    // not as its own value.
                    DateTime t = value is string s ? DateTime.Parse(s, CultureInfo.InvariantCulture) : new DateTime(1900, 1, 1);
                    Int32((t.Date - new DateTime(1900, 1, 1)).Days).Int32((int)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3));
                }
                break;
        }
    }
}

/// <summary>Reads the typed parameter values of an RPC request.</summary>
class TdsReader
{
    readonly byte[] data;
    int position;
    public TdsReader(byte[] data, int position) { this.data = data; this.position = position; }
    public bool AtEnd => position >= data.Length;
    public byte Byte() => data[position++];
    public int UInt16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(position)); position += 2; return v; }
    int Int32() { int v = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(position)); position += 4; return v; }
    long Int64() { long v = BinaryPrimitives.ReadInt64LittleEndian(data.AsSpan(position)); position += 8; return v; }
    byte[] Take(int count) { byte[] b = data.AsSpan(position, count).ToArray(); position += count; return b; }
    public string BVarChar() => Encoding.Unicode.GetString(Take(Byte() * 2));

    public object? TypedValue()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:
            {
                Byte();
                int length = Byte();
                return length == 0 ? null : Fixed(type, Take(length));
            }
            case 0x30: return (long)Byte();
            case 0x34: return (long)(short)UInt16();
            case 0x38: return (long)Int32();
            case 0x7F: return Int64();
            case 0x32: return (long)Byte();
            case 0x3E: return BitConverter.Int64BitsToDouble(Int64());
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                int max = UInt16();
                bool text = type is 0xE7 or 0xEF or 0xA7 or 0xAF;
                if (text) Take(5);
                byte[]? bytes;
                if (max == 0xFFFF) bytes = Plp();
                else { int length = UInt16(); bytes = length == 0xFFFF ? null : Take(length); }
                if (bytes == null) return null;
                if (!text) return bytes;
                return type is 0xE7 or 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            }
            case 0x23: case 0x63: case 0x22:
            {
                Int32();
                if (type != 0x22) Take(5);
                int length = Int32();
                if (length == -1) return null;
                byte[] bytes = Take(length);
                return type == 0x22 ? bytes : type == 0x63 ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
            }
            // An unsupported parameter type throws out of Run, which logs it and drops the
            // connection without sending any reply.
            default: throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
    }

    byte[]? Plp()
    {
        if (Int64() == -1) return null;
        var bytes = new MemoryStream();
        int chunk;
        while ((chunk = Int32()) > 0) bytes.Write(Take(chunk));
        return bytes.ToArray();
    }

    static object Fixed(byte type, byte[] b)
    {
        switch (type)
        {
            case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case 0x6F:
                int days = BitConverter.ToInt32(b, 0);
                double ms = BitConverter.ToUInt32(b, 4) / 0.3;
                if (b.Length == 4) { days = BitConverter.ToUInt16(b, 0); ms = BitConverter.ToUInt16(b, 2) * 60000.0; }
                return new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ms)).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            default:
                long v = 0;
                for (int i = b.Length - 1; i >= 0; i--) v = (v << 8) | b[i];
                if (b.Length == 4) v = (int)v; else if (b.Length == 2) v = (short)v;
                return v;
        }
    }
}
