/*
 * Converts a social message between C# objects and the protocol buffer wire format. Deserialize
 * entry points feed key bytes to ReadField, which merges the nested Common and User messages and
 * overwrites the four varint fields and the ShareTarget string. Unknown fields are skipped, and a
 * field 0 key throws. Serialize requires Common, User and ShareTarget to be set. Nested messages
 * go through a scratch MemoryStream from ProtocolParser.Stack so that each length prefix can be
 * written before the bytes.
 */
using System.IO;
using System.Text;

namespace Platforms.Douyin.Proto {
    using pb = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers;

    #region Messages
    /// <summary>
    /// Field numbers are Common 1, User 2, ShareType 3, Action 4, ShareTarget 5 and Type 6. All
    /// four long fields travel as varints.
    /// </summary>
    public class SocialMessage
    {
        public long Action { get; set; }

        public Common Common { get; set; }

        public string ShareTarget { get; set; }

        public long ShareType { get; set; }

        public User User { get; set; }
        public long Type { get; set; }

        public SocialMessage()
        {
        }

        public static SocialMessage Deserialize(Stream stream)
        {
            var instance = new SocialMessage();
            Deserialize(stream, instance);
            return instance;
        }

        public static SocialMessage DeserializeLengthDelimited(Stream stream)
        {
            var instance = new SocialMessage();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static SocialMessage DeserializeLength(Stream stream, int length)
        {
            var instance = new SocialMessage();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static SocialMessage Deserialize(byte[] buffer)
        {
            var instance = new SocialMessage();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static SocialMessage Deserialize(byte[] buffer, SocialMessage instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        public static SocialMessage Deserialize(Stream stream, SocialMessage instance)
        {
            int keyByte;
            while ((keyByte = stream.ReadByte()) != -1)
            {
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static SocialMessage DeserializeLengthDelimited(Stream stream, SocialMessage instance)
        {
            long limit = pb::ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            return ReadUntil(stream, limit, instance);
        }

        public static SocialMessage DeserializeLength(Stream stream, int length, SocialMessage instance)
        {
            long limit = stream.Position + length;
            return ReadUntil(stream, limit, instance);
        }

        /// <summary>
        /// Stops once Position reaches the limit, and throws if the last field read ended past it.
        /// </summary>
        private static SocialMessage ReadUntil(Stream stream, long limit, SocialMessage instance)
        {
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, keyByte, instance);
            }
            if (stream.Position != limit)
                throw new pb::ProtocolBufferException("Read past max limit");
            return instance;
        }

        /// <summary>
        /// Key bytes are (field &lt;&lt; 3) | wire type. For example, 32 is field 4 varint, read
        /// into Action, 42 is field 5 length-delimited, read into ShareTarget, and 48 is field 6
        /// varint, read into Type.
        /// </summary>
        private static void ReadField(Stream stream, int keyByte, SocialMessage instance)
        {
            switch (keyByte)
            {
                case 10:
                    if (instance.Common == null)
                        instance.Common = Common.DeserializeLengthDelimited(stream);
                    else
                        Common.DeserializeLengthDelimited(stream, instance.Common);
                    break;
                case 18:
                    if (instance.User == null)
                        instance.User = User.DeserializeLengthDelimited(stream);
                    else
                        User.DeserializeLengthDelimited(stream, instance.User);
                    break;
                // The unchecked cast turns varints above long.MaxValue into negative longs, and
                // Serialize casts them back unchanged.
                case 24:
                    instance.ShareType = (long)pb::ProtocolParser.ReadUInt64(stream);
                    break;
                case 32:
                    instance.Action = (long)pb::ProtocolParser.ReadUInt64(stream);
                    break;
                case 42:
                    instance.ShareTarget = pb::ProtocolParser.ReadString(stream);
                    break;
                case 48:
                    instance.Type = (long)pb::ProtocolParser.ReadUInt64(stream);
                    break;
                // Rebuilds a possibly multi-byte key from the first byte, rejects field 0 as a
                // misaligned stream and skips any other unknown field.
                default:
                    pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0)
                        throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    pb::ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        /// <summary>
        /// Fields are written in alphabetical property order (Action, Common, ShareTarget,
        /// ShareType, User, Type), not field-number order. A null Common, ShareTarget or User
        /// throws after earlier fields may already be in the stream.
        /// </summary>
        public static void Serialize(Stream stream, SocialMessage instance)
        {
            MemoryStream buffer = pb::ProtocolParser.Stack.Pop();

            stream.WriteByte(32);
            pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Action);

            if (instance.Common == null)
                throw new pb::ProtocolBufferException("Common is required by the proto specification.");
            stream.WriteByte(10);
            buffer.SetLength(0);
            Common.Serialize(buffer, instance.Common);
            pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.ShareTarget == null)
                throw new pb::ProtocolBufferException("ShareTarget is required by the proto specification.");
            stream.WriteByte(42);
            // The string is encoded as UTF-8 bytes for the length-delimited field, which
            // ReadString reads back.
            pb::ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.ShareTarget));

            stream.WriteByte(24);
            pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.ShareType);

            if (instance.User == null)
                throw new pb::ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(18);
            buffer.SetLength(0);
            User.Serialize(buffer, instance.User);
            pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            // Type is always written, even when zero, like the other long fields.
            stream.WriteByte(48);
            pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Type);

            pb::ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(SocialMessage instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Writes a varint byte count and then the message, the layout DeserializeLengthDelimited
        /// expects.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, SocialMessage instance)
        {
            byte[] data = SerializeToBytes(instance);
            pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
    #endregion

}
