/*
 * Encodes and decodes a protocol buffers reply holding three unsigned 64-bit varints in fields 1
 * to 3. The stream readers map key bytes 8, 16 and 24 to the three properties, and decode and skip
 * any other key through ProtocolParser. They stop at end of stream, at a varint length prefix, or
 * at a byte count the caller gives. Serialize writes all three fields every time, in field order.
 */
using Platforms.ProtocolHelper;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Platforms.Kuaishou.KuaishouMessage
{
    public class SCWebEnterRoomAck
    {
        /// <summary>
        /// Field 1. The class stores whatever value arrives, and nothing here compares it with
        /// MaxReconnectMs.
        /// </summary>
        public ulong MinReconnectMs
        {
            get;
            set;
        }
        /// <summary>
        /// Field 2, a varint.
        /// </summary>
        public ulong MaxReconnectMs
        {
            get;
            set;
        }
        /// <summary>
        /// Field 3. A reply without this field decodes as 0, which cannot be told apart from an
        /// explicit 0.
        /// </summary>
        public ulong HeartbeatIntervalMs
        {
            get;
            set;
        }
        public static SCWebEnterRoomAck Deserialize(Stream stream)
        {
            SCWebEnterRoomAck sCWebEnterRoomAck = new SCWebEnterRoomAck();
            SCWebEnterRoomAck.Deserialize(stream, sCWebEnterRoomAck);
            return sCWebEnterRoomAck;
        }
        public static SCWebEnterRoomAck DeserializeLengthDelimited(Stream stream)
        {
            SCWebEnterRoomAck sCWebEnterRoomAck = new SCWebEnterRoomAck();
            SCWebEnterRoomAck.DeserializeLengthDelimited(stream, sCWebEnterRoomAck);
            return sCWebEnterRoomAck;
        }
        public static SCWebEnterRoomAck DeserializeLength(Stream stream, int length)
        {
            SCWebEnterRoomAck sCWebEnterRoomAck = new SCWebEnterRoomAck();
            SCWebEnterRoomAck.DeserializeLength(stream, length, sCWebEnterRoomAck);
            return sCWebEnterRoomAck;
        }
        public static SCWebEnterRoomAck Deserialize(byte[] buffer)
        {
            SCWebEnterRoomAck sCWebEnterRoomAck = new SCWebEnterRoomAck();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                SCWebEnterRoomAck.Deserialize(memoryStream, sCWebEnterRoomAck);
            }
            return sCWebEnterRoomAck;
        }
        /// <summary>
        /// Decodes into an existing instance, so fields missing from the buffer keep their earlier
        /// values.
        /// </summary>
        public static SCWebEnterRoomAck Deserialize(byte[] buffer, SCWebEnterRoomAck instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                SCWebEnterRoomAck.Deserialize(memoryStream, instance);
            }
            return instance;
        }
        /// <summary>
        /// Reads until end of stream. Key 16 is (2 &lt;&lt; 3) | 0, which is field 2 as a varint.
        /// </summary>
        public static SCWebEnterRoomAck Deserialize(Stream stream, SCWebEnterRoomAck instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    case 8:
                        instance.MinReconnectMs = ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.MaxReconnectMs = ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.HeartbeatIntervalMs = ProtocolParser.ReadUInt64(stream);
                        continue;
                }
                // Bytes outside 8, 16 and 24 are decoded as full keys and their values skipped.
                // This also covers fields 1 to 3 arriving with a wire type other than varint.
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0u)
                {
                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        public static SCWebEnterRoomAck DeserializeLengthDelimited(Stream stream, SCWebEnterRoomAck instance)
        {
            // The limit is the prefix value plus the position after the prefix. For example, a
            // prefix of 6 at position 10 sets the limit to 17.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Only an exact match with the limit returns the instance. Passing it means a
                    // value crossed the boundary, and control falls through to the exception after
                    // the loop.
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
                        // End of stream before the limit means the data is truncated.
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        case 8:
                            instance.MinReconnectMs = ProtocolParser.ReadUInt64(stream);
                            break;
                        case 16:
                            instance.MaxReconnectMs = ProtocolParser.ReadUInt64(stream);
                            break;
                        case 24:
                            instance.HeartbeatIntervalMs = ProtocolParser.ReadUInt64(stream);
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
        public static SCWebEnterRoomAck DeserializeLength(Stream stream, int length, SCWebEnterRoomAck instance)
        {
            // The caller supplies the length. The same exact-limit rule applies, and a length of 0
            // returns the instance unchanged.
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
                        case 8:
                            instance.MinReconnectMs = ProtocolParser.ReadUInt64(stream);
                            break;
                        case 16:
                            instance.MaxReconnectMs = ProtocolParser.ReadUInt64(stream);
                            break;
                        case 24:
                            instance.HeartbeatIntervalMs = ProtocolParser.ReadUInt64(stream);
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
        public static void Serialize(Stream stream, SCWebEnterRoomAck instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // Each field is its key byte followed by a varint, so all-zero values encode as 8, 0,
            // 16, 0, 24, 0, which is six bytes.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.MinReconnectMs);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, instance.MaxReconnectMs);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, instance.HeartbeatIntervalMs);
            ProtocolParser.Stack.Push(memoryStream);
        }
        public static byte[] SerializeToBytes(SCWebEnterRoomAck instance)
        {
            byte[] result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SCWebEnterRoomAck.Serialize(memoryStream, instance);
                result = memoryStream.ToArray();
            }
            return result;
        }
        /// <summary>
        /// Writes the body size as a varint ahead of the body. The all-zero reply above becomes 6,
        /// 8, 0, 16, 0, 24, 0.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, SCWebEnterRoomAck instance)
        {
            byte[] bytes = SCWebEnterRoomAck.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
