/*
 * Converts a keep-alive response with two unsigned fields to and from protocol buffer wire bytes.
 * Deserialization has three modes that all fill the same two properties: read until the stream
 * ends, read a length-prefixed block, or read a caller-given number of bytes. The parameterless
 * and byte-array overloads only supply the instance or the stream. Serialize always writes both
 * fields. SerializeToBytes returns that output as an array, and SerializeLengthDelimited prefixes
 * it with its byte count for DeserializeLengthDelimited.
 */
namespace Platforms.Yingke.InkeMessage
{
    using Platforms.Yingke.SilentOrbit.ProtocolBuffers;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// IkError is field 1 with key byte 8, and ExpireTime is field 2 with key byte 16. Both use
    /// wire type 0 (varint), and both default to zero when missing from the input.
    /// </summary>
    internal class LinkKeepAliveRes
    {

        /// <summary>
        /// 错误码
        /// </summary>
        public uint IkError { get; set; }

        /// <summary>
        /// 直播间过期时间戳
        /// </summary>
        public uint ExpireTime { get; set; }

        /// <summary>
        /// Deserialize the instance from a stream.
        /// </summary>
        internal static LinkKeepAliveRes Deserialize(Stream stream)
        {
            LinkKeepAliveRes instance = new LinkKeepAliveRes();
            Deserialize(stream, instance);
            return instance;
        }

        internal static LinkKeepAliveRes DeserializeLengthDelimited(Stream stream)
        {
            LinkKeepAliveRes instance = new LinkKeepAliveRes();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        internal static LinkKeepAliveRes DeserializeLength(Stream stream, int length)
        {
            LinkKeepAliveRes instance = new LinkKeepAliveRes();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        internal static LinkKeepAliveRes Deserialize(byte[] buffer)
        {
            LinkKeepAliveRes instance = new LinkKeepAliveRes();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads into an existing instance, so a field missing from the buffer keeps its earlier
        /// value.
        /// </summary>
        internal static LinkKeepAliveRes Deserialize(byte[] buffer, LinkKeepAliveRes instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        internal static LinkKeepAliveRes Deserialize(Stream stream, LinkKeepAliveRes instance)
        {
            // Stops only when ReadByte returns -1, so the stream must contain just this message.
            // Fields may come in either order, and a repeated field keeps its last value.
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
                        instance.ExpireTime = ProtocolParser.ReadUInt32(stream);
                        break;
                    default:
                        {
                            // Keys other than 8 and 16 are decoded in full, including those longer
                            // than one byte. Field 0 is rejected as corrupt input, and any other
                            // field is skipped. Fields 1 or 2 sent with a non-varint wire type are
                            // skipped too.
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

        internal static LinkKeepAliveRes DeserializeLengthDelimited(Stream stream, LinkKeepAliveRes instance)
        {
            // The prefix and position are summed in a long to give the absolute end. Example:
            // prefix 05 followed by 08 00 10 E8 07 yields IkError 0 and ExpireTime 1000.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // Running out of data before the limit means the prefix overstated the body.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 8:
                        instance.IkError = ProtocolParser.ReadUInt32(stream);
                        break;

                    case 16:
                        instance.ExpireTime = ProtocolParser.ReadUInt32(stream);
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
            // A varint that crosses the limit leaves the position past it, and the mismatch is
            // rejected instead of accepted as a clean end.
            if (stream.Position != limit)
            {
                throw new ProtocolBufferException("Read past max limit");
            }
            return instance;
        }

        internal static LinkKeepAliveRes DeserializeLength(Stream stream, int length, LinkKeepAliveRes instance)
        {
            // No prefix is read here; the caller's length sets the end. A length of 0 returns the
            // instance unchanged.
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
                        instance.ExpireTime = ProtocolParser.ReadUInt32(stream);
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
        internal static void Serialize(Stream stream, LinkKeepAliveRes instance)
        {
            MemoryStream stack = ProtocolParser.Stack.Pop();
            //IkError
            stream.WriteByte(8);
            // Both fields are written even when they are zero, in the order 8 then 16, so the body
            // is at least four bytes: 08 00 10 00.
            ProtocolParser.WriteUInt32(stream, instance.IkError);

            //ExpireTime
            stream.WriteByte(16);
            // ExpireTime 1000 encodes as 10 E8 07. The low seven bits, 104, are set with the
            // continuation bit to give E8, and the remaining 1000 >> 7 = 7 gives 07.
            ProtocolParser.WriteUInt32(stream, instance.ExpireTime);
            ProtocolParser.Stack.Push(stack);
        }

        internal static byte[] SerializeToBytes(LinkKeepAliveRes instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                // ToArray copies only the bytes written, not the stream's spare capacity.
                return ms.ToArray();
            }
        }

        internal static void SerializeLengthDelimited(Stream stream, LinkKeepAliveRes instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            // The varint byte count goes ahead of the body. For IkError 0 and ExpireTime 1000, the
            // output is 05 08 00 10 E8 07.
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
