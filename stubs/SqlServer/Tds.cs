// Part of the SQL Server stand-in (see Program.cs): the TDS encodings of values, result sets and tokens.
using System.Buffers.Binary;
using System.Globalization;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

class TokenWriter
{
    readonly MemoryStream buffer = new MemoryStream();

    public void Byte(byte value) => buffer.WriteByte(value);
    public void Bytes(byte[] value) => buffer.Write(value);
    public void UInt16(ushort value) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, value); buffer.Write(b); }
    public void UInt16BigEndian(ushort value) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16BigEndian(b, value); buffer.Write(b); }
    public void UInt32(uint value) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, value); buffer.Write(b); }
    public void UInt32BigEndian(uint value) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32BigEndian(b, value); buffer.Write(b); }
    public void UInt64(ulong value) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteUInt64LittleEndian(b, value); buffer.Write(b); }

    public void BVarChar(string value)
    {
        Byte((byte)value.Length);
        Bytes(Encoding.Unicode.GetBytes(value));
    }

    public byte[] ToArray() => buffer.ToArray();
}

/// <summary>Reads an RPC request: parameter names, their TYPE_INFO and their values.</summary>
class TokenReader
{
    readonly byte[] data;
    int position;

    public TokenReader(byte[] data) { this.data = data; }

    public bool End => position >= data.Length;
    public void Skip(int count) => position += count;
    public int Int32At(int offset) => BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(offset));
    public byte Byte() => data[position++];
    public ushort UInt16() { ushort v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(position)); position += 2; return v; }
    byte[] Take(int count) { byte[] v = data.AsSpan(position, count).ToArray(); position += count; return v; }
    public string Text(int chars) => Encoding.Unicode.GetString(Take(chars * 2));

    /// <summary>One parameter value after its TYPE_INFO: int (INTN), datetime (DATETIMN) or nvarchar, null as null.</summary>
    public object Value()
    {
        byte type = Byte();
        switch (type)
        {
            case 0x26: // INTN
                {
                    Byte();
                    byte length = Byte();
                    byte[] v = Take(length);
                    return length switch
                    {
                        0 => null,
                        1 => (long)v[0],
                        2 => (long)BinaryPrimitives.ReadInt16LittleEndian(v),
                        4 => (long)BinaryPrimitives.ReadInt32LittleEndian(v),
                        _ => BinaryPrimitives.ReadInt64LittleEndian(v),
                    };
                }
            case 0x6F: // DATETIMN
                {
                    Byte();
                    byte length = Byte();
                    byte[] v = Take(length);
                    if (length == 0) return null;
                    if (length == 4)
                    {
                        return new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadUInt16LittleEndian(v))
                            .AddMinutes(BinaryPrimitives.ReadUInt16LittleEndian(v.AsSpan(2)));
                    }
                    return new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(v))
                        .AddMilliseconds(Math.Round(BinaryPrimitives.ReadUInt32LittleEndian(v.AsSpan(4)) / 0.3));
                }
            case 0xE7: // NVARCHAR
            case 0xEF: // NCHAR
                {
                    ushort max = UInt16();
                    Take(5);
                    if (max != 0xFFFF)
                    {
                        ushort length = UInt16();
                        return length == 0xFFFF ? null : Encoding.Unicode.GetString(Take(length));
                    }
                    ulong total = BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
                    if (total == ulong.MaxValue) return null;
                    var text = new MemoryStream();
                    for (int chunk; (chunk = BinaryPrimitives.ReadInt32LittleEndian(Take(4))) > 0;) text.Write(Take(chunk));
                    return Encoding.Unicode.GetString(text.ToArray());
                }
            default:
                // Parameters of any other TDS type, such as bit, decimal or varbinary, end the
                // call with an error here, whereas SQL Server accepts them.
                throw new NotSupportedException($"The stand-in takes no parameters of TDS type 0x{type:X2}.");
        }
    }
}

/// <summary>
/// A query's rows, read whole, with a SQL Server type for each column: int or bigint, float, datetime
/// (the columns declared DATETIME) or nvarchar.
/// </summary>
class ResultSet
{
    enum Kind { Int, BigInt, Float, DateTime, Text, LongText }

    readonly string[] names;
    readonly Kind[] kinds;
    public readonly List<object[]> Rows = new List<object[]>();

    public ResultSet(SqliteDataReader reader)
    {
        int count = reader.FieldCount;
        names = new string[count];
        kinds = new Kind[count];
        var declared = new string[count];
        for (int i = 0; i < count; i++)
        {
            names[i] = reader.GetName(i);
            try { declared[i] = reader.GetDataTypeName(i).ToUpperInvariant(); } catch (Exception) { declared[i] = ""; }
        }
        while (reader.Read())
        {
            var row = new object[count];
            reader.GetValues(row);
            Rows.Add(row);
        }
        // Column types come from the declared type that SQLite reports and, where that says
        // nothing, from the values read. The same query can therefore describe a column as int on
        // one call and nvarchar on another, whereas SQL Server's metadata depends only on the
        // query and its tables.
        for (int i = 0; i < count; i++) kinds[i] = KindOf(declared[i], i);
    }

