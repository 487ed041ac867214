// Part of the stand-in for Microsoft SQL Server: writes TDS response tokens, result sets with SQL Server's types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The SQL Server types a result column is sent as.</summary>
    internal enum SqlType { Guid, DateTime, DateTime2, Bit, TinyInt, SmallInt, Int, BigInt, Decimal, Float, Real, NVarChar, NVarCharMax, VarBinary }

    /// <summary>Builds the token stream of one response message.</summary>
    internal sealed class TdsWriter
    {
        #region Constants
        /// <summary>DONE status: more results follow.</summary>
        public const ushort DoneMore = 0x01;
        /// <summary>DONE status: the statement failed.</summary>
        public const ushort DoneError = 0x02;
        /// <summary>DONE status: the row count is valid.</summary>
        public const ushort DoneCount = 0x10;
        /// <summary>DONE status: acknowledges an attention (cancel).</summary>
        public const ushort DoneAttn = 0x20;
        /// <summary>DONE token of a batch.</summary>
        public const byte Done = 0xFD;
        /// <summary>DONEPROC token: end of an RPC.</summary>
        public const byte DoneProc = 0xFE;
        /// <summary>DONEINPROC token: end of a statement inside an RPC.</summary>
        public const byte DoneInProc = 0xFF;
        /// <summary>SQL_Latin1_General_CP1_CI_AS, the collation sent for every character column.</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly DateTime _base1900 = new DateTime(1900, 1, 1);
        #endregion

        #region Fields
        private readonly MemoryStream _ms = new MemoryStream();
        private readonly BinaryWriter _w;
        #endregion

        #region Construction
        /// <summary>Starts an empty response.</summary>
        public TdsWriter()
        {
            _w = new BinaryWriter(_ms, Encoding.Unicode);
        }
        #endregion

        #region Tokens
        /// <summary>The response written so far.</summary>
        public byte[] ToArray()
        {
            return _ms.ToArray();
        }

        /// <summary>Appends another response's tokens to this one.</summary>
        public void Append(TdsWriter other)
        {
            other._w.Flush();
            other._ms.WriteTo(_ms);
        }

        private void BVarChar(string s)
        {
            _w.Write((byte)s.Length);
            _w.Write(Encoding.Unicode.GetBytes(s));
        }

        private void UsVarChar(string s)
        {
            _w.Write((ushort)s.Length);
            _w.Write(Encoding.Unicode.GetBytes(s));
        }

        /// <summary>ENVCHANGE with text values (database, packet size).</summary>
        public void EnvChange(byte type, string newValue, string oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
            _w.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        /// <summary>ENVCHANGE with binary values (collation, transaction begin/commit/rollback, reset ack).</summary>
        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            _w.Write((byte)0xE3);
            _w.Write((ushort)(3 + newValue.Length + oldValue.Length));
            _w.Write(type);
            _w.Write((byte)newValue.Length);
            _w.Write(newValue);
            _w.Write((byte)oldValue.Length);
            _w.Write(oldValue);
        }

        /// <summary>LOGINACK for TDS 7.4.</summary>
        public void LoginAck()
        {
            const string name = "Microsoft SQL Server";
            _w.Write((byte)0xAD);
            _w.Write((ushort)(1 + 4 + 1 + 2 * name.Length + 4));
            _w.Write((byte)1);
            _w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(name);
            _w.Write(new byte[] { 12, 0, 0x07, 0xD0 });
        }

        /// <summary>ERROR (or INFO when info is true) token.</summary>
        public void Error(TdsError e, bool info = false)
        {
            // The server name here is fixed, the procedure name is empty, and state and line
            // number are always 1; SQL Server sends its own instance name and the line of the
            // failing statement.
            const string server = "TVAMS-SQL";
            string text = e.Text;
            _w.Write(info ? (byte)0xAB : (byte)0xAA);
            _w.Write((ushort)(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * server.Length + 1 + 4));
            _w.Write(e.Number);
            _w.Write((byte)1);
            _w.Write(e.Class);
            UsVarChar(text);
            BVarChar(server);
            BVarChar("");
            _w.Write(1);
        }

        /// <summary>DONE, DONEPROC or DONEINPROC token.</summary>
        public void WriteDone(byte token, ushort status, ushort curCmd, long count)
        {
            _w.Write(token);
            _w.Write(status);
            _w.Write(curCmd);
            _w.Write(count);
        }

        /// <summary>RETURNSTATUS token of an RPC.</summary>
        public void ReturnStatus(int value)
        {
            _w.Write((byte)0x79);
            _w.Write(value);
        }
        #endregion

        #region Result sets
        /// <summary>
        /// The type a column is sent as: the T-SQL type of its declared type when SQLite knows one, else decided
        /// by its values (integers int or bigint, reals float, text nvarchar; text that is all stored datetimes
        /// or all stored GUIDs is datetime or uniqueidentifier).
        /// </summary>
        public static SqlType Decide(string decl, List<object[]> rows, int col, out byte precision, out byte scale)
        {
            int[] args;
            string t = SqlRewriter.ParseDecl(decl, out args);
            precision = 18;
            scale = 0;
            var values = rows.Select(r => r[col]).Where(v => !Functions.IsNull(v)).ToList();
            switch (t)
            {
                case "uniqueidentifier": return SqlType.Guid;
                case "datetime": case "smalldatetime": case "datetime2": case "date": return DateType(values);
                case "bit": return SqlType.Bit;
                case "tinyint": return SqlType.TinyInt;
                case "smallint": return SqlType.SmallInt;
                case "int": return SqlType.Int;
                case "bigint": return SqlType.BigInt;
                case "decimal": case "numeric":
                    precision = (byte)(args.Length > 0 ? args[0] : 18);
                    scale = (byte)(args.Length > 1 ? args[1] : 0);
                    return SqlType.Decimal;
                case "money": case "smallmoney": precision = 19; scale = 4; return SqlType.Decimal;
                case "float": return SqlType.Float;
                case "real": return SqlType.Real;
                case "char": case "varchar": case "nchar": case "nvarchar": case "text": case "ntext": case "sysname": case "xml":
                    return values.Any(v => Functions.ToText(v).Length > 4000) ? SqlType.NVarCharMax : SqlType.NVarChar;
                case "binary": case "varbinary": case "image": case "timestamp": case "rowversion": return SqlType.VarBinary;
            }
            // A column without a known declared type takes its type from its values here, so the
            // same query can give other types for other data; SQL Server takes result types from
            // column and expression definitions, not from the rows.
            if (values.Any(v => v is byte[])) return SqlType.VarBinary;
            if (values.Any(v => v is string))
            {
                var texts = values.OfType<string>().ToList();
                if (texts.Count == values.Count && texts.All(Functions.IsStoredDate)) return DateType(values);
                if (texts.Count == values.Count && texts.All(Functions.IsStoredGuid)) return SqlType.Guid;
                return values.Any(v => Functions.ToText(v).Length > 4000) ? SqlType.NVarCharMax : SqlType.NVarChar;
            }
            if (values.Any(v => v is double)) return SqlType.Float;
            return values.All(v => (long)v >= int.MinValue && (long)v <= int.MaxValue) ? SqlType.Int : SqlType.BigInt;
        }

        private static SqlType DateType(List<object> values)
        {
            foreach (object v in values)
            {
                DateTime d = Functions.ToDate(v).Value;
                if (d.Year < 1753) return SqlType.DateTime2;
            }
            return SqlType.DateTime;
        }

        /// <summary>COLMETADATA for the given columns.</summary>
        public void ColMetadata(string[] names, SqlType[] types, byte[] precisions, byte[] scales)
        {
            _w.Write((byte)0x81);
            _w.Write((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                _w.Write(0);
                // Flags 0x0009 set the nullable bit on every column; SQL Server clears it for NOT
                // NULL columns.
                _w.Write((ushort)0x0009);
                switch (types[i])
                {
                    case SqlType.Guid: _w.Write(new byte[] { 0x24, 16 }); break;
                    case SqlType.DateTime: _w.Write(new byte[] { 0x6F, 8 }); break;
                    case SqlType.DateTime2: _w.Write(new byte[] { 0x2A, 3 }); break;
                    case SqlType.Bit: _w.Write(new byte[] { 0x68, 1 }); break;
                    case SqlType.TinyInt: _w.Write(new byte[] { 0x26, 1 }); break;
                    case SqlType.SmallInt: _w.Write(new byte[] { 0x26, 2 }); break;
                    case SqlType.Int: _w.Write(new byte[] { 0x26, 4 }); break;
                    case SqlType.BigInt: _w.Write(new byte[] { 0x26, 8 }); break;
                    // Length 17 is sent for every precision; SQL Server sends 5, 9, 13 or 17 bytes
                    // according to the precision.
                    case SqlType.Decimal: _w.Write(new byte[] { 0x6A, 17, precisions[i], scales[i] }); break;
                    case SqlType.Float: _w.Write(new byte[] { 0x6D, 8 }); break;
                    case SqlType.Real: _w.Write(new byte[] { 0x6D, 4 }); break;
                    // Every character column gets the fixed collation and a maximum of 8000 bytes;
                    // SQL Server sends each column's own collation and declared length.
                    case SqlType.NVarChar: _w.Write((byte)0xE7); _w.Write((ushort)8000); _w.Write(Collation); break;
                    case SqlType.NVarCharMax: _w.Write((byte)0xE7); _w.Write((ushort)0xFFFF); _w.Write(Collation); break;
                    case SqlType.VarBinary: _w.Write((byte)0xA5); _w.Write((ushort)0xFFFF); break;
                }
                BVarChar(names[i]);
            }
        }

        /// <summary>One ROW token with the values encoded as the columns' types.</summary>
        public void Row(object[] values, SqlType[] types, byte[] scales)
        {
            _w.Write((byte)0xD1);
            for (int i = 0; i < values.Length; i++) Value(values[i], types[i], scales[i]);
        }

        private void Value(object v, SqlType type, byte scale)
        {
            bool isNull = Functions.IsNull(v);
            try
            {
                switch (type)
                {
                    case SqlType.Guid:
                        if (isNull) { _w.Write((byte)0); break; }
                        _w.Write((byte)16);
                        _w.Write(v is byte[] ? (byte[])v : Guid.Parse(Functions.ToText(v)).ToByteArray());
                        break;
                    case SqlType.DateTime:
                        if (isNull) { _w.Write((byte)0); break; }
                        DateTime d = Functions.ToDate(v).Value;
                        _w.Write((byte)8);
                        _w.Write((int)(d.Date - _base1900).TotalDays);
                        _w.Write((uint)Math.Round((d - d.Date).TotalMilliseconds * 0.3));
                        break;
                    case SqlType.DateTime2:
                        if (isNull) { _w.Write((byte)0); break; }
                        DateTime d2 = Functions.ToDate(v).Value;
                        _w.Write((byte)7);
                        _w.Write((uint)((d2 - d2.Date).Ticks / TimeSpan.TicksPerMillisecond));
                        int days = (int)(d2.Date.Ticks / TimeSpan.TicksPerDay);
                        _w.Write(new[] { (byte)days, (byte)(days >> 8), (byte)(days >> 16) });
                        break;
                    case SqlType.Bit:
                        if (isNull) { _w.Write((byte)0); break; }
                        _w.Write((byte)1);
                        _w.Write((byte)(ToDouble(v) != 0 ? 1 : 0));
                        break;
                    case SqlType.TinyInt: case SqlType.SmallInt: case SqlType.Int: case SqlType.BigInt:
                        if (isNull) { _w.Write((byte)0); break; }
                        long n = checked((long)Math.Truncate(ToDouble(v)));
                        if (v is long) n = (long)v;
                        if (type == SqlType.TinyInt) { _w.Write((byte)1); _w.Write(checked((byte)n)); }
                        else if (type == SqlType.SmallInt) { _w.Write((byte)2); _w.Write(checked((short)n)); }
                        else if (type == SqlType.Int) { _w.Write((byte)4); _w.Write(checked((int)n)); }
                        else { _w.Write((byte)8); _w.Write(n); }
                        break;
                    case SqlType.Decimal:
                        if (isNull) { _w.Write((byte)0); break; }
                        decimal m = v is string ? decimal.Parse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture) : Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                        m = decimal.Truncate(Math.Round(m, scale, MidpointRounding.AwayFromZero) * (decimal)Math.Pow(10, scale));
                        int[] bits = decimal.GetBits(m);
                        _w.Write((byte)17);
                        _w.Write((byte)(m < 0 ? 0 : 1));
                        _w.Write(bits[0]);
                        _w.Write(bits[1]);
                        _w.Write(bits[2]);
                        _w.Write(0);
                        break;
                    case SqlType.Float: case SqlType.Real:
                        if (isNull) { _w.Write((byte)0); break; }
                        if (type == SqlType.Real) { _w.Write((byte)4); _w.Write((float)ToDouble(v)); }
                        else { _w.Write((byte)8); _w.Write(ToDouble(v)); }
                        break;
                    case SqlType.NVarChar:
                        if (isNull) { _w.Write((ushort)0xFFFF); break; }
                        byte[] s = Encoding.Unicode.GetBytes(Functions.ToText(v));
                        _w.Write((ushort)s.Length);
                        _w.Write(s);
                        break;
                    case SqlType.NVarCharMax: case SqlType.VarBinary:
                        if (isNull) { _w.Write(ulong.MaxValue); break; }
                        byte[] b = v is byte[] ? (byte[])v : Encoding.Unicode.GetBytes(Functions.ToText(v));
                        _w.Write((ulong)b.Length);
                        if (b.Length > 0) { _w.Write(b.Length); _w.Write(b); }
                        _w.Write(0);
                        break;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
            {
                throw new TdsError(type == SqlType.Guid ? 8169 : 245, 16, "Conversion failed when converting the value '" + Functions.ToText(v) + "' to data type " + type.ToString().ToLowerInvariant() + ".");
            }
        }

        private static double ToDouble(object v)
        {
            if (v is string) return double.Parse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            return Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
