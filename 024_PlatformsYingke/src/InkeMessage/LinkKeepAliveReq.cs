/*
 * Converts a keep-alive request holding a single text id to and from protocol buffer wire bytes.
 * Deserialize overloads create an instance or wrap a byte array, then read either to the end of
 * the stream or up to a length limit. Serialize insists that the id is set before it writes
 * anything. SerializeToBytes and SerializeLengthDelimited build on Serialize, and the
 * length-delimited form is read back by DeserializeLengthDelimited.
 */
namespace Platforms.Yingke.InkeMessage
{
    using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Uid is field 1 with key byte 10: 1 shifted left three bits, plus wire type 2
    /// (length-delimited). It travels as a byte count followed by UTF-8 bytes, and it stays null if
    /// the input lacks it.
    /// </summary>
    internal class LinkKeepAliveReq
    {

        /// <summary>
        /// Uid
        /// </summary>
        public string Uid { get; set; }

        /// <summary>
        /// Deserialize the instance from a stream.
        /// </summary>
        internal static LinkKeepAliveReq Deserialize(Stream stream)
        {
            LinkKeepAliveReq instance = new LinkKeepAliveReq();
            Deserialize(stream, instance);
            return instance;
        }

        internal static LinkKeepAliveReq DeserializeLengthDelimited(Stream stream)
        {
            LinkKeepAliveReq instance = new LinkKeepAliveReq();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static LinkKeepAliveReq DeserializeLength(Stream stream, int length)
        {
            LinkKeepAliveReq instance = new LinkKeepAliveReq();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static LinkKeepAliveReq Deserialize(byte[] buffer)
        {
            LinkKeepAliveReq instance = new LinkKeepAliveReq();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an existing instance; if the buffer lacks field 1, the earlier Uid is kept.
        /// </summary>
        internal static LinkKeepAliveReq Deserialize(byte[] buffer, LinkKeepAliveReq instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        internal static LinkKeepAliveReq Deserialize(Stream stream, LinkKeepAliveReq instance)
        {
            // Runs until ReadByte returns -1, so the whole remaining stream is treated as this
            // message. A second field 1 replaces the first.
            while (true)
            {
                int keyByte = stream.ReadByte();
                switch (keyByte)
                {
                    case -1:
                        return instance;
                    // ReadString consumes the length prefix and then that many bytes of text.
                    case 10:
                        instance.Uid = ProtocolParser.ReadString(stream);
                        break;

                    default:
                        {
                            // Any other key is decoded in full, including keys longer than one
                            // byte. Field 0 is rejected as corrupt input, and every other field is
                            // skipped. This includes field 1 if it is sent with a wire type other
                            // than 2.
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                            {
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                            ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                }
            }
        }

        internal static LinkKeepAliveReq DeserializeLengthDelimited(Stream stream, LinkKeepAliveReq instance)
        {
            // The 32-bit prefix is added to Position in a long, giving the absolute end. Example:
            // prefix 04 followed by 0A 02 61 62 yields Uid "ab" and stops exactly at the limit.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // The stream ending before the limit means the prefix claimed more bytes than were
                // sent.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.Uid = ProtocolParser.ReadString(stream);
                        break;

                    default:
                        {
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                            {
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                            ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                }
            }
            // A string whose declared length runs past the limit leaves the position beyond it,
            // and this check rejects that.
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        internal static LinkKeepAliveReq DeserializeLength(Stream stream, int length, LinkKeepAliveReq instance)
        {
            // The caller passes the byte count, so no prefix is read. A length of 0 returns the
            // instance untouched, with Uid possibly still null.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.Uid = ProtocolParser.ReadString(stream);
                        break;

                    default:
                        {
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                            {
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            }
                            ProtocolParser.SkipKey(stream, key);
                            break;
                        }
                }
            }
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        /// <summary>
        /// Serialize the instance into the stream
        /// </summary>
        internal static void Serialize(Stream stream, LinkKeepAliveReq instance)
        {
            MemoryStream stack = ProtocolParser.Stack.Pop();
            // A null Uid throws before any byte is written. An instance read from input without
            // field 1 therefore cannot be serialized as it is. An empty string is accepted and
            // writes 0A 00.
            if (instance.Uid == null)
            {
                throw new ProtocolBufferException("Uid is required by the proto specification.");
            }
            stream.WriteByte(10);
            // WriteBytes writes the UTF-8 byte count and then the bytes, so Uid "ab" becomes 0A 02
            // 61 62. The count is in bytes, not characters, so non-ASCII text gives a larger
            // prefix.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Uid));
            ProtocolParser.Stack.Push(stack);
        }

        internal static byte[] SerializeToBytes(LinkKeepAliveReq instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray returns only the written bytes.
                return ms.ToArray();
            }
        }

        internal static void SerializeLengthDelimited(Stream stream, LinkKeepAliveReq instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            // The outer prefix counts the whole body, key byte included. For "ab", that gives 04
            // 0A 02 61 62.
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
