// Stand-in for SQL Server, which can't be had on these machines. It listens on the address and port of its
// command line and speaks the part of TDS 7.x that Mono's System.Data.SqlClient uses: PRELOGIN (no
// encryption), LOGIN7 (any login), SQL batches and RPC calls of sp_executesql with nvarchar, int and
// datetime parameters. Each statement goes to SQLite, on the database file of its command line; a new file
// first gets the schema script. Usage: SqlServer ADDRESS PORT DATABASE_FILE SCHEMA_SCRIPT
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 4)
        {
            Console.Error.WriteLine("usage: SqlServer ADDRESS PORT DATABASE_FILE SCHEMA_SCRIPT");
            return 2;
        }
        string connectionString = new SqliteConnectionStringBuilder { DataSource = args[2], DefaultTimeout = 30 }.ToString();
        if (!File.Exists(args[2]))
        {
            using var conn = new SqliteConnection(connectionString);
            conn.Open();
            using var cmd = new SqliteCommand(TSql.ToSqlite(File.ReadAllText(args[3])), conn);
            cmd.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Parse(args[0]), int.Parse(args[1]));
        listener.Start();
        Console.WriteLine($"SQL Server stand-in on {args[0]}:{args[1]}, database {args[2]}");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true }.Start();
        }
    }
}

/// <summary>One client connection: its TDS messages in, its token streams out, its own SQLite connection.</summary>
class Session
{
    const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
    /// <summary>SQL_Latin1_General_CP1_CI_AS, for the login and every nvarchar column.</summary>
    internal static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    readonly TcpClient client;
    readonly NetworkStream stream;
    readonly SqliteConnection db;
    int packetSize = 4096;

    public Session(TcpClient client, string connectionString)
    {
        this.client = client;
        stream = client.GetStream();
        db = new SqliteConnection(connectionString);
    }

    public void Run()
    {
        try
        {
            db.Open();
            while (true)
            {
                (byte type, byte[] message) = ReadMessage();
                if (message == null) break;
                switch (type)
                {
                    case PreLogin: Send(PreLoginReply()); break;
                    // Any LOGIN7 gets a login acknowledgement because the user name and password
                    // are never read, whereas SQL Server rejects unknown logins.
                    case Login7: Send(LoginReply(message)); break;
                    case SqlBatch: Send(Execute(BatchText(message), new List<SqliteParameter>(), false)); break;
                    case Rpc: Send(ExecuteRpc(message)); break;
                    case Attention: Send(Done(0xFD, DoneAttention, 0, 0)); break;
                    default: throw new InvalidDataException($"TDS message type {type} is not served");
                }
            }
        }
        catch (Exception e) when (e is IOException || e is InvalidDataException || e is SocketException)
        {
            Console.Error.WriteLine("connection closed: " + e.Message);
        }
        finally
        {
            db.Dispose();
            client.Close();
        }
    }

