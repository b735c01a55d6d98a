/*
 * Encodes and decodes a protocol buffers message carrying one unsigned 64-bit varint in field 1.
 * Each stream reader handles key byte 8 (field 1, wire type 0) by filling Timestamp, and decodes
 * and skips any other key. The three readers differ only in where they stop: at end of stream, at
 * a varint length prefix, or at a byte count the caller gives. Serialize always writes the field,
 * so the encoded body is never empty.
 */
using Platforms.ProtocolHelper;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Platforms.Kuaishou.KuaishouMessage
{
    public class CSWebHeartbeat
    {
        /// <summary>
        /// Stays 0 when the input lacks the field. On output a value of 0 is still sent, as the two
        /// bytes 8 and 0.
        /// </summary>
        public ulong Timestamp
        {
            get;
            set;
        }
        public static CSWebHeartbeat Deserialize(Stream stream)
        {
            CSWebHeartbeat cSWebHeartbeat = new CSWebHeartbeat();
            CSWebHeartbeat.Deserialize(stream, cSWebHeartbeat);
            return cSWebHeartbeat;
        }
        public static CSWebHeartbeat DeserializeLengthDelimited(Stream stream)
        {
            CSWebHeartbeat cSWebHeartbeat = new CSWebHeartbeat();
            CSWebHeartbeat.DeserializeLengthDelimited(stream, cSWebHeartbeat);
            return cSWebHeartbeat;
        }
        public static CSWebHeartbeat DeserializeLength(Stream stream, int length)
        {
            CSWebHeartbeat cSWebHeartbeat = new CSWebHeartbeat();
            CSWebHeartbeat.DeserializeLength(stream, length, cSWebHeartbeat);
            return cSWebHeartbeat;
        }
        public static CSWebHeartbeat Deserialize(byte[] buffer)
        {
            CSWebHeartbeat cSWebHeartbeat = new CSWebHeartbeat();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                CSWebHeartbeat.Deserialize(memoryStream, cSWebHeartbeat);
            }
            return cSWebHeartbeat;
        }
        /// <summary>
        /// Reuses the given instance, so decoding an empty buffer leaves its Timestamp unchanged.
        /// </summary>
        public static CSWebHeartbeat Deserialize(byte[] buffer, CSWebHeartbeat instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                CSWebHeartbeat.Deserialize(memoryStream, instance);
            }
            return instance;
        }
        /// <summary>
        /// Consumes the stream to its end. If key 8 appears more than once, only the last value
        /// remains.
        /// </summary>
        public static CSWebHeartbeat Deserialize(Stream stream, CSWebHeartbeat instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Any byte other than 8 is treated as the start of a key to skip. This includes
                // field 1 sent with a wire type other than varint.
                if (keyByte != 8)
                {
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0u)
                    {
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    }
                    ProtocolParser.SkipKey(stream, key);
                }
                else
                {
                    instance.Timestamp = ProtocolParser.ReadUInt64(stream);
                }
            }
            return instance;
        }
        public static CSWebHeartbeat DeserializeLengthDelimited(Stream stream, CSWebHeartbeat instance)
        {
            // The limit is the varint prefix plus the position just after it. The loop returns
            // only when Position lands on the limit exactly, and overshooting ends in the
            // exception below.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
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
                        // Data ending inside the declared length is an error here, not a normal
                        // finish.
                        throw new EndOfStreamException();
                    }
                    if (keyByte != 8)
                    {
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0u)
                        {
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }
                        ProtocolParser.SkipKey(stream, key);
                    }
                    else
                    {
                        instance.Timestamp = ProtocolParser.ReadUInt64(stream);
                    }
                }
            }
            throw new ProtocolBufferException("Read past max limit");
        }
        public static CSWebHeartbeat DeserializeLength(Stream stream, int length, CSWebHeartbeat instance)
        {
            // Same loop as the length-delimited reader, but the end comes from the caller's length
            // instead of a prefix. A length of 0 returns at once.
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
                    if (keyByte != 8)
                    {
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0u)
                        {
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }
                        ProtocolParser.SkipKey(stream, key);
                    }
                    else
                    {
                        instance.Timestamp = ProtocolParser.ReadUInt64(stream);
                    }
                }
            }
            throw new ProtocolBufferException("Read past max limit");
        }
        public static void Serialize(Stream stream, CSWebHeartbeat instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // Writes key 8 followed by the varint. For example, a Timestamp of 300 becomes 8,
            // 0xAC, 0x02.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.Timestamp);
            ProtocolParser.Stack.Push(memoryStream);
        }
        /// <summary>
        /// The bytes have no length prefix and can be read back with Deserialize(byte[]).
        /// </summary>
        public static byte[] SerializeToBytes(CSWebHeartbeat instance)
        {
            byte[] result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                CSWebHeartbeat.Serialize(memoryStream, instance);
                result = memoryStream.ToArray();
            }
            return result;
        }
        /// <summary>
        /// For a Timestamp of 1 the body is 8, 1, so this writes 2, 8, 1.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, CSWebHeartbeat instance)
        {
            byte[] bytes = CSWebHeartbeat.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
