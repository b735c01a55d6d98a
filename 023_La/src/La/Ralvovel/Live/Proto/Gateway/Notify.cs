/*
 * Encodes and decodes two gateway notification messages in the protocol buffers wire format, using
 * the SilentOrbit ProtocolParser helpers for varints, keys and strings. Each class has the same
 * flow: the public Deserialize overloads wrap a byte array or set a length bound, then loop over
 * key bytes and pass each one to ReadField, which fills one property or skips an unknown field.
 * Serialize writes every field in field-number order, and it encodes each nested RoomAttr or User
 * message into a pooled MemoryStream first so that its length can be written before its bytes. A
 * length-delimited read needs a stream that reports Position, because the end offset is computed
 * from it.
 */
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// Notification with an id, room attributes, a user, a type string and a tips string; all four
    /// reference properties must be non-null before Serialize, but deserializing never checks that
    /// they are present.
    /// </summary>
    public class SharedNotify
    {
        /// <summary>
        /// Sent as field 1 varint; a negative value is sign-extended to 64 bits on write, so it
        /// takes ten bytes, and it is truncated back to 32 bits on read.
        /// </summary>
        public int Owid { get; set; }

        public Gateway.RoomAttr RoomAttr { get; set; }

        public Gateway.User User { get; set; }

        public string Type { get; set; }

        public string Tips { get; set; }

        /// <summary>
        /// Leaves every reference property null, so Serialize throws on a fresh instance until all
        /// of them are assigned.
        /// </summary>
        public SharedNotify()
        {
        }

        /// <summary>
        /// Reads fields until the stream ends, so the stream must hold exactly one message and
        /// nothing after it.
        /// </summary>
        public static SharedNotify Deserialize(Stream stream)
        {
            SharedNotify result = new SharedNotify();
            Deserialize(stream, result);
            return result;
        }

        public static SharedNotify DeserializeLengthDelimited(Stream stream)
        {
            SharedNotify result = new SharedNotify();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        /// <summary>
        /// Reads exactly length bytes from the current position, for callers that already know the
        /// message size.
        /// </summary>
        public static SharedNotify DeserializeLength(Stream stream, int length)
        {
            SharedNotify result = new SharedNotify();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static SharedNotify Deserialize(byte[] buffer)
        {
            SharedNotify result = new SharedNotify();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        /// <summary>
        /// Merges into the given instance: fields absent from the buffer keep their current values.
        /// </summary>
        public static SharedNotify Deserialize(byte[] buffer, SharedNotify instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        public static SharedNotify Deserialize(Stream stream, SharedNotify instance)
        {
            int keyByte;
            // ReadByte returns -1 only at end of stream, so a message ends where the stream ends
            // and not at any marker.
            while ((keyByte = stream.ReadByte()) != -1)
            {
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static SharedNotify DeserializeLengthDelimited(Stream stream, SharedNotify instance)
        {
            // The varint prefix gives the byte count; adding Position after the prefix gives an
            // absolute end, for example a prefix of 10 read at offset 0 leaves Position at 1 and
            // limit at 11.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            return ReadUntil(stream, limit, instance);
        }

        public static SharedNotify DeserializeLength(Stream stream, int length, SharedNotify instance)
        {
            long limit = stream.Position + length;
            return ReadUntil(stream, limit, instance);
        }

        public static void Serialize(Stream stream, SharedNotify instance)
        {
            // One pooled buffer is reused for both nested messages; it is cleared with
            // SetLength(0) before each one and returned to the stack at the end.
            MemoryStream buffer = ProtocolParser.Stack.Pop();

            // Key bytes are (field << 3) | wire type: 8 is field 1 varint, 18, 26, 34 and 42 are
            // fields 2 to 5 length-delimited.
            stream.WriteByte(8);
            // Casting to ulong sign-extends negatives, so -1 is written as 0xFFFFFFFFFFFFFFFF.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);

            if (instance.RoomAttr == null)
                throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
            stream.WriteByte(18);
            buffer.SetLength(0);
            // The nested message goes into the buffer first because its byte length must be
            // written before its contents.
            Gateway.RoomAttr.Serialize(buffer, instance.RoomAttr);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.User == null)
                throw new ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(26);
            buffer.SetLength(0);
            Gateway.User.Serialize(buffer, instance.User);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.Type == null)
                throw new ProtocolBufferException("Type is required by the proto specification.");
            stream.WriteByte(34);
            // WriteBytes writes a varint length and then the UTF-8 bytes, which ReadString on the
            // read side consumes.
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Type));

            if (instance.Tips == null)
                throw new ProtocolBufferException("Tips is required by the proto specification.");
            stream.WriteByte(42);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Tips));

            // Returns the buffer to the shared pool only after both nested writes are done with
            // it.
            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(SharedNotify instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, SharedNotify instance)
        {
            // Serializes to a temporary array first so the total length is known for the prefix;
            // this is the counterpart of DeserializeLengthDelimited.
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }

        private static SharedNotify ReadUntil(Stream stream, long limit, SharedNotify instance)
        {
            // Reads fields until the computed end; a nested field may advance Position by many
            // bytes at once.
            while (stream.Position < limit)
            {
                int keyByte = stream.ReadByte();
                // The stream ended before the declared length was reached, so the message is
                // truncated.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, keyByte, instance);
            }
            // Position past the limit means the last field ran over the declared message length.
            if (stream.Position != limit)
                throw new ProtocolBufferException("Read past max limit");
            return instance;
        }

        private static void ReadField(Stream stream, int keyByte, SharedNotify instance)
        {
            // Only single-byte keys with the expected wire type match here; any other key,
            // including one with a known field number but a different wire type, falls through and
            // is skipped.
            switch (keyByte)
            {
                case 8:
                    // Truncating to int recovers the value written above: 0xFFFFFFFFFFFFFFFF
                    // becomes -1.
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 18:
                    // A repeated nested field is merged into the existing object rather than
                    // replacing it, as the protocol buffers merge rule requires.
                    if (instance.RoomAttr == null)
                        instance.RoomAttr = Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                    else
                        Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                    return;
                case 26:
                    if (instance.User == null)
                        instance.User = Gateway.User.DeserializeLengthDelimited(stream);
                    else
                        Gateway.User.DeserializeLengthDelimited(stream, instance.User);
                    return;
                case 34:
                    // A repeated string field simply overwrites the earlier value, so the last
                    // occurrence wins.
                    instance.Type = ProtocolParser.ReadString(stream);
                    return;
                case 42:
                    instance.Tips = ProtocolParser.ReadString(stream);
                    return;
            }

            // ReadKey decodes the rest of a key that may span several bytes, starting from the
            // byte already read.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            // Field number 0 is never valid, so a zero here means the stream is misaligned or
            // corrupt.
            if (key.Field == 0)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            // SkipKey discards the value according to its wire type, which keeps the reader
            // aligned on the next key.
            ProtocolParser.SkipKey(stream, key);
        }
    }

    /// <summary>
    /// Same layout as SharedNotify without the Type field, so Tips moves to field 4 with key 34;
    /// bytes of one class are not valid input for the other.
    /// </summary>
    public class FollowedNotify
    {
        public int Owid { get; set; }

        public Gateway.RoomAttr RoomAttr { get; set; }

        public Gateway.User User { get; set; }

        /// <summary>
        /// Required on write; Serialize throws if it is null.
        /// </summary>
        public string Tips { get; set; }

        public FollowedNotify()
        {
        }

        public static FollowedNotify Deserialize(Stream stream)
        {
            FollowedNotify result = new FollowedNotify();
            Deserialize(stream, result);
            return result;
        }

        public static FollowedNotify DeserializeLengthDelimited(Stream stream)
        {
            FollowedNotify result = new FollowedNotify();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static FollowedNotify DeserializeLength(Stream stream, int length)
        {
            FollowedNotify result = new FollowedNotify();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static FollowedNotify Deserialize(byte[] buffer)
        {
            FollowedNotify result = new FollowedNotify();
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        public static FollowedNotify Deserialize(byte[] buffer, FollowedNotify instance)
        {
            using (MemoryStream memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        public static FollowedNotify Deserialize(Stream stream, FollowedNotify instance)
        {
            int keyByte;
            // Reads to end of stream, as in SharedNotify, with no length bound.
            while ((keyByte = stream.ReadByte()) != -1)
            {
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static FollowedNotify DeserializeLengthDelimited(Stream stream, FollowedNotify instance)
        {
            // Absolute end offset is the length prefix plus the position just after the prefix.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            return ReadUntil(stream, limit, instance);
        }

        public static FollowedNotify DeserializeLength(Stream stream, int length, FollowedNotify instance)
        {
            long limit = stream.Position + length;
            return ReadUntil(stream, limit, instance);
        }

        public static void Serialize(Stream stream, FollowedNotify instance)
        {
            // The pooled buffer must go back on the stack after use, as in SharedNotify.
            MemoryStream buffer = ProtocolParser.Stack.Pop();

            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);

            if (instance.RoomAttr == null)
                throw new ProtocolBufferException("RoomAttr is required by the proto specification.");
            stream.WriteByte(18);
            buffer.SetLength(0);
            Gateway.RoomAttr.Serialize(buffer, instance.RoomAttr);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.User == null)
                throw new ProtocolBufferException("User is required by the proto specification.");
            stream.WriteByte(26);
            buffer.SetLength(0);
            Gateway.User.Serialize(buffer, instance.User);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            buffer.WriteTo(stream);

            if (instance.Tips == null)
                throw new ProtocolBufferException("Tips is required by the proto specification.");
            // Key 34 here is field 4, which carries Tips in this message but Type in SharedNotify.
            stream.WriteByte(34);
            ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Tips));

            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(FollowedNotify instance)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, FollowedNotify instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }

        private static FollowedNotify ReadUntil(Stream stream, long limit, FollowedNotify instance)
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
            return instance;
        }

        private static void ReadField(Stream stream, int keyByte, FollowedNotify instance)
        {
            switch (keyByte)
            {
                case 8:
                    // Reverses the sign-extending write of Owid by keeping the low 32 bits.
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    return;
                case 18:
                    if (instance.RoomAttr == null)
                        instance.RoomAttr = Gateway.RoomAttr.DeserializeLengthDelimited(stream);
                    else
                        Gateway.RoomAttr.DeserializeLengthDelimited(stream, instance.RoomAttr);
                    return;
                case 26:
                    if (instance.User == null)
                        instance.User = Gateway.User.DeserializeLengthDelimited(stream);
                    else
                        Gateway.User.DeserializeLengthDelimited(stream, instance.User);
                    return;
                // Field 4 as a length-delimited string; a repeat overwrites the earlier value.
                case 34:
                    instance.Tips = ProtocolParser.ReadString(stream);
                    return;
            }

            // Unmatched keys, such as SharedNotify's field 5, are decoded in full and then
            // skipped.
            Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            ProtocolParser.SkipKey(stream, key);
        }
    }
}