    (byte, byte[]) ReadMessage()
    {
        var message = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return (0, null);
            var body = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadExactly(body)) return (0, null);
            message.Write(body);
            if ((header[1] & 0x01) != 0) return (header[0], message.ToArray());
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n == 0) return false;
            read += n;
        }
        return true;
    }

    void Send(byte[] payload)
    {
        int chunk = packetSize - 8, offset = 0;
        byte packetId = 1;
        do
        {
            int length = Math.Min(chunk, payload.Length - offset);
            var packet = new byte[length + 8];
            packet[0] = Reply;
            packet[1] = (byte)(offset + length == payload.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = packetId++;
            Array.Copy(payload, offset, packet, 8, length);
            stream.Write(packet);
            offset += length;
        } while (offset < payload.Length);
    }

    static byte[] PreLoginReply()
    {
        // VERSION 15.0.2000, ENCRYPTION not supported, INSTOPT, THREADID, MARS off.
        byte[] data = { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 };
        var w = new TokenWriter();
        ushort offset = 5 * 5 + 1;
        (byte token, ushort length)[] options = { (0, 6), (1, 1), (2, 1), (3, 0), (4, 1) };
        foreach (var (token, length) in options)
        {
            w.Byte(token);
            w.UInt16BigEndian(offset);
            w.UInt16BigEndian(length);
            offset += length;
        }
        w.Byte(0xFF);
        w.Bytes(data);
        return w.ToArray();
    }

    byte[] LoginReply(byte[] login)
    {
        uint tdsVersion = BinaryPrimitives.ReadUInt32LittleEndian(login.AsSpan(4));
        int requested = BinaryPrimitives.ReadInt32LittleEndian(login.AsSpan(8));
        int databaseOffset = BinaryPrimitives.ReadUInt16LittleEndian(login.AsSpan(68));
        int databaseLength = BinaryPrimitives.ReadUInt16LittleEndian(login.AsSpan(70));
        string database = databaseLength > 0 ? Encoding.Unicode.GetString(login, databaseOffset, databaseLength * 2) : "master";

        var w = new TokenWriter();
        // The database named at login is echoed back as the current one without checking that it
        // exists, and every name reaches the same SQLite file. SQL Server instead fails the login
        // for a database it cannot open.
        EnvChange(w, 1, database, "master");
        w.Byte(0xE3);
        w.UInt16((ushort)(3 + Collation.Length));
        w.Byte(7);
        w.Byte((byte)Collation.Length);
        w.Bytes(Collation);
        w.Byte(0);
        if (requested >= 512 && requested <= 32767)
        {
            EnvChange(w, 4, requested.ToString(), packetSize.ToString());
        }
        const string program = "SQL Server stand-in";
        w.Byte(0xAD);
        w.UInt16((ushort)(1 + 4 + 1 + program.Length * 2 + 4));
        w.Byte(1);
        w.UInt32BigEndian(tdsVersion);
        w.BVarChar(program);
        w.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        w.Bytes(Done(0xFD, 0, 0, 0));
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        return w.ToArray();
    }

    static void EnvChange(TokenWriter w, byte type, string newValue, string oldValue)
    {
        w.Byte(0xE3);
        w.UInt16((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
        w.Byte(type);
        w.BVarChar(newValue);
        w.BVarChar(oldValue);
    }

    static string BatchText(byte[] message)
    {
        int headers = BinaryPrimitives.ReadInt32LittleEndian(message);
        return Encoding.Unicode.GetString(message, headers, message.Length - headers);
    }

    byte[] ExecuteRpc(byte[] message)
    {
        var r = new TokenReader(message);
        r.Skip(r.Int32At(0));
        ushort nameLength = r.UInt16();
        string procedure = nameLength == 0xFFFF ? (r.UInt16() == 10 ? "sp_executesql" : "") : r.Text(nameLength);
        r.UInt16();
        var values = new List<(string name, object value)>();
        try
        {
            while (!r.End)
            {
                string name = r.Text(r.Byte());
                r.Byte();
                values.Add((name, r.Value()));
            }
        }
        catch (NotSupportedException e)
        {
            return Error(e.Message, true);
        }
        if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
        {
            // sp_executesql is the only procedure run here. A call of any other procedure gets
            // this error, even where SQL Server has that procedure.
            return Error($"Could not find stored procedure '{procedure}'.", true);
        }
        var parameters = new List<SqliteParameter>();
        // The first two RPC values are the statement and its parameter declaration. The
        // declaration is not parsed, so names and values are bound as sent, without SQL Server's
        // check against it.
        foreach (var (name, value) in values.Skip(2))
        {
            object bound = value switch
            {
                null => DBNull.Value,
                DateTime time => TSql.Store(time),
                string text => TSql.DateText(text) ?? text,
                _ => value,
            };
            parameters.Add(new SqliteParameter(name, bound));
        }
        return Execute((string)values[0].value, parameters, true);
    }

    byte[] Execute(string sql, List<SqliteParameter> parameters, bool rpc)
    {
        var w = new TokenWriter();
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            // No T-SQL is run here: the batch goes to SQLite after TSql.ToSqlite, so statements
            // that it does not rewrite follow SQLite's grammar and meaning.
            using var cmd = new SqliteCommand(TSql.ToSqlite(sql), db);
            cmd.Parameters.AddRange(parameters);
            using var reader = cmd.ExecuteReader();
            do
            {
                if (reader.FieldCount == 0) continue;
                var result = new ResultSet(reader);
                result.Write(w);
                w.Bytes(Done(done, DoneMore | DoneCount, 0xC1, result.Rows.Count));
            } while (reader.NextResult());
            int affected = reader.RecordsAffected;
            if (rpc)
            {
                w.Byte(0x79);
                w.UInt32(0);
            }
            w.Bytes(Done(rpc ? (byte)0xFE : (byte)0xFD, affected >= 0 ? DoneCount : (ushort)0, 0xC3, Math.Max(affected, 0)));
            return w.ToArray();
        }
        catch (SqliteException e)
        {
            return Error(e.Message, rpc);
        }
    }

    static byte[] Error(string text, bool rpc)
    {
        const string server = "stand-in";
        var w = new TokenWriter();
        w.Byte(0xAA);
        w.UInt16((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4));
        // Every error goes out as number 50000, state 1, severity 16, whatever SQLite reported,
        // whereas SQL Server sends each error's own number and severity.
        w.UInt32(50000);
        w.Byte(1);
        w.Byte(16);
        w.UInt16((ushort)text.Length);
        w.Bytes(Encoding.Unicode.GetBytes(text));
        w.BVarChar(server);
        w.Byte(0);
        w.UInt32(1);
        w.Bytes(Done(rpc ? (byte)0xFE : (byte)0xFD, DoneError, 0, 0));
        return w.ToArray();
    }

    static byte[] Done(byte token, ushort status, ushort command, long rows)
    {
        var w = new TokenWriter();
        w.Byte(token);
        w.UInt16(status);
        w.UInt16(command);
        w.UInt64((ulong)rows);
        return w.ToArray();
    }
}
