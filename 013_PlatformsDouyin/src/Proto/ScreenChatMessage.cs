/*
 * Converts a screen chat message between C# objects and the protocol buffer wire format, along
 * with its nested Effect type. Reading goes through one of several Deserialize entry points into a
 * per-field ReadField switch, which recognises each key byte, merges nested messages and skips
 * unknown fields. Nested messages are read by the same length-limited ReadUntil loop. Writing
 * first checks that every reference-typed property is set, then emits the fields. Each nested
 * message is written into a scratch MemoryStream taken from ProtocolParser.Stack so that its
 * length can be written before its bytes, and the scratch stream is pushed back at the end.
 */
using System.IO;
using System.Text;

namespace Platforms.Douyin.Proto {
    using pb = global::Platforms.Douyin.SilentOrbit.ProtocolBuffers;

    #region Messages
    /// <summary>
    /// Field numbers on the wire are Common 1, User 2, ScreenChatType 3, Content 4, Priority 5,
    /// EffectField 6 and BackgroundImage 7. Reference properties stay null when their field is
    /// absent from the input.
    /// </summary>
    public class ScreenChatMessage
    {
        public Image BackgroundImage { get; set; }
        public Common Common { get; set; }
        
        public string Content { get; set; }
        
        public Effect EffectField { get; set; }
        
        public long Priority { get; set; }
        
        public long ScreenChatType { get; set; }
        
        public User User { get; set; }

        public ScreenChatMessage()
        {
        }

