/*
 * Reads and writes a protobuf message with one string, Color, as field 1. The three Deserialize
 * loops share one body and differ only in where they stop: at the end of the stream, after a
 * varint length prefix, or after a length the caller gives. Any key other than field 1 is skipped.
 * Serialize writes the string as key 10 followed by its length-prefixed UTF-8 bytes, and
 * SerializeToBytes and SerializeLengthDelimited build on it.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System.Text;

namespace Platforms.Douyin.Proto
{
    public class TextPieceHeart
    {
        /// <summary>
        /// Field 1. It must be non-null to serialize, and the readers leave it null if it is
        /// absent.
        /// </summary>
        public string Color { get; set; }

        public static Platforms.Douyin.Proto.TextPieceHeart Deserialize(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceHeart();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Consumes a varint byte count and then reads exactly that many bytes.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceHeart DeserializeLengthDelimited(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceHeart();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceHeart DeserializeLength(Stream stream, int length)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceHeart();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceHeart Deserialize(byte[] buffer)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceHeart();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills an existing instance, so if the buffer has no field 1, Color keeps its old value.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceHeart Deserialize(byte[] buffer, Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads to the end of the stream, so the stream must hold only this message. The end is
        /// accepted only where a key would start.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceHeart Deserialize(Stream stream, Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }

                // 10 is field 1 with length-delimited wire type. It fits in one key byte, so it is
                // matched directly.
                if (keyByte != 10)
                {
                    // Other keys are decoded in full and their values skipped. Field 0 is invalid
                    // protobuf and aborts the read.
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0u)
                    {
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    }

                    ProtocolParser.SkipKey(stream, key);
                    continue;
                }

                // A repeated field 1 replaces the earlier string.
                instance.Color = ProtocolParser.ReadString(stream);
            }
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceHeart DeserializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            // The prefix becomes an absolute end position: a prefix of 5 read at position 0 gives
            // limit 6, because the varint itself took one byte.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Stopping exactly at the limit ends the message. Running past it is only seen
                // after the field that crossed it has been read.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }

                    throw new ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // End of data before the limit means the message was cut short, so this throws.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (keyByte != 10)
                {
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0u)
                    {
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    }

                    ProtocolParser.SkipKey(stream, key);
                    continue;
                }

                instance.Color = ProtocolParser.ReadString(stream);
            }
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceHeart DeserializeLength(Stream stream, int length, Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            // The caller gives the body length directly, so no prefix is read.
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
                if (keyByte != 10)
                {
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0u)
                    {
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    }

                    ProtocolParser.SkipKey(stream, key);
                    continue;
                }

                instance.Color = ProtocolParser.ReadString(stream);
            }
            return instance;
        }

        public static void Serialize(Stream stream, Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            var memoryStream = ProtocolParser.Stack.Pop();
            // Color is required, so a null throws instead of the field being left out.
            if (instance.Color == null)
                throw new ProtocolBufferException("Color is required by the proto specification.");
            stream.WriteByte(10);
            // Color is encoded as UTF-8 and written with its byte length first: "red" becomes 10,
            // then 3, then the three letters, five bytes in all.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Color));
            ProtocolParser.Stack.Push(memoryStream);
        }

        public static byte[] SerializeToBytes(Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPieceHeart instance)
        {
            // The body is built first so its length can be written as a varint ahead of it. The
            // "red" message above goes out as 5 followed by its five bytes.
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
