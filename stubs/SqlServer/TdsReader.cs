// Part of the stand-in for Microsoft SQL Server: reads the fields of client requests (LOGIN7, RPC parameters).
using System;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads little-endian TDS fields from a request payload.</summary>
    internal sealed class TdsReader
    {
        #region Fields
        private readonly byte[] _data;
        private int _pos;
        #endregion

        #region Construction
        /// <summary>Reads the given payload from its start.</summary>
        public TdsReader(byte[] data)
        {
            _data = data;
        }
        #endregion

        #region Primitives
        /// <summary>True when the whole payload has been read.</summary>
        public bool End
        {
            get { return _pos >= _data.Length; }
        }

        /// <summary>The next byte, not consumed.</summary>
        public byte Peek()
        {
            return _data[_pos];
        }

        /// <summary>Reads one byte.</summary>
        public byte Byte()
        {
            return _data[_pos++];
        }

        /// <summary>Reads an unsigned 16-bit integer.</summary>
        public ushort UInt16()
        {
            ushort v = BitConverter.ToUInt16(_data, _pos);
            _pos += 2;
            return v;
        }

        /// <summary>Reads a signed 32-bit integer.</summary>
        public int Int32()
        {
            int v = BitConverter.ToInt32(_data, _pos);
            _pos += 4;
            return v;
        }

        /// <summary>Reads a signed 64-bit integer.</summary>
        public long Int64()
        {
            long v = BitConverter.ToInt64(_data, _pos);
            _pos += 8;
            return v;
        }

        /// <summary>Reads count bytes.</summary>
        public byte[] Bytes(int count)
        {
            var b = new byte[count];
            Buffer.BlockCopy(_data, _pos, b, 0, count);
            _pos += count;
            return b;
        }

        /// <summary>Reads count bytes of UTF-16 text.</summary>
        public string Unicode(int byteCount)
        {
            string s = Encoding.Unicode.GetString(_data, _pos, byteCount);
            _pos += byteCount;
            return s;
        }

        /// <summary>Reads a B_VARCHAR (byte length in characters, then UTF-16).</summary>
        public string BVarChar()
        {
            return Unicode(Byte() * 2);
        }

        /// <summary>Skips the ALL_HEADERS block that starts SQL batch, RPC and transaction manager requests.</summary>
        public void SkipAllHeaders()
        {
            _pos += BitConverter.ToInt32(_data, _pos);
        }

        /// <summary>The rest of the payload as UTF-16 text (a SQL batch).</summary>
        public string Rest()
        {
            return Unicode(_data.Length - _pos);
        }
        #endregion

        #region Typed values
        /// <summary>
        /// Reads a TYPE_INFO and the value that follows (an RPC parameter), as SQLite stores it: integers and bits
        /// as long, decimals and floats as double, GUIDs and datetimes as text in their stored format, strings as
        /// string, binary as byte[], NULL as null. isText tells whether the declared type is a character type.
        /// </summary>
        public object TypedValue(out bool isText)
        {
            byte type = Byte();
            isText = false;
            switch (type)
            {
                case 0x30: return (long)Byte();
                case 0x34: return (long)(short)UInt16();
                case 0x38: return (long)Int32();
                case 0x7F: return Int64();
                case 0x32: return (long)(Byte() != 0 ? 1 : 0);
                case 0x3E: return BitConverter.Int64BitsToDouble(Int64());
                case 0x3B: return (double)BitConverter.Int32BitsToSingle(Int32());
                case 0x3C: return Money(8);
                case 0x3D: return Functions.FormatDate(DateTimeValue(8));
                case 0x26: { Byte(); int n = Byte(); return n == 0 ? null : n == 1 ? (long)Byte() : n == 2 ? (long)(short)UInt16() : n == 4 ? (long)Int32() : (object)Int64(); }
                case 0x68: { Byte(); int n = Byte(); return n == 0 ? null : (object)(long)(Byte() != 0 ? 1 : 0); }
                case 0x6D: { Byte(); int n = Byte(); return n == 0 ? null : n == 4 ? (double)BitConverter.Int32BitsToSingle(Int32()) : (object)BitConverter.Int64BitsToDouble(Int64()); }
                case 0x6E: { Byte(); int n = Byte(); return n == 0 ? null : (object)Money(n); }
                case 0x6F: { Byte(); int n = Byte(); return n == 0 ? null : Functions.FormatDate(DateTimeValue(n)); }
                case 0x24: { Byte(); int n = Byte(); return n == 0 ? null : new Guid(Bytes(16)).ToString(); }
                case 0x6A: case 0x6C: return DecimalValue();
                case 0x28: { int n = Byte(); return n == 0 ? null : Functions.FormatDate(new DateTime(0).AddDays(UInt24())); }
                case 0x29: case 0x2A: case 0x2B: return DateTime2Value(type);
                case 0xE7: case 0xEF: case 0xA7: case 0xAF:
                    {
                        isText = true;
                        int max = UInt16();
                        _pos += 5;
                        byte[] raw = max == 0xFFFF ? Plp() : ShortBytes();
                        if (raw == null) return null;
                        return Functions.Normalize(type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw));
                    }
                case 0x63: case 0x23:
                    {
                        isText = true;
                        Int32();
                        _pos += 5;
                        int n = Int32();
                        if (n < 0) return null;
                        return Functions.Normalize(type == 0x63 ? Unicode(n) : Encoding.Latin1.GetString(Bytes(n)));
                    }
                case 0xA5: case 0xAD:
                    return UInt16() == 0xFFFF ? Plp() : ShortBytes();
                case 0x22:
                    {
                        Int32();
                        int n = Int32();
                        return n < 0 ? null : Bytes(n);
                    }
            }
            throw new TdsError(8016, 16, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Unknown data type 0x" + type.ToString("X2") + ".");
        }

        private byte[] ShortBytes()
        {
            int n = UInt16();
            return n == 0xFFFF ? null : Bytes(n);
        }

        private byte[] Plp()
        {
            ulong total = (ulong)Int64();
            if (total == ulong.MaxValue) return null;
            var ms = new System.IO.MemoryStream();
            for (int chunk = Int32(); chunk != 0; chunk = Int32()) ms.Write(Bytes(chunk), 0, chunk);
            return ms.ToArray();
        }

        private int UInt24()
        {
            int v = _data[_pos] | (_data[_pos + 1] << 8) | (_data[_pos + 2] << 16);
            _pos += 3;
            return v;
        }

        private double Money(int n)
        {
            long v = n == 4 ? Int32() : ((long)Int32() << 32) | (uint)Int32();
            return (double)(v / 10000m);
        }

        private DateTime DateTimeValue(int n)
        {
            var b = new DateTime(1900, 1, 1);
            if (n == 4) return b.AddDays(UInt16()).AddMinutes(UInt16());
            int days = Int32();
            uint ticks = (uint)Int32();
            return b.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
        }

        private object DecimalValue()
        {
            Byte();
            Byte();
            byte scale = Byte();
            int n = Byte();
            if (n == 0) return null;
            bool positive = Byte() == 1;
            var magnitude = new BigInteger(Bytes(n - 1), true);
            decimal d = (decimal)magnitude / (decimal)Math.Pow(10, scale);
            return (double)(positive ? d : -d);
        }

        private object DateTime2Value(byte type)
        {
            byte scale = Byte();
            int n = Byte();
            if (n == 0) return null;
            int timeLen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
            byte[] t = Bytes(timeLen);
            long units = 0;
            for (int i = timeLen - 1; i >= 0; i--) units = (units << 8) | t[i];
            long ticks = units * (long)Math.Pow(10, 7 - scale);
            if (type == 0x29) return Functions.FormatDate(new DateTime(1900, 1, 1).AddTicks(ticks));
            DateTime d = new DateTime(0).AddDays(UInt24()).AddTicks(ticks);
            if (type == 0x2B) d = d.AddMinutes((short)UInt16());
            return Functions.FormatDate(d);
        }
        #endregion
    }
}
