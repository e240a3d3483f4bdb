// Stand-in for Microsoft SQL Server: the TDS side. One connection a thread; PRELOGIN (no encryption,
// no MARS), LOGIN7 (any login is accepted), SQL batches, RPC calls (sp_executesql with typed
// parameters), transaction requests, result sets, row counts, PRINT and errors. The statements are
// handed to Session (Interpreter.cs), which runs them on SQLite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Each reply is built in the output buffer and written by Send only once the request is fully
/// handled, so a client sees no rows before its whole batch finishes, unlike SQL Server, which
/// streams results as they are produced.
/// </summary>
class TdsConnection
{
    const int PacketSize = 4096;
    readonly Stream stream;
    readonly Session session;
    readonly MemoryStream output = new MemoryStream();

    public TdsConnection(Stream stream, Session session)
    {
        this.stream = stream;
        this.session = session;
    }

    byte[] ReadMessage(out byte type)
    {
        var message = new MemoryStream();
        type = 0;
        while (true)
        {
            byte[] header = ReadExactly(8);
            if (header == null) return null;
            type = header[0];
            int length = (header[2] << 8) | header[3];
            message.Write(ReadExactly(length - 8));
            if ((header[1] & 0x01) != 0) return message.ToArray();
        }
    }

    byte[] ReadExactly(int count)
    {
        var buffer = new byte[count];
        for (int read = 0; read < count; )
        {
            int n = stream.Read(buffer, read, count - read);
            if (n == 0) return null;
            read += n;
        }
        return buffer;
    }

