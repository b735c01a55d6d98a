/*
 * Maps a protobuf message with one string and five integers to and from bytes using the
 * SilentOrbit ProtocolBuffers helpers. Font is field 1, and FontSize, Color, FloatStyle, Shading
 * and PayMethod are varint fields 2 to 6. Reads go through one of three loops that dispatch on the
 * key byte and skip unknown fields. They stop at end of stream, at a varint length prefix read
 * first, or at a length the caller gives. Serialize writes fields in number order, Font only when
 * it is non-null and every integer unconditionally. The length-delimited writer and reader pair up
 * through a varint byte count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SilentOrbit.ProtocolBuffers;
using System.IO;


namespace La.Ralvovel.Live.Proto.Gateway
{
    public class TextAttribe
    {
        /// <summary>
        /// Field 1, length-delimited UTF-8; null is left out on write and stays null when the field
        /// is absent on read.
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// Fields 2 to 6 are plain varints that are always written, so a value of 0 is sent rather
        /// than omitted and reads back as 0.
        /// </summary>
        public int FontSize { get; set; }

        public int Color { get; set; }

        public int FloatStyle { get; set; }

        public int Shading { get; set; }

        public int PayMethod { get; set; }

        /// <summary>
        /// Reads to the end of the stream and treats every remaining byte as part of this message.
        /// </summary>
        public static TextAttribe Deserialize(Stream stream)
        {
            TextAttribe instance = new TextAttribe();
            TextAttribe.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count ahead of the message and stops after that many bytes.
        /// </summary>
        public static TextAttribe DeserializeLengthDelimited(Stream stream)
        {
            TextAttribe instance = new TextAttribe();
            TextAttribe.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static TextAttribe DeserializeLength(Stream stream, int length)
        {
            TextAttribe instance = new TextAttribe();
            TextAttribe.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static TextAttribe Deserialize(byte[] buffer)
        {
            TextAttribe instance = new TextAttribe();
            using (var ms = new MemoryStream(buffer))
                TextAttribe.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into the given instance: only fields found in buffer change, and a field that
        /// appears twice keeps its last value.
        /// </summary>
        public static TextAttribe Deserialize(byte[] buffer, TextAttribe instance)
        {
            using (var ms = new MemoryStream(buffer))
                TextAttribe.Deserialize(ms, instance);
            return instance;
        }

        public static TextAttribe Deserialize(Stream stream, TextAttribe instance)
        {
            while (true)
            {
                // One byte covers every key used here because field numbers up to 15 fit in a
                // single byte; 10 is field 1 << 3 | 2, and 48 is 6 << 3 | 0.
                int keyByte = stream.ReadByte();
                // End of stream is the normal end of the message in this reader.
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {

                    case 10:
                        // ReadString reads a varint byte count and then decodes that many bytes as
                        // UTF-8.
                        instance.Font = ProtocolParser.ReadString(stream);
                        continue;
                    case 16:
                        // Keeps only the low 32 bits of the varint, so a negative FontSize written
                        // sign-extended as ten bytes comes back as the same int.
                        instance.FontSize = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.FloatStyle = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.Shading = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        instance.PayMethod = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Any other key is decoded and its value skipped, such as a field number
                        // this class does not list or field 1 sent as a varint.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Field number 0 cannot occur in valid data, so the stream is treated as
                        // corrupt.
                        if (key.Field == 0U)
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            return instance;
        }

        public static TextAttribe DeserializeLengthDelimited(Stream stream, TextAttribe instance)
        {
            // limit is an absolute position, so the stream has to be able to report Position.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Running out of data inside the declared length throws.
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {

                        case 10:
                            instance.Font = ProtocolParser.ReadString(stream);
                            continue;
                        case 16:
                            instance.FontSize = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 24:
                            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 32:
                            instance.FloatStyle = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 40:
                            instance.Shading = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 48:
                            instance.PayMethod = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0U)
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            ProtocolParser.SkipKey(stream, key);
                            continue;
                    }
                }
                else
                    break;
            }
            // A field that overruns the declared length leaves Position past limit and throws. For
            // example, length 3 holding key 10, length byte 5 and five text bytes ends at 7, not
            // 3.
            if (stream.Position == limit)
                return instance;
            throw new ProtocolBufferException("Read past max limit");
        }

        public static TextAttribe DeserializeLength(Stream stream, int length, TextAttribe instance)
        {
            // Works like the prefixed reader, but the caller supplies the length; a length of 0
            // leaves the instance as it was.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {

                        case 10:
                            instance.Font = ProtocolParser.ReadString(stream);
                            continue;
                        case 16:
                            instance.FontSize = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 24:
                            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 32:
                            instance.FloatStyle = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 40:
                            instance.Shading = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 48:
                            instance.PayMethod = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        default:
                            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0U)
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            ProtocolParser.SkipKey(stream, key);
                            continue;
                    }
                }
                else
                    break;
            }
            if (stream.Position == limit)
                return instance;
            throw new ProtocolBufferException("Read past max limit");
        }

        public static void Serialize(Stream stream, TextAttribe instance)
        {
            // Takes a scratch stream from the shared pool and pushes it back before returning.
            MemoryStream msField = ProtocolParser.Stack.Pop();
            if (instance.Font != null)
            {
                // Example: Font "A" is written as 0A 01 41, meaning the key, the length and then
                // the UTF-8 byte.
                stream.WriteByte(10);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Font));
            }
            // With every integer zero and Font null, the message is the ten bytes 10 00 18 00 20
            // 00 28 00 30 00.
            stream.WriteByte(16);
            // The ulong cast sign-extends a negative value, which makes it a ten-byte varint.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.FontSize);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.FloatStyle);
            stream.WriteByte(40);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Shading);
            stream.WriteByte(48);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.PayMethod);
            ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Returns the body with no length prefix, the input Deserialize(byte[]) expects.
        /// </summary>
        public static byte[] SerializeToBytes(TextAttribe instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the body first so its length is known, then writes that length as a varint in
        /// front of it; for the all-zero example that is 0A followed by the ten bytes.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, TextAttribe instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
