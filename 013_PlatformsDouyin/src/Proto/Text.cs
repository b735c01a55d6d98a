/*
 * Converts two protobuf messages, TextPiece and Text, between objects and the protobuf wire format
 * using the shared ProtocolParser helpers. Each class has three read paths that differ only in
 * where a message ends: at the end of the stream, after a varint length prefix read first, or
 * after a byte count the caller gives. All three dispatch on the key byte and merge into an
 * existing instance. A Text holds an ordered list of TextPiece messages, each read through
 * TextPiece.DeserializeLengthDelimited, and TextPiece nests further message types that are read
 * the same way. Serialize rejects null required fields and borrows a scratch buffer from
 * ProtocolParser.Stack to measure each nested message before writing its length prefix.
 */
using Platforms.Douyin.SilentOrbit.ProtocolBuffers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Platforms.Douyin.Proto
{
    /// <summary>
    /// One piece of a Text message: a format, a string, a numeric type, and four nested values on
    /// fields 21 to 24, whose keys take two bytes on the wire.
    /// </summary>
    public class TextPiece
    {
        /// <summary>
        /// Reads fields until the stream reports its end, so the stream must hold this message and
        /// nothing after it.
        /// </summary>
        public static TextPiece Deserialize(System.IO.Stream stream)
        {
            var instance = new TextPiece();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint byte length first, then exactly that many bytes; this is the form used
        /// when the message is embedded inside another.
        /// </summary>
        public static TextPiece DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new TextPiece();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// The caller supplies the byte count instead of a prefix; the limit is computed from the
        /// stream's Position, so the stream must support it.
        /// </summary>
        public static TextPiece DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new TextPiece();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Wraps the whole array in a MemoryStream, so every byte of the buffer is read as one
        /// message.
        /// </summary>
        public static TextPiece Deserialize(byte[] buffer)
        {
            var instance = new TextPiece();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance: nested messages already present are updated in place,
        /// and scalar fields are overwritten when they appear in the buffer.
        /// </summary>
        public static TextPiece Deserialize(byte[] buffer, TextPiece instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static TextPiece Deserialize(Stream stream, TextPiece instance)
        {
            while (true)
            {
                // A key is a varint holding the field number shifted left three bits, ORed with
                // the wire type, so single-byte keys can be matched directly; -1 here means the
                // stream ended cleanly at a field boundary.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 18 is field 2 with wire type 2 (length-delimited): (2 << 3) | 2. If Format
                    // already exists, the new bytes are merged into it instead of replacing it, so
                    // repeated occurrences combine.
                    case 18:
                        if (instance.Format == null)
                            instance.Format = TextFormat.DeserializeLengthDelimited(stream);
                        else
                            TextFormat.DeserializeLengthDelimited(stream, instance.Format);
                        continue;
                    // 90 is field 11, length-delimited: (11 << 3) | 2 = 90. A later occurrence
                    // replaces the earlier string.
                    case 90:
                        instance.StringValue = ProtocolParser.ReadString(stream);
                        continue;
                    // 8 is field 1 as a varint. The 64-bit value is cast to int, which keeps its
                    // low 32 bits, so a negative Type written by Serialize comes back intact: -1
                    // is sent as 0xFFFFFFFFFFFFFFFF and truncates back to -1.
                    case 8:
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    // Fields 21 to 24 have keys above 127 and so span two bytes. Their first byte
                    // lands here and is passed to ReadKey with the stream to finish the key, as is
                    // the first byte of any unknown field.
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        ReadOptionalField(stream, key, instance);
                        continue;
                }
            }
            return instance;
        }

        public static TextPiece DeserializeLengthDelimited(Stream stream, TextPiece instance)
        {
            // The prefix is a byte count, turned into an absolute end position; the loop stops
            // only when Position lands exactly on it.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Overshooting the limit means a field's own length ran past the enclosing
                // message, and this is reported as a format error.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new ProtocolBufferException("Read past max limit");
                }
                // Unlike the unbounded Deserialize, reaching the end of the stream before the
                // limit is an error, because the prefix promised more bytes.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 18:
                        if (instance.Format == null)
                            instance.Format = TextFormat.DeserializeLengthDelimited(stream);
                        else
                            TextFormat.DeserializeLengthDelimited(stream, instance.Format);
                        continue;
                    case 90:
                        instance.StringValue = ProtocolParser.ReadString(stream);
                        continue;
                    case 8:
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        ReadOptionalField(stream, key, instance);
                        continue;
                }
            }
            return instance;
        }

        public static TextPiece DeserializeLength(Stream stream, int length, TextPiece instance)
        {
            // Same bounded loop as DeserializeLengthDelimited, but the end comes from the length
            // argument instead of a prefix read from the stream.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 18:
                        if (instance.Format == null)
                            instance.Format = TextFormat.DeserializeLengthDelimited(stream);
                        else
                            TextFormat.DeserializeLengthDelimited(stream, instance.Format);
                        continue;
                    case 90:
                        instance.StringValue = ProtocolParser.ReadString(stream);
                        continue;
                    case 8:
                        instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        ReadOptionalField(stream, key, instance);
                        continue;
                }
            }
            return instance;
        }

        /// <summary>
        /// Handles keys that matched no one-byte case. Field 0 never occurs in protobuf, so a key
        /// decoding to it means the reader is misaligned. Unknown fields are consumed by SkipKey
        /// according to their wire type.
        /// </summary>
        private static void ReadOptionalField(Stream stream, Key key, TextPiece instance)
        {
            switch (key.Field)
            {
                case 0:
                    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                // Field 22, length-delimited; Serialize writes its key as the bytes 178, 1, the
                // varint form of (22 << 3) | 2 = 178.
                case 22:
                    if (key.WireType != Wire.LengthDelimited)
                        return;
                    if (instance.GiftValue == null)
                        instance.GiftValue = TextPieceGift.DeserializeLengthDelimited(stream);
                    else
                        TextPieceGift.DeserializeLengthDelimited(stream, instance.GiftValue);
                    return;
                case 23:
                    if (key.WireType != Wire.LengthDelimited)
                        return;
                    if (instance.HeartValue == null)
                        instance.HeartValue = TextPieceHeart.DeserializeLengthDelimited(stream);
                    else
                        TextPieceHeart.DeserializeLengthDelimited(stream, instance.HeartValue);
                    return;
                case 24:
                    if (key.WireType != Wire.LengthDelimited)
                        return;
                    if (instance.PatternRefValue == null)
                        instance.PatternRefValue = TextPiecePatternRef.DeserializeLengthDelimited(stream);
                    else
                        TextPiecePatternRef.DeserializeLengthDelimited(stream, instance.PatternRefValue);
                    return;
                case 21:
                    if (key.WireType != Wire.LengthDelimited)
                        return;
                    if (instance.UserValue == null)
                        instance.UserValue = TextPieceUser.DeserializeLengthDelimited(stream);
                    else
                        TextPieceUser.DeserializeLengthDelimited(stream, instance.UserValue);
                    return;
                // Unknown fields are consumed and dropped, so a later Serialize does not write
                // them back.
                default:
                    ProtocolParser.SkipKey(stream, key);
                    return;
            }
        }

        /// <summary>
        /// Writes every field, and each reference field is required: a null one throws. Each nested
        /// message goes into the scratch buffer popped from ProtocolParser.Stack first, so its byte
        /// length is known before the prefix is written. Nested Serialize calls pop their own
        /// buffer, so this one is not overwritten while it is in use. Fields are written in the
        /// order 2, 22, 23, 24, 11, 1, 21.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, TextPiece instance)
        {
            var msField = ProtocolParser.Stack.Pop();
            if (instance.Format == null)
                throw new ProtocolBufferException("Format is required by the proto specification.");
            stream.WriteByte(18);
            // Clearing the scratch buffer before each nested message keeps bytes from the previous
            // field out of this one.
            msField.SetLength(0L);
            TextFormat.Serialize(msField, instance.Format);
            // The length goes out as a varint before the copied bytes; a 5-byte Format, for
            // example, is written as 18, 5, then those five bytes.
            uint msFieldLength = (uint)msField.Length;
            ProtocolParser.WriteUInt32(stream, msFieldLength);
            msField.WriteTo(stream);
            if (instance.GiftValue == null)
                throw new ProtocolBufferException("GiftValue is required by the proto specification.");
            // 178, 1 is the two-byte varint key for field 22, length-delimited. The pairs 186, 1
            // and 194, 1 and 170, 1 below encode fields 23, 24 and 21 the same way.
            stream.WriteByte(178);
            stream.WriteByte(1);
            msField.SetLength(0L);
            TextPieceGift.Serialize(msField, instance.GiftValue);
            uint giftLength = (uint)msField.Length;
            ProtocolParser.WriteUInt32(stream, giftLength);
            msField.WriteTo(stream);
            if (instance.HeartValue == null)
                throw new ProtocolBufferException("HeartValue is required by the proto specification.");
            stream.WriteByte(186);
            stream.WriteByte(1);
            msField.SetLength(0L);
            TextPieceHeart.Serialize(msField, instance.HeartValue);
            uint heartLength = (uint)msField.Length;
            ProtocolParser.WriteUInt32(stream, heartLength);
            msField.WriteTo(stream);
            if (instance.PatternRefValue == null)
                throw new ProtocolBufferException("PatternRefValue is required by the proto specification.");
            stream.WriteByte(194);
            stream.WriteByte(1);
            msField.SetLength(0L);
            TextPiecePatternRef.Serialize(msField, instance.PatternRefValue);
            uint patternRefLength = (uint)msField.Length;
            ProtocolParser.WriteUInt32(stream, patternRefLength);
            msField.WriteTo(stream);
            if (instance.StringValue == null)
                throw new ProtocolBufferException("StringValue is required by the proto specification.");
            stream.WriteByte(90);
            // The string is turned into UTF-8 bytes before writing, so non-ASCII text takes more
            // bytes than it has characters.
            ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.StringValue));
            // Type has no null check and is always written, even when zero. A negative value
            // widened to ulong has its top bit set and therefore takes ten varint bytes.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);
            if (instance.UserValue == null)
                throw new ProtocolBufferException("UserValue is required by the proto specification.");
            stream.WriteByte(170);
            stream.WriteByte(1);
            msField.SetLength(0L);
            TextPieceUser.Serialize(msField, instance.UserValue);
            uint userLength = (uint)msField.Length;
            ProtocolParser.WriteUInt32(stream, userLength);
            msField.WriteTo(stream);
            // Hands the scratch buffer back so later Serialize calls can reuse it.
            ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Serializes into a fresh MemoryStream and copies out its contents, with no length prefix.
        /// </summary>
        public static byte[] SerializeToBytes(TextPiece instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Prefixes the bytes with their varint length, which is the form
        /// DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, TextPiece instance)
        {
            var buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
        public TextFormat Format { get; set; }
        public string StringValue { get; set; }
        /// <summary>
        /// Field 1; stored as int although it is read as a 64-bit varint.
        /// </summary>
        public int Type { get; set; }
        /// <summary>
        /// Fields 21 to 24 hold nested messages, and all four must be non-null for Serialize to
        /// succeed.
        /// </summary>
        public TextPieceGift GiftValue { get; set; }
        public TextPieceHeart HeartValue { get; set; }
        public TextPiecePatternRef PatternRefValue { get; set; }
        public TextPieceUser UserValue { get; set; }
    }

    /// <summary>
    /// A keyed text message made of a key, a default pattern and format, and an ordered list of
    /// pieces. All its field numbers are below 16, so every known key fits in one byte and no
    /// separate optional-field reader is needed.
    /// </summary>
    public class Text
    {
        public static Text Deserialize(System.IO.Stream stream)
        {
            var instance = new Text();
            Deserialize(stream, instance);
            return instance;
        }

        public static Text DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new Text();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static Text DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new Text();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Text Deserialize(byte[] buffer)
        {
            var instance = new Text();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static Text Deserialize(byte[] buffer, Text instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Creates Pieces if it is absent. When an instance is reused, new pieces are appended to
        /// its existing list instead of replacing it.
        /// </summary>
        public static Text Deserialize(Stream stream, Text instance)
        {
            if (instance.Pieces == null)
                instance.Pieces = new List<TextPiece>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 10, 18, 26 and 34 are fields 1 to 4, all length-delimited: (n << 3) | 2.
                    case 10:
                        instance.Key = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.DefaultPattern = ProtocolParser.ReadString(stream);
                        continue;
                    case 26:
                        if (instance.DefaultFormat == null)
                            instance.DefaultFormat = TextFormat.DeserializeLengthDelimited(stream);
                        else
                            TextFormat.DeserializeLengthDelimited(stream, instance.DefaultFormat);
                        continue;
                    case 34:
                        // Each occurrence of field 4 is one length-prefixed TextPiece, appended in
                        // stream order, so repeated entries build up the list.
                        instance.Pieces.Add(TextPiece.DeserializeLengthDelimited(stream));
                        continue;
                    default:
                        // Any other key is finished by ReadKey. Field 0 means the stream is
                        // misaligned and throws; other fields are skipped and dropped.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        switch (key.Field)
                        {
                            case 0:
                                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                ProtocolParser.SkipKey(stream, key);
                                continue;
                        }
                }
            }
            return instance;
        }

        public static Text DeserializeLengthDelimited(Stream stream, Text instance)
        {
            // The list is created before the length is read, so even an empty message leaves
            // Pieces non-null.
            if (instance.Pieces == null)
                instance.Pieces = new List<TextPiece>();
            // Converts the prefix into an absolute end position; a prefix of 0 ends the loop at
            // once with no fields read.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.Key = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.DefaultPattern = ProtocolParser.ReadString(stream);
                        continue;
                    case 26:
                        if (instance.DefaultFormat == null)
                            instance.DefaultFormat = TextFormat.DeserializeLengthDelimited(stream);
                        else
                            TextFormat.DeserializeLengthDelimited(stream, instance.DefaultFormat);
                        continue;
                    case 34:
                        instance.Pieces.Add(TextPiece.DeserializeLengthDelimited(stream));
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Same field-0 check as in Deserialize, written as an if instead of a
                        // nested switch.
                        if (key.Field == 0U)
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            return instance;
        }

        public static Text DeserializeLength(Stream stream, int length, Text instance)
        {
            if (instance.Pieces == null)
                instance.Pieces = new List<TextPiece>();
            // Bounded by the caller's length instead of a prefix; otherwise identical to
            // DeserializeLengthDelimited.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.Key = ProtocolParser.ReadString(stream);
                        continue;
                    case 18:
                        instance.DefaultPattern = ProtocolParser.ReadString(stream);
                        continue;
                    case 26:
                        if (instance.DefaultFormat == null)
                            instance.DefaultFormat = TextFormat.DeserializeLengthDelimited(stream);
                        else
                            TextFormat.DeserializeLengthDelimited(stream, instance.DefaultFormat);
                        continue;
                    case 34:
                        instance.Pieces.Add(TextPiece.DeserializeLengthDelimited(stream));
                        continue;
                    default:
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0U)
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            return instance;
        }

        /// <summary>
        /// Key, DefaultPattern and DefaultFormat are required and throw when null. Pieces may be
        /// null or empty, in which case no field-4 bytes are written.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, Text instance)
        {
            var msField = ProtocolParser.Stack.Pop();
            if (instance.Key == null)
                throw new ProtocolBufferException("Key is required by the proto specification.");
            stream.WriteByte(10);
            ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Key));
            if (instance.DefaultPattern == null)
                throw new ProtocolBufferException("DefaultPattern is required by the proto specification.");
            stream.WriteByte(18);
            ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.DefaultPattern));
            if (instance.DefaultFormat == null)
                throw new ProtocolBufferException("DefaultFormat is required by the proto specification.");
            stream.WriteByte(26);
            msField.SetLength(0L);
            TextFormat.Serialize(msField, instance.DefaultFormat);
            uint msFieldLength = (uint)msField.Length;
            ProtocolParser.WriteUInt32(stream, msFieldLength);
            msField.WriteTo(stream);
            // Each piece is serialized into the scratch buffer to learn its length; a 12-byte
            // piece, for example, goes out as 34, 12, then its twelve bytes.
            if (instance.Pieces != null)
            {
                foreach (TextPiece item in instance.Pieces)
                {
                    stream.WriteByte(34);
                    msField.SetLength(0L);
                    TextPiece.Serialize(msField, item);
                    uint msFieldLength2 = (uint)msField.Length;
                    ProtocolParser.WriteUInt32(stream, msFieldLength2);
                    msField.WriteTo(stream);
                }
            }
            // Returns the scratch buffer to the shared stack for reuse.
            ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(Text instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes the varint length of the whole message, then its bytes, matching
        /// DeserializeLengthDelimited.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, Text instance)
        {
            var buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }

        public string Key { get; set; }

        public string DefaultPattern { get; set; }

        public TextFormat DefaultFormat { get; set; }

        /// <summary>
        /// Null until a Deserialize method or the caller sets it; Serialize treats null the same as
        /// an empty list.
        /// </summary>
        public List<TextPiece> Pieces { get; set; }

    }

}
