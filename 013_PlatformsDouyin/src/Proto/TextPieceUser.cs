/*
 * Reads and writes a protobuf message that pairs a nested User (field 1, length-delimited) with a
 * WithColon flag (field 2, varint). Each Deserialize overload reaches one of three loops that
 * switch on the key byte and stop at the end of the stream, at the end given by a varint length
 * prefix, or after a length the caller gives. A repeated User field merges into the object already
 * present, the flag keeps its last value, and unknown fields are skipped. Serialize writes the
 * nested User into a MemoryStream borrowed from ProtocolParser.Stack so its length can be written
 * before it, then writes the flag. SerializeToBytes and SerializeLengthDelimited wrap Serialize.
 */
using System.IO;
using System.Collections.Generic;
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;

namespace Platforms.Douyin.Proto
{
    public class TextPieceUser
    {
        /// <summary>
        /// Field 1. Serialize throws if it is null, while the readers leave it null when it is
        /// absent.
        /// </summary>
        public Platforms.Douyin.Proto.User User { get; set; }

        /// <summary>
        /// Field 2. Serialize writes it on every call that gets past the User check, even when it
        /// is false.
        /// </summary>
        public bool WithColon { get; set; }

        public static Platforms.Douyin.Proto.TextPieceUser Deserialize(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceUser();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects the varint byte count that SerializeLengthDelimited writes before the body.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceUser DeserializeLengthDelimited(Stream stream)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceUser();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads exactly length bytes with no prefix, so the stream must support Position.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceUser DeserializeLength(Stream stream, int length)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceUser();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Platforms.Douyin.Proto.TextPieceUser Deserialize(byte[] buffer)
        {
            var instance = new Platforms.Douyin.Proto.TextPieceUser();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance, so field 1 extends a User that is already set rather
        /// than replacing it.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceUser Deserialize(byte[] buffer, Platforms.Douyin.Proto.TextPieceUser instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads until ReadByte returns -1, so the stream must hold only this message. End of data
        /// is accepted only where a key would begin.
        /// </summary>
        public static Platforms.Douyin.Proto.TextPieceUser Deserialize(Stream stream, Platforms.Douyin.Proto.TextPieceUser instance)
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
                    // 10 is field 1 with length-delimited wire type and 16 is field 2 with varint
                    // wire type. Both fit in a single key byte and are matched directly.
                    case 10:
                        // A second field 1 merges into the existing User instead of replacing it,
                        // so its fields accumulate.
                        if (instance.User == null)
                            instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
                        else
                            Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
                        break;
                    case 16:
                        // A repeated flag keeps the last value read.
                        instance.WithColon = ProtocolParser.ReadBool(stream);
                        break;
                    default:
                        {
                            // Any other key is decoded in full and its value skipped. Field 0 is
                            // invalid protobuf and aborts the read.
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

        public static Platforms.Douyin.Proto.TextPieceUser DeserializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPieceUser instance)
        {
            // limit becomes an absolute end position: a prefix of 30 read at position 0 leaves
            // Position at 1 and limit at 31.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on the limit ends the message. Running past it is only detected
                // after the field that crossed it has been read and applied.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }

                    throw new ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // A stream that ends inside the declared length throws here instead of returning a
                // partial object.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        if (instance.User == null)
                            instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
                        else
                            Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
                        break;
                    case 16:
                        instance.WithColon = ProtocolParser.ReadBool(stream);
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

        public static Platforms.Douyin.Proto.TextPieceUser DeserializeLength(Stream stream, int length, Platforms.Douyin.Proto.TextPieceUser instance)
        {
            // Works like the length-delimited reader, but the caller gives the length and no
            // prefix is read.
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
                        if (instance.User == null)
                            instance.User = Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream);
                        else
                            Platforms.Douyin.Proto.User.DeserializeLengthDelimited(stream, instance.User);
                        break;
                    case 16:
                        instance.WithColon = ProtocolParser.ReadBool(stream);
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

        public static void Serialize(Stream stream, Platforms.Douyin.Proto.TextPieceUser instance)
        {
            // This scratch buffer is borrowed from ProtocolParser.Stack. It is cleared before use
            // and pushed back at the end so later calls can reuse it.
            var memoryStream = ProtocolParser.Stack.Pop();
            if (instance.User == null)
                throw new ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(10);
            memoryStream.SetLength(0L);
            User.Serialize(memoryStream, instance.User);
            // The nested User is serialized before its length is written: a 20-byte User goes out
            // as 10, then 20, then the 20 bytes.
            ProtocolParser.WriteUInt32(stream, (uint)memoryStream.Length);
            memoryStream.WriteTo(stream);
            // The flag comes after the nested message, keeping the field order 1 then 2.
            stream.WriteByte(16);
            ProtocolParser.WriteBool(stream, instance.WithColon);
            ProtocolParser.Stack.Push(memoryStream);
        }

        public static byte[] SerializeToBytes(Platforms.Douyin.Proto.TextPieceUser instance)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                Serialize(memoryStream, instance);
                return memoryStream.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, Platforms.Douyin.Proto.TextPieceUser instance)
        {
            // Serializes to an array first so the body length can be written as a varint ahead of
            // it.
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