    void Send(byte type)
    {
        byte[] data = output.ToArray();
        output.SetLength(0);
        int offset = 0, packetId = 1;
        do
        {
            int size = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + size >= data.Length;
            int length = size + 8;
            // Every packet carries the same fixed SPID in its header, while SQL Server puts the
            // session's own SPID there.
            stream.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 51, (byte)packetId++, 0 });
            stream.Write(data, offset, size);
            offset += size;
        } while (offset < data.Length);
        stream.Flush();
    }

    public void Run()
    {
        while (true)
        {
            byte[] message = ReadMessage(out byte type);
            if (message == null) return;
            switch (type)
            {
                case 0x12: PreLogin(); break;
                case 0x10: Login(message); break;
                case 0x01: Batch(message); break;
                case 0x03: Rpc(message); break;
                case 0x0E: Transaction(message); break;
                // An attention is acknowledged at once with a DONE carrying the attention bit.
                // Requests run to completion one at a time, so nothing is cancelled, unlike SQL
                // Server, which stops the running request.
                case 0x06: Done(0x20, 0, 0xFD); Send(0x04); break;
                default: throw new InvalidDataException("TDS message type " + type);
            }
        }
    }

    void PreLogin()
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off), terminator.
        byte[][] options = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            output.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
            offset += options[i].Length;
        }
        output.WriteByte(0xFF);
        foreach (byte[] option in options) output.Write(option);
        Send(0x04);
    }

    void Login(byte[] message)
    {
        int hostOffset = BitConverter.ToUInt16(message, 36), hostLength = BitConverter.ToUInt16(message, 38);
        session.Login(Encoding.Unicode.GetString(message, hostOffset, hostLength * 2));
        // The database is always reported as master, whatever database the LOGIN7 message asks
        // for, while SQL Server switches to the requested one.
        EnvChange(1, "master", "master");
        var collation = new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        output.WriteByte(0xE3);
        WriteUShort(3 + collation.Length);
        output.WriteByte(7);
        output.WriteByte((byte)collation.Length);
        output.Write(collation);
        output.WriteByte(0);
        // The packet size is fixed at PacketSize and the size the client asks for in LOGIN7 is
        // ignored, while SQL Server negotiates it.
        EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
        byte[] program = Encoding.Unicode.GetBytes("SqlServer stand-in");
        output.WriteByte(0xAD);
        WriteUShort(1 + 4 + 1 + program.Length + 4);
        output.WriteByte(1);
        output.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        output.WriteByte((byte)(program.Length / 2));
        output.Write(program);
        output.Write(new byte[] { 16, 0, 0x07, 0xD0 });
        Done(0, 0, 0xFD);
        Send(0x04);
    }

    void EnvChange(byte kind, string newValue, string oldValue)
    {
        byte[] n = Encoding.Unicode.GetBytes(newValue), o = Encoding.Unicode.GetBytes(oldValue);
        output.WriteByte(0xE3);
        WriteUShort(3 + n.Length + o.Length);
        output.WriteByte(kind);
        output.WriteByte((byte)(n.Length / 2));
        output.Write(n);
        output.WriteByte((byte)(o.Length / 2));
        output.Write(o);
    }

    static int SkipAllHeaders(byte[] message)
    {
        return BitConverter.ToInt32(message, 0);
    }

    void Batch(byte[] message)
    {
        int start = SkipAllHeaders(message);
        string sql = Encoding.Unicode.GetString(message, start, message.Length - start);
        Execute(sql, new Dictionary<string, TypedValue>(), false);
    }

    void Transaction(byte[] message)
    {
        int start = SkipAllHeaders(message);
        int request = BitConverter.ToUInt16(message, start);
        byte kind;
        switch (request)
        {
            case 5: session.BeginTransaction(); kind = 8; break;
            case 7: session.Commit(); kind = 9; break;
            case 8: session.Rollback(); kind = 10; break;
            default: throw new InvalidDataException("transaction request " + request);
        }
        output.WriteByte(0xE3);
        if (kind == 8)
        {
            WriteUShort(1 + 1 + 8 + 1);
            output.WriteByte(kind);
            output.WriteByte(8);
            output.Write(BitConverter.GetBytes(session.TransactionId));
            output.WriteByte(0);
        }
        else
        {
            WriteUShort(1 + 1 + 1 + 8);
            output.WriteByte(kind);
            output.WriteByte(0);
            output.WriteByte(8);
            output.Write(BitConverter.GetBytes(session.TransactionId));
        }
        Done(0, 0, 0xFD);
        Send(0x04);
    }

    void Rpc(byte[] message)
    {
        var reader = new BinaryReader(new MemoryStream(message));
        reader.BaseStream.Position = SkipAllHeaders(message);
        int nameLength = reader.ReadUInt16();
        string proc = nameLength == 0xFFFF ? (reader.ReadUInt16() == 10 ? "sp_executesql" : "proc") : Encoding.Unicode.GetString(reader.ReadBytes(nameLength * 2));
        reader.ReadUInt16();
        var values = new List<KeyValuePair<string, TypedValue>>();
        while (reader.BaseStream.Position < reader.BaseStream.Length)
        {
            string name = Encoding.Unicode.GetString(reader.ReadBytes(reader.ReadByte() * 2));
            // Each parameter's status flags are skipped, so output parameters never come back as
            // RETURNVALUE tokens as they would from SQL Server.
            reader.ReadByte();
            values.Add(new KeyValuePair<string, TypedValue>(name, TdsTypes.ReadParameter(reader)));
        }
        // Only sp_executesql is run. Any other procedure, given by name or by ProcID, gets error
        // 2812 here, whereas SQL Server would execute it.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            Error("Could not find stored procedure '" + proc + "'.", 2812);
            Done(0x02, 0, 0xFE);
            Send(0x04);
            return;
        }
        string sql = Convert.ToString(values[0].Value.Value);
        var parameters = new Dictionary<string, TypedValue>(StringComparer.OrdinalIgnoreCase);
        string[] declared = values.Count > 1 ? Session.SplitParameterDeclarations(Convert.ToString(values[1].Value.Value)) : new string[0];
        for (int i = 2; i < values.Count; i++)
        {
            string name = values[i].Key.Length > 0 ? values[i].Key : declared[i - 2].Split(' ')[0];
            parameters[name.TrimStart('@')] = values[i].Value;
        }
        Execute(sql, parameters, true);
    }

    void Execute(string sql, Dictionary<string, TypedValue> parameters, bool rpc)
    {
        byte doneToken = rpc ? (byte)0xFF : (byte)0xFD;
        bool failed = false;
        var outcomes = new List<Outcome>();
        Exception error = null;
        try
        {
            session.ExecuteBatch(sql, parameters, outcomes);
        }
        catch (Exception ex)
        {
            error = ex;
        }
        foreach (Outcome outcome in outcomes)
        {
            if (outcome.Print != null)
            {
                Message(0xAB, outcome.Print, 0, 0);
                continue;
            }
            if (outcome.Columns != null)
                ResultSet(outcome);
            Done((ushort)(0x01 | (outcome.RowCount >= 0 ? 0x10 : 0)), Math.Max(outcome.RowCount, 0), doneToken);
        }
        if (error != null)
        {
            Console.Error.WriteLine("error: " + error.Message);
            Error(error.Message, error is SqlError ? ((SqlError)error).Number : 50000);
            failed = true;
        }
        if (rpc)
        {
            output.WriteByte(0x79);
            output.Write(BitConverter.GetBytes(0));
            Done((ushort)(failed ? 0x02 : 0), 0, 0xFE);
        }
        else
            Done((ushort)(failed ? 0x02 : 0), 0, 0xFD);
        Send(0x04);
    }

    void ResultSet(Outcome outcome)
    {
        output.WriteByte(0x81);
        WriteUShort(outcome.Columns.Count);
        foreach (Column column in outcome.Columns)
        {
            output.Write(BitConverter.GetBytes(0));
            WriteUShort(0x01 | 0x08);
            TdsTypes.WriteTypeInfo(output, column.Type);
            byte[] name = Encoding.Unicode.GetBytes(column.Name);
            output.WriteByte((byte)(name.Length / 2));
            output.Write(name);
        }
        foreach (object[] row in outcome.Rows)
        {
            output.WriteByte(0xD1);
            for (int i = 0; i < row.Length; i++)
                TdsTypes.WriteValue(output, outcome.Columns[i].Type, row[i]);
        }
    }

    void Error(string text, int number)
    {
        Message(0xAA, text, number, 16);
    }

    void Message(byte token, string text, int number, byte severity)
    {
        // The server name is fixed, the procedure name is always empty and the line number is
        // always 1, where SQL Server reports the real procedure and line.
        byte[] message = Encoding.Unicode.GetBytes(text), server = Encoding.Unicode.GetBytes("standin");
        output.WriteByte(token);
        WriteUShort(4 + 1 + 1 + 2 + message.Length + 1 + server.Length + 1 + 4);
        output.Write(BitConverter.GetBytes(number));
        output.WriteByte(1);
        output.WriteByte(severity);
        WriteUShort(message.Length / 2);
        output.Write(message);
        output.WriteByte((byte)(server.Length / 2));
        output.Write(server);
        output.WriteByte(0);
        output.Write(BitConverter.GetBytes(1));
    }

    void Done(ushort status, long rowCount, byte token)
    {
        output.WriteByte(token);
        WriteUShort(status);
        WriteUShort(0xC1);
        output.Write(BitConverter.GetBytes(rowCount));
    }

    void WriteUShort(int value)
    {
        output.Write(BitConverter.GetBytes((ushort)value));
    }
}

