/*
 * Encodes and decodes a protocol buffers message with two unsigned 64-bit varints: Timestamp in
 * field 1 and ClientTimestamp in field 2. The stream readers map key byte 8 to Timestamp and 16 to
 * ClientTimestamp, and skip every other key after checking it is not field 0. They stop at end of
 * stream, at a varint length prefix, or at a byte count the caller gives. Serialize always writes
 * both fields, so the smallest body is four bytes.
 */
using Platforms.ProtocolHelper;
using ProtoBuf;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Platforms.Kuaishou.KuaishouMessage
{
    public class SCWebHeartbeatAck
    {
        /// <summary>
        /// Field 1, a varint. It defaults to 0 when absent.
        /// </summary>
        public ulong Timestamp
        {
            get;
            set;
        }
        /// <summary>
        /// Field 2, a varint. It is decoded independently of Timestamp, and the class does not
        /// relate the two values.
        /// </summary>
        public ulong ClientTimestamp
        {
            get;
            set;
        }
        public static SCWebHeartbeatAck Deserialize(Stream stream)
        {
            SCWebHeartbeatAck sCWebHeartbeatAck = new SCWebHeartbeatAck();
            SCWebHeartbeatAck.Deserialize(stream, sCWebHeartbeatAck);
            return sCWebHeartbeatAck;
        }
        public static SCWebHeartbeatAck DeserializeLengthDelimited(Stream stream)
        {
            SCWebHeartbeatAck sCWebHeartbeatAck = new SCWebHeartbeatAck();
            SCWebHeartbeatAck.DeserializeLengthDelimited(stream, sCWebHeartbeatAck);
            return sCWebHeartbeatAck;
        }
        public static SCWebHeartbeatAck DeserializeLength(Stream stream, int length)
        {
            SCWebHeartbeatAck sCWebHeartbeatAck = new SCWebHeartbeatAck();
            SCWebHeartbeatAck.DeserializeLength(stream, length, sCWebHeartbeatAck);
            return sCWebHeartbeatAck;
        }
        public static SCWebHeartbeatAck Deserialize(byte[] buffer)
        {
            SCWebHeartbeatAck sCWebHeartbeatAck = new SCWebHeartbeatAck();
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                SCWebHeartbeatAck.Deserialize(memoryStream, sCWebHeartbeatAck);
            }
            return sCWebHeartbeatAck;
        }
        public static SCWebHeartbeatAck Deserialize(byte[] buffer, SCWebHeartbeatAck instance)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                SCWebHeartbeatAck.Deserialize(memoryStream, instance);
            }
            // Returns the same instance it was given, after filling it from the buffer.
            return instance;
        }
        /// <summary>
        /// Loops until ReadByte returns -1, so a trailing message inside a longer stream would be
        /// read as part of this one.
        /// </summary>
        public static SCWebHeartbeatAck Deserialize(Stream stream, SCWebHeartbeatAck instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Key 8 is field 1 and key 16 is field 2, both with wire type 0. A repeated key
                // overwrites the earlier value.
                switch (keyByte)
                {
                    case 8:
                        instance.Timestamp = ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.ClientTimestamp = ProtocolParser.ReadUInt64(stream);
                        continue;
                }
                // Unrecognised keys go through ReadKey, which may consume more bytes for larger
                // field numbers, and SkipKey then moves past the value according to its wire type.
                Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                if (key.Field == 0u)
                {
                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        public static SCWebHeartbeatAck DeserializeLengthDelimited(Stream stream, SCWebHeartbeatAck instance)
        {
            // The end is absolute: the prefix value plus the position after reading it. The stream
            // therefore has to report Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // A Position past the limit means the last value overran the declared length.
                    // That case leaves the loop and throws.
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
                        // Truncated data inside the declared length raises EndOfStreamException
                        // instead of returning a partial instance.
                        throw new EndOfStreamException();
                    }
                    switch (keyByte)
                    {
                        case 8:
                            instance.Timestamp = ProtocolParser.ReadUInt64(stream);
                            break;
                        case 16:
                            instance.ClientTimestamp = ProtocolParser.ReadUInt64(stream);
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
        public static SCWebHeartbeatAck DeserializeLength(Stream stream, int length, SCWebHeartbeatAck instance)
        {
            // Uses the caller's length as the message size. Otherwise the loop behaves like the
            // length-delimited reader.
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
                            instance.Timestamp = ProtocolParser.ReadUInt64(stream);
                            break;
                        case 16:
                            instance.ClientTimestamp = ProtocolParser.ReadUInt64(stream);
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
        public static void Serialize(Stream stream, SCWebHeartbeatAck instance)
        {
            MemoryStream memoryStream = ProtocolParser.Stack.Pop();
            // Both fields are written even when 0. Timestamp 0 and ClientTimestamp 0 encode as 8,
            // 0, 16, 0.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, instance.Timestamp);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, instance.ClientTimestamp);
            ProtocolParser.Stack.Push(memoryStream);
        }
        /// <summary>
        /// The returned array is the bare body without a length prefix.
        /// </summary>
        public static byte[] SerializeToBytes(SCWebHeartbeatAck instance)
        {
            byte[] result;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SCWebHeartbeatAck.Serialize(memoryStream, instance);
                result = memoryStream.ToArray();
            }
            return result;
        }
        public static void SerializeLengthDelimited(Stream stream, SCWebHeartbeatAck instance)
        {
            // The size is computed from the fully serialized body. For the all-zero case above the
            // output is 4, 8, 0, 16, 0.
            byte[] bytes = SCWebHeartbeatAck.SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
