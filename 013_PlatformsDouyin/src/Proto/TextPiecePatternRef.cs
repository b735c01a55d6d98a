/*
 * Reads and writes a protobuf message of two strings, DefaultPattern as field 1 and Key as field
 * 2, both length-delimited. Each Deserialize overload ends in one of three loops that switch on
 * the key byte and differ only in when they stop: at the end of the stream, after a varint length
 * prefix, or after a length the caller gives. Unknown fields are skipped, and a repeated string
 * field keeps the last value seen. Serialize writes the two fields in field order, and
 * SerializeToBytes and SerializeLengthDelimited wrap it.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System.Text;

namespace Platforms.Douyin.Proto
{
    public class TextPiecePatternRef
    {
        /// <summary>
        /// Field 1, key byte 10. It must be non-null to serialize.
        /// </summary>
        public string DefaultPattern { get; set; }

        /// <summary>
        /// Field 2, key byte 18. It must be non-null to serialize.
        /// </summary>
        public string Key { get; set; }

        public static Platforms.Douyin.Proto.TextPiecePatternRef Deserialize(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPiecePatternRef();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint byte count first, then a body bounded by that count.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPiecePatternRef DeserializeLengthDelimited(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPiecePatternRef();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPiecePatternRef DeserializeLength(Stream stream, int length)
        {
            var instance = new Platforms.Douyin.Proto.TextPiecePatternRef();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPiecePatternRef Deserialize(byte[] buffer)
        {
            var instance = new Platforms.Douyin.Proto.TextPiecePatternRef();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance, so a field missing from the buffer keeps its previous
        /// string.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPiecePatternRef Deserialize(byte[] buffer, Platforms.Douyin.Proto.TextPiecePatternRef instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// This reader has no bound: it runs until ReadByte returns -1, so the stream must end with
        /// this message.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPiecePatternRef Deserialize(Stream stream, Platforms.Douyin.Proto.TextPiecePatternRef instance)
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
                    // Keys 10 and 18 are fields 1 and 2 with length-delimited wire type. Each fits
                    // in one byte, so the raw byte is matched before any full key decode.
                    case 10:
                        // A repeated field overwrites the earlier string rather than appending to
                        // it.
                        instance.DefaultPattern = ProtocolParser.ReadString(stream);
                        break;
                    case 18:
                        instance.Key = ProtocolParser.ReadString(stream);
                        break;
                    default:
                        {
                            // Every other key is decoded in full, possibly over several bytes, and
                            // its value skipped. Field number 0 can't appear in valid protobuf and
                            // aborts the read.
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
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPiecePatternRef DeserializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPiecePatternRef instance)
        {
            // Turns the prefix into an absolute end: a prefix of 12 read at position 40 leaves
            // Position at 41 and limit at 53.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reaching the limit exactly ends the message. Going past it throws, but only
                // after the field that ran over has been read and stored.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }

                    throw new ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // Running out of data inside the declared length throws, unlike in the unbounded
                // reader.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.DefaultPattern = ProtocolParser.ReadString(stream);
                        break;
                    case 18:
                        instance.Key = ProtocolParser.ReadString(stream);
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
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPiecePatternRef DeserializeLength(Stream stream, int length, Platforms.Douyin.Proto.TextPiecePatternRef instance)
        {
            // Uses the same bounded loop, but the length comes from the caller and no prefix is
            // read.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }

                    throw new ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.DefaultPattern = ProtocolParser.ReadString(stream);
                        break;
                    case 18:
                        instance.Key = ProtocolParser.ReadString(stream);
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
            return instance;
        }

        public static void Serialize(Stream stream, Platforms.Douyin.Proto.TextPiecePatternRef instance)
        {
            var memoryStream = ProtocolParser.Stack.Pop();
            // Both strings are required, so a null throws rather than the field being left out.
            if (instance.DefaultPattern == null)
                throw new ProtocolBufferException("DefaultPattern is required by the proto specification.");
            stream.WriteByte(10);
            // Each string goes out as its key byte, then the UTF-8 byte count as a varint, then
            // the bytes: a DefaultPattern of "ab" is written as 10, 2, 97, 98.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.DefaultPattern));
            if (instance.Key == null)
                throw new ProtocolBufferException("Key is required by the proto specification.");
            stream.WriteByte(18);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Key));
            ProtocolParser.Stack.Push(memoryStream);
        }

        public static byte[] SerializeToBytes(Platforms.Douyin.Proto.TextPiecePatternRef instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPiecePatternRef instance)
        {
            // The body is built in a separate array so its varint length can come first. A 10-byte
            // body goes out as 11 bytes.
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
