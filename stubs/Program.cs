// Stand-in for SQL Server, so that the site runs where none can be had. It speaks just enough of
// SQL Server's wire protocol (TDS) for the site's SqlClient: pre-login, login, and sp_executesql
// calls with NVARCHAR parameters, answered with every column as NVARCHAR. The queries run on an
// in-memory SQLite database, filled at start from the .sql files given.
// Usage: dotnet SqlServerStandIn.dll <port> <file.sql>...
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

// Runs each .sql file named after the port against one shared in-memory SQLite connection, then
// accepts loopback clients without end, each on its own task. Receive joins packets until one
// marks the end, Send splits replies into packets, and queries lock the shared connection.
byte[] collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS
var db = new SqliteConnection("Data Source=:memory:");
db.Open();
foreach (var file in args.Skip(1))
{
    var fill = db.CreateCommand();
    fill.CommandText = File.ReadAllText(file);
    fill.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Run(() => Serve(client));
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    try
    {
        while (true)
        {
            var (type, message) = Receive(stream);
            if (type == 0x12) // PRELOGIN: VERSION, then ENCRYPTION = NOT_SUP
                Send(stream, [0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2]);
            else if (type == 0x10)
                Send(stream, Login());
            else if (type == 0x03)
                Send(stream, Execute(message));
        }
    }
    catch (EndOfStreamException) { }
    catch (Exception e)
    {
        Console.Error.WriteLine(e.Message); // a query it can't run ends the connection
    }
}

(int, byte[]) Receive(Stream stream)
{
    var message = new MemoryStream();
    var header = new byte[8];
    do
    {
        stream.ReadExactly(header);
        var body = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(body);
        message.Write(body);
    } while ((header[1] & 1) == 0);
    return (header[0], message.ToArray());
}

void Send(Stream stream, byte[] data)
{
    for (int at = 0, size; at < data.Length; at += size)
    {
        size = Math.Min(4088, data.Length - at);
        byte last = (byte)(at + size == data.Length ? 1 : 0);
        stream.Write([4, last, (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, 1, 0]);
        stream.Write(data, at, size);
    }
}

// Every login is accepted and its message is never read, unlike SQL Server, which checks the
// credentials.
byte[] Login()
{
    var output = new MemoryStream();
    var writer = new BinaryWriter(output);
    writer.Write((byte)0xE3); // ENVCHANGE: the SQL collation
    writer.Write((short)8);
    writer.Write([7, 5, .. collation, 0]);
    var name = Encoding.Unicode.GetBytes("SqlServerStandIn");
    writer.Write((byte)0xAD); // LOGINACK, TDS 7.4
    writer.Write((short)(10 + name.Length));
    writer.Write([1, 0x74, 0, 0, 4, (byte)(name.Length / 2), .. name, 1, 0, 0, 0]);
    Done(writer, 0, 0);
    return output.ToArray();
}

byte[] Execute(byte[] message)
{
    var reader = new BinaryReader(new MemoryStream(message));
    reader.BaseStream.Position = reader.ReadInt32(); // ALL_HEADERS
    if (reader.ReadUInt16() != 0xFFFF || reader.ReadUInt16() != 10)
        throw new NotSupportedException("only sp_executesql is served");
    reader.ReadUInt16();
    var parameters = new List<(string Name, string? Value)>();
    while (reader.BaseStream.Position < message.Length)
    {
        var name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
        reader.ReadByte();
        if (reader.ReadByte() != 0xE7)
            throw new NotSupportedException("only NVARCHAR parameters are served");
        var maxLength = reader.ReadUInt16();
        reader.ReadBytes(5);
        parameters.Add((name, maxLength == 0xFFFF ? ReadChunked(reader) : ReadText(reader)));
    }
    var command = db.CreateCommand();
    // SQL Server concatenates strings with +, SQLite with ||; this swap is textual, so it also
    // hits + between numbers or inside literals.
    command.CommandText = parameters[0].Value!.Replace(" + ", " || ");
    foreach (var (name, value) in parameters.Skip(2))
        command.Parameters.AddWithValue(name, (object?)value ?? DBNull.Value);

    var output = new MemoryStream();
    var writer = new BinaryWriter(output);
    lock (db)
    {
        using var rows = command.ExecuteReader();
        writer.Write((byte)0x81); // COLMETADATA
        writer.Write((short)rows.FieldCount);
        for (int i = 0; i < rows.FieldCount; i++)
        {
            writer.Write([0, 0, 0, 0, 1, 0, 0xE7, 0x40, 0x1F, .. collation]);
            writer.Write((byte)rows.GetName(i).Length);
            writer.Write(Encoding.Unicode.GetBytes(rows.GetName(i)));
        }
        long count = 0;
        for (; rows.Read(); count++)
        {
            writer.Write((byte)0xD1); // ROW
            for (int i = 0; i < rows.FieldCount; i++)
            {
                var value = rows.IsDBNull(i) ? null : Encoding.Unicode.GetBytes(rows.GetString(i));
                writer.Write((ushort)(value?.Length ?? 0xFFFF));
                writer.Write(value ?? []);
            }
        }
        Done(writer, 0x10, count);
    }
    return output.ToArray();
}

string? ReadText(BinaryReader reader)
{
    var length = reader.ReadUInt16();
    return length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
}

string? ReadChunked(BinaryReader reader)
{
    if (reader.ReadUInt64() == ulong.MaxValue)
        return null;
    var bytes = new List<byte>();
    for (int size; (size = reader.ReadInt32()) > 0;)
        bytes.AddRange(reader.ReadBytes(size));
    return Encoding.Unicode.GetString(bytes.ToArray());
}

void Done(BinaryWriter writer, short status, long count)
{
    writer.Write((byte)0xFD);
    writer.Write(status);
    writer.Write((short)0xC1);
    writer.Write(count);
}