    Kind KindOf(string declared, int column)
    {
        var values = Rows.Select(r => r[column]).Where(v => !(v is DBNull)).ToList();
        if (declared.Contains("DATE") || declared.Contains("TIME")) return Kind.DateTime;
        bool text = declared.Contains("CHAR") || declared.Contains("TEXT") || declared.Contains("CLOB");
        bool number = declared.Contains("INT") || declared.Contains("FLOA") || declared.Contains("REAL") || declared.Contains("DOUB");
        if (!text && !number)
        {
            if (values.Count > 0 && values.All(v => v is long)) declared = "INT";
            else if (values.Count > 0 && values.All(v => v is long || v is double)) declared = "FLOAT";
            else text = true;
        }
        if (text) return values.Any(v => Convert.ToString(v, CultureInfo.InvariantCulture).Length > 4000) ? Kind.LongText : Kind.Text;
        if (!declared.Contains("INT")) return Kind.Float;
        return values.All(v => !(v is long l) || (l >= int.MinValue && l <= int.MaxValue)) ? Kind.Int : Kind.BigInt;
    }

    public void Write(TokenWriter w)
    {
        w.Byte(0x81);
        w.UInt16((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.UInt32(0);
            // Every column is flagged nullable whatever its declaration, whereas SQL Server
            // reports each column's real nullability.
            w.UInt16(0x0001);
            switch (kinds[i])
            {
                case Kind.Int: w.Byte(0x26); w.Byte(4); break;
                case Kind.BigInt: w.Byte(0x26); w.Byte(8); break;
                case Kind.Float: w.Byte(0x6D); w.Byte(8); break;
                case Kind.DateTime: w.Byte(0x6F); w.Byte(8); break;
                default:
                    w.Byte(0xE7);
                    // Text columns go out as nvarchar(4000), or as nvarchar(max) when a value in
                    // this result runs past 4000 characters, rather than with their declared
                    // length.
                    w.UInt16(kinds[i] == Kind.Text ? (ushort)8000 : (ushort)0xFFFF);
                    w.Bytes(Session.Collation);
                    break;
            }
            w.BVarChar(names[i]);
        }
        foreach (object[] row in Rows)
        {
            w.Byte(0xD1);
            for (int i = 0; i < names.Length; i++) WriteValue(w, kinds[i], row[i]);
        }
    }

    static void WriteValue(TokenWriter w, Kind kind, object value)
    {
        switch (kind)
        {
            case Kind.Int:
            case Kind.BigInt:
                {
                    long? n = value is long l ? l : Number(value) is double d && d == Math.Floor(d) ? (long)d : null;
                    if (n == null) { w.Byte(0); break; }
                    w.Byte(kind == Kind.Int ? (byte)4 : (byte)8);
                    if (kind == Kind.Int) w.UInt32((uint)(int)n.Value); else w.UInt64((ulong)n.Value);
                    break;
                }
            case Kind.Float:
                {
                    double? d = Number(value);
                    if (d == null) { w.Byte(0); break; }
                    w.Byte(8);
                    w.UInt64((ulong)BitConverter.DoubleToInt64Bits(d.Value));
                    break;
                }
            case Kind.DateTime:
                {
                    DateTime? t = value is string s ? TSql.Date(s) : null;
                    if (t == null) { w.Byte(0); break; }
                    var day = new DateTime(1900, 1, 1);
                    w.Byte(8);
                    w.UInt32((uint)(t.Value.Date - day).Days);
                    w.UInt32((uint)Math.Round(t.Value.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                }
            case Kind.Text:
                {
                    if (value is DBNull) { w.UInt16(0xFFFF); break; }
                    byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.UInt16((ushort)b.Length);
                    w.Bytes(b);
                    break;
                }
            default:
                {
                    if (value is DBNull) { w.UInt64(ulong.MaxValue); break; }
                    byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.UInt64((ulong)b.Length);
                    w.UInt32((uint)b.Length);
                    w.Bytes(b);
                    w.UInt32(0);
                    break;
                }
        }
    }

    /// <summary>A number column's value as SQL Server reads it: blank text is 0, other text that is no number is NULL.</summary>
    static double? Number(object value)
    {
        switch (value)
        {
            case long l: return l;
            case double d: return d;
            case string s when s.Trim() == "": return 0;
            case string s when double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d): return d;
            default: return null;
        }
    }
}
