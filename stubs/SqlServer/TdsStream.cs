// Part of the stand-in for Microsoft SQL Server: TDS packets over the TCP connection.
using System;
using System.IO;

namespace SqlServerStandIn
{
    /// <summary>Reads and writes whole TDS messages, split into packets of the negotiated size.</summary>
    internal sealed class TdsStream
    {
        #region Constants
        /// <summary>Packet status: last packet of a message.</summary>
        public const byte StatusEom = 0x01;
        /// <summary>Packet status: reset the session before running the request (pooled connection reused).</summary>
        public const byte StatusReset = 0x08;
        /// <summary>Packet status: reset the session but keep its transaction.</summary>
        public const byte StatusResetSkipTran = 0x10;
        #endregion

        #region Fields
        private readonly Stream _stream;
        private readonly byte[] _header = new byte[8];
        private byte _packetId;
        #endregion

        #region Properties
        /// <summary>Negotiated packet size, header included.</summary>
        public int PacketSize { get; set; }
        #endregion

        #region Construction
        /// <summary>Wraps the connection's stream.</summary>
        public TdsStream(Stream stream)
        {
            _stream = stream;
            PacketSize = 4096;
        }
        #endregion

        #region Methods
        /// <summary>Reads one message; false when the client has closed the connection.</summary>
        public bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            type = status = 0;
            payload = null;
            var data = new MemoryStream();
            bool first = true;
            while (true)
            {
                if (!Fill(_header, 8)) return false;
                if (first) { type = _header[0]; status = _header[1]; first = false; }
                int length = (_header[2] << 8) | _header[3];
                if (length < 8) throw new IOException("bad TDS packet length");
                var body = new byte[length - 8];
                if (!Fill(body, body.Length)) return false;
                data.Write(body, 0, body.Length);
                if ((_header[1] & StatusEom) != 0) break;
            }
            payload = data.ToArray();
            return true;
        }

        /// <summary>Writes a message of the given type, split into packets.</summary>
        public void WriteMessage(byte type, byte[] data)
        {
            int chunk = PacketSize - 8, offset = 0;
            do
            {
                int n = Math.Min(chunk, data.Length - offset);
                bool last = offset + n >= data.Length;
                var packet = new byte[n + 8];
                packet[0] = type;
                packet[1] = last ? StatusEom : (byte)0;
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = _packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, n);
                _stream.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < data.Length);
            _stream.Flush();
        }

        private bool Fill(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }
        #endregion
    }
}
