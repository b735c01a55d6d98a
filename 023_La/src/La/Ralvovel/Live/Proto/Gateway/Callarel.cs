/*
 * Reads and writes four small message types in the protocol-buffers wire format, using the
 * ProtocolParser helpers from SilentOrbit.ProtocolBuffers. In each class, the public Deserialize
 * overloads lead to one of two loops. One reads key bytes until the stream ends. The other,
 * ReadUntil, stops at a byte limit taken from a length prefix or from the caller. Both loops hand
 * every key byte to ReadField, which fills the matching property or skips an unknown field.
 * Serialize writes the fields in field-number order, and SerializeToBytes and
 * SerializeLengthDelimited wrap it. In Serialize, OfficialLiveStatusNotify borrows a MemoryStream
 * from ProtocolParser.Stack to size each nested User message, then returns it.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace La.Ralvovel.Live.Proto.Gateway
{
    /// <summary>
    /// Message with an integer in field 1, a repeated nested User list in field 2 and one optional
    /// nested User in field 3; the User messages are read and written through User's own
    /// length-delimited and Serialize methods.
    /// </summary>
    public class OfficialLiveStatusNotify
    {
        private int _owid;
        public int Owid
        {
          get { return _owid; }
          set { _owid = value; }
        }

        /// <summary>
        /// Repeated field 2. Deserialization creates the list when it is null and then appends to
        /// it, so reading into a reused instance adds to the anchors already there. Serialize
        /// writes nothing for a null or empty list.
        /// </summary>
        private List<User> _AnchorList;
        public List<User> AnchorList
        {
          get { return _AnchorList; }
          set { _AnchorList = value; }
        }
      
        /// <summary>
        /// Field 3; null means the field is absent, and Serialize then omits it entirely.
        /// </summary>
        private User _CurrentAnchor = null;
        public User CurrentAnchor
        {
          get { return _CurrentAnchor; }
          set { _CurrentAnchor = value; }
        }

        /// <summary>
        /// Treats everything from the current position to the end of the stream as one message, so
        /// the stream must hold nothing after it.
        /// </summary>
        public static OfficialLiveStatusNotify Deserialize(Stream stream)
        {
            var result = new OfficialLiveStatusNotify();
            Deserialize(stream, result);
            return result;
        }

        /// <summary>
        /// Expects a varint byte count before the message body, the form that
        /// SerializeLengthDelimited writes.
        /// </summary>
        public static OfficialLiveStatusNotify DeserializeLengthDelimited(Stream stream)
        {
            var result = new OfficialLiveStatusNotify();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        /// <summary>
        /// The caller supplies the body size, so no length prefix is read; reading stops after
        /// exactly length bytes.
        /// </summary>
        public static OfficialLiveStatusNotify DeserializeLength(Stream stream, int length)
        {
            var result = new OfficialLiveStatusNotify();
            DeserializeLength(stream, length, result);
            return result;
        }

        /// <summary>
        /// The whole array is parsed as one message with no length prefix.
        /// </summary>
        public static OfficialLiveStatusNotify Deserialize(byte[] buffer)
        {
            var result = new OfficialLiveStatusNotify();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        /// <summary>
        /// Fields found in buffer overwrite or merge into instance; fields not present keep the
        /// values instance already had.
        /// </summary>
        public static OfficialLiveStatusNotify Deserialize(byte[] buffer, OfficialLiveStatusNotify instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        public static OfficialLiveStatusNotify Deserialize(Stream stream, OfficialLiveStatusNotify instance)
        {
            // ReadField appends to AnchorList without a null check, so the list has to exist
            // before any field is read.
            if (instance.AnchorList == null)
                instance.AnchorList = new List<User>();
            // Ends only when ReadByte reports end of stream; there is no byte limit here, unlike
            // ReadUntil.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                ReadField(stream, keyByte, instance);
            }
            return instance;
        }

        public static OfficialLiveStatusNotify DeserializeLengthDelimited(Stream stream, OfficialLiveStatusNotify instance)
        {
            if (instance.AnchorList == null)
                instance.AnchorList = new List<User>();
            // The varint length counts bytes after the prefix, so it is made absolute by adding
            // the position reached after reading it. For example, a one-byte prefix of 12 at
            // position 0 leaves Position at 1, giving a limit of 13. This needs a stream that
            // reports Position.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        public static OfficialLiveStatusNotify DeserializeLength(Stream stream, int length, OfficialLiveStatusNotify instance)
        {
            if (instance.AnchorList == null)
                instance.AnchorList = new List<User>();
            // Limit is absolute. For example, Position 40 with length 10 stops the loop at
            // position 50.
            long limit = stream.Position + length;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        /// <summary>
        /// Reads fields until the stream position lands exactly on limit. The check runs before
        /// each key, so a limit equal to the starting position yields an empty message.
        /// </summary>
        private static void ReadUntil(Stream stream, long limit, OfficialLiveStatusNotify instance)
        {
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    // Position beyond limit means the last field ran across the declared boundary,
                    // so the message size and its contents disagree.
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // The stream ended before the declared length was used up, so the message is
                // truncated.
                if (keyByte == -1)
                    throw new EndOfStreamException();
                ReadField(stream, keyByte, instance);
            }
        }

        /// <summary>
        /// The key byte is (field number &lt;&lt; 3) | wire type, so known fields are matched on
        /// the whole byte. Fields up to 15 fit in one key byte, while a key that does not match a
        /// case goes to the default branch.
        /// </summary>
        private static void ReadField(Stream stream, int keyByte, OfficialLiveStatusNotify instance)
        {
            switch (keyByte)
            {
                // 8 = field 1, wire type 0 (varint).
                case 8:
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                // 18 = field 2, wire type 2 (length-delimited); every occurrence adds one more
                // User.
                case 18:
                    instance.AnchorList.Add(User.DeserializeLengthDelimited(stream));
                    break;
                // 26 = field 3, length-delimited. A second occurrence is merged into the existing
                // User rather than replacing it, following protocol-buffer rules for repeated
                // embedded messages.
                case 26:
                    if (instance.CurrentAnchor == null)
                        instance.CurrentAnchor = User.DeserializeLengthDelimited(stream);
                    else
                        User.DeserializeLengthDelimited(stream, instance.CurrentAnchor);
                    break;
                // Unknown fields, and known field numbers that arrive with an unexpected wire
                // type, are decoded as a full key and skipped by wire type, so newer senders can
                // add fields without breaking this reader.
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    // Field number 0 is never valid in the wire format, so it signals a misaligned
                    // or corrupt stream rather than an unknown field.
                    if (key.Field == 0)
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        /// <summary>
        /// Owid is always written, even when zero. Each anchor and the current anchor are first
        /// serialized into a scratch buffer, because a length-delimited field needs its byte count
        /// written before its body.
        /// </summary>
        public static void Serialize(Stream stream, OfficialLiveStatusNotify instance)
        {
            // Scratch MemoryStream borrowed from the shared pool; it is pushed back at the end. An
            // exception from User.Serialize would skip the push, so that buffer would not go back
            // to the pool.
            MemoryStream buffer = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            // A negative int is sign-extended to 64 bits, so it takes ten varint bytes. For
            // example, -1 becomes 0xFFFFFFFFFFFFFFFF, which the (int) cast in ReadField turns back
            // into -1.
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
            if (instance.AnchorList != null)
            {
                foreach (User anchor in instance.AnchorList)
                {
                    stream.WriteByte(18);
                    // Clears the previous anchor's bytes so the length and contents describe only
                    // this User.
                    buffer.SetLength(0L);
                    User.Serialize(buffer, anchor);
                    // Writes the nested message size as a varint, then copies the buffered bytes
                    // after it.
                    ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                    buffer.WriteTo(stream);
                }
            }
            if (instance.CurrentAnchor != null)
            {
                // Same buffer is reused for field 3; SetLength(0) again drops the last anchor's
                // bytes.
                stream.WriteByte(26);
                buffer.SetLength(0L);
                User.Serialize(buffer, instance.CurrentAnchor);
                ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
                buffer.WriteTo(stream);
            }
            // Returns the scratch buffer to the pool so nested serialization elsewhere can reuse
            // it.
            ProtocolParser.Stack.Push(buffer);
        }

        /// <summary>
        /// Serializes into a fresh in-memory stream and copies out its bytes, without a length
        /// prefix.
        /// </summary>
        public static byte[] SerializeToBytes(OfficialLiveStatusNotify instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// The body is produced first so its size is known for the varint prefix. This pairs with
        /// DeserializeLengthDelimited.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, OfficialLiveStatusNotify instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
    
    /// <summary>
    /// Message with two varint integers: Owid in field 1 and Action in field 2.
    /// </summary>
    public class OfficialLiveLikeUp
    {
        private int _owid;
        public int Owid
        {
          get { return _owid; }
          set { _owid = value; }
        }
        private int _action;
        public int Action
        {
          get { return _action; }
          set { _action = value; }
        }

        public static OfficialLiveLikeUp Deserialize(Stream stream)
        {
            var result = new OfficialLiveLikeUp();
            Deserialize(stream, result);
            return result;
        }

        public static OfficialLiveLikeUp DeserializeLengthDelimited(Stream stream)
        {
            var result = new OfficialLiveLikeUp();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static OfficialLiveLikeUp DeserializeLength(Stream stream, int length)
        {
            var result = new OfficialLiveLikeUp();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static OfficialLiveLikeUp Deserialize(byte[] buffer)
        {
            var result = new OfficialLiveLikeUp();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        public static OfficialLiveLikeUp Deserialize(byte[] buffer, OfficialLiveLikeUp instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// Reads to end of stream. A field that appears more than once keeps its last value.
        /// </summary>
        public static OfficialLiveLikeUp Deserialize(Stream stream, OfficialLiveLikeUp instance)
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

        public static OfficialLiveLikeUp DeserializeLengthDelimited(Stream stream, OfficialLiveLikeUp instance)
        {
            // Absolute limit = varint length + position after the prefix, as in the status
            // message.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        public static OfficialLiveLikeUp DeserializeLength(Stream stream, int length, OfficialLiveLikeUp instance)
        {
            long limit = stream.Position + length;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        private static void ReadUntil(Stream stream, long limit, OfficialLiveLikeUp instance)
        {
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
                ReadField(stream, keyByte, instance);
            }
        }

        private static void ReadField(Stream stream, int keyByte, OfficialLiveLikeUp instance)
        {
            switch (keyByte)
            {
                // 8 = field 1 varint.
                case 8:
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                // 16 = (2 << 3) | 0, field 2 varint.
                case 16:
                    instance.Action = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                // Unknown or mismatched keys are skipped by wire type, and field 0 is rejected.
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0)
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        /// <summary>
        /// Both fields are always written, even when zero, so the output is never empty. Negative
        /// values take ten bytes each because of sign extension.
        /// </summary>
        public static void Serialize(Stream stream, OfficialLiveLikeUp instance)
        {
            MemoryStream buffer = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Action);
            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(OfficialLiveLikeUp instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, OfficialLiveLikeUp instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }

    /// <summary>
    /// Message with four varint integers in fields 1 to 4: Owid, RemainingTime, Like and Unlike.
    /// </summary>
    public class OfficialLiveLikeNotify
    {
        private int _owid;
        public int Owid
        {
          get { return _owid; }
          set { _owid = value; }
        }

        private int _RemainingTime;
        public int RemainingTime
        {
          get { return _RemainingTime; }
          set { _RemainingTime = value; }
        }

        private int _like;
        public int Like
        {
          get { return _like; }
          set { _like = value; }
        }
        private int _unlike;
        public int Unlike
        {
          get { return _unlike; }
          set { _unlike = value; }
        }

        public static OfficialLiveLikeNotify Deserialize(Stream stream)
        {
            var result = new OfficialLiveLikeNotify();
            Deserialize(stream, result);
            return result;
        }

        public static OfficialLiveLikeNotify DeserializeLengthDelimited(Stream stream)
        {
            var result = new OfficialLiveLikeNotify();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static OfficialLiveLikeNotify DeserializeLength(Stream stream, int length)
        {
            var result = new OfficialLiveLikeNotify();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static OfficialLiveLikeNotify Deserialize(byte[] buffer)
        {
            var result = new OfficialLiveLikeNotify();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        public static OfficialLiveLikeNotify Deserialize(byte[] buffer, OfficialLiveLikeNotify instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// Reads to end of stream; properties whose keys never appear keep their previous values.
        /// </summary>
        public static OfficialLiveLikeNotify Deserialize(Stream stream, OfficialLiveLikeNotify instance)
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

        public static OfficialLiveLikeNotify DeserializeLengthDelimited(Stream stream, OfficialLiveLikeNotify instance)
        {
            // The prefix gives the body size, which becomes an absolute end position for
            // ReadUntil.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        public static OfficialLiveLikeNotify DeserializeLength(Stream stream, int length, OfficialLiveLikeNotify instance)
        {
            long limit = stream.Position + length;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        private static void ReadUntil(Stream stream, long limit, OfficialLiveLikeNotify instance)
        {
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
                ReadField(stream, keyByte, instance);
            }
        }

        private static void ReadField(Stream stream, int keyByte, OfficialLiveLikeNotify instance)
        {
            switch (keyByte)
            {
                // Keys 8, 16, 24 and 32 are fields 1 to 4, all wire type 0.
                case 8:
                    instance.Owid = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 16:
                    instance.RemainingTime = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                case 24:
                    instance.Like = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                // 32 = (4 << 3) | 0, field 4 varint.
                case 32:
                    instance.Unlike = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                // Any other key is decoded fully and skipped; field 0 means the stream is
                // misaligned.
                default:
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0)
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        /// <summary>
        /// All four fields are written in field order every time, so a reader sees zero values
        /// explicitly rather than as missing fields.
        /// </summary>
        public static void Serialize(Stream stream, OfficialLiveLikeNotify instance)
        {
            MemoryStream buffer = ProtocolParser.Stack.Pop();
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Owid);
            stream.WriteByte(16);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.RemainingTime);
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Like);
            stream.WriteByte(32);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Unlike);
            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(OfficialLiveLikeNotify instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, OfficialLiveLikeNotify instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
 
    /// <summary>
    /// Message with a varint Action in field 1 and a text field Txt in field 2.
    /// </summary>
    public class AnchorIndicateNotify
    {
        public AnchorIndicateNotify() { }
        
        private int _action;
        public int Action
        {
          get { return _action; }
          set { _action = value; }
        }

        /// <summary>
        /// Null means field 2 is absent, both after reading and when writing.
        /// </summary>
        private string _txt;
        public string Txt
        {
          get { return _txt; }
          set { _txt = value; }
        }

        public static AnchorIndicateNotify Deserialize(Stream stream)
        {
            var result = new AnchorIndicateNotify();
            Deserialize(stream, result);
            return result;
        }

        public static AnchorIndicateNotify DeserializeLengthDelimited(Stream stream)
        {
            var result = new AnchorIndicateNotify();
            DeserializeLengthDelimited(stream, result);
            return result;
        }

        public static AnchorIndicateNotify DeserializeLength(Stream stream, int length)
        {
            var result = new AnchorIndicateNotify();
            DeserializeLength(stream, length, result);
            return result;
        }

        public static AnchorIndicateNotify Deserialize(byte[] buffer)
        {
            var result = new AnchorIndicateNotify();
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, result);
            }
            return result;
        }

        public static AnchorIndicateNotify Deserialize(byte[] buffer, AnchorIndicateNotify instance)
        {
            using (var memory = new MemoryStream(buffer))
            {
                Deserialize((Stream)memory, instance);
            }
            return instance;
        }

        /// <summary>
        /// Reads to end of stream; Txt stays null unless key 18 is present.
        /// </summary>
        public static AnchorIndicateNotify Deserialize(Stream stream, AnchorIndicateNotify instance)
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

        public static AnchorIndicateNotify DeserializeLengthDelimited(Stream stream, AnchorIndicateNotify instance)
        {
            // Varint body length made absolute by adding the position after the prefix.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        public static AnchorIndicateNotify DeserializeLength(Stream stream, int length, AnchorIndicateNotify instance)
        {
            long limit = stream.Position + length;
            ReadUntil(stream, limit, instance);
            return instance;
        }

        private static void ReadUntil(Stream stream, long limit, AnchorIndicateNotify instance)
        {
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
                ReadField(stream, keyByte, instance);
            }
        }

        private static void ReadField(Stream stream, int keyByte, AnchorIndicateNotify instance)
        {
            switch (keyByte)
            {
                // 8 = field 1 varint.
                case 8:
                    instance.Action = (int)ProtocolParser.ReadUInt64(stream);
                    break;
                // 18 = field 2, wire type 2; the string is read as a length-prefixed byte run.
                case 18:
                    instance.Txt = ProtocolParser.ReadString(stream);
                    break;
                default:
                    // Unknown keys are skipped by wire type; field number 0 is treated as
                    // corruption.
                    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
                    if (key.Field == 0)
                        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    ProtocolParser.SkipKey(stream, key);
                    break;
            }
        }

        public static void Serialize(Stream stream, AnchorIndicateNotify instance)
        {
            MemoryStream buffer = ProtocolParser.Stack.Pop();
            // Action is always written, even when zero.
            stream.WriteByte(8);
            ProtocolParser.WriteUInt64(stream, (ulong)instance.Action);
            // A null Txt is left out, so a reader leaves Txt as null instead of setting it.
            if (instance.Txt != null)
            {
                stream.WriteByte(18);
                // Text is encoded as UTF-8, and WriteBytes puts the byte count in front. The
                // length is in bytes, not characters, so non-ASCII text gives a larger prefix.
                ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Txt));
            }
            ProtocolParser.Stack.Push(buffer);
        }

        public static byte[] SerializeToBytes(AnchorIndicateNotify instance)
        {
            using (var memory = new MemoryStream())
            {
                Serialize(memory, instance);
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Writes a varint byte count and then the message, in the form that
        /// DeserializeLengthDelimited reads back.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, AnchorIndicateNotify instance)
        {
            byte[] data = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    }
}
