using System;
using System.IO;
using System.Text;

namespace Platforms.Douyin.SilentOrbit.ProtocolBuffers
{
    /// <summary>
    /// Runtime of the generated protobuf classes: varints, length-prefixed bytes and field keys.
    /// </summary>
    public static class ProtocolParser
    {
        /// <summary>
        /// Scratch streams for nested messages. Pops nest, so each Pop gives a stream of its own.
        /// </summary>
        public static MemoryStreamStack Stack = new AllocationStack();

        /// <summary>
        /// firstByte is the key's first byte, already read; the rest of a longer key is read here.
        /// </summary>
        public static Key ReadKey(byte firstByte, Stream stream)
        {
            ulong n = firstByte < 0x80 ? firstByte : (firstByte & 0x7fUL) | ReadUInt64(stream) << 7;
            return new Key((uint)(n >> 3), (Wire)(n & 7));
        }

        /// <summary>
        /// Skips the value of an unknown field by its wire type.
        /// </summary>
        public static void SkipKey(Stream stream, global::Platforms.Douyin.SilentOrbit.ProtocolBuffers.Key key)
        {
            switch (key.WireType)
            {
                case Wire.Varint:
                    ReadUInt64(stream);
                    break;
                case Wire.Fixed64:
                    stream.ReadExactly(new byte[8]);
                    break;
                case Wire.LengthDelimited:
                    ReadBytes(stream);
                    break;
                case Wire.Fixed32:
                    stream.ReadExactly(new byte[4]);
                    break;
                default:
                    throw new ProtocolBufferException("Unknown wire type: " + key.WireType);
            }
        }

        public static byte[] ReadBytes(Stream stream)
        {
            var bytes = new byte[ReadUInt32(stream)];
            stream.ReadExactly(bytes);
            return bytes;
        }

        public static string ReadString(Stream stream)
        {
            return Encoding.UTF8.GetString(ReadBytes(stream));
        }

        /// <summary>
        /// A varint of up to ten bytes.
        /// </summary>
        public static ulong ReadUInt64(Stream stream)
        {
            ulong value = 0;
            for (int shift = 0; shift < 70; shift += 7)
            {
                int b = stream.ReadByte();
                if (b == -1)
                    throw new EndOfStreamException();
                value |= (ulong)(b & 0x7f) << shift;
                if (b < 0x80)
                    return value;
            }
            throw new ProtocolBufferException("Varint longer than 10 bytes");
        }

        /// <summary>
        /// Higher bits are dropped, as for a negative int32 sent in ten bytes.
        /// </summary>
        public static uint ReadUInt32(Stream stream)
        {
            return (uint)ReadUInt64(stream);
        }

        public static bool ReadBool(Stream stream)
        {
            return ReadUInt64(stream) != 0;
        }

        public static void WriteUInt64(Stream stream, ulong value)
        {
            while (value >= 0x80)
            {
                stream.WriteByte((byte)(value | 0x80));
                value >>= 7;
            }
            stream.WriteByte((byte)value);
        }

        public static void WriteUInt32(Stream stream, uint value)
        {
            WriteUInt64(stream, value);
        }

        public static void WriteBool(Stream stream, bool value)
        {
            WriteUInt64(stream, value ? 1UL : 0UL);
        }

        /// <summary>
        /// Length varint, then the bytes.
        /// </summary>
        public static void WriteBytes(Stream stream, byte[] bytes)
        {
            WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>
    /// Field number and wire type of a field key.
    /// </summary>
    public class Key
    {
        public uint Field { get; set; }
        public Wire WireType { get; set; }

        public Key(uint field, Wire wireType)
        {
            Field = field;
            WireType = wireType;
        }
    }

    public class ProtocolBufferException : Exception
    {
        public ProtocolBufferException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Gives a new stream on every Pop; nothing is pooled.
    /// </summary>
    public class AllocationStack : MemoryStreamStack
    {
        public MemoryStream Pop()
        {
            return new MemoryStream();
        }

        public void Push(MemoryStream stream)
        {
        }

        public void Dispose()
        {
        }
    }
}
