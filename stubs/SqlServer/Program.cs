// Stand-in for Microsoft SQL Server, which can't be had here: a small TDS 7.4 server on 127.0.0.1
// that takes the site's logins, SQL batches and sp_executesql calls and hands each statement to
// SQLite (Microsoft.Data.Sqlite). It translates only the T-SQL that db/free.sql and the pages use.
// Usage: SqlServer <port> <database file> <schema file>
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

class Program
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly object DbLock = new object();
    static string connectionString = "";

    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        string file = args[1];
        connectionString = new SqliteConnectionStringBuilder { DataSource = file, DefaultTimeout = 30 }.ToString();
        if (!File.Exists(file))
        {
            using var db = new SqliteConnection(connectionString);
            db.Open();
            foreach (string part in Regex.Split(File.ReadAllText(args[2]), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (part.Trim().Length == 0) continue;
                using var cmd = db.CreateCommand();
                cmd.CommandText = Translate(part);
                cmd.ExecuteNonQuery();
            }
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    // T-SQL → SQLite: identity columns, (max) lengths and SELECT TOP n.
    static string Translate(string sql)
    {
        sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", RegexOptions.IgnoreCase);
        Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        if (top.Success)
            sql = "SELECT " + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
        return sql;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (var db = new SqliteConnection(connectionString))
        {
            NetworkStream stream = client.GetStream();
            db.Open();
            try
            {
                while (true)
                {
                    byte type;
                    byte[] message = ReadMessage(stream, out type);
                    var reply = new MemoryStream();
                    var w = new BinaryWriter(reply, Encoding.Unicode);
                    try
                    {
                        switch (type)
                        {
                            case 0x12: PreLogin(w); break;
                            case 0x10: Login(w); break;
                            case 0x01: Run(w, db, Encoding.Unicode.GetString(message.AsSpan((int)BitConverter.ToUInt32(message, 0))), null, false); break;
                            case 0x03: Rpc(w, db, message); break;
                            default: throw new InvalidDataException("packet type " + type);
                        }
                    }
                    catch (InvalidDataException e)
                    {
                        reply.SetLength(0);
                        Error(w, 50000, e.Message);
                        Done(w, 0xFD, 0x02, 0, 0);
                    }
                    WriteMessage(stream, reply.ToArray());
                }
            }
            catch (IOException) { } // the client went away
        }
    }

    static byte[] ReadMessage(Stream stream, out byte type)
    {
        var body = new MemoryStream();
        byte[] header = new byte[8];
        while (true)
        {
            stream.ReadExactly(header, 0, 8);
            type = header[0];
            int length = (header[2] << 8) | header[3];
            byte[] data = new byte[length - 8];
            stream.ReadExactly(data, 0, data.Length);
            body.Write(data, 0, data.Length);
            if ((header[1] & 0x01) != 0) return body.ToArray();
        }
    }

    static void WriteMessage(Stream stream, byte[] body)
    {
        int offset = 0;
        byte packet = 1;
        do
        {
            int size = Math.Min(PacketSize - 8, body.Length - offset);
            bool last = offset + size >= body.Length;
            byte[] header = { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 };
            stream.Write(header, 0, 8);
            stream.Write(body, offset, size);
            offset += size;
        } while (offset < body.Length);
        stream.Flush();
    }

    static void PreLogin(BinaryWriter w)
    {
        // option table: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator
        byte[][] values = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
        int offset = values.Length * 5 + 1;
        for (int i = 0; i < values.Length; i++)
        {
            w.Write((byte)i);
            w.Write(BigEndian((ushort)offset));
            w.Write(BigEndian((ushort)values[i].Length));
            offset += values[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] v in values) w.Write(v);
    }

    static void Login(BinaryWriter w)
    {
        // Every login is accepted without checking the user name or password, and the database is
        // always reported as free. SQL Server, by contrast, rejects unknown logins and switches to
        // the requested database.
        EnvChange(w, 1, BVarChar("free"), BVarChar("master"));
        EnvChange(w, 7, BVarByte(Collation), BVarByte(new byte[0]));
        EnvChange(w, 4, BVarChar(PacketSize.ToString()), BVarChar(PacketSize.ToString()));
        byte[] name = BVarChar("SQL Server stand-in");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write(name);
        w.Write(new byte[] { 16, 0, 0, 0 });
        Done(w, 0xFD, 0, 0, 0);
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static byte[] BVarChar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
    static byte[] BVarByte(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();
    static byte[] BigEndian(ushort v) => new[] { (byte)(v >> 8), (byte)v };

    static void Done(BinaryWriter w, byte token, ushort status, ushort command, long rows)
    {
        w.Write(token);
        w.Write(status);
        w.Write(command);
        w.Write(rows);
    }

    // RPC: only sp_executesql (proc id 10): @stmt, the declarations, then the named values.
    static void Rpc(BinaryWriter w, SqliteConnection db, byte[] message)
    {
        var r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
        r.BaseStream.Position = r.ReadUInt32();
        ushort nameLength = r.ReadUInt16();
        // A procedure sent by name, or any procedure id other than sp_executesql, is answered with
        // error 50000. SQL Server would run it.
        if (nameLength != 0xFFFF || r.ReadUInt16() != 10) throw new InvalidDataException("only sp_executesql is served");
        r.ReadUInt16(); // option flags
        string? statement = null;
        var values = new List<KeyValuePair<string, object>>();
        int index = 0;
        while (r.BaseStream.Position < r.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte(); // status flags
            object value = ReadValue(r);
            // The declaration string in the second parameter is skipped, so values are bound by
            // name whatever types it declares. SQL Server checks each value against its declared
            // type and converts it.
            if (index == 0) statement = (string)value;
            else if (index > 1) values.Add(new KeyValuePair<string, object>(name, value));
            index++;
        }
        Run(w, db, statement!, values, true);
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: // INTN
            {
                r.ReadByte();
                int length = r.ReadByte();
                if (length == 0) return DBNull.Value;
                byte[] b = r.ReadBytes(length);
                return length == 8 ? BitConverter.ToInt64(b, 0) : length == 4 ? BitConverter.ToInt32(b, 0) : length == 2 ? BitConverter.ToInt16(b, 0) : (long)b[0];
            }
            case 0x6F: // DATETIMN
            {
                r.ReadByte();
                int length = r.ReadByte();
                if (length == 0) return DBNull.Value;
                DateTime day = new DateTime(1900, 1, 1);
                DateTime value = length == 8
                    ? day.AddDays(r.ReadInt32()).AddMilliseconds(r.ReadUInt32() * 10.0 / 3)
                    : day.AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                // Datetime parameters reach SQLite as text in this format, whereas SQL Server
                // keeps them as datetime values.
                return value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            }
            case 0xE7: // NVARCHAR
            case 0xAF: // BIGCHAR
            case 0xA7: // BIGVARCHAR
            {
                ushort max = r.ReadUInt16();
                r.ReadBytes(5); // collation
                byte[]? bytes;
                if (max == 0xFFFF)
                {
                    ulong total = r.ReadUInt64();
                    if (total == ulong.MaxValue) return DBNull.Value;
                    var data = new MemoryStream();
                    for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32()) data.Write(r.ReadBytes((int)chunk));
                    bytes = data.ToArray();
                }
                else
                {
                    ushort length = r.ReadUInt16();
                    if (length == 0xFFFF) return DBNull.Value;
                    bytes = r.ReadBytes(length);
                }
                return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes).TrimEnd(' ');
            }
            default: throw new InvalidDataException("parameter type 0x" + type.ToString("X2"));
        }
    }

    static void Run(BinaryWriter w, SqliteConnection db, string sql, List<KeyValuePair<string, object>>? values, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        long start = w.BaseStream.Position;
        try
        {
            // Statements from all connections run one at a time under this lock, whereas SQL
            // Server runs sessions side by side.
            lock (DbLock)
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = Translate(sql);
                if (values != null)
                    foreach (var v in values) cmd.Parameters.AddWithValue(v.Key, v.Value);
                using SqliteDataReader reader = cmd.ExecuteReader();
                if (reader.FieldCount == 0)
                {
                    Done(w, done, 0x10, 0xC3, reader.RecordsAffected);
                }
                else
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    WriteRows(w, reader, rows);
                    Done(w, done, 0x10, 0xC1, rows.Count);
                }
            }
            if (rpc)
            {
                w.Write((byte)0x79);
                w.Write(0);
                Done(w, 0xFE, 0, 0xE0, 0);
            }
        }
        catch (Exception e)
        {
            w.BaseStream.SetLength(start);
            // Every SQLite constraint failure becomes 2627. SQL Server gives separate numbers for
            // NOT NULL (515), foreign key and check (547), and unique-key failures.
            Error(w, e is SqliteException { SqliteErrorCode: 19 } ? 2627 : 50000, e.Message);
            Done(w, rpc ? (byte)0xFE : (byte)0xFD, 0x02, 0, 0);
        }
    }

    static void Error(BinaryWriter w, int number, string message)
    {
        byte[] server = BVarChar("free");
        byte[] text = Encoding.Unicode.GetBytes(message);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + server.Length + 1 + 4));
        w.Write(number);
        w.Write((byte)1);   // state
        w.Write((byte)16);  // class: an error that the client raises
        w.Write((ushort)message.Length);
        w.Write(text);
        w.Write(server);
        w.Write((byte)0);   // procedure name
        w.Write(1);         // line number
    }

    enum Kind { Int, Float, Date, Text }

    // COLMETADATA and ROW tokens: integers as INTN, reals as FLTN, datetime columns as DATETIMN, the rest as NVARCHAR(max).
    static void WriteRows(BinaryWriter w, SqliteDataReader reader, List<object[]> rows)
    {
        int count = reader.FieldCount;
        var kinds = new Kind[count];
        for (int i = 0; i < count; i++)
        {
            string declared = "";
            try { declared = reader.GetDataTypeName(i).ToLowerInvariant(); } catch (InvalidOperationException) { }
            var present = rows.Select(row => row[i]).Where(v => v is not DBNull).ToList();
            if (declared.Contains("date")) kinds[i] = Kind.Date;
            else if (present.Count > 0 ? present.All(v => v is long) : declared.Contains("int")) kinds[i] = Kind.Int;
            else if (present.Count > 0 ? present.All(v => v is long || v is double) : declared is "float" or "real") kinds[i] = Kind.Float;
            else kinds[i] = Kind.Text;
        }
        w.Write((byte)0x81);
        w.Write((ushort)count);
        for (int i = 0; i < count; i++)
        {
            w.Write(0);                 // user type
            w.Write((ushort)0x0009);    // nullable, updateable
            switch (kinds[i])
            {
                // Integer columns always come back as 8-byte INTN, and text of any declared type
                // comes back as nvarchar(max). SQL Server reports each column's declared type and
                // width, for example 4 bytes for int.
                case Kind.Int: w.Write((byte)0x26); w.Write((byte)8); break;
                case Kind.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                case Kind.Date: w.Write((byte)0x6F); w.Write((byte)8); break;
                default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
            }
            w.Write(BVarChar(reader.GetName(i)));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < count; i++)
            {
                object v = row[i];
                switch (kinds[i])
                {
                    case Kind.Int:
                        if (v is DBNull) w.Write((byte)0); else { w.Write((byte)8); w.Write((long)v); }
                        break;
                    case Kind.Float:
                        if (v is DBNull) w.Write((byte)0); else { w.Write((byte)8); w.Write(Convert.ToDouble(v)); }
                        break;
                    case Kind.Date:
                        if (v is DBNull) { w.Write((byte)0); break; }
                        DateTime d = ToDate(v);
                        TimeSpan since = d - new DateTime(1900, 1, 1);
                        w.Write((byte)8);
                        w.Write((int)Math.Floor(since.TotalDays));
                        w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 3 / 10));
                        break;
                    default:
                        if (v is DBNull) { w.Write(ulong.MaxValue); break; }
                        byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture)!);
                        w.Write((ulong)b.Length);
                        if (b.Length > 0) { w.Write((uint)b.Length); w.Write(b); }
                        w.Write(0u);
                        break;
                }
            }
        }
    }

    // SQL Server's implicit conversion to datetime: 'yyyymmdd' (stored as a number by SQLite) or an ISO date.
    static DateTime ToDate(object v)
    {
        string s = Convert.ToString(v, CultureInfo.InvariantCulture)!;
        if (DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d)) return d;
        return DateTime.Parse(s, CultureInfo.InvariantCulture);
    }
}
