/*
 * Encodes and decodes one enter-room request in the protocol buffers wire format: five UTF-8
 * string fields and two unsigned 32-bit varint fields, numbered 1 to 7. The overloads that take a
 * byte array or no instance only create an instance or wrap the array in a MemoryStream, then call
 * a stream reader. Each stream reader writes every recognised field into the given instance and
 * skips unknown ones through ProtocolParser. The three stream readers differ only in where they
 * stop: at end of stream, at a varint length prefix, or at a byte count the caller gives.
 * SerializeToBytes and SerializeLengthDelimited both go through Serialize, which writes fields in
 * ascending field order.
 */
using Platforms.ProtocolHelper;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Platforms.Kuaishou.KuaishouMessage
{
    public class CSWebEnterRoom
    {
        /// <summary>
        /// Field 1 with wire type 2. It stays null when the input lacks the field, and Serialize
        /// leaves it out when null.
        /// </summary>
        public string Token
        {
            get;
            set;
        }
        /// <summary>
        /// Field 2 with wire type 2. It follows the same null rules as Token.
        /// </summary>
        public string LiveStreamId
        {
            get;
            set;
        }
        /// <summary>
        /// Field 3, a varint. Unlike the string fields it is always written, so a value of 0 still
        /// costs two bytes: key 24, then 0.
        /// </summary>
        public uint ReconnectCount
        {
            get;
            set;
        }
        /// <summary>
        /// Field 4, a varint. It is always written, like ReconnectCount.
        /// </summary>
        public uint LastErrorCode
        {
            get;
            set;
        }
        /// <summary>
        /// Field 5 with wire type 2.
        /// </summary>
        public string ExpTag
        {
            get;
            set;
        }
        /// <summary>
        /// Field 6 with wire type 2.
        /// </summary>
        public string Attach
        {
            get;
            set;
        }
        /// <summary>
        /// Field 7 with wire type 2.
        /// </summary>
        public string PageId
        {
            get;
            set;
        }
        public static CSWebEnterRoom Deserialize(Stream stream)
        {
            CSWebEnterRoom cSWebEnterRoom = new CSWebEnterRoom();
            CSWebEnterRoom.Deserialize(stream, cSWebEnterRoom);
            return cSWebEnterRoom;
        }
        public static CSWebEnterRoom DeserializeLengthDelimited(Stream stream)
        {
            CSWebEnterRoom cSWebEnterRoom = new CSWebEnterRoom();
            CSWebEnterRoom.DeserializeLengthDelimited(stream, cSWebEnterRoom);
            return cSWebEnterRoom;
        }
        public static CSWebEnterRoom DeserializeLength(Stream stream, int length)
        {
            CSWebEnterRoom cSWebEnterRoom = new CSWebEnterRoom();
            CSWebEnterRoom.DeserializeLength(stream, length, cSWebEnterRoom);
            return cSWebEnterRoom;
        }
        /// <summary>
        /// The MemoryStream bounds reading to the array, so the array's end is the message's end.
        /// An empty array yields an instance with every property at its default.
        /// </summary>
        public static CSWebEnterRoom Deserialize(byte[] buffer)
        {
            CSWebEnterRoom cSWebEnterRoom = new CSWebEnterRoom();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                CSWebEnterRoom.Deserialize(memoryStream, cSWebEnterRoom);
            }
            return cSWebEnterRoom;
        }
        /// <summary>
        /// Fills the caller's instance instead of a new one, so properties absent from the buffer
        /// keep the values the instance already had.
        /// </summary>
        public static CSWebEnterRoom Deserialize(byte[] buffer, CSWebEnterRoom instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                CSWebEnterRoom.Deserialize(memoryStream, instance);
            }
            return instance;
        }
        /// <summary>
        /// Reads key/value pairs until ReadByte reports end of stream, so all remaining data counts
        /// as one message. A field that appears twice ends up with its last value.
        /// </summary>
        public static CSWebEnterRoom Deserialize(Stream stream, CSWebEnterRoom instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Each case matches a whole key byte, (field << 3) | wire type. For example, 10 is
                // field 1 with wire type 2 (length-delimited), and 24 is field 3 with wire type 0
                // (varint). Matching single bytes works because field numbers 1 to 7 fit in one
                // key byte.
                switch (keyByte)
                {
                    case 10:
                        instance.Token = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.LiveStreamId = ProtocolParser.ReadString(stream);
                        continue;
                    case 24:
                        instance.ReconnectCount = ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 32:
                        instance.LastErrorCode = ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 42:
                        instance.ExpTag = ProtocolParser.ReadString(stream);
                        continue;
                    case 50:
                        instance.Attach = ProtocolParser.ReadString(stream);
                        continue;
                    case 58:
                        instance.PageId = ProtocolParser.ReadString(stream);
                        continue;
                }
                // Any other byte starts a key that ProtocolParser decodes, which may read further
                // bytes. A known field sent with a different wire type, such as byte 8 for field
                // 1, also lands here and is skipped instead of stored.
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                // Field number 0 is never valid in the wire format, so seeing it means the reader
                // is misaligned or the data is corrupt.
                if (key.Field == 0u)
                {
                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        public static CSWebEnterRoom DeserializeLengthDelimited(Stream stream, CSWebEnterRoom instance)
        {
            // The prefix is the message's byte count. Adding the position reached after reading it
            // gives the absolute end. For example, a prefix of 20 read at position 0 leaves
            // Position at 1, so the limit is 21. The stream must support Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Landing exactly on the limit is the normal finish. Overshooting means a
                    // value ran past the message boundary, and control falls through to the
                    // exception after the loop.
                    if (stream.Position != limit)
                    {
                        break;
                    }
                    return instance;
                }
                else
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                    {
                        // Running out of data before the limit is an error here, unlike the plain
                        // reader, where end of stream is the normal finish.
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        case 10:
                            instance.Token = ProtocolParser.ReadString(stream);
                            break;
                        case 18:
                            instance.LiveStreamId = ProtocolParser.ReadString(stream);
                            break;
                        case 24:
                            instance.ReconnectCount = ProtocolParser.ReadUInt32(stream);
                            break;
                        case 32:
                            instance.LastErrorCode = ProtocolParser.ReadUInt32(stream);
                            break;
                        case 42:
                            instance.ExpTag = ProtocolParser.ReadString(stream);
                            break;
                        case 50:
                            instance.Attach = ProtocolParser.ReadString(stream);
                            break;
                        case 58:
                            instance.PageId = ProtocolParser.ReadString(stream);
                            break;
                        default:
                            {
                                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                if (key.Field == 0u)
                                {
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                }
                                ProtocolParser.SkipKey(stream, key);
                                break;
                            }
                    }
                }
            }
            throw new ProtocolBufferException("Read past max limit");
        }
        public static CSWebEnterRoom DeserializeLength(Stream stream, int length, CSWebEnterRoom instance)
        {
            // The caller gives the byte count instead of a prefix. A length of 0 returns the
            // instance untouched.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position != limit)
                    {
                        break;
                    }
                    return instance;
                }
                else
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                    {
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        case 10:
                            instance.Token = ProtocolParser.ReadString(stream);
                            break;
                        case 18:
                            instance.LiveStreamId = ProtocolParser.ReadString(stream);
                            break;
                        case 24:
                            instance.ReconnectCount = ProtocolParser.ReadUInt32(stream);
                            break;
                        case 32:
                            instance.LastErrorCode = ProtocolParser.ReadUInt32(stream);
                            break;
                        case 42:
                            instance.ExpTag = ProtocolParser.ReadString(stream);
                            break;
                        case 50:
                            instance.Attach = ProtocolParser.ReadString(stream);
                            break;
                        case 58:
                            instance.PageId = ProtocolParser.ReadString(stream);
                            break;
                        default:
                            {
                                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                                if (key.Field == 0u)
                                {
                                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                }
                                ProtocolParser.SkipKey(stream, key);
                                break;
                            }
                    }
                }
            }
            throw new ProtocolBufferException("Read past max limit");
        }
        /// <summary>
        /// String fields are written only when non-null, so null and absent look the same after
        /// decoding. An empty string is still written, as its key followed by a zero length. The
        /// two varint fields are written whatever their value.
        /// </summary>
        public static void Serialize(Stream stream, CSWebEnterRoom instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            if (instance.Token != null)
            {
                stream.WriteByte(10);
                // Key byte 10 marks the value as length-delimited. The string goes out as its
                // UTF-8 bytes.
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Token));
            }
            if (instance.LiveStreamId != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.LiveStreamId));
            }
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.ReconnectCount);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt32(stream, instance.LastErrorCode);
            if (instance.ExpTag != null)
            {
                stream.WriteByte(42);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.ExpTag));
            }
            if (instance.Attach != null)
            {
                stream.WriteByte(50);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Attach));
            }
            if (instance.PageId != null)
            {
                stream.WriteByte(58);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PageId));
            }
            ProtocolParser.Stack.Push(memoryStream);
        }
        /// <summary>
        /// Serializes into a fresh MemoryStream and copies out its contents. The result has no
        /// length prefix, so it pairs with Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(CSWebEnterRoom instance)
        {
            byte[] result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                CSWebEnterRoom.Serialize(memoryStream, instance);
                result = memoryStream.ToArray();
            }
            return result;
        }
        /// <summary>
        /// Serializes first to learn the exact size, then writes that size as a varint followed by
        /// the bytes, which is the layout DeserializeLengthDelimited reads. For example, a 130-byte
        /// body gets the two-byte prefix 0x82 0x01.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, CSWebEnterRoom instance)
        {
            byte[] bytes = CSWebEnterRoom.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
