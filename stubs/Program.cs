// A stand-in for SQL Server, for machines where SQL Server can't be had: a TDS listener on 127.0.0.1
// that speaks the part of the protocol that Mono's System.Data.SqlClient uses, and hands the SQL to a
// SQLite database. Usage: SqlServerStandIn <port> <database file> [T-SQL script ...]; the scripts
// (batches split by GO) run when the database file is new.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// Serves a SQLite database over TDS on the loopback address. At start it creates the procedure
// table and runs the given scripts batch by batch, but only when the database file is new. Each
// accepted client then gets its own thread and SQLite connection, and Tds turns each message into
// a whole reply.
var isNew = !File.Exists(args[1]);
var connectionString = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
using (var db = new SqliteConnection(connectionString))
{
    db.Open();
    var setup = new BinaryWriter(new MemoryStream());
    Tds.Execute(db, setup, "CREATE TABLE IF NOT EXISTS stand_in_procedures (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)", []);
    foreach (var script in isNew ? args.Skip(2) : [])
        foreach (var batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            if (batch.Trim().Length > 0 && !Tds.Execute(db, setup, batch, []))
                throw new InvalidDataException($"{script}: this batch fails:\n{batch}");
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{args[0]}, database {args[1]}");
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => Tds.Serve(client, connectionString)) { IsBackground = true }.Start();
}

static class Tds
{
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    static readonly byte[] PreloginReply = [0x00, 0x00, 0x0B, 0x00, 0x06, 0x01, 0x00, 0x11, 0x00, 0x01, 0xFF, 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02];
    const int PacketSize = 4096;

    // One connection of the client: a message in, its whole reply out, until the client goes.
    public static void Serve(TcpClient client, string connectionString)
    {
        try
        {
            using var _ = client;
            using var db = new SqliteConnection(connectionString);
            db.Open();
            var stream = client.GetStream();
            while (Receive(stream) is { } message)
            {
                var reply = new BinaryWriter(new MemoryStream());
                var data = message.Data;
                switch (message.Type)
                {
                    case 0x12: reply.Write(PreloginReply); break;
                    case 0x10: Login(reply); break;
                    case 0x01: Execute(db, reply, Encoding.Unicode.GetString(data.AsSpan(BitConverter.ToInt32(data))), []); break;
                    case 0x03: Rpc(db, reply, data); break;
                    default: continue;
                }
                Send(stream, ((MemoryStream)reply.BaseStream).ToArray());
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine($"connection closed: {e.Message}");
        }
    }

    static (int Type, byte[] Data)? Receive(Stream stream)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        do
        {
            if (stream.ReadAtLeast(header, 8, false) < 8) return null;
            var payload = new byte[(header[2] << 8 | header[3]) - 8];
            if (stream.ReadAtLeast(payload, payload.Length, false) < payload.Length) return null;
            body.Write(payload);
        } while ((header[1] & 0x01) == 0);
        return (header[0], body.ToArray());
    }