        /// <summary>
        /// Reads fields until the stream runs out, so the stream must hold exactly one message with
        /// no length prefix and nothing after it.
        /// </summary>
        public static ScreenChatMessage Deserialize(Stream stream)
        {
            var instance = new ScreenChatMessage();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count in front of the message and stops after that many bytes,
        /// which lets several messages sit one after another in one stream.
        /// </summary>
        public static ScreenChatMessage DeserializeLengthDelimited(Stream stream)
        {
            var instance = new ScreenChatMessage();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// The caller supplies the byte count instead of reading a prefix; reading starts at the
        /// current stream position.
        /// </summary>
        public static ScreenChatMessage DeserializeLength(Stream stream, int length)
        {
            var instance = new ScreenChatMessage();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static ScreenChatMessage Deserialize(byte[] buffer)
        {
            var instance = new ScreenChatMessage();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// Fills the given instance rather than a new one: nested messages already set are merged
        /// into, and scalars and strings present in the buffer overwrite existing values.
        /// </summary>
        public static ScreenChatMessage Deserialize(byte[] buffer, ScreenChatMessage instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize(memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// ReadByte returns -1 only at end of stream, so a clean end between fields finishes the
        /// message, while an end in the middle of a field is left to the ProtocolParser readers.
        /// </summary>
        public static ScreenChatMessage Deserialize(Stream stream, ScreenChatMessage instance)
        {
            int keyByte;
            while ((keyByte = stream.ReadByte()) != -1)
            {
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        /// <summary>
        /// The limit is an absolute stream position. For example, if a one-byte prefix of 5 is read
        /// at position 0, Position becomes 1 and the limit becomes 6. This needs a stream whose
        /// Position can be read.
        /// </summary>
        public static ScreenChatMessage DeserializeLengthDelimited(Stream stream, ScreenChatMessage instance)
        {
            long limit = pb::ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            return ReadUntil(stream, limit, instance);
        }

        public static ScreenChatMessage DeserializeLength(Stream stream, int length, ScreenChatMessage instance)
        {
            long limit = stream.Position + length;
            return ReadUntil(stream, limit, instance);
        }

        /// <summary>
        /// Stops as soon as Position reaches the limit. A field whose data runs across the limit
        /// leaves Position beyond it, and the check after the loop turns that into a
        /// ProtocolBufferException rather than silently consuming bytes from the next message.
        /// </summary>
        private static ScreenChatMessage ReadUntil(Stream stream, long limit, ScreenChatMessage instance)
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
        /// Each case value is a whole single-byte key, (field number &lt;&lt; 3) | wire type. For
        /// example, 10 is field 1 with wire type 2 (length-delimited), 24 is field 3 with wire type
        /// 0 (varint) and 58 is field 7 with wire type 2. A key with a matching field number but
        /// another wire type does not match and falls to default.
        /// </summary>
        private static void ReadField(Stream stream, int keyByte, ScreenChatMessage instance)
        {
            switch (keyByte)
            {
                case 10:
                    // If Common is already set, a repeated field 1 is merged into the existing
                    // object instead of replacing it. Scalar and string fields simply take the
                    // last value read.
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
                // The unchecked cast keeps all 64 bits, so a varint above long.MaxValue becomes a
                // negative long, and Serialize casts back to ulong so the value round-trips.
                case 24:
                    instance.ScreenChatType = (long)pb::ProtocolParser.ReadUInt64(stream);
                    break;
                case 34:
                    instance.Content = pb::ProtocolParser.ReadString(stream);
                    break;
                case 40:
                    instance.Priority = (long)pb::ProtocolParser.ReadUInt64(stream);
                    break;
                case 50:
                    if (instance.EffectField == null)
                        instance.EffectField = Effect.DeserializeLengthDelimited(stream);
                    else
                        Effect.DeserializeLengthDelimited(stream, instance.EffectField);
                    break;
                case 58:
                    if (instance.BackgroundImage == null)
                        instance.BackgroundImage = Image.DeserializeLengthDelimited(stream);
                    else
                        Image.DeserializeLengthDelimited(stream, instance.BackgroundImage);
                    break;
                // ReadKey rebuilds the full key from this first byte, reading more bytes if the
                // varint continues, for example for field numbers of 16 and above. Field 0 is
                // never valid in the format, so it signals a misaligned stream. Any other unknown
                // field is skipped and discarded.
                default:
                    pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0)
                        throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    pb::ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        /// <summary>
        /// Fields are written in alphabetical property order rather than field-number order, which
        /// the reader accepts because ReadField matches keys in any order. Each null reference
        /// property throws. Since the checks are interleaved with writing, the stream may already
        /// hold earlier fields when that happens.
        /// </summary>
        public static void Serialize(Stream stream, ScreenChatMessage instance)
        {
            // Nested messages are written here first because their length prefix must come before
            // their bytes. SetLength(0) empties the buffer before each reuse.
            MemoryStream buffer = pb::ProtocolParser.Stack.Pop();

            if (instance.BackgroundImage == null)
                throw new pb::ProtocolBufferException("BackgroundImage is required by the proto specification.");
            stream.WriteByte(58);
            buffer.SetLength(0);
            Image.Serialize(buffer, instance.BackgroundImage);
            // The (uint) cast limits a nested message length to 32 bits.
            pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.Common == null)
                throw new pb::ProtocolBufferException("Common is required by the proto specification.");
            stream.WriteByte(10);
            buffer.SetLength(0);
            Common.Serialize(buffer, instance.Common);
            pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.Content == null)
                throw new pb::ProtocolBufferException("Content is required by the proto specification.");
            stream.WriteByte(34);
            pb::ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Content));

            if (instance.EffectField == null)
                throw new pb::ProtocolBufferException("EffectField is required by the proto specification.");
            stream.WriteByte(50);
            buffer.SetLength(0);
            Effect.Serialize(buffer, instance.EffectField);
            pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            // Varint fields are always written, even when zero, and are never checked for null
            // because they are value types.
            stream.WriteByte(40);
            pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Priority);

            stream.WriteByte(24);
            pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.ScreenChatType);

            if (instance.User == null)
                throw new pb::ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(18);
            buffer.SetLength(0);
            User.Serialize(buffer, instance.User);
            pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            pb::ProtocolParser.Stack.Push(buffer);
        }

        /// <summary>
        /// Returns the message without a length prefix, matching what Deserialize(byte[]) reads.
        /// </summary>
        public static byte[] SerializeToBytes(ScreenChatMessage instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Serializing to an array first gives the byte count needed for the varint prefix that
        /// DeserializeLengthDelimited reads back.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, ScreenChatMessage instance)
        {
            byte[] data = SerializeToBytes(instance);
            pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        
        
        /// <summary>
        /// Nested message with Icon as field 1 and AvatarIcon as field 2, both length-delimited. It
        /// follows the same read and write pattern as the outer message.
        /// </summary>
        public class Effect
        {
            public Image AvatarIcon { get; set; }
            public FlexImageStruct Icon { get; set; }

            public Effect()
            {
            }

            public static Effect Deserialize(Stream stream)
            {
                var instance = new Effect();
                Deserialize(stream, instance);
                return instance;
            }

            public static Effect DeserializeLengthDelimited(Stream stream)
            {
                var instance = new Effect();
                DeserializeLengthDelimited(stream, instance);
                return instance;
            }

            public static Effect DeserializeLength(Stream stream, int length)
            {
                var instance = new Effect();
                DeserializeLength(stream, length, instance);
                return instance;
            }

            public static Effect Deserialize(byte[] buffer)
            {
                var instance = new Effect();
                using (var memory = new MemoryStream(buffer))
                {
                    Deserialize(memory, instance);
                }
                return instance;
            }

            public static Effect Deserialize(byte[] buffer, Effect instance)
            {
                using (var memory = new MemoryStream(buffer))
                {
                    Deserialize(memory, instance);
                }
                return instance;
            }

            public static Effect Deserialize(Stream stream, Effect instance)
            {
                int keyByte;
                while ((keyByte = stream.ReadByte()) != -1)
                {
                    ReadField(stream, keyByte, instance);
                }
                return instance;
            }

            public static Effect DeserializeLengthDelimited(Stream stream, Effect instance)
            {
                long limit = pb::ProtocolParser.ReadUInt32(stream);
                limit += stream.Position;
                return ReadUntil(stream, limit, instance);
            }

            public static Effect DeserializeLength(Stream stream, int length, Effect instance)
            {
                long limit = stream.Position + length;
                return ReadUntil(stream, limit, instance);
            }

            private static Effect ReadUntil(Stream stream, long limit, Effect instance)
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
            /// Key 10 reads field 1 into Icon and key 18 reads field 2 into AvatarIcon. An existing
            /// object is merged into. Other keys are skipped, apart from field 0, which throws.
            /// </summary>
            private static void ReadField(Stream stream, int keyByte, Effect instance)
            {
                switch (keyByte)
                {
                    case 10:
                        if (instance.Icon == null)
                            instance.Icon = FlexImageStruct.DeserializeLengthDelimited(stream);
                        else
                            FlexImageStruct.DeserializeLengthDelimited(stream, instance.Icon);
                        break;
                    case 18:
                        if (instance.AvatarIcon == null)
                            instance.AvatarIcon = Image.DeserializeLengthDelimited(stream);
                        else
                            Image.DeserializeLengthDelimited(stream, instance.AvatarIcon);
                        break;
                    default:
                        pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        pb::ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }

            /// <summary>
            /// Writes AvatarIcon (key 18) before Icon (key 10) and throws if either is null. This
            /// method takes its own scratch buffer from the stack, so the buffer held by the outer
            /// Serialize is not disturbed while it writes into it.
            /// </summary>
            public static void Serialize(Stream stream, Effect instance)
            {
                MemoryStream buffer = pb::ProtocolParser.Stack.Pop();

                if (instance.AvatarIcon == null)
                    throw new pb::ProtocolBufferException("AvatarIcon is required by the proto specification.");
                stream.WriteByte(18);
                buffer.SetLength(0);
                Image.Serialize(buffer, instance.AvatarIcon);
                pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                buffer.WriteTo(stream);

                if (instance.Icon == null)
                    throw new pb::ProtocolBufferException("Icon is required by the proto specification.");
                stream.WriteByte(10);
                buffer.SetLength(0);
                FlexImageStruct.Serialize(buffer, instance.Icon);
                pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                buffer.WriteTo(stream);

                pb::ProtocolParser.Stack.Push(buffer);
            }

            public static byte[] SerializeToBytes(Effect instance)
            {
                using (var memory = new MemoryStream())
                {
                    Serialize(memory, instance);
                    return memory.ToArray();
                }
            }

            public static void SerializeLengthDelimited(Stream stream, Effect instance)
            {
                byte[] data = SerializeToBytes(instance);
                pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
                stream.Write(data, 0, data.Length);
            }
        }
    }
    #endregion

}
