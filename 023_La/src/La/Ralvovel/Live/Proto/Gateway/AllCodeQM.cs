/*
 * Reads and writes two chat-gateway messages, ChatNotify and GiftUp, in the protocol buffers wire
 * format using the ProtocolParser helpers. Each class pairs plain properties with static methods.
 * The Deserialize overloads feed key bytes into a private ReadField switch, either until the
 * stream ends or, through ReadUntil, until a computed byte limit. Serialize writes each field as a
 * one-byte key followed by its value. Nested messages are first written into a MemoryStream taken
 * from ProtocolParser.Stack, so their length can be written before their bytes, and that buffer is
 * pushed back when Serialize finishes. Unknown fields are skipped on reading, not kept.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Web;
using Calabash.Platform;
using Calabash.Platform.Plugins.Paramount;
using System.Collections;
using SilentOrbit.ProtocolBuffers;
namespace La.Ralvovel.Live.Proto.Gateway
{
    #region ChatNotify.cs

    /// <summary>
    /// Holds one chat notification. Each property maps to a protobuf field number through the key
    /// byte that ReadField matches and Serialize writes, where key = field number × 8 + wire type;
    /// key 18, for example, is field 2 with wire type 2 (length-delimited).
    /// </summary>
    public class ChatNotify
    {
        /// <summary>
        /// Field 1, varint, key 8.
        /// </summary>
        public int Owid { get; set; }

        public RoomAttr RoomAttr { get; set; }

        public User User { get; set; }

        public int Type { get; set; }

        public string Txt { get; set; }

        public int Color { get; set; }

        /// <summary>
        /// Repeated field 7 (key 58). The Deserialize paths create the list when it is null so
        /// ReadField can append to it, and each element is written as its own length-prefixed
        /// entry.
        /// </summary>
        public List<User> ToUsers { get; set; }

        public RetetionAttr RetetionAttr { get; set; }

        public string PlatForm { get; set; }

        public TextAttribe TextAttr { get; set; }

        public bool AsNobleman { get; set; }

        public string Ver { get; set; }

        public string Pic { get; set; }

        /// <summary>
        /// Field 14 (key 112 = 14 × 8 + 0), a varint that Serialize always writes.
        /// </summary>
        public int H { get; set; }

        public ChatNotify()
        {
        }

        /// <summary>
        /// Reads the whole stream to its end as one message; use DeserializeLengthDelimited when
        /// more data follows the message.
        /// </summary>
        public static ChatNotify Deserialize(Stream stream)
        {
            var result = new ChatNotify();
            Deserialize(stream, result);
            return result;
        }

        /// <summary>
        /// Reads a varint length prefix and then exactly that many bytes, leaving the stream just
        /// after the message so later data can still be read.
        /// </summary>
        public static ChatNotify DeserializeLengthDelimited(Stream stream)
        {
            var result = new ChatNotify();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        /// <summary>
        /// Reads exactly length bytes from the current position; the stream must support Position.
        /// </summary>
        public static ChatNotify DeserializeLength(Stream stream, int length)
        {
            var result = new ChatNotify();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static ChatNotify Deserialize(byte[] buffer)
        {
            var result = new ChatNotify();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        /// <summary>
        /// Merges the buffer's fields into an existing instance instead of a new one: scalars and
        /// strings are overwritten, nested messages are merged into the objects already present,
        /// and ToUsers gets new entries appended.
        /// </summary>
        public static ChatNotify Deserialize(byte[] buffer, ChatNotify instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        public static ChatNotify Deserialize(Stream stream, ChatNotify instance)
        {
            if (instance.ToUsers == null)
                instance.ToUsers = new List<User>();
            // Stream.ReadByte returns -1 only at the end of the stream, which here is the normal
            // end of the message, unlike ReadUntil where it is an error.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static ChatNotify DeserializeLengthDelimited(Stream stream, ChatNotify instance)
        {
            if (instance.ToUsers == null)
                instance.ToUsers = new List<User>();
            // The varint prefix gives the body length, counted from the position after the prefix:
            // a prefix byte 5 read at position 0 leaves Position at 1, so the limit is 6.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        public static ChatNotify DeserializeLength(Stream stream, int length, ChatNotify instance)
        {
            if (instance.ToUsers == null)
                instance.ToUsers = new List<User>();
            long limit = stream.Position + length;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        /// <summary>
        /// Loops while the stream is short of the limit. Running out of data first throws
        /// EndOfStreamException, and a field whose read ends past the limit throws
        /// ProtocolBufferException, so a length that does not fall on a field boundary is rejected.
        /// </summary>
        private static void ReadUntil(Stream stream, long limit, ChatNotify instance)
        {
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, keyByte, instance);
            }
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
        }

        /// <summary>
        /// Matches the first key byte directly, which works for field numbers 1–15 because their
        /// keys fit in one varint byte. Any other byte, including a known field sent with an
        /// unexpected wire type, falls to the default branch.
        /// </summary>
        private static void ReadField(Stream stream, int keyByte, ChatNotify instance)
        {
            switch (keyByte)
            {
                case 8:
                    // Varints are read as 64-bit and then narrowed. A negative Owid written as the
                    // ten-byte varint of (ulong)-1 reads back as 18446744073709551615, and the
                    // cast to int returns -1.
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 18:
                    // A second occurrence of field 2 is merged into the RoomAttr already present
                    // rather than replacing it.
                    if (instance.RoomAttr == null)
                        instance.RoomAttr = La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                    else
                        La.Ralvovel.Live.Proto.Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                    break;
                case 26:
                    if (instance.User == null)
                        instance.User = La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream);
                    else
                        La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream, instance.User);
                    break;
                case 32:
                    instance.Type = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 42:
                    instance.Txt = ProtocolParser.ReadString(stream);
                    break;
                case 48:
                    instance.Color = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 58:
                    // Each key-58 entry adds one User, so repeated entries accumulate.
                    instance.ToUsers.Add(La.Ralvovel.Live.Proto.Gateway.User.DeserializeLengthDelimited(stream));
                    break;
                case 66:
                    if (instance.RetetionAttr == null)
                        instance.RetetionAttr = La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream);
                    else
                        La.Ralvovel.Live.Proto.Gateway.RetetionAttr.DeserializeLengthDelimited(stream, instance.RetetionAttr);
                    break;
                case 74:
                    instance.PlatForm = ProtocolParser.ReadString(stream);
                    break;
                case 82:
                    if (instance.TextAttr == null)
                        instance.TextAttr = TextAttribe.DeserializeLengthDelimited(stream);
                    else
                        TextAttribe.DeserializeLengthDelimited(stream, instance.TextAttr);
                    break;
                case 88:
                    instance.AsNobleman = ProtocolParser.ReadBool(stream);
                    break;
                case 98:
                    instance.Ver = ProtocolParser.ReadString(stream);
                    break;
                case 106:
                    instance.Pic = ProtocolParser.ReadString(stream);
                    break;
                case 112:
                    instance.H = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                default:
                    // ReadKey decodes the full key, which may continue past the first byte for
                    // higher field numbers, and SkipKey then discards the value according to its
                    // wire type.
                    var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    // Field number 0 is never valid in protobuf, so it signals misaligned or
                    // corrupt input.
                    if (key.Field == 0)
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        public static void Serialize(Stream stream, ChatNotify instance)
        {
            // One pooled buffer is reused for every nested message in turn. SetLength(0) clears it
            // before each child so its Length is exactly that child's size.
            MemoryStream buffer = ProtocolParser.Stack.Pop();

            // Owid, Type, Color, AsNobleman and H are written on every call, zero included.
            // PlatForm, Ver, Pic, RetetionAttr, TextAttr and ToUsers are written only when not
            // null.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);

            // RoomAttr, User and Txt must be set. A null one throws before its key is written,
            // after the fields ahead of it are already in the stream.
            if (instance.RoomAttr == null)
                throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
            stream.WriteByte(18);
            buffer.SetLength(0);
            La.Ralvovel.Live.Proto.Gateway.RoomAttr.Serialize(buffer, instance.RoomAttr);
            // The child's size is written as the varint length prefix before its bytes, so a
            // reader can bound it with DeserializeLengthDelimited.
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.User == null)
                throw new ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(26);
            buffer.SetLength(0);
            La.Ralvovel.Live.Proto.Gateway.User.Serialize(buffer, instance.User);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);

            if (instance.Txt == null)
                throw new ProtocolBufferException("Txt is required by the proto specification.");
            stream.WriteByte(42);
            // Strings are encoded as UTF-8, and WriteBytes prefixes the byte count, not the
            // character count.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Txt));

            stream.WriteByte(48);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Color);

            if (instance.ToUsers != null)
            {
                foreach (User toUser in instance.ToUsers)
                {
                    stream.WriteByte(58);
                    buffer.SetLength(0);
                    La.Ralvovel.Live.Proto.Gateway.User.Serialize(buffer, toUser);
                    ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                    buffer.WriteTo(stream);
                }
            }

            if (instance.RetetionAttr != null)
            {
                stream.WriteByte(66);
                buffer.SetLength(0);
                La.Ralvovel.Live.Proto.Gateway.RetetionAttr.Serialize(buffer, instance.RetetionAttr);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                buffer.WriteTo(stream);
            }

            if (instance.PlatForm != null)
            {
                stream.WriteByte(74);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PlatForm));
            }

            if (instance.TextAttr != null)
            {
                stream.WriteByte(82);
                buffer.SetLength(0);
                TextAttribe.Serialize(buffer, instance.TextAttr);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                buffer.WriteTo(stream);
            }

            stream.WriteByte(88);
            ProtocolParser.WriteBool(stream, instance.AsNobleman);

            if (instance.Ver != null)
            {
                stream.WriteByte(98);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Ver));
            }

            if (instance.Pic != null)
            {
                stream.WriteByte(106);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Pic));
            }

            stream.WriteByte(112);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.H);

            // Returns the buffer to the shared stack for later Serialize calls.
            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(ChatNotify instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Serializes the whole message into an array first, because its length prefix must be
        /// known before the body is written.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, ChatNotify instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }

    #endregion

    #region GiftUp.cs

    /// <summary>
    /// Gift message with four varint integers (fields 1–4, keys 8, 16, 24, 32) and two optional
    /// strings (fields 5 and 6, keys 42 and 50).
    /// </summary>
    public class GiftUp
    {
        public int Owid { get; set; }

        public int Gid { get; set; }

        public int AttrId { get; set; }

        public int Count { get; set; }

        public string Txt { get; set; }

        public string Ext { get; set; }

        public GiftUp()
        {
        }

        public static GiftUp Deserialize(Stream stream)
        {
            var result = new GiftUp();
            Deserialize(stream, result);
            return result;
        }

        public static GiftUp DeserializeLengthDelimited(Stream stream)
        {
            var result = new GiftUp();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static GiftUp DeserializeLength(Stream stream, int length)
        {
            var result = new GiftUp();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static GiftUp Deserialize(byte[] buffer)
        {
            var result = new GiftUp();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        public static GiftUp Deserialize(byte[] buffer, GiftUp instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// Unlike ChatNotify there is no repeated field, so no list needs creating before fields
        /// are read; the loop ends normally when ReadByte returns -1.
        /// </summary>
        public static GiftUp Deserialize(Stream stream, GiftUp instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static GiftUp DeserializeLengthDelimited(Stream stream, GiftUp instance)
        {
            // The limit is the body length plus the position after the prefix, so a prefix of 10
            // read as one byte at position 0 gives a limit of 11.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        public static GiftUp DeserializeLength(Stream stream, int length, GiftUp instance)
        {
            long limit = stream.Position + length;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        /// <summary>
        /// Follows the same bounds rule as ChatNotify: stopping short throws EndOfStreamException
        /// and overshooting the limit throws ProtocolBufferException.
        /// </summary>
        private static void ReadUntil(Stream stream, long limit, GiftUp instance)
        {
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, keyByte, instance);
            }
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
        }

        private static void ReadField(Stream stream, int keyByte, GiftUp instance)
        {
            switch (keyByte)
            {
                case 8:
                    // A value wider than 32 bits is truncated by the cast instead of raising an
                    // error.
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 16:
                    instance.Gid = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 24:
                    instance.AttrId = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 32:
                    instance.Count = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 42:
                    instance.Txt = ProtocolParser.ReadString(stream);
                    break;
                case 50:
                    instance.Ext = ProtocolParser.ReadString(stream);
                    break;
                default:
                    var key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0)
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        /// <summary>
        /// All four integers are written on every call, even when zero. Txt and Ext are omitted
        /// when null, so they deserialize back as null into a fresh instance.
        /// </summary>
        public static void Serialize(Stream stream, GiftUp instance)
        {
            MemoryStream buffer = ProtocolParser.Stack.Pop();

            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);

            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Gid);

            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.AttrId);

            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Count);

            if (instance.Txt != null)
            {
                stream.WriteByte(42);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Txt));
            }

            if (instance.Ext != null)
            {
                stream.WriteByte(50);
                ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Ext));
            }

            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(GiftUp instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Writes the message's byte count as a varint and then the bytes, matching what
        /// DeserializeLengthDelimited expects to read.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, GiftUp instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }

    #endregion
}
