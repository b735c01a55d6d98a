/*
 * Encodes and decodes a protocol buffers message made of three UTF-8 string fields: PrincipalId,
 * UserName and HeadUrl, numbered 1 to 3. The byte-array and no-instance overloads call the stream
 * readers, which map key bytes 10, 18 and 26 to the three strings and skip any other field. They
 * stop at end of stream, at a varint length prefix, or at a byte count the caller gives. Serialize
 * writes only the non-null strings, so an instance with all three null encodes to zero bytes.
 */
using Platforms.ProtocolHelper;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Platforms.Kuaishou.KuaishouMessage
{
    public class SimpleUserInfo
    {
        /// <summary>
        /// Field 1 with wire type 2. It is null unless the input contains it.
        /// </summary>
        public string PrincipalId
        {
            get;
            set;
        }
        /// <summary>
        /// Field 2 with wire type 2.
        /// </summary>
        public string UserName
        {
            get;
            set;
        }
        /// <summary>
        /// Field 3 with wire type 2. It is stored as the decoded string without any further checks.
        /// </summary>
        public string HeadUrl
        {
            get;
            set;
        }
        public static SimpleUserInfo Deserialize(Stream stream)
        {
            SimpleUserInfo simpleUserInfo = new SimpleUserInfo();
            SimpleUserInfo.Deserialize(stream, simpleUserInfo);
            return simpleUserInfo;
        }
        public static SimpleUserInfo DeserializeLengthDelimited(Stream stream)
        {
            SimpleUserInfo simpleUserInfo = new SimpleUserInfo();
            SimpleUserInfo.DeserializeLengthDelimited(stream, simpleUserInfo);
            return simpleUserInfo;
        }
        public static SimpleUserInfo DeserializeLength(Stream stream, int length)
        {
            SimpleUserInfo simpleUserInfo = new SimpleUserInfo();
            SimpleUserInfo.DeserializeLength(stream, length, simpleUserInfo);
            return simpleUserInfo;
        }
        public static SimpleUserInfo Deserialize(byte[] buffer)
        {
            SimpleUserInfo simpleUserInfo = new SimpleUserInfo();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                SimpleUserInfo.Deserialize(memoryStream, simpleUserInfo);
            }
            return simpleUserInfo;
        }
        /// <summary>
        /// Decodes into the given instance, so a string missing from the buffer keeps its previous
        /// value.
        /// </summary>
        public static SimpleUserInfo Deserialize(byte[] buffer, SimpleUserInfo instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                SimpleUserInfo.Deserialize(memoryStream, instance);
            }
            return instance;
        }
        /// <summary>
        /// Reads key/value pairs up to end of stream. An empty stream returns the instance
        /// unchanged.
        /// </summary>
        public static SimpleUserInfo Deserialize(Stream stream, SimpleUserInfo instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Key 26 is (3 << 3) | 2, which is field 3 as a length-delimited value. The two
                // keys before it follow the same pattern for fields 1 and 2.
                switch (keyByte)
                {
                    case 10:
                        instance.PrincipalId = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.UserName = ProtocolParser.ReadString(stream);
                        continue;
                    case 26:
                        instance.HeadUrl = ProtocolParser.ReadString(stream);
                        continue;
                }
                // Other keys, including fields 1 to 3 with an unexpected wire type, are decoded
                // and skipped. Key field 0 is rejected as corrupt.
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0u)
                {
                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        public static SimpleUserInfo DeserializeLengthDelimited(Stream stream, SimpleUserInfo instance)
        {
            // Adds the prefix to the position after it. For example, a prefix of 12 read at
            // position 0 leaves Position at 1, so the limit is 13.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Reaching the limit exactly returns the instance. Going beyond it ends in the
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
                        // A stream that ends before the limit is treated as an error.
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        case 10:
                            instance.PrincipalId = ProtocolParser.ReadString(stream);
                            break;
                        case 18:
                            instance.UserName = ProtocolParser.ReadString(stream);
                            break;
                        case 26:
                            instance.HeadUrl = ProtocolParser.ReadString(stream);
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
        public static SimpleUserInfo DeserializeLength(Stream stream, int length, SimpleUserInfo instance)
        {
            // The caller's length replaces the prefix. A length of 0 returns without reading.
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
                            instance.PrincipalId = ProtocolParser.ReadString(stream);
                            break;
                        case 18:
                            instance.UserName = ProtocolParser.ReadString(stream);
                            break;
                        case 26:
                            instance.HeadUrl = ProtocolParser.ReadString(stream);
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
        /// Null strings are omitted, so decoding them back yields null. An empty string is written
        /// as its key and a zero length, and decodes back as an empty string.
        /// </summary>
        public static void Serialize(Stream stream, SimpleUserInfo instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            if (instance.PrincipalId != null)
            {
                stream.WriteByte(10);
                // Each string goes out as its UTF-8 bytes after key byte 10, 18 or 26.
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PrincipalId));
            }
            if (instance.UserName != null)
            {
                stream.WriteByte(18);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.UserName));
            }
            if (instance.HeadUrl != null)
            {
                stream.WriteByte(26);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.HeadUrl));
            }
            ProtocolParser.Stack.Push(memoryStream);
        }
        /// <summary>
        /// Serializes into a new MemoryStream and returns its contents without a length prefix. For
        /// all-null properties the array is empty.
        /// </summary>
        public static byte[] SerializeToBytes(SimpleUserInfo instance)
        {
            byte[] result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SimpleUserInfo.Serialize(memoryStream, instance);
                result = memoryStream.ToArray();
            }
            return result;
        }
        /// <summary>
        /// Writes the body length as a varint, then the body. For all-null properties this is the
        /// single byte 0.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, SimpleUserInfo instance)
        {
            byte[] bytes = SimpleUserInfo.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