/// <summary>
/// A value with its T-SQL type name ("int", "nvarchar", "datetime", ...).
/// </summary>
class TypedValue
{
    public string Type;
    public object Value;

    public TypedValue(string type, object value)
    {
        Type = type;
        Value = value;
    }
}

class Column
{
    public string Name, Type;
}

/// <summary>
/// What one statement gave: a result set (Columns and Rows), a row count (-1 for none) or a PRINT.
/// </summary>
class Outcome
{
    public List<Column> Columns;
    public List<object[]> Rows;
    public long RowCount = -1;
    public string Print;
}

class SqlError : Exception
{
    public readonly int Number;
    public SqlError(string message, int number = 50000) : base(message) { Number = number; }
}

/// <summary>
/// The TDS encodings of the types the stand-in sends and receives.
/// </summary>
static class TdsTypes
{
    static readonly DateTime Epoch = new DateTime(1900, 1, 1);

    public static string BaseType(string type)
    {
        type = (type ?? "").ToLowerInvariant().Trim();
        int paren = type.IndexOf('(');
        return paren < 0 ? type : type.Substring(0, paren).Trim();
    }

    public static TypedValue ReadParameter(BinaryReader reader)
    {
        byte type = reader.ReadByte();
        switch (type)
        {
            case 0x26: // INTN
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                object value = length == 0 ? null : length == 1 ? reader.ReadByte() : length == 2 ? reader.ReadInt16() : length == 4 ? reader.ReadInt32() : (object)reader.ReadInt64();
                return new TypedValue(length == 8 ? "bigint" : length == 4 ? "int" : length == 2 ? "smallint" : "tinyint", value == null ? null : (object)Convert.ToInt64(value));
            }
            case 0x68: // BITN
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                return new TypedValue("bit", length == 0 ? null : (object)(long)reader.ReadByte());
            }
            case 0x6D: // FLTN
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                return new TypedValue("float", length == 0 ? null : length == 4 ? reader.ReadSingle() : (object)reader.ReadDouble());
            }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
            {
                reader.ReadByte();
                byte precision = reader.ReadByte(), scale = reader.ReadByte();
                int length = reader.ReadByte();
                if (length == 0) return new TypedValue("decimal(" + precision + "," + scale + ")", null);
                bool positive = reader.ReadByte() == 1;
                var bytes = reader.ReadBytes(length - 1);
                decimal value = 0;
                for (int i = bytes.Length - 1; i >= 0; i--) value = value * 256 + bytes[i];
                for (int i = 0; i < scale; i++) value /= 10;
                return new TypedValue("decimal(" + precision + "," + scale + ")", positive ? value : -value);
            }
            case 0x6F: // DATETIMN
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                if (length == 0) return new TypedValue("datetime", null);
                int days = length == 8 ? reader.ReadInt32() : reader.ReadUInt16();
                long ticks = length == 8 ? reader.ReadUInt32() : reader.ReadUInt16() * 60L * 300;
                return new TypedValue("datetime", Epoch.AddDays(days).AddMilliseconds(ticks * 10 / 3.0));
            }
            case 0x28: // DATEN
            {
                int length = reader.ReadByte();
                if (length == 0) return new TypedValue("date", null);
                var b = reader.ReadBytes(3);
                return new TypedValue("date", DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16));
            }
            case 0x2A: // DATETIME2N
            {
                byte scale = reader.ReadByte();
                int length = reader.ReadByte();
                if (length == 0) return new TypedValue("datetime2", null);
                var b = reader.ReadBytes(length);
                long time = 0;
                for (int i = length - 4; i >= 0; i--) time = time * 256 + b[i];
                for (int i = scale; i < 7; i++) time *= 10;
                int days = b[length - 3] | b[length - 2] << 8 | b[length - 1] << 16;
                return new TypedValue("datetime2", DateTime.MinValue.AddDays(days).AddTicks(time));
            }
            case 0x24: // GUID
            {
                reader.ReadByte();
                int length = reader.ReadByte();
                return new TypedValue("uniqueidentifier", length == 0 ? null : (object)new Guid(reader.ReadBytes(16)).ToString().ToUpperInvariant());
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR, NCHAR, VARCHAR, CHAR
            {
                int max = reader.ReadUInt16();
                reader.ReadBytes(5);
                bool unicode = type == 0xE7 || type == 0xEF;
                byte[] data = max == 0xFFFF ? ReadPlp(reader) : ReadShort(reader);
                string name = unicode ? "nvarchar" : "varchar";
                // Single-byte strings are decoded as Latin-1 whatever collation the parameter
                // carries, while SQL Server uses the collation's code page.
                return new TypedValue(name, data == null ? null : unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data));
            }
            case 0xA5: case 0xAD: // VARBINARY, BINARY
            {
                int max = reader.ReadUInt16();
                return new TypedValue("varbinary", max == 0xFFFF ? ReadPlp(reader) : ReadShort(reader));
            }
            case 0x63: case 0x23: // NTEXT, TEXT
            {
                reader.ReadInt32();
                reader.ReadBytes(5);
                int length = reader.ReadInt32();
                return new TypedValue("nvarchar", length < 0 ? null : type == 0x63 ? Encoding.Unicode.GetString(reader.ReadBytes(length)) : Encoding.Latin1.GetString(reader.ReadBytes(length)));
            }
            default:
                throw new SqlError("parameter of TDS type 0x" + type.ToString("X2") + " is not supported");
        }
    }

    static byte[] ReadShort(BinaryReader reader)
    {
        int length = reader.ReadUInt16();
        return length == 0xFFFF ? null : reader.ReadBytes(length);
    }

    static byte[] ReadPlp(BinaryReader reader)
    {
        ulong total = reader.ReadUInt64();
        if (total == ulong.MaxValue) return null;
        var data = new MemoryStream();
        for (int chunk = reader.ReadInt32(); chunk > 0; chunk = reader.ReadInt32())
            data.Write(reader.ReadBytes(chunk));
        return data.ToArray();
    }

    public static void WriteTypeInfo(Stream output, string type)
    {
        string baseType = BaseType(type);
        switch (baseType)
        {
            case "bit": output.Write(new byte[] { 0x68, 1 }); break;
            case "tinyint": output.Write(new byte[] { 0x26, 1 }); break;
            case "smallint": output.Write(new byte[] { 0x26, 2 }); break;
            case "int": output.Write(new byte[] { 0x26, 4 }); break;
            case "bigint": output.Write(new byte[] { 0x26, 8 }); break;
            // real is sent as an 8-byte float, not the 4-byte form SQL Server uses for real
            // columns.
            case "float": case "real": output.Write(new byte[] { 0x6D, 8 }); break;
            // date, smalldatetime and datetime2 columns are all described as datetime, so the
            // client gets that type and its 1/300-second precision rather than the column's own
            // type.
            case "datetime": case "smalldatetime": case "date": case "datetime2": output.Write(new byte[] { 0x6F, 8 }); break;
            case "uniqueidentifier": output.Write(new byte[] { 0x24, 16 }); break;
            // money and smallmoney go out as decimal(19,4), and every decimal uses the 17-byte
            // form regardless of precision, where SQL Server sends MONEYN and picks the length
            // from the precision.
            case "decimal": case "numeric": case "money": case "smallmoney":
            {
                Precision(type, out byte precision, out byte scale);
                output.Write(new byte[] { 0x6A, 17, precision, scale });
                break;
            }
            case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                output.Write(new byte[] { 0xA5, 0xFF, 0xFF });
                break;
            // Every other type, char, varchar and text included, is described as nvarchar(max)
            // with a fixed collation, unlike SQL Server, which sends each column's own type.
            default:
                output.Write(new byte[] { 0xE7, 0xFF, 0xFF, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                break;
        }
    }

    static void Precision(string type, out byte precision, out byte scale)
    {
        precision = 18;
        scale = 0;
        string baseType = BaseType(type);
        if (baseType == "money" || baseType == "smallmoney") { precision = 19; scale = 4; return; }
        int open = type.IndexOf('(');
        if (open < 0) return;
        string[] parts = type.Substring(open + 1).TrimEnd(')', ' ').Split(',');
        precision = byte.Parse(parts[0].Trim());
        if (parts.Length > 1) scale = byte.Parse(parts[1].Trim());
    }

    public static void WriteValue(Stream output, string type, object value)
    {
        string baseType = BaseType(type);
        switch (baseType)
        {
            case "bit": case "tinyint": case "smallint": case "int": case "bigint":
            {
                int length = baseType == "bit" || baseType == "tinyint" ? 1 : baseType == "smallint" ? 2 : baseType == "int" ? 4 : 8;
                if (value == null) { output.WriteByte(0); return; }
                long number = Values.ToLong(value);
                output.WriteByte((byte)length);
                output.Write(BitConverter.GetBytes(number), 0, length);
                return;
            }
            case "float": case "real":
                if (value == null) { output.WriteByte(0); return; }
                output.WriteByte(8);
                output.Write(BitConverter.GetBytes(Values.ToDouble(value)));
                return;
            case "datetime": case "smalldatetime": case "date": case "datetime2":
            {
                if (value == null) { output.WriteByte(0); return; }
                DateTime date = Values.ToDate(value);
                output.WriteByte(8);
                output.Write(BitConverter.GetBytes((int)(date.Date - Epoch).TotalDays));
                output.Write(BitConverter.GetBytes((uint)Math.Round((date - date.Date).TotalMilliseconds * 0.3)));
                return;
            }
            case "uniqueidentifier":
                if (value == null) { output.WriteByte(0); return; }
                output.WriteByte(16);
                output.Write(Guid.Parse(Convert.ToString(value)).ToByteArray());
                return;
            case "decimal": case "numeric": case "money": case "smallmoney":
            {
                if (value == null) { output.WriteByte(0); return; }
                Precision(type, out byte precision, out byte scale);
                decimal number = Math.Round(Values.ToDecimal(value), scale);
                output.WriteByte(17);
                output.WriteByte((byte)(number < 0 ? 0 : 1));
                decimal scaled = Math.Abs(number);
                for (int i = 0; i < scale; i++) scaled *= 10;
                var bits = decimal.GetBits(decimal.Truncate(scaled));
                output.Write(BitConverter.GetBytes(bits[0]));
                output.Write(BitConverter.GetBytes(bits[1]));
                output.Write(BitConverter.GetBytes(bits[2]));
                output.Write(BitConverter.GetBytes(0));
                return;
            }
            case "varbinary": case "binary": case "image": case "timestamp": case "rowversion":
                WritePlp(output, value == null ? null : value as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(value)));
                return;
            default:
                WritePlp(output, value == null ? null : Encoding.Unicode.GetBytes(Values.ToText(value)));
                return;
        }
    }

    static void WritePlp(Stream output, byte[] data)
    {
        if (data == null) { output.Write(BitConverter.GetBytes(ulong.MaxValue)); return; }
        output.Write(BitConverter.GetBytes((ulong)data.Length));
        if (data.Length > 0)
        {
            output.Write(BitConverter.GetBytes(data.Length));
            output.Write(data);
        }
        output.Write(BitConverter.GetBytes(0));
    }
}
