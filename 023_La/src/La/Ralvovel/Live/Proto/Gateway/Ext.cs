/*
 * Maps a protobuf message with four fields to and from bytes using the SilentOrbit ProtocolBuffers
 * helpers: a nested User, a UTF-8 string Txt, a varint Color and a nested RoomAttr. Every reader
 * ends in one of three loops that read a key byte, fill the matching property and skip unknown
 * fields. The loops differ only in where they stop: at end of stream, at a length prefix read from
 * the stream, or at a length the caller supplies. Nested messages go to the length-delimited
 * readers and writers of User and RoomAttr. Serialize writes fields in field-number order and
 * borrows a scratch MemoryStream from ProtocolParser.Stack to measure each nested message before
 * writing its length prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace La.Ralvovel.Live.Proto.Gateway
{
    public class Ext
    {
        /// <summary>
        /// Field 1, length-delimited; it stays null when absent from the input, and a null value is
        /// left out on write.
        /// </summary>
        public User User { get; set; }

        /// <summary>
        /// Field 2; null is not written at all, while an empty string is written as its key plus a
        /// zero length.
        /// </summary>
        public string Txt { get; set; }

        /// <summary>
        /// Field 3, varint; it is always written, even when zero, so a decoded 0 looks the same as
        /// an absent field.
        /// </summary>
        public int Color { get; set; }

        /// <summary>
        /// Field 4, a length-delimited nested message handled the same way as User.
        /// </summary>
        public RoomAttr RoomAttr { get; set; }

        /// <summary>
        /// Reads until the stream reports end of data, so any bytes after the message are parsed as
        /// more Ext fields.
        /// </summary>
        public static Ext Deserialize(Stream stream)
        {
            Ext instance = new Ext();
            Ext.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the message, the layout SerializeLengthDelimited
        /// writes, and leaves later bytes unread.
        /// </summary>
        public static Ext DeserializeLengthDelimited(Stream stream)
        {
            Ext instance = new Ext();
            Ext.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// For callers that already know the message size; no prefix is read from the stream.
        /// </summary>
        public static Ext DeserializeLength(Stream stream, int length)
        {
            Ext instance = new Ext();
            Ext.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static Ext Deserialize(byte[] buffer)
        {
            Ext instance = new Ext();
            using (var ms = new MemoryStream(buffer))
                Ext.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Merges into an existing instance: fields found in buffer overwrite Txt and Color, nested
        /// messages merge into the current User and RoomAttr, and absent fields keep their values.
        /// </summary>
        public static Ext Deserialize(byte[] buffer, Ext instance)
        {
            using (var ms = new MemoryStream(buffer))
                Ext.Deserialize(ms, instance);
            return instance;
        }

        public static Ext Deserialize(Stream stream, La.Ralvovel.Live.Proto.Gateway.Ext instance)
        {
            while (true)
            {
                // A key byte is (field number << 3) | wire type, so the four known fields fit in
                // one byte; for example 34 = 4 << 3 | 2 is field 4, length-delimited.
                int keyByte = stream.ReadByte();
                // End of stream is the normal exit in this reader, whereas the bounded readers
                // below throw on it.
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 10:
                        // A repeated field 1 merges into the User already read instead of
                        // replacing it, and only a missing User is created fresh.
                        if (instance.User == null)
                        {
                            instance.User = User.DeserializeLengthDelimited(stream);
                            continue;
                        }
                        else
                        {
                            User.DeserializeLengthDelimited(stream, instance.User);
                            continue;
                        }
                    // 18 = 2 << 3 | 2; ReadString reads a varint byte count and then decodes that
                    // many bytes as UTF-8.
                    case 18:
                        instance.Txt = ProtocolParser.ReadString(stream);
                        continue;
                    case 24:
                        // Reads the full 64-bit varint and keeps the low 32 bits, so a negative
                        // Color written sign-extended, e.g. -1 as 0xFFFFFFFFFFFFFFFF in ten bytes,
                        // decodes back to -1.
                        instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 34:
                        if (instance.RoomAttr == null)
                        {
                            instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
                            continue;
                        }
                        else
                        {
                            RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                            continue;
                        }
                    default:
                        // Any other key is decoded in full and its value skipped, so unknown data
                        // does not stop the read. This covers multi-byte keys for field numbers
                        // above 15 and known fields sent with another wire type.
                        Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Field number 0 cannot appear in valid data, so reaching it means the
                        // reader has lost step with the bytes.
                        if (key.Field == 0U)
                            throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
            return instance;
        }

        public static Ext DeserializeLengthDelimited(Stream stream, La.Ralvovel.Live.Proto.Gateway.Ext instance)
        {
            // The prefix is a varint, and limit is an absolute position, so the stream must be
            // able to report Position.
            long length = ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (true)
            {
                // Stopping at limit leaves any bytes after this message for the caller.
                if (stream.Position < limit)
                {
                    int keyByte = stream.ReadByte();
                    // Running out of data before the declared length counts as an error here.
                    if (keyByte == -1)
                        throw new EndOfStreamException();
                    switch (keyByte)
                    {
                        case 10:
                            if (instance.User == null)
                            {
                                instance.User = User.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            else
                            {
                                User.DeserializeLengthDelimited(stream, instance.User);
                                continue;
                            }
                        case 18:
                            instance.Txt = ProtocolParser.ReadString(stream);
                            continue;
                        case 24:
                            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 34:
                            if (instance.RoomAttr == null)
                            {
                                instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            else
                            {
                                RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                                continue;
                            }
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
            // A field whose value crosses the limit leaves Position past it. For example, with
            // limit 10 a string ending at 12 throws rather than returning a partly filled
            // instance.
            if (stream.Position == limit)
                return instance;
            throw new ProtocolBufferException("Read past max limit");
        }

        public static Ext DeserializeLength(Stream stream, int length, La.Ralvovel.Live.Proto.Gateway.Ext instance)
        {
            // Works like the prefixed reader but takes the length from the caller; a length of 0
            // returns the instance unchanged.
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
                            if (instance.User == null)
                            {
                                instance.User = User.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            else
                            {
                                User.DeserializeLengthDelimited(stream, instance.User);
                                continue;
                            }
                        case 18:
                            instance.Txt = ProtocolParser.ReadString(stream);
                            continue;
                        case 24:
                            instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                            continue;
                        case 34:
                            if (instance.RoomAttr == null)
                            {
                                instance.RoomAttr = RoomAttr.DeserializeLengthDelimited(stream);
                                continue;
                            }
                            else
                            {
                                RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                                continue;
                            }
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

        public static void Serialize(Stream stream, La.Ralvovel.Live.Proto.Gateway.Ext instance)
        {
            // The pooled stream is shared by the User and RoomAttr branches and is pushed back at
            // the end for later serializers.
            MemoryStream msField = ProtocolParser.Stack.Pop();
            if (instance.User != null)
            {
                // Writes tag 10, then the nested byte count, then the bytes; the count is only
                // known once User has been serialized into msField.
                stream.WriteByte(10);
                // Clears whatever the pooled stream held from earlier use, so the measured size
                // covers only this message.
                msField.SetLength(0L);
                User.Serialize(msField, instance.User);
                uint size = (uint)msField.Length;
                ProtocolParser.WriteUInt32(stream, size);
                msField.WriteTo(stream);
            }
            if (instance.Txt != null)
            {
                stream.WriteByte(18);
                // WriteBytes writes a varint length followed by the UTF-8 bytes, the form
                // ReadString expects.
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Txt));
            }
            stream.WriteByte(24);
            // Casting a negative int to ulong sign-extends it, so -1 takes ten bytes; the reader's
            // int cast restores the value.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);
            if (instance.RoomAttr != null)
            {
                stream.WriteByte(34);
                // Reset again, because msField still holds the User bytes written above.
                msField.SetLength(0L);
                RoomAttr.Serialize(msField, instance.RoomAttr);
                uint size = (uint)msField.Length;
                ProtocolParser.WriteUInt32(stream, size);
                msField.WriteTo(stream);
            }
            ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// Returns only the message fields, with no length prefix, which is the input
        /// Deserialize(byte[]) expects.
        /// </summary>
        public static byte[] SerializeToBytes(La.Ralvovel.Live.Proto.Gateway.Ext instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes to an array first so the byte count can be written as a varint ahead of the
        /// body, the layout DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, La.Ralvovel.Live.Proto.Gateway.Ext instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