    static void Send(Stream stream, byte[] message)
    {
        var packets = new MemoryStream();
        int at = 0, id = 1;
        do
        {
            var length = Math.Min(PacketSize - 8, message.Length - at);
            var last = at + length == message.Length;
            packets.Write([0x04, (byte)(last ? 0x01 : 0x00), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)id++, 0]);
            packets.Write(message, at, length);
            at += length;
        } while (at < message.Length);
        stream.Write(packets.ToArray());
    }

    static void Login(BinaryWriter reply)
    {
        // Any login succeeds here, because the login message is never read, whereas SQL Server
        // checks the name and password.
        reply.Write([0xE3, 0x08, 0x00, 0x07, 0x05, .. Collation, 0x00]);
        Token(reply, 0xAD, w =>
        {
            w.Write([0x01, 0x74, 0x00, 0x00, 0x04]);
            ByteString(w, "SQL Server stand-in");
            w.Write([0x0F, 0x00, 0x07, 0xD0]);
        });
        Done(reply, 0, 0, 0);
    }

    // An RPC: sp_executesql (by id) with its text, declarations and values, or a stored procedure by name.
    static void Rpc(SqliteConnection db, BinaryWriter reply, byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data));
        r.BaseStream.Position = BitConverter.ToInt32(data);
        var nameLength = r.ReadUInt16();
        var procedure = nameLength == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
        r.ReadBytes(procedure == null ? 4 : 2);
        var parameters = new List<SqliteParameter>();
        while (r.BaseStream.Position < data.Length)
        {
            var name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            parameters.Add(new SqliteParameter(name, ReadValue(r) ?? DBNull.Value));
        }
        if (procedure == null)
        {
            Execute(db, reply, (string)parameters[0].Value!, parameters.Skip(2));
            return;
        }
        using var find = new SqliteCommand("SELECT body FROM stand_in_procedures WHERE name = @name", db);
        find.Parameters.AddWithValue("@name", procedure);
        if (find.ExecuteScalar() is string body)
            Execute(db, reply, body, parameters);
        else
            Fail(reply, $"Could not find stored procedure '{procedure}'.");
    }

    static object? ReadValue(BinaryReader r)
    {
        switch (r.ReadByte())
        {
            case 0x26:
                r.ReadByte();
                // Only 4- and 8-byte integers and nvarchar values are read. Any other parameter
                // type throws outside the catch in Execute, so the connection is dropped, where
                // SQL Server accepts such parameters.
                return r.ReadByte() switch { 0 => null, 4 => r.ReadInt32(), 8 => r.ReadInt64(), _ => throw new NotSupportedException("integer size") };
            case 0xE7:
                var maxLength = r.ReadUInt16();
                r.ReadBytes(Collation.Length);
                if (maxLength != 0xFFFF)
                {
                    var length = r.ReadUInt16();
                    return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
                }
                if (r.ReadUInt64() == ulong.MaxValue) return null;
                var text = new MemoryStream();
                for (int chunk; (chunk = r.ReadInt32()) != 0;) text.Write(r.ReadBytes(chunk));
                return Encoding.Unicode.GetString(text.ToArray());
            default:
                throw new NotSupportedException("parameter type");
        }
    }

    // Runs one statement on SQLite and writes its rows (or its count) as TDS; a failure becomes an ERROR.
    // Of T-SQL only IDENTITY columns and CREATE PROCEDURE name AS <statement> are translated.
    public static bool Execute(SqliteConnection db, BinaryWriter reply, string sql, IEnumerable<SqliteParameter> parameters)
    {
        var start = reply.BaseStream.Position;
        try
        {
            using var command = db.CreateCommand();
            var procedure = Regex.Match(sql, @"^\s*CREATE\s+PROC(?:EDURE)?\s+(\w+)\s+AS\s+(.+)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (procedure.Success)
            {
                command.CommandText = "INSERT INTO stand_in_procedures VALUES (@name, @body)";
                parameters = [new("@name", procedure.Groups[1].Value), new("@body", procedure.Groups[2].Value)];
            }
            else
                command.CommandText = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            command.Parameters.AddRange(parameters);
            using var reader = command.ExecuteReader();
            if (reader.FieldCount == 0)
            {
                Done(reply, 0x10, 0xC5, reader.RecordsAffected);
                return true;
            }
            var integer = new bool[reader.FieldCount];
            reply.Write((byte)0x81);
            reply.Write((ushort)reader.FieldCount);
            for (var i = 0; i < reader.FieldCount; i++)
            {
                integer[i] = reader.GetDataTypeName(i).Contains("INT", StringComparison.OrdinalIgnoreCase);
                reply.Write(0u);
                reply.Write((ushort)0x0009);
                // Every column goes out either as a 4-byte int or as nvarchar text, so dates and
                // decimals arrive as strings and a too-large integer fails in Convert.ToInt32,
                // where SQL Server sends each column's declared type.
                reply.Write(integer[i] ? [0x26, 0x04] : [0xE7, 0x40, 0x1F, .. Collation]);
                ByteString(reply, reader.GetName(i));
            }
            long rows = 0;
            for (; reader.Read(); rows++)
            {
                reply.Write((byte)0xD1);
                for (var i = 0; i < reader.FieldCount; i++)
                {
                    var value = reader.GetValue(i);
                    if (integer[i] && value is DBNull) reply.Write((byte)0);
                    else if (integer[i]) { reply.Write((byte)4); reply.Write(Convert.ToInt32(value, CultureInfo.InvariantCulture)); }
                    else if (value is DBNull) reply.Write((ushort)0xFFFF);
                    else
                    {
                        var bytes = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)!);
                        reply.Write((ushort)bytes.Length);
                        reply.Write(bytes);
                    }
                }
            }
            Done(reply, 0x10, 0xC1, rows);
            return true;
        }
        catch (Exception e) when (e is SqliteException or FormatException or OverflowException)
        {
            reply.BaseStream.SetLength(start);
            Fail(reply, e.Message);
            return false;
        }
    }

    static void Fail(BinaryWriter reply, string message)
    {
        Token(reply, 0xAA, w =>
        {
            // Every error carries number 50000, state 1 and severity 16 here, unlike SQL Server,
            // which reports each error's own number, such as 2812 for a stored procedure it cannot
            // find.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)message.Length);
            w.Write(Encoding.Unicode.GetBytes(message));
            ByteString(w, "stand-in");
            ByteString(w, "");
            w.Write(1);
        });
        Done(reply, 0x02, 0, 0);
    }

    static void Done(BinaryWriter reply, ushort status, ushort command, long count)
    {
        reply.Write((byte)0xFD);
        reply.Write(status);
        reply.Write(command);
        reply.Write(count);
    }

    static void Token(BinaryWriter reply, byte type, Action<BinaryWriter> write)
    {
        var body = new BinaryWriter(new MemoryStream());
        write(body);
        var bytes = ((MemoryStream)body.BaseStream).ToArray();
        reply.Write(type);
        reply.Write((ushort)bytes.Length);
        reply.Write(bytes);
    }

    static void ByteString(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }
}
