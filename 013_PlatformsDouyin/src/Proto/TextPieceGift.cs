/*
 * Reads and writes one protobuf message holding a gift id (field 1, varint) and a nested
 * PatternRef (field 2, length-delimited). Every Deserialize overload ends in one of three loops
 * that differ only in where they stop: at the end of the stream, at the end given by a varint
 * length prefix, or after a length the caller gives. Each loop dispatches on the raw key byte,
 * merges a repeated NameRef into the object already present, and skips unknown fields through
 * ProtocolParser. Serialize writes both fields in field order, using a MemoryStream borrowed from
 * ProtocolParser.Stack so the nested message's length can be written before it, and the other
 * writers build on Serialize.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
    public class TextPieceGift
    {
        /// <summary>
        /// Field 1. It is stored signed but carried as an unsigned varint, so the casts round-trip
        /// every value: -1 is written as the 10-byte varint of 18446744073709551615 and read back
        /// as -1.
        /// </summary>
        public long GiftId { get; set; }

        /// <summary>
        /// Field 2. Serialize throws if it is null, while the readers leave it null when the field
        /// never appears.
        /// </summary>
        public Platforms.Douyin.Proto.PatternRef NameRef { get; set; }

        public static Platforms.Douyin.Proto.TextPieceGift Deserialize(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceGift();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the message body, in the form
        /// SerializeLengthDelimited writes.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceGift DeserializeLengthDelimited(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceGift();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads exactly length bytes with no prefix, so the stream must support Position.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceGift DeserializeLength(Stream stream, int length)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceGift();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceGift Deserialize(byte[] buffer)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceGift();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges the buffer into an existing instance, so fields absent from the buffer keep their
        /// old values.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceGift Deserialize(byte[] buffer, Platforms.Douyin.Proto.TextPieceGift instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads until the stream is exhausted, so it suits a stream that holds only this message.
        /// A -1 from ReadByte is accepted only where a key would start.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceGift Deserialize(Stream stream, Platforms.Douyin.Proto.TextPieceGift instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }

                // Key 8 is field 1 with varint wire type and 18 is field 2 with length-delimited
                // wire type. Both fit in a single key byte, so the raw byte is compared before any
                // full key decode.
                if (keyByte != 8)
                {
                    if (keyByte != 18)
                    {
                        // Any other key, possibly several bytes long, is decoded in full and its
                        // value skipped so unknown fields don't stop parsing. A field number of 0
                        // can't occur in valid protobuf and aborts the read.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0u)
                        {
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }

                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    }

                    // A repeated field 2 merges into the PatternRef already present instead of
                    // replacing it.
                    if (instance.NameRef == null)
                        instance.NameRef = Platforms.Douyin.Proto.PatternRef.DeserializeLengthDelimited(stream);
                    else
                        Platforms.Douyin.Proto.PatternRef.DeserializeLengthDelimited(stream, instance.NameRef);
                    continue;
                }

                // A repeated field 1 overwrites the earlier value.
                instance.GiftId = (long)ProtocolParser.ReadUInt64(stream);
            }
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceGift DeserializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPieceGift instance)
        {
            // limit becomes an absolute stream position: a prefix of 5 read at position 0 leaves
            // Position at 1, so limit is 6 and the loop stops once Position reaches exactly 6.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reaching the limit exactly ends the message. A field that runs past it is only
                // caught here, after it has been read and assigned.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }

                    throw new ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // Running out of data inside the declared length throws here, unlike in the
                // unbounded reader.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                if (keyByte != 8)
                {
                    if (keyByte != 18)
                    {
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0u)
                        {
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }

                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    }

                    if (instance.NameRef == null)
                        instance.NameRef = Platforms.Douyin.Proto.PatternRef.DeserializeLengthDelimited(stream);
                    else
                        Platforms.Douyin.Proto.PatternRef.DeserializeLengthDelimited(stream, instance.NameRef);
                    continue;
                }

                instance.GiftId = (long)ProtocolParser.ReadUInt64(stream);
            }
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceGift DeserializeLength(Stream stream, int length, Platforms.Douyin.Proto.TextPieceGift instance)
        {
            // Uses the same bounding as the length-delimited reader, but the caller supplies the
            // length and no prefix is read.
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
                if (keyByte != 8)
                {
                    if (keyByte != 18)
                    {
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0u)
                        {
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        }

                        ProtocolParser.SkipKey(stream, key);
                        continue;
                    }

                    if (instance.NameRef == null)
                        instance.NameRef = Platforms.Douyin.Proto.PatternRef.DeserializeLengthDelimited(stream);
                    else
                        Platforms.Douyin.Proto.PatternRef.DeserializeLengthDelimited(stream, instance.NameRef);
                    continue;
                }

                instance.GiftId = (long)ProtocolParser.ReadUInt64(stream);
            }
            return instance;
        }

        public static void Serialize(Stream stream, Platforms.Douyin.Proto.TextPieceGift instance)
        {
            // The scratch buffer is shared through ProtocolParser.Stack and pushed back at the
            // end. It is cleared just before the nested message is written into it.
            var memoryStream = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.GiftId);
            // NameRef is required, so a null throws rather than the field being left out.
            if (instance.NameRef == null)
                throw new ProtocolBufferException("NameRef is required by the proto specification.");
            stream.WriteByte(18);
            memoryStream.SetLength(0L);
            PatternRef.Serialize(memoryStream, instance.NameRef);
            // The nested body is serialized first so its length is known: a 7-byte PatternRef goes
            // out as 18, then 7, then the 7 bytes.
            ProtocolParser.WriteUInt32(stream, (uint)memoryStream.Length);
            memoryStream.WriteTo(stream);
            ProtocolParser.Stack.Push(memoryStream);
        }

        public static byte[] SerializeToBytes(Platforms.Douyin.Proto.TextPieceGift instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPieceGift instance)
        {
            // Serializes into a separate array first so the varint length prefix can come before
            // the body.
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
