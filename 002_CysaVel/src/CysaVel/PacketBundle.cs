using System.Collections.Generic;
using System.IO;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// The frames messages travel in, over HTTP and the socket alike: the opcode and the length of
    /// the protobuf body (4 bytes each, big-endian), then the body. An HTTP answer may hold several
    /// frames.
    /// </summary>
    public static class PacketBundle
    {
        public const int HeadSize = 8;

        public static void ToMsg(int opCode, object body, out byte[] data)
        {
            byte[] bytes = body == null ? new byte[0] : PBConvert.toBytes(opCode, body);
            data = new byte[HeadSize + bytes.Length];
            WriteInt(data, 0, opCode);
            WriteInt(data, 4, bytes.Length);
            bytes.CopyTo(data, HeadSize);
        }

        /// <summary>
        /// Adds each frame's message under its opcode. 0: done; 1: no data; 2: a frame is cut short
        /// or has a negative length; 3: an opcode no message type is known for.
        /// </summary>
        public static int ToObject(byte[] data, ref Dictionary<int, Packet> packets)
        {
            if (data == null || data.Length == 0)
            {
                return 1;
            }
            int pos = 0;
            while (pos < data.Length)
            {
                if (data.Length - pos < HeadSize)
                {
                    return 2;
                }
                int opCode = ReadInt(data, pos);
                int length = ReadInt(data, pos + 4);
                pos += HeadSize;
                if (length < 0 || data.Length - pos < length)
                {
                    return 2;
                }
                object body = PBConvert.toObject(opCode, data, pos, length);
                if (body == null)
                {
                    return 3;
                }
                packets[opCode] = new Packet(opCode, body);
                pos += length;
            }
            return 0;
        }

        public static int ReadInt(byte[] data, int pos)
        {
            return (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
        }

        public static void WriteInt(byte[] data, int pos, int value)
        {
            data[pos] = (byte)(value >> 24);
            data[pos + 1] = (byte)(value >> 16);
            data[pos + 2] = (byte)(value >> 8);
            data[pos + 3] = (byte)value;
        }
    }
}
