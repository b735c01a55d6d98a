/*
 * Converts a join-room response with three unsigned fields to and from protocol buffer wire bytes.
 * There are three readers: one reads to the end of the stream, one stops at a length prefix, and
 * one stops at a byte count the caller gives. The other Deserialize overloads only create the
 * instance or wrap a byte array in a MemoryStream before calling one of these readers. On the
 * write side, Serialize emits all three fields, SerializeToBytes collects them into an array, and
 * SerializeLengthDelimited writes that array's length ahead of the array.
 */
namespace Platforms.Yingke.InkeMessage
{
    using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
    using System.Collections.Generic;
    using System.IO;

    internal class JoinRoomRes
    {
        /// <summary>
        /// Field 1, key byte 8 (field number shifted left three bits, wire type 0 varint). It is
        /// zero when the input lacks it.
        /// </summary>
        public uint IkError { get; set; }

        /// <summary>
        /// Field 2, key byte 16 (2 shifted left three bits, wire type 0).
        /// </summary>
        public uint LiveStatus { get; set; }

        /// <summary>
        /// Field 3, key byte 24 (3 shifted left three bits, wire type 0).
        /// </summary>
        public uint LiveUid { get; set; }

        /// <summary>
        /// Deserialize the instance from a stream.
        /// </summary>
        internal static JoinRoomRes Deserialize(Stream stream)
        {
            JoinRoomRes instance = new JoinRoomRes();
            Deserialize(stream, instance);
            return instance;
        }

        internal static JoinRoomRes DeserializeLengthDelimited(Stream stream)
        {
            JoinRoomRes instance = new JoinRoomRes();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static JoinRoomRes DeserializeLength(Stream stream, int length)
        {
            JoinRoomRes instance = new JoinRoomRes();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static JoinRoomRes Deserialize(byte[] buffer)
        {
            JoinRoomRes instance = new JoinRoomRes();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads into an existing instance, so fields absent from the buffer keep their earlier
        /// values.
        /// </summary>
        internal static JoinRoomRes Deserialize(byte[] buffer, JoinRoomRes instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        internal static JoinRoomRes Deserialize(Stream stream, JoinRoomRes instance)
        {
            // Fields can arrive in any order, and a repeated field keeps its last value. The loop
            // ends only at the end of the stream, so the stream must hold nothing but this
            // message.
            while (true)
            {
                int keyByte = stream.ReadByte();
                switch (keyByte)
                {
                    case -1:
                        return instance;
                    case 8:
                        instance.IkError = ProtocolParser.ReadUInt32(stream);
                        break;
                    case 16:
                        instance.LiveStatus = ProtocolParser.ReadUInt32(stream);
                        break;
                    case 24:
                        instance.LiveUid = ProtocolParser.ReadUInt32(stream);
                        break;
                    default:
                        {
                            // A key byte that matches none of the three cases may be the first
                            // byte of a longer key, or one of these fields sent with another wire
                            // type. It is decoded, field 0 is rejected as corrupt input, and the
                            // field is skipped.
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

        internal static JoinRoomRes DeserializeLengthDelimited(Stream stream, JoinRoomRes instance)
        {
            // Prefix plus current position gives the absolute end. Example: prefix 06 followed by
            // 08 00 10 01 18 07 yields IkError 0, LiveStatus 1 and LiveUid 7, ending exactly at
            // the limit.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Hitting the end of the stream inside the block means the prefix claimed more
                // bytes than were sent.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.IkError = ProtocolParser.ReadUInt32(stream);
                        break;

                    case 16:
                        instance.LiveStatus = ProtocolParser.ReadUInt32(stream);
                        break;

                    case 24:
                        instance.LiveUid = ProtocolParser.ReadUInt32(stream);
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
            // A value that straddles the limit moves the position beyond it, and that mismatch is
            // rejected.
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        internal static JoinRoomRes DeserializeLength(Stream stream, int length, JoinRoomRes instance)
        {
            // Same bounded loop as the length-delimited form, but the byte count comes from the
            // caller and no prefix is consumed. A length of 0 leaves the instance as it was.
            long limit = stream.Position + length;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.IkError = ProtocolParser.ReadUInt32(stream);
                        break;

                    case 16:
                        instance.LiveStatus = ProtocolParser.ReadUInt32(stream);
                        break;

                    case 24:
                        instance.LiveUid = ProtocolParser.ReadUInt32(stream);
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
        internal static void Serialize(Stream stream, JoinRoomRes instance)
        {
            MemoryStream stack = ProtocolParser.Stack.Pop();
            //IkError
            stream.WriteByte(8);
            // Every field is written even when it is zero, in the fixed order 8, 16, 24. So the
            // smallest output is six bytes: 08 00 10 00 18 00.
            ProtocolParser.WriteUInt32(stream, instance.IkError);

            //LiveStatus
            stream.WriteByte(16);
            ProtocolParser.WriteUInt32(stream, instance.LiveStatus);

            //LiveUid
            stream.WriteByte(24);
            ProtocolParser.WriteUInt32(stream, instance.LiveUid);
            ProtocolParser.Stack.Push(stack);
        }

        internal static byte[] SerializeToBytes(JoinRoomRes instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies only the bytes written, not the stream's spare capacity.
                return ms.ToArray();
            }
        }

        internal static void SerializeLengthDelimited(Stream stream, JoinRoomRes instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            // Writes the prefix that DeserializeLengthDelimited expects. For example, the six-byte
            // all-zero body goes out as 06 followed by those six bytes.
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
